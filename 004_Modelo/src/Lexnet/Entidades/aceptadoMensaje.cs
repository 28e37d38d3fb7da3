/*
 * Values start at 2, not 0; RechazadoManualmente (5) shows the same text, "Rechazado", as
 * Rechazado (3).
 */
namespace Modelo.Lexnet.Entidades
{
    using System.ComponentModel;

    public enum aceptadoMensaje
    {
        Rechazado = 3,
        Aceptado = 2,
        Repartido = 4,

        [Description("Rechazado")]
        RechazadoManualmente = 5
    }
}
