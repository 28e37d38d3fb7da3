/*
 * Builds template records from ADO.NET DataRow objects: camposdctoAux and linedcto each have a
 * static FromDataRow that reads columns by name into a new instance. Required columns go through
 * Convert, while optional ones go through FactoriaConexionSqlServer helpers so a database null can
 * become a null property. A row without any of the columns read makes the DataRow indexer throw.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades.Plantillas
{
    public class camposdctoAux
    {
        public int id_linedcto { get; set; }

        public int id_tabla { get; set; }

        public int indice { get; set; }

        public int? numero { get; set; }

        public int? itabla { get; set; }

        public string tabla { get; set; }

        public string campo { get; set; }

        /// <summary>
        /// True only when itabla holds a non-zero value: itabla 5 gives true, while both null and 0
        /// give false.
        /// </summary>
        public bool esTabla { get { return this.itabla != null && this.itabla != 0; } }

        

        public static camposdctoAux FromDataRow(DataRow fila)
        {
            camposdctoAux ra = new camposdctoAux();
            // Convert.ToInt32 throws InvalidCastException on DBNull, so id_linedcto, id_tabla and
            // indice must be non-null in the row.
            ra.id_linedcto = Convert.ToInt32(fila["id_linedcto"]);
            ra.id_tabla = Convert.ToInt32(fila["id_tabla"]);
            ra.indice = Convert.ToInt32(fila["indice"]);
            ra.numero = FactoriaConexionSqlServer.getNullableInt(fila["numero"]);
            ra.itabla = FactoriaConexionSqlServer.getNullableInt(fila["itabla"]);
            ra.tabla = FactoriaConexionSqlServer.getNullableString(fila["tabla"]);
            ra.campo = FactoriaConexionSqlServer.getNullableString(fila["campo"]);

            return ra;
        }
    }

    public class linedcto
    {
        public string tipodocumento { get; set; }

        public string descripcion { get; set; }

        public string plantilla { get; set; }

        public Nullable<DateTime> fechaFTP { get; set; }

        public Nullable<short> subidoFTP { get; set; }

        public int id { get; set; }

        public Nullable<int> itipo { get; set; }

        public string theme { get; set; }

        public string orientation { get; set; }

        public Nullable<bool> favorito { get; set; }

        public static linedcto FromDataRow(DataRow row)
        {
            linedcto ra = new linedcto();
            // id must be non-null for the same reason; Convert.ToInt32 throws on DBNull.
            ra.id = Convert.ToInt32(row["id"]);
            // Convert.ToString does not throw on DBNull, unlike Convert.ToInt32 above, so
            // tipodocumento and descripcion load even when the column is null.
            ra.tipodocumento = Convert.ToString(row["tipodocumento"]);
            ra.descripcion = Convert.ToString(row["descripcion"]);
            ra.plantilla = FactoriaConexionSqlServer.getNullableString(row["plantilla"]);
            ra.fechaFTP = FactoriaConexionSqlServer.getNullableDateTime(row["fechaFTP"]);
            ra.subidoFTP = FactoriaConexionSqlServer.getNullableShort(row["subidoFTP"]);
            ra.itipo = FactoriaConexionSqlServer.getNullableInt(row["itipo"]);
            ra.theme = FactoriaConexionSqlServer.getNullableString(row["theme"]);
            ra.orientation = FactoriaConexionSqlServer.getNullableString(row["orientation"]);
            ra.favorito = FactoriaConexionSqlServer.getNullableBool(row["favorito"]);



            return ra;
        }
    }

}
