/*
 * Holds one record and builds it from a DataRow. FromDataRow converts four integer columns with
 * Convert.ToInt32. It reads most other columns through the factory's nullable helpers and reads
 * the seven text columns with ToString. The property names and the column names differ for the
 * extra fields: each otros1 property reads the otros column with the same suffix and number.
 */
namespace Modelo.Entidades
{
    #region

    using System;
    using System.Data;

    using Modelo.DAOs.Factorias;

    #endregion

    public class exclicon
    {
        /// <summary>
        /// The enum members repeat the names of the properties inumexp, iyear and linea.
        /// </summary>
        public enum _Fields { inumexp, iyear, linea }

        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public int icodclicon { get; set; }
        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string estado3 { get; set; }
        public string estado4 { get; set; }
        public string estado5 { get; set; }
        public string estado6 { get; set; }
        /// <summary>
        /// Nullable, and read through getNullableInt, so a DBNull stays null.
        /// </summary>
        public int? icodcliconpers7 { get; set; }
        public string posicion { get; set; }
        public string numreferencia { get; set; }

        public decimal? otros1num1 { get; set; }

        public decimal? otros1num2 { get; set; }

        public decimal? otros1num3 { get; set; }

        public decimal? otros1num4 { get; set; }

        public decimal? otros1num5 { get; set; }

        public decimal? otros1num6 { get; set; }

        public decimal? otros1num7 { get; set; }

        public string otros1texto1 { get; set; }

        public string otros1texto2 { get; set; }

        public string otros1texto3 { get; set; }

        public string otros1texto4 { get; set; }

        public string otros1texto5 { get; set; }

        public string otros1texto6 { get; set; }

        public string otros1texto7 { get; set; }

        public DateTime? otros1fecha1 { get; set; }

        public DateTime? otros1fecha2 { get; set; }

        public DateTime? otros1fecha3 { get; set; }

        public DateTime? otros1fecha4 { get; set; }

        public DateTime? otros1fecha5 { get; set; }

        public DateTime? otros1fecha6 { get; set; }

        public DateTime? otros1fecha7 { get; set; }

        public int? idExpJuzga { get; set; }
        /// <summary>
        /// Non-nullable: FromDataRow turns both a null and a false value from the row into false.
        /// </summary>
        public bool principal { get; set; }

        public static exclicon FromDataRow(DataRow row)
        {
            var entity = new exclicon();

            // Convert.ToInt32 throws InvalidCastException on DBNull, so inumexp, iyear, linea and
            // icodclicon must always have a value in the row.
            entity.inumexp = System.Convert.ToInt32(row["inumexp"]);
            entity.iyear = System.Convert.ToInt32(row["iyear"]);
            entity.linea = System.Convert.ToInt32(row["linea"]);
            entity.icodclicon = System.Convert.ToInt32(row["icodclicon"]);
            entity.estado1 = FactoriaConexionSqlServer.getNullableString(row["estado1"]);
            entity.estado2 = FactoriaConexionSqlServer.getNullableString(row["estado2"]);
            entity.estado3 = FactoriaConexionSqlServer.getNullableString(row["estado3"]);
            entity.estado4 = FactoriaConexionSqlServer.getNullableString(row["estado4"]);
            entity.estado5 = FactoriaConexionSqlServer.getNullableString(row["estado5"]);
            entity.estado6 = FactoriaConexionSqlServer.getNullableString(row["estado6"]);
            entity.icodcliconpers7 = FactoriaConexionSqlServer.getNullableInt(row["icodcliconpers7"]);
            entity.posicion = FactoriaConexionSqlServer.getNullableString(row["posicion"]);
            entity.numreferencia = FactoriaConexionSqlServer.getNullableString(row["numreferencia"]);
            // The property otros1num1 reads the column otrosnum1, and the same pattern holds for
            // num2 to num7. Renaming either side must keep this pairing.
            entity.otros1num1 = FactoriaConexionSqlServer.getNullableDecimal(row["otrosnum1"]);
            entity.otros1num2 = FactoriaConexionSqlServer.getNullableDecimal(row["otrosnum2"]);
            entity.otros1num3 = FactoriaConexionSqlServer.getNullableDecimal(row["otrosnum3"]);
            entity.otros1num4 = FactoriaConexionSqlServer.getNullableDecimal(row["otrosnum4"]);
            entity.otros1num5 = FactoriaConexionSqlServer.getNullableDecimal(row["otrosnum5"]);
            entity.otros1num6 = FactoriaConexionSqlServer.getNullableDecimal(row["otrosnum6"]);
            entity.otros1num7 = FactoriaConexionSqlServer.getNullableDecimal(row["otrosnum7"]);
            // ToString on a DBNull gives an empty string, not null. Unlike the estado fields,
            // these seven text properties are therefore never null after loading.
            entity.otros1texto1 = row["otrostexto1"].ToString();
            entity.otros1texto2 = row["otrostexto2"].ToString();
            entity.otros1texto3 = row["otrostexto3"].ToString();
            entity.otros1texto4 = row["otrostexto4"].ToString();
            entity.otros1texto5 = row["otrostexto5"].ToString();
            entity.otros1texto6 = row["otrostexto6"].ToString();
            entity.otros1texto7 = row["otrostexto7"].ToString();
            // Dates go through getNullableDateTime, and the column otrosfechaN fills the property
            // otros1fechaN.
            entity.otros1fecha1 = FactoriaConexionSqlServer.getNullableDateTime(row["otrosfecha1"]);
            entity.otros1fecha2 = FactoriaConexionSqlServer.getNullableDateTime(row["otrosfecha2"]);
            entity.otros1fecha3 = FactoriaConexionSqlServer.getNullableDateTime(row["otrosfecha3"]);
            entity.otros1fecha4 = FactoriaConexionSqlServer.getNullableDateTime(row["otrosfecha4"]);
            entity.otros1fecha5 = FactoriaConexionSqlServer.getNullableDateTime(row["otrosfecha5"]);
            entity.otros1fecha6 = FactoriaConexionSqlServer.getNullableDateTime(row["otrosfecha6"]);
            entity.otros1fecha7 = FactoriaConexionSqlServer.getNullableDateTime(row["otrosfecha7"]);
            entity.idExpJuzga = FactoriaConexionSqlServer.getNullableInt(row["idExpJuzga"]);
            // Comparing with true collapses the nullable result: null and false both become false.
            entity.principal = FactoriaConexionSqlServer.getNullableBool(row["principal"]) == true ? true : false;
            return entity;
        }
    }
}
