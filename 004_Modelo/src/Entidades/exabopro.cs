/*
 * Moves one row between ADO.NET and an object: FromDataRow reads a DataRow by column name into a
 * new instance, and CrearParametros turns an instance into typed Parametro entries for writing.
 * Both directions use the same eight column names, so renaming a column means changing both
 * methods.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    public class exabopro {
        /// <summary>
        /// Lists three column names; nothing in this class reads it.
        /// </summary>
        public enum _Fields { inumexp, iyear, linea }

        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public int icodabo { get; set; }
        public string numreferencia { get; set; }
        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string estado3 { get; set; }

        /// <summary>
        /// Each entry pairs a DbType with the property's current value; numreferencia is added
        /// last, after the estado fields, unlike the property order.
        /// </summary>
        public List<Parametro> CrearParametros() {
            var parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "inumexp", inumexp),
                new Parametro(DbType.Int32, "iyear", iyear),
                new Parametro(DbType.Int32, "linea", linea),
                new Parametro(DbType.Int32, "icodabo", icodabo),
                new Parametro(DbType.String, "estado1", estado1),
                new Parametro(DbType.String, "estado2", estado2),
                new Parametro(DbType.String, "estado3", estado3),
                new Parametro(DbType.String, "numreferencia", numreferencia)
            };

            return parametros;
        }

        public static exabopro FromDataRow(DataRow row)
        {
            // Convert.ToInt32 throws InvalidCastException on DBNull, so the four integer columns
            // must hold values; the text columns go through getNullableString.
            var eap = new exabopro {
                inumexp = System.Convert.ToInt32(row["inumexp"]),
                iyear = System.Convert.ToInt32(row["iyear"]),
                linea = System.Convert.ToInt32(row["linea"]),
                icodabo = System.Convert.ToInt32(row["icodabo"]),
                numreferencia = FactoriaConexionSqlServer.getNullableString(row["numreferencia"]),
                estado1 = FactoriaConexionSqlServer.getNullableString(row["estado1"]),
                estado2 = FactoriaConexionSqlServer.getNullableString(row["estado2"]),
                estado3 = FactoriaConexionSqlServer.getNullableString(row["estado3"])
            };

            return eap;
        }
    }
}
