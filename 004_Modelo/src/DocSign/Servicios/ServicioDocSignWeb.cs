/*
 * Wraps the DocumentoSign DAO to read and store signing documents, their recipients and signature
 * data, and the outgoing DocSign emails. Each method writes the exception text to the DocSign log
 * file, which itself ignores write errors. Most methods then throw a new exception with a fixed
 * message; guardarDocumentoSign and obtenerListaEmails return null instead. The static Servicios
 * class lazily creates one instance of this service and one of ServicioDocSign and hands the same
 * ones to every caller, including configDocSign.Guardar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DocSign.Entidades;
using DalsaZa.DAOs.Factorias;
using Modelo.DocSign.Logs;
using ModeloServicios.DocumentosSign;
using Modelo.Entidades;

namespace Modelo.DocSign.Servicios
{
    /// <summary>
    /// Service used by the public signing web. It goes through the DalsaZa DAOs and logs to the
    /// daily DocSign file.
    /// </summary>
    public class ServicioDocSignWeb
    {
        /// <summary>
        /// Looks up by id and passes null for the guid. The guid overload below does the reverse,
        /// so the DAO receives exactly one key.
        /// </summary>
        public DocumentoSign buscarDocumentoSign(int idDoc, bool soloSinFirma = false)
        {
            try
            {
                return FactoriaDAOs.DocumentoSignDAO.buscarDocumentoSign(idDoc, null, soloSinFirma);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al buscar el documento");
            }
        }
        public DocumentoSign buscarDocumentoSign(string guid, bool soloSinFirma = false)
        {
            try //metodo llamado desde la web pública de firma, por ello 
                //llamada a dalsaza y no a un servicio normal
            {
                return FactoriaDAOs.DocumentoSignDAO.buscarDocumentoSign(null, guid, soloSinFirma);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al buscar el documento");
            }
        }
        public Destinatario buscarDocumentoDestinatario(string guid)
        {
            try
            {
                return FactoriaDAOs.DocumentoSignDAO.buscarDocumentoDestinatario(guid);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al buscar el documento");
            }
        }
        /// <summary>
        /// Returns null when saving fails, after the error has been logged.
        /// </summary>
        public int? guardarDocumentoSign(DocumentoSign documento)
        {
            try
            {
                return FactoriaDAOs.DocumentoSignDAO.guardarDocumentoSign(documento);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                return null;
            }
        }
        public void crearDestinatario(Destinatario dest)
        {
            try
            {
                FactoriaDAOs.DocumentoSignDAO.crearDestinatario(dest);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al crear el documento");
            }
        }
        /// <summary>
        /// The recipient is saved first, and only a recipient that has signed causes the whole
        /// document to be marked as signed. If that second step fails, the recipient stays saved
        /// and the caller still gets an exception.
        /// </summary>
        public void guardarDestinatario(Destinatario dest)
        {
            try
            {
                FactoriaDAOs.DocumentoSignDAO.guardarDestinatario(dest);
                if (dest.firma)
                    FactoriaDAOs.DocumentoSignDAO.actualizarDocumentoAFirmado(dest.idDocumento);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al guardar el documento");
            }
        }
        public void guardarDatosFirma(int idDestinatario, Dictionary<string, string> datos)
        {
            try
            {
                // An empty dictionary skips the DAO call. A null one throws inside the try and
                // surfaces as the generic save error.
                if (datos.Count > 0)
                    FactoriaDAOs.DocumentoSignDAO.guardarDatosFirma(idDestinatario, datos);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al guardar el documento");
            }
        }
        public void insertarEmail(string destinatarios, string adjunto, string guid)
        {
            try
            {
                FactoriaDAOs.DocumentoSignDAO.insertarEmail(destinatarios, adjunto, guid);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al guardar el documento");
            }
        }
        public DataTable obtenerEmails(EstadoCorreo estado = EstadoCorreo.todos)
        {
            try
            {
                return FactoriaDAOs.DocumentoSignDAO.obtenerEmails(estado);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al obtener emails");
            }
        }

         /// <summary>
         /// obtenerEmails throws rather than returning null, so its errors end up in this catch and
         /// become a null list. A table with no rows gives an empty list, which lets callers tell a
         /// failure apart from having no mail.
         /// </summary>
         public List<mailSign> obtenerListaEmails(EstadoCorreo estado = EstadoCorreo.todos)
        {
            List<mailSign> emails= new List<mailSign>();
            try
            {
                var tablaEmails = obtenerEmails(estado);
                if (tablaEmails != null && tablaEmails.Rows.Count > 0)
                    foreach (DataRow fila in tablaEmails.Rows)
                        emails.Add(mailSign.FromDataRow(fila));
                return emails;
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al obtener Lista Email. " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// fechaEnvio is optional and is passed as null when omitted.
        /// </summary>
        public void actualizarEmail(int id, EstadoCorreo estado, DateTime? fechaEnvio = null)
        {
            try
            {
                FactoriaDAOs.DocumentoSignDAO.actualizarEmail(id, estado, fechaEnvio);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al guardar el mail");
            }
        }
        public enum EstadoCorreo
        {
            todos = -1,
            pendiente = 0,
            enviado = 1,
            error = 2
        }
    }

    public static class Servicios
    {
        private static ServicioDocSignWeb servicioDocSignWeb;
        private static ServicioDocSign servicioDocSign;

        /// <summary>
        /// Lazy creation is not locked, so simultaneous first calls could build two instances.
        /// Neither service class has fields, so any of those instances behaves the same.
        /// </summary>
        public static ServicioDocSignWeb ServicioDocSignWeb
        {
            get
            {
                if (servicioDocSignWeb == null)
                    servicioDocSignWeb = new ServicioDocSignWeb();
                return servicioDocSignWeb;
            }
            private set
            {
                servicioDocSignWeb = value;
            }
        }
        public static ServicioDocSign ServicioDocSign
        {
            get
            {
                if (servicioDocSign == null)
                    servicioDocSign = new ServicioDocSign();
                return servicioDocSign;
            }
            private set
            {
                servicioDocSign = value;
            }
        }
    }
}
