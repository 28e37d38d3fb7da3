/*
 * Builds googledocs records and passes them, with an instancia and a company number, to one
 * GoogleDocsDaoSqlServer that the DAO does all storage and lookup through. The create methods
 * differ only in which keys they fill: origen marks a cliente or an expediente, dcto holds the
 * client code or the case number, ano holds the year for expedientes, and dfechaact with linea
 * identify an actuación. Every method logs any exception at ERROR level under the instancia and
 * then throws a plain Exception, whose message is all the caller receives.
 */
using System;
using System.Data;
using System.Management.Instrumentation;

using Modelo.Entidades;
using Modelo.DAOs.GoogleDocsDao;
using Modelo.Logs;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioGoogleDocs
{
    public class ServicioGoogleDocs
    {
        /// <summary>
        /// The field initialiser runs once per service instance, so every method of that instance
        /// uses the same DAO object.
        /// </summary>
        private GoogleDocsDaoSqlServer GoogleDocsDao = FactoriaDAOs.GoogleDocsDAO;

        /// <summary>
        /// Stored in googledocs.tipoDocumento through a short cast, so doc is saved as 0 and xls as
        /// 1; reordering these members changes the stored values.
        /// </summary>
        public enum tipoDocumento
        {
            doc,
            xls
        }

        /// <summary>
        /// These explicit values are what goes into googledocs.origen: cliente is 5 and expediente
        /// is 1. Rows already saved keep matching only while the numbers stay fixed.
        /// </summary>
        public enum origen
        {
            cliente = 5,
            expediente = 1
        };

        public void eliminarDocumento(string instancia, int numEmpresa, int id)
        {
            try
            {
                GoogleDocsDao.eliminarDocumento(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException ex)
            {
                // A not-found from the DAO gets its own message. This catch has to stay above the
                // general one, because C# rejects a catch for a derived type placed after a catch
                // of its base type.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The new Exception carries no inner exception, so the original type and stack
                // trace are kept only in the log entry written just above.
                throw new Exception("No se ha encontrado el documento");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Ha ocurrido un error al eliminar el documento");
            }
        }

        /**
         * Capa Cliente
         */

        public int crearDocumentoCliente(String instancia, int numEmpresa, DateTime fecha, String titulo, String googleid, ServicioGoogleDocs.tipoDocumento tipo, int icodcli)
        {
            try 
            {
                // Client documents leave ano, dfechaact and linea unset on the new object.
                googledocs gd = new googledocs();
                gd.fecha = fecha;
                gd.titulo = titulo;
                gd.googleid = googleid;
                // Example: tipo xls is cast to (short)1 and origen cliente to 5, so a document for
                // icodcli 300 is saved with origen 5 and dcto 300.
                gd.tipoDocumento = (short)tipo;
                gd.origen = (int)ServicioGoogleDocs.origen.cliente;
                gd.dcto = icodcli;

                // Returns, unchanged, the int that the DAO's crearDocumento gives back.
                return GoogleDocsDao.crearDocumento(instancia, numEmpresa, gd);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosCliente(String instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Only the client code is passed; the year, actuación date and linea arguments go
                // to obtenerDocumentos as null.
                return GoogleDocsDao.obtenerDocumentos(instancia, numEmpresa, icodcli, null, null, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar los documento del cliente " + icodcli);
            }
        }

        /**
         * Capa Expediente
         */
        public int crearDocumentoExpediente(String instancia, int numEmpresa, DateTime fecha, String titulo, String googleid, ServicioGoogleDocs.tipoDocumento tipo, int inumexp, int iyear)
        {
            try
            {
                googledocs gd = new googledocs();
                gd.fecha = fecha;
                gd.titulo = titulo;
                gd.googleid = googleid;
                gd.tipoDocumento = (short)tipo;
                gd.origen = (int)ServicioGoogleDocs.origen.expediente;
                // dcto is shared: here it holds the case number, while the cliente methods store
                // the client code in the same field. Origen 1 or 5 tells the two apart.
                gd.dcto = inumexp;
                gd.ano = iyear;

                return GoogleDocsDao.crearDocumento(instancia, numEmpresa, gd);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosExpediente(String instancia, int numEmpresa,int inumexp, int iyear)
        {
            try
            {
                // The case number and year are passed, while the actuación date and linea stay
                // null.
                return GoogleDocsDao.obtenerDocumentos(instancia, numEmpresa, inumexp, iyear, null, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar los documento del expediente " + inumexp + " " + iyear);
            }
        }

        /**
         * Capa Actuación Cliente
         */
        public int crearDocumentoActuacionCliente(String instancia, int numEmpresa, DateTime fecha, String titulo, String googleid, ServicioGoogleDocs.tipoDocumento tipo, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                googledocs gd = new googledocs();
                gd.fecha = fecha;
                gd.titulo = titulo;
                gd.googleid = googleid;
                gd.tipoDocumento = (short)tipo;
                // An actuación of a client reuses origen cliente. Only the dfechaact and linea set
                // below set it apart from a plain client document.
                gd.origen = (int)ServicioGoogleDocs.origen.cliente;
                gd.dcto = icodcli;
                gd.dfechaact = dfechaact;
                gd.linea = linea;

                return GoogleDocsDao.crearDocumento(instancia, numEmpresa, gd);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosActuacionCliente(String instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                // The year is null because client actuaciones never set ano; the date and linea
                // narrow the lookup to a single actuación.
                return GoogleDocsDao.obtenerDocumentos(instancia, numEmpresa, icodcli, null, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar los documento de una actuación del cliente " + icodcli +" - "+ dfechaact.ToShortDateString() + " " + linea);
            }
        }

        /**
         * Capa Actuación Expediente
         */
        public int crearDocumentoActuacionExpediente(String instancia, int numEmpresa, DateTime fecha, String titulo, String googleid, ServicioGoogleDocs.tipoDocumento tipo, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                googledocs gd = new googledocs();
                gd.fecha = fecha;
                gd.titulo = titulo;
                gd.googleid = googleid;
                gd.tipoDocumento = (short)tipo;
                // Fills every key this service uses: origen expediente, case number, year,
                // actuación date and linea.
                gd.origen = (int)ServicioGoogleDocs.origen.expediente;
                gd.dcto = inumexp;
                gd.ano = iyear;
                gd.dfechaact = dfechaact;
                gd.linea = linea;

                return GoogleDocsDao.crearDocumento(instancia, numEmpresa, gd);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosActuacionExpediente(String instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                // All four key values are passed and none is null.
                return GoogleDocsDao.obtenerDocumentos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // ToShortDateString follows the current culture, so the date's format in this
                // message depends on the thread's culture settings.
                throw new Exception("Error al buscar los documento de una actuación del expediente " + inumexp + "/"+ iyear+ " - " + dfechaact.ToShortDateString() + " " + linea);
            }
        }

        public googledocs buscarDocumento(String instancia, int numEmpresa, int id)
        {
            try
            {
                return GoogleDocsDao.buscarDocumento(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar documento de id: " + id);
            }
        }

        public void actualizarDocumento(String instancia, int numEmpresa, googledocs doc)
        {
            try
            {
                // The whole googledocs object is handed to the DAO, which decides which of its
                // fields get written.
                GoogleDocsDao.actualizarDocumento(instancia, numEmpresa, doc);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar documento de id: "+doc.id);
            }
        }
    }
}
