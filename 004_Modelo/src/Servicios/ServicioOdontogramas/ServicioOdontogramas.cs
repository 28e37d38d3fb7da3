/*
 * Gives the application one entry point for odontograms, their treatment history, predefined
 * treatments, rates, concepts, payment entries, piece layout and orthodontics. Most public methods
 * pass their arguments to the SQL Server odontogram DAO held in a single field, log any exception
 * with the instancia through LogManager and rethrow it. Private and public mappers turn the
 * DataRows the DAO returns into entity objects. Several operations also coordinate other services.
 * When an odontogram is a budget, history inserts, updates and deletes add, change or remove
 * lineprof lines through Odontogramas.Auxiliar.Cobros, and payment entries create previsions or
 * flag existing ones through ServicioCobros. Piece positions keep an active/inactive history table
 * that Deshacer and Rehacer move through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.OdontogramasDao;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioOdontogramas
{
    /// <summary>
    /// An instance holds no per-company state. Almost every call carries instancia and numEmpresa
    /// and forwards them to the DAO or to other services, so the only field is the DAO reference.
    /// </summary>
    public class ServicioOdontogramas
    {
        /// <summary>
        /// Public labels for three budget states. Because they are const fields, their values are
        /// compiled into any assembly that reads them, so changing a label means rebuilding those
        /// assemblies too.
        /// </summary>
        public const string ESTADO_PENDIENTE = "Pendiente";
        public const string ESTADO_ACEPTADO = "Aceptado";
        public const string ESTADO_PARCIAL = "Aceptado Parcialmente";

        /// <summary>
        /// Assigned once when the service is constructed. It is typed as the concrete SQL Server
        /// DAO, so the methods below can use its SQL Server specific overloads, such as the keyed
        /// obtenerConfig that returns a string.
        /// </summary>
        private OdontogramasDaoSqlServer OdontogramasDao = Factorias.FactoriaDAOs.OdontogramasDAO;

        #region Odontograma

        /// <summary>
        /// Builds a default odontogram for a patient and returns the id the DAO gives it. It goes
        /// through crearOdontograma, so a failed insert is logged and rethrown in the same way as a
        /// direct call.
        /// </summary>
        public int crearNuevoOdontograma(string instancia, int numEmpresa, int idPaciente)
        {
            odontograma odont = new odontograma();
            // DateTime.Now is the server's local clock, not UTC. Records created here are stamped
            // in the server's time zone.
            odont.fecha = DateTime.Now;
            odont.descripcion = "Odontograma";
            odont.idPaciente = idPaciente;
            // Type 0 is also the value EsPiezaAdulto falls back to when a piece has no explicit
            // type override, so new odontograms start with every piece treated as adult.
            odont.tipo = 0; // 0: adulto, 1: infantil
            
            return crearOdontograma(instancia, numEmpresa, odont);
        }

        /// <summary>
        /// Inserts the given odontogram and returns the DAO's id. The caller's odont object is
        /// passed through unchanged to the DAO.
        /// </summary>
        public int crearOdontograma(string instancia, int numEmpresa, odontograma odont)
        {
            try
            {
                return OdontogramasDao.crearOdontograma(instancia, numEmpresa, odont);
            }
            catch (Exception ex)
            {
                // Every wrapper in this class logs ex.ToString(), which includes the stack trace,
                // under the instancia. It then uses a bare throw, which rethrows the same
                // exception with its original stack rather than starting a new trace here.
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Inserts an odontogram through the DAO's separate plan-of-treatment insert.
        /// recuperarplantratramiento calls this only when a patient has no plan odontogram yet.
        /// </summary>
        public int crearOdontogramaPlantratamiento(string instancia, int numEmpresa, odontograma odont)
        {
            {
                try
                {
                    return OdontogramasDao.crearOdontogramaPlanTratamiento(instancia, numEmpresa, odont);
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                    throw;
                }
            }
        }

        /// <summary>
        /// Saves the odontogram and, when its user changed, moves the linked budget proforma to the
        /// new user. The steps run in this order: save the odontogram, read the proforma under the
        /// old user, update the proforma, update the history budget data, then set codusupresu in
        /// memory.
        /// </summary>
        public void actualizarOdontograma(string instancia, int numEmpresa, odontograma odont, int? codsubusuold=null)
        {
            try
            {
                OdontogramasDao.actualizarOdontograma(instancia, numEmpresa, odont);
                // All three conditions must hold. A null codsubusuold skips the budget step
                // entirely. The comparison uses lifted nullable semantics, so with codsubusuold 5
                // and odont.codusu null the values differ and the branch runs.
                if (codsubusuold != null && codsubusuold != odont.codusu && odont.EsPresupuesto)
                {
                    // The proforma is read with type 2, keyed by year, number and the old user
                    // code. yearpresu and inumpresu must have values here, because .Value on a
                    // null throws InvalidOperationException, which the catch logs and rethrows.
                    proforma presu=Factorias.Servicios.ServicioFacturacion.obtenerProforma(instancia, numEmpresa,odont.yearpresu.Value, odont.inumpresu.Value, codsubusuold.Value, 2);
                    // A null codusu on the odontogram is written to the proforma as user 0.
                    presu.codsubusu = odont.codusu!=null?odont.codusu.GetValueOrDefault():0;
                    // The update is keyed by odont.codusupresu, the budget user stored on the
                    // odontogram, while the read above used codsubusuold. It also needs
                    // codusupresu to have a value.
                    Factorias.Servicios.ServicioFacturacion.actualizarProforma(instancia, numEmpresa, odont.yearpresu.Value, odont.inumpresu.Value, odont.codusupresu.Value, 2,presu);
                    // Receives the updated proforma and the old user code, so the history rows of
                    // this odontogram can be brought in line with the new budget owner.
                    OdontogramasDao.actualizarDatosPresupuestoSegodont(instancia, numEmpresa, odont,presu, codsubusuold.Value);
                    // This changes only the caller's object. The DAO update at the start of this
                    // method ran before this assignment, so it did not write this new value.
                    odont.codusupresu = odont.codusu;
                }
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes the odontogram's budget proforma first and then the odontogram itself. If the
        /// proforma deletion throws, the catch rethrows before the odontogram row is touched.
        /// </summary>
        public void borrarOdontograma(string instancia, int numEmpresa, int id)
        {
            try
            {
                odontograma odont = buscarOdontograma(instancia, numEmpresa, id);
                // The proforma is only removed when the odontogram is a budget and all three
                // budget keys are set. An odontogram with a partial budget link is deleted without
                // touching billing.
                if(odont.EsPresupuesto 
                    && odont.inumpresu != null 
                    && odont.yearpresu != null 
                    && odont.codusupresu != null)
                {
                    // This call takes the number before the year, which is the reverse of the
                    // argument order used with obtenerProforma. tipoprofpresu comes from the
                    // odontogram rather than the fixed type 2 used in actualizarOdontograma.
                    Factorias.Servicios.ServicioFacturacion.eliminarProforma(instancia, numEmpresa, odont.inumpresu.Value, odont.yearpresu.Value, odont.codusupresu.Value, odont.tipoprofpresu, true, true);
                }
                OdontogramasDao.borrarOdontograma(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the patient's odontograms as a raw DataTable. No mapping to entities is done
        /// here.
        /// </summary>
        public DataTable obtenerOdontogramas(string instancia, int numEmpresa, int idPaciente)
        {
            try
            {
                return OdontogramasDao.obtenerOdontogramas(instancia, numEmpresa, idPaciente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A get-or-create for the patient's plan odontogram that returns an id either way. Both
        /// calls go through Factorias.Servicios.ServicioOdontogramas rather than this instance. The
        /// method has no catch of its own, because the two called methods log and rethrow.
        /// </summary>
        public int recuperarplantratramiento(string instancia, int numEmpresa, int idPaciente, odontograma odont)
        {
            odontograma odontplan = Factorias.Servicios.ServicioOdontogramas.buscarOdontogramaPlanTratamiento(instancia, numEmpresa, idPaciente);

            // buscarOdontogramaPlanTratamiento returns null for zero rows and also for more than
            // one row. A patient who already has two plan odontograms therefore gets a further one
            // created here.
            if(odontplan == null)
            {
                // The new plan is built from the odont argument. Its idPaciente is not checked
                // against the idPaciente used for the search.
                return Factorias.Servicios.ServicioOdontogramas.crearOdontogramaPlantratamiento(instancia, numEmpresa, odont);
            }
            else
            return odontplan.id;
        }
        /// <summary>
        /// Raw DataTable of budgets for one patient, straight from the DAO.
        /// </summary>
        public DataTable obtenerPresupuestos(string instancia, int numEmpresa, int idPaciente)
        {
            try
            {
                return OdontogramasDao.obtenerPresupuestos(instancia, numEmpresa, idPaciente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Recomputes a budget's stored state in the DAO. borrarHistorialOdontograma calls it with
        /// an odontogram id after removing a history entry linked to that budget.
        /// </summary>
        public void ActualizarEstadoPresupuesto(string instancia, int numEmpresa, int idPresu)
        {
            try
            {
                OdontogramasDao.ActualizarEstadoPresupuesto(instancia, numEmpresa, idPresu);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the mapped odontogram only when the DAO finds exactly one row, and null for none
        /// or several.
        /// </summary>
        public odontograma buscarOdontogramaPlanTratamiento(string instancia, int numEmpresa, int idpaciente)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarOdontogramaPlanTratamiento(instancia, numEmpresa, idpaciente);
                if (dt.Rows.Count == 1) return obtenerInstanciaOdontograma(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
           
        }
        /// <summary>
        /// Returns the first column of the single result row as the budget number of the plan, or
        /// -1 when there is not exactly one row. HistorialPlanTratamiento treats any value above -1
        /// as presupuestado.
        /// </summary>
        public int planTratamientoPresupuestado(string instancia, int numEmpresa,int idplan)
            {
                try
                {
                    DataTable dt = OdontogramasDao.planTratamientoPresupuestado(instancia, numEmpresa, idplan);
                    // The direct (int) cast requires that column to hold an int. A DBNull or a
                    // different numeric type throws InvalidCastException, which the catch logs and
                    // rethrows.
                    if (dt.Rows.Count == 1) return (int)dt.Rows[0][0];
                    else return -1;
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                    throw;
                }
            }

        /// <summary>
        /// This is the lookup the budget-aware history methods use to read EsPresupuesto. It
        /// returns null unless exactly one row matches the id.
        /// </summary>
        public odontograma buscarOdontograma(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarOdontograma(instancia, numEmpresa, id);
                if (dt.Rows.Count == 1) return obtenerInstanciaOdontograma(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Returns whatever int the DAO chooses for the patient's latest odontogram. The DAO
        /// defines the value when the patient has none.
        /// </summary>
        public int buscarUltimoOdontograma(string instancia, int numEmpresa, int idPaciente)
        {
            try
            {
                return OdontogramasDao.buscarUltimoOdontograma(instancia, numEmpresa, idPaciente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion

        #region Obtener Odontograma

        /// <summary>
        /// Direct casts are used for id, idPaciente, fecha and tipo, so a DBNull in those columns
        /// throws InvalidCastException. The other columns go through the nullable helpers and
        /// become null instead.
        /// </summary>
        private odontograma obtenerInstanciaOdontograma(DataRow row)
        {
            odontograma odont = new odontograma();
            odont.id = (int)row["id"];
            odont.idPaciente = (int)row["idPaciente"];
            odont.fecha = (DateTime)row["fecha"];
            odont.configuracion = FactoriaConexionSqlServer.getNullableString(row["configuracion"]);
            odont.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            odont.tipo = (int)row["tipo"];
            // The budget keys yearpresu, inumpresu and codusupresu come back nullable.
            // borrarOdontograma checks all three before touching the proforma.
            odont.yearpresu = FactoriaConexionSqlServer.getNullableInt(row["yearpresu"]);
            odont.inumpresu = FactoriaConexionSqlServer.getNullableInt(row["inumpresu"]);
            odont.codusupresu = FactoriaConexionSqlServer.getNullableInt(row["codusupresu"]);
            odont.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
            return odont;
        }

        #endregion

        #region PredefinidasOdontograma

        /// <summary>
        /// Inserts a predefined treatment and returns the id the DAO assigns.
        /// </summary>
        public int crearPredefinida(string instancia, int numEmpresa, predodont predefinida)
        {
            try
            {
                return OdontogramasDao.crearPredefinida(instancia, numEmpresa, predefinida);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Saves every field of the predefined treatment through one DAO update.
        /// </summary>
        public void actualizarPredefinida(string instancia, int numEmpresa, predodont predefinida)
        {
            try
            {
                OdontogramasDao.actualizarPredefinida(instancia, numEmpresa, predefinida);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }


        }

        /// <summary>
        /// Deletes a predefined treatment by id. Its rates and concepts are only removed if the DAO
        /// or the database does so.
        /// </summary>
        public void borrarPredefinida(string instancia, int numEmpresa, int id)
        {
            try
            {
                OdontogramasDao.borrarPredefinida(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// indice is optional; null is passed on to the DAO, which decides how to filter by it.
        /// </summary>
        public DataTable obtenerPredefinidas(string instancia, int numEmpresa, int icodcli,int? indice=null)
        {
            try
            {
                return OdontogramasDao.obtenerPredefinidas(instancia, numEmpresa,icodcli, indice);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Maps every row to a predodont in the DAO's order. When there are no rows it returns an
        /// empty list, not null.
        /// </summary>
        public List<predodont> obtenerPredefinidasGraficas(string instancia, int numEmpresa, int indice, int icodcli)
        {
            try
            {
                List<predodont> listado = new List<predodont>();
                DataTable dt = OdontogramasDao.obtenerPredefinidasGraficas(instancia, numEmpresa, indice, icodcli);
                foreach (DataRow row in dt.Rows)
                {
                    listado.Add(obtenerInstanciaPredefinida(row));
                }
                return listado;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Predefined treatments for one rate, as a raw table.
        /// </summary>
        public DataTable obtenerPredefinidasPorTarifa(string instancia, int numEmpresa, int indice, int idtarifa)
        {
            try
            {
                return OdontogramasDao.obtenerPredefinidasPorTarifa(instancia, numEmpresa, indice,idtarifa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when the id and icodcli match no rows or more than one row.
        /// </summary>
        public predodont buscarPredefinida(string instancia, int numEmpresa, int id, int icodcli)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarPredefinida(instancia, numEmpresa, id, icodcli);
                if (dt.Rows.Count == 1) return obtenerInstanciaPredefinida(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }


        }

        /// <summary>
        /// This lookup takes the first row when several predefined treatments share a reference.
        /// buscarPredefinida, by contrast, returns null when several rows match.
        /// </summary>
        public predodont buscarPredefinidaPorReferencia(string instancia, int numEmpresa, string referencia, int icodcli)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarPredefinidaPorReferencia(instancia, numEmpresa, referencia, icodcli);
                if (dt.Rows.Count > 0) return obtenerInstanciaPredefinida(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's int for the given indice unchanged.
        /// </summary>
        public int obtenerUltima(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return OdontogramasDao.obtenerUltima(instancia, numEmpresa, indice);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        
        }

        /// <summary>
        /// Every column read here must exist in the row's table, or the indexer throws
        /// ArgumentException. Any query whose rows go through this mapper must return this full
        /// column set. DataRow column lookup ignores case when no exact match exists, so
        /// "tipoOdontograma" still finds a column spelled with a capital T.
        /// </summary>
        private predodont obtenerInstanciaPredefinida(DataRow row)
        {
            predodont predefinida = new predodont();
            predefinida.id = (int)row["id"];
            predefinida.indice = (int)row["indice"];
            predefinida.orden = (int)row["orden"];
            predefinida.concepto = FactoriaConexionSqlServer.getNullableString(row["concepto"]);
            predefinida.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            predefinida.importe = FactoriaConexionSqlServer.getNullableDecimal(row["importe"]);
            predefinida.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            predefinida.tiempoPrevisto = FactoriaConexionSqlServer.getNullableInt(row["tiempoPrevisto"]);
            predefinida.codigo = FactoriaConexionSqlServer.getNullableString(row["codigo"]);
            predefinida.referencia = FactoriaConexionSqlServer.getNullableString(row["referencia"]);
            predefinida.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            predefinida.diente = FactoriaConexionSqlServer.getNullableInt(row["diente"]);
            predefinida.cara = FactoriaConexionSqlServer.getNullableInt(row["cara"]);
            // agenda is read as a nullable short, not an int. The helper must match the column's
            // SQL type for the conversion to succeed.
            predefinida.agenda = FactoriaConexionSqlServer.getNullableShort(row["agenda"]);
            predefinida.importefinal = FactoriaConexionSqlServer.getNullableDecimal(row["importefinal"]);
            predefinida.fcostemateriales = FactoriaConexionSqlServer.getNullableDecimal(row["fcostemateriales"]);
            predefinida.fcosteamortizacion = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteamortizacion"]);
            predefinida.fcosteterceros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteterceros"]);
            predefinida.fcosteotros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteotros"]);
            predefinida.fcampolibre6 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre6"]);
            predefinida.fcampolibre7 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre7"]);
            predefinida.fcampolibre8 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre8"]);
            predefinida.fcampolibre9 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre9"]);
            predefinida.fcampolibre10 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre10"]);
            predefinida.aplicarcoste = FactoriaConexionSqlServer.getNullableString(row["aplicarcoste"]);
            predefinida.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(row["preciocoste"]);
            predefinida.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
            predefinida.info = FactoriaConexionSqlServer.getNullableString(row["info"]);
            predefinida.AltaBloque = FactoriaConexionSqlServer.getNullableInt(row["AltaBloque"]);
            predefinida.TipoOdontograma = FactoriaConexionSqlServer.getNullableString(row["tipoOdontograma"]);
            return predefinida;
        }

        /// <summary>
        /// Para autocompletado de campos del árbol de procedimientos o las fichas tipo entre otras
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="campo"></param>
        /// <param name="concatenarNombrePestaña"></param>
        /// <returns></returns>
        public Dictionary<string, int> ObtenerDiccionarioPredefinidas(string instancia, int numEmpresa, string campo, bool concatenarNombrePestaña = false)
        {
            // Unlike the other wrappers, the log message names the campo that was requested, so a
            // failure shows which dictionary could not be built.
            try
            {
                return OdontogramasDao.ObtenerDiccionarioPredefinidas(instancia, numEmpresa, campo, concatenarNombrePestaña);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(String.Format("Error al obtener diccionario de {0}: ", campo) + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion

        #region HistorialOdontograma


        /// <summary>
        /// Inserts a history entry and, for budget odontograms, creates its lineprof lines. It
        /// returns the new id. resultado is "" unless Cobros returns a message. Unlike the overload
        /// without resultado, it does not default an empty concepto to "Tratamiento".
        /// </summary>
        public int crearHistorialOdontograma(string instancia, int numEmpresa, segodont actu, out string resultado)
        {
            resultado = "";
            try
            {
                // The parent odontogram is read before the insert so its EsPresupuesto flag can
                // decide the billing step.
                odontograma odont = buscarOdontograma(instancia, numEmpresa, actu.idOdontograma);

                // The new id is written back into actu, because obtenerConceptos and
                // crearLineprofDelTratamiento below both need it.
                actu.id = OdontogramasDao.crearHistorialOdontograma(instancia, numEmpresa, actu);

                if (odont.EsPresupuesto)
                {
                    // Lines are only created at treatment level when the entry has no concepts.
                    // When concepts exist, this method adds no lineprof lines for them.
                    List<segodontconcepto>  conceptos = obtenerConceptos(instancia, numEmpresa, actu.id);
                    if(conceptos.Count == 0)
                        resultado = Odontogramas.Auxiliar.Cobros.crearLineprofDelTratamiento(instancia, numEmpresa, odont, actu, null, null);
                }
                return actu.id;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A plain insert with no budget handling. An empty or null concepto becomes "Tratamiento"
        /// before saving, and the returned id is not written back into odont.
        /// </summary>
        public int crearHistorialOdontograma(string instancia, int numEmpresa, segodont odont) {
            try
            {
                if(odont != null && string.IsNullOrEmpty(odont.concepto))
                    odont.concepto = "Tratamiento";
                return OdontogramasDao.crearHistorialOdontograma(instancia, numEmpresa, odont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }       

        /// <summary>
        /// Inserts a periodontogram history entry with no concept default and no billing step.
        /// </summary>
        public int crearHistorialPeriodontograma(string instancia, int numEmpresa, segodont odont) {
            try
            {                
                return OdontogramasDao.crearHistorialPeriodontograma(instancia, numEmpresa, odont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Updates a history entry and resyncs its budget lines, unless the entry is charged. For a
        /// budget with cobrado not 1: if it has concepts and Presupuestado is true, the treatment
        /// lines are detached; if it has concepts and is not presupuestado, nothing more happens;
        /// if it has no concepts, the treatment lines are updated.
        /// </summary>
        public void actualizarHistorialOdontograma(string instancia, int numEmpresa, segodont actu, out string resultado)
        {
            resultado = "";
            try
            {
                odontograma odont = buscarOdontograma(instancia, numEmpresa, actu.idOdontograma);

                OdontogramasDao.actualizarHistorialOdontograma(instancia, numEmpresa, actu);
                // cobrado is an int?, so a null cobrado passes this test just like 0. Only exactly
                // 1 stops the budget resync.
                if(odont.EsPresupuesto && actu.cobrado != 1)
                {
                    List<segodontconcepto> conceptos = obtenerConceptos(instancia, numEmpresa, actu.id);
                    if (conceptos.Count > 0)
                    {
                        if (actu.Presupuestado)
                            resultado = Odontogramas.Auxiliar.Cobros.desasociarLineprofDelTratamiento(instancia, numEmpresa, odont, actu);
                        
                    }
                    else
                        resultado = Odontogramas.Auxiliar.Cobros.actualizarLineprofDelTratamiento(instancia, numEmpresa, odont, actu);
                }
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A plain update. It does not touch lineprof lines even when the odontogram is a budget.
        /// </summary>
        public void actualizarHistorialOdontograma(string instancia, int numEmpresa, segodont odont)
        {
            try
            {
                OdontogramasDao.actualizarHistorialOdontograma(instancia, numEmpresa, odont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Updates a periodontogram history entry with no billing side effects.
        /// </summary>
        public void actualizarHistorialPeriodontograma(string instancia, int numEmpresa, segodont odont)
        {
            try
            {
                OdontogramasDao.actualizarHistorialPeriodontograma(instancia, numEmpresa, odont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes a history entry after cleaning up its billing links. The order is: delete budget
        /// lines, clear the prevision flag, delete the row, refresh the linked budget state, then
        /// report any line errors. Errors from removing lines do not stop the deletion. They are
        /// gathered and thrown only after the row is gone.
        /// </summary>
        public void borrarHistorialOdontograma(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Collects error text from Cobros. An empty value at the end means every line
                // removal reported success.
                string resultado = "";
                //controlamos que si el tratamiento tiene lineprofs asociadas las borremos
                //obtenemos los segodonts y buscamos.
                segodont act = buscarHistorialOdontograma(instancia, numEmpresa, id);

                //en caso de no tenerlo tiene que ser null por cuenta del controlador que pide un delete del que no tiene ID
                if (act == null)
                    return;

                // The parent odontogram decides whether there are budget lines to remove. This
                // lookup must find it, because EsPresupuesto is read straight away.
                odontograma odont = buscarOdontograma(instancia, numEmpresa, act.idOdontograma);
                if (odont.EsPresupuesto)
                {
                   // A presupuestado entry has its lines removed at treatment level in one call.
                   // Otherwise its lines are removed concept by concept.
                   if(act.Presupuestado)
                    {
                        string aux = Odontogramas.Auxiliar.Cobros.eliminarLineprofDelTratamiento(instancia, numEmpresa, odont, act);
                        // A non-empty return from Cobros is treated as an error message. It is
                        // prefixed and kept, not thrown at once.
                        if (aux != "")
                            resultado = "Error al eliminar las líneas asociadas al presupuesto. " + aux;
                    }
                   else
                    {
                        List<segodontconcepto> segodontconceptos = obtenerConceptos(instancia, numEmpresa, act.id);
                        foreach (segodontconcepto c in segodontconceptos)
                        {
                            // Each failing concept appends its own message with +=. Two failures
                            // give two prefixed messages joined in one string.
                            string aux = Odontogramas.Auxiliar.Cobros.eliminarLineprofDelConcepto(instancia, numEmpresa, odont, act, c);
                            if (aux != "")
                                resultado += "Error al eliminar las líneas asociadas a los conceptos del presupuesto. " + aux;
                        }
                    }
                }

                // Entries linked to a prevision line may have a prevision that was charged from
                // the odontogram. Its line is read first to get the prevision id.
                if (act.idlineprevcobro != null)
                {
                    lineprevcobros linea = Factorias.Servicios.ServicioCobros.obtenerLineaPrevisionCobro(instancia, numEmpresa, act.idlineprevcobro.Value);
                    if (linea != null)
                    {
                        prevcobros prev = Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, linea.idprevcobros, true);
                        // cobroOdontograma is a bool?, so null and false both skip the update.
                        // Only a prevision explicitly flagged true is changed.
                        if(prev != null && prev.cobroOdontograma != null && prev.cobroOdontograma == true)
                        {
                            //true significa que se cobró desde el odontograma
                            //con lo cual hay que borrar la previsión de cobro ya que era desde este
                            prev.cobroOdontograma = false;
                            // The prevision is saved with cobroOdontograma set to false, with
                            // ModificarDiario.NoDiario passed. This call does not delete the
                            // prevision.
                            Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, prev, null, null, Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, true, false, true);

                        }
                     }

                }

                // The row is deleted only after the lookups above, which still need it to exist.
                OdontogramasDao.borrarHistorialOdontograma(instancia, numEmpresa, id);
 
                // idActuPresupuesto points to another history entry. That entry's idOdontograma is
                // passed to ActualizarEstadoPresupuesto, so the budget state is recomputed now
                // that this entry is gone.
                if (act != null && act.idActuPresupuesto != null)
                {
                    segodont act2 = this.buscarHistorialOdontograma(instancia, numEmpresa, act.idActuPresupuesto.Value);
                    if (act2 != null) this.ActualizarEstadoPresupuesto(instancia, numEmpresa, act2.idOdontograma);
                }

                // At this point the entry is already deleted and the budget refreshed. Throwing
                // here only reports the line errors, and the catch below logs them before
                // rethrowing.
                if (resultado != "")
                    throw new Exception(resultado);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes a periodontogram history entry with no billing or prevision handling.
        /// </summary>
        public void borrarHistorialPeriodontograma(string instancia, int numEmpresa, int id) {
            try
            {                
                OdontogramasDao.borrarHistorialPeriodontograma(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Shorthand that always asks for descending order, which is ascendente false.
        /// </summary>
        public DataTable obtenerHistorialOdontograma(string instancia, int numEmpresa, int id, TipoHistorialOdont tipo, Odontogramas.Enums.ModuloOdontologico modulo)
        {
            return obtenerHistorialOdontograma(instancia, numEmpresa, id,tipo,modulo, false);
        }

        /// <summary>
        /// ordenarPorOrden defaults to false. Whether it changes the sort key is decided in the DAO
        /// query.
        /// </summary>
        public DataTable obtenerHistorialOdontograma(string instancia, int numEmpresa, int id, TipoHistorialOdont tipo, Odontogramas.Enums.ModuloOdontologico modulo, bool ascendente, bool ordenarPorOrden = false)
        {
            try
            {
                return OdontogramasDao.obtenerHistorialOdontograma(instancia, numEmpresa, id, tipo, modulo, ascendente, ordenarPorOrden);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the history with a planpresupuestado flag added to each row. It runs one
        /// planTratamientoPresupuestado query per row. For example, with rows 10, 11 and 12 where
        /// 11 has budget 57, row 11 gets true and inumpresupuesto 57. With seleccionados, only rows
        /// 10 and 12 are returned.
        /// </summary>
        public DataTable HistorialPlanTratamiento(string instancia, int numEmpresa, int id, TipoHistorialOdont tipo, Odontogramas.Enums.ModuloOdontologico modulo, bool ascendente, bool seleccionados)
        {
            DataTable dt = this.obtenerHistorialOdontograma(instancia, numEmpresa, id, tipo, modulo, ascendente, false);
            // Rows already in the table take the DefaultValue when the column is added. The
            // Field<Boolean> filter below therefore reads false, not DBNull, for rows that are not
            // flagged.
            dt.Columns.Add(new DataColumn("planpresupuestado", typeof(Boolean)) { DefaultValue = false });
            int idPres;
            foreach (DataRow row in dt.Rows)
            {
                if (row["id"] != DBNull.Value)
                {
                    // Calls through the factory's service rather than this instance. Any failure
                    // is logged there and ends the whole listing.
                    idPres = Factorias.Servicios.ServicioOdontogramas.planTratamientoPresupuestado(instancia, numEmpresa, (int)row["id"]);
                    if (idPres > -1)
                    {
                        row["planpresupuestado"] = true;
                        // The DAO's history table must already have an inumpresupuesto column,
                        // because only planpresupuestado is added here. Otherwise this assignment
                        // throws ArgumentException.
                        row["inumpresupuesto"] = idPres;
                    }
                }
            }
            
            if (seleccionados)
            {
                var filtrado = from x in dt.AsEnumerable() where x.Field<Boolean>("planpresupuestado") == false select x;
                // CopyToDataTable throws InvalidOperationException when no rows pass the filter,
                // so an empty clone of the table is returned in that case.
                dt = filtrado.Any() ? filtrado.CopyToDataTable() : dt.Clone();
            }
            
            return dt;
        }
        
        /// <summary>
        /// Maps the plan history to segodont objects. The added planpresupuestado column is not
        /// read by obtenerInstanciaHistorial, so it does not carry over to the list.
        /// </summary>
        public List<segodont> ListaPlanTrantamiento(string instancia, int numEmpresa, int id, TipoHistorialOdont tipo, Odontogramas.Enums.ModuloOdontologico modulo, bool ascendente, bool seleccionados){
            List<segodont> lista = new List<segodont>();
            DataTable dt=HistorialPlanTratamiento(instancia, numEmpresa, id, tipo, modulo, ascendente, seleccionados);
            foreach (DataRow row in dt.Rows)
            {
                lista.Add(obtenerInstanciaHistorial(row));
            }
            return lista;
        }

        /// <summary>
        /// The enum is sent to the DAO as its int value.
        /// </summary>
        public DataTable obtenerHistorialPeriodontograma(string instancia, int numEmpresa, int id, ServicioPeriodontogramas.TipoHistorialPeriodont tipo)
        {
            try
            {
                return OdontogramasDao.obtenerHistorialPeriodontograma(instancia, numEmpresa, id, (int)tipo);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// filtro is a DataView RowFilter expression, and the default "" applies no filter. An
        /// invalid expression throws when it is set, and this method has no catch of its own.
        /// ToTable copies the visible rows in the view's order before mapping.
        /// </summary>
        public List<segodont> obtenerListaHistorial(string instancia, int numEmpresa, int id, TipoHistorialOdont tipo, Odontogramas.Enums.ModuloOdontologico modulo, string filtro="")
        {
            List<segodont> lista = new List<segodont>();
            DataTable dt = obtenerHistorialOdontograma(instancia, numEmpresa, id, tipo, modulo);
            
            dt.DefaultView.RowFilter = filtro;
            foreach (DataRow row in dt.DefaultView.ToTable().Rows)
            {
                lista.Add(obtenerInstanciaHistorial(row));
            }

            return lista;
        }

        /// <summary>
        /// Uses the periodontogram mapper, so the resulting entries leave the budget fields that
        /// mapper does not read at their default values.
        /// </summary>
        public List<segodont> obtenerListaHistorialPeriodontograma(string instancia, int numEmpresa, int id, ServicioPeriodontogramas.TipoHistorialPeriodont tipo)
        {
            List<segodont> lista = new List<segodont>();
            DataTable dt = obtenerHistorialPeriodontograma(instancia, numEmpresa, id, tipo);
            foreach (DataRow row in dt.Rows)
            {
                lista.Add(obtenerInstanciaHistorialPeriodontograma(row));
            }

            return lista;
        }

        /// <summary>
        /// Looks up a history entry by the icodcli, dfechaact and linea triple. It returns null
        /// unless exactly one row matches.
        /// </summary>
        public segodont buscarHistorialOdontograma(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarHistorialOdontograma(instancia, numEmpresa, icodcli, dfechaact, linea);
                if (dt.Rows.Count == 1) return obtenerInstanciaHistorial(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Used by the delete and payment-entry methods to load an entry. It returns null for zero
        /// or several rows.
        /// </summary>
        public segodont buscarHistorialOdontograma(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarHistorialOdontograma(instancia, numEmpresa, id);
                if (dt.Rows.Count == 1) return obtenerInstanciaHistorial(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Same one-row rule, but mapped with the periodontogram mapper.
        /// </summary>
        public segodont buscarHistorialPeriodontograma(string instancia, int numEmpresa, int id) {
            try
            {
                DataTable dt = OdontogramasDao.buscarHistorialPeriodontograma(instancia, numEmpresa, id);
                if (dt.Rows.Count == 1) return obtenerInstanciaHistorialPeriodontograma(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// idOdontograma and idPeriodontograma may be DBNull, and each becomes 0 rather than null.
        /// An entry that belongs only to a periodontogram therefore reports idOdontograma 0.
        /// </summary>
        public segodont obtenerInstanciaHistorial(DataRow row)
        {
            segodont hist = new segodont();
            hist.id = (int)row["id"];
            hist.idOdontograma = FactoriaConexionSqlServer.getNullableInt(row["idOdontograma"]) ?? 0;
            hist.idPeriodontograma = FactoriaConexionSqlServer.getNullableInt(row["idPeriodontograma"]) ?? 0;
            hist.referencia = FactoriaConexionSqlServer.getNullableString(row["referencia"]);
            hist.fechaAlta = (DateTime)row["fechaAlta"];
            hist.horaInicio = FactoriaConexionSqlServer.getNullableDateTime(row["horaInicio"]);
            hist.horaFinal= FactoriaConexionSqlServer.getNullableDateTime(row["horaFinal"]);
            hist.concepto = FactoriaConexionSqlServer.getNullableString(row["concepto"]);
            hist.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            // diente is cast directly and must not be DBNull. Quadrant and arch entries are stored
            // with 0 here, which is what EsPiezaCuadrante(segodont) checks.
            hist.diente = (int)row["diente"];
            hist.cara = FactoriaConexionSqlServer.getNullableInt(row["cara"]);
            hist.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            hist.unidades = FactoriaConexionSqlServer.getNullableInt(row["unidades"]);
            hist.precioUnidad = FactoriaConexionSqlServer.getNullableDecimal(row["precioUnidad"]);
            hist.importe = FactoriaConexionSqlServer.getNullableDecimal(row["importe"]);
            hist.tipoHistorial = (int)row["tipoHistorial"];
            hist.icodcli = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]);
            hist.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(row["dfechaact"]);
            hist.linea = FactoriaConexionSqlServer.getNullableInt(row["linea"]);
            hist.tiempo = FactoriaConexionSqlServer.getNullableInt(row["tiempo"]);
            hist.tiempoPrevisto = FactoriaConexionSqlServer.getNullableInt(row["tiempoPrevisto"]);
            // realizado, codusu and later traspasada are cast directly. A DBNull in any of them
            // throws InvalidCastException.
            hist.realizado = (bool)row["realizado"];
            hist.fechaRealizado = FactoriaConexionSqlServer.getNullableDateTime(row["fechaRealizado"]);
            hist.color = FactoriaConexionSqlServer.getNullableString(row["color"]);
            hist.codusu = (int)row["codusu"];
            hist.codGrafico = FactoriaConexionSqlServer.getNullableString(row["codGrafico"]);
            hist.agenda = FactoriaConexionSqlServer.getNullableShort(row["agenda"]);
            hist.facturable = FactoriaConexionSqlServer.getNullableShort(row["facturable"]);
            hist.facturado = FactoriaConexionSqlServer.getNullableInt(row["facturado"]);
            hist.numfactura = FactoriaConexionSqlServer.getNullableInt(row["numfactura"]);
            hist.subusufact = FactoriaConexionSqlServer.getNullableInt(row["subusufact"]);
            hist.yearfact = FactoriaConexionSqlServer.getNullableInt(row["yearfact"]);
            hist.serie = FactoriaConexionSqlServer.getNullableString(row["serie"]);
            hist.origenfact = FactoriaConexionSqlServer.getNullableString(row["origenfact"]);
            hist.info = FactoriaConexionSqlServer.getNullableString(row["info"]);
            hist.presufecha = FactoriaConexionSqlServer.getNullableDateTime(row["presufecha"]);
            hist.presulinea = FactoriaConexionSqlServer.getNullableInt(row["presulinea"]);
            hist.presuyear = FactoriaConexionSqlServer.getNullableInt(row["presuyear"]);
            hist.presunum = FactoriaConexionSqlServer.getNullableInt(row["presunum"]);
            hist.presucodusu = FactoriaConexionSqlServer.getNullableInt(row["presucodusu"]);
            hist.factyear = FactoriaConexionSqlServer.getNullableInt(row["factyear"]);
            hist.factnum = FactoriaConexionSqlServer.getNullableInt(row["factnum"]);
            hist.factusu = FactoriaConexionSqlServer.getNullableInt(row["factusu"]);
            hist.factfecha = FactoriaConexionSqlServer.getNullableDateTime(row["factfecha"]);
            hist.factlinea = FactoriaConexionSqlServer.getNullableInt(row["factlinea"]);
            hist.factserie = FactoriaConexionSqlServer.getNullableString(row["factserie"]);
            hist.cobrado = FactoriaConexionSqlServer.getNullableInt(row["cobrado"]);
            hist.presupuestado = FactoriaConexionSqlServer.getNullableInt(row["presupuestado"]);
            hist.idlineprevcobro = FactoriaConexionSqlServer.getNullableInt(row["idlineprevcobro"]);
            hist.fcostemateriales = FactoriaConexionSqlServer.getNullableDecimal(row["fcostemateriales"]);
            hist.fcosteamortizacion = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteamortizacion"]);
            hist.fcosteterceros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteterceros"]);
            hist.fcosteotros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteotros"]);
            hist.fcampolibre6 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre6"]);
            hist.fcampolibre7 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre7"]);
            hist.fcampolibre8 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre8"]);
            hist.fcampolibre9 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre9"]);
            hist.fcampolibre10 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre10"]);
            hist.fcostetotalcoste = FactoriaConexionSqlServer.getNullableDecimal(row["fcostetotalcoste"]);
            hist.fcostetotalbeneficio = FactoriaConexionSqlServer.getNullableDecimal(row["fcostetotalbeneficio"]);
            hist.fcosteporbeneficio = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteporbeneficio"]);
            hist.aplicarcoste = FactoriaConexionSqlServer.getNullableString(row["aplicarcoste"]);
            hist.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(row["preciocoste"]);
            hist.tipounidad = FactoriaConexionSqlServer.getNullableString(row["tipounidad"]);
            hist.recurso = FactoriaConexionSqlServer.getNullableString(row["recurso"]);
            hist.idActuPresupuesto = FactoriaConexionSqlServer.getNullableInt(row["idActuPresupuesto"]);
            hist.traspasada = (bool)row["traspasada"];
            hist.descuento = FactoriaConexionSqlServer.getNullableDecimal(row["descuento"]);
            hist.importeBase=FactoriaConexionSqlServer.getNullableDecimal(row["importeBase"]);
            hist.idCobroMutua = FactoriaConexionSqlServer.getNullableInt(row["idCobroMutua"]);
            hist.idpredodont = FactoriaConexionSqlServer.getNullableInt(row["idpredodont"]);
            hist.idplantratamiento = FactoriaConexionSqlServer.getNullableInt(row["idplantratamiento"]);
            hist.tipoOdontograma = FactoriaConexionSqlServer.getNullableString(row["tipoOdontograma"]);
            hist.dctoGeneralPresupuesto = FactoriaConexionSqlServer.getNullableDecimal(row["dctoGeneralPresupuesto"]);
            // dientes and orden are optional in the source query. When dientes is missing, the
            // exception is swallowed and orden is not read either, because both lookups share this
            // try block.
            try
            {
                hist.dientes = FactoriaConexionSqlServer.getNullableString(row["dientes"]);
                hist.Orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]);
            }
            catch { }
            return hist;
        }

        /// <summary>
        /// Reads a smaller column set than obtenerInstanciaHistorial. There is no idOdontograma,
        /// presupuestado, idActuPresupuesto or discount, so those stay at their defaults.
        /// idPeriodontograma is cast directly and must not be DBNull.
        /// </summary>
        public segodont obtenerInstanciaHistorialPeriodontograma(DataRow row) {
            segodont hist = new segodont();
            hist.id = (int)row["id"];
            hist.idPeriodontograma = (int)row["idPeriodontograma"];
            hist.referencia = FactoriaConexionSqlServer.getNullableString(row["referencia"]);
            hist.fechaAlta = (DateTime)row["fechaAlta"];
            hist.horaInicio = FactoriaConexionSqlServer.getNullableDateTime(row["horaInicio"]);
            hist.horaFinal = FactoriaConexionSqlServer.getNullableDateTime(row["horaFinal"]);
            hist.concepto = FactoriaConexionSqlServer.getNullableString(row["concepto"]);
            hist.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            hist.diente = (int)row["diente"];
            hist.cara = FactoriaConexionSqlServer.getNullableInt(row["cara"]);
            hist.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            hist.unidades = FactoriaConexionSqlServer.getNullableInt(row["unidades"]);
            hist.precioUnidad = FactoriaConexionSqlServer.getNullableDecimal(row["precioUnidad"]);
            hist.importe = FactoriaConexionSqlServer.getNullableDecimal(row["importe"]);
            hist.tipoHistorial = (int)row["tipoHistorial"];
            hist.icodcli = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]);
            hist.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(row["dfechaact"]);
            hist.linea = FactoriaConexionSqlServer.getNullableInt(row["linea"]);
            hist.tiempo = FactoriaConexionSqlServer.getNullableInt(row["tiempo"]);
            hist.tiempoPrevisto = FactoriaConexionSqlServer.getNullableInt(row["tiempoPrevisto"]);
            hist.realizado = (bool)row["realizado"];
            hist.fechaRealizado = FactoriaConexionSqlServer.getNullableDateTime(row["fechaRealizado"]);
            hist.color = FactoriaConexionSqlServer.getNullableString(row["color"]);
            hist.codusu = (int)row["codusu"];
            hist.codGrafico = FactoriaConexionSqlServer.getNullableString(row["codGrafico"]);
            hist.agenda = FactoriaConexionSqlServer.getNullableShort(row["agenda"]);
            hist.facturable = FactoriaConexionSqlServer.getNullableShort(row["facturable"]);
            hist.facturado = FactoriaConexionSqlServer.getNullableInt(row["facturado"]);
            hist.numfactura = FactoriaConexionSqlServer.getNullableInt(row["numfactura"]);
            hist.subusufact = FactoriaConexionSqlServer.getNullableInt(row["subusufact"]);
            hist.yearfact = FactoriaConexionSqlServer.getNullableInt(row["yearfact"]);
            hist.serie = FactoriaConexionSqlServer.getNullableString(row["serie"]);
            hist.origenfact = FactoriaConexionSqlServer.getNullableString(row["origenfact"]);
            hist.info = FactoriaConexionSqlServer.getNullableString(row["info"]);
            hist.presufecha = FactoriaConexionSqlServer.getNullableDateTime(row["presufecha"]);
            hist.presulinea = FactoriaConexionSqlServer.getNullableInt(row["presulinea"]);
            hist.presuyear = FactoriaConexionSqlServer.getNullableInt(row["presuyear"]);
            hist.presunum = FactoriaConexionSqlServer.getNullableInt(row["presunum"]);
            hist.presucodusu = FactoriaConexionSqlServer.getNullableInt(row["presucodusu"]);
            hist.factyear = FactoriaConexionSqlServer.getNullableInt(row["factyear"]);
            hist.factnum = FactoriaConexionSqlServer.getNullableInt(row["factnum"]);
            hist.factusu = FactoriaConexionSqlServer.getNullableInt(row["factusu"]);
            hist.factfecha = FactoriaConexionSqlServer.getNullableDateTime(row["factfecha"]);
            hist.factlinea = FactoriaConexionSqlServer.getNullableInt(row["factlinea"]);
            hist.factserie = FactoriaConexionSqlServer.getNullableString(row["factserie"]);
            hist.cobrado = FactoriaConexionSqlServer.getNullableInt(row["cobrado"]);
            hist.idlineprevcobro = FactoriaConexionSqlServer.getNullableInt(row["idlineprevcobro"]);
            hist.fcostemateriales = FactoriaConexionSqlServer.getNullableDecimal(row["fcostemateriales"]);
            hist.fcosteamortizacion = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteamortizacion"]);
            hist.fcosteterceros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteterceros"]);
            hist.fcosteotros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteotros"]);
            hist.fcampolibre6 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre6"]);
            hist.fcampolibre7 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre7"]);
            hist.fcampolibre8 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre8"]);
            hist.fcampolibre9 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre9"]);
            hist.fcampolibre10 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre10"]);
            hist.fcostetotalcoste = FactoriaConexionSqlServer.getNullableDecimal(row["fcostetotalcoste"]);
            hist.fcostetotalbeneficio = FactoriaConexionSqlServer.getNullableDecimal(row["fcostetotalbeneficio"]);
            hist.fcosteporbeneficio = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteporbeneficio"]);
            hist.aplicarcoste = FactoriaConexionSqlServer.getNullableString(row["aplicarcoste"]);
            hist.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(row["preciocoste"]);
            hist.tipounidad = FactoriaConexionSqlServer.getNullableString(row["tipounidad"]);
            return hist;
        }
                
        /// <summary>
        /// Maps with the full history mapper, so the DAO query must return all of its columns.
        /// There is no log-and-rethrow wrapper here.
        /// </summary>
        public  List<segodont> obtenerPresupuestosDesvinculados(string instancia, int numEmpresa, int idPaciente)
        {
            List<segodont> lista = new List<segodont>();
            DataTable dt = OdontogramasDao.obtenerPresupuestosDesvinculados(instancia, numEmpresa, idPaciente);
            foreach (DataRow row in dt.Rows)
            {
                lista.Add(obtenerInstanciaHistorial(row));
            }

            return lista;
        }

        /// <summary>
        /// Returns the raw DAO table for the icodcli, dfechaact and linea key, with no logging on
        /// failure.
        /// </summary>
        public DataTable obtenerSegodontsDeSegcli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            return OdontogramasDao.obtenerSegodontsDeSegcli(instancia, numEmpresa, icodcli, dfechaact, linea);
        }

        #endregion

        #region ConfiguraciónOdont

        /// <summary>
        /// Creates the config row when the keyed lookup returns null, and otherwise updates it. The
        /// key is usuario, tabla and llave.
        /// </summary>
        public void salvarConfig(string instancia, int numEmpresa, odontconfig config) {
            try
            {
                if (OdontogramasDao.obtenerConfig(instancia, numEmpresa, config.usuario, config.tabla, config.llave) == null)
                    OdontogramasDao.crearConfig(instancia, numEmpresa, config);
                else OdontogramasDao.actualizarConfig(instancia, numEmpresa, config);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Inserts unconditionally. salvarConfig is the method that picks between insert and
        /// update.
        /// </summary>
        public void crearConfig(string instancia, int numEmpresa, odontconfig config)
        {
            try
            {
                OdontogramasDao.crearConfig(instancia, numEmpresa, config);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarConfig(string instancia, int numEmpresa, odontconfig config)
        {
            try
            {
                OdontogramasDao.actualizarConfig(instancia, numEmpresa, config);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns every config row for the company as a table.
        /// </summary>
        public DataTable obtenerConfig(string instancia, int numEmpresa)
        {
            try
            {
                return OdontogramasDao.obtenerConfig(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the stored value for one key as a string. EsPiezaAdulto uses it with the
        /// odontogram id as usuario and "TipoOdont" as tabla.
        /// </summary>
        public string obtenerConfig(string instancia, int numEmpresa, string usuario, string tabla, string llave)
        {
            try
            {
                return OdontogramasDao.obtenerConfig(instancia, numEmpresa, usuario, tabla, llave);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's per-piece map for an odontogram, keyed by piece number.
        /// </summary>
        public Dictionary<int, bool> ObtenerConfigTipoPiezas(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                return OdontogramasDao.ObtenerConfigTipoPiezas(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion

        #region Tabs

        /// <summary>
        /// Crea un Tag nuevo en la BD.
        /// </summary>
        /// <param name="instancia">Instancia SQL.</param>
        /// <param name="nombre">Nombre del Tag.</param>
        public int crearTab(string instancia, string nombre) {
            try
            {
                // Tab calls take only instancia, with no numEmpresa, unlike the rest of this
                // service. The new tab's id comes back from the DAO.
                return OdontogramasDao.crearTab(instancia, nombre);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Saves the whole tab object by instancia alone.
        /// </summary>
        public void actualizarTab(string instancia, odontab tab) {
            try
            {
                OdontogramasDao.actualizarTab(instancia, tab);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Elimina un Tag de la BD.
        /// </summary>
        /// <param name="instancia">Instancia SQL.</param>
        /// <param name="id">Id del Tag.</param>
        public void eliminarTab(string instancia, int id) {
            try
            {
                // Deletes the tab by id.
                OdontogramasDao.eliminarTab(instancia, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene toda la lista de los tags de la BD.
        /// </summary>
        /// <param name="instancia">Instancia SQL.</param>
        /// <returns>Lista con los tags.</returns>
        public List<odontab> obtenerTabs(string instancia) {
            try
            {
                // Returns the DAO's list of tabs directly. There is no DataRow mapping here.
                return OdontogramasDao.obtenerTabs(instancia);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion

        #region PiezasConfigurables

        /// <summary>
        /// Returns the DAO's int for the patient's latest budget.
        /// </summary>
        public int buscarUltimoPresupuesto(string instancia, int numEmpresa, int idPaciente)
        {
            try
            {
                return OdontogramasDao.buscarUltimoPresupuesto(instancia, numEmpresa, idPaciente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Budgets attached to one odontogram, as a raw table.
        /// </summary>
        public DataTable obtenerPresupuestosOdontograma(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                return OdontogramasDao.obtenerPresupuestosOdontograma(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Inserts a piece position and records it in the history every time. Unlike
        /// actualizarPiezaConfig, there is no actualizarHist switch and no movement threshold.
        /// </summary>
        public void crearPiezaConfig(string instancia, int numEmpresa, odontpieza configpieza)
        {
            try
            {
                OdontogramasDao.crearPiezaConfig(instancia, numEmpresa, configpieza);
                salvarHistorico(instancia, numEmpresa, configpieza);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Records a new active position for the undo history. First it discards undone (inactive)
        /// entries, so a new move clears what Rehacer could restore. Then it removes recent entries
        /// of the same piece, so quick consecutive moves become one undo step. Finally it inserts
        /// the new entry.
        /// </summary>
        private void salvarHistorico(string instancia, int numEmpresa, odontpieza configpieza) {
            // borramos los posteriores a este guardado
            OdontogramasDao.borrarPiezaHistInactivas(instancia, numEmpresa, configpieza.idOdontograma);

            // ahora borramos los previos realizados en muy poco tiempo
            DataTable dt = OdontogramasDao.obtenerPiezaHist(instancia, numEmpresa, configpieza.idOdontograma);
            // The loop only looks at the leading rows, in the order the DAO returns them. For
            // example, with a new fecha of 10:00:07 for piece 21 and rows for piece 21 at 10:00:04
            // and 10:00:01, the first row is 3 s away and is deleted. The second is 6 s away and
            // stops the loop.
            foreach (DataRow row in dt.Rows) {
                int pieza = (int)row["pieza"];
                DateTime fecha = (DateTime)row["fecha"];
                int id = (int)row["id"];

                // A row dated after configpieza.fecha gives a negative TotalSeconds, so it falls
                // within the 5-second window and is deleted.
                if (pieza != configpieza.pieza || configpieza.fecha.Subtract(fecha).TotalSeconds > 5) break;

                OdontogramasDao.borrarPiezaHist(instancia, numEmpresa, id);
            }

            // The entry is created with activo true, which is what buscarPiezaHist and Deshacer
            // look for.
            odonthist hist = new odonthist() { idOdontograma = configpieza.idOdontograma, pieza = configpieza.pieza, movX = configpieza.movX, movY = configpieza.movY, angulo = configpieza.angulo, fecha = configpieza.fecha, activo = true };
            OdontogramasDao.crearPiezaHist(instancia, numEmpresa, hist);
        }

        /// <summary>
        /// Removes every piece position of the odontogram and then clears its history. After this,
        /// Deshacer and Rehacer have nothing to restore.
        /// </summary>
        public void borrarPiezaConfig(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                OdontogramasDao.borrarPiezaConfig(instancia, numEmpresa, idOdontograma);
                OdontogramasDao.limpiarPiezaHist(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Public updates always record history, subject to the movement threshold.
        /// </summary>
        public void actualizarPiezaConfig(string instancia, int numEmpresa, odontpieza configpieza)
        {
            actualizarPiezaConfig(instancia, numEmpresa, configpieza, true);
        }

        /// <summary>
        /// Upserts a piece position. An existing piece is updated and recorded in history only when
        /// it moved enough. A new piece is created and recorded whenever actualizarHist is true.
        /// Deshacer and Rehacer pass false so that restoring a position adds no history.
        /// </summary>
        public void actualizarPiezaConfig(string instancia, int numEmpresa, odontpieza configpieza, bool actualizarHist)
        {
            try
            {
                //comprobamos si existe
                odontpieza pieza = this.buscarPiezaConfig(instancia, numEmpresa, configpieza.idOdontograma, configpieza.pieza);
                if (pieza != null)
                {
                    OdontogramasDao.actualizarPiezaConfig(instancia, numEmpresa, configpieza);
                    // comprobamos si se ha movido mucho para guardar el histórico
                    if (actualizarHist && (Math.Abs(pieza.movX - configpieza.movX) > 5 || Math.Abs(pieza.movY - configpieza.movY) > 5 || Math.Abs(pieza.angulo - configpieza.angulo) >= 5))
                        salvarHistorico(instancia, numEmpresa, configpieza);
                }
                else
                {
                    // A missing piece is created here, not by crearPiezaConfig, so the history
                    // switch is honoured on the create path too.
                    OdontogramasDao.crearPiezaConfig(instancia, numEmpresa, configpieza);
                    if (actualizarHist) salvarHistorico(instancia, numEmpresa, configpieza);
                }
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerPiezaConfig(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                return OdontogramasDao.obtenerPiezaConfig(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Maps through obtenerPiezaConfig, so a DAO failure is logged twice: once there and once
        /// in this method's catch.
        /// </summary>
        public List<odontpieza> obtenerListaPiezaConfig(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                List<odontpieza> piezas = new List<odontpieza>();
                DataTable dt = obtenerPiezaConfig(instancia, numEmpresa, idOdontograma);
                foreach(DataRow row in dt.Rows)
                    piezas.Add(obtenerInstanciaPiezaConfig(row));
                return piezas;

            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the first matching row when several exist for the same odontogram and piece, or
        /// null when none exist.
        /// </summary>
        public odontpieza buscarPiezaConfig(string instancia, int numEmpresa, int idOdontograma, int pieza)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarPiezaConfig(instancia, numEmpresa, idOdontograma, pieza);
                if (dt.Rows.Count != 0)
                    return obtenerInstanciaPiezaConfig(dt.Rows[0]);
                else return null;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Undoes the latest active history step. The row is marked inactive rather than deleted,
        /// so Rehacer can bring it back. The piece is then moved to its previous active position,
        /// or its config is removed if no earlier position exists. This method has no
        /// log-and-rethrow wrapper.
        /// </summary>
        public void Deshacer(string instancia, int numEmpresa, int idOdontograma)
        {
            DataTable dt = OdontogramasDao.buscarPiezaHist(instancia, numEmpresa, idOdontograma);
            // With no active history there is nothing to undo, and the call returns without
            // change.
            if (dt.Rows.Count == 0) return;

            int id = (int)dt.Rows[0]["id"];
            int pieza = (int)dt.Rows[0]["pieza"];

            // Only the activo flag changes. The next salvarHistorico call deletes inactive rows,
            // which ends the chance to redo this step.
            OdontogramasDao.actualizarPiezaHist(instancia, numEmpresa, id, false);

            // comprobamos si hay otro registro de históico de esta pieza para ponerlo
            dt = OdontogramasDao.buscarPiezaHist(instancia, numEmpresa, idOdontograma, pieza);

            // si es el primer movimiento, la borraremos
            if(dt.Rows.Count == 0) {
                // With no earlier position recorded, the piece's config row is deleted, which
                // returns it to its default placement.
                OdontogramasDao.borrarPiezaConfig(instancia, numEmpresa, idOdontograma, pieza);
            }
            else {
                // The history row carries the same columns as a config row, so the config mapper
                // can read it.
                odontpieza odontpieza = obtenerInstanciaPiezaConfig(dt.Rows[0]);
                // actualizarHist is false so that restoring the position does not call
                // salvarHistorico, which would purge inactive entries, including the one just undone.
                actualizarPiezaConfig(instancia, numEmpresa, odontpieza, false);
            }
        }

        /// <summary>
        /// Reactivates the inactive entry the DAO returns first and applies its position without
        /// adding history. Redo is possible only until the next recorded move, because
        /// salvarHistorico purges inactive rows.
        /// </summary>
        public void Rehacer(string instancia, int numEmpresa, int idOdontograma)
        {
            DataTable dt = OdontogramasDao.buscarPiezaHistInactiva(instancia, numEmpresa, idOdontograma);
            if (dt.Rows.Count == 0) return;

            int id = (int)dt.Rows[0]["id"];
            OdontogramasDao.actualizarPiezaHist(instancia, numEmpresa, id, true);

            odontpieza odontpieza = obtenerInstanciaPiezaConfig(dt.Rows[0]);
            actualizarPiezaConfig(instancia, numEmpresa, odontpieza, false);
        }

        /// <summary>
        /// All six columns are cast directly and must be present and not DBNull. Both config rows
        /// and history rows are passed to this mapper.
        /// </summary>
        private odontpieza obtenerInstanciaPiezaConfig(DataRow row)
        {
            odontpieza pieza = new odontpieza();
            pieza.idOdontograma = (int)row["idOdontograma"];
            pieza.pieza = (int)row["pieza"];
            pieza.movX = (int)row["movX"];
            pieza.movY = (int)row["movY"];
            pieza.angulo = (int)row["angulo"];
            pieza.fecha = (DateTime)row["fecha"];
            return pieza;

        }

        /// <summary>
        /// A per-piece override takes precedence over the odontogram type. The config value is
        /// parsed with bool.Parse, so text other than "true" or "false" in any casing throws
        /// FormatException. For example, an adult odontogram (tipo 0) with "False" stored for piece
        /// 85 makes that piece non-adult. A piece with no entry follows tipo == 0.
        /// </summary>
        public bool EsPiezaAdulto(string instancia, int numEmpresa, odontograma odont, int numpieza) {
            string tipo = obtenerConfig(instancia, numEmpresa, odont.id.ToString(), "TipoOdont", numpieza.ToString());
            if (!String.IsNullOrEmpty(tipo)) return bool.Parse(tipo);
            else return odont.tipo == 0;

        }

        #endregion

        #region Tarifas Predefinidas

        /// <summary>
        /// Inserts one price of a predefined treatment for one rate.
        /// </summary>
        public void crearTarifaPredefinida(string instancia, int numEmpresa, predodonttarifa tarifa)
        {
            try
            {
                OdontogramasDao.crearTarifaPredefinida(instancia, numEmpresa, tarifa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The row to delete is identified by the pair of predefined treatment and rate.
        /// </summary>
        public void borrarTarifaPredefinida(string instancia, int numEmpresa,int idpredodont, int idtarifa)
        {
            try
            {
                OdontogramasDao.borrarTarifaPredefinida(instancia, numEmpresa, idpredodont,idtarifa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Saves the predefined treatment's price for the rate carried by the object.
        /// </summary>
        public void actualizarTarifaPredefinida(string instancia, int numEmpresa, predodonttarifa tarifa)
        {
            try
            {
                OdontogramasDao.actualizarTarifaPredefinida(instancia, numEmpresa, tarifa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Maps every rate row of the predefined treatment. When none exist the result is an empty
        /// list.
        /// </summary>
        public List<predodonttarifa> obtenerTarifaPredefinida(string instancia, int numEmpresa, int idpredodont)
        {
            try
            {
                List<predodonttarifa> lista = new List<predodonttarifa>();
                DataTable dt = OdontogramasDao.obtenerTarifaPredefinida(instancia, numEmpresa, idpredodont);
                foreach (DataRow row in dt.Rows)
                {
                    lista.Add(crearInstanciaTarifaPredefinida(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        //Segundo servicio para compatibilidad
        public DataTable obtenerTarifaPredefinidaDataTable(string instancia, int numEmpresa, int idpredodont)
        {
            try
            {
               // Same DAO query as obtenerTarifaPredefinida, but the rows are returned unmapped.
               return  OdontogramasDao.obtenerTarifaPredefinida(instancia, numEmpresa, idpredodont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when the predefined treatment has no price for the rate, and the first row
        /// otherwise.
        /// </summary>
        public predodonttarifa buscarTarifaPredefinida(string instancia, int numEmpresa, int idpredodont, int idtarifa)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarTarifaPredefinida(instancia, numEmpresa, idpredodont, idtarifa);
                if (dt.Rows.Count == 0) return null;
                return crearInstanciaTarifaPredefinida(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// All rates of the company as a raw table.
        /// </summary>
        public DataTable obtenerTarifas(string instancia, int numEmpresa)
        {
            try
            {
                return OdontogramasDao.obtenerTarifas(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the raw table for one rate id, which may be empty. It is not mapped to an
        /// object.
        /// </summary>
        public DataTable buscarTarifa(string instancia, int numEmpresa, int id)
        {
            try
            {
                return OdontogramasDao.buscarTarifa(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarTarifa(string instancia, int numEmpresa, int id)
        {
            try
            {
                 OdontogramasDao.borrarTarifa(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A rate is created from its number and description only. The DAO decides the id.
        /// </summary>
        public void crearTarifa(string instancia, int numEmpresa, int numtarifa, string sdescripcion)
        {
            try
            {
                 OdontogramasDao.crearTarifa(instancia, numEmpresa, numtarifa, sdescripcion);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// id selects the row, while numtarifa and sdescripcion are the new values.
        /// </summary>
        public void actualizarTarifa(string instancia, int numEmpresa,int id ,int numtarifa, string sdescripcion)
        {
            try
            {
                OdontogramasDao.actualizarTarifa(instancia, numEmpresa,id, numtarifa, sdescripcion);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// idpredodont, idtarifa and precio are cast directly and must not be DBNull. sdescripcion
        /// is read only when the row's table has that column. Otherwise the lookup throws and the
        /// empty catch leaves it unset.
        /// </summary>
        private predodonttarifa crearInstanciaTarifaPredefinida(DataRow row)
        {
            predodonttarifa hist = new predodonttarifa();            
            hist.idpredodont = (int)row["idpredodont"];
            hist.idtarifa = (int)row["idtarifa"];
            hist.precio = (decimal)row["precio"];
           try
            {
                hist.sdescripcion = FactoriaConexionSqlServer.getNullableString(row["sdescripcion"]);
            }
            catch { }

            return hist;
        }

        #endregion

        #region ConceptosPredefinidos

        /// <summary>
        /// Inserts one concept line of a predefined treatment.
        /// </summary>
        public void crearConceptoPredefinido(string instancia, int numEmpresa, predodontconcepto concepto)
        {
            try
            {
                OdontogramasDao.crearConceptoPredefinido(instancia, numEmpresa, concepto);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarConceptoPredefinido(string instancia, int numEmpresa, int idconcepto)
        {
            try
            {
                OdontogramasDao.borrarConceptoPredefinido(instancia, numEmpresa, idconcepto);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarConceptoPredefinido(string instancia, int numEmpresa, predodontconcepto concepto)
        {
            try
            {
                OdontogramasDao.actualizarConceptoPredefinido(instancia, numEmpresa, concepto);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        
        /// <summary>
        /// Concepts of a predefined treatment, mapped in the DAO's order. When none exist the
        /// result is an empty list.
        /// </summary>
        public List<predodontconcepto> obtenerConceptosPredefinidos(string instancia, int numEmpresa, int idpredodont)
        {
            try
            {
                List<predodontconcepto> lista = new List<predodontconcepto>();
                DataTable dt = OdontogramasDao.obtenerConceptosPredefinidos(instancia, numEmpresa, idpredodont);
                foreach (DataRow row in dt.Rows)
                {
                    lista.Add(crearInstanciaConceptoPredefinido(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when the concept id is unknown, and the first row otherwise.
        /// </summary>
        public predodontconcepto buscarConceptoPredefinido(string instancia, int numEmpresa, int idconcepto)
        {
            try
            {
                predodontconcepto predefinido = null;
                DataTable dt = OdontogramasDao.buscarConceptoPredefinido(instancia, numEmpresa, idconcepto);
                if (dt.Rows.Count > 0) predefinido = crearInstanciaConceptoPredefinido(dt.Rows[0]);

                return predefinido;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// descripcion uses ToString, so a DBNull becomes "" rather than null, while the other text
        /// fields stay null.
        /// </summary>
        private predodontconcepto crearInstanciaConceptoPredefinido(DataRow row)
        {
            predodontconcepto hist = new predodontconcepto();
            hist.idconcepto = (int)row["idconcepto"];
            hist.idpredodont = (int)row["idpredodont"];
            hist.precio = (decimal)row["precio"];
            hist.descripcion = row["descripcion"].ToString();
            hist.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
            hist.concepto = FactoriaConexionSqlServer.getNullableString(row["concepto"]);
            hist.precioUnidad= FactoriaConexionSqlServer.getNullableDecimal(row["precioUnidad"]);
            // unidades is stored as an int but exposed as decimal?. The ?? (decimal?)null gives
            // the expression that type, so 3 becomes 3m and DBNull becomes null.
            hist.unidades=FactoriaConexionSqlServer.getNullableInt(row["unidades"])??(decimal?)null;
            hist.tipounidad= FactoriaConexionSqlServer.getNullableString(row["tipounidad"]);
            hist.descuento=FactoriaConexionSqlServer.getNullableDecimal(row["descuento"]) ;
            hist.importe = FactoriaConexionSqlServer.getNullableDecimal(row["importe"]) ;
            hist.notas=FactoriaConexionSqlServer.getNullableString(row["notas"]);
            hist.idarticulo = FactoriaConexionSqlServer.getNullableInt(row["idarticulo"]);
            return hist;
        }

        #endregion

        #region conceptos

        /// <summary>
        /// Inserts a concept of a history entry and returns its id. This method creates no lineprof
        /// lines.
        /// </summary>
        public int crearConcepto(string instancia, int numEmpresa, segodontconcepto concepto)
        {
            try
            {
                return OdontogramasDao.crearConcepto(instancia, numEmpresa, concepto);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarConcepto(string instancia, int numEmpresa, int idconcepto)
        {
            try
            {
                OdontogramasDao.borrarConcepto(instancia, numEmpresa, idconcepto);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes the concepts of one history entry through the DAO's borrarConceptos operation.
        /// </summary>
        public void borrarConceptos(string instancia, int numEmpresa, int idsegodont)
        {
            try
            {
                OdontogramasDao.borrarConceptos(instancia, numEmpresa, idsegodont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Also keyed by the history entry id, but runs the DAO's separate
        /// borrarConceptosTratamiento operation.
        /// </summary>
        public void borrarConceptosTratamiento(string instancia, int numEmpresa, int idsegodont)
        {
            try
            {
                OdontogramasDao.borrarConceptosTratamiento(instancia, numEmpresa, idsegodont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarConcepto(string instancia, int numEmpresa, segodontconcepto concepto)
        {
            try
            {
                OdontogramasDao.actualizarConcepto(instancia, numEmpresa, concepto);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The history methods call this to choose between treatment-level and concept-level budget
        /// lines. An empty list means treatment level.
        /// </summary>
        public List<segodontconcepto> obtenerConceptos(string instancia, int numEmpresa, int idsegodont)
        {
            try
            {
                List<segodontconcepto> lista = new List<segodontconcepto>();
                DataTable dt = OdontogramasDao.obtenerConceptos(instancia, numEmpresa, idsegodont);
                foreach (DataRow row in dt.Rows)
                {
                    lista.Add(crearInstanciaConcepto(row));
                }
                return lista;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when the concept id is unknown. Failures propagate without being logged
        /// here.
        /// </summary>
        public segodontconcepto buscarConcepto(string instancia, int numEmpresa, int idconcepto)
        {
            segodontconcepto concepto = null;
            DataTable dt = OdontogramasDao.buscarConcepto(instancia, numEmpresa, idconcepto);
            if (dt.Rows.Count > 0)
                concepto = crearInstanciaConcepto(dt.Rows[0]);

            return concepto;
        }

        /// <summary>
        /// Same text and unit conversions as the predefined concept mapper. precio is cast
        /// directly, and the presu fields are nullable.
        /// </summary>
        private segodontconcepto crearInstanciaConcepto(DataRow row)
        {
            segodontconcepto hist = new segodontconcepto();
            hist.idconcepto = (int)row["idconcepto"];
            hist.idsegodont = (int)row["idsegodont"];
            hist.precio = (decimal)row["precio"];
            hist.descripcion = row["descripcion"].ToString();
            hist.presufecha = FactoriaConexionSqlServer.getNullableDateTime(row["presufecha"]);
            hist.presulinea = FactoriaConexionSqlServer.getNullableInt(row["presulinea"]);
            hist.presuyear = FactoriaConexionSqlServer.getNullableInt(row["presuyear"]);
            hist.presunum = FactoriaConexionSqlServer.getNullableInt(row["presunum"]);
            hist.presucodusu = FactoriaConexionSqlServer.getNullableInt (row["presucodusu"]);
            hist.codusu = FactoriaConexionSqlServer.getNullableInt (row["codusu"]);
            hist.concepto = FactoriaConexionSqlServer.getNullableString(row["concepto"]);
            hist.precioUnidad = FactoriaConexionSqlServer.getNullableDecimal(row["precioUnidad"]);
            hist.unidades = FactoriaConexionSqlServer.getNullableInt(row["unidades"]) ?? (decimal?)null;
            hist.tipounidad = FactoriaConexionSqlServer.getNullableString(row["tipounidad"]);
            hist.descuento = FactoriaConexionSqlServer.getNullableDecimal(row["descuento"]);
            hist.importe = FactoriaConexionSqlServer.getNullableDecimal(row["importe"]);
            hist.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            hist.idarticulo = FactoriaConexionSqlServer.getNullableInt(row["idarticulo"]);
            return hist;
        }

        #endregion

        #region Entradas/Anticipos

        /// <summary>
        /// Inserts an advance or payment entry of an odontogram and returns its id.
        /// </summary>
        public int crearEntrada(string instancia, int numEmpresa, odontentrada entrada)
        {
            try
            {
               return OdontogramasDao.crearEntrada(instancia, numEmpresa, entrada);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarEntrada(string instancia, int numEmpresa, int identrada)
        {
            try
            {
                OdontogramasDao.borrarEntrada(instancia, numEmpresa, identrada);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarEntrada(string instancia, int numEmpresa, odontentrada entrada)
        {
            try
            {
                OdontogramasDao.actualizarEntrada(instancia, numEmpresa, entrada);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        // Se añade para que coincida el nombre del método con el nombre que usa odontab y poder reutilizar cosas. 
        public DataTable obtenerAnticiposTabla(string instancia, int numEmpresa, int? idOdontograma)
        {
            try
            {
                // Same DAO query as obtenerTablaAnticipos. A null idOdontograma is passed on for
                // the DAO to interpret.
                return OdontogramasDao.obtenerAnticipos(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerTablaAnticipos(string instancia, int numEmpresa, int? idOdontograma)
        {
            try
            {
                return OdontogramasDao.obtenerAnticipos(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Maps the same rows as obtenerTablaAnticipos into odontentrada objects.
        /// </summary>
        public List<odontentrada> obtenerAnticipos(string instancia, int numEmpresa, int? idOdontograma)
        {
            try
            {
                List<odontentrada> lista = new List<odontentrada>();
                DataTable dt = OdontogramasDao.obtenerAnticipos(instancia, numEmpresa, idOdontograma);
                foreach (DataRow row in dt.Rows)
                {
                    lista.Add(crearInstanciaEntrada(row));

                }
                return lista;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when the entry id is unknown. Failures are not logged here.
        /// </summary>
        public odontentrada buscarEntrada(string instancia, int numEmpresa, int identrada)
        {
            odontentrada entrada = null;
            DataTable dt = OdontogramasDao.buscarEntrada(instancia, numEmpresa, identrada);
            if (dt.Rows.Count > 0)
                entrada = crearInstanciaEntrada(dt.Rows[0]);

            return entrada;
        }

        /// <summary>
        /// A null disponible becomes 0. importe and fecha are cast directly and must not be DBNull.
        /// </summary>
        public odontentrada crearInstanciaEntrada(DataRow row)
        {
            odontentrada entrada = new odontentrada();
            entrada.identrada = (int)row["identrada"];
            entrada.idOdontograma=(int)row["idOdontograma"];
            entrada.importe = (decimal)row["importe"];
            entrada.descripcion=row["descripcion"].ToString();
            entrada.fecha = (DateTime)row["fecha"];
            entrada.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
            entrada.usuario = FactoriaConexionSqlServer.getNullableString(row["usuario"]);
            entrada.ctacaja = FactoriaConexionSqlServer.getNullableString(row["ctacaja"]);
            entrada.disponible = FactoriaConexionSqlServer.getNullableDecimal(row["disponible"]) ?? 0;
            entrada.formacobro = FactoriaConexionSqlServer.getNullableString(row["formacobro"]);
            return entrada;
        }
        #endregion

        #region SegodontEntrada

        /// <summary>
        /// Passes no treatment, so the overload loads it from entrada.idsegodont when it needs it.
        /// </summary>
        public int crearActuEntrada(string instancia, int numEmpresa, segodontentrada entrada)
        {
            return crearActuEntrada(instancia, numEmpresa, entrada, null);
        }
        /// <summary>
        /// Records a payment against a treatment and makes sure it has a prevision flagged as
        /// charged from the odontogram. If the treatment has no prevision line, Cobros.cobrar
        /// creates one. Otherwise the existing prevision is found through its line. The prevision
        /// is then saved with cobroOdontograma true, and its id is stored on the entry.
        /// </summary>
        public int crearActuEntrada(string instancia, int numEmpresa, segodontentrada entrada, segodont actu)
        {
            try
            {
                int id = OdontogramasDao.crearActuEntrada(instancia, numEmpresa, entrada);               

                // An entry not tied to a treatment returns 0 instead of the inserted id, and no
                // prevision is touched.
                if (!entrada.idsegodont.HasValue)
                    return 0;

                // The caller may pass the treatment it already holds, which saves this lookup.
                if(actu == null)
                    actu = buscarHistorialOdontograma(instancia, numEmpresa, entrada.idsegodont.Value);

                // si el tratamiento no esta vinculado a una previsión, hay que crearla
                prevcobros prevCobro = null;
                if (actu.idlineprevcobro == null)
                {
                    odontograma odont = buscarOdontograma(instancia, numEmpresa, actu.idOdontograma);

                    Odontogramas.Auxiliar.Cobros cobros = new Odontogramas.Auxiliar.Cobros(instancia, numEmpresa, actu.codusu, actu.idOdontograma, odont.idPaciente, TipoHistorialOdont.Tratamiento);
                    // Charges a single treatment using the entry's payment method and cash account
                    // and the treatment's description. prevCobro receives the prevision created
                    // for it.
                    cobros.cobrar(new List<segodont>() { actu }, true, entrada.formacobro, actu.descripcion, actu.codusu, out prevCobro, entrada.ctacaja);
                }
                else
                {
                    lineprevcobros linea = Factorias.Servicios.ServicioCobros.obtenerLineaPrevisionCobro(instancia, numEmpresa, actu.idlineprevcobro.Value);
                    if (linea != null)
                        prevCobro = Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, linea.idprevcobros, true);
                }

                if (prevCobro != null)
                {
                    // The prevision is cloned so that prevCobro keeps its values from before the
                    // change. Both the changed copy and the original are handed to
                    // actualizarPrevisionCobro.
                    prevcobros prevbis = ObjectClone.Clone<prevcobros>(prevCobro);
                    prevbis.cobroOdontograma = true;
                    Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, prevbis, prevCobro, null, Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, true, false, true);
                    // The id returned by the insert is set on the object so this update addresses
                    // the row just created.
                    entrada.id = id;
                    entrada.idprevcobro = prevbis.id;
                    OdontogramasDao.actualizarActuEntrada(instancia, numEmpresa, entrada);
                }

                return id;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes a treatment payment entry. When it is the last entry of its treatment, the
        /// treatment's prevision is deleted first. Failures in the prevision step are only logged,
        /// so the entry row is still deleted.
        /// </summary>
        public void borrarActuEntrada(string instancia, int numEmpresa, int id)
        {
            try
            {
                // obtenemos la entrada, controlamos si es un anticipo borramos su previsión vinculada
                try
                {
                    // An unknown id returns null. The dereference that follows then throws into
                    // the inner catch, and the DAO delete below still runs.
                    segodontentrada dietariaAnterior = buscarActuEntrada(instancia, numEmpresa, id);
                    if (dietariaAnterior.idsegodont != null)
                    {
                        int idactu = dietariaAnterior.idsegodont.Value;
                        DataTable dt = obtenerActuEntradas(instancia, numEmpresa, idactu);
                        // The count is taken before this entry is deleted, so 1 means this is the
                        // treatment's only entry. For example, with two entries the first deletion
                        // keeps the prevision and the second removes it.
                        if (dt.Rows.Count == 1)
                        {// si es el último borramos la previsión de cobro de odontograma
                            segodont hist = buscarHistorialOdontograma(instancia, numEmpresa, idactu);
                            if (hist.idlineprevcobro != null)
                            {
                                lineprevcobros linea = Factorias.Servicios.ServicioCobros.obtenerLineaPrevisionCobro(instancia, numEmpresa, hist.idlineprevcobro.Value);
                                Factorias.Servicios.ServicioCobros.eliminarPrevisionCobro(instancia, numEmpresa, linea.idprevcobros);
                            }
                            
                        }
                    }
                }
                catch (Exception ex)
                { // si falla este proceso queremos que pueda seguir borrando la entrada/anticipo asociada a la prevcobro pero el error lo registramos en el log.
                    Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                }
                // borramos la segodontentrada
                OdontogramasDao.borrarActuEntrada(instancia, numEmpresa,id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Saves the entry object as given. No prevision handling is done here.
        /// </summary>
        public void actualizarActuEntrada(string instancia, int numEmpresa, segodontentrada entrada)
        {
            try
            {
                OdontogramasDao.actualizarActuEntrada(instancia, numEmpresa, entrada);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Entries of one treatment as a raw table. borrarActuEntrada counts these rows.
        /// </summary>
        public DataTable obtenerActuEntradas(string instancia, int numEmpresa, int idsegodont)
        {
            try
            {
                return OdontogramasDao.obtenerActuEntradas(instancia, numEmpresa, idsegodont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Entries that draw on one advance, as a raw table.
        /// </summary>
        public DataTable obtenerActuEntradasPorAnticipo(string instancia, int numEmpresa, int identrada)
        {
            try
            {
                return OdontogramasDao.obtenerActuEntradasPorAnticipo(instancia, numEmpresa, identrada);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Entries linked to one prevision, as a raw table.
        /// </summary>
        public DataTable obtenerActuEntradasPorIdPrevCobro(string instancia, int numEmpresa, int idprevcobro)
        {
            try
            {
                return OdontogramasDao.obtenerActuEntradasPorIdPrevCobro(instancia, numEmpresa, idprevcobro);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Maps the treatment's entries in the DAO's order. When none exist the result is an empty
        /// list.
        /// </summary>
        public List<segodontentrada> obtenerListaActuEntradas(string instancia, int numEmpresa, int idsegodont)
        {
            try
            {
                List<segodontentrada> lista = new List<segodontentrada>();
                DataTable dt = OdontogramasDao.obtenerActuEntradas(instancia, numEmpresa, idsegodont);
                foreach (DataRow row in dt.Rows)
                {
                    lista.Add(crearInstanciaActuEntrada(row));
                }

                return lista;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when the id is unknown. Failures are not logged here.
        /// </summary>
        public segodontentrada buscarActuEntrada(string instancia, int numEmpresa, int id)
        {
            segodontentrada entrada = null;
            DataTable dt = OdontogramasDao.buscarActuEntrada(instancia, numEmpresa, id);
            if (dt.Rows.Count > 0)
                entrada = crearInstanciaActuEntrada(dt.Rows[0]);

            return entrada;
        }

        /// <summary>
        /// idsegodont is cast directly, so the row must carry a value even though the property is
        /// nullable. descripcion is read only when the row's table has that column, which is
        /// checked with Columns.Contains rather than a try/catch.
        /// </summary>
        public segodontentrada crearInstanciaActuEntrada(DataRow row)
        {
            segodontentrada entrada = new segodontentrada();
            entrada.id = (int)row["id"];
            entrada.identrada = FactoriaConexionSqlServer.getNullableInt(row["identrada"]);
            entrada.idsegodont = (int)row["idsegodont"];
            entrada.importe = (decimal)row["importe"];
            entrada.fecha=(DateTime)row["fecha"];
            entrada.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
            entrada.usuario = FactoriaConexionSqlServer.getNullableString(row["usuario"]);
            entrada.ctacaja = FactoriaConexionSqlServer.getNullableString(row["ctacaja"]);
            if (row.Table.Columns.Contains("descripcion"))
                entrada.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            entrada.formacobro = FactoriaConexionSqlServer.getNullableString(row["formacobro"]);
            return entrada;
        }
        #endregion

        #region PrevCobros
        /// <summary>
        /// Previsions of one odontogram, as a raw table.
        /// </summary>
        public DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                return OdontogramasDao.obtenerPrevisionesCobro(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Previsions of one treatment entry, as a raw table.
        /// </summary>
        public DataTable obtenerPrevisionesCobroSegodont(string instancia, int numEmpresa, int idsegodont) {
            try {
                return OdontogramasDao.obtenerPrevisionesCobroSegodont(instancia, numEmpresa, idsegodont);
            }
            catch (Exception ex) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion PrevCobros

        #region ortodoncia

        /// <summary>
        /// Inserts an orthodontics record and returns its id.
        /// </summary>
        public int crearOrtodoncia(string instancia, int numEmpresa, ortodoncia ortod)
        {
            try
            {
                return OdontogramasDao.crearOrtodoncia(instancia, numEmpresa, ortod);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarOrtodoncia(string instancia, int numEmpresa, ortodoncia ortod)
        {
            try
            {
                OdontogramasDao.actualizarOrtodoncia(instancia, numEmpresa, ortod);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes an orthodontics record by id. Its per-element data is only removed if the DAO or
        /// the database does so.
        /// </summary>
        public void borrarOrtodoncia(string instancia, int numEmpresa, int id)
        {
            try
            {
                OdontogramasDao.borrarOrtodoncia(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerOrtodoncias(string instancia, int numEmpresa, int idPaciente)
        {
            try
            {
                return OdontogramasDao.obtenerOrtodoncias(instancia, numEmpresa, idPaciente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when no row matches, and the first row otherwise.
        /// </summary>
        public ortodoncia buscarOrtodoncia(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable dt = OdontogramasDao.buscarOrtodoncia(instancia, numEmpresa, id);
                if (dt.Rows.Count == 0) return null;
                return obtenerInstanciaOrtodoncia(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's int for the patient's latest orthodontics record.
        /// </summary>
        public int buscarUltimaOrtodoncia(string instancia, int numEmpresa, int idPaciente)
        {
            try
            {
                return OdontogramasDao.buscarUltimaOrtodoncia(instancia, numEmpresa, idPaciente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// id, idPaciente and fecha are cast directly. descripcion and codusu may be null.
        /// </summary>
        private ortodoncia obtenerInstanciaOrtodoncia(DataRow row)
        {
            ortodoncia ortod = new ortodoncia();
            ortod.id = (int)row["id"];
            ortod.idPaciente = (int)row["idPaciente"];
            ortod.fecha = (DateTime)row["fecha"];
            ortod.descripcion= FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            ortod.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
            return ortod;
        }

        /// <summary>
        /// Método diseñado para guardar los datos sin tener que borrar los anteriores.
        /// En primer lugar comprueba si existen para un elemento concreto, en dicho caso los actuliza, de no existir
        /// se crean nuevos.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="datos"></param>
        public void actualizarOrtodonciaDatos(string instancia, int numEmpresa, ortodonciaDatos datos)
        {
            try
            {
                // One row is kept per pair of orthodontics record and element. A save updates that
                // row when it exists and inserts it otherwise.
                if (OdontogramasDao.existeOrtodonciaDatos(instancia, numEmpresa, datos.idOrtodoncia, datos.elemento))
                    OdontogramasDao.actualizarOrtodonciaDatos(instancia, numEmpresa, datos);
                else
                    OdontogramasDao.crearOrtodonciaDatos(instancia, numEmpresa, datos);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        //Modificación del sistema para evitar borrar datos 
        public Dictionary<string, string> obtenerOrtodonciaDatos(string instancia, int numEmpresa, int idOrtodoncia)
        {
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                DataTable dt = OdontogramasDao.obtenerOrtodonciaDatos(instancia, numEmpresa, idOrtodoncia);
                foreach (DataRow row in dt.Rows) {
                    // Dictionary.Add throws ArgumentException if two rows share an elemento. A
                    // DBNull dato becomes "" through ToString.
                    dict.Add(row["elemento"].ToString(), row["dato"].ToString());
                }

                return dict;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion

        #region Resumenes y cobros

        /// <summary>
        /// Las lineprofs sólo se pueden actualizar por cobro de factura y en el método cambiarSubusucliFactura. 
        /// Ya que el m+étodo de guardado actualiza el presupuesto completo y al hacer uso del método datatable.update, se pierde el proceso
        /// de actualización de lineas profs que tienen el presucodsubusu. Y en ocasiones, la comodidad del uso de datatables, hace que se necesite 
        /// actualizar el presucodusu desde otro método.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="codsubusu"></param>
        /// <param name="fecha"></param>
        /// <param name="linea"></param>
        public void actualizarCodSubusuTratamiento(string instancia, int numEmpresa, int icodcli, int codsubusu, DateTime fecha, int linea)
        {
            try
            {
                // This is the only method here that swallows its exception. The error is logged
                // without the instancia and not rethrown, so the caller cannot tell that the
                // update failed.
                OdontogramasDao.actualizarCodSubusuTratamiento(instancia, numEmpresa, icodcli, codsubusu, fecha, linea);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
            }
        }

        /// <summary>
        /// Balances of one odontogram for the patient, in the order chosen by ascendente.
        /// </summary>
        public DataTable obtenerSaldosOdontograma(string instancia, int numEmpresa, int icodcli, int idOdontograma, bool ascendente)
        {
            try
            {
                return OdontogramasDao.obtenerSaldosOdontograma(instancia, numEmpresa, icodcli, idOdontograma, ascendente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Summary of one odontogram, as a raw table.
        /// </summary>
        public DataTable obtenerResumen(string instancia, int numEmpresa, int idOdontograma)
        {
            try
            {
                return OdontogramasDao.obtenerResumen(instancia, numEmpresa, idOdontograma);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        // Retorna además del coste total del tratamiento y el beneficio total del mismo, los cobros que ha tenido el tratamiento.
        public DataTable obtenerResumenTratamiento(string instancia, int numEmpresa, int idsegodont) {
            try
            {
                return OdontogramasDao.obtenerResumenTratamiento(instancia, numEmpresa, idsegodont);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        public DataTable obtenerResumenEntrada(string instancia, int numEmpresa, int id, bool anticipo)
        {
            try
            {
                // anticipo is forwarded to the DAO, which decides how id is read for an advance
                // versus a regular entry.
                return OdontogramasDao.obtenerResumenEntrada(instancia, numEmpresa, id,anticipo);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Raw collections summary for the given id.
        /// </summary>
        public DataTable obtenerResumenCobros(string instancia, int numEmpresa, int id)
        {
            try
            {
                return OdontogramasDao.obtenerResumenCobros(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// With mutua false it returns the treatments of a collection. With mutua true it returns
        /// the treatments of an insurer control, using the same id parameter for either lookup.
        /// </summary>
        public DataTable obtenerCobrosOControlMutuas(string instancia, int numempresa, int id, bool mutua = false) {
            try {
                if (!mutua) return OdontogramasDao.obtenerTratamientosDeCobros(instancia, numempresa, id);
                return OdontogramasDao.obtenerTratamientosDeControlMutuas(instancia, numempresa, id);
            }
            catch (Exception ex) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Retorna aquellas previsiones de cobro que no tienen vinculado ningún anticipo.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpaciente"></param>
        public DataTable obtenerPrevisionesParaConciliar(string instancia, int numEmpresa, int icodpaciente) {
            try
            {
                // Raw DAO table for the patient, not mapped to objects.
                return OdontogramasDao.obtenerPrevisionesParaConciliar(instancia, numEmpresa, icodpaciente);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Códigos de pieza que no son un diente sino una zona de la boca: los cuatro cuadrantes
        /// (1C..4C), la arcada inferior (IN) y la superior (SU). Son los que añade
        /// Etiquetas.obtenerEtiquetasDientes con incluirCuadrantes.
        /// </summary>
        private static readonly string[] PiezasCuadrante = { "1C", "2C", "3C", "4C", "IN", "SU" };

        /// <summary>
        /// Indica si la pieza seleccionada es un cuadrante o arcada en lugar de un diente.
        /// </summary>
        public bool EsPiezaCuadrante(string pieza)
        {
            // Null, empty or whitespace input is not a quadrant code.
            if (string.IsNullOrWhiteSpace(pieza)) return false;
            string codigo = pieza.Trim();
            // Comparison ignores case and surrounding spaces, so " su " and "1c" match. A tooth
            // number such as "18" does not.
            return PiezasCuadrante.Any(c => string.Equals(c, codigo, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Indica si la entrada del historial odontológico es de un cuadrante o arcada: no tiene
        /// diente y su info guarda el código de la zona.
        /// </summary>
        public bool EsPiezaCuadrante(segodont odont)
        {
            // Both conditions must hold. An entry with diente 0 and info "IN" is a zone, diente 0
            // with a null info is not, and diente 11 with info "1C" is not.
            return odont != null && odont.diente == 0 && EsPiezaCuadrante(odont.info);
        }
    }
}
