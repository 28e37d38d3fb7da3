namespace Modelo.Servicios.ServicioFacturacion
{
    /// <summary>
    /// Name and tax id an invoice or receipt of a client is issued to.
    /// </summary>
    public class datosfiscales
    {
        public string nombrefactura { get; set; }
        public string niffactura { get; set; }
    }
}
