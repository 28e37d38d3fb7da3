/*
 * Holds one GruposContactos record (Id, an optional ICodOpe, NombreGrupo and a Publico flag) and
 * converts it between a DataRow and a list of Parametro objects. The properties are PascalCase,
 * but the column and parameter names are lowercase or camelCase strings such as icodope and
 * nombreGrupo. Those strings, not the property names, are what must match the database.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class GruposContactos
    {
        public int Id { get; set; }
        public Nullable<int> ICodOpe { get; set; }
        public string NombreGrupo { get; set; }
        public bool Publico { get; set; }
        
        /// <summary>
        /// Builds four parameters in declaration order. An unset ICodOpe is boxed to a null
        /// reference.
        /// </summary>
        public System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> CrearParametrosGruposcontactos()
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> LP = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>()
            {
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", this.Id),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodope", this.ICodOpe),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "nombreGrupo", this.NombreGrupo),
                new Modelo.DAOs.Factorias.Parametro(DbType.Boolean, "publico", this.Publico)
            };

            return LP;
        }

        /// <summary>
        /// Publico is read with Convert.ToBoolean, so a DBNull publico column throws
        /// InvalidCastException. The icodope column is read through getNullableInt into the
        /// nullable ICodOpe.
        /// </summary>
        public static Modelo.Entidades.GruposContactos FromDataRow(DataRow Fila)
        {
            Modelo.Entidades.GruposContactos o = new Modelo.Entidades.GruposContactos()
            {
                Id = Convert.ToInt32(Fila["id"]),
                ICodOpe = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(Fila["icodope"]),
                NombreGrupo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(Fila["nombreGrupo"]),
                Publico = Convert.ToBoolean(Fila["publico"])
            };
            return o;
        }
    }
}
