/*
 * Groups the DocSign operations of the main application: listing attachments sent for signature,
 * updating their signing state, moving a signature guid from the unsigned mail's attachment to the
 * signed one, and loading or saving the company's DocSign configuration. Every public method wraps
 * its calls in try/catch. Depending on the method, errors are logged and then swallowed, turned
 * into a null result, or replaced by a generic exception. insertarPropiedadesAdjun has no handler
 * of its own, and actualizarAdjuntoAFirmado relies on that to undo its first step.
 * Servicios.ServicioDocSign exposes one shared instance.
 */
using Modelo.DocSign.Entidades;
using Modelo.Factorias;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Schema;
using static ModeloServicios.DocumentosSign.ServiciosDocSign;

namespace Modelo.DocSign.Servicios
{
    public class ServicioDocSign
    {
        /// <summary>
        /// Appends the pending-state filter to the caller's own list, so the caller sees the extra
        /// entry afterwards and reusing the list repeats it. A null list with pendientesFirma set
        /// throws inside the try, and the method then returns null. The two empty strings mean no
        /// extra fields and no join.
        /// </summary>
        public DataTable obtenerDocumentosSign(string instancia, int numEmpresa, List<string> filtros, bool pendientesFirma = false)
        {
            try
            {
                if(pendientesFirma) filtros.Add("(estadoFirma = 'Enviado para Aceptación Web')");
                return FactoriaDAOs.DocSignDAO.obtenerAdjuntosDocSign(instancia, numEmpresa, filtros, "", "");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Builds its own filter list, so no caller state changes. With pendientesFirma false the
        /// list stays empty and the DAO receives no filters.
        /// </summary>
        public DataTable obtenerDocumentosSign(string instancia, int numEmpresa,  bool pendientesFirma)
        {
            try
            {
                List<string> filtros = new List<string>();
                if (pendientesFirma) filtros.Add(string.Format("(estadoFirma = '{0}')", 
                    "Enviado con Mail Accept"));
                return FactoriaDAOs.DocSignDAO.obtenerAdjuntosDocSign(instancia, numEmpresa, filtros, "", "");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Returns the DocSign attachments joined with their mail association. It adds the
        /// attachments signed with a certificate or a Wacom pad, taken from the general attachment
        /// search. The same filtros list, including any state filter added here, goes to both
        /// queries.
        /// </summary>
        public DataTable obtenerDocumentosSignBuscador(string instancia, int numEmpresa, List<string> filtros, bool pendientesFirma = false)
        {
            try
            {
                if (pendientesFirma) filtros.Add(string.Format("(estadoFirma = '{0}')",
                    "Enviado con Mail Accept"));

                string campos = " ma.usuario, ma.origen AS origenAsociacion, ma.dcto, ma.ano";
                string join = " INNER JOIN mailasociacion ma ON adj.Id=ma.idMail";
                DataTable tablaDocSign = FactoriaDAOs.DocSignDAO.obtenerAdjuntosDocSign(instancia, numEmpresa, filtros, campos,join);
                DataTable tablaAdjunComplete = ServicioPropiedadesAdjun.buscarAdjuntos(instancia, 
                    numEmpresa, null, true, filtros, true, null);
                // Both checks are needed because CopyToDataTable throws on an empty sequence. The
                // merge therefore runs only when at least one signed row exists; otherwise the
                // first table is returned unchanged.
                if (tablaAdjunComplete.Rows.Count > 0)
                {
                    var firmados = tablaAdjunComplete.AsEnumerable().Where(row => (row.Field<string>("estadoFirma") == "Firmado con Certificado Digital") || (row.Field<string>("estadoFirma") == "Firmado con Wacom"));
                    if (firmados.Count() > 0)
                    {
                        tablaAdjunComplete = firmados.CopyToDataTable();
                        // Merge adds the signed rows to the DocSign table. Any column the DocSign
                        // table lacks is added to its schema, since the default schema action is
                        // Add.
                        tablaDocSign.Merge(tablaAdjunComplete);
                    }
                }
                return tablaDocSign;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }
        
        /// <summary>
        /// Actualiza la información del correo original y transforma
        /// el adjunto para poder pasarlo a firmado por el admin.
        /// </summary>
        public void actualizarAdjuntoAFirmado(string instancia, string guid, mail correoSinFirmar, mail correoFirmado)
        {
            try
            {
                // Nothing happens without a guid, an unsigned mail, and a signed mail that has
                // attachments.
                if (correoFirmado == null || correoFirmado.adjuntos == 0 || correoSinFirmar == null || string.IsNullOrWhiteSpace(guid)) return;
               
                // Reads the properties of the unsigned mail's attachment. Only a record whose
                // state is still 'Enviado con Mail Accept' is moved.
                var adjOrigen = Modelo.Factorias.Servicios.ServicioCorreo.buscarAdjuntoMensaje(instancia, correoSinFirmar.id, 1, true);
                if (adjOrigen.idPropAdjun > 0) // si tiene la propiedad guid
                {
                    propiedadesAdjun adj = adjOrigen;
                    if (adj != null && adj.estadoFirma == "Enviado con Mail Accept")
                    {
                        // The original guid, state and date are kept so they can be written back
                        // if creating the signed attachment's record fails. They are cleared and
                        // saved before the signed attachment takes the guid.
                        var guidOrigen = adj.guid;
                        var estadoOrigen = adj.estadoFirma;
                        var fechaOrigen = adj.fechaFirma;
                        adj.guid = null;
                        adj.estadoFirma = null;
                        adj.fechaFirma = null;
                        ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, -1, adj);
                        try
                        {
                            // Creates the signed mail's attachment record with the same guid, the
                            // state 'Aceptado con Mail Accept' and the current time as signing
                            // date.
                            insertarPropiedadesAdjun(instancia, correoFirmado.id, guid, true);
                        }
                        catch
                        {
                            // Compensating step: restores the original values and rethrows. The
                            // outer catch logs the exception, so callers never see the failure. If
                            // the restore itself throws, that exception is the one logged.
                            adj.guid = guidOrigen;
                            adj.estadoFirma = estadoOrigen;
                            adj.fechaFirma = fechaOrigen;
                            ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, -1, adj);
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }

        /// <summary>
        /// The two overloads identify the attachment by guid or by original attachment id. Both log
        /// and swallow any error, so a failed update is silent to the caller.
        /// </summary>
        public void actualizarEstadoFirma(string instancia, int? numEmpresa, string guid, string estado)
        {
            try
            {
                FactoriaDAOs.DocSignDAO.actualizarEstadoFirma(instancia, numEmpresa, guid, estado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }
        public void actualizarEstadoFirma(string instancia, int? numEmpresa, int idAdjunOrigen, string estado)
        {
            try
            {
                FactoriaDAOs.DocSignDAO.actualizarEstadoFirma(instancia, numEmpresa, idAdjunOrigen, estado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }
        /// <param name="instancia">número de usuario.</param>
        /// <param name="numEmpresa">0,1,2,3.</param>
        /// <param name="idCorreo">identificador del correo.</param>
        public void actualizarEstadoFirmaSegFromMail(string instancia, int numEmpresa, int idCorreo)
        {
            try
            {
                // Passes the mail id together with the pendiente and firmadoWeb states; how those
                // states are applied is decided by the DAO.
                FactoriaDAOs.DocSignDAO.actualizarEstadoFirmaActuacion(instancia, numEmpresa, idCorreo, AuxDocSign.EstadoFirma.pendiente, AuxDocSign.EstadoFirma.firmadoWeb);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }
        /// <param name="instancia">número de usuario.</param>
        /// <param name="numEmpresa">0,1,2,3.</param>
        /// <param name="icodOpor">numero entero del campo icodopor de la tabla CLIENTES.</param>
        public void actualizarEstadoFirmaOporcli(string instancia, int numEmpresa, int icodOpor, AuxDocSign.EstadoFirma estado = AuxDocSign.EstadoFirma.pendiente)
        {
            try
            {
                FactoriaDAOs.DocSignDAO.actualizarEstadoFirmaOpor(instancia, numEmpresa, icodOpor , estado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }
        /// <summary>
        /// Returns null on error. configDocSign.obtenerConfiguracionDocSign turns that null into
        /// the default configuration, so a failed read looks the same as an unconfigured company.
        /// </summary>
        public static configDocSign obtenerConfiguracionDocSign(string instancia)
        {
            try
            {
                return FactoriaDAOs.DocSignDAO.obtenerConfigDocSign(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }
        
        /// <summary>
        /// Saves each setting as its own key under the docsign section, not as the packed integer
        /// from SerializarOpciones. On failure the original error is only logged, and the caller
        /// receives a new exception with a fixed message and no inner detail.
        /// </summary>
        public void guardarConfiguracionDocSign(string instancia, configDocSign config)
        {
            try
            {
                ServicioComun.guardarConfiguracion(instancia, configDocSign.SECCION_CONFIGURACION, "caducidad", config.caducidad);
                ServicioComun.guardarConfiguracion(instancia, configDocSign.SECCION_CONFIGURACION, "mostrarAceptacion", config.mostrarAceptacion);
                ServicioComun.guardarConfiguracion(instancia, configDocSign.SECCION_CONFIGURACION, "mostrarNombre", config.mostrarNombre);
                ServicioComun.guardarConfiguracion(instancia, configDocSign.SECCION_CONFIGURACION, "mostrarNif", config.mostrarNif);
                ServicioComun.guardarConfiguracion(instancia, configDocSign.SECCION_CONFIGURACION, "mostrarFirma", config.mostrarFirma);

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al guardar el documento");
            }
        }
        /// <summary>
        /// Crea las propiedades del adjunto, tanto el enviado para firmar
        /// como el devuelto.
        /// </summary>
        public void CrearPropiedadesAdjun(string instancia, int idMensaje, string guid, bool firmado = false)
        {
            // Wraps the private insert and logs only ex.Message. Any failure is swallowed.
            try
            {
                insertarPropiedadesAdjun(instancia, idMensaje, guid, firmado);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error creando propiedades adjunto:" + ex.Message);
            }
        }

        /// <summary>
        /// The attachment is looked up with false as the last argument, unlike the true used when
        /// reading the unsigned mail's attachment.
        /// </summary>
        private void insertarPropiedadesAdjun(string instancia, int idMensaje, string guid, bool firmado)
        {
                var adjun = ServicioCorreo.buscarAdjuntoMensaje(instancia, idMensaje, 1, false);
                propiedadesAdjun propAdj = new propiedadesAdjun();
                propAdj.idAdjun = adjun.idAdjun;
                propAdj.idTablaOrigen = (short)OrigenAdjunto.CorreoEnviado;
                propAdj.guid = guid;
                propAdj.estadoFirma = firmado ? "Aceptado con Mail Accept"
                    : "Enviado con Mail Accept";
                // Only the returned, signed copy gets a signing date. The copy sent for signature
                // keeps fechaFirma unset.
                if (firmado) propAdj.fechaFirma = DateTime.Now;
                ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, (int)OrigenAdjunto.CorreoEnviado, propAdj);
        }

    }
}
