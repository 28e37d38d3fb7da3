namespace Modelo.Entidades.Generic.UsuX
{
    /// <summary>
    /// Tarifa general (tabla tarifas) que pueden tener asignada clientes, actuaciones y conceptos (idTarifa).
    /// </summary>
    public class tarifas
    {
        public int idTarifa { get; set; }
        public string nombre { get; set; }
    }
}
