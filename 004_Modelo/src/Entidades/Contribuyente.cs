namespace Modelo.Entidades
{
    /// <summary>
    /// Resultado de la comprobación de un NIF y su nombre en la Agencia Tributaria.
    /// </summary>
    public class Contribuyente
    {
        public string nif { get; set; }
        public string nombre { get; set; }
        public string resultado { get; set; }
    }
}
