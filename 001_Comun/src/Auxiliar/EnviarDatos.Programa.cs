/*
 * Sends commands to the desktop program through shared memory and a window message. Every public
 * method turns its arguments into a positional list and calls EnviarOrdenPrograma. That method
 * finds the program's window, writes "orden|value|value..." as UTF-8 to the DATOS_ORDEN block and
 * posts PJ_ORDEN. EnviarDatosPrograma first writes a compressed payload to DATOS_ENVIO and then
 * sends the order. Fichas use a separate Compartido structure. The order of the values in each
 * call is the format the receiver reads, so reordering or inserting arguments changes what it
 * receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Comun.Auxiliar.EnvioDatos;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Modelo.Servicios.ServicioAdjuntos;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Órdenes al programa de escritorio (módulos, correo, impresión de plantillas, fichas). El programa de escritorio no forma
    /// parte del repositorio: la orden se deja en memoria compartida y se le avisa si su ventana está abierta.
    /// </summary>
    public static partial class EnviarDatos
    {
        /// <summary> Mensaje que indica al programa de escritorio que tiene una orden que leer </summary>
        private const int PJ_ORDEN = 77780;
        /// <summary>
        /// Both shared-memory names are built from NAME, so the sender and the desktop program must
        /// use the same NAME.
        /// </summary>
        private const string DATOS_ORDEN = NAME + "Orden";
        private const string DATOS_ENVIO = NAME + "Envio";

        /// <summary> Deja la orden y sus datos en memoria compartida y avisa al programa de escritorio si está abierto </summary>
        private static void EnviarOrdenPrograma(string orden, params object[] datos)
        {
            // When no window is found the method returns before writing anything, so a closed
            // desktop program leaves the shared memory untouched and the order is dropped.
            IntPtr hWnd = VentanaPlaju();
            if (hWnd == IntPtr.Zero) return;
            // Values are joined with "|" after the order name. A DateTime uses the "s" pattern
            // (yyyy-MM-ddTHH:mm:ss), null becomes an empty field that keeps its position, bools
            // become "True"/"False", and an enum passed without a cast becomes its name. For
            // example, irACuentas with CodOpe 12, company 3, account 450 and no year sends
            // "IrACuentas|12|3|450|-1".
            string contenido = string.Join("|", new[] { orden }.Concat(datos.Select(d => d is DateTime fecha ? fecha.ToString("s") : Convert.ToString(d))));
            // Every order rewrites the same block, so two orders sent one after the other leave
            // only the last one readable.
            AuxEnvioDatos.EscribirArrayBytesEnFicheroMemoria(DATOS_ORDEN, Encoding.UTF8.GetBytes(contenido));
            // SendNotifyMessage does not wait for the desktop program to process the message, so
            // this method returns before the order is read.
            Win32API.SendNotifyMessage(hWnd, PJ_ORDEN, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary> Deja los datos del envío (correo, campaña) para el módulo que los lee y pasa la orden </summary>
        private static void EnviarDatosPrograma(string orden, IEnvioDatos envio, params object[] datos)
        {
            // The payload is written before the order, so it is already in place when the program
            // is notified. It is written even when the order itself is then dropped because no
            // window was found.
            AuxEnvioDatos.EscribirArrayBytesEnFicheroMemoria(DATOS_ENVIO, envio.ConvertToComppressByteArray());
            EnviarOrdenPrograma(orden, datos);
        }

        #region Fichas

        private static void IrAFicha(Operador operador, int numEmpresa, int codigo, int year, int linea, int origen)
        {
            // A null operador sends nothing.
            if (operador == null) return;
            Compartido datos = new Compartido();
            datos.usuario = numEmpresa;
            string nombre = operador.Operador1 ?? string.Empty;
            datos.operador = new char[40];
            // The operator name is copied into a fixed 40-char buffer and its length is recorded.
            // "ABC" gives tamOperador 3, and a 50-char name is cut to 40.
            datos.tamOperador = (byte)Math.Min(nombre.Length, 40);
            Array.Copy(nombre.ToCharArray(), datos.operador, datos.tamOperador);
            datos.tamInfo = 0;
            datos.info = new char[3];
            datos.iLinea = linea;
            datos.iYear = year;
            datos.iNumDcto = codigo;
            datos.origen = origen;
            // Fichas go through Compartido and irAFichaPrograma rather than the "|" text order.
            irAFichaPrograma(datos, true);
        }

        /// <summary> Ficha del expediente en la actuación indicada </summary>
        public static void irAFichaPrograma(int numEmpresa, Operador operador, int inumexp, int iyear, DateTime fecha, int linea)
        {
            // The linea is sent negated (linea 5 gives -5) with origen 1 for an expediente; client
            // overloads use origen 5 and year -1.
            IrAFicha(operador, numEmpresa, inumexp, iyear, -linea, 1);
        }

        /// <summary> Ficha del cliente en la actuación indicada </summary>
        public static void irAFichaPrograma(int numEmpresa, Operador operador, int icodcli, DateTime fecha, int linea)
        {
            IrAFicha(operador, numEmpresa, icodcli, -1, -linea, 5);
        }

        public static void irAFichaPrograma(Operador operador, int inumexp, int iyear, int numEmpresa)
        {
            // Without an actuación the linea is -1, which means no line to position on.
            IrAFicha(operador, numEmpresa, inumexp, iyear, -1, 1);
        }

        public static void irAFichaPrograma(Operador operador, int icodcli, int numEmpresa)
        {
            IrAFicha(operador, numEmpresa, icodcli, -1, -1, 5);
        }

        public static void irAFichaPrograma(Operador operador, int icodcli, int numEmpresa, string tituloVentana)
        {
            IrAFicha(operador, numEmpresa, icodcli, -1, -1, 5);
        }

        public static void irACuentas(Operador operador, int icod, int numEmpresa, int iyear = -1)
        {
            // A null operador sends an empty CodOpe field instead of skipping the order, unlike
            // the ficha methods.
            EnviarOrdenPrograma("IrACuentas", operador?.CodOpe, numEmpresa, icod, iyear);
        }

        public static void irAAsientoDiario(Operador operador, int numEmpresa, int asiento, int yearconta)
        {
            EnviarOrdenPrograma("IrAAsientoDiario", operador?.CodOpe, numEmpresa, asiento, yearconta);
        }

        public static void altaClientePrograma(Operador operador, int numEmpresa, tipoCliente tipo, string tituloVentanaRefresco)
        {
            EnviarOrdenPrograma("AltaCliente", operador?.CodOpe, numEmpresa, (int)tipo, tituloVentanaRefresco);
        }

        public static void altaExpedientePrograma(Operador operador, int numEmpresa, string tituloVentanaRefresco)
        {
            EnviarOrdenPrograma("AltaExpediente", operador?.CodOpe, numEmpresa, tituloVentanaRefresco);
        }

        public static void IrAAltaCobro(Operador operador, int numEmpresa, string tituloVentana, int icodcliPagador, int inumexp, int icodcli, tipoCobro tipo, object datos, int idPrevision)
        {
            // tipo is passed without a cast, so it arrives as the enum name, not its number.
            EnviarOrdenPrograma("AltaCobro", operador?.CodOpe, numEmpresa, tituloVentana, icodcliPagador, inumexp, icodcli, tipo, idPrevision);
        }

        public static void enviarMensajeAltaActuacion(int inumexp, int iyear, int linea, DateTime fecha)
        {
            EnviarOrdenPrograma("AltaActuacion", inumexp, iyear, linea, fecha);
        }

        /// <summary> El aviso de agenda a los usuarios del recordatorio de la actuación lo envía el programa de escritorio </summary>
        public static void EnviarCorreoAvisoAgenda(string instancia, int numEmpresa, Operador operador, int codigo, int? iyear, List<segtrab> usuarios, IActuacion actuacion)
        {
            // Only users with a codsubusu are kept, joined by ";". For codsubusu 3, null and 7
            // this gives "3;7", and a null or empty list sends no order. actuacion must not be
            // null because its linea and dfechaact are read.
            string codigosUsuarios = string.Join(";", (usuarios ?? new List<segtrab>()).Where(u => u.codsubusu != null).Select(u => u.codsubusu.Value));
            if (codigosUsuarios.Length == 0) return;
            // A null iyear is sent as -1.
            EnviarOrdenPrograma("AvisoAgenda", operador?.CodOpe, numEmpresa, codigo, iyear ?? -1, actuacion.linea, actuacion.dfechaact, codigosUsuarios);
        }

        #endregion

        #region Módulos

        public static void AbrirClavesMN(Operador operador, int numEmpresa, int icodcli, int linea = -1)
        {
            EnviarOrdenPrograma("ClavesMN", operador?.CodOpe, numEmpresa, icodcli, linea);
        }

        public static void AbrirConfigAcessoCloud(Operador operador, string parametros)
        {
            EnviarOrdenPrograma("ConfigAccesoCloud", operador?.CodOpe, parametros);
        }

        public static void AbrirConfigGenerales(Operador operador, int numEmpresa, string seccion, object opcion = null, int? codigo = null, int? year = null, int? idTipo = null)
        {
            EnviarOrdenPrograma("ConfigGenerales", operador?.CodOpe, numEmpresa, seccion, opcion, codigo, year, idTipo);
        }

        public static void AbrirCorreo(Operador operador, int numEmpresa, int idCorreo, int idCuenta = -1)
        {
            EnviarOrdenPrograma("AbrirCorreo", operador?.CodOpe, numEmpresa, idCorreo, idCuenta);
        }

        public static void AbrirDocumentoGestorPlantillas(Operador operador, string ruta)
        {
            EnviarOrdenPrograma("DocumentoGestorPlantillas", operador?.CodOpe, ruta);
        }

        public static void AbrirGestorConsultas(string instancia, Operador operador, Modelo.Gestor.ModulosControl modulo)
        {
            EnviarOrdenPrograma("GestorConsultas", operador?.CodOpe, (int)modulo);
        }

        public static void AbrirPestañaEnGestorConsultas(string instancia, int numEmpresa, Operador operador, Modelo.Gestor.ModulosControl modulo, int idConsulta, string nombreConsulta)
        {
            EnviarOrdenPrograma("PestañaGestorConsultas", operador?.CodOpe, numEmpresa, (int)modulo, idConsulta, nombreConsulta);
        }

        public static void NuevoMensajeInterno(Operador operador, int codigo, int year, int idMensaje, int indice, DateTime? fecha)
        {
            EnviarOrdenPrograma("MensajeInterno", operador?.CodOpe, codigo, year, idMensaje, indice, fecha);
        }

        public static void AbrirOdontograma(Operador operador, int numEmpresa, int icodcli, string tipo)
        {
            EnviarOrdenPrograma("Odontograma", operador?.CodOpe, numEmpresa, icodcli, tipo);
        }

        public static void AbrirPediatria(Operador operador, int numEmpresa, int icodcli, int opcion)
        {
            EnviarOrdenPrograma("Pediatria", operador?.CodOpe, numEmpresa, icodcli, opcion);
        }

        public static void AbrirPictograma(int numEmpresa, string[] datos)
        {
            // numEmpresa comes first, followed by each string of datos as its own field; a null
            // datos sends only numEmpresa.
            EnviarOrdenPrograma("Pictograma", new object[] { numEmpresa }.Concat(datos ?? new string[0]).ToArray());
        }

        public static void AbrirSugerencias()
        {
            EnviarOrdenPrograma("Sugerencias");
        }

        public static void abrirNovedadesVersion()
        {
            EnviarOrdenPrograma("NovedadesVersion");
        }

        public static void BuscarDisponibilidad(int numEmpresa, Operador operador, int idPaciente, int codigoOperador)
        {
            EnviarOrdenPrograma("BuscarDisponibilidad", operador?.CodOpe, numEmpresa, idPaciente, codigoOperador);
        }

        public static void IrAFiltrarListados(Operador operador, bool filtrar)
        {
            EnviarOrdenPrograma("FiltrarListados", operador?.CodOpe, filtrar);
        }

        public static void IrAGestionPlantillas(Operador operador, int numEmpresa)
        {
            EnviarOrdenPrograma("GestionPlantillas", operador?.CodOpe, numEmpresa);
        }

        public static void RefrescarAgenda()
        {
            EnviarOrdenPrograma("RefrescarAgenda");
        }

        public static void RefrescarVisorDocumental()
        {
            EnviarOrdenPrograma("RefrescarVisorDocumental");
        }

        public static void enviarEscaner()
        {
            EnviarOrdenPrograma("Escaner");
        }

        #endregion

        #region Correo

        /// <summary> Correo de un expediente o cliente (icodigo, iyear) con sus adjuntos, desde el programa de escritorio </summary>
        public static void EnviarCorreo(int numEmpresa, Operador operador, int icodigo, int iyear, int tipoenvioadjuntos = 0, string direccionTo = null, string asunto = null,
            string nombreAdjunto = null, int icodopor = -1, DateTime? dfechaact = null, int linea = -1, int codsubusu = -1, int origen = -1, string rutaFichero = null,
            int idPlantilla = -1, List<string> masdosdocumentos = null, configDocSign.tipoElementoFirmado tipoElementosFirmados = configDocSign.tipoElementoFirmado.ninguno,
            bool firmaOnline = false, int idEnvioFirma = -1, bool autoEnviar = false, propiedadesAdjun.ETipoRuta tipoRuta = propiedadesAdjun.ETipoRuta.Clásica, object datosAdicionales = null,
            DateTime? fechaactu = null)
        {
            // The To addresses go through ComprobarCorreosBloqueados before being sent, and all
            // the EnviarCorreo overloads except the comunicación one do the same.
            direccionTo = ComprobarCorreosBloqueados(numEmpresa, direccionTo, true);
            // dfechaact takes precedence over fechaactu. The document list is joined by ";" and
            // both enums are cast to int, so they arrive as numbers.
            EnviarOrdenPrograma("EnviarCorreo", operador?.CodOpe, numEmpresa, icodigo, iyear, tipoenvioadjuntos, direccionTo, asunto, nombreAdjunto, icodopor,
                dfechaact ?? fechaactu, linea, codsubusu, origen, rutaFichero, idPlantilla, string.Join(";", masdosdocumentos ?? new List<string>()),
                (int)tipoElementosFirmados, firmaOnline, idEnvioFirma, autoEnviar, (int)tipoRuta);
        }

        /// <summary> Correo con las rutas de los ficheros indicados </summary>
        public static void EnviarCorreo(int numEmpresa, Operador operador, int icodigo, int iyear, string direccionTo, string asunto, List<string> rutas, int icodopor = -1,
            DateTime? fechaseg = null, int lineaseg = -1, int tipoAdjCorreo = -1, string rutaPlantilla = null,
            configDocSign.tipoElementoFirmado tipoElementosFirmados = configDocSign.tipoElementoFirmado.ninguno, int idPlantilla = -1)
        {
            direccionTo = ComprobarCorreosBloqueados(numEmpresa, direccionTo, true);
            // The file paths travel as one ";" separated field; a null list sends an empty field.
            EnviarOrdenPrograma("EnviarCorreoAdjuntos", operador?.CodOpe, numEmpresa, icodigo, iyear, direccionTo, asunto, string.Join(";", rutas ?? new List<string>()),
                icodopor, fechaseg, lineaseg, tipoAdjCorreo, rutaPlantilla, (int)tipoElementosFirmados, idPlantilla);
        }

        /// <summary> Correo a las direcciones indicadas, sin ficha </summary>
        public static void EnviarCorreo(int numEmpresa, Operador operador, string direccionTo, string asunto = null, string rutaFichero = null, bool autoEnviar = false, List<string> rutas = null)
        {
            direccionTo = ComprobarCorreosBloqueados(numEmpresa, direccionTo, true);
            EnviarOrdenPrograma("EnviarCorreoDirecto", operador?.CodOpe, numEmpresa, direccionTo, asunto, rutaFichero, autoEnviar, string.Join(";", rutas ?? new List<string>()));
        }

        /// <summary> Comunicación a un cliente por los medios del servicio indicado </summary>
        public static void EnviarCorreo(int numEmpresa, Operador operador, int icodcli, int icodalb, int idEnvio, string emailnt, string twitter, string asunto, int itiposervicio,
            DateTime? dtFechaHora, int iCodOfeAso, int idCampanya)
        {
            // No address check is done here; emailnt and twitter are sent as given.
            EnviarOrdenPrograma("EnviarComunicacion", operador?.CodOpe, numEmpresa, icodcli, icodalb, idEnvio, emailnt, twitter, asunto, itiposervicio, dtFechaHora, iCodOfeAso, idCampanya);
        }

        public static void EnviarCorreoConPlantilla(int numEmpresa, int codOpe, string direccionTo, int idPlantilla, Dictionary<string, object> parametros,
            TipoEnvioPlantillaCorreo tipoEnvio = TipoEnvioPlantillaCorreo.Otros, string rutaAdjuntos = null, int origenAdjuntos = -1, string asunto = null,
            int cargarVentanaDeAdjuntosEnElLoad = 0, int numexp = -1, int anyoexp = -1, bool adjuntarDocumentos = false, bool autoSend = false)
        {
            direccionTo = ComprobarCorreosBloqueados(numEmpresa, direccionTo, true);
            // Parameters become "key=value" pairs joined by ";", with dates in the "s" pattern.
            // {"a": 1, "b": "x"} gives "a=1;b=x".
            string claves = string.Join(";", (parametros ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + (p.Value is DateTime fecha ? fecha.ToString("s") : Convert.ToString(p.Value))));
            // tipoEnvio is not cast, so it arrives as the enum name.
            EnviarOrdenPrograma("EnviarCorreoPlantilla", codOpe, numEmpresa, direccionTo, idPlantilla, claves, tipoEnvio, rutaAdjuntos, origenAdjuntos, asunto,
                cargarVentanaDeAdjuntosEnElLoad, numexp, anyoexp, adjuntarDocumentos, autoSend);
        }

        public static void LlamadaPlajuInformeAutomatico(ValoresInfo valor, int icodigo, int iyear, int linea, DateTime fecha, string plantilla)
        {
            EnviarOrdenPrograma("InformeAutomatico", valor, icodigo, iyear, linea, fecha, plantilla);
        }

        public static void LlamadaPlajuInformeAutomaticoMultiple(ValoresInfo valor, Dictionary<IActuacion, string> informes)
        {
            // Sends one order per entry, each overwriting the shared memory of the previous one.
            foreach (var informe in informes)
            {
                var par = IActuacion.getParCodigoIyear(informe.Key, -1);
                // A null year from getParCodigoIyear is sent as -1.
                LlamadaPlajuInformeAutomatico(valor, par.Item1, par.Item2 ?? -1, informe.Key.linea, informe.Key.dfechaact, informe.Value);
            }
        }

        #endregion

        #region Impresión

        /// <summary> Imprime con el programa de escritorio la plantilla indicada para la ficha </summary>
        public static void ImprimirPlantilla(int? icodigo, int idPlantilla, int? idAnio = -1, int? linea = -1, DateTime? fecha = null, string ruta = null, object datos1 = null, object datos2 = null,
            int imprimirEnEmail = 0, int lineaSeleccionada = 0, int fromControlExpediente = -1, object datosImprimir = null, origenTipoImpresion tipoOrigenImpresion = origenTipoImpresion.Ninguno,
            bool soloGenerar = false, tipoAdjCorreo tipoAdj = tipoAdjCorreo.Ninguno, bool carpeta = false, List<string> idsMovimientos = null)
        {
            // A sequence of reference-type items such as List<string> {"a","b"} is sent as "a;b".
            // Any other value goes through Convert.ToString.
            string datos = datosImprimir is IEnumerable<object> lista && !(datosImprimir is string) ? string.Join(";", lista) : Convert.ToString(datosImprimir);
            // tipoOrigenImpresion is sent as the enum name and tipoAdj as its number; a null
            // icodigo, idAnio or linea becomes an empty field.
            EnviarOrdenPrograma("ImprimirPlantilla", icodigo, idPlantilla, idAnio, linea, fecha, ruta, imprimirEnEmail, lineaSeleccionada, fromControlExpediente, datos,
                tipoOrigenImpresion, soloGenerar, (int)tipoAdj, carpeta, string.Join(";", idsMovimientos ?? new List<string>()));
        }

        public static void imprimirFactura(facturas factura, bool ticketSimplificado)
        {
            // factura must not be null; its year, number and codsubusu identify it for printing.
            EnviarOrdenPrograma("ImprimirFactura", factura.yearfact, factura.inumfactura, factura.codsubusu, ticketSimplificado);
        }

        #endregion
    }
}
