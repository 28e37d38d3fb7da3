/*
 * Acts as the service layer between callers and the emailer and mail DAOs for one tenant at a
 * time, named by the instancia string that every public method receives. Accounts, sent and unsent
 * messages, campaigns, signatures and per-operator emailer settings are read and written through
 * EmailerDao, while CorreoDao answers the attachment column check and clears signature references
 * in mail messages. Attachment and signature-image files are copied into, and deleted from, the
 * configured mail folder, and in multi-company mode each deletion also lowers the company's
 * recorded mail storage. Failures are logged with the full exception text and, in most methods,
 * replaced by a new Exception carrying only a short Spanish message. The only shared state is a
 * per-instance cache of the attachment column check, kept for the life of each ServicioEmailer
 * object.
 */
using System;
using System.Collections.Generic;
using Modelo.MicrosoftGraph.Context;
using Modelo.Servicios.ServicioComun;
using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo.Logs;
using Modelo.Cloud;
using System.Management.Instrumentation;
using System.Data;
using Modelo.Conversores;
using System.IO;
using Modelo.DAOs.EmailerDao;
using Modelo.Factorias;
using System.Threading.Tasks;
using Modelo.DAOs.CorreoDao;

namespace Modelo.Servicios.ServicioEmailer
{
    public class ServicioEmailer
    {
        /// <summary>
        /// Both DAOs are taken from FactoriaDAOs when the service object is built, and every
        /// database call in this class goes through these two fields.
        /// </summary>
        private EmailerDaoSqlServer EmailerDao = FactoriaDAOs.EmailerDAO;
        private CorreoDaoSqlServer CorreoDao = FactoriaDAOs.CorreoDAO;
        /// <summary>
        /// Maps an instance name to the result of CorreoDao.adjuntosAdmitenNvarchar, so the
        /// database is asked once per instance per service object. adjuntosAdmitenNvarchar fills it
        /// lazily.
        /// </summary>
        private Dictionary<string, bool> _adjuntosAdmitenNvarchar = new Dictionary<string, bool>();

        /// <summary>
        /// Returns whatever the DAO returns for the new account. Any failure is logged in full and
        /// replaced by a generic Exception that has no inner exception, so the details survive only
        /// in the log.
        /// </summary>
        public int crearCuentaEmailer(string instancia, cuenemailer cuenta)
        {
            try
            {
                return EmailerDao.crearCuentaEmailer(instancia, cuenta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al crear una cuenta");
            }
        }

        /// <summary>
        /// InstanceNotFoundException from the DAO becomes the not-found message, and every other
        /// failure becomes the generic update error. The specific clause must stay before catch
        /// (Exception), because the compiler rejects it after the general one.
        /// </summary>
        public void actualizarCuentaEmailer(string instancia, cuenemailer cuenta)
        {
            try
            {
                EmailerDao.actualizarCuentaEmailer(instancia, cuenta);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cuenta de emailer no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar una cuenta de emailer");
            }
        }

        /// <summary>
        /// The pair codOperador and linea identifies one account, here and in buscarCuentaEmailer
        /// and hacerCuentaEmailerPredeterminada. A missing account surfaces as the not-found
        /// message.
        /// </summary>
        public void borrarCuentaEmailer(string instancia, int codOperador, int linea)
        {
            try
            {
                EmailerDao.borrarCuentaEmailer(instancia, codOperador, linea);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cuenta de emailer no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar una cuenta de emailer");
            }
        }

        public cuenemailer buscarCuentaEmailer(string instancia, int codOperador, int linea)
        {
            try
            {
                return EmailerDao.buscarCuentaEmailer(instancia, codOperador, linea);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cuenta de emailer no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una cuenta de emailer");
            }
        }

        /// <summary>
        /// The failure message ends with codOperador, so operator 7 yields "...de un operador 7".
        /// </summary>
        public List<cuenemailer> obtenerCuentasEmailer(string instancia, int codOperador)
        {
            try
            {
                return EmailerDao.obtenerCuentasEmailer(instancia, codOperador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al obtener las cuentas de emailer de un operador " + codOperador);
            }
        }

        /// <summary>
        /// Only the error mapping is done here. The default flag itself is set by the DAO.
        /// </summary>
        public void hacerCuentaEmailerPredeterminada(string instancia, int codOperador, int linea)
        {
            try
            {
                EmailerDao.hacerCuentaEmailerPredeterminada(instancia, codOperador, linea);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cuenta de emailer no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al establecer una cuenta de emailer como predeterminada");
            }
        }

        /// <summary>
        /// A null instance is mapped to "" before the lookup because Dictionary keys cannot be
        /// null, so null and "" share one cached entry. The first call for an instance queries
        /// CorreoDao and stores the answer, and later calls return the stored value without asking
        /// the database again.
        /// </summary>
        public bool adjuntosAdmitenNvarchar(string instancia)
        {
            if (instancia == null)
                instancia = "";
            if (!_adjuntosAdmitenNvarchar.ContainsKey(instancia))
                _adjuntosAdmitenNvarchar.Add(instancia, CorreoDao.adjuntosAdmitenNvarchar(instancia));
            return _adjuntosAdmitenNvarchar[instancia];
        }

        /// <summary>
        /// Reads the instance's mail folder from configuration and hands the copy to
        /// Ficheros.copiarAdjuntoACarpeta, passing the negation of adjuntosAdmitenNvarchar as its
        /// flag. Callers store the returned string as the attachment's path, and for signatures
        /// they compare it against the source file name.
        /// </summary>
        public async Task<string> copiarAdjuntoACarpetaMail(string instancia, string ruta, byte[] contenido, string subdirectorio, MNGraphContext graphContext = null)
        {
            string savePath = ObtenerConfiguracion.directorioMail(instancia);
            return await Ficheros.copiarAdjuntoACarpeta(instancia, ruta, contenido, savePath, subdirectorio, !adjuntosAdmitenNvarchar(instancia), graphContext);
        }

        /// <summary>
        /// Shorthand used for signature images. It forwards ruta to the full overload with null
        /// content and a null subdirectory.
        /// </summary>
        public async Task<string> copiarAdjuntoACarpetaMail(string instancia, string ruta, MNGraphContext context = null)
        {
            return await copiarAdjuntoACarpetaMail(instancia, ruta, null, null, context);
        }

        /// <summary>
        /// Returns true only when the file was deleted. A path outside the mail folder, or a file
        /// that does not exist, is logged as a warning and returns false without throwing.
        /// </summary>
        public bool borrarAdjuntoDeCarpetaMail(string instancia, string ruta)
        {
            string carpetaMail = ObtenerConfiguracion.directorioMail(instancia);
            string rutadelete = ruta.Contains("file:///") ? ruta : carpetaMail + ruta;
             
            // The containment check runs before File.Exists, so a ruta with ".." segments cannot
            // reach a file outside the mail folder.
            if (rutaDentroDeCarpeta(carpetaMail, rutadelete) && File.Exists(rutadelete))
            {
                // In multi-company mode the file size is read before deletion, because it cannot
                // be measured afterwards. That size is then subtracted from the company's used
                // mail space.
                if (ObtenerConfiguracion.multipleEmpresa)
                {
                    long sz = Ficheros.GetTamaño(rutadelete);
                    // The company number is the instance name with underscores removed, so "_12"
                    // gives 12. A name that is not numeric after that makes Convert.ToInt32 throw,
                    // and this method has no catch.
                    Empresas.modificarTamañoOcupadoCorreos(Convert.ToInt32(instancia.Replace("_", "")), (-1) * sz);
                }
                File.Delete(rutadelete);
                return true;
            }
            else
            {
                LogManager.RecordMessage("No se ha encontrado el adjunto: " + rutadelete, LogManager.MessageType.WARNING);
                return false;
            }
        }

        /// <summary>
        /// Normalises both paths with Path.GetFullPath and tests for a case-insensitive prefix. The
        /// folder gets a trailing separator first, so a sibling such as "C:\MailOld\x" does not
        /// match "C:\Mail", and "C:\Mail\..\x.txt" resolves to "C:\x.txt" and fails. An empty
        /// folder means the current directory, and any exception while resolving returns false.
        /// </summary>
        private static bool rutaDentroDeCarpeta(string carpeta, string ruta)
        {
            try
            {
                string carpetaCompleta = Path.GetFullPath(string.IsNullOrEmpty(carpeta) ? "." : carpeta);
                if (!carpetaCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    carpetaCompleta += Path.DirectorySeparatorChar;
                string rutaCompleta = Path.GetFullPath(ruta);
                return rutaCompleta.StartsWith(carpetaCompleta, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An idCampana of -1 means no campaign and is stored as null. The message row is created
        /// first because its id links each attachment record. Each record stores the bare file name
        /// alongside the path returned by the copy. A null adjuntos list fails in the loop and ends
        /// in the generic error.
        /// </summary>
        public async Task crearCorreoEnviadoEmailer(string instancia, mail correo, List<adjuntoCorreo> adjuntos)
        {
            try
            {
                if (correo.idCampana == -1)
                    correo.idCampana = null;
                int idMensaje = EmailerDao.crearCorreoEnviadoEmailer(instancia, correo);

                foreach (adjuntoCorreo adj in adjuntos)
                {
                    // The subdirectory is recomputed for each attachment from the current local
                    // date in yyyy-MM-dd form, under an Emailer folder.
                    string subdirectorio = @"Emailer\" + DateTime.Now.ToString("yyyy-MM-dd");
                    var resul = await copiarAdjuntoACarpetaMail(instancia, adj.nombre, adj.contenido, subdirectorio, null);

                    EmailerDao.crearAdjuntoCorreoEnviado(instancia, idMensaje, Path.GetFileName(adj.nombre), resul, adj.ContentID, adj.oculto, true);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al crear un correo enviado por el emailer");
            }
        }

        /// <summary>
        /// Applies the same -1 to null campaign rule as crearCorreoEnviadoEmailer, but unsent
        /// messages carry no attachments here.
        /// </summary>
        public void crearCorreoNoEnviadoEmailer(string instancia, mail correo)
        {
            try
            {
                if (correo.idCampana == -1)
                    correo.idCampana = null;
                EmailerDao.crearCorreoNoEnviadoEmailer(instancia, correo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al crear un correo no enviado por el emailer");
            }
        }

        /// <summary>
        /// The creation time is stamped here with local DateTime.Now rather than taken from the
        /// caller. The new campaign's id from the DAO is returned.
        /// </summary>
        public int crearCampaña(string instancia, int numEmpresa, string nombre, string notas)
        {
            try
            {
                return EmailerDao.crearCampaña(instancia, numEmpresa, DateTime.Now, nombre, notas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al crear una campaña del emailer");
            }
        }

        public void actualizarCampaña(string instancia, int id, string nombre, string notas)
        {
            try
            {
                EmailerDao.actualizarCampaña(instancia, id, nombre, notas);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al actualizar una campaña del emailer");
            }
        }

        /// <summary>
        /// The campaign's unsent messages are deleted before the campaign row, so none is left
        /// referring to a removed campaign.
        /// </summary>
        public void borrarCampaña(string instancia, int id)
        {
            try
            {
                EmailerDao.borrarCorreosNoEnviadosCampaña(instancia, id);
                EmailerDao.borrarCampaña(instancia, id);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cuenta de emailer no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar una campaña");
            }
        }

        /// <summary>
        /// The failure message ends with numEmpresa.
        /// </summary>
        public List<campanaemailer> obtenerCampañas(string instancia, int numEmpresa)
        {
            try
            {
                return EmailerDao.obtenerCampañas(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Fallo al obtener las campaña de la empresa " + numEmpresa);
            }
        }

        public DataTable obtenerMensajesCampaña(string instancia, int numEmpresa, int idCampaña)
        {
            try
            {
                return EmailerDao.obtenerMensajesCampaña(instancia, numEmpresa, idCampaña);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los mensajes de una campaña");
            }
        }

        /// <summary>
        /// Not found is reported as a missing emailer message, separately from the generic lookup
        /// error.
        /// </summary>
        public mail buscarMensajeEmailer(string instancia, int id)
        {
            try
            {
                return EmailerDao.buscarMensajeEmailer(instancia, id);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Mensaje del emailer no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un mensaje del emailer");
            }
        }

        /// <summary>
        /// The two flags passed to the DAO are fixed here, so callers cannot choose them.
        /// </summary>
        public DataTable obtenerAdjuntosMensajeEmailer(string instancia, int id)
        {
            try
            {
                return EmailerDao.obtenerAdjuntosMensaje(instancia, id, true, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los adjuntos de un mensaje del emailer");
            }
        }

        #region Firmas
        /// <summary>
        /// A plain pass-through that hands the emailer flag to the DAO unchanged. Errors are mapped
        /// to the same message as obtenerFirmasOperador.
        /// </summary>
        public DataTable obtenerFirmas(string instancia, int codOperador, bool emailer)
        {
            try
            {
                return EmailerDao.obtenerFirmas(instancia, codOperador, emailer);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las firmas de un operador");
            }
        }
        public DataTable obtenerFirmasOperador(string instancia, int codOperador)
        {
            try
            {
                return EmailerDao.obtenerFirmasOperador(instancia, codOperador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las firmas de un operador");
            }
        }
        /// <summary>
        /// The DAO assigns the signature's line number, which is stored in firma.Linea before any
        /// image is processed because each image record and the final update are keyed by it. If a
        /// copied image's returned name differs from its source file name, every occurrence of that
        /// name in firmahtml is replaced; for example, "logo.png" stored as "logo_1.png" rewrites
        /// the src. The signature is saved again only when images were given, to persist the
        /// rewritten HTML.
        /// </summary>
        public async Task<Firmas> crearFirma(string instancia, Firmas firma, List<string> imagenes, bool emailer, MNGraphContext context = null)
        {
            try
            {
                firma.Linea = EmailerDao.crearFirma(instancia, firma, emailer);

                if (imagenes != null)
                {
                    foreach (var s in imagenes)
                    {
                        var resul = await copiarAdjuntoACarpetaMail(instancia, s, context);
                        var temp = resul;
                        var nomb = Path.GetFileName(s);
                        if (nomb != temp)
                            firma.firmahtml = firma.firmahtml.Replace(Path.GetFileName(s), temp);

                        // The copied name is passed both as the image and as its visual path.
                        EmailerDao.crearAdjuntoFirma(instancia, firma.iCodOpe, temp, temp, firma.Linea, emailer);
                    }
                    EmailerDao.actualizarFirma(instancia, firma, emailer);
                }
                return firma;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear una firma");
            }
        }

        /// <summary>
        /// When imagenes is given, the old attachment rows are read before they are deleted, so
        /// their files can still be located. New images are copied and recorded first, and only
        /// then are the old files removed, so a failed copy leaves the old files on disk. With
        /// imagenes null, existing attachments are kept and only the signature row is updated.
        /// </summary>
        public async Task<Firmas> actualizarFirma(string instancia, Firmas firma, List<string> imagenes, bool emailer, MNGraphContext graphContext = null)
        {
            try
            {
                if (imagenes != null)
                {

                    DataTable tablaFirmasBorrar = EmailerDao.obtenerAdjuntosFirma(instancia, firma.iCodOpe, firma.Linea, emailer);
                    EmailerDao.borrarAdjuntosFirma(instancia, firma.iCodOpe, firma.Linea, emailer);

                    foreach (var s in imagenes)
                    {
                        var resul = await copiarAdjuntoACarpetaMail(instancia, s, graphContext);
                        var temp = resul;
                        var nomb = Path.GetFileName(s);
                        if (temp != nomb)
                            firma.firmahtml = firma.firmahtml.Replace(nomb, temp);
                            
                         EmailerDao.crearAdjuntoFirma(instancia, firma.iCodOpe, temp, temp, firma.Linea, emailer);
                    }
                    if (tablaFirmasBorrar != null)
                    {
                        foreach (DataRow fila in tablaFirmasBorrar.Rows)
                        {
                            // The result of borrarAdjuntoDeCarpetaMail is ignored. A missing or
                            // out-of-folder file is only logged as a warning, and the update
                            // continues.
                            borrarAdjuntoDeCarpetaMail(instancia, fila["RutaImagenVisual"].ToString());
                        }
                    }
                }
                EmailerDao.actualizarFirma(instancia, firma, emailer);

                return firma;
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Firma no encontrada");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar una firma");
            }
        }

        public DataTable obtenerAdjuntosFirma(string instancia, int codOperador, int Linea, bool emailer)
        {
            try
            {
                return EmailerDao.obtenerAdjuntosFirma(instancia, codOperador, Linea, emailer);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar los adjuntos de una firma");
            }
        }

        /// <summary>
        /// Uses the same not-found mapping as actualizarFirma, keyed by operator, line and the
        /// emailer flag.
        /// </summary>
        public Firmas buscarFirma(string instancia, int iCodOpe, int Linea, bool emailer)
        {
            try
            {
                return EmailerDao.buscarFirma(instancia, iCodOpe, Linea, emailer);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Firma no encontrada");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una firma");
            }
        }

        /// <summary>
        /// Files are deleted first, while their paths can still be read from the attachment rows.
        /// The attachment rows go next, then the signature itself, and for non-emailer signatures
        /// the references in mail messages are cleared last.
        /// </summary>
        public void borrarFirma(string instancia, int codOperador, int Linea, bool emailer)
        {
            try
            {
                DataTable tablaFirmasBorrar = EmailerDao.obtenerAdjuntosFirma(instancia, codOperador, Linea, emailer);
                foreach (DataRow fila in tablaFirmasBorrar.Rows)
                {
                    borrarAdjuntoDeCarpetaMail(instancia, fila["RutaImagenVisual"].ToString());
                }
                EmailerDao.borrarAdjuntosFirma(instancia, codOperador, Linea, emailer);
                EmailerDao.borrarFirma(instancia, codOperador, Linea, emailer);
                if (!emailer)
                    borrarReferenciasDeFirmaEnCuentas(instancia, codOperador, Linea, emailer);

            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Firma no encontrada");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar una firma");
            }
        }

        /// <summary>
        /// Clears references to the signature from both kinds of mail messages (true and false).
        /// Emailer signatures are rejected with NotSupportedException, which the catch below turns
        /// into the generic error. borrarFirma therefore calls this only for non-emailer
        /// signatures.
        /// </summary>
        public void borrarReferenciasDeFirmaEnCuentas(string instancia, int codOperador, int Linea, bool emailer)
        {
            try
            {
                if (emailer) throw new NotSupportedException();
                CorreoDao.borrarReferenciasFirmaMensajes(instancia, codOperador, Linea, true);
                CorreoDao.borrarReferenciasFirmaMensajes(instancia, codOperador, Linea, false);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar una cuenta de correo");
            }
        }

        /// <summary>
        /// No InstanceNotFoundException clause is present, so a missing signature ends in the same
        /// generic error as any other failure.
        /// </summary>
        public void hacerFirmaPredeterminada(string instancia, int codOperador, int linea, bool emailer)
        {
            try
            {
                EmailerDao.hacerFirmaPredeterminada(instancia, codOperador, linea, emailer);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al hacer una firma predeterminada");
            }
        }

        /// <summary>
        /// Any failure is reported with the operator number appended to the message.
        /// </summary>
        public Firmas obtenerFirmaPredeterminada(string instancia, int codOperador, bool emailer)
        {
            try
            {
                return EmailerDao.obtenerFirmaPredeterminada(instancia, codOperador, emailer);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener la firma predeterminada del operador " + codOperador);
            }
        }

        #endregion

        /// <summary>
        /// Works as an upsert. When the DAO update reports false, a new configuration row is
        /// created from the same object. Unlike most methods here, errors are logged and rethrown
        /// with throw, so the original exception and its stack reach the caller.
        /// </summary>
        public void actualizarConfiguracionEmailer(string instancia, confemailer conf)
        {
            try
            {
                if (!EmailerDao.actualizarConfiguracionEmailer(instancia, conf))
                {
                    EmailerDao.crearConfiguracionEmailer(instancia, conf);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }

        /// <summary>
        /// When no configuration exists for codope, a default one is built, saved and returned, so
        /// the first read also creates the row. Every option defaults to false except
        /// crearactuacionenvio, which defaults to true. Errors rethrow the original exception after
        /// logging.
        /// </summary>
        public confemailer obtenerConfiguracionEmailer(string instancia, int codope)
        {
            try
            {
               
                confemailer conf = EmailerDao.obtenerConfiguracionEmailer(instancia, codope);
                if (conf == null)
                {
                    conf = new confemailer();
                    conf.codope = codope;
                    conf.confirmacionlectura = false;
                    conf.enviartodasdirecciones = false;
                    conf.evitarenvioduplicados = false;
                    conf.unicocorreoporcliente = false;
                    conf.crearactuacionenvio = true;
                    EmailerDao.crearConfiguracionEmailer(instancia, conf);
                }
                return conf;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

    }
}
