/*
 * Maps a row of table segexprelexpperd1, linking a record keyed by inumexp, iyear and linea to a
 * related record given by inumexprel, iyearrel and linearel, with a codigorel code. Seven generic
 * numeric slots, seven text slots and seven date slots hold extra values, all nullable. The
 * attributes tie each property to its column, while CrearParametros and FromDataRow spell the same
 * names out by hand. Renaming a column therefore means editing the attribute, the parameter and
 * the row read together. The id used by both methods is not declared here and comes from Entidad.
 */
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    [EntidadClase("segexprelexpperd1")]
    public class segexpRelExpperD1 : Entidad
    {
        /// <summary>
        /// The key and relation fields are non-nullable, so an unset instance holds zero in them.
        /// </summary>
        [EntidadCampo("inumexp")]
        public Int32 inumexp { get; set; }

        [EntidadCampo("iyear")]
        public Int32 iyear { get; set; }

        /// <summary>
        /// Non-nullable, so an instance where this was never set carries DateTime.MinValue into
        /// CrearParametros.
        /// </summary>
        [EntidadCampo("dfechaact")]
        public DateTime dfechaact { get; set; }

        [EntidadCampo("linea")]
        public Int32 linea { get; set; }

        [EntidadCampo("inumexprel")]
        public Int32 inumexprel { get; set; }

        [EntidadCampo("iyearrel")]
        public Int32 iyearrel { get; set; }

        [EntidadCampo("linearel")]
        public int linearel { get; set; }

        [EntidadCampo("codigorel")]
        public Int32 codigorel { get; set; }

        /// <summary>
        /// The seven otrosnum slots have no fixed meaning in this class. Each is nullable, so an
        /// empty slot stays null instead of becoming zero.
        /// </summary>
        [EntidadCampo("otrosnum1")]
        public Decimal? otrosnum1 { get; set; }

        [EntidadCampo("otrosnum2")]
        public Decimal? otrosnum2 { get; set; }

        [EntidadCampo("otrosnum3")]
        public Decimal? otrosnum3 { get; set; }

        [EntidadCampo("otrosnum4")]
        public Decimal? otrosnum4 { get; set; }

        [EntidadCampo("otrosnum5")]
        public Decimal? otrosnum5 { get; set; }

        [EntidadCampo("otrosnum6")]
        public Decimal? otrosnum6 { get; set; }

        [EntidadCampo("otrosnum7")]
        public Decimal? otrosnum7 { get; set; }

        /// <summary>
        /// The text slots mirror the numeric ones: seven nullable strings read through the matching
        /// nullable helper.
        /// </summary>
        [EntidadCampo("otrostexto1")]
        public String otrostexto1 { get; set; }

        [EntidadCampo("otrostexto2")]
        public String otrostexto2 { get; set; }

        [EntidadCampo("otrostexto3")]
        public String otrostexto3 { get; set; }

        [EntidadCampo("otrostexto4")]
        public String otrostexto4 { get; set; }

        [EntidadCampo("otrostexto5")]
        public String otrostexto5 { get; set; }

        [EntidadCampo("otrostexto6")]
        public String otrostexto6 { get; set; }

        [EntidadCampo("otrostexto7")]
        public String otrostexto7 { get; set; }

        /// <summary>
        /// The date slots are DateTime?, unlike dfechaact, so a missing date stays null rather than
        /// becoming DateTime.MinValue.
        /// </summary>
        [EntidadCampo("otrosfecha1")]
        public DateTime? otrosfecha1 { get; set; }

        [EntidadCampo("otrosfecha2")]
        public DateTime? otrosfecha2 { get; set; }

        [EntidadCampo("otrosfecha3")]
        public DateTime? otrosfecha3 { get; set; }

        [EntidadCampo("otrosfecha4")]
        public DateTime? otrosfecha4 { get; set; }

        [EntidadCampo("otrosfecha5")]
        public DateTime? otrosfecha5 { get; set; }

        [EntidadCampo("otrosfecha6")]
        public DateTime? otrosfecha6 { get; set; }

        [EntidadCampo("otrosfecha7")]
        public DateTime? otrosfecha7 { get; set; }
        /// <summary>
        /// Builds one parameter per mapped column plus id, in declaration order, each named exactly
        /// as in FromDataRow and the attributes. Each carries an explicit DbType next to a value
        /// that may be null. The list is rebuilt on every call from the current property values.
        /// </summary>
        public List<Parametro> CrearParametros()
        {
            List<Parametro> listaparam = new List<Parametro>();
            // id comes from the Entidad base rather than from a property declared here, yet it is
            // passed like the others.
            listaparam.Add(new Parametro(DbType.Int32, "id", this.id));
            listaparam.Add(new Parametro(DbType.Int32, "inumexp", this.inumexp));
            listaparam.Add(new Parametro(DbType.Int32, "iyear", this.iyear));
            listaparam.Add(new Parametro(DbType.DateTime, "dfechaact", this.dfechaact));
            listaparam.Add(new Parametro(DbType.Int32, "linea", this.linea));
            listaparam.Add(new Parametro(DbType.Int32, "inumexprel", this.inumexprel));
            listaparam.Add(new Parametro(DbType.Int32, "iyearrel", this.iyearrel));
            listaparam.Add(new Parametro(DbType.Int32, "linearel", this.linearel));
            listaparam.Add(new Parametro(DbType.Int32, "codigorel", this.codigorel));
            // Nullable decimals go in as they stand; the DbType.Decimal tag is the same whether or
            // not the slot holds a value.
            listaparam.Add(new Parametro(DbType.Decimal, "otrosnum1", this.otrosnum1));
            listaparam.Add(new Parametro(DbType.Decimal, "otrosnum2", this.otrosnum2));
            listaparam.Add(new Parametro(DbType.Decimal, "otrosnum3", this.otrosnum3));
            listaparam.Add(new Parametro(DbType.Decimal, "otrosnum4", this.otrosnum4));
            listaparam.Add(new Parametro(DbType.Decimal, "otrosnum5", this.otrosnum5));
            listaparam.Add(new Parametro(DbType.Decimal, "otrosnum6", this.otrosnum6));
            listaparam.Add(new Parametro(DbType.Decimal, "otrosnum7", this.otrosnum7));
            listaparam.Add(new Parametro(DbType.String, "otrostexto1", this.otrostexto1));
            listaparam.Add(new Parametro(DbType.String, "otrostexto2", this.otrostexto2));
            listaparam.Add(new Parametro(DbType.String, "otrostexto3", this.otrostexto3));
            listaparam.Add(new Parametro(DbType.String, "otrostexto4", this.otrostexto4));
            listaparam.Add(new Parametro(DbType.String, "otrostexto5", this.otrostexto5));
            listaparam.Add(new Parametro(DbType.String, "otrostexto6", this.otrostexto6));
            listaparam.Add(new Parametro(DbType.String, "otrostexto7", this.otrostexto7));
            // Dates use DbType.DateTime both for the required dfechaact and for these nullable
            // slots.
            listaparam.Add(new Parametro(DbType.DateTime, "otrosfecha1", this.otrosfecha1));
            listaparam.Add(new Parametro(DbType.DateTime, "otrosfecha2", this.otrosfecha2));
            listaparam.Add(new Parametro(DbType.DateTime, "otrosfecha3", this.otrosfecha3));
            listaparam.Add(new Parametro(DbType.DateTime, "otrosfecha4", this.otrosfecha4));
            listaparam.Add(new Parametro(DbType.DateTime, "otrosfecha5", this.otrosfecha5));
            listaparam.Add(new Parametro(DbType.DateTime, "otrosfecha6", this.otrosfecha6));
            listaparam.Add(new Parametro(DbType.DateTime, "otrosfecha7", this.otrosfecha7));
            return listaparam;
        }

        /// <summary>
        /// Reads every column by name, so the row must come from a query that selects all of them,
        /// or the DataRow indexer throws ArgumentException. The required columns go through
        /// Convert, which throws InvalidCastException on DBNull. The slots go through the
        /// FactoriaConexionSqlServer nullable helpers.
        /// </summary>
        public static segexpRelExpperD1 FromDataRow(System.Data.DataRow fila)
        {
            // For example, a row with inumexp 15, iyear 2020 and linea 3 sets those numbers
            // directly. A DBNull in any required column, dfechaact included, stops the read with
            // an exception before an instance is returned. id is set here through the inherited
            // property that CrearParametros reads.
            segexpRelExpperD1 entidad = new segexpRelExpperD1
            {
                id = Convert.ToInt32(fila["id"]),
                inumexp = Convert.ToInt32(fila["inumexp"]),
                iyear = Convert.ToInt32(fila["iyear"]),
                dfechaact = Convert.ToDateTime(fila["dfechaact"]),
                linea = Convert.ToInt32(fila["linea"]),
                inumexprel = Convert.ToInt32(fila["inumexprel"]),
                iyearrel = Convert.ToInt32(fila["iyearrel"]),
                linearel = Convert.ToInt32(fila["linearel"]),
                codigorel = Convert.ToInt32(fila["codigorel"]),
                otrosnum1 = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosnum1"]),
                otrosnum2 = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosnum2"]),
                otrosnum3 = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosnum3"]),
                otrosnum4 = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosnum4"]),
                otrosnum5 = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosnum5"]),
                otrosnum6 = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosnum6"]),
                otrosnum7 = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosnum7"]),
                otrostexto1 = FactoriaConexionSqlServer.getNullableString(fila["otrostexto1"]),
                otrostexto2 = FactoriaConexionSqlServer.getNullableString(fila["otrostexto2"]),
                otrostexto3 = FactoriaConexionSqlServer.getNullableString(fila["otrostexto3"]),
                otrostexto4 = FactoriaConexionSqlServer.getNullableString(fila["otrostexto4"]),
                otrostexto5 = FactoriaConexionSqlServer.getNullableString(fila["otrostexto5"]),
                otrostexto6 = FactoriaConexionSqlServer.getNullableString(fila["otrostexto6"]),
                otrostexto7 = FactoriaConexionSqlServer.getNullableString(fila["otrostexto7"]),
                otrosfecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["otrosfecha1"]),
                otrosfecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["otrosfecha2"]),
                otrosfecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["otrosfecha3"]),
                otrosfecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["otrosfecha4"]),
                otrosfecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila["otrosfecha5"]),
                otrosfecha6 = FactoriaConexionSqlServer.getNullableDateTime(fila["otrosfecha6"]),
                otrosfecha7 = FactoriaConexionSqlServer.getNullableDateTime(fila["otrosfecha7"]),

            };
            return entidad;
        }
    }
}
