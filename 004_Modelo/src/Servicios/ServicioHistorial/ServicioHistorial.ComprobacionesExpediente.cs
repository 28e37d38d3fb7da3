/*
 * Part of ServicioHistorial that holds the data-access objects and sibling services shared by all
 * its partial files, and offers queries and checks on the activity history of expedientes and
 * clients. Several methods choose between the expediente history DAO and the client history DAO
 * from a flag or from whether a year is given. The query methods build SQL fragments (conditions,
 * joins and an extra select) as strings, and leave the @icodcli and @dateNow placeholders in them
 * for HistorialExpedientesDao to bind. sePuedeBorrarSegexp chains the private Tiene* checks to
 * decide whether an activity may be deleted. Most methods log failures to LogManager, then either
 * rethrow or throw a replacement.
 */
using Modelo.Entidades;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using Modelo.DAOs.BusquedaDao;
using Modelo.Servicios.ServicioComun;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// This DAO is created directly with new, while the DAO fields below are taken from
        /// FactoriaDAOs; all are set once per ServicioHistorial instance.
        /// </summary>
        private DAOs.PestanasvisibleshistorialDao.PestanasvisibleshistorialDaoSqlServer PestanasvisibleshistorialDao = new DAOs.PestanasvisibleshistorialDao.PestanasvisibleshistorialDaoSqlServer();
        /// <summary>
        /// Shared with the other partial files of the class; the Clases part also queries through
        /// this field.
        /// </summary>
        private HistorialExpedientesDaoSqlServer HistorialExpedientesDao = Factorias.FactoriaDAOs.HistorialExpedientesDAO;
        /// <summary>
        /// The expediente and client history DAOs work as a pair: the methods here pick one of them
        /// from a flag or from a null year.
        /// </summary>
        private HistorialClientesDaoSqlServer HistorialClientesDao = Factorias.FactoriaDAOs.HistorialClientesDAO;
        private ExpedientesDaoEntityFramework ExpedientesDao = Factorias.FactoriaDAOs.ExpedientesDAO;
        private AdjuntosHistorialClientesDaoEntityFramework AdjuntosHistorialClientesDao = Factorias.FactoriaDAOs.AdjuntosHistorialClientesDAO;
        private AdjuntosHistorialExpedientesDaoEntityFramework AdjuntosHistorialExpedientesDao = Factorias.FactoriaDAOs.AdjuntosHistorialExpedientesDAO;
        private DocumentosHistorialClientesDaoEntityFramework DocumentosHistorialClientesDao = Factorias.FactoriaDAOs.DocumentosHistorialClientesDAO;
        private DocumentosHistorialExpedientesDaoEntityFramework DocumentosHistorialExpedientesDao = Factorias.FactoriaDAOs.DocumentosHistorialExpedientesDAO;
        private BusquedaDaoSqlServer BusquedaDao = Factorias.FactoriaDAOs.BusquedaDAO;
        /// <summary>
        /// Unlike the fields above, these expression-bodied properties read Factorias.Servicios on
        /// every access, so each use gets whatever instance the factory returns at that moment.
        /// </summary>
        private ServicioAdjuntos.ServicioAdjuntos servicioAdjuntos => Factorias.Servicios.ServicioAdjuntos;
        private ServicioAgenda.ServicioAgenda servicioAgenda => Factorias.Servicios.ServicioAgenda;
        private ServicioComun.ServicioComun servicioComun => Factorias.Servicios.ServicioComun;

        /// <summary>
        /// Color de fondo de una actuación: de expediente si viene el año, de cliente (codigo = icodcli) si no.
        /// </summary>
        public bool setBackcolorActuacion(string instancia, int numEmpresa, int codigo, int? iyear, DateTime dfechaact, int linea, int? backcolor)
        {
            // A null iyear is the only case that routes to client history, and codigo is then read
            // as icodcli. backcolor is passed as given, null included, and the chosen DAO's bool
            // is returned.
            if (iyear != null)
                return HistorialExpedientesDao.setBackcolorActuacion(instancia, numEmpresa, codigo, iyear.Value, dfechaact, linea, backcolor);
            return HistorialClientesDao.setBackcolorActuacion(instancia, numEmpresa, codigo, dfechaact, linea, backcolor);
        }

        public void ActualizarCampoHistorial(string instancia, int numEmpresa, int id, string campo, object valor, bool esCliente)
        {
            // esCliente alone picks the DAO; id, campo and valor are forwarded unchanged to it.
            if (esCliente)
                HistorialClientesDao.ActualizarCampoHistorial(instancia, numEmpresa, id, campo, valor);
            else
                HistorialExpedientesDao.ActualizarCampoHistorial(instancia, numEmpresa, id, campo, valor);
        }

        /// <summary>
        /// Builds three SQL fragments from the flags and the caller's role and passes them, with
        /// idCliente, to one DAO call. where and innerjoin restrict the activities of the
        /// expedientes linked to that person, and selectNotificaciones can add activities recorded
        /// on the client. Every fragment starts with a space, so appended text never runs into the
        /// previous word.
        /// </summary>
        public DataTable obtenerActuacionesExpedientesCliente(string instancia, int numEmpresa, bool soloWeb, bool soloFuturas, bool soloPrioritarias, DateTime? fecha,
            LoginResult.tipoRol tipoCliente, int idCliente)
        {
            try
            {
                string innerjoin = " ";
                string where = " ";
                // whereNotificaciones repeats the same filters as where without the segexp.
                // prefix, because the segcli query has no segexp table to qualify.
                string whereNotificaciones = " ";
                // selectNotificaciones stays empty unless a role branch fills it, and
                // whereNotificaciones is only ever used inside that string.
                string selectNotificaciones = "";
                // In the case query soloWeb needs both the activity and its expediente to be
                // published, but the segcli side checks only its own publicar column.
                if (soloWeb)
                {
                    where += " AND segexp.publicar = 1 AND expedien.publicar = 1 ";
                    whereNotificaciones += " AND publicar = 1 ";
                }
                if (soloPrioritarias)
                {
                    where += " AND segexp.alertas = 1 ";
                    whereNotificaciones += " AND alertas = 1 ";
                }
                // soloFuturas and fecha can both be set; each adds its own condition, and @dateNow
                // is left for the DAO to bind.
                if (soloFuturas)
                {
                    where += " AND dfechaAct > @dateNow ";
                    whereNotificaciones += " AND dfechaAct > @dateNow ";
                }
                // The date filter compares dfechaAct against the date, or on the same date
                // compares the start time as hh:mm:ss text from style 108, so only activities
                // strictly after the given moment pass. The DateTime values are formatted into the
                // SQL text, not bound as parameters.
                if (fecha != null)
                {
                    where += " AND ((dfechaAct > '" + fecha.Value.Date + "') OR ((dfechaAct = '" + fecha.Value.Date +
                             "') AND (CONVERT(VARCHAR(8),horainiact,108) > '" + fecha.Value.TimeOfDay + "'))) ";
                    // whereNotificaciones gets the same date condition, so both queries cut off at
                    // the same moment. For a fecha at 10:30, activities later that same day pass
                    // only if their start time text compares above the time text, and activities
                    // on later dates always pass.
                    whereNotificaciones += " AND ((dfechaAct > '" + fecha.Value.Date + "') OR ((dfechaAct = '" +
                                           fecha.Value.Date + "') AND (CONVERT(VARCHAR(8),horainiact,108) > '" +
                                           fecha.Value.TimeOfDay + "'))) ";
                }
                else
                {
                    where += " ";
                    // With a null fecha both fragments only gain a space, so no date condition is
                    // added.
                    whereNotificaciones += " ";
                }
                // Each role adds a join to its own link table between the case file and the
                // person, and a filter on that table's code column, always compared with @icodcli.
                // A role with no case here adds no join and no role filter, so the query keeps
                // only the web, priority, future and date filters.
                switch (tipoCliente)
                {
                    // Cliente, Paciente and Alumno share one branch: they join exclipro on icodcli
                    // and also get a second query over segcli, the activities recorded directly on
                    // the client, filtered by whereNotificaciones.
                    case LoginResult.tipoRol.Cliente:
                    case LoginResult.tipoRol.Paciente:
                    case LoginResult.tipoRol.Alumno:
                        where += " AND exclipro.icodcli = @icodcli ";
                        // Every role join matches both the case number and the year, so a person
                        // linked to expediente 12 of one year does not pick up the activities of
                        // expediente 12 of another year.
                        innerjoin += " INNER JOIN exclipro ON (exclipro.inumexp = segexp.inumexp) AND (exclipro.iyear = segexp.iyear) ";
                        // This select returns icodcli under the inumexp alias and nulls for codigo
                        // and iyear, so its rows have no case number or year. The column list
                        // matches the Contrario branch below column by column.
                        selectNotificaciones += "select icodcli as inumexp, null as codigo, null as iyear, dfechaact, dfechanotificacion, linea, sactuacion, fecharealizacion, tiempo, " +
                                                "horainiact, horafinact, publicar, subusu.nombre as usuario, '' as descripcion, icodcli, acturealizada as realizado from segcli left join subusu on segcli.subusu = subusu.icodsubusu " +
                                                "where icodcli = @icodcli " + whereNotificaciones;
                        break;

                    // The lawyer and procurador roles each join their own link table on inumexp
                    // and iyear and add no segcli query.
                    case LoginResult.tipoRol.AbogadoPropio:
                        where += " AND expropro.icodpro = @icodcli ";
                        innerjoin += " INNER JOIN expropro ON (expropro.inumexp = segexp.inumexp) AND (expropro.iyear = segexp.iyear) ";
                        break;

                    case LoginResult.tipoRol.AbogadoContrario:
                        where += " AND exabocon.icodabo = @icodcli ";
                        innerjoin += " INNER JOIN exabocon ON (exabocon.inumexp = segexp.inumexp) AND (exabocon.iyear = segexp.iyear) ";
                        break;

                    case LoginResult.tipoRol.ProcuradorPropio:
                        where += " AND exabopro.icodabo = @icodcli ";
                        innerjoin += " INNER JOIN exabopro ON (exabopro.inumexp = segexp.inumexp) AND (exabopro.iyear = segexp.iyear) ";
                        break;

                    case LoginResult.tipoRol.ProcuradorContrario:
                        where += " AND exprocon.icodpro = @icodcli ";
                        innerjoin += " INNER JOIN exprocon ON (exprocon.inumexp = segexp.inumexp) AND (exprocon.iyear = segexp.iyear) ";
                        break;

                    case LoginResult.tipoRol.Contrario:
                        where += " AND exclicon.icodclicon = @icodcli ";
                        innerjoin += " INNER JOIN exclicon ON (exclicon.inumexp = segexp.inumexp) AND (exclicon.iyear = segexp.iyear) ";
                        // For Contrario the segcli query also joins clientes to take codigo, while
                        // the Cliente branch returns null in that column.
                        selectNotificaciones += "select segcli.icodcli,codigo, null as iyear, dfechaact, dfechanotificacion, linea, sactuacion, fecharealizacion, segcli.tiempo, " +
                                                "horainiact, horafinact, publicar, subusu.nombre as usuario, '' as descripcion, segcli.icodcli, acturealizada as realizado from segcli left join subusu on segcli.subusu = subusu.icodsubusu " +
                                                "left join clientes c on segcli.icodcli = c.icodcli where segcli.icodcli = @icodcli " + whereNotificaciones;
                        break;
                    // Colaborador and Organismo join on numexp, not inumexp, in their link tables.
                    case LoginResult.tipoRol.Colaborador:
                        where += " AND expcolab.codcolab = @icodcli ";
                        innerjoin += " INNER JOIN expcolab ON (expcolab.numexp = segexp.inumexp) AND (expcolab.iyear = segexp.iyear) ";
                        break;
                    case LoginResult.tipoRol.Organismo:
                        where += " AND exporgan.codorgan = @icodcli ";
                        innerjoin += " INNER JOIN exporgan ON (exporgan.numexp = segexp.inumexp) AND (exporgan.iyear = segexp.iyear) ";
                        break;
                    // The table name is built from "expperD" plus 5, giving expperD5, and its
                    // Codigo column is the one compared with the caller's code.
                    case LoginResult.tipoRol.Inmobiliaria:  // Un cliente que es inmobiliaria usa expperD5
                        string expped = "expperD" + 5;
                        where += " AND " + expped + ".Codigo = @icodcli ";
                        innerjoin += " INNER JOIN " + expped + " ON (" + expped + ".INumExp = segexp.inumexp) AND (" + expped + ".IYear = segexp.iyear) ";
                        break;
                }
                // Only Cliente, Paciente, Alumno and Contrario pass a non-empty
                // selectNotificaciones. Every other role passes an empty string.
                return HistorialExpedientesDao.obtenerActuacionesPendientesExpedientesCliente(instancia, numEmpresa, where, innerjoin, selectNotificaciones, idCliente);
            }
            catch (Exception ex)
            {
                // The message is logged with a prefix and the instance, then the bare throw passes
                // on the original exception with its stack trace.
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The short overload always asks for the activities that are not Plan Individual, with the
        /// reduced set of fields.
        /// </summary>
        public DataTable obtenerActuacionesExpedienteMovil(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb)
        {
            try
            {
                // The inner overload logs and rethrows on its own, so a failure there is logged
                // twice, once in each catch, before it reaches the caller.
                return obtenerActuacionesExpedienteMovil(instancia, numEmpresa, codExpediente, iyear, soloWeb, false, false);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

		/// <summary>
		/// planTrabajo picks the opposite half of the activities: with it, only rows whose tipoactu
		/// matches 'Plan Individual'; without it, all the rest. A null tipoactu becomes a blank
		/// through ISNULL, so it falls in the second group.
		/// </summary>
		public DataTable obtenerActuacionesExpedienteMovil(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb, bool planTrabajo, bool todosLosCampos = false)
		{
			try
			{
				// soloWeb keeps only rows whose S.publicar is 1. The Plan Individual filter is
				// appended in every case.
				string where = "";
				if (soloWeb)
					where = " and S.publicar = 1 ";
                where += string.Format(" and ISNULL(tipoactu, ' ') {0} 'Plan Individual' ", planTrabajo ? "like" : "not like");
				// where always gains the Plan Individual condition and starts with " and ", so the
				// DAO has to append it after a condition already present in its query. 'Plan
				// Individual' holds no wildcard, so like and not like act as a match or a mismatch
				// on that exact text.
				return HistorialExpedientesDao.obtenerActuacionesExpedienteMovil(instancia, numEmpresa, codExpediente, iyear, where, todosLosCampos);
			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}


        /// <summary>
        /// Every filter is passed straight to the DAO, including the defaults verClientes false and
        /// clientesPorExp true; this layer only adds logging and the rethrow.
        /// </summary>
        public DataTable obtenerActuacionesAsistenciaExpedientesCliente(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fechaini, DateTime fechafin, string tipoActuacion
            , string filtroEstado, bool verAlumnos, bool verPacientes, bool verClientes = false, bool clientesPorExp = true)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesAsistenciaExpedientesCliente(instancia, numEmpresa, codExpediente, iyear, fechaini, fechafin, tipoActuacion
                , filtroEstado, verAlumnos, verPacientes, verClientes, clientesPorExp);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Takes only a start date, fechaini, with no end date, unlike the asistencia query above;
        /// verClientes also defaults to false here.
        /// </summary>
        public DataTable obtenerControlAsistenciaBasicoExpedientes(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fechaini, string filtroEstado,
            bool verAlumnos, bool verPacientes, bool verClientes = false)
        {
            try
            {
                return HistorialExpedientesDao.obtenerControlAsistenciaBasicoExpedientes(instancia, numEmpresa, codExpediente, iyear, fechaini, filtroEstado
                    , verAlumnos, verPacientes, verClientes);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public bool existeActuacionExpedienteConPredefinida(string instancia, int numEmpresa, int inumexp, int iyear, int? icodigoactupredef)
        {
            try
            {
                // A null icodigoactupredef is passed to the DAO as is, and the DAO's bool is
                // returned.
                return HistorialExpedientesDao.ExsiteActuExpConPredefinida(instancia, numEmpresa, inumexp, iyear, icodigoactupredef);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The private Tiene* helpers feed sePuedeBorrarSegexp. This one and the attachment and
        /// link helpers log and rethrow the original exception, which then leaves
        /// sePuedeBorrarSegexp uncaught.
        /// </summary>
        private bool actuacionExpedienteTieneDocumentos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialExpedientesDao.tieneDocumentos(instancia, numEmpresa, inumexp, iyear, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        private bool actuacionExpedienteTieneAdjuntos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialExpedientesDao.tieneAdjuntos(instancia, numEmpresa, inumexp, iyear, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        private bool actuacionExpedienteTieneLinks(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialExpedientesDao.tieneLinks(instancia, numEmpresa, inumexp, iyear, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns a pair of id and tipo taken from the first row only, even when the activity has
        /// several mails. With no row it returns -1 and 0, and callers test for -1. Any failure is
        /// logged and replaced by a new exception with a fixed message, so the original exception
        /// is not passed on as the inner one.
        /// </summary>
        public int[] actuacionExpedienteTieneCorreos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            try
            {
                int[] resultado = new int[2];

                DataTable tabla = HistorialExpedientesDao.tieneCorreos(instancia, numEmpresa, inumexp, iyear, fechaActuacion, linea);

                if (tabla.Rows.Count > 0)
                {
                    resultado[0] = Convert.ToInt32(tabla.Rows[0]["id"]);
                    resultado[1] = Convert.ToInt32(tabla.Rows[0]["tipo"]);
                }
                else
                {
                    resultado[0] = -1;
                    resultado[1] = 0;
                }

                return resultado;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                // Because of this replacement, callers of sePuedeBorrarSegexp see a fixed message
                // when the mail check fails, while the document, attachment and link checks pass
                // on their original exception.
                throw new Exception("Error al obtener los correos de la actuación del expediente");
            }
        }

        /// <summary>
        /// Unlike the other helpers this one logs through RecordError without the instance, then
        /// throws a new exception with a fixed message.
        /// </summary>
        private bool actuacionExpedienteTieneSegclider(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                return HistorialExpedientesDao.tieneSegclider(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError(ex.ToString());
                throw new Exception("Error al comprobar si una actuación tiene segclider");
            }
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first that matches, so error holds only
        /// the first reason found. With borradoConAdjuntos the document and attachment checks are
        /// skipped, but mails, links and linked concepts still block the delete. On success error
        /// is set to null.
        /// </summary>
        public bool sePuedeBorrarSegexp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, out string error, bool borradoConAdjuntos = false)
        {
            // Each check is a separate DAO call made in turn. A deletable activity therefore costs
            // five calls, or three with borradoConAdjuntos, and a blocked one stops at the first
            // hit. An exception from any check leaves this method at once.
            if (!borradoConAdjuntos && actuacionExpedienteTieneDocumentos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea))
            {
                error = "No puede borrar una actuación si tiene documentos asociados";
                return false;
            }
            else if (!borradoConAdjuntos && actuacionExpedienteTieneAdjuntos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea))
            {
                error = "No puede borrar una actuación si tiene adjuntos asociados";
                return false;
            }
            else if (actuacionExpedienteTieneCorreos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea)[0] != -1)
            {
                // The mail check reads only index 0 of the pair: any id other than -1 means at
                // least one mail is linked.
                error = "No puede borrar una actuación si tiene correos asociados";
                return false;
            }
            else if (actuacionExpedienteTieneLinks(instancia, numEmpresa, inumexp, iyear, dfechaact, linea))
            {
                error = "No puede borrar una actuación si tiene links asociados";
                return false;
            }
            else if (actuacionExpedienteTieneSegclider(instancia, numEmpresa, inumexp, iyear, dfechaact, linea))
            {
                error = "No se puede borrar una actuación si tiene cobros, facturas o movimientos asociados a sus conceptos";
                return false;
            }
            else
            {
                // error is assigned on every return path, as an out parameter requires, and is
                // null only when all checks pass.
                error = null;
                return true;
            }
        }

        public DataTable obtenerIdsCorreosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // Calls the same DAO method as obtenerIdsCorreosExpedientes below, here with the
                // expediente key; that overload leaves out inumexp and iyear.
                return HistorialExpedientesDao.obtenerIdsCorreos(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable ObtenerIdsMensajesInternosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return HistorialExpedientesDao.ObtenerIdsMensajesInternos(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                // Logs through RecordError with a fixed text and the exception object, not the
                // instance, then rethrows the original.
                Logs.LogManager.RecordError("Error al obtener ids mensajes internos", ex);
                throw;
            }
        }

        /// <summary>
        /// This overload takes no case number or year and gets the mail ids across all case files
        /// of the company.
        /// </summary>
        public DataTable obtenerIdsCorreosExpedientes(string instancia, int numEmpresa)
        {
            try
            {
                return HistorialExpedientesDao.obtenerIdsCorreos(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

		/// <summary>
		/// The Google Docs, Skydrive, document, attachment and link lookups replace the original
		/// exception with one that carries only a fixed message. The full detail stays only in the
		/// log.
		/// </summary>
		public DataTable obtenerIdsGoogleDocsExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
		{
			try
			{
				return HistorialExpedientesDao.obtenerIdsGoogleDocs(instancia, numEmpresa, inumexp, iyear);
			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener los ids de los documentos de Google Docs del expediente");
			}
		}

        public DataTable obtenerIdsSkydriveDocsExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return HistorialExpedientesDao.obtenerIdsSkydriveDocs(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los documentos de Skydrive del expediente");
            }
        }

        public DataTable obtenerIdsDocumentosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return HistorialExpedientesDao.obtenerIdsDocumentosExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los documentos del expediente");
            }
        }

        public DataTable obtenerIdsAdjuntosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return HistorialExpedientesDao.obtenerIdsAdjuntosExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los adjuntos del expediente");
            }
        }

        public DataTable obtenerIdsLinksExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return HistorialExpedientesDao.obtenerIdsLinksExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los ids de los links del expediente");
            }
        }

        public DataTable obtenerCorreosActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                // Returns the DAO's whole mail table for one activity, whereas
                // actuacionExpedienteTieneCorreos keeps only the first row's id and tipo.
                return HistorialExpedientesDao.obtenerCorreosActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public bool actuacionExpedienteVisibleWeb(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            try
            {
                return HistorialExpedientesDao.visibleWeb(instancia, numEmpresa, inumexp, iyear, fechaActuacion, linea);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public bool EsActuacionExpedienteEnCuencli(string instancia, int numEmpresa, segexp actuacion)
        {
            try
            {
                // The segexp entity is forwarded whole; this method reads none of its fields.
                return HistorialExpedientesDao.EsActuacionExpedienteEnCuencli(instancia, numEmpresa, actuacion);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The dictionary of created activities and the attachment error are read from the tuple
        /// but never returned; only the list of automatic reports in Item1 reaches the caller. The
        /// last three arguments are always false, null and null here.
        /// </summary>
        public async Task<List<InformeAutomatico>> CrearActuacionDesdePredefinida(string instancia, int numEmpresa, config configuracion, int icod, int iyear, DateTime fecha, List<actuaci> predefinidas, int usuario = 0, int? icodopor = null, bool marcarRealizada = false, bool esExpediente = false, Operador operador = null, string destinatarios = null, int subusucre = 0)
        {
            // Starts empty and is handed to CrearActuacionesDesdePredefinidas, whose returned
            // dictionary in Item2 then replaces this local.
            Dictionary<IActuacion, List<int>> actuacionesCreadas = new Dictionary<IActuacion, List<int>>();
            string errorAdjuntos = string.Empty;
            // With no try/catch here, any exception from the awaited call surfaces unchanged
            // through this method's task.
            var tuplaRetorno = await CrearActuacionesDesdePredefinidas(actuacionesCreadas, instancia, numEmpresa, configuracion, icod, iyear, fecha, predefinidas, usuario, icodopor, marcarRealizada, esExpediente, operador, destinatarios, subusucre, false, null, null);
            actuacionesCreadas = tuplaRetorno.Item2;
            errorAdjuntos = tuplaRetorno.Item3;
            return tuplaRetorno.Item1;
        }

        public void ActualizarIdCobroMutuaActuacionCliente(string instancia, int numEmpresa,int icodcli,DateTime dfechaact, int linea, int idcontrolmutua)
        {
            // This method and those below are plain pass-throughs with no logging, so DAO
            // exceptions reach the caller directly.
            HistorialClientesDao.ActualizarIdCobroMutuaActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, idcontrolmutua);
        }

        public IActuacion ObtenerProximaActuacionOportunidad(String instancia, Int32 numEmpresa, Int32 icodopor)
        {
            return HistorialClientesDao.ObtenerProximaActuacionOportunidad(instancia, numEmpresa, icodopor);
        }

        public Dictionary<int, string> ObtenerUsuariosMarcaLeidoActuacion(string instancia, int numEmpresa, IActuacion actuacion)
        {
            return HistorialClientesDao.ObtenerUsuariosMarcaLeidoActuacion(instancia, numEmpresa, actuacion);
        }

        public bool asociarBienSegexpRelExpperD1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaact, int linea, int inumexprel, int iyearrel, int linearel, int codigorel)
        {
            // The link is keyed by the activity (inumexp, iyear, fechaact, linea) and by the
            // related expperD1 line (inumexprel, iyearrel, linearel, codigorel); the DAO's bool is
            // returned.
            return HistorialExpedientesDao.asociarBienSegexpRelExpperD1(instancia, numEmpresa, inumexp, iyear, fechaact, linea, inumexprel, iyearrel, linearel, codigorel);
        }

        public actuaci buscarActuacionPredefinidaPorCodigo(string instancia, int numEmpresa, int codigo)
        {
            return HistorialExpedientesDao.buscarActuacionPredefinidaPorCodigo(instancia, numEmpresa, codigo);
        }

        /// <summary>
        /// The pestanas methods take only instancia with no company number, and they all go through
        /// the directly constructed PestanasvisibleshistorialDao.
        /// </summary>
        public int crearPestanasvisibleshistorial(string instancia, Entidades.pestanasvisibleshistorial pestanasvisibleshistorial)
        {
            return PestanasvisibleshistorialDao.crearPestanasvisibleshistorial(instancia, pestanasvisibleshistorial);
        }

        public void desasociarBienSegexpRelExpperD1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaact, int linea, int inumexprel, int iyearrel, int linearel, int codigorel)
        {
            HistorialExpedientesDao.desasociarBienSegexpRelExpperD1(instancia, numEmpresa, inumexp, iyear, fechaact, linea, inumexprel, iyearrel, linearel, codigorel);
        }

        public bool historialExpTieneCosteHoraUsuario(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return HistorialExpedientesDao.historialExpTieneCosteHoraUsuario(instancia, numEmpresa, inumexp, iyear);
        }

        public List<segcli> obtenerActuacionesBonos(string instancia, int numEmpresa, int idBono)
        {
            return HistorialClientesDao.obtenerActuacionesBonos(instancia, numEmpresa, idBono);
        }

        /// <summary>
        /// Both totals default actuacionesRelacionadas to true and forward it unchanged; the price
        /// comes back as a decimal and the time as an int.
        /// </summary>
        public decimal obtenerTotalPrecioTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
        {
            return HistorialExpedientesDao.obtenerTotalPrecioTR(instancia, numEmpresa, inumexp, iyear, actuacionesRelacionadas);
        }

        public int obtenerTotalTiempoTR(string instancia, int numEmpresa, int inumexp, int iyear, bool actuacionesRelacionadas = true)
        {
            return HistorialExpedientesDao.obtenerTotalTiempoTR(instancia, numEmpresa, inumexp, iyear, actuacionesRelacionadas);
        }

        /// <summary>
        /// A null tipobd is forwarded as given; the variant below takes a list of types instead of
        /// a single one.
        /// </summary>
        public List<pestanasvisibleshistorial> buscarPestanasvisibleshistorialOperador(string instancia, int icodope, int? tipobd = null)
        {
            return PestanasvisibleshistorialDao.buscarPestanasvisibleshistorialOperador(instancia, icodope, tipobd);
        }

        public List<pestanasvisibleshistorial> ObtenerPestanasvisibleshistorialOperadorPorTipos(string instancia, int icodope, List<int> tiposBD)
        {
            return PestanasvisibleshistorialDao.obtenerPestanasvisibleshistorialOperadorPorTipos(instancia, icodope, tiposBD);
        }

        public void eliminarPestanasvisibleshistorialDeOperador(string instancia, int icodope, int? tipobd = null)
        {
            PestanasvisibleshistorialDao.eliminarPestanasvisibleshistorialDeOperador(instancia, icodope, tipobd);
        }

        public Dictionary<int, string> obtenerListaGruposActuacionPredefinida(string instancia, int numEmpresa)
        {
            Dictionary<int, string> grupos = new Dictionary<int, string>();
            // Each row's id becomes the key and snombre the value. The indexer is used rather than
            // Add, so a repeated id overwrites the earlier name instead of throwing: rows (3, "A")
            // then (3, "B") leave 3 mapped to "B".
            foreach (DataRow fila in HistorialExpedientesDao.obtenerListaGruposActuacionPredefinida(instancia).Rows)
                grupos[Convert.ToInt32(fila["id"])] = Convert.ToString(fila["snombre"]);
            return grupos;
        }

        public DataTable obtenerClaveDeActuaciEnGruposActuacionPredefinida(string instancia, int numEmpresa, int idgrupo)
        {
            return HistorialExpedientesDao.obtenerClaveDeActuaciEnGruposActuacionPredefinida(instancia, idgrupo);
        }
    }
}
