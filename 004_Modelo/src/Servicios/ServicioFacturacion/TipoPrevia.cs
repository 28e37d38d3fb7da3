/*
 * Lists nine previa kinds, 0 to 8, whose Description holds a lower-case key. The PreviExp variants
 * and Recobros reuse the PreviCli keys, so one key maps back to several values.
 */
using System.ComponentModel;

namespace Modelo.Servicios.ServicioFacturacion
{
    public enum TipoPrevia
    {
        [Description("previcli")] PreviCli =0,
        [Description("previcli1")] PreviCli1 = 1,
        [Description("previcli2")] PreviCli2 = 2,
        [Description("previcli3")] PreviCli3 = 3,
        [Description("previcli")] PreviExp = 4,
        [Description("previcli1")] PreviExp1 = 5,
        [Description("previcli2")] PreviExp2 = 6,
        [Description("previcli3")] PreviExp3 = 7,
        [Description("previcli")] Recobros = 8
    }
}
