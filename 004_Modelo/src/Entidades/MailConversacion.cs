/*
 * Converts a conversation record between a database row and a parameter list. FromDataRow reads
 * the id and nombre columns. CrearParametros returns only the name, so id is never written through
 * it.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class MailConversacion
    {
        public int id { get; set; }

        public string Nombre { get; set; }

        public List<Parametro> CrearParametros()
        {
            List<Parametro> lstParametros = new List<Parametro>();

            lstParametros.Add(new Parametro(DbType.String, "nombre", Nombre));

            return lstParametros;
        }

        public static MailConversacion FromDataRow(DataRow fila)
        {
            MailConversacion oConvMailing = new MailConversacion();

            // Convert.ToInt32 throws on DBNull, so every row passed in must carry an id.
            oConvMailing.id = Convert.ToInt32(fila["id"]);

            oConvMailing.Nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);

            return oConvMailing;
        }
    }
}
