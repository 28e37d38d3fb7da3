namespace Modelo.Entidades
{
    /// <summary>
    /// Whether a field of a table is offered in the export templates, per module ("" for every module).
    /// </summary>
    public class etiexcelVisibilidad
    {
        public int idcolumna { get; set; }
        public string tabla { get; set; }
        public string campo { get; set; }
        public string modulo { get; set; }
        public string texto { get; set; }
        public bool? verPlantilla { get; set; }
    }
}
