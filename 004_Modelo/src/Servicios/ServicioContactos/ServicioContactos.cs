/*
 * Puts a service layer over a contacts data-access object. Most public methods pass their
 * arguments to ContactosDao or FactoriaDAOs.ContactosDAO, and on failure write the exception to
 * LogManager. They then either rethrow it unchanged or replace it with a new Exception carrying a
 * Spanish message. A few methods add logic around the DAO. Creation defaults the sincronizar flag,
 * and linking a contact to a client also copies its first email into the client's email list.
 * Deleting a contact clears its email records first. Removing a contact from a client, an
 * expediente or an action picks a new main contact for that owner from the links that remain. The
 * service keeps no state besides the DAO field; instancia and numEmpresa are passed through on
 * every call.
 */
#region Includes
using Modelo.DAOs.ContactosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using System.Collections.Generic;
#endregion

namespace Modelo.Servicios.ServicioContactos
{
    /// <summary>
    /// Holds no per-call state, so one instance can serve any instancia/numEmpresa pair. Its
    /// methods use three error styles. Some log and use a bare throw, which keeps the original
    /// exception and stack for the caller. Others log and throw a new Exception whose only payload
    /// is a Spanish message, so the cause is only in the log. The rest catch
    /// InstanceNotFoundException separately from other failures.
    /// </summary>
    public class ServicioContactos
    {
        #region Métodos y funciones

        /// <summary>
        /// Read once by the field initializer when the service is built. Several methods further
        /// down call FactoriaDAOs.ContactosDAO directly at call time instead, so changing how the
        /// factory hands out the DAO can affect the two groups differently.
        /// </summary>
        private readonly ContactosDaoSqlServer ContactosDao = FactoriaDAOs.ContactosDAO;

        /// <summary>
        /// Returns whatever ContactosDao.Create returns for the inserted contact. The passed
        /// contacto is modified in place before the insert.
        /// </summary>
        public int crearContacto(string instancia, int numEmpresa, contacto contacto)
        {
            try
            {
                // A contact arriving with a null sincronizar is stored with 1; an explicit value,
                // including 0, is kept. The caller's object keeps this change after the call.
                if (!contacto.sincronizar.HasValue) contacto.sincronizar = 1;
                return ContactosDao.Create(instancia, numEmpresa, contacto);
            }
            catch (Exception ex)
            {
                // Logs the full exception text with ToString, including inner exceptions and
                // stack, tagged with instancia. The bare throw then rethrows the same exception
                // without resetting its stack trace.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same null-to-1 default for sincronizar as crearContacto. It also passes ident and
        /// idDispo on to CreateServicio, the same pair that comprobarNoCreadoContacto takes.
        /// </summary>
        public int crearContactoServicio(string instancia, int numEmpresa, contacto contacto,int ident, string idDispo)
        {
            try
            {
                if (!contacto.sincronizar.HasValue) contacto.sincronizar = 1;
                return ContactosDao.CreateServicio(instancia, numEmpresa, contacto, ident, idDispo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Takes the same ident and idDispo pair used by crearContactoServicio. It returns the
        /// DAO's integer unchanged and adds no interpretation of it.
        /// </summary>
        public int comprobarNoCreadoContacto(string instancia, int numEmpresa, int ident, string idDispo)
        {
            try
            {
                return ContactosDao.comprobarNoCreadoContacto(instancia, numEmpresa, ident, idDispo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A contact that is not found, reported by the DAO as InstanceNotFoundException, either
        /// throws a plain Exception or returns null, depending on throwIfNotExists (default true).
        /// Any other failure is logged and replaced by an Exception whose message includes
        /// codcontacto. In both cases the original exception is not passed to the caller.
        /// </summary>
        public contacto buscarContacto(string instancia, int numEmpresa, int codcontacto, bool throwIfNotExists = true)
        {
            try
            {
                return ContactosDao.Find(instancia, numEmpresa, codcontacto);
            }
            catch (InstanceNotFoundException instEx)
            {
                // This handler must stay above the general catch (Exception); C# rejects a
                // specific catch placed after a more general one for the same try.
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // An exception thrown inside a catch block is not caught by the sibling catch
                // (Exception) below. So callers receive exactly this message, and the not-found
                // case is logged only once.
                if (throwIfNotExists) throw new Exception("Contacto no encontrado");
                return null;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Example: a DAO failure while looking up contact 42 reaches the caller as "Ha
                // ocurrido un error al buscar el contacto 42"; the details exist only in the log.
                throw new Exception("Ha ocurrido un error al buscar el contacto " + codcontacto);
            }
        }

        /// <summary>
        /// Passes the column name, its DbType and the value straight to the DAO and returns its
        /// DataTable. Any failure is replaced by an Exception naming the field that was searched.
        /// </summary>
        public DataTable BuscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            try
            {
                return ContactosDao.buscarPorCampo(instancia, numEmpresa, tipo, campo, valor);
            }
            catch (Exception ex)
            {
                // Uses RecordError with only the exception text, unlike the other handlers, which
                // also pass instancia and a message type.
                LogManager.RecordError(ex.ToString());
                throw new Exception(string.Format("Error al buscar contacto por el campo '{0}'", campo));
            }
        }

        /// <summary>
        /// Deletes a contact in two steps that have to run in this order. First it removes the
        /// contact's rows in the email-address store, then the contact row itself.
        /// InstanceNotFoundException and any other failure are both logged and rethrown unchanged.
        /// </summary>
        public void borrarContacto(string instancia, int numEmpresa, int codcontacto)
        {
            try
            {
                // ServicioDiremail comes from the static import of Modelo.Factorias.Servicios. The
                // CONTACTO agenda type limits the deletion to email entries that belong to
                // contacts with this code.
                ServicioDiremail.EliminarDiremailCodigo(instancia, numEmpresa, Modelo.Servicios.ServicioCorreo.ServicioDiremail.EnuTipoAgenda.CONTACTO, codcontacto);
                // Runs only after the email entries are gone. If Remove throws here, the email
                // deletion above has already been done by the time the exception reaches the
                // caller.
                ContactosDao.Remove(instancia, numEmpresa, codcontacto);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Sends the whole contacto to the DAO's Update. A missing contact, reported as
        /// InstanceNotFoundException, and every other failure are logged and rethrown with their
        /// original type and stack.
        /// </summary>
        public void actualizarContacto(string instancia, int numEmpresa, contacto contacto)
        {
            try
            {
                ContactosDao.Update(instancia, numEmpresa, contacto);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Links a contact to a client, then keeps the client's email list in step with it. When
        /// the contact has a non-empty email1 that the client does not already list, that email is
        /// added as a new client email row.
        /// </summary>
        public void anhadirContactoACliente(string instancia, int numEmpresa, int icodcli, int iCodContacto)
        {
            try
            {
                // The link is written before the contact is read. An exception from the email
                // steps below therefore reaches the caller with the same wrapped message as a
                // failed link.
                ContactosDao.anhadirContactoACliente(instancia, numEmpresa, icodcli, iCodContacto);

                // Uses the default throwIfNotExists = true, so a contact id with no row ends in
                // the generic catch below. No null check is needed on contacto.
                var contacto = buscarContacto(instancia, numEmpresa, iCodContacto);
                // Añadimos el contacto del cliente también a los correos si no está
                if (!string.IsNullOrEmpty(contacto.email1))
                {
                    // AsEnumerable turns the client's DataTable of addresses into rows that can be
                    // searched with LINQ. The match on the email column below ignores case using
                    // the current culture, so two spellings of the same address that differ only
                    // in letter case count as the same address.
                    var correos = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, icodcli).AsEnumerable();
                    // Si el mail ya está, no hacemos nada
                    if (correos.Any(x => (contacto.email1.Equals(x.Field<string>("email"), StringComparison.CurrentCultureIgnoreCase))))
                        return;
                    // The new address becomes primary (1) only when no existing row is both
                    // primary and has a non-empty email. Example: a client with no email rows gets
                    // 1; a client that already has one primary row with an address gets 0, so
                    // there is never a second primary.
                    short principal = 1;
                    // Si había otros principales, que ya no lo sea
                    if (correos.Where(x => x.Field<short?>("principal") == 1 && !string.IsNullOrEmpty(x.Field<string>("email"))).Count() > 0)
                        principal = 0;
                    // Only icodcli, principal and email are set on the new diremailcli; any other
                    // fields keep their default values when crearDireccionCorreo stores it.
                    var diremail = new diremailcli();
                    diremail.icodcli = icodcli;
                    diremail.principal = principal;
                    diremail.email = contacto.email1;
                    Modelo.Factorias.Servicios.ServicioClientes.crearDireccionCorreo(instancia, numEmpresa, diremail);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The original exception, whether it came from the link, the lookup or the email
                // steps, is only in the log; the caller sees this fixed message.
                throw new Exception("Error añadiendo un contacto a cliente");
            }
        }

        /// <summary>
        /// Returns the DAO's yes/no answer as is. On error it logs e.Message plus e.StackTrace
        /// rather than ToString, so inner exceptions are left out of the log text, then rethrows
        /// the original.
        /// </summary>
        public bool ExisteContactoDeCliente(string instancia, int numEmpresa, int icodcli, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeCliente(instancia, numEmpresa, icodcli, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de cliente: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards to the DAO; any failure is logged in full and replaced by a fixed message.
        /// Unlike anhadirContactoAExpediente, there is no check here that the link is not already
        /// there.
        /// </summary>
        public void anhadirContactoAJuzgado(string instancia, int numEmpresa, int codjuzga, int iCodContacto)
        {
            try
            {
                ContactosDao.anhadirContactoAJuzgado(instancia, numEmpresa, codjuzga, iCodContacto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error añadiendo un contacto a juzgado");
            }
        }

        /// <summary>
        /// The owning record is identified by Codigo together with numFichero, both passed
        /// unchanged to the DAO. Failures reach the caller only as "Error añadiendo un contacto al
        /// fichero".
        /// </summary>
        public void anhadirContactoAFicheroPersonal(string instancia, int numEmpresa, int Codigo, int iCodContacto, int numFichero)
        {
            try
            {
                ContactosDao.anhadirContactoAFicheroPersonal(instancia, numEmpresa, Codigo, iCodContacto, numFichero);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error añadiendo un contacto al fichero");
            }
        }

        /// <summary>
        /// Deletes one link row by id and linea through borrarContactLin. The colaborador, juzgado,
        /// fichero, perito and ById variants below make the same DAO call; only the message of the
        /// replaced exception differs. A not-found case is rethrown unchanged.
        /// </summary>
        public void borrarContactoDeCliente(string instancia, int numEmpresa, int id, int linea)
        {
            try
            {
                ContactosDao.borrarContactLin(instancia, numEmpresa, id, linea);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un contacto de cliente");
            }
        }

        /// <summary>
        /// Removes a contact from a client and returns the client's main contact afterwards. If the
        /// client's codcontacto pointed at some other contact, that one is kept. Otherwise the
        /// first remaining linked contact is chosen, or -1 if none remain, and that value is saved
        /// on the client.
        /// </summary>
        public int eliminarContactoCliente(string instancia, int numEmpresa, int idContacto, int icodcli)
        {
            try
            {
                // Reads the DAO through the factory at call time, not through the ContactosDao
                // field.
                FactoriaDAOs.ContactosDAO.eliminarContactoCliente(instancia, numEmpresa, idContacto, icodcli);
                // -1 is what the method returns, and saves on the client, when no linked contact
                // is left to take over.
                int idcontactonuevo = -1;

                // The client is loaded after the link is removed, so obtenerContactosCliente below
                // no longer returns the removed contact.
                clientes c = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli);
                // Example: removing contact 5 from a client whose codcontacto is 7 returns 7, and
                // the client is not written back. If codcontacto is null or 5, the else branch
                // runs.
                if (c.codcontacto != null && idContacto != c.codcontacto.Value) idcontactonuevo = c.codcontacto.Value;
                else
                {
                    // The filter is passed as null, so the new main contact is taken from all of
                    // the client's remaining links, in the order the DAO returns them.
                    DataTable dtTmp = obtenerContactosCliente(instancia, numEmpresa, icodcli, null);
                    // The explicit (int) unboxing needs the codcontacto cell to hold an int. A
                    // DBNull or another numeric type in that column would throw
                    // InvalidCastException, which ends in the catch below.
                    if (dtTmp.Rows.Count != 0) idcontactonuevo = (int)dtTmp.Rows[0]["codcontacto"];
                    // Only this branch saves the client. When -1 is stored, the client ends up
                    // with no valid main contact rather than a null one.
                    c.codcontacto = idcontactonuevo;
                    Modelo.Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, c);
                }

                // Callers receive either the unchanged main contact, the newly chosen one, or -1.
                return idcontactonuevo;
            }
            catch (Exception ex)
            {
                // Logged without instancia, unlike most handlers in this class, then replaced by a
                // fixed message.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un contacto vinculado a un cliente");
            }
        }

        /// <summary>
        /// Removes a contact from a court through the factory DAO. Unlike eliminarContactoCliente,
        /// nothing here changes a main-contact field on the court.
        /// </summary>
        public void eliminarContactoJuzgado(string instancia, int numEmpresa, int idContacto, int icodjuzga)
        {
            try
            {
                FactoriaDAOs.ContactosDAO.eliminarContactoJuzgado(instancia, numEmpresa, idContacto, icodjuzga);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un contacto vinculado a un juzgado");
            }
        }

        /// <summary>
        /// Same pattern as ExisteContactoDeCliente: it returns the DAO's result and logs Message
        /// plus StackTrace before a bare rethrow.
        /// </summary>
        public bool ExisteContactoDeJuzgado(string instancia, int numEmpresa, int icodjuzga, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeJuzgado(instancia, numEmpresa, icodjuzga, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de juzgado: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Identical DAO call to borrarContactoDeCliente; only the replacement message differs, so
        /// the id/linea pair alone decides which link row is deleted.
        /// </summary>
        public void borrarContactoDeColaborador(string instancia, int numEmpresa, int id, int linea)
        {
            try
            {
                ContactosDao.borrarContactLin(instancia, numEmpresa, id, linea);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un contacto de colaborador");
            }
        }

        /// <summary>
        /// Same borrarContactLin call and error handling; the court is not named here, only the id
        /// and linea of the link row.
        /// </summary>
        public void borrarContactoDeJuzgado(string instancia, int numEmpresa, int id, int linea)
        {
            try
            {
                ContactosDao.borrarContactLin(instancia, numEmpresa, id, linea);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un contacto de juzgado");
            }
        }

        /// <summary>
        /// Same borrarContactLin call; not-found is rethrown unchanged, other failures become
        /// "Error al borrar un contacto del fichero".
        /// </summary>
        public void borrarContactoDeFicheroPersonal(string instancia, int numEmpresa, int id, int linea)
        {
            try
            {
                ContactosDao.borrarContactLin(instancia, numEmpresa, id, linea);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un contacto del fichero");
            }
        }

        /// <summary>
        /// filtroAdicional defaults to null and is passed unchanged to the DAO;
        /// eliminarContactoCliente calls this with null to choose a replacement main contact.
        /// </summary>
        public DataTable obtenerContactosCliente(string instancia, int numEmpresa, int icodcli, string filtroAdicional= null)
        {
            try
            {
                return ContactosDao.obtenerContactosCliente(instancia, numEmpresa, icodcli, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Plain pass-through with full logging and a bare rethrow.
        /// </summary>
        public DataTable obtenerContactosJuzgado(string instancia, int numEmpresa, int codjuzga)
        {
            try
            {
                return ContactosDao.obtenerContactosJuzgado(instancia, numEmpresa, codjuzga);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Passes codorgan and numFichero unchanged to the DAO; errors are logged and rethrown.
        /// </summary>
        public DataTable obtenerContactosFicheroPersonal(string instancia, int numEmpresa, int codorgan, int numFichero)
        {
            try
            {
                return ContactosDao.obtenerContactosFicheroPersonal(instancia, numEmpresa, codorgan, numFichero);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Start of an overload chain: this form fills codcontacto, listaCentros and
        /// filtroAdicional with null and ends in the five-parameter overload.
        /// </summary>
        public DataTable obtenerListaContactos(string instancia, int numEmpresa)
        {
            return obtenerListaContactos(instancia, numEmpresa, null);
        }

        /// <summary>
        /// Adds null for listaCentros; with four arguments, filtroAdicional takes its default null,
        /// so this resolves to the full overload.
        /// </summary>
        public DataTable obtenerListaContactos(string instancia, int numEmpresa, int[] codcontacto)
        {
            return obtenerListaContactos(instancia, numEmpresa, codcontacto, null);
        }

        /// <summary>
        /// The only overload with a try/catch; codcontacto, listaCentros and filtroAdicional reach
        /// the DAO as given, nulls included.
        /// </summary>
        public DataTable obtenerListaContactos(string instancia, int numEmpresa, int[] codcontacto, List<int> listaCentros, string filtroAdicional=null)
        {
            try
            {
                return ContactosDao.obtenerListaContactos(instancia, numEmpresa, codcontacto, listaCentros, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Forwards inumexp and iyear as nullable values, together with the flags and filter, to
        /// the DAO unchanged.
        /// </summary>
        public DataTable obtenerListaContactosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, bool incluirDatosExtra = true, string filtroAdicional = null)
        {
            try
            {
                return ContactosDao.obtenerListaContactosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, incluirDatosExtra, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Short form that calls the full overload with soloConCorreo true, incluirDatosExtra true
        /// and no filter. Because soloConCorreo has no default there, a four-argument call always
        /// resolves to this overload.
        /// </summary>
        public DataTable obtenerListaContactosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear)
        {
            return obtenerListaContactosCorreo(instancia, numEmpresa, inumexp, iyear, true, true, null);
        }

        /// <summary>
        /// Pass-through with logging and a bare rethrow.
        /// </summary>
        public DataTable obtenerListaContactosMovil(string instancia, int numEmpresa)
        {
            try
            {
                return ContactosDao.obtenerListaContactosMovil(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Calls the four-parameter overload with soloContSincronizacion false. That overload
        /// already logs, so a DAO failure is written to the log twice, once there and once here,
        /// before it reaches the caller.
        /// </summary>
        public DataTable obtenerListaContactosServicio(string instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                return obtenerListaContactosServicio(instancia, numEmpresa, fecha, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The overload that actually reaches the DAO; fecha and soloContSincronizacion are passed
        /// through unchanged.
        /// </summary>
        public DataTable obtenerListaContactosServicio(string instancia, int numEmpresa, DateTime fecha, bool soloContSincronizacion)
        {
            try
            {
                return ContactosDao.obtenerListaContactosServicio(instancia, numEmpresa, fecha, soloContSincronizacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same wrapping as obtenerListaContactosServicio: fixes soloContSincronizacion to false,
        /// and a failure is logged by both overloads.
        /// </summary>
        public int obtenerNumeroContactosServicio(string instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                return obtenerNumeroContactosServicio(instancia, numEmpresa, fecha, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's count for the given date and flag; errors are logged and rethrown.
        /// </summary>
        public int obtenerNumeroContactosServicio(string instancia, int numEmpresa, DateTime fecha, bool soloContSincronizacion)
        {
            try
            {
                return ContactosDao.obtenerNumeroContactosServicio(instancia, numEmpresa, fecha, soloContSincronizacion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The Obsolete attribute makes the compiler warn at every call site; the method itself
        /// still returns the DAO's result.
        /// </summary>
        [Obsolete("Esto solo devuelve los CLIENTES relacionados con un contacto, utilizar en su lugar ObtenerRelacionesDelContacto() que devuelve un union con el resto de entidades")]
        public DataTable obtenerContactosRelacionCon(string instancia, int numEmpresa, int codcontacto)
        {
            try
            {
                return ContactosDao.obtenerContactosRelacionCon(instancia, numEmpresa, codcontacto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Pass-through; on failure it logs Message plus StackTrace and rethrows the original
        /// exception.
        /// </summary>
        public DataTable ObtenerRelacionesDelContacto(string instancia, int numEmpresa, int codcontacto)
        {
            try
            {
                return ContactosDao.ObtenerRelacionesDelContacto(instancia, numEmpresa, codcontacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener relaciones del contacto: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Passes the caller's list of contact codes to the DAO overload that takes a
        /// List&lt;int&gt;.
        /// </summary>
        public DataTable obtenerListaContactosEmailer(string instancia, int numEmpresa, List<int> codcontactolist)
        {
            try
            {
                return ContactosDao.obtenerListaContactosEmailer(instancia, numEmpresa, codcontactolist);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Uses the DAO overload that takes a string argument instead of a list of codes.
        /// </summary>
        public DataTable obtenerListaContactosEmailer(string instancia, int numEmpresa)
        {
            try
            {
                return ContactosDao.obtenerListaContactosEmailer(instancia, numEmpresa, "");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Returns the contacto object the DAO produces for the expediente given by inumexp and
        /// iyear; errors are logged and rethrown.
        /// </summary>
        public contacto obtenerUltimoContactoExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return ContactosDao.obtenerUltimoContactoExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's integer for the given codigoContactoSage; errors are logged and
        /// rethrown.
        /// </summary>
        public int obtenerContactoSage(string instancia, int numEmpresa, int codigoContactoSage)
        {
            try
            {
                // Called through the type name, so these are static DAO members and do not use the
                // ContactosDao field set up for this instance.
                return ContactosDaoSqlServer.obtenerContactoSage(instancia, numEmpresa, codigoContactoSage);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same static call style as obtenerContactoSage; it pairs icodcontacto with
        /// codigoContactoSage in the DAO.
        /// </summary>
        public void actualizarContactoSage(string instancia, int numEmpresa, int icodcontacto, int codigoContactoSage)
        {
            try
            {
                ContactosDaoSqlServer.actualizarContactoSage(instancia, numEmpresa, icodcontacto, codigoContactoSage);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion

        #region Métodos para la tabla 'ContactosHistorialCli'

        /// <summary>
        /// Returns what the DAO's insert returns. Failures are logged without instancia and
        /// replaced by a fixed message.
        /// </summary>
        public int crearContactoshistorialcli(string instancia, int numEmpresa, ContactosHistorialCli ContactosHistorialCli)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.crearContactoshistorialcli(instancia, numEmpresa, ContactosHistorialCli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Forwards the whole ContactosHistorialCli object to the DAO; errors are logged and
        /// replaced.
        /// </summary>
        public void actualizarContactoshistorialcli(string instancia, int numEmpresa, ContactosHistorialCli ContactosHistorialCli)
        {
            try
            {
                FactoriaDAOs.ContactosDAO.actualizarContactoshistorialcli(instancia, numEmpresa, ContactosHistorialCli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Deletes by the given id; errors are logged and replaced by a fixed message.
        /// </summary>
        public void eliminarContactoshistorialcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.ContactosDAO.eliminarContactoshistorialcli(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Returns the DAO's object for id; errors become "Error al buscar ContactosHistorialCli".
        /// </summary>
        public ContactosHistorialCli buscarContactoshistorialcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.buscarContactoshistorialcli(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Builds a new ContactosHistorialCli link from the action's key (client, date, line) and
        /// the contact, then stores it. This method has no try/catch; errors come back already
        /// wrapped by crearContactoshistorialcli.
        /// </summary>
        public void anhadirContactoAActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int idContacto)
        {
            //crear la clave de registro ContactosHistoriaCli
            var nuevaClaveSegCli = new ContactosHistorialCli();

            // dfechaact, icodcli and linea together identify the client action the contact is
            // attached to; icodcon holds the contact.
            nuevaClaveSegCli.dfechaact = dfechaact;
            nuevaClaveSegCli.icodcli = icodcli;
            nuevaClaveSegCli.linea = linea;
            nuevaClaveSegCli.icodcon = idContacto;

            // The integer returned by the create call is discarded.
            crearContactoshistorialcli(instancia, numEmpresa, nuevaClaveSegCli);
        }

        /// <summary>
        /// Forwards the action key (icodcli, dfechaact, linea) to the DAO.
        /// ActualizarCodContactoActuacion reads its result to pick a replacement contact.
        /// </summary>
        public DataTable obtenerContactosDeActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.obtenerContactosDeActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Actualiza el icodcontacto de una actuación de expediente si necesitada y devuelve el id del nuevo contacto o el actual si no se ha actualizado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idContacto"></param>
        /// <param name="codigo"></param>
        /// <param name="linea"></param>
        /// <param name="dfechaact"></param>
        /// <param name="anho"></param>
        /// <returns></returns>
        private int ActualizarCodContactoActuacion(string instancia, int numEmpresa, int idContacto, int codigo, int linea, DateTime dfechaact, int anho=-1)
        {
            // Both branches below store their result here so that the shared steps further down
            // can read and write icodContacto without knowing the concrete type.
            IActuacion actuacion= null;
            // The year decides the table: any anho above 0 means an expediente action. The default
            // -1, used by the client caller, means a client action.
            bool esExpediente = anho > 0;

            // The same lookup signature is used for both kinds, with codigo standing for inumexp
            // or icodcli, so the branch only has to switch which method it calls.
            if (esExpediente) 
                actuacion = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, codigo, anho, dfechaact, linea, false, false);
            else
                actuacion = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, codigo, dfechaact, linea, false, false);

            // Si está vacío el campo del contacto o es diferente al del contacto borrado, no hacemos nada
            if (actuacion.icodContacto != null && idContacto != actuacion.icodContacto.Value)
                return actuacion.icodContacto.Value;

            // Si queda algún otro contacto del que tirar, cogemos el top 1, sino ponemos a -1.
            int idcontactonuevo = -1;
            // Reached when the action's icodContacto is null or equals the removed contact. The
            // removed link is already deleted, so the rows read here are only the contacts still
            // linked to the action.
            DataTable dtTmp = esExpediente ? obtenerContactosDeActuacionExpediente(instancia, numEmpresa, codigo, anho, dfechaact, linea) : obtenerContactosDeActuacionCliente(instancia, numEmpresa, codigo, dfechaact, linea);
            // Example: if two contacts remain, the first row's codcontacto, in DAO order, becomes
            // the new value; with no rows, -1 stays. The unboxing cast needs an int in that cell.
            if (dtTmp.Rows.Count != 0) idcontactonuevo = (int)dtTmp.Rows[0]["codcontacto"];
            // Assigns through the IActuacion interface, so the change is made on the same object
            // that is saved below.
            actuacion.icodContacto = idcontactonuevo;
            // The casts to segexp or segcli follow the branch chosen at lookup; an object of
            // another type would throw InvalidCastException here.
            if (esExpediente) Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (segexp)actuacion); else
                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, (segcli)actuacion);
            // When this line runs, the value returned is also the value just saved on the action.
            return idcontactonuevo;
        }

        /// <summary>
        /// Order matters: the link row is deleted first, and then the action's main contact is
        /// recalculated from the links that remain. It returns the action's resulting icodContacto
        /// or -1.
        /// </summary>
        public int eliminarContactoDeActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int idContacto)
        {
            try
            {
                FactoriaDAOs.ContactosDAO.eliminarContactoDeActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, idContacto);
                // anho is left at its default -1, which selects the client-action branch in the
                // helper.
                return ActualizarCodContactoActuacion(instancia, numEmpresa, idContacto, icodcli, linea, dfechaact);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un contacto vinculado a una actuación de un cliente");
            }
        }


        #endregion

        #region Métodos para la tabla 'ContactosHistorialExp'

        /// <summary>
        /// Returns the DAO's result for the new row; failures are logged without instancia and
        /// replaced.
        /// </summary>
        public int crearContactoshistorialexp(string instancia, int numEmpresa, ContactosHistorialExp ContactosHistorialExp)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.crearContactoshistorialexp(instancia, numEmpresa, ContactosHistorialExp);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear ContactosHistorialExp");
            }
        }

        /// <summary>
        /// Forwards the whole ContactosHistorialExp to the DAO; failures are logged and replaced.
        /// </summary>
        public void actualizarContactoshistorialexp(string instancia, int numEmpresa, ContactosHistorialExp ContactosHistorialExp)
        {
            try
            {
                FactoriaDAOs.ContactosDAO.actualizarContactoshistorialexp(instancia, numEmpresa, ContactosHistorialExp);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar ContactosHistorialExp");
            }
        }

        /// <summary>
        /// Deletes by id; failures are logged and replaced by a fixed message.
        /// </summary>
        public void eliminarContactoshistorialexp(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.ContactosDAO.eliminarContactoshistorialexp(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar ContactosHistorialExp");
            }
        }

        /// <summary>
        /// Returns the DAO's object for id, or throws a fixed-message Exception after logging.
        /// </summary>
        public ContactosHistorialExp buscarContactoshistorialexp(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.buscarContactoshistorialexp(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContactosHistorialExp");
            }
        }

        /// <summary>
        /// Expediente version of anhadirContactoAActuacionCliente: it builds the link key, stores
        /// it, and discards the returned integer. Errors arrive already wrapped by
        /// crearContactoshistorialexp.
        /// </summary>
        public void anhadirContactoAActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int idContacto)
        {
            //crear la clave de registro ContactosHistoriaExp
            var nuevaClaveSegExp = new ContactosHistorialExp();

            // An expediente action is keyed by inumexp and iyear plus dfechaact and linea; all
            // four are needed to attach icodcon to the right action.
            nuevaClaveSegExp.dfechaact = dfechaact;
            nuevaClaveSegExp.inumexp = inumexp;
            nuevaClaveSegExp.iyear = iyear;
            nuevaClaveSegExp.linea = linea;
            nuevaClaveSegExp.icodcon = idContacto;

            crearContactoshistorialexp(instancia, numEmpresa, nuevaClaveSegExp);
        }

        /// <summary>
        /// Supplies the remaining contacts of an expediente action; ActualizarCodContactoActuacion
        /// takes its first row when it has to pick a replacement.
        /// </summary>
        public DataTable obtenerContactosDeActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.obtenerContactosDeActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Deletes the link and then recalculates the action's main contact, returning the kept,
        /// newly chosen or -1 value.
        /// </summary>
        public int eliminarContactoDeActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int idContacto)
        {
            try
            {
                FactoriaDAOs.ContactosDAO.eliminarContactoDeActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, idContacto);
                // inumexp is passed as codigo and iyear as anho, so the expediente branch of the
                // helper runs only when iyear is greater than 0.
                return ActualizarCodContactoActuacion(instancia, numEmpresa, idContacto, inumexp, linea, dfechaact, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un contacto vinculado a una actuación de un expediente");
            }
        }

        #endregion

        /// <summary>
        /// Adds the link only when contieneContacto reports it absent, so calling this twice with
        /// the same contact leaves one link. Failures from either call are replaced by a fixed
        /// message.
        /// </summary>
        public void anhadirContactoAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int iCodContacto)
        {
            try
            {
                if (!contieneContacto(instancia, numEmpresa, inumexp, iyear, iCodContacto))
                    ContactosDao.anhadirContactoAExpediente(instancia, numEmpresa, inumexp, iyear, iCodContacto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error añadiendo un contacto a un expediente");
            }
        }

        /// <summary>
        /// filtroAdicional defaults to null; eliminarContactoDeExpediente calls this without a
        /// filter to pick a new main contact.
        /// </summary>
        public DataTable obtenerContactosDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string filtroAdicional= null)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.obtenerContactosDeExpediente(instancia, numEmpresa, inumexp, iyear, filtroAdicional);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Reverse lookup: given a contact code, returns the DAO's table of expedientes linked to
        /// it.
        /// </summary>
        public DataTable obtenerExpedientesDeContacto(string instancia, int numEmpresa, int codcontacto)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.obtenerExpedientesDeContacto(instancia, numEmpresa, codcontacto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Returns the DAO's DataTable as is, including when it has no rows.
        /// </summary>
        public DataTable obtenerTop1ContactoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.obtenerTop1ContactoDeExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ContactosHistorialCli");
            }
        }

        /// <summary>
        /// Like eliminarContactoCliente, but the expediente is always saved, even when its main
        /// contact did not change. Example: removing contact 5 from an expediente whose codcontacto
        /// is 7 still writes 7 back through actualizarExpediente.
        /// </summary>
        public int eliminarContactoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int idContacto)
        {
            try
            {
                // The link is removed before the expediente is loaded, so the replacement query
                // below cannot return the removed contact.
                FactoriaDAOs.ContactosDAO.eliminarContactoDeExpediente(instancia, numEmpresa, inumexp, iyear, idContacto);
                int idcontactonuevo = -1;

                // The variable is named c but holds an expedien; its inumexp and iyear are reused
                // below instead of the parameters.
                expedien c = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear);
                // A main contact other than the removed one is kept; otherwise idcontactonuevo is
                // taken from the remaining links or stays -1.
                if (c.codcontacto != null && idContacto != c.codcontacto.Value) idcontactonuevo = c.codcontacto.Value;
                else
                {
                    // No filter is passed; the first row in DAO order becomes the new main
                    // contact.
                    DataTable dtTmp = obtenerContactosDeExpediente(instancia, numEmpresa, c.inumexp, c.iyear);
                    if (dtTmp.Rows.Count != 0) idcontactonuevo = (int)dtTmp.Rows[0]["codcontacto"];
                }
                // Assigned on both paths, so -1 is stored when the expediente has no linked
                // contacts left.
                c.codcontacto = idcontactonuevo;
                // Saving on both paths also writes back any other field values of c exactly as
                // they were loaded.
                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, c);

                return idcontactonuevo;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar un contacto vinculado a un expediente");
            }
        }

        /// <summary>
        /// Returns the DAO's yes/no answer; failures are replaced by a fixed message.
        /// anhadirContactoAExpediente uses it to avoid duplicate links.
        /// </summary>
        public bool contieneContacto(string instancia, int numEmpresa, int inumexp, int iyear, int icodcontacto)
        {
            try
            {
                return FactoriaDAOs.ContactosDAO.contieneContacto(instancia, numEmpresa, inumexp, iyear, icodcontacto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el expediente vinculado al contacto");
            }
        }

        /// <summary>
        /// The abogado, contrario, PersoX, colaborador, organismo, procurador, perito and banco
        /// groups below share one pattern. Each has get/add/remove/exists methods that forward to
        /// the DAO, log e.Message and e.StackTrace with instancia, and rethrow the original
        /// exception.
        /// </summary>
        public DataTable ObtenerContactosDeAbogado(string instancia, int numEmpresa, int icodabo)
        {
            try
            {
                return ContactosDao.ObtenerContactosDeAbogado(instancia, numEmpresa, icodabo);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de abogado: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds without checking for an existing link, unlike anhadirContactoAExpediente;
        /// ExisteContactoDeAbogado is available for that check.
        /// </summary>
        public void AñadirContactoAAbogado(string instancia, int numEmpresa, int icodabo, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoAAbogado(instancia, numEmpresa, icodabo, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a abogado: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes the link by lawyer code and contact id; errors are logged and rethrown
        /// unchanged.
        /// </summary>
        public void EliminarContactoDeAbogado(string instancia, int numEmpresa, int icodabo, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDeAbogado(instancia, numEmpresa, icodabo, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de abogado: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's answer; its error text is the same as ObtenerContactosDeAbogado's, so
        /// the log does not say which of the two failed.
        /// </summary>
        public bool ExisteContactoDeAbogado(string instancia, int numEmpresa, int icodabo, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeAbogado(instancia, numEmpresa, icodabo, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de abogado: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Pass-through for the contrario identified by icodclicon; errors are logged and rethrown.
        /// </summary>
        public DataTable ObtenerContactosDeContrario(string instancia, int numEmpresa, int icodclicon)
        {
            try
            {
                return ContactosDao.ObtenerContactosDeContrario(instancia, numEmpresa, icodclicon);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de contrario: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds without an existence check; pair with ExisteContactoDeContrario to avoid
        /// duplicates.
        /// </summary>
        public void AñadirContactoAContrario(string instancia, int numEmpresa, int icodclicon, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoAContrario(instancia, numEmpresa, icodclicon, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a contrario: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes by icodclicon and idContacto; failures are rethrown unchanged after logging.
        /// </summary>
        public void EliminarContactoDeContrario(string instancia, int numEmpresa, int icodclicon, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDeContrario(instancia, numEmpresa, icodclicon, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de contrario: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's answer; shares its log text with ObtenerContactosDeContrario.
        /// </summary>
        public bool ExisteContactoDeContrario(string instancia, int numEmpresa, int icodclicon, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeContrario(instancia, numEmpresa, icodclicon, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de contrario: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// numPerso selects which Perso table the DAO works on, and codPerso the record inside it;
        /// both are passed unchanged.
        /// </summary>
        public DataTable ObtenerContactosDePersoX(string instancia, int numEmpresa, int numPerso, int codPerso)
        {
            try
            {
                return ContactosDao.ObtenerContactosDePersoX(instancia, numEmpresa, numPerso, codPerso);
            }
            catch (Exception e)
            {
                // numPerso is formatted into the log text. Example: numPerso 3 logs "Error al
                // obtener contactos de Perso3: ..." followed by the message and stack.
                string error = string.Format("Error al obtener contactos de Perso{0}: {1} - STACK: {2}", numPerso, e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds without an existence check; the log text names the Perso number in the same way as
        /// the getter.
        /// </summary>
        public void AñadirContactoAPersoX(string instancia, int numEmpresa, int numPerso, int codPerso, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoAPersoX(instancia, numEmpresa, numPerso, codPerso, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a Perso{0}: {1} - STACK: {2}", numPerso, e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes the link for the given numPerso/codPerso pair; errors are logged and rethrown.
        /// </summary>
        public void EliminarContactoDePersoX(string instancia, int numEmpresa, int numPerso, int codPerso, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDePersoX(instancia, numEmpresa, numPerso, codPerso, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de Perso{0}: {1} - STACK: {2}", numPerso, e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's answer; failures are logged with the Perso number and rethrown.
        /// </summary>
        public bool ExisteContactoDePersoX(string instancia, int numEmpresa, int numPerso, int codPerso, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDePersoX(instancia, numEmpresa, numPerso, codPerso, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de Perso{0}: {1} - STACK: {2}", numPerso, e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        
        /// <summary>
        /// Pass-through for the collaborator given by icodcolab; errors are logged and rethrown.
        /// </summary>
        public DataTable ObtenerContactosDeColaborador(string instancia, int numEmpresa, int icodcolab)
        {
            try
            {
                return ContactosDao.ObtenerContactosDeColaborador(instancia, numEmpresa, icodcolab);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de colaborador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds without an existence check; errors are logged and rethrown.
        /// </summary>
        public void AñadirContactoAColaborador(string instancia, int numEmpresa, int icodcolab, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoAColaborador(instancia, numEmpresa, icodcolab, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a colaborador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes by icodcolab and idContacto. borrarContactoDeColaborador instead removes a row
        /// by id and linea.
        /// </summary>
        public void EliminarContactoDeColaborador(string instancia, int numEmpresa, int icodcolab, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDeColaborador(instancia, numEmpresa, icodcolab, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de colaborador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The second parameter is passed to the DAO as the collaborator code; errors are logged
        /// and rethrown.
        /// </summary>
        public bool ExisteContactoDeColaborador(string instancia, int numEmpresa, int icodclicon, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeColaborador(instancia, numEmpresa, icodclicon, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de colaborador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Pass-through for the organismo given by codorgan; errors are logged and rethrown.
        /// </summary>
        public DataTable ObtenerContactosDeOrganismo(string instancia, int numEmpresa, int codorgan)
        {
            try
            {
                return ContactosDao.ObtenerContactosDeOrganismo(instancia, numEmpresa, codorgan);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de organismo: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds without an existence check; errors are logged and rethrown.
        /// </summary>
        public void AñadirContactoAOrganismo(string instancia, int numEmpresa, int codorgan, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoAOrganismo(instancia, numEmpresa, codorgan, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a organismo: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes by codorgan and idContacto; errors are logged and rethrown.
        /// </summary>
        public void EliminarContactoDeOrganismo(string instancia, int numEmpresa, int codorgan, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDeOrganismo(instancia, numEmpresa, codorgan, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de organismo: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's answer; shares its log text with ObtenerContactosDeOrganismo.
        /// </summary>
        public bool ExisteContactoDeOrganismo(string instancia, int numEmpresa, int codorgan, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeOrganismo(instancia, numEmpresa, codorgan, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de organismo: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Pass-through for the procurador given by icodpro; errors are logged and rethrown.
        /// </summary>
        public DataTable ObtenerContactosDeProcurador(string instancia, int numEmpresa, int icodpro)
        {
            try
            {
                return ContactosDao.ObtenerContactosDeProcurador(instancia, numEmpresa, icodpro);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de procurador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds without an existence check; errors are logged and rethrown.
        /// </summary>
        public void AñadirContactoAProcurador(string instancia, int numEmpresa, int icodpro, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoAProcurador(instancia, numEmpresa, icodpro, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a procurador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes by icodpro and idContacto; errors are logged and rethrown.
        /// </summary>
        public void EliminarContactoDeProcurador(string instancia, int numEmpresa, int icodpro, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDeProcurador(instancia, numEmpresa, icodpro, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de procurador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's answer; shares its log text with ObtenerContactosDeProcurador.
        /// </summary>
        public bool ExisteContactoDeProcurador(string instancia, int numEmpresa, int icodpro, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeProcurador(instancia, numEmpresa, icodpro, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de procurador: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        #region Perito
        /// <summary>
        /// Returns the DAO's answer for codigoPerito and idContacto; errors are logged and
        /// rethrown.
        /// </summary>
        public bool ExisteContactoDePerito(string instancia, int numEmpresa, int codigoPerito, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDePerito(instancia, numEmpresa, codigoPerito, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de perito: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Pass-through for the perito; shares its log text with ExisteContactoDePerito.
        /// </summary>
        public DataTable ObtenerContactosDePerito(string instancia, int numEmpresa, int codigoPerito)
        {
            try
            {
                return ContactosDao.ObtenerContactosDePerito(instancia, numEmpresa, codigoPerito);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de perito: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Adds without an existence check; errors are logged and rethrown.
        /// </summary>
        public void AñadirContactoAPerito(string instancia, int numEmpresa, int codigoPerito, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoAPerito(instancia, numEmpresa, codigoPerito, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a perito: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Removes by perito code and contact id, while borrarContactoDePerito below removes by id
        /// and linea.
        /// </summary>
        public void EliminarContactoDePerito(string instancia, int numEmpresa, int codigoPerito, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDePerito(instancia, numEmpresa, codigoPerito, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de perito: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same borrarContactLin call as the other borrar* methods; only the replacement message
        /// mentions perito.
        /// </summary>
        public void borrarContactoDePerito(string instancia, int numEmpresa, int id, int linea)
        {
            try
            {
                ContactosDao.borrarContactLin(instancia, numEmpresa, id, linea);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un contacto de perito");
            }
        }
        #endregion Perito

        #region Entidad Financiera
        /// <summary>
        /// Pass-through for the bank given by icodbanco; errors are logged and rethrown.
        /// </summary>
        public DataTable ObtenerContactosDeBanco(string instancia, int numEmpresa, int icodbanco)
        {
            try
            {
                return ContactosDao.ObtenerContactosDeBanco(instancia, numEmpresa, icodbanco);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de banco: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds without an existence check; errors are logged and rethrown.
        /// </summary>
        public void AñadirContactoABanco(string instancia, int numEmpresa, int icodbanco, int idContacto)
        {
            try
            {
                ContactosDao.AñadirContactoABanco(instancia, numEmpresa, icodbanco, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al añadir contacto a banco: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes one contact from the bank by icodbanco and idContacto.
        /// </summary>
        public void EliminarContactoDeBanco(string instancia, int numEmpresa, int icodbanco, int idContacto)
        {
            try
            {
                ContactosDao.EliminarContactoDeBanco(instancia, numEmpresa, icodbanco, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de banco: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Removes every contact link of the bank in one DAO call. Its log text is the same as the
        /// single-contact removal above, so the log does not tell the two apart.
        /// </summary>
        public void EliminarContactosDeBanco(string instancia, int numEmpresa, int icodbanco)
        {
            try
            {
                ContactosDao.EliminarContactosDeBanco(instancia, numEmpresa, icodbanco);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al eliminar contacto de banco: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's answer; shares its log text with ObtenerContactosDeBanco.
        /// </summary>
        public bool ExisteContactoDeBanco(string instancia, int numEmpresa, int icodbanco, int idContacto)
        {
            try
            {
                return ContactosDao.ExisteContactoDeBanco(instancia, numEmpresa, icodbanco, idContacto);
            }
            catch (Exception e)
            {
                string error = string.Format("Error al obtener contactos de banco: {0} - STACK: {1}", e.Message, e.StackTrace);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Generic form of the borrar* methods: the same borrarContactLin call by id and linea,
        /// with a message that names no owner type.
        /// </summary>
        public void borrarContactoById(string instancia, int numEmpresa, int id, int linea)
        {
            try
            {
                ContactosDao.borrarContactLin(instancia, numEmpresa, id, linea);
            }
            catch (InstanceNotFoundException instEx)
            {
                LogManager.RecordMessage(instEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un contacto de bd o fichero");
            }
        }

        #endregion Entidad Financiera
    }
}
