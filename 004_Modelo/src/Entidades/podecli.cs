namespace Modelo.Entidades
{
    /// <summary>
    /// Row de la tabla de Poderes de Clientes. 
    /// </summary>
    public class podecli
    {
        /// <summary>
        /// Número de poder
        /// </summary>
        public int inumpoder { get; set; }
        /// <summary>
        /// Código del cliente
        /// </summary>
        public int icodcliente { get; set; }
    }
}
