using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Clientes
{
    public partial class frmEditarCliente : MNMultipleForm, IActuNotificable, IRefrescable
    {
        /// <summary>
        /// Abre la ficha existente; devuelve null si está bloqueada por otro operador o no existe
        /// </summary>
        public static frmEditarCliente CrearFormularioEditarCliente(ContextoUsu contexto, int icodcli)
        {
            if (fichaClienteBloqueada(contexto.instancia, contexto.numEmpresa, contexto.configuracion, icodcli))
                return null;

            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, icodcli, false);
            if (cliente == null)
            {
                MessageBoxHelper.ShowWarning("No se encuentra la ficha.");
                return null;
            }
            // Controlamos seguridad de acceso al cliente, como al abrir un expediente
            if (!Comun.Seguridad.AuxNivelesPrivacidad.TengoPermiso(contexto.instancia, contexto.numEmpresa, contexto.operador, cliente, true))
                return null;

            return new frmEditarCliente(contexto, cliente);
        }

        /// <summary>
        /// Crea la ficha nueva en la base de datos y abre el formulario en modo alta; si se cancela,
        /// el formulario la borra al cerrarse. Con codigoPrincipal la ficha es una subcuenta que toma
        /// el siguiente código codigoPrincipal/n.
        /// </summary>
        public static frmEditarCliente CrearFormularioAltaCliente(ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, string codigoPrincipal = null, int icodcliPrincipal = -1)
        {
            clientes cliente = new clientes();
            bool esSubCliente = !string.IsNullOrEmpty(codigoPrincipal);

            if (esSubCliente)
            {
                cliente.tipobd = (int)tipoCliente;

                string maxCodigo = Modelo.Factorias.Servicios.ServicioClientes.getMaxCodigoSubCliente(contexto.instancia, contexto.numEmpresa, codigoPrincipal);
                int ultimo = 0;
                if (!string.IsNullOrEmpty(maxCodigo))
                    int.TryParse(maxCodigo.Substring(maxCodigo.LastIndexOf('/') + 1), out ultimo);
                cliente.codigo = string.Format("{0}/{1}", codigoPrincipal, ultimo + 1);

                cliente.icodcli = Modelo.Factorias.Servicios.ServicioClientes.crearCliente(contexto.instancia, contexto.numEmpresa, cliente);
            }
            else
            {
                cliente.icodcli = Modelo.Factorias.Servicios.ServicioClientes.crearCliente(contexto.instancia, contexto.numEmpresa, cliente, tipoCliente);
            }

            return new frmEditarCliente(contexto, cliente, true, esSubCliente, icodcliPrincipal);
        }
    }
}
