/*
 * Maps one row in both directions between the database and an object. FromDataRow reads a DataRow
 * into the properties, and CrearParametros turns the properties back into named, typed parameters.
 * Both directions use the same column names, so renaming a column means changing both methods. The
 * _Fields enum lists inumexp, iyear and linea, which are also the first three parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    
    public class exabocon
    {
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
        /// Parameter order is fixed: the four Int32 values come first, then the four String values,
        /// and string properties are handed over even when they are null.
        /// </summary>
        public List<Parametro> CrearParametros()
        {
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32,"inumexp",this.inumexp),
                new Parametro(DbType.Int32,"iyear",this.iyear),
                new Parametro(DbType.Int32,"linea",this.linea),
                new Parametro(DbType.Int32,"icodabo",this.icodabo),
                new Parametro(DbType.String,"estado1",this.estado1),
                new Parametro(DbType.String,"estado2",this.estado2),
                new Parametro(DbType.String,"estado3",this.estado3),
                new Parametro(DbType.String,"numreferencia",this.numreferencia)
            };
            return parametros;
        }

        /// <summary>
        /// The four integer columns go through Convert.ToInt32, which throws on DBNull, so they
        /// must hold values. The string columns go through getNullableString. Every named column
        /// must exist in the row's table, or the indexer throws.
        /// </summary>
        public static exabocon FromDataRow(DataRow row)
        {
            var entidad = new exabocon()
            {
                inumexp = Convert.ToInt32(row["inumexp"]),
                iyear = Convert.ToInt32(row["iyear"]),
                linea = Convert.ToInt32(row["linea"]),
                icodabo = Convert.ToInt32(row["icodabo"]),
                numreferencia = FactoriaConexionSqlServer.getNullableString(row["numreferencia"]),
                estado1 = FactoriaConexionSqlServer.getNullableString(row["estado1"]),
                estado2 = FactoriaConexionSqlServer.getNullableString(row["estado2"]),
                estado3 = FactoriaConexionSqlServer.getNullableString(row["estado3"])
            };
            return entidad;
        }
    }
}
