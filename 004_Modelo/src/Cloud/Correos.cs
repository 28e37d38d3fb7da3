/*
 * Records an e-mail in the enviocorreos table and returns the identity of the new row, using the
 * connection string shared through ConfiguracionCloud. The subject, body, addresses, display names
 * and attachment data are stored as given. This code only writes the row and sends nothing itself.
 */
using Cloud.Entidades;
using Modelo.DAOs.Factorias;

namespace Modelo.Cloud
{
    public static class Correos
    {
        /// <summary>
        /// idEmpresa is nullable, so a message can be stored without a company; the attachment
        /// path, name and content id are stored unchanged.
        /// </summary>
        public static int crearCorreo(int? idEmpresa, string asunto, string texto, string destinatario, string nombreDestinatario, string remitente, string nombreRemitente, string rutaAdjunto, string nombreAdjunto, string cidAdjunto)
        {
            // SET @id = SCOPE_IDENTITY() runs in the same batch as the INSERT, so the output
            // parameter receives this row's identity and not one from another scope.
            string sentencia = "INSERT INTO enviocorreos (idEmpresa, asunto, texto, destinatario, nombreDestinatario, remitente, nombreRemitente, rutaAdjunto, nombreAdjunto, cidAdjunto) " +
                " VALUES (@idEmpresa, @asunto, @texto, @destinatario, @nombreDestinatario, @remitente, @nombreRemitente, @rutaAdjunto, @nombreAdjunto, @cidAdjunto)" +
                " SET @id = SCOPE_IDENTITY()";
            System.Collections.Generic.List<Parametro> parametros = new System.Collections.Generic.List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idEmpresa", idEmpresa));
            parametros.Add(new Parametro(System.Data.DbType.String, "asunto", asunto));
            parametros.Add(new Parametro(System.Data.DbType.String, "texto", texto));
            parametros.Add(new Parametro(System.Data.DbType.String, "destinatario", destinatario));
            parametros.Add(new Parametro(System.Data.DbType.String, "nombreDestinatario", nombreDestinatario));
            parametros.Add(new Parametro(System.Data.DbType.String, "remitente", remitente));
            parametros.Add(new Parametro(System.Data.DbType.String, "nombreRemitente", nombreRemitente));
            parametros.Add(new Parametro(System.Data.DbType.String, "rutaAdjunto", rutaAdjunto));
            parametros.Add(new Parametro(System.Data.DbType.String, "nombreAdjunto", nombreAdjunto));
            parametros.Add(new Parametro(System.Data.DbType.String, "cidAdjunto", cidAdjunto));

            // The @id output parameter is kept apart from the Parametro list so its value can be
            // read after the write; it starts at 0.
            System.Data.SqlClient.SqlParameter spParametroRetorno = new System.Data.SqlClient.SqlParameter();
            spParametroRetorno.DbType = System.Data.DbType.Int32;
            spParametroRetorno.ParameterName = "@id";
            spParametroRetorno.Value = 0;
            spParametroRetorno.Direction = System.Data.ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConfiguracionCloud.CadenaConexion, sentencia, parametros, spParametroRetorno);

            // Convert.ToInt32 turns the identity written by the batch into the id of the new
            // message row.
            return System.Convert.ToInt32(spParametroRetorno.Value);
        }
    }
}
