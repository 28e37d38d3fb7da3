/*
 * Lists IRPF categories 0 to 4, each with a Description label; only the label of NominasEspecie
 * differs in wording from its name.
 */
using System.ComponentModel;

namespace Modelo.Servicios.ServicioFacturacion
{
    public enum ETiposIrpf
    {
        [Description("Ventas")]    Ventas = 0,
        [Description("Nóminas")]   Nóminas = 1,
        [Description("Alquileres")] Alquileres = 2,
        [Description("Profesionales")] Profesionales = 3,
        [Description("Nóminas en Especie")] NominasEspecie = 4
    }
}
