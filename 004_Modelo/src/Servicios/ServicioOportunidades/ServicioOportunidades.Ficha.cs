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
            try
            {
                OportunidadesDao.crear(instancia, numEmpresa, oportunidad);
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
            return crearOportunidad(instancia, numEmpresa, oportunidad, false, null);
        }

        /// <summary>
        /// Asigna el trabajador a la oportunidad; con reemplazar, deja solo a ese trabajador.
        /// </summary>
        public void crearUsuarioOportunidad(string instancia, int numEmpresa, int icodopor, int icodsubusu, bool reemplazar, config configuracion = null)
        {
            if (reemplazar)
                OportunidadesDao.borrarTodosUsuarios(instancia, numEmpresa, icodopor);
            OportunidadesDao.crearUsuario(instancia, numEmpresa, icodopor, icodsubusu);
        }

        /// <summary>
        /// Guarda la oportunidad. fechaOrigen es la fecha que tenía antes de editarla.
        /// </summary>
        public void ActualizarOportunidad(string instancia, int numEmpresa, config configuracion, oporcli oportunidad, DateTime? fechaOrigen = null, bool? actualizarValorContador = null)
        {
            actualizarOportunidad(instancia, numEmpresa, oportunidad, fechaOrigen);
        }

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

        public DataTable obtenerOportunidadesCliente(string instancia, int numEmpresa, int icodcli, TipoOportunidad tipoOportunidad, bool soloAbiertas)
        {
            return OportunidadesDao.obtenerOportunidadesCliente(instancia, numEmpresa, icodcli, tipoOportunidad, soloAbiertas);
        }

        /// <summary>
        /// Oportunidades del expediente (anho 0 o mayor) o, con anho nulo o negativo, del cliente codigo.
        /// </summary>
        public DataTable obtenerOportunidadesExpediente(string instancia, int numEmpresa, int codigo, int? anho, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad, Modelo.DAOs.Factorias.SqlFilter filtroAdicional = null)
        {
            return OportunidadesDao.obtenerOportunidadesAsociadas(instancia, numEmpresa, codigo, anho, tipoOrden, tipoOportunidad, filtroAdicional);
        }

        /// <summary>
        /// Oportunidades del cliente; con asociarExpediente, solo las del expediente inumexp/iyear.
        /// </summary>
        public DataTable obtenerOportunidadesCliente(string instancia, int numEmpresa, int icodcli, System.Data.SqlClient.SortOrder tipoOrden, TipoOportunidad tipoOportunidad,
            Modelo.DAOs.Factorias.SqlFilter filtroAdicional, string tipoOpor = "", int? inumexp = null, int? iyear = null, bool asociarExpediente = false)
        {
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
            oporcli original = OportunidadesDao.buscar(instancia, numEmpresa, icodopor);
            oporcli copia = OportunidadesDao.buscar(instancia, numEmpresa, icodopor);
            copia.dfecha = (fecha ?? DateTime.Today).Date;
            if (tipo != null) copia.tipo = tipo;
            if (etapa != null) copia.etapa = etapa;
            if (estado != null) copia.estado = estado;
            copia.fechacreacion = DateTime.Today;
            copia.horacreacion = DateTime.Now;
            if (usuario > 0) copia.creadopor = usuario;
            copia.facturado = 0;

            OportunidadesDao.crear(instancia, numEmpresa, copia);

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
            mensaje = null;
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

        public void borrarConceptoOportunidad(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, int icodopor)
        {
            OportunidadesDao.borrarConcepto(instancia, numEmpresa, icodcli, dfecha, linea, icodopor);
        }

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
            if (!enBloque)
            {
                if (reemplazar)
                    OportunidadesDao.borrarTodosConceptos(instancia, numEmpresa, icodopor);
                OportunidadesDao.crearCuentasOpor(instancia, numEmpresa, icodcli, icodopor, icodoporpredef);
                return true;
            }

            if (conceptosOportunidad == null)
                conceptosOportunidad = new List<oporcuentas>();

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
            if (!string.IsNullOrEmpty(serie))
            {
                int contador = OportunidadesDao.obtenerContadorSegunSerie(instancia, numEmpresa, tipo, serie);
                if (contador >= 0)
                    return contador + 1;
            }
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
            return tabla.Rows.Count > 0 ? oporcobros.FromDataRow(tabla.Rows[0]) : null;
        }

        public void actualizarCobro(string instancia, int numEmpresa, oporcobros cobro)
        {
            OportunidadesDao.actualizarCobro(instancia, numEmpresa, cobro);
        }

        public string EtiquetaOportunidad(string instancia, TipoOportunidad tipo, bool minuscula)
        {
            return nombreEntidad(tipo, minuscula ? Cadenas.GeneroNumero.SINGULAR_MINUSCULA : Cadenas.GeneroNumero.SINGULAR_TITULO);
        }

        /// <summary>
        /// Totales de la oportunidad a partir del importe de cierre y de los porcentajes de IVA,
        /// recargo e IRPF.
        /// </summary>
        public void CalcularTotales(oporcli oportunidad)
        {
            double baseImponible = Convert.ToDouble(oportunidad.importecierre ?? 0m);
            oportunidad.ftotaliva = Math.Round(baseImponible * (oportunidad.poriva ?? 0d) / 100, 2);
            oportunidad.ftotalirpf = Math.Round(baseImponible * (oportunidad.porirpf ?? 0d) / 100, 2);
            double recargo = Math.Round(baseImponible * (oportunidad.porrecargo ?? 0d) / 100, 2);
            oportunidad.ftotalventa = baseImponible + oportunidad.ftotaliva + recargo - oportunidad.ftotalirpf;
        }

        /// <summary>
        /// Importe de las actuaciones del historial vinculadas a la tarea.
        /// </summary>
        public decimal ObtenerImporteHistorialTarea(string instancia, int numEmpresa, int icodopor)
        {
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
            return Modelo.Servicios.ServicioFacturacion.TipoPrevia.Recobros;
        }
    }
}
