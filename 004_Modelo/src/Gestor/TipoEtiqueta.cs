namespace Modelo.Gestor
{
    /// <summary>
    /// Origen de una etiqueta en Etiquetas.ObtenerEtiqueta/GuardarEtiquetas: campoLibre, la etiqueta del campo de la tabla en etiexcel.
    /// </summary>
    public enum TipoEtiqueta
    {
        campoLibre = 2
    }
}
