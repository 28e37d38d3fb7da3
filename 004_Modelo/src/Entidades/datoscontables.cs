namespace Modelo.Entidades
{
    /// <summary>
    /// IVA elegido para una factura en lugar del de su origen: cuenta, porcentaje, recargo y el
    /// total aplicado (porcentaje más recargo).
    /// </summary>
    public class datoscontables
    {
        public string ctaiva { get; set; }
        public decimal? poriva { get; set; }
        public decimal? iva { get; set; }
        public decimal? porrecargo { get; set; }
    }
}
