/*
 * Holds an id and two strings and builds them from a DataRow through the static FromDataRow.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class centrospredef
    {
        public int id { get; set; }
        public string sdescripcion { get; set; }
        public string ctaCaja { get; set; }

        public static centrospredef FromDataRow(DataRow fila)
        {
            centrospredef ob = new centrospredef();

            // The direct cast requires the id column to hold a boxed Int32; DBNull or another
            // numeric type throws InvalidCastException.
            ob.id           = (Int32) fila["id"];
            // sdescripcion and ctaCaja go through getNullableString, unlike id, which must be
            // present.
            ob.sdescripcion = FactoriaConexionSqlServer.getNullableString(fila["sdescripcion"]);
            ob.ctaCaja = FactoriaConexionSqlServer.getNullableString(fila["ctaCaja"]);

            
            return ob;            
        }
    }
}
