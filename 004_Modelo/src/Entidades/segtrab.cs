/*
 * Data row with a single builder, getFromDataRow, that reads a DataRow by column name into a new
 * instance; id is the only column read without the nullable readers of FactoriaConexionSqlServer.
 */
using System;
using Modelo.DAOs.Factorias;

// Interesante: 
// http://stackoverflow.com/questions/7182696/

//no modificar por Modelo.DAOs.Entidades!!!
namespace Modelo.Entidades {
    public class segtrab
    {
        public Int32 id { get; set; }
        public Int32? iorigen { get; set; }
        public Int32? icodigo { get; set; }
        public Int32? iyear { get; set; }
        public Int32? linea { get; set; }
        public DateTime? dfechaact { get; set; }
        public Int32? icodtrab { get; set; }
        public Int32? itipo { get; set; }
        public Int32? codsubusu { get; set; }
        public Int32? idRecordatorio { get; set; }

        /// <summary>
        /// Every listed column must exist in the row's table, since indexing a missing name throws
        /// ArgumentException.
        /// </summary>
        public static segtrab getFromDataRow(System.Data.DataRow row) {
            var s = new segtrab();
            // A direct unboxing cast, not Convert: it throws InvalidCastException if the value is
            // DBNull or is boxed as any type other than Int32, such as Int64 or Int16.
            s.id = (Int32)row["id"];
            s.iorigen = FactoriaConexionSqlServer.getNullableInt(row["iorigen"]);
            s.icodigo = FactoriaConexionSqlServer.getNullableInt(row["icodigo"]);
            s.iyear = FactoriaConexionSqlServer.getNullableInt(row["iyear"]);
            s.linea = FactoriaConexionSqlServer.getNullableInt(row["linea"]);
            s.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(row["dfechaact"]);
            s.icodtrab = FactoriaConexionSqlServer.getNullableInt(row["icodtrab"]);
            s.itipo = FactoriaConexionSqlServer.getNullableInt(row["itipo"]);
            s.codsubusu = FactoriaConexionSqlServer.getNullableInt(row["codsubusu"]);
            s.idRecordatorio = FactoriaConexionSqlServer.getNullableInt(row["idRecordatorio"]);
            return s;
        }
    }
}
