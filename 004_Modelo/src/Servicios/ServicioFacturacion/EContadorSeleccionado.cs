/*
 * Chooses which invoice counter applies: Normal at 0, five numbered counters at 1 to 5, or
 * PorSerie at 6.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    public enum EContadorSeleccionado
    {
        Normal = 0, 
        ContadorFacturas1 = 1, 
        ContadorFacturas2 = 2, 
        ContadorFacturas3 = 3, 
        ContadorFacturas4 = 4, 
        ContadorFacturas5 = 5,  
        PorSerie = 6
    }
}
