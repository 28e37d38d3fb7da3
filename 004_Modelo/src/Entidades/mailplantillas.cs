/*
 * Holds one mail template and builds it from a DataRow with FromDataRow. The numeric columns go
 * through Convert.ToInt32, which accepts any convertible number but throws on DBNull. Text columns
 * that are null become empty strings, and favorito may stay null.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Data.Common;

namespace Modelo.Entidades
{
    public class mailplantillas
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string ubicacion { get; set; }
        public int operador { get; set; }
        public string grupo { get; set; }
        public string asunto { get; set; }
        public string texto { get; set; }
        public bool? favorito { get; set; }

        public static mailplantillas FromDataRow(System.Data.DataRow fila)
        {
            return new mailplantillas()
            {
                id = Convert.ToInt32(fila["id"]),
                nombre = fila["nombre"].ToString(),
                ubicacion = fila["ubicacion"].ToString(),
                operador = Convert.ToInt32(fila["operador"]),
                grupo = fila["grupo"].ToString(),
                asunto = fila["asunto"].ToString(),
                texto = fila["texto"].ToString(),
                favorito = FactoriaConexionSqlServer.getNullableBool(fila["favorito"])
            };
        }
    }
}
