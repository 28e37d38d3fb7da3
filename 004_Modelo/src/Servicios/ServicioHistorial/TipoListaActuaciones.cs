/*
 * Lists five list filters, 0 to 4; the second line adds alias names, such as Ninguna and General
 * for Todas, that share those values.
 */
namespace Modelo.Servicios.ServicioHistorial
{
    public enum TipoListaActuaciones
    {
        Todas = 0, ConRecordatorio = 1, ConInformeAutomatico = 2, ConOpcionesAutomaticas = 3, ConValoraciones = 4,
        Ninguna = Todas, General = Todas, CorreosAutomaticos = ConRecordatorio, Informes = ConInformeAutomatico, OpcionesAutomaticas = ConOpcionesAutomaticas, Valoraciones = ConValoraciones
    }
}
