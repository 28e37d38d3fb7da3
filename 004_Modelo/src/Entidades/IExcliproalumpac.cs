/*
 * Extends IExclipro with three nullable dates, a course state and a payment mode id, and keeps
 * both mapping directions in step. GetParametros adds these five to the base parameters, and
 * FillEntityWithDataRow reads the same five column names after the base fill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class IExcliproalumpac : IExclipro
    {
        public DateTime? dfechaalta { get; set; }
        public DateTime? dfmatricula { get; set; }
        public DateTime? dfechabaja { get; set; }
        public string estadocurso { get; set; }

        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the result show on the
        /// original.
        /// </summary>
        public IExcliproalumpac ToIExcliproalumpac()
        {
            return this;
        }
        public int? idModalidadCobro { get; set; }

        public override List<Parametro> GetParametros()
        {
            // Base parameters come first and these five are appended, each named like the column
            // FillEntityWithDataRow reads.
            var parametros = base.GetParametros();
            parametros.Add(new Parametro(DbType.DateTime, "dfechaalta", dfechaalta));
            parametros.Add(new Parametro(DbType.DateTime, "dfmatricula", dfmatricula));
            parametros.Add(new Parametro(DbType.DateTime, "dfechabaja", dfechabaja));
            parametros.Add(new Parametro(DbType.String, "estadocurso", estadocurso));
            parametros.Add(new Parametro(DbType.Int32, "idModalidadCobro", idModalidadCobro));
            return parametros;
        }

        public static void FillEntityWithDataRow(IExcliproalumpac entidad, DataRow fila)
        {
            IExclipro.FillEntityWithDataRow(entidad, fila);
            // Runs after the base fill. The row must carry all five columns, since an unknown name
            // makes the DataRow indexer throw ArgumentException.
            entidad.dfechaalta = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaalta"]);
            entidad.dfmatricula = FactoriaConexionSqlServer.getNullableDateTime(fila["dfmatricula"]);
            entidad.dfechabaja = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechabaja"]);
            entidad.estadocurso = FactoriaConexionSqlServer.getNullableString(fila["estadocurso"]);
            entidad.idModalidadCobro = FactoriaConexionSqlServer.getNullableInt(fila["idModalidadCobro"]);
        }
    }
}
