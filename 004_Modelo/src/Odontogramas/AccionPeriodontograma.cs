/*
 * Fourteen values, 0 to 13; here Ninguna is 0, unlike in Accion, where it is 31.
 */
namespace Modelo.Odontogramas
{
    public enum AccionPeriodontograma
    {
        Ninguna,
        Implante,
        Extraccion,
        ContactoAlimento,
        Furcas,
        ImpactoAlimento,
        Sangrado,
        Supurado,
        Extrusion,
        Inclinacion,
        Movilidad,
        Reconstruccion,
        Zoom,
        AdultoInfantil
    }
}
