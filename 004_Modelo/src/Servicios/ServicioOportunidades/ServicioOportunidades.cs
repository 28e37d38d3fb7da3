using Modelo.DAOs.OportunidadesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Modelo.Servicios.ServicioOportunidades
{
    /// <summary>
    /// Servicio de oportunidades, tareas y pedidos (oporcli) y sus conceptos (oporcuentas).
    /// </summary>
    public class ServicioOportunidades
    {
        OportunidadesDaoSqlServer OportunidadesDao = FactoriaDAOs.OportunidadesDAO;

        /// <summary>
        /// Tipo guardado en oporcli.tipoOportunidad; las filas sin tipo son oportunidades.
        /// </summary>
        public enum TipoOportunidad
        {
            Todas = -1,
            Oportunidades = 0,
            Tareas = 1,
            Pedidos = 2
        }

        /// <summary>
        /// Actuación de una oportunidad tal como se muestra en la vista de notas del historial.
        /// </summary>
        public class ActuacionVistaNotas
        {
            public DateTime dfechaact { get; set; }
            public DateTime? horainiact { get; set; }
            public string sactuacion { get; set; }
            public string usuario { get; set; }
            public string notas { get; set; }
            public int? tiempo { get; set; }

            public static ActuacionVistaNotas fromDataRow(DataRow fila)
            {
                ActuacionVistaNotas vista = new ActuacionVistaNotas();
                vista.dfechaact = Convert.ToDateTime(fila["dfechaact"]);
                vista.horainiact = fila["horainiact"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(fila["horainiact"]);
                vista.sactuacion = Convert.ToString(fila["sactuacion"]);
                vista.usuario = Convert.ToString(fila["usuario"]);
                vista.notas = Convert.ToString(fila["notas"]);
                vista.tiempo = fila["tiempo"] == DBNull.Value ? (int?)null : Convert.ToInt32(fila["tiempo"]);
                return vista;
            }
        }

        public void actualizarOportunidad(string instancia, int numEmpresa, oporcli oportunidad, DateTime? old_dfecha)
        {
            try
            {
                OportunidadesDao.actualizar(instancia, numEmpresa, oportunidad, old_dfecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la oportunidad");
            }
        }

        public void actualizarConceptoOportunidad(string instancia, int numEmpresa, oporcuentas concepto)
        {
            try
            {
                OportunidadesDao.actualizarConcepto(instancia, numEmpresa, concepto, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el concepto de la oportunidad");
            }
        }

        /// <summary>
        /// The line of opportunity concepts with that key; icodopor, when given, narrows the search
        /// to that opportunity.
        /// </summary>
        public oporcuentas buscarConceptoOportunidad(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, int? icodopor = null)
        {
            try
            {
                return OportunidadesDao.buscarConcepto(instancia, numEmpresa, icodcli, dfecha, linea, icodopor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el concepto de la oportunidad");
            }
        }

        public oporcuentas buscarLineaOporCuentasParaGenerarMovStock(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            try
            {
                return OportunidadesDao.buscarLineaOporCuentasParaGenerarMovStock(instancia, numEmpresa, icodcli, linea, dfecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el concepto de la oportunidad");
            }
        }

        public DataTable obtenerConceptosPredefinidos(string instancia, int numEmpresa, int indice, int campo)
        {
            try
            {
                return OportunidadesDao.obtenerConceptosPredefinidos(instancia, numEmpresa, indice, campo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los conceptos predefinidos");
            }
        }

        public void migrarConceptosOportunidadesAPestaña(string instancia, int numEmpresa, Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido tipo, int indiceAntiguo, int idPestanaNueva)
        {
            try
            {
                OportunidadesDao.migrarConceptosAPestaña(instancia, numEmpresa, (short)tipo, indiceAntiguo, idPestanaNueva);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al migrar los conceptos predefinidos al nuevo sistema de pestañas");
            }
        }

        /// <summary>
        /// Names of the old groups of predefined opportunity concepts of the given kind, read from
        /// its list file (Oportunidades, OportunidadesServicio or Pedidos); without a file the
        /// groups are Grupo1 to Grupo15, as for articles and fees.
        /// </summary>
        public List<string> obtenerListaGruposConceptosOportunidades(string instancia, Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido tipo)
        {
            Configuracion.Parametr.TipoFicheroEnum fichero;
            switch (tipo)
            {
                case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor1:
                    fichero = Configuracion.Parametr.TipoFicheroEnum.GruposOportunidades;
                    break;
                case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor2:
                    fichero = Configuracion.Parametr.TipoFicheroEnum.GruposOportunidadesServicio;
                    break;
                case Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido.ConceptosOpor3:
                    fichero = Configuracion.Parametr.TipoFicheroEnum.GruposPedidos;
                    break;
                default:
                    throw new ArgumentException("Tipo de conceptos de oportunidad incorrecto: " + tipo, nameof(tipo));
            }

            List<string> grupos = Configuracion.Parametr.obtenerContenidoFichero(instancia, Configuracion.Parametr.ObtenerNombreDeFichero(fichero), false, false);
            if (grupos.Count == 0)
            {
                grupos = new List<string>();
                for (int i = 1; i < 16; i++)
                    grupos.Add("Grupo" + i);
            }
            return grupos;
        }

        public Modelo.Servicios.ServicioFacturacion.TipoCuenta getTipoCuenta(oporcuentas concepto)
        {
            return getTipoCuenta(concepto.tipocuenta);
        }

        /// <summary>
        /// Kind of an opportunity line from its tipocuenta code. Opportunity lines store articles
        /// as "SERVICIO" (their movstockarticulo counts them as articles) and fees as "HONORARIO";
        /// any other code reads as in billing.
        /// </summary>
        public Modelo.Servicios.ServicioFacturacion.TipoCuenta getTipoCuenta(string tipocuenta)
        {
            switch (tipocuenta)
            {
                case Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.SERVICIO:
                    return Modelo.Servicios.ServicioFacturacion.TipoCuenta.ARTICULOS;
                case Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.HONORARIO:
                    return Modelo.Servicios.ServicioFacturacion.TipoCuenta.HONORARIO;
                default:
                    return Factorias.Servicios.ServicioFacturacion.getTipoCuenta(tipocuenta, null, null);
            }
        }

        /// <summary>
        /// Texto de las notas del historial de una oportunidad: fecha, usuario y actuación de cada
        /// línea seguidos de sus notas (y del tiempo en time report).
        /// </summary>
        public string CargarNotasHistorial(config configuracion, List<ActuacionVistaNotas> actuaciones, bool esTimeReport, bool enRtf, bool conExpediente)
        {
            string salto = enRtf ? "\\par " : Environment.NewLine;
            StringBuilder texto = new StringBuilder();
            foreach (ActuacionVistaNotas actuacion in actuaciones)
            {
                texto.Append(actuacion.dfechaact.ToString("dd/MM/yyyy"));
                if (actuacion.horainiact.HasValue)
                    texto.Append(" " + actuacion.horainiact.Value.ToString("HH:mm"));
                texto.Append(" " + actuacion.usuario + " - " + actuacion.sactuacion);
                if (esTimeReport && actuacion.tiempo.HasValue)
                    texto.Append(" (" + actuacion.tiempo.Value + " min)");
                texto.Append(salto);
                if (!String.IsNullOrEmpty(actuacion.notas))
                    texto.Append(actuacion.notas + salto);
                texto.Append(salto);
            }
            return enRtf ? "{\\rtf1 " + texto.ToString() + "}" : texto.ToString();
        }
    }
}
