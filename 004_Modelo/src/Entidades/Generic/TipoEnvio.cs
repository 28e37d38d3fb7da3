/*
 * CuadroMandos is 0 and has display text; Dashboards is 1 and has no Description.
 */
using System.ComponentModel;

namespace Modelo.Entidades.Generic
{
    public enum TipoEnvio
    {
        [Description("Cuadro de Mandos")]
        CuadroMandos,
        Dashboards
    }
}
