using Modelo.Entidades;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// The client's invoices go to the tutor marked to be invoiced (facturartutor1, else
        /// facturartutor2); otherwise to the name and tax id given.
        /// </summary>
        public datosfiscales ObtenerDatosFiscalesFactura(clientes cliente, string nombre, string nif)
        {
            if (cliente != null && cliente.facturartutor1 == 1)
                return new datosfiscales() { nombrefactura = cliente.snombretutor1, niffactura = cliente.sniftutor1 };
            if (cliente != null && cliente.facturartutor2 == 1)
                return new datosfiscales() { nombrefactura = cliente.snombretutor2, niffactura = cliente.sniftutor2 };
            return new datosfiscales() { nombrefactura = nombre, niffactura = nif };
        }
    }
}
