namespace Modelo.Servicios.ServicioCliListaCampos
{
    /// <summary>
    /// Servicio de campos de listas de clientes.
    /// </summary>
    public class ServicioCliListaCampos
    {
    }
}
