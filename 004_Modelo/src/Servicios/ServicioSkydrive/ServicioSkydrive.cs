/*
 * Creates and lists skydrivedocs records, each tied to a client or to a case file and optionally
 * to one of its actions, through one DAO held by the service instance. The create methods fill a
 * new skydrivedocs entity: origen comes from the origen enum, dcto holds the client code or case
 * number, and ano, dfechaact and linea are set only by the variants that take them. Each create
 * method then returns the DAO's result. The query methods pass the same four keys by position to a
 * single DAO method, with null for keys that do not apply. Every method logs the caught exception
 * under the instance and throws a new Exception with a fixed message, so callers see only that
 * message.
 */
using System;
using Modelo.Factorias;
using Modelo.Entidades;
using System.Data;
using Modelo.DAOs.SkydriveDao;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioSkydrive
{
    public class ServicioSkydrive
    {
        /// <summary>
        /// Obtained from FactoriaDAOs once for each service instance and shared by every method.
        /// </summary>
        private SkydriveDaoSqlServer SkydriveDao = FactoriaDAOs.SkydriveDAO;

        /// <summary>
        /// Elimina definitivamente el fichero a partir de su Id en la tabla de skydrivedocs
        /// </summary>
        public void eliminarDocumento(string instancia, Int32 numEmpresa, Int32 id)
        {
            // The specific InstanceNotFoundException has to be caught before the general
            // Exception. On both paths the original error is replaced by a generic message, and
            // its details stay only in the log.
            try
            {
                SkydriveDao.eliminarDocumento(instancia, numEmpresa, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha encontrado el documento");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Ha ocurrido un error al eliminar el documento");
            }
        }

        /// <summary>
        /// Numeric codes stored in skydrivedocs.origen. Creating a client document and creating a
        /// case document differ mainly in which member is written here.
        /// </summary>
        public enum origen
        {
            cliente = 5,
            expediente = 1
        }

        /// <summary>
        /// Cast to short when stored, so xls is written as 1 and doc as 0.
        /// </summary>
        public enum tipoDocumento
        {
            doc=0,
            xls=1
        }

        /// <summary>
        /// Sets only fecha, titulo, skydriveid, tipoDocumento, origen and dcto. ano, dfechaact and
        /// linea are not assigned here.
        /// </summary>
        public int crearDocumentoCliente(string instancia, int numEmpresa, DateTime fecha, string titulo, string skydriveid, tipoDocumento tipo, int icodcli)
        {
            try
            {
                skydrivedocs documento = new skydrivedocs();
                documento.fecha = fecha;
                documento.titulo = titulo;
                documento.skydriveid = skydriveid;
                documento.tipoDocumento = (short)tipo;
                // For example, a client document is stored with origen 5 and the client code in
                // dcto, and a case document is stored with origen 1.
                documento.origen = (int)origen.cliente;
                documento.dcto = icodcli;

                return SkydriveDao.crearDocumento(instancia, numEmpresa, documento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Only the first key is filled in. Year, action date and line are passed as null
                // in the order that the other queries also use.
                return SkydriveDao.obtenerDocumentos(instancia, numEmpresa, icodcli, null, null, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar los documento del cliente " + icodcli);
            }
        }

        public int crearDocumentoExpediente(string instancia,int numEmpresa, DateTime fecha, string titulo, string skydriveid, tipoDocumento tipo, int inumexp, int iyear)
        {
            try
            {
                skydrivedocs documento = new skydrivedocs();
                documento.fecha = fecha;
                documento.titulo = titulo;
                documento.skydriveid = skydriveid;
                documento.tipoDocumento = (short)tipo;
                documento.origen = (int)origen.expediente;
                documento.dcto = inumexp;
                // Only the case-file creators set ano; the client-origin creators never assign it.
                documento.ano = iyear;

                return SkydriveDao.crearDocumento(instancia, numEmpresa, documento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // The error message joins number and year with a space, so inumexp 12 and iyear 7
                // produce "12 7".
                return SkydriveDao.obtenerDocumentos(instancia, numEmpresa, inumexp, iyear, null, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar los documento del expediente " + inumexp + " " + iyear);
            }
        }

        /// <summary>
        /// Adds dfechaact and linea to the client fields, which ties the document to one client
        /// action. ano stays unassigned.
        /// </summary>
        public int crearDocumentoActuacionCliente(string instancia, int numEmpresa, DateTime fecha, string titulo, string skydriveid, tipoDocumento tipo, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                skydrivedocs documento = new skydrivedocs();
                documento.fecha = fecha;
                documento.titulo = titulo;
                documento.skydriveid = skydriveid;
                documento.tipoDocumento = (short)tipo;
                documento.origen = (int)origen.cliente;
                documento.dcto = icodcli;
                documento.dfechaact = dfechaact;
                documento.linea = linea;

                return SkydriveDao.crearDocumento(instancia, numEmpresa, documento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                // The year slot gets null, so the action date and line sit in the same argument
                // positions as in the case-file action query.
                return SkydriveDao.obtenerDocumentos(instancia, numEmpresa, icodcli, null, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                // ToShortDateString formats the date with the current culture, so the message text
                // depends on the thread's culture settings.
                throw new Exception("Error al buscar los documento de una actuación del cliente " + icodcli + " - " + dfechaact.ToShortDateString() + " " + linea);
            }
        }

        /// <summary>
        /// The only creator that assigns every key on the entity: case number, year, action date
        /// and line.
        /// </summary>
        public int crearDocumentoActuacionExpediente(string instancia, int numEmpresa, DateTime fecha, string titulo, string skydriveid, tipoDocumento tipo, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                skydrivedocs documento = new skydrivedocs();
                documento.fecha = fecha;
                documento.titulo = titulo;
                documento.skydriveid = skydriveid;
                documento.tipoDocumento = (short)tipo;
                documento.origen = (int)origen.expediente;
                documento.dcto = inumexp;
                documento.ano = iyear;
                documento.dfechaact = dfechaact;
                documento.linea = linea;

                return SkydriveDao.crearDocumento(instancia, numEmpresa, documento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un documento");
            }
        }

        public DataTable obtenerDocumentosActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            try
            {
                // The only query that supplies all four keys with no null.
                return SkydriveDao.obtenerDocumentos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                // Case number and year are joined with "/" in this message, unlike the space used
                // in obtenerDocumentosExpediente.
                throw new Exception("Error al buscar los documento de una actuación del expediente " + inumexp + "/" + iyear + " - " + dfechaact.ToShortDateString() + " " + linea);
            }
        }


    }
}
