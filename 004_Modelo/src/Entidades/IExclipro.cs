/*
 * Links a client (icodcli) to a record identified by inumexp, iyear and linea, and adds six
 * free-text estado columns. GetParametros and FillEntityWithDataRow use the same ten column names.
 * The first builds typed parameters from the object, and the second loads a DataRow into an
 * instance the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class IExclipro
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public int icodcli { get; set; }

        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the result also change
        /// the original.
        /// </summary>
        public IExclipro ToIExclipro()
        {
            return this;
        }
        // campos
        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string estado3 { get; set; }
        public string estado4 { get; set; }
        public string estado5 { get; set; }
        public string estado6 { get; set; }

        /// <summary>
        /// Virtual, so a subclass can take this list and append its own columns. A new list is
        /// built on each call.
        /// </summary>
        public virtual List<Parametro> GetParametros()
        {
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "estado1", estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", estado3));
            parametros.Add(new Parametro(DbType.String, "estado4", estado4));
            parametros.Add(new Parametro(DbType.String, "estado5", estado5));
            parametros.Add(new Parametro(DbType.String, "estado6", estado6));
            return parametros;
        }

        /// <summary>
        /// The four integer key columns use Convert.ToInt32, so a DBNull in any of them throws
        /// InvalidCastException. The estado columns go through the nullable string helper. A column
        /// missing from the row's table makes the indexer throw ArgumentException.
        /// </summary>
        public static void FillEntityWithDataRow(IExclipro entidad, DataRow fila)
        {
            entidad.inumexp = Convert.ToInt32(fila["inumexp"]);
            entidad.iyear = Convert.ToInt32(fila["iyear"]);
            entidad.linea = Convert.ToInt32(fila["linea"]);
            entidad.icodcli = Convert.ToInt32(fila["icodcli"]);

            entidad.estado1 = FactoriaConexionSqlServer.getNullableString(fila["estado1"]);
            entidad.estado2 = FactoriaConexionSqlServer.getNullableString(fila["estado2"]);
            entidad.estado3 = FactoriaConexionSqlServer.getNullableString(fila["estado3"]);
            entidad.estado4 = FactoriaConexionSqlServer.getNullableString(fila["estado4"]);
            entidad.estado5 = FactoriaConexionSqlServer.getNullableString(fila["estado5"]);
            entidad.estado6 = FactoriaConexionSqlServer.getNullableString(fila["estado6"]);
        }
    }
}
