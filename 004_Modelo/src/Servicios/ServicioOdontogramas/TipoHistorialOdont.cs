/*
 * Lists seven dental history entry kinds, Tratamiento through Personal, valued 0 to 6.
 */
namespace Modelo.Servicios.ServicioOdontogramas
{
    public enum TipoHistorialOdont
    {
        Tratamiento = 0, Diagnostico = 1, PLanTratamiento = 2, DocExterno = 3, Documento = 4, Presupuesto = 5, Personal = 6
    }
}
