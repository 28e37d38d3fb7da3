namespace Modelo
{
    public class CamposObligatorios
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string etiqueta { get; set; }
    }
}
