/*
 * Service layer for "bonos", in two groups: predefined bono templates with their authorized
 * actuations, and bonos issued to clients with their users, recharges and balances. Most methods
 * forward their arguments unchanged to a single SQL Server DAO. On failure they log the error and
 * throw a new Exception with a fixed Spanish message. Real logic lives in three places. The
 * recharge-into-new-bono methods close the current bono, read what remains from a view, create a
 * replacement holding the summed amount, relink the user and advance the "NumBono" counter. The
 * consumption checks compare remaining balance against zero or against a prospective use. The
 * tab-visibility checks read flags from a config object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.BonosDao;
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;

namespace Modelo.Servicios.ServicioBonos
{
    /// <summary>
    /// The only field is the DAO reference, so all data lives in the database and any instance
    /// behaves the same. The recharge methods mix calls on this instance with calls on the instance
    /// exposed by Factorias.Servicios.ServicioBonos.
    /// </summary>
    public class ServicioBonos
    {
        /// <summary>
        /// Captured from the static BonosDaoSqlServer.BonosDAO member when the service is
        /// constructed; every DAO call in the class goes through this one reference.
        /// </summary>
        private BonosDaoSqlServer BonosDao = BonosDaoSqlServer.BonosDAO;

        #region Bonos predefinidos

        /// <summary>
        /// mostrarDescatalogados defaults to true and is forwarded as is; the DAO decides how it
        /// filters. The catch logs only e.Message, without a stack trace. It then throws a new
        /// Exception that has no inner exception, so callers see only the fixed text and never the
        /// original exception type.
        /// </summary>
        public DataTable obtenerBonosPredefinidos(string instancia, int numEmpresa, bool mostrarDescatalogados = true)
        {
            try
            {
                return BonosDao.obtenerBonosPredefinidos(instancia, numEmpresa, mostrarDescatalogados);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener bonos predefinidos");
            }
        }

        /// <summary>
        /// Runs the same query as obtenerBonosPredefinidos, then maps each DataRow through the
        /// DAO's cargarBonoPredefinido. The list keeps the table's row order, and an empty table
        /// gives an empty list, not null.
        /// </summary>
        public List<bonopredef> obtenerListaBonosPredefinidos(string instancia, int numEmpresa, bool mostrarDescatalogados = true)
        {
            try
            {
                DataTable DT_Bonos = BonosDao.obtenerBonosPredefinidos(instancia, numEmpresa, mostrarDescatalogados);
                List<bonopredef> L_Bonos = new List<bonopredef>();

                foreach (DataRow dr in DT_Bonos.Rows)
                {
                    // A mapping failure on any single row aborts the whole call; the partly filled
                    // list is dropped and only the generic error reaches the caller.
                    L_Bonos.Add(BonosDao.cargarBonoPredefinido(dr));
                }

                return L_Bonos;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener bonos predefinidos");
            }
        }

        /// <summary>
        /// Looks up a template by numeric id; the overload below looks it up by a reference string
        /// instead, and both surface the same error text.
        /// </summary>
        public bonopredef obtenerBonoPredefinido(string instancia, int numEmpresa, int id)
        {
            try
            {
                return BonosDao.obtenerBonoPredefinido(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener un bono predefinido");
            }
        }

        public bonopredef obtenerBonoPredefinido(string instancia, int numEmpresa, string referencia)
        {
            try
            {
                return BonosDao.obtenerBonoPredefinido(instancia, numEmpresa, referencia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener un bono predefinido");
            }
        }

        /// <summary>
        /// Returns the DAO's answer on whether this template id is assigned to a bono.
        /// eliminarBonoPredefinido does not run this check itself, so a caller that wants the two
        /// combined has to call both.
        /// </summary>
        public bool BonopredefinidoAsignado(string instancia, int numEmpresa, int id)
        {
            try
            {
                return BonosDao.BonopredefinidoAsignado(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un bono predefinido está asignado a un bono");
            }
        }

        public void eliminarBonoPredefinido(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                BonosDao.eliminarBonoPredefinido(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un bono predefinido");
            }
        }

        /// <summary>
        /// Returns the authorized actuations of a template as a DataTable keyed by the template id
        /// (idBono).
        /// </summary>
        public DataTable obtenerActuaAutorizadasBonoPredefinidos(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.obtenerActuaAutorizadasBonoPredefinidos(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las actuaciones autorizadas de un bono predefinido");
            }
        }

        /// <summary>
        /// Returns the int produced by the DAO. indice, orden and descripcion are passed through
        /// untouched, and a null unidades is forwarded as null rather than replaced by a number.
        /// </summary>
        public int guardarActuaAutorizadasBonoPredefinido(string instancia, int numEmpresa, int idBono, int indice, string orden, string descripcion, int? unidades = null)
        {
            try
            {
                return BonosDao.guardarActuaAutorizadasBonoPredefinido(instancia, numEmpresa, idBono, indice, orden, descripcion, unidades);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al guardar la actuación autorizada de un bono predefinido");
            }
        }

        /// <summary>
        /// Takes the id of a single authorized-actuation row, not the template id.
        /// </summary>
        public void eliminarActuaAutorizadaBonoPredefinido(string instancia, int numEmpresa, int id)
        {
            try
            {
                BonosDao.eliminarActuaAutorizadaBonoPredefinido(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar la actuación autorizada de un bono");
            }
        }

        /// <summary>
        /// unidades is nullable and a null is forwarded to the DAO unchanged.
        /// </summary>
        public void actualizarUnidadesActuaAutorizadaBonosPredefinidos(string instancia, int numEmpresa, int id, int? unidades)
        {
            try
            {
                BonosDao.actualizarUnidadesActuaAutorizadaBonosPredefinidos(instancia, numEmpresa, id, unidades);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar las unidades de la actuación autorizada de un bono predefinido");
            }
        }

        /// <summary>
        /// Returns whatever int the DAO computes for the template's sessions; this layer adds no
        /// arithmetic.
        /// </summary>
        public int actualizarSesionesBonosPredefinidos(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.actualizarSesionesBonosPredefinidos(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar las sesiones de un bono predefinido");
            }
        }

        public bool tieneUnidadesBonoPredefinidoAutorizados(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.tieneUnidadesBonoPredefinidoAutorizados(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un bono predefinido tiene unidades en las actuaciones autorizadas");
            }
        }

        /// <summary>
        /// From here on the catch blocks log e.ToString(), which includes the stack trace and inner
        /// exceptions, while the methods above log only e.Message.
        /// </summary>
        public int crearBonoPredefinido(string instancia, int numeroEmpresa, bonopredef bonopredef)
        {
            try
            {
                return BonosDao.crearBonoPredefinido(instancia, numeroEmpresa, bonopredef);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear un bono predefinido");
            }
        }

        public void actualizarBonoPredefinido(string instancia, int numEmpresa, bonopredef bonopredef)
        {
            try
            {
                BonosDao.actualizarBonoPredefinido(instancia, numEmpresa, bonopredef);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar un bono predefinido");
            }
        }

        /// <summary>
        /// Works on a client bono (bonos) even though it sits in the predefined region. The three
        /// Crear*Recarga* methods call it through the factory to save the Cerrado state of the bono
        /// being replaced.
        /// </summary>
        public void actualizarBonos(string instancia, int numEmpresa, bonos Bonos)
        {
            try
            {
                BonosDao.actualizarBonos(instancia, numEmpresa, Bonos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar un Bono de cliente");
            }
        }

        #endregion

        #region Bonos de cliente

        /// <summary>
        /// The returned int becomes the new bono's id; the recharge methods write it back onto the
        /// entity right after creation.
        /// </summary>
        public int crearBonoCliente(string instancia, int numeroEmpresa, bonos bono)
        {
            try
            {
                return BonosDao.crearBonoCliente(instancia, numeroEmpresa, bono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear un bono de cliente");
            }
        }

        /// <summary>
        /// Returns the bonos entity for an id; bonoConsumido and bonoSeraConsumido read its
        /// TipoBono to pick which balance to check.
        /// </summary>
        public bonos buscarBonoCliente(string instancia, int numeroEmpresa, int idBono)
        {
            try
            {
                return BonosDao.buscarBonoCliente(instancia, numeroEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar un bono de cliente");
            }
        }

        /// <summary>
        /// Devuelve un DataTable de los bonos de un cliente, la lista de estados puede ser =con, =n, null (obtiene todos)
        /// </summary>
        /// <param name="instancia">Esquema</param>
        /// <param name="numEmpresa">Numero de empresa</param>
        /// <param name="icodcli">ICODCLI</param>
        /// <param name="excluirestados">Excluir estados</param>
        public DataTable obtenerBonosCliente(string instancia, int numEmpresa, int icodcli, string[] excluirestados = null, bool mostrarDescatalogados = true)
        {
            try
            {
                return BonosDao.obtenerBonosCliente(instancia, numEmpresa, icodcli, excluirestados, mostrarDescatalogados);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los bonos de un cliente");
            }
        }

        /// <summary>
        /// Unlike buscarBonoCliente, which returns the entity, this overload returns the same bono
        /// as a DataTable.
        /// </summary>
        public DataTable ObtenerBonoCliente(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.ObtenerBonoCliente(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el bono.");
            }
        }

        /// <summary>
        /// Returns the decimal balance the DAO computes for the bono.
        /// </summary>
        public decimal buscarSaldoRestante(string instancia, int numeroEmpresa, int idBono)
        {
            try
            {
                return BonosDao.buscarSaldoRestante(instancia, numeroEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el saldo de un bono");
            }
        }

        /// <summary>
        /// With recargarBonoNuevo false the DAO adds sesiones to the existing bono in place. With
        /// true, CrearBonoRecargaSesiones closes the bono and issues a new one holding the summed
        /// sessions. Errors from that inner method are already logged and wrapped, so they get
        /// logged and wrapped a second time here.
        /// </summary>
        public void recargarSesiones(string instancia, int numeroEmpresa, bonos bono, int sesiones, bool recargarBonoNuevo = false)
        {
            try
            {
                if (recargarBonoNuevo)
                {
                    CrearBonoRecargaSesiones(instancia, numeroEmpresa, bono, sesiones);
                }
                else
                    BonosDao.recargarSesiones(instancia, numeroEmpresa, bono, sesiones);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recargar las sesiones del bono");
            }
        }

        /// <summary>
        /// Same branching as recargarSesiones, but for a monetary amount; the new-bono path goes to
        /// CrearBonoRecargaSaldo.
        /// </summary>
        public void recargarSaldo(string instancia, int numeroEmpresa, bonos bono, decimal saldo, bool recargarBonoNuevo = false)
        {
            try
            {
                if (recargarBonoNuevo)
                {
                    CrearBonoRecargaSaldo(instancia, numeroEmpresa, bono, saldo);
                }
                else
                    BonosDao.recargarSaldo(instancia, numeroEmpresa, bono, saldo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recargar el saldo del bono");
            }
        }

        /// <summary>
        /// Same branching for time; the new-bono path goes to CrearBonoRecargaTiempo, which adds
        /// tiempo to the time still available.
        /// </summary>
        public void recargarTiempo(string instancia, int numeroEmpresa, bonos bono, int tiempo, bool recargarBonoNuevo = false)
        {
            try
            {
                if (recargarBonoNuevo)
                {
                    CrearBonoRecargaTiempo(instancia, numeroEmpresa, bono, tiempo);
                }
                else
                    BonosDao.recargarTiempo(instancia, numeroEmpresa, bono, tiempo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recargar el tiempo del bono");
            }
        }

        /// <summary>
        /// Takes the whole bono entity, while the three lookups below take a plain id and return
        /// the last recharged time, sessions or money.
        /// </summary>
        public int buscarIdUltimaRecarga(string instancia, int numeroEmpresa, bonos bono)
        {
            try
            {
                return BonosDao.buscarIdUltimaRecarga(instancia, numeroEmpresa, bono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la ultima recarga del bono");
            }
        }

        public int buscarUltimaRecargaTiempo(string instancia, int numeroEmpresa, int id)
        {
            try
            {
                return BonosDao.buscarUltimaRecargaTiempo(instancia, numeroEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la recarga del bono");
            }
        }

        public int buscarUltimaRecargaSesiones(string instancia, int numeroEmpresa, int id)
        {
            try
            {
                return BonosDao.buscarUltimaRecargaSesiones(instancia, numeroEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la recarga del bono");
            }
        }

        public decimal buscarUltimaRecargaMonetaria(string instancia, int numeroEmpresa, int id)
        {
            try
            {
                return BonosDao.buscarUltimaRecargaMonetaria(instancia, numeroEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la recarga del bono");
            }
        }

        /// <summary>
        /// The Crear*Recarga* methods read row 0 of this table, using the columns TiempoDisponible,
        /// ImporteDisponible and SesionesDisponibles.
        /// </summary>
        public DataTable obtenerBonoDesdeVista(string instancia, int numEmpresa, int idbono)
        {
            try
            {
                return BonosDao.obtenerBonoDesdeVista(instancia, numEmpresa, idbono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la vista del bono");
            }
        }

        /// <summary>
        /// comision is optional and a null is forwarded to the DAO. The returned int comes straight
        /// from the DAO.
        /// </summary>
        public int altaUsuarioBono(string instancia, int numEmpresa, int idBono, int iCodUsu, decimal? comision = null)
        {
            try
            {
                return BonosDao.altaUsuarioBono(instancia, numEmpresa, idBono, iCodUsu, comision);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la vista del bono");
            }
        }

        /// <summary>
        /// Keyed by bono id and removes every user link of that bono; bajaUsuarioBono below takes
        /// the id of a single link instead.
        /// </summary>
        public void bajaUsuariosBono(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                BonosDao.bajaUsuariosBono(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar todos los usuarios del bono");
            }
        }

        public void bajaUsuarioBono(string instancia, int numEmpresa, int id)
        {
            try
            {
                BonosDao.bajaUsuarioBono(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar el usuario del bono");
            }
        }

        /// <summary>
        /// Returns one int per bono. The recharge methods treat a value above zero as a user code
        /// to carry over and zero or less as "no user".
        /// </summary>
        public int obtenerUsuarioBono(string instancia, int numEmpresa, int idbono)
        {
            try
            {
                return BonosDao.obtenerUsuarioBono(instancia, numEmpresa, idbono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el usuario del bono");
            }
        }

        public DataTable obtenerUsuariosBono(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.obtenerUsuariosBono(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los usuarios del bono");
            }
        }

        /// <summary>
        /// Despite its name, this recharges the existing bono in place through the DAO, exactly
        /// like recargarSesiones with recargarBonoNuevo false. It does not call
        /// CrearBonoRecargaSesiones.
        /// </summary>
        public void crearBonoRecargaSesiones(string instancia, int numeroEmpresa, bonos bono, int sesiones)
        {
            try
            {
                BonosDao.recargarSesiones(instancia, numeroEmpresa, bono, sesiones);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recargar las sesiones del bono");
            }
        }

        /// <summary>
        /// Forwards to the DAO's in-place money recharge, the same call recargarSaldo makes when
        /// recargarBonoNuevo is false.
        /// </summary>
        public void crearBonoRecargaSaldo(string instancia, int numeroEmpresa, bonos bono, decimal saldo)
        {
            try
            {
                BonosDao.recargarSaldo(instancia, numeroEmpresa, bono, saldo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al recargar el saldo del bono");
            }
        }

        /// <summary>
        /// Order matters here. Read the counter, close and save the old bono, read its remaining
        /// time, read its user, create the new bono, link the user, then store the counter. The
        /// whole sequence runs as separate calls, so a failure midway leaves the earlier steps
        /// applied.
        /// </summary>
        public void CrearBonoRecargaTiempo(string instancia, int numeroEmpresa, bonos bono, int tiempo)
        {
            try
            {
                // The counter value read here becomes the new bono's NumBono. It is written back
                // only at the end, so if any step in between throws, the stored counter stays at
                // this value.
                int numBono = Factorias.Servicios.ServicioConfigContadores.ObtenerContadorConfigContadores(instancia, numeroEmpresa, "NumBono");
                // Cerramos el bono que queremos recargar
                bono.estado = "Cerrado";
                // Goes through the factory's ServicioBonos instance; the state is saved before the
                // new bono exists.
                Factorias.Servicios.ServicioBonos.actualizarBonos(instancia, numeroEmpresa, bono);

                // Read after the old bono was saved as Cerrado. If the view returns no rows,
                // Rows[0] throws and the caller gets the generic error, while the old bono stays
                // closed.
                DataTable DT_Bono = obtenerBonoDesdeVista(instancia, numeroEmpresa, bono.id);
                bonos Bono = new bonos();
                // This assignment makes Bono refer to the same object as bono and drops the
                // freshly constructed one. Every field set below therefore also changes the object
                // the caller passed in.
                Bono = bono;
                // A null TiempoDisponible becomes 0 through GetValueOrDefault, so the new bono
                // then holds only the recharged time.
                int duracionDisponible = FactoriaConexionSqlServer.getNullableInt(DT_Bono.Rows[0]["TiempoDisponible"]).GetValueOrDefault();
                // Example: tiempo 60 with TiempoDisponible 30 gives duracion 90, while
                // duracionRecarga below keeps just the 60 added.
                int duracion = tiempo + duracionDisponible;
                Bono.duracion = duracion;
                // Must run before Bono.id is reassigned. Bono and bono share one object, so after
                // that line bono.id would already be the new id.
                int icodcli = Factorias.Servicios.ServicioBonos.obtenerUsuarioBono(instancia, numeroEmpresa, bono.id);
                // Creamos el bono con duracion recargada
                Bono.estado = "Abierto";
                Bono.NumBono = numBono;
                Bono.duracionRecarga = tiempo;
                // DateTime.Today is the current date at midnight, so FechaAlta carries no time of
                // day.
                Bono.FechaAlta = DateTime.Today;
                // The id returned for the created row replaces the old id on the shared object, so
                // after this line the caller's bono describes the new bono.
                Bono.id = crearBonoCliente(instancia, numeroEmpresa, Bono);
                // Cambiamos los posibles usuarios del bono
                if (icodcli > 0)
                    Factorias.Servicios.ServicioBonos.altaUsuarioBono(instancia, numeroEmpresa, Bono.id, icodcli);

                // Example: if the counter read 120, the new bono got NumBono 120 and 121 is stored
                // for the next one.
                numBono++;
                Factorias.Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(instancia, numeroEmpresa, "NumBono", numBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el bono de la recarga de tiempo");
            }
        }

        /// <summary>
        /// Same flow as CrearBonoRecargaTiempo, but it sums money into saldo instead of time into
        /// duracion, and closes and replaces the bono the same way.
        /// </summary>
        public void CrearBonoRecargaSaldo(string instancia, int numeroEmpresa, bonos bono, decimal saldo)
        {
            try
            {
                int numBono = Factorias.Servicios.ServicioConfigContadores.ObtenerContadorConfigContadores(instancia, numeroEmpresa, "NumBono");
                // Cerramos el bono que queremos recargar
                bono.estado = "Cerrado";
                Factorias.Servicios.ServicioBonos.actualizarBonos(instancia, numeroEmpresa, bono);

                // Row 0 must exist; an empty result aborts after the old bono was already closed.
                DataTable DT_Bono = obtenerBonoDesdeVista(instancia, numeroEmpresa, bono.id);
                bonos Bono = new bonos();
                Bono = bono;
                // A null ImporteDisponible counts as 0m, so the new balance is then just the
                // amount recharged.
                decimal saldoDisponible = FactoriaConexionSqlServer.getNullableDecimal(DT_Bono.Rows[0]["ImporteDisponible"]).GetValueOrDefault();
                // Example: saldo 20 with ImporteDisponible 5.50 gives a new bono with saldo 25.50.
                decimal saldoBono = saldo + saldoDisponible;
                Bono.saldo = saldoBono;
                // Read while bono.id still holds the old id, because Bono is the same object and
                // its id changes at creation.
                int icodcli = Factorias.Servicios.ServicioBonos.obtenerUsuarioBono(instancia, numeroEmpresa, bono.id);
                // Creamos el bono con saldo recargado
                Bono.estado = "Abierto";
                Bono.NumBono = numBono;
                // The recharge records only the amount added, not the combined balance.
                Bono.saldoRecarga = saldo;
                Bono.FechaAlta = DateTime.Today;
                // After this the caller's bono object carries the new id, the Abierto state and
                // the summed saldo.
                Bono.id = crearBonoCliente(instancia, numeroEmpresa, Bono);
                // Cambiamos los posibles usuarios del bono
                if (icodcli > 0)
                    Factorias.Servicios.ServicioBonos.altaUsuarioBono(instancia, numeroEmpresa, Bono.id, icodcli);

                // Advances the shared "NumBono" counter by one only after the new bono and its
                // user link were saved.
                numBono++;
                Factorias.Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(instancia, numeroEmpresa, "NumBono", numBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el bono de la recarga de tiempo");
            }
        }

        /// <summary>
        /// Same flow as the other two Crear*Recarga* methods, but for sessions: it sums into
        /// unidades and records the added sessions in unidadesRecarga.
        /// </summary>
        public void CrearBonoRecargaSesiones(string instancia, int numeroEmpresa, bonos bono, int sesiones)
        {
            try
            {
                int numBono = Factorias.Servicios.ServicioConfigContadores.ObtenerContadorConfigContadores(instancia, numeroEmpresa, "NumBono");
                // Cerramos el bono que queremos recargar
                bono.estado = "Cerrado";
                Factorias.Servicios.ServicioBonos.actualizarBonos(instancia, numeroEmpresa, bono);

                DataTable DT_Bono = obtenerBonoDesdeVista(instancia, numeroEmpresa, bono.id);
                bonos Bono = new bonos();
                Bono = bono;
                // A null SesionesDisponibles becomes 0, so with nothing left the new bono holds
                // exactly the sessions recharged.
                int unidadesDisponibles = FactoriaConexionSqlServer.getNullableInt(DT_Bono.Rows[0]["SesionesDisponibles"]).GetValueOrDefault();
                // Example: sesiones 5 with SesionesDisponibles 3 gives a new bono with unidades 8.
                int unidades = sesiones + unidadesDisponibles;
                Bono.unidades = unidades;
                // Has to precede the reassignment of Bono.id, since bono and Bono are one object.
                int icodcli = Factorias.Servicios.ServicioBonos.obtenerUsuarioBono(instancia, numeroEmpresa, bono.id);
                // Creamos el bono con sesiones recargadas
                Bono.estado = "Abierto";
                Bono.NumBono = numBono;
                // The recharge records only the sessions added.
                Bono.unidadesRecarga = sesiones;
                Bono.FechaAlta = DateTime.Today;
                Bono.id = crearBonoCliente(instancia, numeroEmpresa, Bono);
                // Only a positive user code is linked; with 0 or less the new bono is created
                // without a user.
                if (icodcli > 0)
                    Factorias.Servicios.ServicioBonos.altaUsuarioBono(instancia, numeroEmpresa, Bono.id, icodcli);

                numBono++;
                // Stores the counter one past the number just used, after all other writes
                // succeeded.
                Factorias.Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(instancia, numeroEmpresa, "NumBono", numBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el bono de la recarga de tiempo");
            }
        }

        public void eliminarBono(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                BonosDao.eliminarBono(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un bono");
            }
        }

        /// <summary>
        /// Both flags must be true. Example: VerSistemaBonos true but VerPestanaBonos_Paciente
        /// false gives false for a Paciente.
        /// </summary>
        public bool BonosActivadosTipoCliente(ServicioClientes.ServicioClientes.tipoCliente tipo, config configuracion)
        {
            return configuracion.VerSistemaBonos && obtenerVisibilidadTabBono(tipo, configuracion);
        }

        /// <summary>
        /// Each client type reads its own config flag, and any type not listed falls into default
        /// and returns false.
        /// </summary>
        public bool obtenerVisibilidadTabBono(ServicioClientes.ServicioClientes.tipoCliente tipo, config configuracion)
        {
            switch (tipo)
            {
                case ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    return configuracion.VerPestanaBonos_Cliente;
                case ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return configuracion.VerPestanaBonos_Paciente;
                case ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return configuracion.VerPestanaBonos_Alumno;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ActualizarEstadoBono takes these values. The recharge methods write the strings
        /// "Cerrado" and "Abierto", which match the names of members 1 and 0.
        /// </summary>
        public enum EstadoBono
        {
            Abierto = 0,
            Cerrado = 1,
            Presupuestado = 2,
            Caducado = 3,
            Borrador = 4,
            Iniciado = 5,
            Editable = 6,
            Completado = 7,
            Cobrado = 8
        };

        /// <summary>
        /// ConSesiones and SESIONES share value 0 with Sesiones, and MONETARIO and TIEMPO mirror 1
        /// and 2. A TipoBono compared as int therefore matches whichever alias was used to produce
        /// it.
        /// </summary>
        public enum TipoBono
        {
            Sesiones = 0,
            Monetario = 1,
            Tiempo = 2,
            ConSesiones = Sesiones,
            SESIONES = Sesiones,
            MONETARIO = Monetario,
            TIEMPO = Tiempo
        };

        /// <summary>
        /// The three disponible lookups return the remaining sessions, money and time;
        /// bonoConsumido and bonoSeraConsumido compare them against zero.
        /// </summary>
        public int obtenerSesionesDisponibles(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.obtenerSesionesDisponibles(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las sesiones disponibles de un bono");
            }
        }

        public decimal obtenerImporteDisponible(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.obtenerImporteDisponible(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener importe disponible de un bono");
            }
        }

        public int obtenerTiempoDisponible(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.obtenerTiempoDisponible(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el tiempo disponible de un bono");
            }
        }

        /// <summary>
        /// Not wrapped in try. Errors reach the caller already wrapped by buscarBonoCliente or the
        /// disponible lookups. Because &amp;&amp; short-circuits, only the balance matching the
        /// bono's own type is queried. Example: a Monetario bono with 0.00 available returns true.
        /// A TipoBono outside 0 to 2 skips every check and returns false.
        /// </summary>
        public bool bonoConsumido(string instancia, int numEmpresa, int idBono)
        {
            bonos B_bono = Factorias.Servicios.ServicioBonos.buscarBonoCliente(instancia, numEmpresa, idBono);

            if (B_bono.TipoBono == (int)TipoBono.Sesiones && obtenerSesionesDisponibles(instancia, numEmpresa, B_bono.id) <= 0)
                return true;

            if (B_bono.TipoBono == (int)TipoBono.Monetario && obtenerImporteDisponible(instancia, numEmpresa, B_bono.id) <= 0)
                return true;

            if (B_bono.TipoBono == (int)TipoBono.Tiempo && obtenerTiempoDisponible(instancia, numEmpresa, B_bono.id) <= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Like bonoConsumido, but first subtracts the use about to happen. A result of zero counts
        /// as consumed. Example: 1 session left with sesiones 1 gives 0, so true; 30 minutes left
        /// with tiempo 45 gives -15, so true.
        /// </summary>
        public bool bonoSeraConsumido(string instancia, int numEmpresa, int idBono, decimal? precio, int? tiempo, int sesiones = 1)
        {
            bonos B_bono = Factorias.Servicios.ServicioBonos.buscarBonoCliente(instancia, numEmpresa, idBono);

            if (B_bono.TipoBono == (int)TipoBono.Sesiones && obtenerSesionesDisponibles(instancia, numEmpresa, B_bono.id) - sesiones <= 0)
                return true;

            // A null precio counts as zero, so the check then only reports a bono whose balance is
            // already at or below zero.
            if (B_bono.TipoBono == (int)TipoBono.Monetario && obtenerImporteDisponible(instancia, numEmpresa, B_bono.id) - (precio ?? 0) <= 0)
                return true;

            // A null tiempo counts as zero, mirroring the money case above.
            if (B_bono.TipoBono == (int)TipoBono.Tiempo && obtenerTiempoDisponible(instancia, numEmpresa, B_bono.id) - (tiempo ?? 0) <= 0)
                return true;

            return false;
        }

        public DataTable obtenerRecargas(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.obtenerRecargas(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las recargas de un bono");
            }
        }

        /// <summary>
        /// Returns the int computed by the DAO for the client bono, the counterpart of
        /// actualizarSesionesBonosPredefinidos for templates.
        /// </summary>
        public int actualizarSesiones(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.actualizarSesiones(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar las sesiones de un bono");
            }
        }

        /// <summary>
        /// Links an existing actuation to a bono. It loads the record by client, date and line,
        /// sets idbono and saves it back. A null record would fail at the assignment and reach the
        /// caller as the generic error.
        /// </summary>
        public void aplicarBonoCliente(string instancia, int numEmpresa, int idBono, int icodcli, int linea, DateTime dfechaact)
        {
            try
            {
                segcli s = Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, true, false);
                s.idbono = idBono;
                Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, s);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al aplicar un bono.");
            }
        }

        /// <summary>
        /// comision is optional and a null is forwarded. The error text refers to the commission of
        /// the bono's users.
        /// </summary>
        public void actualizarComision(string instancia, int numEmpresa, int idBono, decimal? comision = null)
        {
            try
            {
                BonosDao.actualizarComision(instancia, numEmpresa, idBono, comision);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la comisión de los usuarios del bono");
            }
        }

        public bool BonoConPrevcobros(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.BonoConPrevcobros(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un bono tiene previsiones de cobro asociadas");
            }
        }

        /// <summary>
        /// Returns the decimal total the DAO computes; BonoConPrevcobros above only answers whether
        /// any such entries exist.
        /// </summary>
        public decimal BonoGetTotalPrevcobros(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.BonoGetTotalPrevcobros(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el total de las previsiones de cobro asociadas");
            }
        }

        /// <summary>
        /// Passes the enum itself to the DAO, unlike the recharge methods, which set the estado
        /// string on the entity.
        /// </summary>
        public void ActualizarEstadoBono(string instancia, int numEmpresa, int idBono, EstadoBono estado)
        {
            try
            {
                BonosDao.ActualizarEstadoBono(instancia, numEmpresa, idBono, estado);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el estado del bono");
            }
        }

        /// <summary>
        /// Client-bono counterparts of the template actuation methods;
        /// guardarActuacionesAutorizadas takes a codigo instead of indice, orden and descripcion.
        /// </summary>
        public DataTable obtenerActuacionesAutorizadas(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.obtenerActuacionesAutorizadas(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las actuaciones autorizadas de un bono");
            }
        }

        public int guardarActuacionesAutorizadas(string instancia, int numEmpresa, int idBono, int codigo, int? unidades = null)
        {
            try
            {
                return BonosDao.guardarActuacionesAutorizadas(instancia, numEmpresa, idBono, codigo, unidades);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al guardar la actuación autorizada de un bono");
            }
        }

        /// <summary>
        /// Takes the id of one authorized-actuation row; eliminarActuacionesAutorizada below takes
        /// idBono and removes the bono's whole set.
        /// </summary>
        public void eliminarActuacionAutorizada(string instancia, int numEmpresa, int id)
        {
            try
            {
                BonosDao.eliminarActuacionAutorizada(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar la actuación autorizada de un bono");
            }
        }

        public void eliminarActuacionesAutorizada(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                BonosDao.eliminarActuacionesAutorizada(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar las actuaciones autorizadas de un bono");
            }
        }

        /// <summary>
        /// A null unidades is forwarded as null to the DAO.
        /// </summary>
        public void actualizarUnidadesActuacionAutorizada(string instancia, int numEmpresa, int id, int? unidades)
        {
            try
            {
                BonosDao.actualizarUnidadesActuacionAutorizada(instancia, numEmpresa, id, unidades);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar las unidades de la actuación autorizada de un bono");
            }
        }

        /// <summary>
        /// tieneBonosAutorizados asks whether the bono has authorized actuations, and
        /// tieneUnidadesBonosAutorizados whether those actuations carry units; both return the
        /// DAO's answer unchanged.
        /// </summary>
        public bool tieneBonosAutorizados(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.tieneBonosAutorizados(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un bono tiene actuaciones autorizadas");
            }
        }

        public bool tieneUnidadesBonosAutorizados(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                return BonosDao.tieneUnidadesBonosAutorizados(instancia, numEmpresa, idBono);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si un bono tiene unidades en las actuaciones autorizadas");
            }
        }
        #endregion
    }
}
