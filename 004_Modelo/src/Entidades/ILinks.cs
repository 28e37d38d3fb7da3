/*
 * Abstract base for a link entry holding a date, line, name, title, phase, document type, a folder
 * name and id, idPadre and idraizpadre values. crearParametros exports all twelve properties as
 * typed parameters. The protected FillEntityWithDataRow loads the same twelve columns into a
 * subclass instance. Both lists must change together when a column changes. Subclasses can extend
 * crearParametros because it is virtual.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public abstract class ILinks
    {
        public DateTime fechaLink { get; set; }
        public int lineaLink { get; set; }
        public string nombreLink { get; set; }
        public string titulo { get; set; }
        public string fase { get; set; }
        public string tipodocumento { get; set; }
        public int? idPadre { get; set; }
        public int id { get; set; }

        public string nombreCarpetaFic { get; set; }
        /// <summary>
        /// Both are Int16?, matching the DbType.Int16 parameters and the short helper used when
        /// loading.
        /// </summary>
        public Int16? beslinkcarpeta { get; set; }
        public Int16? sincronizar { get; set; }
        public int? idraizpadre { get; set; }

        /// <summary>
        /// Builds a new list on each call. Null values in idPadre, beslinkcarpeta, sincronizar and
        /// idraizpadre are passed to Parametro unchanged.
        /// </summary>
        public virtual List<Parametro> crearParametros()
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaLink", fechaLink));
            parametros.Add(new Parametro(DbType.Int32, "lineaLink", lineaLink));
            parametros.Add(new Parametro(DbType.String, "nombreLink", nombreLink));
            parametros.Add(new Parametro(DbType.String, "titulo", titulo));
            parametros.Add(new Parametro(DbType.String, "fase", fase));
            parametros.Add(new Parametro(DbType.String, "tipodocumento", tipodocumento));
            parametros.Add(new Parametro(DbType.Int32, "idPadre", idPadre));
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "nombreCarpetaFic", nombreCarpetaFic));
            parametros.Add(new Parametro(DbType.Int16, "beslinkcarpeta", beslinkcarpeta));
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", sincronizar));
            parametros.Add(new Parametro(DbType.Int32, "idraizpadre", idraizpadre));
            return parametros;
        }
        /// <summary>
        /// Protected, so only subclasses can call it, passing their own instance. fechaLink,
        /// lineaLink and id are read with Convert, so DBNull in them throws InvalidCastException.
        /// The other nine columns use the nullable helpers.
        /// </summary>
        protected static void FillEntityWithDataRow(ILinks entidad, DataRow fila)
        {
            entidad.fechaLink = Convert.ToDateTime(fila["fechaLink"]);
            entidad.lineaLink = Convert.ToInt32(fila["lineaLink"]);
            entidad.nombreLink = FactoriaConexionSqlServer.getNullableString(fila["nombreLink"]);
            entidad.titulo = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
            entidad.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            entidad.tipodocumento = FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);
            entidad.idPadre = FactoriaConexionSqlServer.getNullableInt(fila["idPadre"]);
            entidad.id = Convert.ToInt32(fila["id"]);
            entidad.nombreCarpetaFic = FactoriaConexionSqlServer.getNullableString(fila["nombreCarpetaFic"]);
            entidad.beslinkcarpeta = FactoriaConexionSqlServer.getNullableShort(fila["beslinkcarpeta"]);
            entidad.sincronizar = FactoriaConexionSqlServer.getNullableShort(fila["sincronizar"]);
            entidad.idraizpadre = FactoriaConexionSqlServer.getNullableInt(fila["idraizpadre"]);
        }
    }
}
