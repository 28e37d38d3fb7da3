using System;
using Modelo.Entidades;
using FactoriaDAOs = Modelo.Factorias.FactoriaDAOs;

namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {
        /// <summary>
        /// Indica si el tipo de ficha es de clientes (las fichas que llevan cuenta contable de cliente).
        /// </summary>
        public bool EsTipoCliente(int? tipobd)
        {
            return tipobd == (int)tipoCliente.Cliente;
        }

        /// <summary>
        /// Borra del último ejercicio disponible la cuenta contable asignada a la ficha, si existe.
        /// </summary>
        public void EliminarCuentasContablesCli(string instancia, int numEmpresa, clientes cliente)
        {
            if (cliente == null || string.IsNullOrEmpty(cliente.cuencont))
                return;
            int ejercicio = FactoriaDAOs.ComunDAO.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
            if (FactoriaDAOs.CuentasContables.Find(instancia, numEmpresa, cliente.cuencont, ejercicio) != null)
                FactoriaDAOs.CuentasContables.eliminarCuentaContable(instancia, numEmpresa, cliente.cuencont, ejercicio);
        }
    }
}
