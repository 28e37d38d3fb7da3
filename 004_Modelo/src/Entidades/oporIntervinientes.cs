namespace Modelo.Entidades
{
    /// <summary>
    /// Otro interviniente de una oportunidad (tabla oporIntervinientes): tipo de interviniente y código de su ficha.
    /// </summary>
    [EntidadClase("oporIntervinientes")]
    public class oporIntervinientes : Entidad
    {
        [EntidadCampo("icodopor")]
        public int icodopor { get; set; }

        [EntidadCampo("tipo")]
        public int tipo { get; set; }

        [EntidadCampo("codigo")]
        public int codigo { get; set; }

        [EntidadCampo("rol")]
        public string rol { get; set; }

        [EntidadCampo("principal")]
        public bool principal { get; set; }
    }
}
