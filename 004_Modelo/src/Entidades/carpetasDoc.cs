/*
 * Models a document folder row. FromDataRow builds one from a database row, the two filling
 * constructors prepare new instances, and Clonar copies an existing one. idpadre holds another
 * folder's id. inumexp and iyear, or idArbolPredef, carry the other references, and every
 * reference is nullable.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class carpetasDoc
    {
        public const int IYEAR_CLIENTE = 0;

        public int idcarpeta { get; set; }
        public string nombre { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public int? idpadre { get; set; }
        public int? tipo { get; set; }
        public short? permiso { get; set; }
        public int? idmaster { get; set; }
        public int? idArbolPredef { get; set; }

        public carpetasDoc()
        {

        }

        /// <summary>
        /// Sets only number, year, name and parent. tipo, permiso, idmaster and idArbolPredef stay
        /// null, and idcarpeta stays 0.
        /// </summary>
        public carpetasDoc(int exp, int year, string nom, int idpadre)
        {
            this.inumexp = exp;
            this.iyear = year;
            this.nombre = nom;
            this.idpadre = idpadre;
        }

        /// <summary>
        /// Leaves inumexp and iyear null, unlike the four-argument constructor, and sets
        /// idArbolPredef instead.
        /// </summary>
        public carpetasDoc(string nombre, int idPadre, int idArbolPredef)
        {
            this.nombre = nombre;
            this.idpadre = idPadre;
            this.idArbolPredef = idArbolPredef;
        }

        /// <summary>
        /// Función que transforma una fila de una tabla de la BD al objeto con los datos.
        /// </summary>
        public static carpetasDoc FromDataRow(DataRow fila)
        {
            carpetasDoc oCarpeta = new carpetasDoc();

            // Convert.ToInt32 throws on DBNull, so idcarpeta must be present. nombre goes through
            // Convert.ToString, which turns DBNull into an empty string rather than null.
            oCarpeta.idcarpeta = Convert.ToInt32(fila["idcarpeta"]);
            oCarpeta.nombre = Convert.ToString(fila["nombre"]);
            oCarpeta.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            oCarpeta.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            oCarpeta.idpadre = FactoriaConexionSqlServer.getNullableInt(fila["idpadre"]);
            oCarpeta.tipo = FactoriaConexionSqlServer.getNullableInt(fila["tipo"]);
            oCarpeta.permiso = FactoriaConexionSqlServer.getNullableShort(fila["permiso"]);
            oCarpeta.idmaster = FactoriaConexionSqlServer.getNullableInt(fila["idmaster"]);
            oCarpeta.idArbolPredef = FactoriaConexionSqlServer.getNullableInt(fila["idArbolPredef"]);

            return oCarpeta;
        }

        /// <summary>
        /// Copies every field except idcarpeta, which stays at its default 0. The copy therefore
        /// carries no id of its own until one is assigned.
        /// </summary>
        public carpetasDoc Clonar()
        {
            carpetasDoc oCarpeta = new carpetasDoc();
            oCarpeta.nombre = nombre;
            oCarpeta.inumexp = inumexp;
            oCarpeta.iyear = iyear;
            oCarpeta.idpadre = idpadre;
            oCarpeta.tipo = tipo;
            oCarpeta.permiso = permiso;
            oCarpeta.idmaster = idmaster;
            oCarpeta.idArbolPredef = idArbolPredef;
            return oCarpeta;
        }
    }
}
