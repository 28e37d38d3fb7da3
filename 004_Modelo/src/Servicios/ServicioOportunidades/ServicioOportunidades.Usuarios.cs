using System.Data;

namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Trabajadores asignados a la oportunidad (icodsubusu, nombre).
        /// </summary>
        public DataTable obtenerUsuariosOportunidades(string instancia, int numEmpresa, int icodopor)
        {
            return OportunidadesDao.obtenerUsuariosOportunidad(instancia, numEmpresa, icodopor);
        }

        /// <summary>
        /// Asigna el trabajador a la oportunidad; si ya lo estaba no hace nada.
        /// </summary>
        public void crearUsuarioOportunidad(string instancia, int numEmpresa, int icodopor, int icodsubusu)
        {
            OportunidadesDao.crearUsuario(instancia, numEmpresa, icodopor, icodsubusu);
        }

        public void borrarUsuarioOportunidad(string instancia, int numEmpresa, int icodopor, int icodsubusu)
        {
            OportunidadesDao.borrarUsuario(instancia, numEmpresa, icodopor, icodsubusu);
        }

        /// <summary>
        /// Quita todos los trabajadores de la oportunidad; se usa al sincronizarla con el panel de ventas.
        /// </summary>
        public void borrarTodosUsuariosOportunidad(string instancia, int numEmpresa, int icodopor, bool sincronizar)
        {
            OportunidadesDao.borrarTodosUsuarios(instancia, numEmpresa, icodopor);
        }
    }
}
