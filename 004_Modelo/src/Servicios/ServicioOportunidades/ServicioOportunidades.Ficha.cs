/*
 * Service logic for opportunities, tasks and orders (the TipoOportunidad values), mostly handing
 * calls on to OportunidadesDao with instancia and numEmpresa choosing the data set. Beyond plain
 * reads and writes, it copies an opportunity with its workers and concepts, decides whether one
 * may be deleted or moved to another client, numbers records by series, and builds billing
 * accounts (cuencli) from tasks or concepts. It can also bill an opportunity's concepts as one
 * official invoice through ServicioFacturacion and then mark the opportunity facturado, which
 * later blocks its deletion or transfer. The class keeps no state between calls; every method
 * reads what it needs afresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Da de alta la oportunidad y deja en ella su icodopor; devuelve ese código.
        /// </summary>
        public int crearOportunidad(string instancia, int numEmpresa, oporcli oportunidad, bool sincronizar, config configuracion, bool esAltaPrevia = false)
        {
            // Any failure in the DAO is written to the log in full. Callers only get a new
            // exception with a generic message, and the original exception is not attached as its
            // inner exception.
            try
            {
                OportunidadesDao.crear(instancia, numEmpresa, oportunidad);
                // The code is read back from the object after crear, because the DAO fills
                // icodopor on the passed instance.
                return oportunidad.icodopor;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear la oportunidad");
            }
        }

        /// <summary>
        /// Como crearOportunidad; se usa cuando el registro se crea antes de que el usuario lo guarde.
        /// </summary>
        public int crearOportunidadConId(string instancia, int numEmpresa, oporcli oportunidad)
        {
            // Passes sincronizar false and no configuration, so the new record is created exactly
            // as crearOportunidad would create it with those values.
            return crearOportunidad(instancia, numEmpresa, oportunidad, false, null);
        }

        /// <summary>
        /// Asigna el trabajador a la oportunidad; con reemplazar, deja solo a ese trabajador.
        /// </summary>
        public void crearUsuarioOportunidad(string instancia, int numEmpresa, int icodopor, int icodsubusu, bool reemplazar, config configuracion = null)
        {
            // The delete must run before the insert: with reemplazar the opportunity ends with
            // exactly one worker, and without it the worker is added alongside any already
            // assigned.
            if (reemplazar)
                OportunidadesDao.borrarTodosUsuarios(instancia, numEmpresa, icodopor);
            OportunidadesDao.crearUsuario(instancia, numEmpresa, icodopor, icodsubusu);
        }

        /// <summary>
        /// Guarda la oportunidad. fechaOrigen es la fecha que tenía antes de editarla.
        /// </summary>
        public void ActualizarOportunidad(string instancia, int numEmpresa, config configuracion, oporcli oportunidad, DateTime? fechaOrigen = null, bool? actualizarValorContador = null)
        {
            // Delegates to actualizarOportunidad, passing fechaOrigen on with the edited object.
            actualizarOportunidad(instancia, numEmpresa, oportunidad, fechaOrigen);
        }

        /// <summary>
        /// Uses the same pattern as crearOportunidad: the DAO error is logged in full and replaced
        /// by an exception with a fixed message.
        /// </summary>
        public void eliminarOportunidad(string instancia, int numEmpresa, int icodopor)
        {
            try
            {
                OportunidadesDao.eliminar(instancia, numEmpresa, icodopor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar la oportunidad");
            }
        }

        /// <summary>
        /// Overload that filters by open state only; the sorted, filtered variant further down goes
        /// through obtenerOportunidadesAsociadas instead.
        /// </summary>
        public DataTable obtenerOportunidadesCliente(string instancia, int numEmpresa, int icodcli, TipoOportunidad tipoOportunidad, bool soloAbiertas)
        {
            return OportunidadesDao.obtenerOportunidadesCliente(instancia, numEmpresa, icodcli, tipoOportunidad, soloAbiertas);
        }

        /// <summary>
        /// Oportunidades del expediente (anho 0 o mayor) o, con anho nulo o negativo, del cliente codigo.
        /// </summary>
        public DataTable obtenerOportunidadesExpediente(string instancia, int numEmpresa, int codigo, int? anho, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad, Modelo.DAOs.Factorias.SqlFilter filtroAdicional = null)
        {
            // Hands anho straight to the DAO, which reads codigo as a file number or as a client
            // code depending on that value.
            return OportunidadesDao.obtenerOportunidadesAsociadas(instancia, numEmpresa, codigo, anho, tipoOrden, tipoOportunidad, filtroAdicional);
        }

        /// <summary>
        /// Oportunidades del cliente; con asociarExpediente, solo las del expediente inumexp/iyear.
        /// </summary>
        public DataTable obtenerOportunidadesCliente(string instancia, int numEmpresa, int icodcli, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad,
            Modelo.DAOs.Factorias.SqlFilter filtroAdicional, string tipoOpor = "", int? inumexp = null, int? iyear = null, bool asociarExpediente = false)
        {
            // Calls the same DAO query as obtenerOportunidadesExpediente with anho fixed to null,
            // so icodcli is always read as a client; inumexp and iyear only narrow the result when
            // asociarExpediente is true.
            return OportunidadesDao.obtenerOportunidadesAsociadas(instancia, numEmpresa, icodcli, null, tipoOrden, tipoOportunidad, filtroAdicional, tipoOpor, inumexp, iyear, asociarExpediente);
        }

        public DataTable ObtenerOportunidadesFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codusu, string serie, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad)
        {
            return OportunidadesDao.ObtenerOportunidadesFactura(instancia, numEmpresa, inumfactura, yearfact, codusu, serie, tipoOrden, tipoOportunidad);
        }

        /// <summary>
        /// Copia la oportunidad con sus trabajadores y conceptos; fecha, tipo, etapa y estado, si se
        /// dan, sustituyen a los de la original. Devuelve el código de la copia.
        /// </summary>
        public int DuplicarOportunidad(string instancia, int numEmpresa, int icodopor, DateTime? fecha = null, string tipo = null, string etapa = null, string estado = null, int usuario = 0)
        {
            // The record is loaded twice so that original stays untouched while copia is edited;
            // original.icodopor is still needed to read the source workers and concepts after
            // crear has given copia its own code.
            oporcli original = OportunidadesDao.buscar(instancia, numEmpresa, icodopor);
            oporcli copia = OportunidadesDao.buscar(instancia, numEmpresa, icodopor);
            // The new date defaults to today and always has its time part stripped by .Date.
            copia.dfecha = (fecha ?? DateTime.Today).Date;
            if (tipo != null) copia.tipo = tipo;
            if (etapa != null) copia.etapa = etapa;
            if (estado != null) copia.estado = estado;
            // Creation date and time are reset to now, and creadopor is replaced only when usuario
            // is positive, so the default 0 keeps the original creator.
            copia.fechacreacion = DateTime.Today;
            copia.horacreacion = DateTime.Now;
            if (usuario > 0) copia.creadopor = usuario;
            // The copy starts as not billed, so SePuedeEliminarOportunidad and
            // SePuedeTraspasarOportunidad do not refuse it because of this flag.
            copia.facturado = 0;

            // After this call copia.icodopor holds the new code, which the worker and concept
            // loops below rely on.
            OportunidadesDao.crear(instancia, numEmpresa, copia);

            // Each worker of the original is linked to the copy through the icodsubusu column of
            // the DAO result.
            foreach (DataRow fila in OportunidadesDao.obtenerUsuariosOportunidad(instancia, numEmpresa, original.icodopor).Rows)
                OportunidadesDao.crearUsuario(instancia, numEmpresa, copia.icodopor, Convert.ToInt32(fila["icodsubusu"]));

            foreach (oporcuentas concepto in OportunidadesDao.buscarConceptosOportunidad(instancia, numEmpresa, original.icodopor))
            {
                concepto.icodopor = copia.icodopor;
                concepto.icodcli = copia.icodcli;
                concepto.dfecha = copia.dfecha;
                OportunidadesDao.crearConcepto(instancia, numEmpresa, concepto);
            }

            return copia.icodopor;
        }

        /// <summary>
        /// No se elimina una oportunidad facturada, con facturas o proformas, ni con actuaciones en el historial.
        /// </summary>
        public bool SePuedeEliminarOportunidad(string instancia, int numEmpresa, oporcli oportunidad, out string mensaje)
        {
            // Billing is tested first, so an opportunity that is both billed and has history
            // actions reports "facturas asociadas". The method returns true exactly when no reason
            // was found.
            mensaje = null;
            // The billing test has three parts: the facturado flag, an invoice linked by the key
            // linea, icodcli and dfecha, and concepts already billed. Any one of them blocks the
            // deletion.
            if (oportunidad.facturado == 1 || OportunidadesDao.estaAsociadaAFactura(instancia, numEmpresa, oportunidad.linea, oportunidad.icodcli, oportunidad.dfecha)
                || OportunidadesDao.OpotunidadTieneConceptosFacturados(instancia, numEmpresa, oportunidad))
                mensaje = "facturas asociadas";
            else if (OportunidadesDao.OportunidadTieneActuaciones(instancia, numEmpresa, oportunidad.icodopor))
                mensaje = "actuaciones en el historial";
            return mensaje == null;
        }

        /// <summary>
        /// No se traspasa a otro cliente una oportunidad facturada o con facturas o proformas.
        /// </summary>
        public bool SePuedeTraspasarOportunidad(string instancia, int numEmpresa, oporcli oportunidad, out string mensaje)
        {
            // Applies the same three billing checks as SePuedeEliminarOportunidad, but without the
            // history check, so an opportunity with history actions can still be moved to another
            // client.
            mensaje = null;
            if (oportunidad.facturado == 1 || OportunidadesDao.estaAsociadaAFactura(instancia, numEmpresa, oportunidad.linea, oportunidad.icodcli, oportunidad.dfecha)
                || OportunidadesDao.OpotunidadTieneConceptosFacturados(instancia, numEmpresa, oportunidad))
                mensaje = "facturas asociadas";
            return mensaje == null;
        }

        public DataTable obtenerConceptosOportunidades(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.obtenerConceptosOportunidad(instancia, numEmpresa, icodopor);
        }

        /// <summary>
        /// Any error is logged in full and rethrown with a generic message, as in crearOportunidad.
        /// </summary>
        public void crearConceptoOportunidad(string instancia, int numEmpresa, oporcuentas concepto)
        {
            try
            {
                OportunidadesDao.crearConcepto(instancia, numEmpresa, concepto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el concepto de la oportunidad");
            }
        }

        /// <summary>
        /// A concept has no single id: it is found by client, date and line together with the
        /// opportunity code.
        /// </summary>
        public void borrarConceptoOportunidad(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, int icodopor)
        {
            OportunidadesDao.borrarConcepto(instancia, numEmpresa, icodcli, dfecha, linea, icodopor);
        }

        /// <summary>
        /// The previous date is sent alongside the edited concept so the DAO can work with the row
        /// as it was stored.
        /// </summary>
        public void actualizarConceptoOportunidad(string instancia, int numEmpresa, oporcuentas concepto, DateTime? dfechaAnterior, int lineaAnterior)
        {
            OportunidadesDao.actualizarConcepto(instancia, numEmpresa, concepto, dfechaAnterior);
        }

        public int actualizarTotalesDesdeConceptos(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.actualizarTotalesDesdeConceptos(instancia, numEmpresa, icodopor);
        }

        public void actualizarTiempoOportunidad(string instancia, int numEmpresa, int icodopor, int tiempo)
        {
            OportunidadesDao.actualizarTiempo(instancia, numEmpresa, icodopor, tiempo);
        }

        public DataTable ObtenerOportunidadesRelacionados(string instancia, int numEmpresa, int idOportunidad, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad)
        {
            return OportunidadesDao.ObtenerOportunidadesRelacionados(instancia, numEmpresa, idOportunidad, tipoOrden, tipoOportunidad);
        }

        /// <summary>
        /// Copia los conceptos de la oportunidad predefinida. En bloque no se escribe nada: los conceptos
        /// quedan en conceptosOportunidad para crearlos con cada oportunidad.
        /// </summary>
        public bool CrearConceptosOportunidadDesdePredefinida(string instancia, int numEmpresa, int icodcli, int icodopor, int icodoporpredef, TipoOportunidad tipoOportunidad,
            config configuracion, ref List<oporcuentas> conceptosOportunidad, bool enBloque, bool reemplazar)
        {
            // Outside bulk mode the copy runs directly in the database through crearCuentasOpor,
            // after first removing the existing concepts when reemplazar is set; the method then
            // returns true whatever was copied.
            if (!enBloque)
            {
                if (reemplazar)
                    OportunidadesDao.borrarTodosConceptos(instancia, numEmpresa, icodopor);
                OportunidadesDao.crearCuentasOpor(instancia, numEmpresa, icodcli, icodopor, icodoporpredef);
                return true;
            }

            // In bulk mode nothing is written. The list is passed by ref so that calls for several
            // predefined opportunities keep adding to the same list, and it is created on first
            // use.
            if (conceptosOportunidad == null)
                conceptosOportunidad = new List<oporcuentas>();

            // Each account row of the predefined opportunity becomes one HONORARIO concept dated
            // today, with facturar 1 and icodusu 0. Its total fills both prevision, as a double,
            // and importecierre, as a decimal; a null total leaves both null.
            DataTable cuentas = Modelo.Factorias.Servicios.ServicioOporPredefCuentas.obtenerCuentasOporPredef(instancia, numEmpresa, icodoporpredef);
            foreach (DataRow dr in cuentas.Rows)
            {
                decimal? total = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(dr["total"]);
                conceptosOportunidad.Add(new oporcuentas()
                {
                    dfecha = DateTime.Today,
                    unidades = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(dr["unidades"]),
                    precio = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(dr["fpreciounitario"]),
                    prevision = total.HasValue ? (double?)Convert.ToDouble(total.Value) : null,
                    importecierre = total,
                    oportunidad = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(dr["sdescripcion"]),
                    icodusu = 0,
                    facturar = 1,
                    tipocuenta = "HONORARIO",
                    indicehono = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(dr["indicehono"]),
                    ordenhono = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(dr["ordenhono"]),
                    descriphono = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(dr["descriphono"])
                });
            }
            // The count includes concepts the caller passed in, so true can come back even when
            // this predefined opportunity added no rows.
            return conceptosOportunidad.Count > 0;
        }

        /// <summary>
        /// True si ya hay otra oportunidad del mismo tipo con ese número y serie.
        /// </summary>
        public bool existeNumeroOportunidad(string instancia, int numEmpresa, int numero, string serie, TipoOportunidad tipo, int year, int icodopor)
        {
            return OportunidadesDao.existeNumeroOportunidad(instancia, numEmpresa, numero, serie, tipo);
        }

        /// <summary>
        /// Nombre del tipo de registro para los mensajes: "tarea", "pedido" u "oportunidad".
        /// </summary>
        public static string nombreEntidad(TipoOportunidad tipo, Cadenas.GeneroNumero generoNumero = Cadenas.GeneroNumero.SINGULAR_MINUSCULA)
        {
            // Plural is decided by the order of the enum: every value at or after PLURAL_MINUSCULA
            // counts as plural.
            bool plural = generoNumero >= Cadenas.GeneroNumero.PLURAL_MINUSCULA;
            string nombre;
            switch (tipo)
            {
                case TipoOportunidad.Tareas:
                    nombre = plural ? "tareas" : "tarea";
                    break;
                case TipoOportunidad.Pedidos:
                    nombre = plural ? "pedidos" : "pedido";
                    break;
                default:
                    nombre = plural ? "oportunidades" : "oportunidad";
                    break;
            }

            // Casing is applied after the noun is chosen. The title form upper-cases only the
            // first letter, so "oportunidades" becomes "Oportunidades"; the noun is never empty,
            // so nombre[0] is always valid.
            switch (generoNumero)
            {
                case Cadenas.GeneroNumero.SINGULAR_MAYUSCULA:
                case Cadenas.GeneroNumero.PLURAL_MAYUSCULA:
                    return nombre.ToUpper();
                case Cadenas.GeneroNumero.SINGULAR_TITULO:
                case Cadenas.GeneroNumero.PLURAL_TITULO:
                    return char.ToUpper(nombre[0]) + nombre.Substring(1);
                default:
                    return nombre;
            }
        }

        /// <summary>
        /// Siguiente número de la serie para ese tipo (el contador de la serie más uno); sin serie, o
        /// si la serie no tiene contador, el siguiente al mayor número usado.
        /// </summary>
        public int obtenerContadorOporTarea(string instancia, int numEmpresa, TipoOportunidad tipo, string serie, config configuracion)
        {
            // A series counter of 0 or more is taken as the last number used, so 41 gives 42. A
            // negative value means the series has no counter, and the code then falls through to
            // the highest-number query.
            if (!string.IsNullOrEmpty(serie))
            {
                int contador = OportunidadesDao.obtenerContadorSegunSerie(instancia, numEmpresa, tipo, serie);
                if (contador >= 0)
                    return contador + 1;
            }
            // In this branch the DAO result is returned as it is, with no +1 added here.
            return OportunidadesDao.obtenerMaxContadorOportunidades(instancia, numEmpresa, tipo);
        }

        /// <summary>
        /// Series del tipo de oportunidad con su contador (id, serie, contador).
        /// </summary>
        public DataTable obtenerSeries(string instancia, int numEmpresa, TipoOportunidad tipo)
        {
            return OportunidadesDao.obtenerSeries(instancia, numEmpresa, tipo);
        }

        /// <summary>
        /// Deja el contacto como contacto principal de la oportunidad.
        /// </summary>
        public void AsignarContactoPrincipalOportunidad(string instancia, int numEmpresa, config configuracion, int icodopor, int codcontacto)
        {
            // Nothing is written when the opportunity is not found or already has this contact.
            // Otherwise it is saved with its own current dfecha.
            oporcli oportunidad = OportunidadesDao.buscar(instancia, numEmpresa, icodopor, false);
            if (oportunidad == null || oportunidad.codContacto == codcontacto)
                return;
            oportunidad.codContacto = codcontacto;
            OportunidadesDao.actualizar(instancia, numEmpresa, oportunidad, oportunidad.dfecha);
        }

        /// <summary>
        /// La previsión de cobro de la oportunidad con ese id; null si no existe.
        /// </summary>
        public oporcobros buscarCobro(string instancia, int numEmpresa, int id)
        {
            DataTable tabla = OportunidadesDao.buscarCobro(instancia, numEmpresa, id);
            // Only the first row is used when the query returns more than one.
            return tabla.Rows.Count > 0 ? oporcobros.FromDataRow(tabla.Rows[0]) : null;
        }

        public void actualizarCobro(string instancia, int numEmpresa, oporcobros cobro)
        {
            OportunidadesDao.actualizarCobro(instancia, numEmpresa, cobro);
        }

        /// <summary>
        /// Tareas abiertas de los tipos dados (lista entre comillas simples separada por comas) que
        /// llevan más de dias días sin cerrarse.
        /// </summary>
        public List<int> obtenerOportunidadesAPerder(string instancia, int numEmpresa, string tipos, int dias)
        {
            // The list is parsed leniently: each piece is trimmed of spaces, then of single
            // quotes, then of spaces again, and empty pieces are dropped. So "'T1', 'T2',," gives
            // T1 and T2, while a null tipos throws at Split.
            List<string> listaTipos = new List<string>();
            foreach (string tipo in tipos.Split(','))
            {
                string valor = tipo.Trim().Trim('\'').Trim();
                if (valor.Length > 0)
                    listaTipos.Add(valor);
            }
            // The cutoff is today minus dias, so dias 30 finds records that are still open and
            // dated before the day 30 days ago.
            return OportunidadesDao.obtenerOportunidadesAbiertasAntiguas(instancia, numEmpresa, listaTipos, DateTime.Today.AddDays(-dias));
        }

        /// <summary>
        /// Pone la etapa y el estado dados a la tarea (se usa al darla por perdida).
        /// </summary>
        public void actualizarEtapaPerdida(string instancia, int numEmpresa, int icodopor, string etapa, string estado)
        {
            // The record is reloaded, only etapa and estado are changed, and it is saved back with
            // its own dfecha.
            oporcli oportunidad = OportunidadesDao.buscar(instancia, numEmpresa, icodopor);
            oportunidad.etapa = etapa;
            oportunidad.estado = estado;
            OportunidadesDao.actualizar(instancia, numEmpresa, oportunidad, oportunidad.dfecha);
        }

        /// <summary>
        /// Fichas del tipo dado relacionadas con cualquiera de las oportunidades (icodcli, snombrecli...),
        /// sin repetir.
        /// </summary>
        public DataTable ObtenerIcodcliRelacionados(Modelo.Contexto.ContextoUsu contexto, IEnumerable<object> icodopors, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // The result takes its columns from the first DAO table through Clone, which copies
            // structure only. It stays null until a valid id is seen, so with no usable ids an
            // empty table with no columns comes back.
            DataTable resultado = null;
            HashSet<int> vistos = new HashSet<int>();
            foreach (object valor in icodopors)
            {
                int icodopor;
                // Values are accepted through their string form, so both a boxed 12 and the string
                // "12" work; nulls and non-numeric values are skipped.
                if (valor == null || !int.TryParse(Convert.ToString(valor), out icodopor))
                    continue;

                DataTable relacionados = OportunidadesDao.obtenerClientesRelacionados(contexto.instancia, contexto.numEmpresa, icodopor, tipo);
                if (resultado == null)
                    resultado = relacionados.Clone();
                foreach (DataRow fila in relacionados.Rows)
                {
                    // Rows are deduplicated by icodcli across all opportunities. Rows without that
                    // column or with a null value share the key -1, so only the first of them is
                    // kept.
                    int icodcli = relacionados.Columns.Contains("icodcli") && fila["icodcli"] != DBNull.Value ? Convert.ToInt32(fila["icodcli"]) : -1;
                    if (vistos.Add(icodcli))
                        resultado.ImportRow(fila);
                }
            }
            return resultado ?? new DataTable();
        }

        public DataTable obtenerConceptosOportunidadesDatosFacturadas(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.obtenerConceptosOportunidadFacturado(instancia, numEmpresa, icodopor, false);
        }

        public DataTable obtenerConceptosOportunidadesSinFacturar(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.obtenerConceptosOportunidadFacturado(instancia, numEmpresa, icodopor, true);
        }

        /// <summary>
        /// Cliente al que se facturan las tareas: el cliente principal del expediente dcto/iyear o,
        /// sin año, el cliente dcto.
        /// </summary>
        public clientes BuscarClienteParaFacturarTareas(Modelo.Contexto.ContextoUsu contexto, int dcto, int iyear, out string error)
        {
            // error stays empty on success. With no year, dcto is used directly as the client
            // code.
            error = "";
            int icodcli = dcto;
            // A positive year means dcto is a file number, and the invoice goes to that file's
            // main client; a missing file or a file without codcliente returns null with the
            // message.
            if (iyear > 0)
            {
                expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(contexto.instancia, contexto.numEmpresa, dcto, iyear, false);
                if (expediente == null || expediente.codcliente == null)
                {
                    error = "El expediente no tiene cliente principal";
                    return null;
                }
                icodcli = expediente.codcliente.Value;
            }
            return Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, icodcli, false);
        }

        /// <summary>
        /// Una cuenta del cliente por cada tarea (icodopor), con el importe dado o, con esUnidades,
        /// esas unidades al precio de la tarea. Cada cuenta va con el código de su tarea.
        /// </summary>
        public Dictionary<cuencli, int> ObtenerListaCuentas(Modelo.Contexto.ContextoUsu contexto, Dictionary<int, decimal> tareas, object filtro, int codusu, clientes cliente, bool facturar, bool esUnidades)
        {
            // Each new cuencli is a dictionary key mapped to its task code. Tasks that cannot be
            // found are skipped without any error.
            Dictionary<cuencli, int> cuentas = new Dictionary<cuencli, int>();
            foreach (KeyValuePair<int, decimal> tarea in tareas)
            {
                oporcli oportunidad = OportunidadesDao.buscar(contexto.instancia, contexto.numEmpresa, tarea.Key, false);
                if (oportunidad == null)
                    continue;

                // With esUnidades, tarea.Value is the unit count and the price comes from the
                // task: 3 units at 40 gives 120.00. Otherwise tarea.Value is the amount at one
                // unit: 99.5 gives 99.50.
                decimal precio = esUnidades ? (oportunidad.precio ?? 0m) : tarea.Value;
                decimal unidades = esUnidades ? tarea.Value : 1m;
                cuentas.Add(new cuencli
                {
                    icodcli = cliente.icodcli,
                    dfecha = DateTime.Today,
                    sdescripcion = oportunidad.oportunidad,
                    stipo = "HONORARIO",
                    unidades = Convert.ToDouble(unidades),
                    fpreciounitario = precio,
                    fsalidaseuro = Math.Round(precio * unidades, 2),
                    subusu = codusu,
                    facturar = (short)(facturar ? 1 : 0)
                }, tarea.Key);
            }
            return cuentas;
        }

        /// <summary>
        /// Una cuenta por cada concepto de la oportunidad con el importe dado (su parte a facturar),
        /// enlazada al concepto para llevar la cuenta de lo facturado.
        /// </summary>
        public List<ICuenta> ObtenerConceptosOportunidadesPorcentaje(Modelo.Contexto.ContextoUsu contexto, int codusu, oporcli oportunidad,
            Dictionary<oporcuentas.ClaveOporcuentas, decimal> importes, out string error, Modelo.Servicios.ServicioFacturacion.ClaseCuenta clase)
        {
            // On success error stays empty. A single missing concept makes the method return null
            // with the message, and accounts already built are discarded.
            error = "";
            List<ICuenta> cuentas = new List<ICuenta>();
            foreach (KeyValuePair<oporcuentas.ClaveOporcuentas, decimal> importe in importes)
            {
                // The dictionary key gives the concept's client, date and line, and the
                // opportunity supplies icodopor to complete the lookup.
                oporcuentas concepto = OportunidadesDao.buscarConcepto(contexto.instancia, contexto.numEmpresa, importe.Key.icodcli, importe.Key.dfecha, importe.Key.linea, oportunidad.icodopor);
                if (concepto == null)
                {
                    error = "No se localiza el concepto de la oportunidad";
                    return null;
                }
                // The amount is rounded to two decimals and booked as one unit, so price and total
                // are equal: 33.335 becomes 33.34 for both. The three oporcuen fields tie the
                // account to its concept.
                cuentas.Add(new cuencli
                {
                    icodcli = oportunidad.icodcli,
                    dfecha = DateTime.Today,
                    sdescripcion = concepto.oportunidad,
                    stipo = string.IsNullOrEmpty(concepto.tipocuenta) ? "HONORARIO" : concepto.tipocuenta,
                    unidades = 1,
                    fpreciounitario = Math.Round(importe.Value, 2),
                    fsalidaseuro = Math.Round(importe.Value, 2),
                    subusu = codusu,
                    facturar = 1,
                    clasecuenta = (int)clase,
                    icodclioporcuen = concepto.icodcli,
                    dfechaoporcuen = concepto.dfecha,
                    lineaoporcuen = concepto.linea
                });
            }
            return cuentas;
        }

        /// <summary>
        /// Factura (oficial) los conceptos de la oportunidad con el número, serie y fechas dados. Los
        /// problemas de negocio (número repetido, sin conceptos, otro tipo de documento) vuelven en
        /// mensajeError y no se factura nada.
        /// </summary>
        public void facturarOportunidad(string instancia, int numEmpresa, config configuracion, oporcli oportunidad, int numFactura, string serie,
            DateTime fechaFactura, DateTime fechaContabilidad, string tipologia1, string tipologia2, string tipologia3, out string mensajeError,
            int codsubusu, Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura)
        {
            // The checks run in order: invoice class, duplicate number, then concepts. Each one
            // returns with only mensajeError set and nothing written. Exceptions thrown by the
            // called services are not caught here.
            mensajeError = null;
            ServicioFacturacion.ServicioFacturacion svcFacturacion = Modelo.Factorias.Servicios.ServicioFacturacion;

            if (tipoFactura != Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL)
            {
                mensajeError = "Solo se pueden facturar en bloque facturas oficiales.";
                return;
            }
            // The existing-number test uses the invoice year taken from fechaFactura, and
            // configuracion must not be null because bAltaFactUsu is read from it.
            if (svcFacturacion.existeNúmeroFactura(instancia, numEmpresa, fechaFactura.Year, numFactura, codsubusu, serie, configuracion.bAltaFactUsu))
            {
                mensajeError = "Ya existe una Factura con ese número.";
                return;
            }

            List<oporcuentas> conceptos = OportunidadesDao.buscarConceptosOportunidad(instancia, numEmpresa, oportunidad.icodopor);
            if (conceptos == null || conceptos.Count == 0)
            {
                mensajeError = "La oportunidad no tiene conceptos que facturar.";
                return;
            }

            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, oportunidad.icodcli, true);
            List<cuencli> cuentas = new List<cuencli>();
            // Concepts with facturar 0 are left out. If every concept is left out, the same "no
            // concepts" message returns below.
            foreach (oporcuentas concepto in conceptos)
            {
                if (concepto.facturar == 0)
                    continue;
                // The amount is importecierre, or else prevision, or else 0. Without a unit price
                // it is spread over the units: importecierre 300 with 3 units gives 100 per unit,
                // and 0 units keeps 300 so nothing is divided by zero.
                decimal unidades = concepto.unidades ?? 1m;
                decimal importe = concepto.importecierre ?? Convert.ToDecimal(concepto.prevision ?? 0d);
                cuentas.Add(new cuencli
                {
                    icodcli = oportunidad.icodcli,
                    dfecha = fechaFactura.Date,
                    sdescripcion = concepto.oportunidad,
                    stipo = string.IsNullOrEmpty(concepto.tipocuenta) ? "HONORARIO" : concepto.tipocuenta,
                    unidades = Convert.ToDouble(unidades),
                    fpreciounitario = concepto.precio ?? (unidades != 0 ? importe / unidades : importe),
                    fsalidaseuro = importe,
                    subusu = codsubusu,
                    facturar = 1,
                    clasecuenta = (int)tipoFactura,
                    icodclioporcuen = concepto.icodcli,
                    dfechaoporcuen = concepto.dfecha,
                    lineaoporcuen = concepto.linea
                });
            }
            if (cuentas.Count == 0)
            {
                mensajeError = "La oportunidad no tiene conceptos que facturar.";
                return;
            }

            // The client code also goes into inumexp with iyear 0, the same no-year convention
            // BuscarClienteParaFacturarTareas uses for a client. Tax accounts from the opportunity
            // win over the client's when they are set.
            facturas factura = new facturas()
            {
                fechaconta = fechaContabilidad,
                inumfactura = numFactura,
                fecha = fechaFactura,
                serie = serie,
                yearfact = fechaFactura.Year,
                codsubusu = codsubusu,
                inumexp = oportunidad.icodcli,
                iyear = 0,
                icodcliopor = oportunidad.icodcli,
                dfechaopor = oportunidad.dfecha,
                lineaopor = oportunidad.linea,
                descripOpor = oportunidad.oportunidad,
                tipologia1 = tipologia1,
                tipologia2 = tipologia2,
                tipologia3 = tipologia3,
                nombrecli = cliente.snombrecli,
                nifcli = cliente.snifcli,
                domiciliocli = cliente.sdomiciliocli,
                poblacioncli = cliente.spoblacioncli,
                provinciacli = cliente.sprovinciacli,
                codpostalcli = cliente.scodpostalcli,
                IBAN = cliente.IBAN,
                BicSwift = cliente.BicSwift,
                ctaiva = string.IsNullOrEmpty(oportunidad.ctaiva) ? cliente.ctaiva : oportunidad.ctaiva,
                ctairpf = string.IsNullOrEmpty(oportunidad.ctairpf) ? cliente.ctairpf : oportunidad.ctairpf,
                formapago = oportunidad.formapago
            };
            // Accounting accounts and payment method are filled into the invoice from the client
            // before the invoice is created, because crearFacturaCliente receives the finished
            // object.
            svcFacturacion.CubrirCtasContablesFactura(instancia, numEmpresa, factura, cliente, true);
            svcFacturacion.CubrirFormaCobroFactura(factura, cliente);

            // The opportunity code is passed as the last argument so the invoice is created for
            // this opportunity; any result other than OK leaves the counter and the facturado flag
            // untouched.
            Modelo.Servicios.ServicioFacturacion.ModelResult resultado = svcFacturacion.crearFacturaCliente(instancia, numEmpresa, factura, cuentas, true, false, -1, -1, (int?)null, false, oportunidad.icodopor);
            if (resultado != Modelo.Servicios.ServicioFacturacion.ModelResult.OK)
            {
                mensajeError = "No se ha podido crear la factura de " + oportunidad.oportunidad + ".";
                return;
            }

            // Only after a successful creation is the series counter moved to numFactura + 1 and
            // the opportunity marked facturado. From then on it cannot be deleted or moved to
            // another client.
            svcFacturacion.actualizarContadorFactura(instancia, numEmpresa, tipoFactura, serie, numFactura + 1);
            oportunidad.facturado = 1;
            OportunidadesDao.actualizar(instancia, numEmpresa, oportunidad, oportunidad.dfecha);
        }

        public string EtiquetaOportunidad(string instancia, TipoOportunidad tipo, bool minuscula)
        {
            // Always singular: for example Pedidos with minuscula false gives "Pedido".
            return nombreEntidad(tipo, minuscula ? Cadenas.GeneroNumero.SINGULAR_MINUSCULA : Cadenas.GeneroNumero.SINGULAR_TITULO);
        }

        /// <summary>
        /// Totales de la oportunidad a partir del importe de cierre y de los porcentajes de IVA,
        /// recargo e IRPF.
        /// </summary>
        public void CalcularTotales(oporcli oportunidad)
        {
            // Null percentages count as 0, and each tax part is rounded to two decimals. For
            // example, base 1000 with IVA 21, IRPF 15 and recargo 5.2 gives 210, 150 and 52, so
            // the sales total is 1000 + 210 + 52 - 150 = 1112.
            double baseImponible = Convert.ToDouble(oportunidad.importecierre ?? 0m);
            oportunidad.ftotaliva = Math.Round(baseImponible * (oportunidad.poriva ?? 0d) / 100, 2);
            oportunidad.ftotalirpf = Math.Round(baseImponible * (oportunidad.porirpf ?? 0d) / 100, 2);
            // The surcharge is not stored on its own; it only goes into ftotalventa.
            double recargo = Math.Round(baseImponible * (oportunidad.porrecargo ?? 0d) / 100, 2);
            oportunidad.ftotalventa = baseImponible + oportunidad.ftotaliva + recargo - oportunidad.ftotalirpf;
        }

        /// <summary>
        /// Importe de las actuaciones del historial vinculadas a la tarea.
        /// </summary>
        public decimal ObtenerImporteHistorialTarea(string instancia, int numEmpresa, int icodopor)
        {
            // The same DAO sum is used by ObtenerUnidadesHistorialTarea, and only the last
            // argument chooses what is added up.
            return OportunidadesDao.sumarHistorialOportunidad(instancia, numEmpresa, icodopor, "importe");
        }

        /// <summary>
        /// Unidades de las actuaciones del historial vinculadas a la tarea.
        /// </summary>
        public decimal ObtenerUnidadesHistorialTarea(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.sumarHistorialOportunidad(instancia, numEmpresa, icodopor, "unidad");
        }

        /// <summary>
        /// Los saldos de recobro se llevan como previsiones de recobro.
        /// </summary>
        public Modelo.Servicios.ServicioFacturacion.TipoPrevia ObtenerTipoPreviaRecobros(string instancia, int numEmpresa)
        {
            // The result is the same constant for every instance and company.
            return Modelo.Servicios.ServicioFacturacion.TipoPrevia.Recobros;
        }
    }
}
