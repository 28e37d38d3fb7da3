/*
 * Wraps a colaborador data-access object and an expediente data-access object behind methods that
 * each take an instancia string and a company number, passing both to the DAO and to the log.
 * Nearly every method follows one pattern: call the DAO and, on failure, record the exception text
 * through LogManager, then either rethrow it unchanged or replace it with a plain Exception
 * carrying a Spanish message. The expediente methods keep each expediente's own codcolab field in
 * step with its link rows, so that it names one linked colaborador as the first one. Deleting a
 * colaborador walks its expediente links through the same path used to unlink a single one, so
 * codcolab is reassigned before the colaborador row is removed.
 */
using System;
using System.Collections.Generic;
using Modelo.DAOs.ClientesDao;
using System.Data;
using Modelo.Auxiliar;
using Modelo.DAOs.ExpedientesDao;
using Modelo.Entidades.KeyManager;
using Modelo.Entidades.Generic;
using Modelo.Entidades;
using System.Management.Instrumentation;
using Modelo.Factorias;
using Modelo.Auxiliar.Excepciones;
using Modelo.DAOs.ColaboradoresDao;

using Modelo.Logs;

namespace Modelo.Servicios.ServicioColaboradores
{
    /// <summary>
    /// Holds no state beyond the two DAO references taken from FactoriaDAOs when an instance is
    /// created; every call is told its instancia and company explicitly.
    /// </summary>
    public class ServicioColaboradores
    {

      
        // COLABORADORES
        private ColaboradoresDaoEntityFrameWork ColaboradoresDao = FactoriaDAOs.ColaboradoresDAO;
        // EXPEDIENTES
        private ExpedientesDaoEntityFramework ExpedientesDao = FactoriaDAOs.ExpedientesDAO;

        /// <summary>
        /// Returns the Int32 from the DAO's Create unchanged; any error is logged with the "no
        /// contemplada" prefix and rethrown as is.
        /// </summary>
        public Int32 crearColaborador(string instancia, Int32 numEmpresa, colabora colabora)
        {
            try
            {
                return ColaboradoresDao.Create(instancia, numEmpresa, colabora);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                // The bare throw keeps the original exception type and stack trace, so callers can
                // still catch the specific DAO exception after it has been logged.
                throw;
            }
        }
        /// <summary>
        /// A missing colaborador is logged without the "no contemplada" prefix and rethrown
        /// unchanged, so callers can still tell it apart from other failures.
        /// </summary>
        public colabora buscarColaborador(string instancia, Int32 numEmpresa, Int32 codcolab)
        {
            try
            {
                return ColaboradoresDao.Find(instancia, numEmpresa, codcolab);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }
        /// <summary>
        /// With the default forzarBorradoSiRelacionados of true, the expediente check is skipped
        /// and every link is removed; passing false turns any existing link into a
        /// BorradoNoPermitidoException before anything is touched.
        /// </summary>
        public void borrarColaborador(string instancia, Int32 numEmpresa, int codcolab, bool forzarBorradoSiRelacionados = true)
        {
            if (!forzarBorradoSiRelacionados && !SePuedeBorrarColaborador(instancia, numEmpresa, codcolab))
            throw new BorradoNoPermitidoException("No se puede borrar el colaborador porque esta incluido en algún expediente");
            try
            {
                // Each returned row must carry inumexp, iyear and linea columns; this call passes
                // " expcolab.linea " as the text argument, where obtenerExpedientesColaborador
                // below passes an empty one.
                DataTable filasExpedientes = ColaboradoresDao.obtenerExpedientesColaborador(instancia, numEmpresa, codcolab, " expcolab.linea ");
                foreach(DataRow row in filasExpedientes.Rows){

                    // Cells are parsed through ToString, so a null cell becomes an empty string,
                    // and int.Parse then throws a FormatException that the generic handler logs
                    // and rethrows.
                    int inumexp = int.Parse(row["inumexp"].ToString());
                    int iyear = int.Parse(row["iyear"].ToString());
                    int linea = int.Parse(row["linea"].ToString());
                    // Unlinking through the single-link method means that an expediente whose
                    // first colaborador is this one gets a remaining colaborador promoted, or
                    // null, before this row is gone.
                    borrarColaboradorDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, codcolab);

                }
                // Runs only after every link row has been processed; an exception in the loop
                // skips it.
                ColaboradoresDao.Remove(instancia, numEmpresa, codcolab);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Returns true only when obtenerExpedientesColaborador yields zero rows, that is, when the
        /// colaborador has no expediente links.
        /// </summary>
        public Boolean SePuedeBorrarColaborador(string instancia, int numEmpresa, int codcolab)
        {
            try
            {
                return obtenerExpedientesColaborador(instancia, numEmpresa, codcolab).Rows.Count == 0;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // Any failure surfaces as a plain Exception with this message; the original exists
                // only in the log, which here is written without the instancia.
                throw new Exception("Error al comprobar borrado del colaborador");
            }
        }
        public void actualizarColaborador(string instancia, Int32 numEmpresa, colabora colabora)
        {
            try
            {
                ColaboradoresDao.Update(instancia, numEmpresa, colabora);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        // CLIENTES
        public void anhadirColaboradorACliente(string instancia, Int32 numEmpresa, Int32 icodcli, Int32 codColaborador)
        {
            try
            {
                ColaboradoresDao.anhadirColaboradorACliente(instancia, numEmpresa, icodcli, codColaborador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                // Callers get a plain Exception with this message instead of the DAO's exception,
                // whose details survive only in the log.
                throw new Exception("Error al crear la relación entre colaborador y cliente");
            }
        }
        public void borrarColaboradorDeCliente(string instancia, Int32 numEmpresa, Int32 icodcli, Int32 linea)
        {
            try
            {
                ColaboradoresDao.borrarColaboradorDeCliente(instancia, numEmpresa, icodcli, linea);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al eliminar la relación entre colaborador y cliente");
            }
        }

        public DataTable obtenerColaboradoresCliente(string instancia, Int32 numEmpresa, Int32 icodcli)
        {
            try
            {
                return ColaboradoresDao.obtenerColaboradoresCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// filtroAdicional defaults to null and is handed to the DAO unchanged.
        /// </summary>
        public DataTable obtenerListaColaboradores(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            try
            {
                return ColaboradoresDao.obtenerListaColaboradores(instancia, numEmpresa, filtroAdicional);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        public DataTable obtenerListaColaboradoresCorreo(string instancia, Int32 numEmpresa, Int32? inumexp, Int32? iyear, bool soloConCorreo)
        {
            try
            {
                return ColaboradoresDao.obtenerListaColaboradoresCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Shorthand that asks for soloConCorreo true, for the same expediente number and year,
        /// either of which may be null.
        /// </summary>
        public DataTable obtenerListaColaboradoresCorreo(string instancia, Int32 numEmpresa, Int32? inumexp, Int32? iyear)
        {
            return obtenerListaColaboradoresCorreo(instancia, numEmpresa, inumexp, iyear, true);
        }
        public DataTable obtenerColaboradoresExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 anho)
        {
            try
            {
                return ColaboradoresDao.obtenerColaboradoresExpediente(instancia, numEmpresa, inumexp, anho);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Passes an empty text argument to the DAO, unlike the call in borrarColaborador;
        /// SePuedeBorrarColaborador relies on the row count of this result.
        /// </summary>
        public DataTable obtenerExpedientesColaborador(string instancia, Int32 numEmpresa, int codcolab)
        {
            try
            {
                return ColaboradoresDao.obtenerExpedientesColaborador(instancia, numEmpresa, codcolab,"");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Returns icodcolaborador only when the expediente had no first colaborador yet and this
        /// one became it; in every other case, including an already existing link, it returns -1.
        /// Example: for an expediente with codcolab null, adding colaborador 7 writes a link row,
        /// sets codcolab to 7 and returns 7; adding 9 afterwards writes a link and returns -1.
        /// </summary>
        public Int32 anhadirColaboradorAExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 anho, Int32 icodcolaborador, bool evitarDuplicados = false)
        {
            Int32 codColabAnadir = -1;

            try
            {
                // The expediente is loaded before the duplicate check and the insert, so a failing
                // lookup stops the call before any link row is created.
                var expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
                // When a link for this colaborador already exists, nothing is written and codcolab
                // keeps its value.
                bool yaExiste = ExpedientesDao.contieneColaborador(instancia, numEmpresa, inumexp, anho, icodcolaborador);
                if(!yaExiste){

                    var newExpcolab = new expcolab();
                    newExpcolab.numexp = inumexp;
                    newExpcolab.iyear = anho;
                    newExpcolab.codcolab = icodcolaborador;
                    
                    // crearExpcolab turns any error into a plain Exception, so the error reaches
                    // the generic handler below and is logged a second time with the "no
                    // contemplada" prefix.
                    crearExpcolab(instancia, numEmpresa, newExpcolab);

                    // Both null and -1 count as having no first colaborador.
                    if (expediente.codcolab==null || expediente.codcolab == -1)
                    {
                        expediente.codcolab = icodcolaborador;
                        codColabAnadir = icodcolaborador;    // El colaborador es el 1º del expediente
                        ExpedientesDao.Update(instancia, numEmpresa, expediente);
                    }
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            return codColabAnadir;
        }
        /// <summary>
        /// Returns -1 when the removed colaborador was not the expediente's codcolab. It returns
        /// the newly chosen codcolab when another link remains, or -2 when none remain and codcolab
        /// is set to null. Example: codcolab is 7 with links for 7, 9 and 12; removing 7's line
        /// leaves 9 and 12, and if 9 is the first row returned it becomes codcolab and the call
        /// returns 9.
        /// </summary>
        public Int32 borrarColaboradorDeExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear, Int32 linea, Int32 icodcolaborador)
        {
            Int32 codColabBorrar = -1;
            try
            {
                // The link is deleted before the remaining colaboradores are read, so the removed
                // one cannot be picked again as its own replacement.
                eliminarExpcolab(instancia, numEmpresa, inumexp, iyear, linea);

                var expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                if (expediente.codcolab == icodcolaborador)
                {
                    DataTable colaboradoresExpediente = ColaboradoresDao.
                        obtenerColaboradoresExpediente(instancia, numEmpresa, inumexp, iyear);

                    // The first returned row wins, so which colaborador is promoted depends on the
                    // order in which the DAO returns them; the cast expects the codcolab cell to
                    // hold a boxed int.
                    int? nuevoCodcolab = colaboradoresExpediente.Rows.Count > 0 ? (int?)colaboradoresExpediente.Rows[0]["codcolab"] : null;
                    expediente.codcolab = nuevoCodcolab;

                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                    // -2 separates "no colaborador left" from -1, which means the codcolab field
                    // was not touched.
                    codColabBorrar = nuevoCodcolab == null ? -2 : nuevoCodcolab.Value;
                }
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            return codColabBorrar;
        }

        // BUZON DE ENTRADA
        public DataTable obtenerListaColaboradoresEmailer(string instancia, Int32 numEmpresa)
        {
            try
            {
                return ColaboradoresDao.obtenerListaColaboradoresEmailer(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's result unchanged on success; a missing instance and any other failure
        /// both become the same plain Exception, so callers cannot tell them apart.
        /// </summary>
        public int crearExpcolab(string instancia, Int32 numEmpresa, expcolab expcolab)
        {
            try
            {
                return ColaboradoresDao.crearExpcolab(instancia, numEmpresa, expcolab);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha podido añadir el colaborador");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha podido añadir el colaborador");
            }
        }
        public expcolab buscarExpcolab(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear, Int32 linea)
        {
            // The key is built from numexp, iyear and linea in that order, and the overload below
            // reads them back by those names.
            return buscarExpcolab(instancia, numEmpresa, new Key<expcolab>(new object[]{ inumexp, iyear, linea }));
        }
        public expcolab buscarExpcolab(string instancia, Int32 numEmpresa, Key<expcolab> key)
        {
            try
            {
                // Any failure, including a missing link, becomes a plain Exception with this
                // message, with the original kept only in the log.
                return ColaboradoresDao.buscarExpcolab(instancia, numEmpresa, key.getInt("numexp"), key.getInt("iyear"), key.getInt("linea"));
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar el enlace del colaborador con el expediente");
            }
        }
        public void actualizarExpcolab(string instancia, Int32 numEmpresa, expcolab colaborador)
        {
            try
            {
                ColaboradoresDao.actualizarExpcolab(instancia, numEmpresa, colaborador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar el enlace del colaborador con el expediente");
            }
        }
        /// <summary>
        /// The link is addressed by expediente number, year and linea;
        /// borrarColaboradorDeExpediente calls this first so that the removed colaborador is absent
        /// when it picks a replacement.
        /// </summary>
        public void eliminarExpcolab(string instancia, Int32 numEmpresa, Int32 numexp, Int32 iyear, Int32 linea)
        {
            try
            {
                ColaboradoresDao.eliminarExpcolab(instancia, numEmpresa, numexp, iyear, linea);
            }
            catch (Exception e)
            {
                // Logged without the instancia, unlike most methods here, and rethrown as a plain
                // Exception, so callers such as borrarColaboradorDeExpediente see that exception
                // rather than the DAO's.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar expcolab");
            }
        }
    }
}
