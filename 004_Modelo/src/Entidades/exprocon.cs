/*
 * Same shape of mapping as exabopro, for rows with an icodpro code, an optional idExpJuzga and a
 * principal flag: FromDataRow builds an instance from a DataRow by column name, and
 * CrearParametros produces typed Parametro entries for writing. The nested _Fields enum names
 * three columns and is not read within this class.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

// Interesante: http://stackoverflow.com/questions/7182696/can-multiple-classes-have-the-same-namespace-in-different-assemblies

//No usar esta entidad la que lo usa es DAOs.Entidades
namespace Modelo.Entidades 
{//no cambiar por Modelo.DAOs.Entidades!!!
    /// <summary>
    /// Relacionar con la tabla exprocon
    /// </summary>
    public class exprocon
    {
        public enum _Fields { inumexp, iyear, linea }

        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public int icodpro { get; set; }
        public string numreferencia { get; set; }

        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string estado3 { get; set; }
        public int? idExpJuzga { get; set; }
        /// <summary>
        /// Non-nullable, so FromDataRow compares the nullable value it reads with true, and both a
        /// null column and false end up as false.
        /// </summary>
        public bool principal { get; set; }

        /// <summary>
        /// Builds nine parameters in a fixed order; principal is sent as DbType.Boolean, the four
        /// integers as Int32 and the texts as String.
        /// </summary>
        public List<Parametro> CrearParametros() {
            var parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "inumexp", inumexp),
                new Parametro(DbType.Int32, "iyear", iyear),
                new Parametro(DbType.Int32, "linea", linea),
                new Parametro(DbType.Int32, "icodabo", icodpro),
                new Parametro(DbType.String, "estado1", estado1),
                new Parametro(DbType.String, "estado2", estado2),
                new Parametro(DbType.String, "estado3", estado3),
                new Parametro(DbType.String, "numreferencia", numreferencia),
                new Parametro(DbType.Boolean, "principal", principal)
            };

            return parametros;
        }

        public static exprocon FromDataRow(DataRow row)
        {
            // Convert.ToInt32 throws InvalidCastException on DBNull, so inumexp, iyear, linea and
            // icodpro must hold values.
            var eap = new exprocon {
                inumexp = System.Convert.ToInt32(row["inumexp"]),
                iyear = System.Convert.ToInt32(row["iyear"]),
                linea = System.Convert.ToInt32(row["linea"]),
                icodpro = System.Convert.ToInt32(row["icodpro"]),
                numreferencia = FactoriaConexionSqlServer.getNullableString(row["numreferencia"]),
                estado1 = FactoriaConexionSqlServer.getNullableString(row["estado1"]),
                estado2 = FactoriaConexionSqlServer.getNullableString(row["estado2"]),
                estado3 = FactoriaConexionSqlServer.getNullableString(row["estado3"]),
                idExpJuzga = FactoriaConexionSqlServer.getNullableInt(row["idExpJuzga"]),
                principal = FactoriaConexionSqlServer.getNullableBool(row["principal"]) == true
            };
            return eap;
        }
    }
}
