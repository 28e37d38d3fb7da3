namespace Controles.IxraLix
{
    /// <summary>
    /// Indicador de etiqueta y valor para el pie de los paneles de resumen.
    /// </summary>
    public class MNIndicadorPie : MNIndicador
    {
    }
}
