using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.PreviExpXDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioFacturacion
{
    /// <summary>
    /// Billing service for case files. It wraps DAO calls with logging, keeps the previa totals on
    /// the file in step with new entries, and recalculates pending balances.
    /// </summary>
    public partial class ServicioFacturacion
    {
        // Metodos que usan Servicio Facturacion
        #region CobroParcialOporcli
        /// <summary>Permite actualizar un CobroParcialOporcli existente</summary>
        /// <param name="cobroParcialOporcli">Entidad de CobroParcialOporcli a actualizar</param>
        /// <exception cref="Exception">Si se produce un error</exception>
        public void actualizarCobroparcialoporcli(string instancia, int numEmpresa, cobroParcialOporcli cobroParcialOporcli)
        {
            // The full exception goes to the log and the caller gets a new Exception with a fixed
            // message. The original is not attached as inner exception, so details are only in the
            // log.
            try
            {
                FactoriaDAOs.CobroParcialOporcliDao.actualizarCobroparcialoporcli(instancia, numEmpresa, cobroParcialOporcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cobroParcialOporcli");
            }
        }
        /// <summary>Permite eliminar un CobroParcialOporcli existente</summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="id">Id del CobroParcialOporcli a eliminar</param>
        /// <exception cref="Exception">Si se produce un error</exception>
        public void eliminarCobroparcialoporcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.CobroParcialOporcliDao.eliminarCobroparcialoporcli(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cobroParcialOporcli");
            }
        }
        /// <summary>Busca un CobroParcialOporcli existente</summary>
        /// <param name="id">Id del CobroParcialOporcli a buscar</param>
        /// <exception cref="Exception">Si se produce un error</exception>
        public cobroParcialOporcli buscarCobroparcialoporcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.CobroParcialOporcliDao.buscarCobroparcialoporcli(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cobroParcialOporcli");
            }
        }
        #endregion
        #region Previas de Expediente
        #region PAU PreviasExpediente
        /// <summary>Permite añadir una previa Normal a un expediente</summary>
        /// <param name="configuracion">Configuracion para desglose de facturación a extraer</param>
        /// <param name="previexp">Entidad de PreviaExp a añadir</param>
        /// <returns>Id de la Previa SQL</returns>
        /// <exception cref="Exception">Si se produce un error</exception>
        public int anhadirPreviaAExpediente(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear, previexp previexp)
        {
            // The entry is inserted first. If updating the file afterwards fails, the error is
            // logged and rethrown, so the row can exist while the file totals stay unchanged.
            int Idprevia = previasDao.CrearPrevia(instancia, numEmpresa, inumexp, iyear, previexp);
            // The automatic action is recorded with the entry's user before any totals are
            // touched. It stays recorded even if the later steps fail.
            Auxiliar.HistorialCampos.ActuaciAutomaticaAux ActuacAutomatica = new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, configuracion, previexp.subusu, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.Previas);
            // The flag is true only when the incoming amount is above zero. A null amount counts
            // as zero.
            ActuacAutomatica.CrearActuacionAutomatica(previexp.inumexp, previexp.iyear, (previexp.fentradaseuro ?? 0) > 0, null);
            try
            {
                expedien expediente = expedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                // GESTION DEL TOTAL PREVIAS 
                expediente.totprevias = (expediente.totprevias ?? 0) + (previexp.fentradaseuro ?? 0) - (previexp.fsalidaseuro ?? 0);
                // GESTION DE TOTAL PREVIAS PENDIENTE DE APLICAR
                expediente.TotEntPrevias = (expediente.TotEntPrevias ?? 0) + (previexp.fentradaseuro ?? 0);
                // Incoming and outgoing amounts are also kept as separate running sums. With the
                // same amounts, TotEntPrevias grows by 50 and TotSalPrevias by 20.
                expediente.TotSalPrevias = (expediente.TotSalPrevias ?? 0) + (previexp.fsalidaseuro ?? 0);

                // The file is saved with its new totals before the pending balance is recalculated
                // for this table.
                expedientesDao.Update(instancia, numEmpresa, expediente);
                // ACTUALIZAR SALDO DE PREVIAS DEL EXPEDIENTE (SOLO PENDIENTE DE APLICAR)
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarSaldoPreviasExp(instancia, numEmpresa, inumexp, iyear, "previexp");
            }
            catch (InstanceNotFoundException e)
            {
                // A missing file is logged and rethrown like any other error.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return Idprevia;
        }
        /// <summary>Permite añadir una previa1 a un expediente</summary>
        /// <param name="configuracion">Configuracion para desglose de facturación a extraer</param>
        /// <param name="previexp1">Entidad de PreviaExp a añadir</param>
        /// <returns>Id de la Previa SQL-</returns>
        /// <exception cref="Exception">Si se produce un error</exception>
        public int anhadirPrevia1AExpediente(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear, previexp1 previexp1)
        {
            int Idprevia1 = previasDao.CrearPrevia1(instancia, numEmpresa, inumexp, iyear, previexp1);
            Auxiliar.HistorialCampos.ActuaciAutomaticaAux ActuacAutomatica = new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, configuracion, previexp1.subusu, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.Previas);
            ActuacAutomatica.CrearActuacionAutomatica(previexp1.inumexp, previexp1.iyear, (previexp1.fentradaseuro ?? 0) > 0, null);
            try
            {
                expedien expediente = expedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                //GESTION DEL TOTAL PREVIAS 
                expediente.totprevias1 = (expediente.totprevias1 ?? 0) + (previexp1.fentradaseuro ?? 0) - (previexp1.fsalidaseuro ?? 0);
                //GESTION DE TOTAL PREVIAS PENDIENTE DE APLICAR
                expediente.TotEntPrevias1 = (expediente.TotEntPrevias1 ?? 0) + (previexp1.fentradaseuro ?? 0);
                expediente.TotSalPrevias1 = (expediente.TotSalPrevias1 ?? 0) + (previexp1.fsalidaseuro ?? 0);

                expedientesDao.Update(instancia, numEmpresa, expediente);
                // ACTUALIZAR SALDO DE PREVIAS DEL EXPEDIENTE (SOLO PENDIENTE DE APLICAR)
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarSaldoPreviasExp(instancia, numEmpresa, inumexp, iyear, "previexp1");
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return Idprevia1;
        }
        /// <summary>Permite añadir una previa2 a un expediente</summary>
        /// <param name="configuracion">Configuracion para desglose de facturación a extraer</param>
        /// <param name="previexp2">Entidad de PreviaExp a añadir</param>
        /// <returns>Id de la Previa SQL</returns>
        /// <exception cref="Exception">Si se produce un error</exception>
        public int anhadirPrevia2AExpediente(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear, previexp2 previexp2)
        {
            int Idprevia2 = previasDao.CrearPrevia2(instancia, numEmpresa, inumexp, iyear, previexp2);
            Auxiliar.HistorialCampos.ActuaciAutomaticaAux ActuacAutomatica = new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, configuracion, previexp2.subusu, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.Previas);
            ActuacAutomatica.CrearActuacionAutomatica(previexp2.inumexp, previexp2.iyear, (previexp2.fentradaseuro ?? 0) > 0, null);
            try
            {
                expedien expediente = expedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                //GESTION DEL TOTAL PREVIAS 
                expediente.totcapitalprev2 = (expediente.totcapitalprev2 ?? 0) + ((previexp2.fsalidaseuro ?? 0));
                expediente.totpagosprev2 = (expediente.totpagosprev2 ?? 0) + ((previexp2.fentradaseuro ?? 0));
                // Total previa2 is recomputed from the running totals rather than incremented, so
                // it always equals capital plus interest minus payments. For example, capital 1000
                // with an outgoing amount of 200 becomes 1200, payments 300 with an incoming
                // amount of 100 become 400, and interest 50 gives 1200 + 50 - 400 = 850. It must
                // come after both running totals are updated.
                expediente.totprevias2 = (expediente.totcapitalprev2 ?? 0) + (expediente.interesprev2 ?? 0) - (expediente.totpagosprev2 ?? 0);
                //GESTION DE TOTAL PREVIAS PENDIENTE DE APLICAR
                expediente.TotEntPrevias2 = (expediente.TotEntPrevias2 ?? 0) + (previexp2.fentradaseuro ?? 0);
                expediente.TotSalPrevias2 = (expediente.TotSalPrevias2 ?? 0) + (previexp2.fsalidaseuro ?? 0);

                expedientesDao.Update(instancia, numEmpresa, expediente);
                // ACTUALIZAR SALDO DE PREVIAS DEL EXPEDIENTE (SOLO PENDIENTE DE APLICAR)
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarSaldoPreviasExp(instancia, numEmpresa, inumexp, iyear, "previexp2");
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return Idprevia2;
        }
        /// <summary>Permite añadir una previa3(CostasAbogado) a un expediente</summary>
        /// <param name="configuracion">Configuracion para desglose de facturación a extraer</param>
        /// <param name="previexp3">Entidad de PreviaExp a añadir</param>
        /// <returns>Id de la Previa SQL</returns>
        /// <exception cref="Exception">Si se produce un error</exception>
        public int anhadirPrevia3AExpediente(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear, previexp3 previexp3)
        {
            int Idprevia3 = previasDao.CrearPrevia3(instancia, numEmpresa, inumexp, iyear, previexp3);
            Auxiliar.HistorialCampos.ActuaciAutomaticaAux ActuacAutomatica = new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, configuracion, previexp3.subusu, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.Previas);
            ActuacAutomatica.CrearActuacionAutomatica(previexp3.inumexp, previexp3.iyear, (previexp3.fentradaseuro ?? 0) > 0, null);
            try
            {
                // Previa3 changes no totals on the file; only the pending balance for its table is
                // recalculated.
                expedien expediente = expedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // ACTUALIZAR SALDO DE PREVIAS DEL EXPEDIENTE (SOLO PENDIENTE DE APLICAR)
                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarSaldoPreviasExp(instancia, numEmpresa, inumexp, iyear, "previexp3");
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return Idprevia3;
        }
        #endregion
        #region Borrado
        /// <summary>Permite buscar una linea de previexp</summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="inumexp">Número de expediente</param>
        /// <param name="iyear">Año del expediente</param>
        /// <param name="dfecha">Fecha de la anotación</param>
        /// <param name="linea"> Numero de la anotación</param>
        /// <returns id="filaPreviexp">Devuelve la fila de la anotación</returns>
        /// <exception cref="Exception">Si se produce un error</exception>
        public previexp buscarPreviexp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            // These lookups and the delete have no try/catch, so DAO exceptions reach the caller
            // unwrapped and unlogged here.
            return this.previasDao.buscarPreviexp(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
        }
        public previexp1 buscarPreviexp1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            return this.previasDao.buscarPreviexp1(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
        }
        public previexp2 buscarPreviexp2(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            return this.previasDao.buscarPreviexp2(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
        }
        public previexp3 buscarPreviexp3(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            return this.previasDao.buscarPreviexp3(instancia, numEmpresa, inumexp, iyear, dfecha, linea);
        }
        /// <summary>
        /// tabla selects which of the previa tables the row is deleted from. No file totals or
        /// balances are recalculated in this method.
        /// </summary>
        public void borrarPreviexp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea, string tabla)
        {
            this.previasDao.borrarPreviexp(instancia, numEmpresa, inumexp, iyear, dfecha, linea, tabla);
        }
        #endregion        
        /// <summary>Permite buscar las anotacion de previexp en un datatable</summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">numEmpresa</param>
        /// <param name="inumexp">Número de expediente</param>
        /// <param name="iyear">Año del expediente</param>
        /// <exception cref="Exception">Si se produce un error</exception>
        public System.Data.DataTable buscarPreviexpDatatable(string instancia, int numEmpresa, int inumexp, int iyear, string tabla)
        {
            try
            {
                // Errors are logged and replaced by a generic exception. tabla picks which previa
                // table is read.
                return FactoriaDAOs.PreviExpXDAO.buscarPreviexpDatatable(instancia, numEmpresa, inumexp, iyear, tabla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar previexp");
            }

        }
        /// <summary>
        /// fecha_old together with linea identifies the existing row, because the date itself may
        /// change in the update. After the row is written, the pending balance for the same table
        /// is recalculated. These file totals are not adjusted here as they are in the add methods.
        /// </summary>
        public void actualizarPreviExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha_old, int linea, string tabla, DateTime fecha, string descripcion,
                                      decimal entrada, decimal salida, string observ, int idTipoPrevia, decimal? desglosePrincipal, decimal? desgloseIntereses,
                                      decimal? desgloseCostasAbogado, decimal? desgloseCostasProcurador, string ctaCajaBanco)
        {
            try
            {
                previasDao.actualizarPreviExp(instancia, numEmpresa, inumexp, iyear, fecha_old, linea, tabla, fecha, descripcion,
                entrada, salida, observ, idTipoPrevia, desglosePrincipal, desgloseIntereses,
                 desgloseCostasAbogado, desgloseCostasProcurador, ctaCajaBanco);
                // This runs only if the row update did not throw. Both errors end up as the same
                // generic exception.
                previasDao.actualizarSaldoPreviasExp(instancia, numEmpresa, inumexp, iyear, tabla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar previexp");
            }
        }
        public void actualizarSaldoPreviasExp(string instancia, int numEmpresa, int inumexp, int iyear, string tabla)
        {
            this.previasDao.actualizarSaldoPreviasExp(instancia, numEmpresa, inumexp, iyear, tabla);
        }
        /// <summary>
        /// The DAO takes inumexp before fecha, which is the reverse of this method's signature, so
        /// the arguments are reordered on purpose.
        /// </summary>
        public int obtenerLineaPreviexp(string instancia, int numEmpresa, DateTime fecha, int inumexp, int iyear, string tabla)
        {
            try
            {
                return FactoriaDAOs.PreviExpXDAO.obtenerlineaPreviexp(instancia, numEmpresa, inumexp, fecha, iyear, tabla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener linea de previexp");
            }
        }
        #endregion
    }
}
