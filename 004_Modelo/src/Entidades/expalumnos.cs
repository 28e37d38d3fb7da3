/*
 * Extends the shared IExcliproalumpac entity with a bonificado text and two optional connection
 * dates. It adds them on both paths: GetParametros appends them to the base parameter list, and
 * FromDataRow reads them after the base fill has run.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class expalumnos : Modelo.Entidades.IExcliproalumpac
    {
        public string bonificado { get; set; }
        public DateTime? dfechainiconexion { get; set; }
        public DateTime? dfechafinconexion { get; set; }

        /// <summary>
        /// Adds the bonificada fields (connection dates, and bonificado when it was read) to the base list.
        /// </summary>
        public override List<Parametro> GetParametros()
        {

            var parametros = base.GetParametros();
            // Left out when null, so an entity read from a row without a bonificado column does
            // not send that value back.
            if (bonificado != null)
                parametros.Add(new Parametro(DbType.String, "bonificado", bonificado));
            parametros.Add(new Parametro(DbType.DateTime, "dfechainiconexion", dfechainiconexion));
            parametros.Add(new Parametro(DbType.DateTime, "dfechafinconexion", dfechafinconexion));
            return parametros;
        }
        public static expalumnos FromDataRow(DataRow fila)
        {
            expalumnos entidad = new expalumnos();
            expalumnos.FillEntityWithDataRow(entidad, fila);
            // bonificado is read only if its column exists. The two date columns are read without
            // a check, so the row must contain them or the indexer throws.
            if (fila.Table.Columns.Contains("bonificado")) entidad.bonificado = FactoriaConexionSqlServer.getNullableString(fila["bonificado"]);
            entidad.dfechainiconexion = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechainiconexion"]);
            entidad.dfechafinconexion = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechafinconexion"]);

            return entidad;
        }
    }

}
