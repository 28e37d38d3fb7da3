/*
 * Holds one BienesPropietarios record: an id, the idBien link, a nombre, a nullable porcentaje and
 * notas. It converts this record between a DataRow and a list of five Parametro objects. The
 * parameter names are the same strings as the columns GetFromDataRow reads, so the two methods
 * must change together.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class BienesPropietarios
    {
        public int id { get; set; }
        public int idBien { get; set; }
        public string nombre { get; set; }
        /// <summary>
        /// porcentaje has no range check in this class, and a null value is a different state from
        /// 0.
        /// </summary>
        public Decimal? porcentaje { get; set; }
        public string notas { get; set; }

        /// <summary>
        /// If id or idBien holds DBNull, Convert.ToInt32 throws InvalidCastException. nombre,
        /// porcentaje and notas go through getNullableString and getNullableDecimal.
        /// </summary>
        public static Entidades.BienesPropietarios GetFromDataRow(DataRow fila)
        {
            return new Modelo.Entidades.BienesPropietarios()
            {
                id = System.Convert.ToInt32(fila["id"]),
                idBien = System.Convert.ToInt32(fila["idBien"]),
                nombre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombre"]),
                porcentaje = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["porcentaje"]),
                notas = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["notas"])
            };
        }
        /// <summary>
        /// The five parameters follow declaration order, and a new list is built on every call.
        /// </summary>
        public System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> CrearParametrosBienespropietarios()
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> l = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();

            Modelo.DAOs.Factorias.Parametro p1 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "id", this.id);
            l.Add(p1);

            Modelo.DAOs.Factorias.Parametro p2 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idBien", this.idBien);
            l.Add(p2);

            Modelo.DAOs.Factorias.Parametro p3 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "nombre", this.nombre);
            l.Add(p3);

            Modelo.DAOs.Factorias.Parametro p4 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Decimal, "porcentaje", this.porcentaje);
            l.Add(p4);

            Modelo.DAOs.Factorias.Parametro p5 = new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "notas", this.notas);
            l.Add(p5);
            
            return l;
        }
    }
}
