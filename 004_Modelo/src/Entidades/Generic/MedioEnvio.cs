/*
 * Two values, Correo 0 and MensajeInterno 1, each with display text in its Description.
 */
using System.ComponentModel;

namespace Modelo.Entidades.Generic
{
    public enum MedioEnvio
    {
        [Description("Correo Automático")]
        Correo,
        [Description("Mensaje Interno")]
        MensajeInterno
    }
}
