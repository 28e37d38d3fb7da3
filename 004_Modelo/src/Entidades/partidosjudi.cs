/*
 * Represents one row of the partidosjudi table and builds itself from a DataRow. FromDataRow reads
 * codigo and linea as required ints. It then reads each text column by name through
 * FactoriaConexionSqlServer.getNullableString and returns the filled instance.
 */
using Modelo.DAOs.Factorias;
using System.Data;

namespace Modelo.Entidades
{
    /// <summary>
    /// Clase Partidos Judiciales
    /// </summary>
   
    public class partidosjudi
    {
        public int codigo { get; set; }
        public int linea { get; set; }
        public string nombre { get; set; }
        public string direccion { get; set; }
        public string poblacion { get; set; }
        public string codpostal { get; set; }
        public string provincia { get; set; }
        public string telefono { get; set; }
        public string email { get; set; }
        public string ayuntamientos { get; set; }
        public string serviciosComunes { get; set; }


        public static partidosjudi FromDataRow(DataRow fila)
        {
            partidosjudi refilapartidosjudi = new partidosjudi();
            // Field<int> throws if codigo or linea is DBNull or not stored as an int, so both must
            // be present in every row. The indexer also throws ArgumentException for any column
            // name missing from the row's table.
            refilapartidosjudi.codigo = fila.Field<int>("codigo");
            refilapartidosjudi.linea = fila.Field<int>("linea");
            // Each text column from nombre to serviciosComunes is read by its exact name, so
            // adding a property means adding a matching column and one line here.
            refilapartidosjudi.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            refilapartidosjudi.direccion = FactoriaConexionSqlServer.getNullableString(fila["direccion"]);
            refilapartidosjudi.poblacion = FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            refilapartidosjudi.codpostal = FactoriaConexionSqlServer.getNullableString(fila["codpostal"]);
            refilapartidosjudi.provincia = FactoriaConexionSqlServer.getNullableString(fila["provincia"]);
            refilapartidosjudi.telefono = FactoriaConexionSqlServer.getNullableString(fila["telefono"]);
            refilapartidosjudi.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
            refilapartidosjudi.ayuntamientos = FactoriaConexionSqlServer.getNullableString(fila["ayuntamientos"]);
            refilapartidosjudi.serviciosComunes = FactoriaConexionSqlServer.getNullableString(fila["serviciosComunes"]);
            return refilapartidosjudi;
        }
    }
}
