/*
 * Service layer for opposing parties (cliecont) and their links to case files (exclicon rows,
 * keyed by inumexp, iyear and linea), built as a thin wrapper over ContrariosDao and
 * ExpedientesDao. Most methods forward to the DAO, log any exception and either rethrow it or
 * replace it with a generic Exception carrying a Spanish message. The link methods also keep the
 * case file's codcontrario pointing at a principal opposing party: adding the first link sets it,
 * and removing or reordering links moves it. Deleting an opposing party removes each of its
 * case-file links through borrarContrarioDeExpediente before deleting the record itself. The
 * mirror client, the lawyer and procurator links and the court intervener mark are reached through
 * other services and DAOs from the factories.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Logs;
using Modelo.Entidades.KeyManager;

namespace Modelo.Servicios.ServicioContrarios
{
    /// <summary>
    /// Has no state of its own beyond the two DAO references below, so every call takes the
    /// instance name and company number and passes them down to each DAO or service it uses.
    /// </summary>
    public class ServicioContrarios
    {
        /// <summary>
        /// Both DAOs are read from the factory when the service is built and reused for every call
        /// on this instance.
        /// </summary>
        private DAOs.ContrariosDao.ContrariosDaoEntityFramework ContrariosDao = Factorias.FactoriaDAOs.ContrariosDAO;
        private DAOs.ExpedientesDao.ExpedientesDaoEntityFramework ExpedientesDao = Factorias.FactoriaDAOs.ExpedientesDAO;

        #region Metodos de cliecont
        /// <summary>
        /// Returns whatever the DAO's crearCliecont returns; on failure the original exception is
        /// only logged, and the caller gets a plain Exception without it as inner exception.
        /// </summary>
        public int crearContrario(string instancia, int numEmpresa, cliecont cliecont)
        {
            try
            {
                return ContrariosDao.crearCliecont(instancia, numEmpresa, cliecont);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear contrario");
            }
        }

        /// <summary>
        /// Updates the opposing party and then, if a mirror client exists, copies nine fields onto
        /// it: name, NIF, address, province, three phones, mobile and postcode.
        /// </summary>
        public void actualizarContrario(string instancia, int numEmpresa, cliecont cliecont)
        {
            try
            {
                ContrariosDao.actualizarCliecont(instancia, numEmpresa, cliecont);
                // actualiza el cliente espejo del contrario
                Nullable<int> codcli = Factorias.FactoriaDAOs.ClientesDAO.BuscarClienteFalsoDeContrario(instancia, numEmpresa, cliecont.icodclicon);
                // With no mirror client found only the cliecont record is written; an error in
                // either write is reported as the same update error.
                if (codcli.HasValue)
                {
                    // The client is loaded through ServicioClientes and saved back through it, so
                    // any rules that service applies on update also run here.
                    Modelo.Entidades.clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codcli.Value, true);
                    cliente.snombrecli = cliecont.snombreclicon;
                    cliente.snifcli = cliecont.nifclicon;
                    cliente.sdomiciliocli = cliecont.domicilio;
                    cliente.sprovinciacli = cliecont.provincia;
                    cliente.stelefonocli = cliecont.telefono;
                    cliente.telefono2 = cliecont.telefono2;
                    cliente.telefono3 = cliecont.telefono3;
                    cliente.smovilcli = cliecont.movil;
                    cliente.scodpostalcli = cliecont.codpostal;
                    Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar contrario");
            }
        }

        /// <summary>
        /// With the default forzarBorradoSiRelacionados of true the relation check is skipped and
        /// every case-file link is removed before deletion; passing false makes a linked party
        /// raise BorradoNoPermitidoException instead.
        /// </summary>
        public void borrarContrario(string instancia, int numEmpresa, int icodclicon, bool forzarBorradoSiRelacionados = true)
        {
            // This check runs outside the try block, so BorradoNoPermitidoException reaches the
            // caller as is and is not turned into the generic delete error.
            if (!forzarBorradoSiRelacionados && !SePuedeBorrarContrario(instancia, numEmpresa, icodclicon))
                throw new Auxiliar.Excepciones.BorradoNoPermitidoException("No se puede borrar el contrario porque esta incluido en algún expediente.");

            try
            {
                // eliminamos el contrario de los expedientes a los que está relacionado
                DataTable dt_expedientes = ContrariosDao.obtenerExpedientesContrario(instancia, numEmpresa, icodclicon, " exclicon.linea ");
                // Each row carries the case file number, year and link line; the line value is
                // what borrarContrarioDeExpediente needs to find the exclicon row.
                foreach (DataRow row in dt_expedientes.Rows)
                {
                    int inumexp = int.Parse(row["inumexp"].ToString());
                    int iyear = int.Parse(row["iyear"].ToString());
                    int icodclicon_decontrario = int.Parse(row["linea"].ToString());
                    // Called with no idExpJuzga, so each removal also drops the party's lawyer and
                    // procurator links for that case file and may move the case file's principal
                    // opposing party.
                    borrarContrarioDeExpediente(instancia, numEmpresa, inumexp, iyear, icodclicon_decontrario);
                }
                // The cliecont record is deleted only after every link has gone; if any link
                // removal throws, the record stays and the generic delete error is raised.
                ContrariosDao.eliminarCliecont(instancia, numEmpresa, icodclicon);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar contrario");
            }
        }

        /// <summary>
        /// True only when obtenerExpedientesContrario returns no rows, for example a party linked
        /// to one case file gives a count of 1 and the result is false.
        /// </summary>
        public bool SePuedeBorrarContrario(string instancia, int numEmpresa, int icodclicon)
        {
            try
            {
                // comprobamos si está relacionado con algún expediente
                DataTable dt_relaciones = obtenerExpedientesContrario(instancia, numEmpresa, icodclicon);
                return dt_relaciones.Rows.Count == 0;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar borrado del abogado");
            }
        }

        /// <summary>
        /// Reads the integer part named icodclicon from the key and delegates to the int overload.
        /// </summary>
        public cliecont buscarContrario(string instancia, int numEmpresa, Key<cliecont> key)
        {
            return buscarContrario(instancia, numEmpresa, key.getInt("icodclicon"));
        }

        public cliecont buscarContrario(string instancia, int numEmpresa, int icodclicon)
        {
            try
            {
                return ContrariosDao.buscarCliecont(instancia, numEmpresa, icodclicon);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar contrario");
            }
        }

        /// <summary>
        /// The field name, its DbType and the value are passed through to the DAO unchanged; on
        /// failure the field name is put into the error message.
        /// </summary>
        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, Object valor)
        {
            try
            {
                return ContrariosDao.buscarPorCampo(instancia, numEmpresa, tipo, campo, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(string.Format("Error al buscar un contrario por el campo '{0}'", campo));
            }
        }

        /// <summary>
        /// Same inputs and error handling as buscarPorCampo, but the DAO answers only whether a
        /// match exists.
        /// </summary>
        public bool ExisteContrarioPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, Object valor)
        {
            try
            {
                return ContrariosDao.ExisteContrarioPorCampo(instancia, numEmpresa, tipo, campo, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(string.Format("Error al buscar un contrario por el campo '{0}'", campo));
            }
        }

        /// <summary>
        /// Unlike the methods above, these query wrappers log with the instance name and rethrow
        /// the original exception, so callers keep its type and stack trace.
        /// </summary>
        public DataTable obtenerListaContrarios(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            try
            {
                return ContrariosDao.obtenerListaContrarios(instancia, numEmpresa, filtroAdicional);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerListaContrariosCorreo(string instancia, int numEmpresa, Nullable<int> inumexp, Nullable<int> iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            try
            {
                return ContrariosDao.obtenerListaContrariosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Shortcut that sets soloConCorreo to true and leaves no additional filter.
        /// </summary>
        public DataTable obtenerListaContrariosCorreo(string instancia, int numEmpresa, Nullable<int> inumexp, Nullable<int> iyear)
        {
            return this.obtenerListaContrariosCorreo(instancia, numEmpresa, inumexp, iyear, true);
        }

        /// <summary>
        /// Passes an empty string as the DAO's last argument, where borrarContrario passes "
        /// exclicon.linea ".
        /// </summary>
        public DataTable obtenerExpedientesContrario(string instancia, int numEmpresa, int icodclicon)
        {
            try
            {
                return ContrariosDao.obtenerExpedientesContrario(instancia, numEmpresa, icodclicon, "");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// With the defaults, idExpJuzga is null and incluirExp is false; both are passed to the
        /// DAO unchanged.
        /// </summary>
        public DataTable obtenerContrariosExpediente(string instancia, int numEmpresa, int inumexp, int anho, Nullable<int> idExpJuzga = null, bool incluirExp = false)
        {
            try
            {
                return ContrariosDao.obtenerContrariosExpediente(instancia, numEmpresa, inumexp, anho, idExpJuzga, incluirExp);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the case file's opposing parties with an extra bool column principal that is
        /// true only for the row whose icodclicon equals the case file's codcontrario.
        /// </summary>
        public DataTable obtenerContrariosConMarcaPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            DataTable dt = this.obtenerContrariosExpediente(instancia, numEmpresa, inumexp, anho);

            // The column is added only when the DAO result lacks it, so a table that already has
            // principal is reused and just overwritten below.
            if (!dt.Columns[0].Table.Columns.Contains("principal"))
            {
                DataColumn columnaPrincipal = new System.Data.DataColumn();
                columnaPrincipal.DataType = Type.GetType(typeof(bool).ToString());
                columnaPrincipal.ColumnName = "principal";
                dt.Columns.Add(columnaPrincipal);
            }

            // The case file is loaded with the same true flag used across this class; its
            // codcontrario is the single principal opposing party.
            Nullable<int> codcontrario = this.ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true).codcontrario;

            // For example, codcontrario 15 and rows with icodclicon 15 and 22 give principal true
            // and false; a null codcontrario marks every row false.
            if (codcontrario.HasValue)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The code is compared through its string form, so the icodclicon column may
                    // hold any type whose text parses as an int.
                    dr["principal"] = int.Parse(dr["icodclicon"].ToString()) == codcontrario.Value;
                }
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    dr["principal"] = false;
                }
            }

            return dt;
        }

        /// <summary>
        /// Loads the case file by number and year, then delegates; the case file is needed so the
        /// final overload can set its principal opposing party.
        /// </summary>
        public int anhadirContrarioAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodcontrario, bool evitarDuplicados = false)
        {
            Entidades.expedien expediente = this.ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

            return anhadirContrarioAExpediente(instancia, numEmpresa, expediente, icodcontrario, evitarDuplicados);
        }

        /// <summary>
        /// Builds a new exclicon with only year, case number and party code set; linea and
        /// idExpJuzga are left at their defaults before the final overload runs.
        /// </summary>
        public int anhadirContrarioAExpediente(string instancia, int numEmpresa, Entidades.expedien expediente, int icodcontrario, bool evitarDuplicados = false)
        {
            try
            {
                Modelo.Entidades.exclicon exclicon = new Modelo.Entidades.exclicon();
                exclicon.iyear = expediente.iyear;
                exclicon.inumexp = expediente.inumexp;
                exclicon.icodclicon = icodcontrario;

                return anhadirContrarioAExpediente(instancia, numEmpresa, expediente, exclicon, evitarDuplicados);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Takes an already built exclicon, so any idExpJuzga on it is kept, and loads its case
        /// file from the exclicon's own number and year.
        /// </summary>
        public int anhadirContrarioAExpediente(string instancia, int numEmpresa, Entidades.exclicon exclicon, bool evitarDuplicados = false)
        {
            try
            {
                Entidades.expedien expediente = this.ExpedientesDao.Find(instancia, numEmpresa, exclicon.inumexp, exclicon.iyear, true);

                return anhadirContrarioAExpediente(instancia, numEmpresa, expediente, exclicon, evitarDuplicados);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Returns the new link's linea, or -1 when evitarDuplicados is true and the same party is
        /// already linked to that case file and idExpJuzga.
        /// </summary>
        public int anhadirContrarioAExpediente(string instancia, int numEmpresa, Entidades.expedien expediente, Entidades.exclicon exclicon, bool evitarDuplicados = false)
        {
            bool yaExiste = false;

            try
            {
                if (evitarDuplicados)
                {
                    // The duplicate check is made only when asked for; by default a party can be
                    // linked to the same case file more than once.
                    yaExiste = this.ContrariosDao.buscarExcliconPorCodContrario(instancia, numEmpresa, exclicon.inumexp, exclicon.iyear, exclicon.icodclicon, exclicon.idExpJuzga) != null;
                }

                if (!yaExiste)
                {
                    this.ContrariosDao.crearExclicon(instancia, numEmpresa, exclicon);

                    // A case file with no principal opposing party, either null or -1, takes the
                    // party just added; an existing principal is never replaced here.
                    if (!expediente.codcontrario.HasValue || expediente.codcontrario == -1)
                    {
                        expediente.codcontrario = exclicon.icodclicon;
                        this.ExpedientesDao.Update(instancia, numEmpresa, expediente);
                    }

                    // linea is read from the same exclicon object after crearExclicon has run, so
                    // the value returned is whatever that object holds after the insert.
                    return exclicon.linea;
                }
                return -1;
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Looks up the stored link to get its party code and idExpJuzga, then delegates; the
        /// stored idExpJuzga is passed on, not the argument given here.
        /// </summary>
        public int borrarContrarioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, Nullable<int> idExpJuzga = null, Nullable<bool> principal = null)
        {
            Entidades.exclicon exclicon = this.buscarExclicon(instancia, numEmpresa, inumexp, iyear, linea, idExpJuzga);

            return borrarContrarioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, exclicon.icodclicon, exclicon.idExpJuzga, principal);
        }

        /// <summary>
        /// Returns -1 when the removed party was not the principal one; when it was, returns the
        /// code of the new principal, or -2 if no opposing party is left.
        /// </summary>
        public int borrarContrarioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcontrario, Nullable<int> idExpJuzga = null, Nullable<bool> principal = null)
        {
            int valorDevolver = -1;

            try
            {
                // si el expediente no esta en un juzgado, borrar las relaciones con procurador y abogado
                if(!idExpJuzga.HasValue)
                    Factorias.Servicios.ServicioContrarios.eliminarRelacionContrariosConAboProcu(instancia, numEmpresa, inumexp, iyear, icodcontrario);

                // borramos la relacion del expediente
                this.ContrariosDao.eliminarExclicon(instancia, numEmpresa, inumexp, iyear, linea, idExpJuzga);

                // luego miramos si el codigo del expediente es igual al borrado
                bool principalExpcivil = false;
                // The case file is loaded after the link is deleted, so the principal check below
                // sees codcontrario as it stood before this removal.
                Entidades.expedien expedienteExpcivil = this.ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // Without idExpJuzga the principal status is read from the case file; with it, the
                // caller's principal flag decides, and a null flag counts as false.
                if (!idExpJuzga.HasValue)
                {
                    principalExpcivil = expedienteExpcivil != null && expedienteExpcivil.codcontrario == icodcontrario;
                }
                else
                {
                    Nullable<bool> data_principal = principal;
                    principalExpcivil = data_principal.HasValue ? data_principal.Value : false;
                }

                if (principalExpcivil)
                {
                    // si es si, ponemos un nuevo contrario como principal
                    DataTable dt = this.ContrariosDao.obtenerContrariosExpediente(instancia, numEmpresa, inumexp, iyear, idExpJuzga, false);
                    // The icodclicon cell is unboxed straight to int, so that column must hold an
                    // int value here.
                    Nullable<int> icodcontrarioPrincipal = dt.Rows.Count > 0 ? (Nullable<int>)(int)dt.Rows[0]["icodclicon"] : null;
                    // For example, removing principal 15 when 22 and 30 remain, with 22 in the
                    // first row, sets codcontrario to 22 and returns 22.
                    if (expedienteExpcivil != null)
                    {
                        expedienteExpcivil.codcontrario = icodcontrarioPrincipal;
                        this.ExpedientesDao.Update(instancia, numEmpresa, expedienteExpcivil);
                    }

                    // The court intervener mark is moved only when someone is left; with an empty
                    // list codcontrario becomes null and -2 is returned.
                    if (icodcontrarioPrincipal.HasValue)
                        Factorias.Servicios.ServicioJuzgados.marcarPrincipalInterviniente(instancia, numEmpresa, icodcontrarioPrincipal.Value, inumexp, iyear, Modelo.Servicios.ServicioJuzgados.ServicioJuzgados.TipoInterviniente.Contrario, idExpJuzga);

                    valorDevolver = !icodcontrarioPrincipal.HasValue ? -2 : icodcontrarioPrincipal.Value;
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

            return valorDevolver;
        }

        public void actualizarExclicon(string instancia, int numEmpresa, Entidades.exclicon exclicon)
        {
            try
            {
                this.ContrariosDao.actualizarExclicon(instancia, numEmpresa, exclicon);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar exclicon");
            }
        }

        /// <summary>
        /// The default idExpJuzga of null is passed to the DAO as is.
        /// </summary>
        public Modelo.Entidades.exclicon buscarExclicon(string instancia, int numEmpresa, int inumexp, int iyear, int linea, Nullable<int> idExpJuzga = null)
        {
            try
            {
                return ContrariosDao.buscarExclicon(instancia, numEmpresa, inumexp, iyear, linea, idExpJuzga);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exclicon");
            }
        }

        /// <summary>
        /// Always searches with idExpJuzga null; unlike most wrappers here, the new exception keeps
        /// the original as its inner exception.
        /// </summary>
        public Modelo.Entidades.exclicon buscarExcliconPorCodContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodclicon)
        {
            try
            {
                return ContrariosDao.buscarExcliconPorCodContrario(instancia, numEmpresa, inumexp, iyear, icodclicon, null);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al buscar exclicon", e);
            }
        }

        /// <summary>
        /// Makes the given link the first one stored for its case file and its principal opposing
        /// party; if the case file is not found the exclicon is returned untouched.
        /// </summary>
        public Modelo.Entidades.exclicon PonerContrarioExpedienteComoPrimero(string instancia, int numEmpresa, Modelo.Entidades.exclicon exclicon)
        {
            Modelo.Entidades.expedien expediente = this.ExpedientesDao.Find(instancia, numEmpresa, exclicon.inumexp, exclicon.iyear, true);

            if (expediente != null)
            {
                // Only links with no idExpJuzga are read and rebuilt here.
                DataTable dt_exclicon = this.obtenerContrariosExpediente(instancia, numEmpresa, exclicon.inumexp, exclicon.iyear, null, false);
                List<Modelo.Entidades.exclicon> listaReinsertar = new List<Modelo.Entidades.exclicon>();

                foreach (DataRow dr in dt_exclicon.Rows)
                {
                    Modelo.Entidades.exclicon excliconBbdd = this.buscarExclicon(instancia, numEmpresa, (int)dr["inumexp"], (int)dr["iyear"], (int)dr["linea"]);
                    if (excliconBbdd != null)
                    {
                        // A stored row matching the chosen link by case number, year and line is
                        // deleted but not queued, because the caller's exclicon is inserted in its
                        // place.
                        if (excliconBbdd.inumexp != exclicon.inumexp ||
                            excliconBbdd.iyear != exclicon.iyear ||
                            excliconBbdd.linea != exclicon.linea)
                        {
                            listaReinsertar.Add(excliconBbdd);
                        }
                        // A row is deleted only if buscarExclicon found it; a row that lookup
                        // misses is neither deleted nor reinserted.
                        ContrariosDao.eliminarExclicon(instancia, numEmpresa, (int)dr["inumexp"], (int)dr["iyear"], (int)dr["linea"], null);
                    }
                }

                // Creating the chosen link before the others is what puts it first; the kept links
                // are recreated in the order the DAO listed them.
                ContrariosDao.crearExclicon(instancia, numEmpresa, exclicon);
                foreach (Modelo.Entidades.exclicon exclicon_reinsertar in listaReinsertar)
                {
                    ContrariosDao.crearExclicon(instancia, numEmpresa, exclicon_reinsertar);
                }

                // Runs after the reinsertion so the case file's codcontrario ends up on the chosen
                // party even if another party was principal before.
                this.MarcarContrarioExpedienteComoPrincipal(instancia, numEmpresa, exclicon);

                return exclicon;
            }
            else
            {
                return exclicon;
            }
        }

        /// <summary>
        /// Does nothing when the case file is missing, and writes it only when codcontrario
        /// actually changes, sparing a needless update.
        /// </summary>
        public void MarcarContrarioExpedienteComoPrincipal(string instancia, int numEmpresa, Modelo.Entidades.exclicon exclicon)
        {
            Modelo.Entidades.expedien expediente = this.ExpedientesDao.Find(instancia, numEmpresa, exclicon.inumexp, exclicon.iyear, true);
            if (expediente == null)
                return;

            if (expediente.codcontrario != exclicon.icodclicon)
            {
                expediente.codcontrario = exclicon.icodclicon;
                this.ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
        }

        public void eliminarRelacionesContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int linea)
        {
            try
            {
                ContrariosDao.eliminarRelacionesContrario(instancia, numEmpresa, icodclicon, inumexp, iyear, linea);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Sets the lawyer for this party in this case file, updating it if the party already has
        /// one and adding it otherwise.
        /// </summary>
        public void anhadirAbogadoAContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodabo)
        {
            try
            {
                int resultado = 0;
                if (ContrariosDao.contrarioTieneAbogado(instancia, numEmpresa, icodclicon, inumexp, iyear))
                    resultado = ContrariosDao.actualizarAbogadoDeContrario(instancia, numEmpresa, icodclicon, inumexp, iyear, icodabo);
                else
                    resultado = ContrariosDao.anhadirAbogadoAContrario(instancia, numEmpresa, icodclicon, inumexp, iyear, icodabo);

                // The case-file-wide lawyer list is touched only when the DAO call returned 1; any
                // other result ends the method with nothing more done.
                if (resultado == 1)
                {
                    DataTable dt = Factorias.Servicios.ServicioAbogados.obtenerAbogadosContrariosExpediente(instancia, numEmpresa, inumexp, iyear);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Leaves early when the lawyer is already among the case file's
                            // opposing lawyers, so the same lawyer is not added twice to the case
                            // file.
                            if (Convert.ToInt32(dr["icodabo"]) == icodabo) return;
                        }
                    }

                    // solo insertará el abogado contrario si no estaba ya introducido en el expediente
                    Modelo.Entidades.exabocon exabocon = new Modelo.Entidades.exabocon();
                    exabocon.inumexp = inumexp;
                    exabocon.iyear = iyear;
                    exabocon.icodabo = icodabo;
                    Factorias.FactoriaDAOs.AbogadosDAO.anhadirAbogadoContrarioAExpediente(instancia, numEmpresa, exabocon);
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Works the same way as anhadirAbogadoAContrario, but for the procurator.
        /// </summary>
        public void anhadirProcuradorAContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodpro)
        {
            try
            {
                int resultado = 0;
                if (ContrariosDao.contrarioTieneProcurador(instancia, numEmpresa, icodclicon, inumexp, iyear))
                    resultado = ContrariosDao.actualizarProcuradorDeContrario(instancia, numEmpresa, icodclicon, inumexp, iyear, icodpro);
                else
                    resultado = ContrariosDao.anhadirProcuradorAContrario(instancia, numEmpresa, icodclicon, inumexp, iyear, icodpro);

                if (resultado == 1)
                {
                    // The false, null and false arguments are passed to ServicioProcuradores as
                    // they stand; only the icodpro column of the result is read.
                    DataTable dt = Factorias.Servicios.ServicioProcuradores.obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, inumexp, iyear, false, null, false);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (Convert.ToInt32(dr["icodpro"]) == icodpro) return;
                        }
                    }

                    // solo insertará el procurador contrario si no estaba ya introducido en el expediente
                    Modelo.Entidades.exprocon exprocon = new Modelo.Entidades.exprocon();
                    exprocon.inumexp = inumexp;
                    exprocon.iyear = iyear;
                    exprocon.icodpro = icodpro;
                    Factorias.FactoriaDAOs.ProcuradoresDAO.anhadirProcuradorContrarioAExpediente(instancia, numEmpresa, exprocon);
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Called from borrarContrarioDeExpediente when a link without idExpJuzga is removed; here
        /// it only logs and rethrows DAO errors.
        /// </summary>
        public void eliminarRelacionContrariosConAboProcu(string instancia, int numEmpresa, int inumexp, int iyear, int icodclicon)
        {
            try
            {
                ContrariosDao.eliminarRelacionContrariosConAboProcu(instancia, numEmpresa, inumexp, iyear, icodclicon);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion
    }
}
