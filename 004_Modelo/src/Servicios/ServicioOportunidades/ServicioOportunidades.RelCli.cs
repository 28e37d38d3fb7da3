using System.Data;
using Modelo.Entidades;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Fichas del tipo dado relacionadas con la oportunidad/tarea (id de la relación, icodcli,
        /// nombre, teléfono, dirección...). Los terceros se guardan en OporTerceros y el resto en oporRelCli.
        /// </summary>
        public DataTable obtenerClientesRelacionadosPorTipo(string instancia, int numEmpresa, int icodopor, tipoCliente tipo)
        {
            return OportunidadesDao.obtenerClientesRelacionados(instancia, numEmpresa, icodopor, tipo);
        }

        /// <summary>
        /// Relaciona la ficha con la oportunidad/tarea si no lo estaba ya: los terceros en OporTerceros
        /// y el resto de tipos en oporRelCli.
        /// </summary>
        public void anhadirClienteRelacionadoOportunidad(string instancia, int numEmpresa, int icodopor, int icodcli, tipoCliente tipo)
        {
            if (tipo == tipoCliente.Tercero)
            {
                OportunidadesDao.anhadirTerceroOportunidad(instancia, numEmpresa, icodopor, icodcli);
                return;
            }
            if (OportunidadesDao.buscarOporrelcli(instancia, numEmpresa, icodopor, icodcli) == null)
                OportunidadesDao.crearOporrelcli(instancia, numEmpresa, new oporRelcli { icodopor = icodopor, icodcli = icodcli });
        }
    }
}
