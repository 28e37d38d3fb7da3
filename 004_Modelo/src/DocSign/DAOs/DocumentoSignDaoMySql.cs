/*
 * Stores and reads signing documents, their recipients, captured signature data and outgoing mail
 * records through FactoriaDAOs.MySqlConnection. A document row is inserted first, and the id
 * returned by guardarDocumentoSign is what recipient rows reference in idDocumento. As recipients
 * record signatures, actualizarDocumentoAFirmado marks the document signed once no unsigned
 * recipient remains. Mail rows start unsent and are later listed by state and updated with a send
 * date. Every method catches exceptions and logs them through LogManager, so failures show up only
 * as null results or writes that silently did not happen.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DalsaZa.DAOs.ParametrosBD;
using MySql.Data.MySqlClient;
using Modelo.DocSign.Entidades;
using DalsaZa.DAOs.Factorias;
using Modelo.DocSign.Servicios; //Necesitamos acceder, para pasar por parámetro, el enumerado del estado del correo
using Modelo.DocSign.Configuracion;
using Modelo.DocSign.Logs;

namespace Modelo.DocSign.DAOs
{
    public class DocumentoSignDaoMySql
    {
        #region Documento DocSign
        /// <summary>
        /// Buscamos un documento en base a su ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DocumentoSign buscarDocumentoSign(int? id, string guid, bool soloSinFirma)
        {
            // A null result means either that nothing matched or that an error occurred and was
            // logged.
            try
            {
                // "1=1" lets each optional condition be appended uniformly with AND.
                string consulta = " SELECT * FROM documentos WHERE 1=1";
                if (soloSinFirma)
                    consulta += " AND firmado=0";
                List<Parametro> parametros = new List<Parametro>();
                // With neither id nor guid, the query returns the first document overall (only
                // unsigned ones when soloSinFirma is set).
                if (id!=null){
                    consulta += " AND Id=@id";
                    parametros.Add(new Parametro(DbType.String, "id", id));
                }
                if (!string.IsNullOrEmpty(guid))
                {
                    consulta += " AND guid=@guid";
                    parametros.Add(new Parametro(DbType.String, "guid", guid));
                }
                DataTable dt = FactoriaDAOs.MySqlConnection.ejecutarConsultaLectura(consulta, parametros);

                // Only the first matching row is mapped.
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                else
                    return DocumentoSign.FromDataRow(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error buscando documento DocSign. " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Buscamos un documento (destinatario) en base a su Guid
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public Destinatario buscarDocumentoDestinatario(string guid)
        {
            try
            {
                // Returns document fields together with recipient fields. Because the join yields
                // one row per recipient, only the first recipient of the document is returned.
                string consulta = " SELECT doc.id AS idDocumento, doc.idClienteMN, doc.guid, doc.icodcli, doc.inumexp, doc.iyear, doc.remitente, doc.nombre, doc.nombreRemitente, doc.ruta, doc.fechaAlta, doc.fechaCaducidad, doc.config " +
                                "       , dest.id AS idDestinatario, dest.hash, dest.destinatario, dest.firma, dest.fechaFirma, dest.resultado, dest.ipFirma, dest.navegadorFirma, dest.nombreDestinatario " +
                                "FROM documentos doc INNER JOIN destinatarios dest ON doc.Id=dest.idDocumento WHERE doc.guid=@guid";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.String, "guid", guid));
                DataTable dt = FactoriaDAOs.MySqlConnection.ejecutarConsultaLectura(consulta, parametros);

                if (dt == null || dt.Rows.Count == 0)
                    return null;
                else
                    return Destinatario.FromDataRow(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error buscando documento (destinatario) DocSign. " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Guardamos un documento en la tabla
        /// </summary>
        /// <param name="documento"></param>
        /// <returns>Nos devuelve el Id del documento guardado</returns>
        public int? guardarDocumentoSign(DocumentoSign documento)
        {
            try
            {
                // The write call fills this output parameter, and its value is read back as the
                // new document id.
                MySqlParameter parametroOUT = new MySqlParameter();
                // Every new document is inserted as unsigned (firmado 0); config is stored as an
                // integer.
                string consulta = "INSERT INTO documentos (idClienteMN, guid, icodcli, inumexp, iyear, remitente, nombreRemitente, nombre, ruta, fechaAlta, fechaCaducidad, firmado, config) " +
                                    "VALUES (@idClienteMN, @guid, @icodcli, @inumexp, @iyear, @remitente, @nombreRemitente, @nombre, @ruta, @fechaAlta, @fechaCaducidad, 0, @config)";

                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "idClienteMN", documento.idClienteMN));
                parametros.Add(new Parametro(DbType.String, "guid", documento.guid));
                parametros.Add(new Parametro(DbType.Int32, "icodcli", documento.icodcli));
                parametros.Add(new Parametro(DbType.Int32, "inumexp", documento.inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", documento.iyear));
                parametros.Add(new Parametro(DbType.String, "remitente", documento.remitente));
                parametros.Add(new Parametro(DbType.String, "nombreRemitente", documento.nombreRemitente));
                parametros.Add(new Parametro(DbType.String, "nombre", documento.nombre));
                parametros.Add(new Parametro(DbType.String, "ruta", documento.ruta));
                parametros.Add(new Parametro(DbType.DateTime, "fechaAlta", documento.fechaAlta));
                parametros.Add(new Parametro(DbType.DateTime, "fechaCaducidad", documento.fechaCaducidad));
                parametros.Add(new Parametro(DbType.Int32, "config", documento.config));

                // Returns the id only when at least one row was affected; zero rows or an
                // exception both yield null.
                if (FactoriaDAOs.MySqlConnection.ejecutarConsultaEscritura(consulta, parametros, parametroOUT)>0){
                    return Convert.ToInt32(parametroOUT.Value);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error guardando documento DocSign. " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Crear el documento que se enviara al destinatario
        /// </summary>
        /// <param name="dest"></param>
        public void crearDestinatario(Destinatario dest)
        {
            try
            {
                // Each recipient starts unsigned (firma 0) and is tied to its document through
                // idDocumento. Failures are only logged, so callers cannot detect them.
                string consulta = "INSERT INTO destinatarios (idDocumento, hash, destinatario, nombreDestinatario, firma) " +
                                    "VALUES (@idDocumento, @hash, @destinatario, @nombreDestinatario, 0)";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "idDocumento", dest.idDocumento));
                parametros.Add(new Parametro(DbType.String, "hash", dest.hash));
                parametros.Add(new Parametro(DbType.String, "destinatario", dest.destinatario));
                parametros.Add(new Parametro(DbType.String, "nombreDestinatario", dest.nombreDestinatario));

                FactoriaDAOs.MySqlConnection.ejecutarConsultaEscritura(consulta, parametros, null);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al crear documento (destinatario) DocSign. " + ex.Message);
            }
        }

        /// <summary>
        /// Guardamos un documento (destinatario) en la base de datos
        /// </summary>
        /// <returns></returns>
        public void guardarDestinatario(Destinatario dest)
        {
            try
            {
                // Writes the signing outcome (flag, date, result, IP, browser) to the recipient
                // row identified by idDestinatario.
                string consulta = "UPDATE destinatarios SET " +
                                    " firma=@firma,fechaFirma=@fechaFirma,resultado=@resultado,ipFirma=@ipFirma,navegadorFirma=@navegadorFirma " +
                                    "WHERE id=@id";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", dest.idDestinatario));
                parametros.Add(new Parametro(DbType.Boolean, "firma", dest.firma));
                parametros.Add(new Parametro(DbType.DateTime, "fechaFirma", dest.fechaFirma));
                parametros.Add(new Parametro(DbType.String, "resultado", dest.resultado));
                parametros.Add(new Parametro(DbType.String, "ipFirma", dest.ipFirma));
                parametros.Add(new Parametro(DbType.String, "navegadorFirma", dest.navegadorFirma));

                FactoriaDAOs.MySqlConnection.ejecutarConsultaEscritura(consulta, parametros, null);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al guardar documento (destinatario) DocSign. " + ex.Message);
            }
        }

        /// <summary>
        /// Actualizamos el documento a firmado
        /// </summary>
        public void actualizarDocumentoAFirmado(int idDoc)
        {
            try
            {
                //Antes de actualizar el documento como firmado, comprobaremos si todos los destinatarios han firmado
                string consulta = "SELECT COUNT(*) FROM destinatarios WHERE firma=0 AND idDocumento=@idDoc";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.String, "idDoc", idDoc));
                // The counted rows are the recipients of this document that have not signed yet.
                DataTable dt = FactoriaDAOs.MySqlConnection.ejecutarConsultaLectura(consulta, parametros);

                // No result leaves the document unchanged.
                if (dt == null || dt.Rows.Count == 0)
                    return;

                //No quedan destinatarios por firmar, por tanto actualizamos el documento como firmado
                if (Convert.ToInt32(dt.Rows[0][0]) == 0)
                {
                    // Reuses the same parameter list because both statements need only @idDoc. A
                    // document with no recipients also counts zero and is marked signed.
                    consulta = "UPDATE documentos SET firmado=1 WHERE Id=@idDoc";
                    FactoriaDAOs.MySqlConnection.ejecutarConsultaEscritura(consulta, parametros, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al actualizar documento DocSign a firmado. " + ex.ToString());
            }
        }

        /// <summary>
        /// Guardamos todos los datos Html del documento firmado
        /// </summary>
        /// <param name="idDestinatario"></param>
        /// <param name="datos"></param>
        public void guardarDatosFirma(int idDestinatario, Dictionary<string, string> datos){
            try
            {
                // Builds a single multi-row INSERT; e.g. two entries give
                // (@idDestinatario,@dato0,@valor0),(@idDestinatario,@dato1,@valor1), with the
                // indexed names keeping every parameter unique.
                string consulta = "INSERT INTO datos_firma (idDestinatario, dato, valor) VALUES ";
                List<Parametro> parametros = new List<Parametro>();
                int indice = 0;
                foreach (KeyValuePair<string,string> valor in datos){
                    consulta += string.Format("(@idDestinatario,@dato{0},@valor{0}),", indice);
                    parametros.Add(new Parametro(DbType.String, "dato" + indice, valor.Key));
                    parametros.Add(new Parametro(DbType.String, "valor" + indice, valor.Value));
                    indice++;
                }
                // Removes the trailing comma. At least one entry is needed; with none, this strips
                // the space after VALUES and the failed write ends up only in the log.
                consulta = consulta.Substring(0,consulta.Length-1);
                // The recipient id is added once and shared by every row tuple.
                parametros.Add(new Parametro(DbType.Int32, "idDestinatario", idDestinatario));

                FactoriaDAOs.MySqlConnection.ejecutarConsultaEscritura(consulta, parametros, null);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al guardar datos firma. " + ex.ToString());
            }
        }
        #endregion


        #region Email DocSign
        /// <summary>
        /// Insertamos un nuevo Email
        /// </summary>
        /// <param name="destinatarios"></param>
        /// <param name="adjunto"></param>
        /// <param name="guid"></param>
        public void insertarEmail(string destinatarios, string adjunto, string guid)
        {
            try
            {
                // New mails are stored as unsent (enviado 0) with the local current time as their
                // date.
                string consulta = "INSERT INTO mails (fecha, destinatarios, adjunto, enviado,guid) VALUES " +
                                    string.Format("(@fecha, @destinatarios, @adjunto, {0}, @guid)", 0);
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now));
                parametros.Add(new Parametro(DbType.String, "destinatarios", destinatarios));
                parametros.Add(new Parametro(DbType.String, "adjunto", adjunto));
                parametros.Add(new Parametro(DbType.String, "guid", guid));
                FactoriaDAOs.MySqlConnection.ejecutarConsultaEscritura(consulta, parametros, null);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al insertar email DocSign. " + ex.ToString());
            }
        }

        /// <summary>
        /// Obtenemos los emails y nos devuelve un DataTable
        /// </summary>
        /// <param name="estado">Podemos pasar por parámetro el estado del mail que deseemos</param>
        /// <returns></returns>
        public DataTable obtenerEmails(ServicioDocSignWeb.EstadoCorreo estado = ServicioDocSignWeb.EstadoCorreo.todos)
        {
            try
            {
                string consulta = "SELECT * FROM mails";
                if (estado != ServicioDocSignWeb.EstadoCorreo.todos)
                    consulta += " WHERE enviado= @estado";
                List<Parametro> parametros = estado == ServicioDocSignWeb.EstadoCorreo.todos? null : new List<Parametro>();
                if (parametros != null)
                    parametros.Add(new Parametro(DbType.Int16, "estado", (int)estado));
                return FactoriaDAOs.MySqlConnection.ejecutarConsultaLectura(consulta, parametros);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al obtener Email. " + ex.Message);
                // Null here means an error that was logged, which is distinct from an empty table.
                return null;
            }
        }

        /// <summary>
        /// Actualizamos los datos de un email
        /// </summary>
        /// <param name="id"></param>
        /// <param name="estado"></param>
        public void actualizarEmail(int id, ServicioDocSignWeb.EstadoCorreo estado, DateTime? fechaEnvio)
        {
            try
            {
                // Sets the state as the enum's integer and the send date, which may be null, on
                // the mail with this id.
                string consulta = "UPDATE mails SET " +
                                    " enviado = @estado, fechaEnvio=@fechaEnvio " +
                                    "WHERE id=@id";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.DateTime, "fechaEnvio", fechaEnvio));
                parametros.Add(new Parametro(DbType.Int16, "estado", (int)estado));
                parametros.Add(new Parametro(DbType.Int32, "id", id));
                FactoriaDAOs.MySqlConnection.ejecutarConsultaEscritura(consulta,parametros, null);
            }
            catch (Exception ex)
            {
                LogManager.Escribir("Error al insertar email DocSign. " + ex.Message);
            }
        }
        #endregion

    }
}
