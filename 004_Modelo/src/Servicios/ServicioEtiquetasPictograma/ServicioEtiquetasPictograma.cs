namespace Modelo.Servicios.ServicioEtiquetasPictograma
{
    /// <summary>
    /// Servicio de etiquetas de pictogramas.
    /// </summary>
    public class ServicioEtiquetasPictograma
    {
    }
}
