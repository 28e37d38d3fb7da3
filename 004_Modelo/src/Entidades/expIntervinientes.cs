namespace Modelo.Entidades
{
    /// <summary>
    /// Otro interviniente de un expediente (tabla expIntervinientes): tipo de interviniente y código de su ficha.
    /// </summary>
    [EntidadClase("expIntervinientes")]
    public class expIntervinientes : Entidad
    {
        [EntidadCampo("inumexp")]
        public int inumexp { get; set; }

        [EntidadCampo("iyear")]
        public int iyear { get; set; }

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
