/*
 * Manages appointment states and the timing history of each actuation's state. Thin CRUD wrappers
 * over the states DAO and the history DAO log any failure and rethrow a generic exception with a
 * fixed message. CambiarEstadoCita closes the history record of the previous state and opens one
 * for the new state. It may also flip the actuation's 'realizada' flag through ServicioHistorial.
 * GenerarFicheroSQL turns active, time-measuring states into dynamic column and indicator
 * definitions, writes them as one script and then runs the context version check. Bulk updates
 * from a DataTable regenerate that script after saving the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Logs;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.Servicios.ServicioHistorial;

namespace Modelo.Servicios.ServicioEstadosCita
{
    public class ServicioEstadosCita
    {
        /// <summary>
        /// These numbers are cast to short when filtering states, stored in the 'tabla' field of
        /// history records, and read back from the 'tabla' column in GenerarFicheroSQL.
        /// </summary>
        public enum TipoTablaEstados { segexp = 1, segcli = 2, oporcli = 3, episodios = 4 };
        /// <summary>
        /// Per-state subquery that sums the seconds recorded in history for the row aliased act;
        /// {0} is the state id, and the bracketed alias is kept literally in the generated text.
        /// </summary>
        public const string PARTESQL_TEMPLATE = "(SELECT SUM(tiempo) FROM historialEstadoCita WHERE idEstado = {0} AND idAct = act.id) as [ID_CAMPO_DINAMICO]";
        public const string CASESQL_TEMPLATE = "(SELECT SUM(tiempo) FROM historialEstadoCita WHERE idEstado = {0} AND idAct = act.id)";
        /// <summary>
        /// Average expression guarded against division by zero: with Cantidad 0 it yields 0,
        /// otherwise the bound total divided by the count; ETIQUETA is replaced by the field name,
        /// so 'Tiempo Espera' gives [BoundTiempo Espera].
        /// </summary>
        public const string EXPRESSION_TEMPLATE = "Iif([BoundCantidad] == 0, 0,  ([BoundETIQUETA]) / [BoundCantidad])";
        /// <summary>
        /// idTipoGestor goes to every query-manager builder and to the script file, while idGrupo
        /// goes only to the three creation builders in GenerarFicheroSQL.
        /// </summary>
        public const int idTipoGestor = 1;
        public const int idGrupo = 1;
        #region CRUD

        public void CrearEstadosCita(string instancia, int numEmpresa, estadosCita estadosCita)
        {
            try
            {
                FactoriaDAOs.EstadosCitaDaoSqlServer.CrearEstadosCita(instancia, numEmpresa, estadosCita);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al crear estadosCita");
            }
        }

        public void ActualizarEstadosCita(string instancia, int numEmpresa, DataTable estados)
        {
            // Each row is saved on its own through the single-entity overload, so a failing row
            // stops the loop with the earlier rows already written and the script not regenerated.
            foreach (DataRow dr in estados.Rows)
                ActualizarEstadosCita(instancia, numEmpresa, estadosCita.FromDataRow(dr));
            GenerarFicheroSQL(instancia, numEmpresa);
        }
        public void ActualizarEstadosCita(string instancia, int numEmpresa, estadosCita estadosCita)
        {
            try
            {
                FactoriaDAOs.EstadosCitaDaoSqlServer.ActualizarEstadosCita(instancia, numEmpresa, estadosCita);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al actualizar estadosCita");
            }
        }

        public void EliminarEstadosCita(string instancia, int numEmpresa, Int16 id)
        {
            try
            {
                FactoriaDAOs.EstadosCitaDaoSqlServer.EliminarEstadosCita(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al eliminar estadosCita");
            }
        }

        public estadosCita BuscarEstadosCita(string instancia, int numEmpresa, Int16 id)
        {
            try
            {
                return FactoriaDAOs.EstadosCitaDaoSqlServer.BuscarEstadosCita(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al buscar estadosCita");
            }
        }

        /// <summary>
        /// A null tabla reaches the DAO as a null short, which is how GenerarFicheroSQL calls it.
        /// </summary>
        public DataTable ObtenerEstadosCita(string instancia, int numEmpresa, TipoTablaEstados? tabla, bool soloActivos = false)
        {
            try
            {
                return FactoriaDAOs.EstadosCitaDaoSqlServer.ObtenerEstadosCita(instancia, numEmpresa, (short?)tabla, soloActivos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al obtener estadosCita");
            }
        }
        public List<estadosCita> ObtenerListaEstadosCita(string instancia, int numEmpresa, TipoTablaEstados? tabla, bool soloActivos = false)
        {
            var lista = new List<estadosCita>();
            var tablaEst = ObtenerEstadosCita(instancia, numEmpresa, tabla, soloActivos);
            foreach (DataRow dr in tablaEst.Rows)
                lista.Add(estadosCita.FromDataRow(dr));
            return lista;
        }

        public void CrearHistorialEstadoCita(string instancia, int numEmpresa, historialEstadoCita historialEstadoCita)
        {
            try
            {
                FactoriaDAOs.HistorialEstadoCitaDaoSqlServer.CrearHistorialEstadoCita(instancia, numEmpresa, historialEstadoCita);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al crear historialEstadoCita");
            }
        }
        /// <summary>
        /// Returns the actuation's realizada value, possibly inverted; when the actuation has no
        /// current state it returns the value unchanged and records nothing.
        /// </summary>
        public short? CambiarEstadoCita(string instancia, int numEmpresa, IActuacion actuacion, string nombreUsuario)
        {
            try
            {
                short? acturealizada = actuacion.acturealizada;
                if (actuacion.idEstadoCita != null)
                {
                    DateTime fechaCambio = DateTime.Now;
                    // Anything that is not a segexp is treated as segcli here, and
                    // ModificarCampoRealizadaActuacion later casts the actuation to the matching
                    // type.
                    TipoTablaEstados tipoTabla = actuacion is segexp ? TipoTablaEstados.segexp : TipoTablaEstados.segcli;
                    // Three cases: a different previous state closes its history and opens a new
                    // record; no previous state only opens one; a previous state equal to the
                    // current one changes nothing.
                    if (actuacion.idEstadoCitaPrevio != null && (actuacion.idEstadoCita ?? 0) != (actuacion.idEstadoCitaPrevio ?? 0))
                    {
                        var historialEstado = FactoriaDAOs.HistorialEstadoCitaDaoSqlServer
                            .BuscarHistorialEstado(instancia, numEmpresa, actuacion.id, (short)actuacion.idEstadoCitaPrevio, (short)tipoTabla);

                        if (historialEstado != null)
                        {
                            historialEstado.ffin = fechaCambio;
                            // Whole seconds elapsed between start and change; for example,
                            // 10:00:00 to 10:02:30.7 stores 150, because the int cast truncates
                            // rather than rounds.
                            historialEstado.tiempo = (int)((TimeSpan)(historialEstado.ffin - historialEstado.fInicio)).TotalSeconds;
                            FactoriaDAOs.HistorialEstadoCitaDaoSqlServer.ActualizarHistorialEstadoCita(instancia, numEmpresa, historialEstado);
                        }
                        CrearHistorialEstadoCita(instancia, numEmpresa, actuacion.id, tipoTabla, (short)actuacion.idEstadoCita, fechaCambio, nombreUsuario);
                        acturealizada = ModificarCampoRealizadaActuacion(instancia, numEmpresa, actuacion, acturealizada, tipoTabla);
                    }
                    else
                        if (actuacion.idEstadoCitaPrevio == null)
                    {
                        CrearHistorialEstadoCita(instancia, numEmpresa, actuacion.id, tipoTabla, (short)actuacion.idEstadoCita, fechaCambio, nombreUsuario);
                        acturealizada = ModificarCampoRealizadaActuacion(instancia, numEmpresa, actuacion, acturealizada, tipoTabla);
                    }
                }
                return acturealizada;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al crear historialEstadoCita");
            }
        }

        private short? ModificarCampoRealizadaActuacion(string instancia, int numEmpresa, IActuacion actuacion, short? acturealizada, TipoTablaEstados tipoTabla)
        {
            var estado = this.BuscarEstadosCita(instancia, numEmpresa, (short)actuacion.idEstadoCita);
            // The flag changes when the actuation holds a value different from the state's, or
            // holds none while the state's is 1; for example, actuation 0 with state 1 changes,
            // while null with state 0 does not.
            bool cambioEstadoRealizada = (actuacion.acturealizada != null && actuacion.acturealizada != estado.acturealizada)
                                          || (actuacion.acturealizada == null && estado.acturealizada == 1);
            if (tipoTabla == TipoTablaEstados.segexp && cambioEstadoRealizada)
            {
                var segexp = (Entidades.segexp)actuacion;
                Factorias.Servicios.ServicioHistorial.marcarRealizadaNoRealizadaSegexp
                    (instancia, numEmpresa, segexp.inumexp, segexp.iyear, segexp.dfechaact, segexp.linea, (segexp.agenda ?? 0) == 1);
                // The returned flag is the inverse of the actuation's current value, with null
                // taken as 0: 1 becomes 0, and 0 or null becomes 1.
                acturealizada = (short)((segexp.acturealizada ?? 0) == 1 ? 0 : 1);
            }
            if (tipoTabla == TipoTablaEstados.segcli && cambioEstadoRealizada)
            {
                var segcli = (Entidades.segcli)actuacion;
                Factorias.Servicios.ServicioHistorial.marcarRealizadaNoRealizadaSegcli
                    (instancia, numEmpresa, segcli.icodcli, segcli.dfechaact, segcli.linea, (segcli.agenda ?? 0) == 1);
                acturealizada = (short)((segcli.acturealizada ?? 0) == 1 ? 0 : 1);
            }
            return acturealizada;
        }

        /// <summary>
        /// Opens a history record with only a start date; CambiarEstadoCita later sets ffin and
        /// tiempo on the record it finds for the previous state.
        /// </summary>
        private void CrearHistorialEstadoCita(string instancia, int numEmpresa, int idAct, TipoTablaEstados tipoTabla, Int16 idEstadoCita, DateTime fechaInicio, string nombreUsuario)
        {
            historialEstadoCita historial = new historialEstadoCita();
            historial.idAct = idAct;
            historial.tabla = (short)tipoTabla;
            historial.idEstado = idEstadoCita;
            historial.fInicio = fechaInicio;
            historial.usuario = nombreUsuario;
            FactoriaDAOs.HistorialEstadoCitaDaoSqlServer.CrearHistorialEstadoCita(instancia, numEmpresa, historial);
        }

        public DataTable ObtenerHistorialActuacion(string instancia, int numEmpresa, int idAct, TipoTablaEstados tipoTabla)
        {
            try
            {
                return FactoriaDAOs.HistorialEstadoCitaDaoSqlServer
                    .ObtenerHistorialActuacion(instancia, numEmpresa, idAct, (short)tipoTabla);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al obtener el historial de la actuación");
            }
        }
        #endregion
        /// <summary>
        /// Reads the states of the service from Factorias with no table filter and with inactive
        /// ones included, because the inactive ones feed the removal list further down.
        /// </summary>
        public static void GenerarFicheroSQL(string instancia, int numEmpresa)
        {
            var estados = Factorias.Servicios.ServicioEstadosCita.ObtenerEstadosCita(instancia, numEmpresa, null);
            string querySQL = string.Empty;
            // Each active state that measures time yields three fragments: a time column, a summed
            // indicator and a dashboard average. For description 'Espera' and id 7, the subquery
            // filters idEstado = 7 and the fields are named 'Tiempo Espera' and 'Tiempo Medio
            // Espera'.
            foreach (DataRow dr in estados.AsEnumerable().Where(r => Convert.ToInt16(r["mideTiempo"]) == 1 && Convert.ToInt16(r["activo"]) == 1))
            {
                string campo = string.Format("Tiempo {0}", dr["descripcion"].ToString());
                int idEstado = Convert.ToInt32(dr["id"]);
                TipoTablaEstados tabla = (TipoTablaEstados)Convert.ToInt16(dr["tabla"]);
                // Only segcli states use bVerCampoEstadoCita; segexp, oporcli and episodios states
                // all get the _Expediente flag.
                string bVerCampo = tabla == TipoTablaEstados.segcli ? "bVerCampoEstadoCita" : "bVerCampoEstadoCita_Expediente";
                querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryColumnaCampoDinamico(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EstadoCita, idTipoGestor, idGrupo, campo, TipoColumna.Time, idEstado, null, string.Format(PARTESQL_TEMPLATE, idEstado), bVerCampo);
                querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryIndicadorCampoDinamico(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EstadoCita, idTipoGestor, idGrupo, campo, TipoResumen.Tiempo, idEstado, string.Format("SUM([{0}])", campo), string.Format(CASESQL_TEMPLATE, idEstado), bVerCampo);
                string campoMedia = string.Format("Tiempo Medio {0}", dr["descripcion"].ToString());
                querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryIndicadorCampoDinamicoDashboard(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.MediaEstadoCita, idTipoGestor, idGrupo, campoMedia, TipoResumen.Tiempo, idEstado, string.Format("SUM([{0}])/[Cantidad]", campo), EXPRESSION_TEMPLATE.Replace("ETIQUETA", campo), bVerCampo);
            }
            // States whose mideTiempo or activo is 0 have their ids sent for removal under both
            // the plain and the average field types.
            var idsEliminar = estados.AsEnumerable().Where(r => Convert.ToInt16(r["mideTiempo"]) == 0 || Convert.ToInt16(r["activo"]) == 0).Select(r => Convert.ToInt32(r["id"])).ToList();
            querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryEliminarCampoDinamico(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EstadoCita, idTipoGestor, idsEliminar, false, false, true);
            querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryEliminarCampoDinamico(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.MediaEstadoCita, idTipoGestor, idsEliminar, false, false, true);
            // A single script, filed under the EstadoCita type, carries the fragments of both
            // field types; the version check then runs with origin gestor.
            ServicioGestorConsultas.ServicioGestorConsultas.CrearFicheroScript(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EstadoCita, idTipoGestor, querySQL);
            GestorContextoSinCache.VerificarVersionPropia(instancia, numEmpresa, 0, GestorContextoSinCache.origenScript.gestor);
        }
    }
}
