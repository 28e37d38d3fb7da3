namespace Modelo.Servicios.ServicioCamposObligatorios
{
    /// <summary>
    /// Servicio de campos obligatorios de las fichas.
    /// </summary>
    public class ServicioCamposObligatorios
    {
        public enum EntidadCampos
        {
            Expediente,
            Cliente
        }
    }
}
