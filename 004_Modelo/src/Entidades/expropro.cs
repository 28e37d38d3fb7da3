/*
 * Converts one row between a DataRow and a typed parameter list. FromDataRow fills the properties
 * from named columns, and CrearParametros emits them as Int32 and String parameters in a fixed
 * order. The _Fields enum lists inumexp, iyear and linea, the first three values sent.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
   
    public class expropro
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

        /// <summary>
        /// Order: inumexp, iyear, linea and icodpro's value as Int32, then estado1 to estado3 and
        /// numreferencia as String. String values are handed over even when null.
        /// </summary>
        public List<Parametro> CrearParametros()
        {

            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32,"inumexp",this.inumexp),
                new Parametro(DbType.Int32,"iyear",this.iyear),
                new Parametro(DbType.Int32,"linea",this.linea),
                new Parametro(DbType.Int32,"icodabo",this.icodpro),
                new Parametro(DbType.String,"estado1",this.estado1),
                new Parametro(DbType.String,"estado2",this.estado2),
                new Parametro(DbType.String,"estado3",this.estado3),
                new Parametro(DbType.String,"numreferencia",this.numreferencia)
            };
            return parametros;
        }

        /// <summary>
        /// Convert.ToInt32 throws on DBNull, so the four integer columns must hold values. The text
        /// columns pass through getNullableString, and each named column must exist in the row's
        /// table.
        /// </summary>
        public static expropro FromDataRow(DataRow row)
        {
            var entidad = new expropro()
            {
                inumexp = Convert.ToInt32(row["inumexp"]),
                iyear = Convert.ToInt32(row["iyear"]),
                linea = Convert.ToInt32(row["linea"]),
                icodpro = Convert.ToInt32(row["icodpro"]),
                numreferencia = FactoriaConexionSqlServer.getNullableString(row["numreferencia"]),
                estado1 = FactoriaConexionSqlServer.getNullableString(row["estado1"]),
                estado2 = FactoriaConexionSqlServer.getNullableString(row["estado2"]),
                estado3 = FactoriaConexionSqlServer.getNullableString(row["estado3"])
            };
            return entidad;
        }
    }
}
