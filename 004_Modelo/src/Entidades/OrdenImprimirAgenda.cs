/*
 * Five orders, explicitly numbered 1 to 5, so the default zero of an unset field matches no
 * member. Each Description lists the sort keys in order, joined by arrows.
 */
using System.ComponentModel;

namespace Modelo.Entidades
{
    public enum OrdenImprimirAgenda
    {
        [Description("Fecha -> Hora")]
        fecha_hora = 1,

        [Description("Cliente -> Fecha -> Hora")]
        cliente_fecha_hora = 2,

        [Description("Fecha -> Hora -> Juzgado")]
        fecha_hora_juzgado = 3,

        [Description("Juzgado -> Fecha -> Hora")]
        juzgado_fecha_hora = 4,

        [Description("Tipo Info -> Fecha -> Hora -> Juzgado")]
        info_fecha_hora_juzgado = 5,


    }
}
