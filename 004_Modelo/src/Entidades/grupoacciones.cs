/*
 * Maps a DataRow to a small record with an id, a grupo and a codigo.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class grupoacciones
    {
        public int id { get; set; }
        public string grupo { get; set; }
        public string codigo { get; set; }

        /// <summary>
        /// Uses DataRow.Field&lt;T&gt; instead of Convert. A DBNull id makes Field&lt;int&gt; throw
        /// InvalidCastException, while a DBNull grupo or codigo simply becomes a null string.
        /// </summary>
        public static Entidades.grupoacciones FromDataRow(System.Data.DataRow fila)
        {
            Entidades.grupoacciones o = new Entidades.grupoacciones();
            o.id = fila.Field<int>("id");
            o.grupo = fila.Field<String>("grupo");
            o.codigo = fila.Field<String>("codigo");
            return o;
        }
    }
}
