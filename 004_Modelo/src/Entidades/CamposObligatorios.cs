namespace Modelo
{
    /// <summary>
    /// A field that can be made mandatory on a record's form (table CamposObligatorios). origen
    /// names the entity and type the row belongs to (see
    /// ServicioCamposObligatorios.ObtenerOrigenDeEntidadCampos); activo says whether it is
    /// mandatory now.
    /// </summary>
    public class CamposObligatorios
    {
        public int idcampo { get; set; }
        public string origen { get; set; }
        public string nombre { get; set; }
        public string etiqueta { get; set; }
        public bool activo { get; set; }
    }
}
