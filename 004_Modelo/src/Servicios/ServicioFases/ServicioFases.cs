/*
 * Service layer for phases: predefined phases (fases) and their links to predefined case types,
 * the phase records of a concrete case (segfase) and their activities (fasesegexp). Most methods
 * forward to FactoriaDAOs.FasesDAO inside a try/catch that logs the full exception and rethrows a
 * new one with a fixed Spanish message and no inner exception. The added logic concerns a case's
 * main phase, keyed by inumexp and iyear: creating the first segfase of a case flags it principal,
 * deleting the principal one promotes another or clears it, and saving a principal record pushes
 * its id to ServicioExpedientes.actualizaFasePrincipal. Reading a case's phases can also recompute
 * each phase's real time and write back any value that differs.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioFases
{
    public class ServicioFases
    {
        #region FASES
        public int crearFases(string instancia, int numEmpresa, fases fases)
        {
            try
            {
                return FactoriaDAOs.FasesDAO.crearFases(instancia, numEmpresa, fases);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear fases");
            }
        }

        public void actualizarFases(string instancia, int numEmpresa, fases fases)
        {
            try
            {
                FactoriaDAOs.FasesDAO.actualizarFases(instancia, numEmpresa, fases);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar fases");
            }
        }

        /// <summary>
        /// The delete goes ahead only when ExisteFasePrefExpediente, given a filter holding just
        /// idfase and the flag false, reports no link to a predefined case type. When a link
        /// exists, a warning dialog is shown and the method returns normally, without deleting and
        /// without throwing.
        /// </summary>
        public void eliminarFases(string instancia, int numEmpresa, int id)
        {
            try
            {
                FasesTipoExp filtro = new FasesTipoExp();
                filtro.idfase = id;
                if (Modelo.Factorias.FactoriaDAOs.FasesDAO.ExisteFasePrefExpediente(instancia, numEmpresa, filtro, false))
                {
                    System.Windows.Forms.MessageBox.Show("No se puede eliminar la fase ya que está asociada a uno o más expedientes predefinidos. Elimina primero estas relaciones.", "Atención", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    FactoriaDAOs.FasesDAO.eliminarFases(instancia, numEmpresa, id);
                }
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar fases");
            }
        }

        /// <summary>
        /// Static so that the static HacerFasePrincipal can call it; there it is called with false
        /// for the whole case just before a single phase is flagged.
        /// </summary>
        public static void actualizarPrincipalFases(string instancia, int numEmpresa, int inumexp, int iyear, bool fPrincipal)
        {
            try
            {
                FactoriaDAOs.FasesDAO.actualizarPrincipalFases(instancia, numEmpresa, inumexp, iyear, fPrincipal);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar fases");
            }
        }

        public fases buscarFases(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FasesDAO.buscarFases(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar fases");
            }
        }
        #endregion
        #region FASESEGEXP
        public int crearFasesegexp(string instancia, int numEmpresa, fasesegexp fasesegexp)
        {
            try
            {
                return FactoriaDAOs.FasesDAO.crearFasesegexp(instancia, numEmpresa, fasesegexp);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear fasesegexp");
            }
        }

        public void actualizarFasesegexp(string instancia, int numEmpresa, fasesegexp fasesegexp)
        {
            try
            {
                FactoriaDAOs.FasesDAO.actualizarFasesegexp(instancia, numEmpresa, fasesegexp);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar fasesegexp");
            }
        }

        public void eliminarFasesegexp(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.FasesDAO.eliminarFasesegexp(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar fasesegexp");
            }
        }

        public fasesegexp buscarFasesegexp(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FasesDAO.buscarFasesegexp(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar fasesegexp");
            }
        }

        /// <summary>
        /// No try/catch here, unlike the other methods: any exception from the row mapping reaches
        /// the caller unwrapped and unlogged.
        /// </summary>
        public fasesegexp obtenerFasesegexpFromDataRow(DataRow fila)
        {
            return FactoriaDAOs.FasesDAO.getFasesegexpFromDataRow(fila);
        }

        public segfase obtenerSegfaseFromDataRow(DataRow fila)
        {
            return FactoriaDAOs.FasesDAO.getSegfaseFromDataRow(fila);
        }
        #endregion
        #region SEGFASE

        /// <summary>
        /// The phase count is read before the insert, so cont == 0 means the new record is the
        /// first phase of the case. Example: for a case with no phases, principal becomes 1 and the
        /// case's main phase is set to the new id; for a case that already has two phases, the
        /// principal value set by the caller is kept and the case is not touched.
        /// </summary>
        public int crearSegfase(string instancia, int numEmpresa, segfase segfase)
        {
            try
            {
                // .Value throws when inumexp or iyear is null; that lands in the catch below and
                // surfaces as the generic creation error before anything is inserted.
                int cont = obtenerFasesContador(instancia, numEmpresa, segfase.inumexp.Value, segfase.iyear.Value);

                if (cont == 0)
                    segfase.principal = 1;

                // The new id is written back into the entity so the caller's object holds it and
                // the main-phase update below can use it.
                segfase.id = FactoriaDAOs.FasesDAO.crearSegfase(instancia, numEmpresa, segfase);

                // Si éste será el primer registro de la fase para este expediente, actualizar el campo
                // de expedientes 'idfaseprincipal' a este id
                if (cont == 0)
                {
                    Factorias.Servicios.ServicioExpedientes.actualizaFasePrincipal(instancia, numEmpresa, segfase.inumexp.Value, segfase.iyear.Value, segfase.id);
                }

                return segfase.id;
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear segfase");
            }
        }

        /// <summary>
        /// An update of a record flagged principal also sets it as the case's main phase.
        /// CambiarPrincipalFase relies on this when it promotes a phase.
        /// </summary>
        public void actualizarSegfase(string instancia, int numEmpresa, segfase segfase)
        {
            try
            {
                FactoriaDAOs.FasesDAO.actualizarSegfase(instancia, numEmpresa, segfase);
                // A record saved with principal other than 1 leaves the case's main phase as it
                // was, even if that record used to be the main phase.
                if (segfase.principal == 1)
                    Factorias.Servicios.ServicioExpedientes.actualizaFasePrincipal(instancia, numEmpresa, segfase.inumexp.Value, segfase.iyear.Value, segfase.id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar segfase");
            }
        }

        /// <summary>
        /// Deletes a phase record together with its activities, then, if it was the principal one,
        /// picks a new main phase for the case.
        /// </summary>
        public void eliminarSegfase(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Eliminar todas las actuaciones relacionadas con esta fase
                DataTable actuaciones = obtenerActuacionesFase(instancia, numEmpresa, id);
                // Each activity is removed through eliminarFasesegexp, so every delete gets its
                // own logging; all of them happen before the phase row itself is deleted.
                foreach (DataRow actuacion in actuaciones.Rows)
                {
                    eliminarFasesegexp(instancia, numEmpresa, System.Convert.ToInt32(actuacion["id"]));
                }

                // The record is read before the delete because its case keys and principal flag
                // are still needed once the row is gone.
                segfase fase = buscarSegfase(instancia, numEmpresa, id);
                int inumexp = fase.inumexp.Value;
                int iyear = fase.iyear.Value;

                FactoriaDAOs.FasesDAO.eliminarSegfase(instancia, numEmpresa, id);

                // Only removing the principal phase triggers reassignment; removing any other
                // phase leaves the case's main phase unchanged.
                if (fase.principal == 1)
                    HacerFasePrincipalAutomatico(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar segfase");
            }
        }

        public segfase buscarSegfase(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FasesDAO.buscarSegfase(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar segfase");
            }
        }

        /// <summary>
        /// Gives the number of phase records of one case; crearSegfase relies on a result of 0 to
        /// detect the first phase.
        /// </summary>
        public int obtenerFasesContador(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FactoriaDAOs.FasesDAO.obtenerFasesContador(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar segfase");
            }
        }
        #endregion


        public DataTable obtenerFasesExpedientePredef(string instancia, int numEmpresa, int idexp)
        {
            try
            {
                return FactoriaDAOs.FasesDAO.obtenerFasesPrefExpediente(instancia, numEmpresa, idexp);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las fases pertenecientes a un expediente predefinido");
            }
        }

        /// <summary>
        /// Returns 0 without inserting when ExisteFasePrefExpediente, called with true, reports the
        /// link already exists; otherwise returns the value CrearFaseTipoExp gives for the insert.
        /// </summary>
        public int AnhadirFaseTipoExp(string instancia, int numEmpresa, FasesTipoExp fase)
        {
            try
            {
                if (!Modelo.Factorias.FactoriaDAOs.FasesDAO.ExisteFasePrefExpediente(instancia, numEmpresa, fase, true))
                    return FactoriaDAOs.FasesDAO.CrearFaseTipoExp(instancia, numEmpresa, fase);
                return 0;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al añadir una fase al expediente predefinido");
            }
        }

        public void EliminarFasePredefTipoExp(string instancia, int numEmpresa, FasesTipoExp fase)
        {
            try
            {
                // Passes the whole FasesTipoExp with false; EliminarFasesPredefTipoExp below
                // instead builds a filter holding only idexp and passes true.
                Modelo.Factorias.FactoriaDAOs.FasesDAO.EliminarFaseTipoExp(instancia, numEmpresa, fase, false);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar la fase del expediente predefinido");
            }
        }

        public void EliminarFasesPredefTipoExp(string instancia, int numEmpresa, int idexp)
        {
            try
            {
                FasesTipoExp fase = new FasesTipoExp();
                fase.idexp = idexp;
                Modelo.Factorias.FactoriaDAOs.FasesDAO.EliminarFaseTipoExp(instancia, numEmpresa, fase, true);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar la fase del expediente predefinido");
            }
        }

        /// <summary>
        /// Takes a list of (inumexp, iyear) pairs so one query can cover several cases; both the
        /// single-case and the multi-case public readers go through it and share its logging.
        /// </summary>
        private System.Data.DataTable hacerConsultaFasesDeExpedientes(string instancia, int numEmpresa, List<Tuple<int, int>> expedientes)
        {
            try
            {
                System.Data.DataTable returnValue =
                    Modelo.Factorias.FactoriaDAOs.FasesDAO.obtenerFasesExpediente(instancia, numEmpresa, expedientes);
                return returnValue;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las fases de un expediente");
            }
        }

        public System.Data.DataTable obtenerFasesExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Plain read: no time recalculation and no writes.
            return obtenerFasesExpediente(instancia, numEmpresa, inumexp, iyear, false, false);
        }
        /// <summary>
        /// With recalcularTiempos, each phase's stored tiemporeal is compared with the computed
        /// real time and, where they differ, both the returned row and the database are updated.
        /// </summary>
        public System.Data.DataTable obtenerFasesExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool recalcularTiempos, bool soloTimeReport = false)
        {
            System.Collections.Generic.Dictionary<int, int> dictTiemposReales = null;
            // Whenever recalcularTiempos is true this condition holds too, so dictTiemposReales is
            // never null inside the loop below.
            if (recalcularTiempos || soloTimeReport)
                dictTiemposReales = obtenerTiempoRealFasesExpediente(instancia, numEmpresa, inumexp, iyear, soloTimeReport);

            List<Tuple<int, int>> expedientes = new List<Tuple<int, int>>();
            expedientes.Add(new Tuple<int, int>(inumexp, iyear));
            System.Data.DataTable returnValue = hacerConsultaFasesDeExpedientes(instancia, numEmpresa, expedientes);

            if (recalcularTiempos)
            {
                foreach (System.Data.DataRow row in returnValue.Rows)
                {
                    int idFase = System.Convert.ToInt32(row["id"]);

                    // A null stored time counts as 0, and a phase missing from the computed map
                    // also counts as 0. Example: stored null with computed 90 sets the row to 90
                    // and saves 90; stored 30 with no map entry is overwritten with 0; stored null
                    // with no map entry is left alone.
                    int tiempoBD = (FactoriaConexionSqlServer.getNullableInt(row["tiemporeal"]) ?? 0);
                    int tiempoReal = 0;

                    if (dictTiemposReales.ContainsKey(idFase))
                        tiempoReal = dictTiemposReales[idFase];

                    if (tiempoBD != tiempoReal)
                    {
                        row["tiemporeal"] = tiempoReal;
                        // Each differing phase costs its own update call, made outside any
                        // try/catch here; rows that already match cause no writes.
                        actualizarTiempoFase(instancia, numEmpresa, idFase, tiempoReal);
                    }
                }
            }

            return returnValue;
        }

        public void actualizarTiempoFase(string instancia, int numEmpresa, int segfase, int tiempo)
        {
            Modelo.Factorias.FactoriaDAOs.FasesDAO.actualizarTiempoFase(instancia, numEmpresa, segfase, tiempo);
        }

        public System.Data.DataTable obtenerFasesExpedientes(string instancia, int numEmpresa, List<Tuple<int, int>> expedientes)
        {
            System.Data.DataTable returnValue = hacerConsultaFasesDeExpedientes(instancia, numEmpresa, expedientes);
            return returnValue;
        }

        /// <summary>
        /// The returned rows carry an id column, which eliminarSegfase reads to delete each
        /// activity.
        /// </summary>
        public System.Data.DataTable obtenerActuacionesFase(string instancia, int numEmpresa, int idSegfase)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FasesDAO.obtenerActuacionesFase(instancia, numEmpresa, idSegfase);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las actuaciones pertenecientes a una fase");
            }
        }

        // OBTENCIÓN DEL TIEMPO REAL
        public Dictionary<int, int> obtenerTiempoRealFasesExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool soloTimeReport = false)
        {
            try
            {
                // soloTimeReport is handed to the query unchanged.
                DataTable dtFasesTiempoReal = Modelo.Factorias.FactoriaDAOs.FasesDAO.obtenerTiempoRealFasesExpediente(instancia, numEmpresa, inumexp, iyear, soloTimeReport);
                Dictionary<int, int> returnValue = new Dictionary<int, int>();

                foreach (DataRow filaFase in dtFasesTiempoReal.Rows)
                {
                    // Maps phase id to its computed time, with a null time stored as 0.
                    // Dictionary.Add throws on a repeated id, so a query returning two rows for
                    // one phase ends in the generic error below.
                    returnValue.Add(System.Convert.ToInt32(filaFase["id"]), (FactoriaConexionSqlServer.getNullableInt(filaFase["tiempo"]) ?? 0));
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el tiempo real de las fases de un expediente");
            }
        }
        // /OBTENCIÓN DEL TIEMPO REAL 

        #region FASES PREDEFINIDAS
        public System.Collections.Generic.List<Entidades.fases> obtenerFasesPredefinidas(string instancia, int numEmpresa)
        {
            try
            {
                // Same query as ObtenerFasesPredefinidas below, but each row is mapped to a fases
                // entity through the DAO's row mapper.
                System.Data.DataTable data = FactoriaDAOs.FasesDAO.obtenerFasesPredefinidas(instancia, numEmpresa);
                System.Collections.Generic.List<Entidades.fases> returnValue = new System.Collections.Generic.List<Entidades.fases>();
                foreach (System.Data.DataRow aRow in data.Rows)
                {
                    returnValue.Add(FactoriaDAOs.FasesDAO.getFasesFromDataRow(aRow));
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las fases predefinidas");
            }
        }

        public System.Data.DataTable ObtenerFasesPredefinidas(string instancia, int numEmpresa)
        {
            try
            {
                // Returns the raw table, without mapping the rows to entities.
                return Modelo.Factorias.FactoriaDAOs.FasesDAO.obtenerFasesPredefinidas(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las fases predefinidas");
            }
        }

        #endregion
        public System.Collections.Generic.List<string> obtenerListaTiposFase(string instancia, bool forzarUpdate = false)
        {
            // Read from the configuration file for the phase-type list; forzarUpdate is passed to
            // the reader unchanged and, unlike the state list, an empty result is returned as it
            // is, with no defaults.
            return Configuracion.Parametr.obtenerContenidoFichero(instancia, Configuracion.Parametr.ObtenerNombreDeFichero(Configuracion.Parametr.TipoFicheroEnum.ListaTiposFase), forzarUpdate, false);
        }

        public System.Collections.Generic.List<string> obtenerListaEstadosFase(string instancia)
        {
            System.Collections.Generic.List<string> returnList = Configuracion.Parametr.obtenerContenidoFichero(instancia, Configuracion.Parametr.ObtenerNombreDeFichero(Configuracion.Parametr.TipoFicheroEnum.ListaEstadosFase), false, false);
            // An empty configured list falls back to the five built-in states.
            if (returnList.Count == 0)
                returnList = obtenerListaEstadosFasesPorDefecto();
            return returnList;
        }

        public static System.Collections.Generic.List<string> obtenerListaEstadosFasesPorDefecto()
        {
            System.Collections.Generic.List<string> returnList = new System.Collections.Generic.List<string>() { "No comenzado", "En Progreso", "Completado", "Esperando", "Aplazado" };
            return returnList;
        }

        public static void HacerFasePrincipalAutomatico(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Passing -1 lets HacerFasePrincipal choose the phase itself; it returns false only
            // when the case has no phase left.
            if (!HacerFasePrincipal(instancia, numEmpresa, inumexp, iyear, -1))
            {
                // Una fase no se puede principal del expediente, lo pasamos a NULL el idsegfase
                Factorias.Servicios.ServicioExpedientes.actualizaFasePrincipal(instancia, numEmpresa, inumexp, iyear, null);
            }
        }

        /// <summary>
        /// With id -1, the first row returned by obtenerFasesExpediente is chosen, so the choice
        /// follows that query's row order; with any other id that phase is used as given. The
        /// case-wide call with false comes before the single-phase update, so the chosen phase is
        /// the one flagged last.
        /// </summary>
        public static bool HacerFasePrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int id)
        {
            try
            {
                if (id == -1)
                {
                    // Goes through the shared service instance with no time recalculation, so this
                    // read causes no writes.
                    DataTable dtFasesDeEsteExpediente = Factorias.Servicios.ServicioFases.obtenerFasesExpediente(instancia, numEmpresa, inumexp, iyear);

                    if (dtFasesDeEsteExpediente.Rows.Count == 0)
                    {
                        return false;
                    }

                    id = System.Convert.ToInt32(dtFasesDeEsteExpediente.Rows[0]["id"]);
                }

                actualizarPrincipalFases(instancia, numEmpresa, inumexp, iyear, false);
                CambiarPrincipalFase(instancia, numEmpresa, id, true);
                return true;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al asignar el Fase principal del expediente");
            }
        }

        private static void CambiarPrincipalFase(string instancia, int numEmpresa, int nuevoidprincipal, bool fPrincipal)
        {
            // Works on the full record read back from the database, so only the principal field
            // changes before it is saved again.
            segfase vResultado = Factorias.Servicios.ServicioFases.buscarSegfase(instancia, numEmpresa, nuevoidprincipal);
            // Maps true to 1 and false to 0, the values the principal checks in this class compare
            // against.
            vResultado.principal = (short)(fPrincipal ? 1 : 0);
            Factorias.Servicios.ServicioFases.actualizarSegfase(instancia, numEmpresa, vResultado);
        }
    }
}
