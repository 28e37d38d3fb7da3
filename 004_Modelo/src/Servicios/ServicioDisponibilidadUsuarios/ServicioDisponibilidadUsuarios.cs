using System.Collections.Generic;
using Modelo.DAOs.DisponibilidadUsuariosDao;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioDisponibilidadUsuarios
{
    /// <summary>
    /// Disponibilidad de la agenda de cada usuario: cuántas citas admite a cada hora.
    /// </summary>
    public class ServicioDisponibilidadUsuarios
    {
        private readonly DisponibilidadUsuariosDaoSqlServer dao = new DisponibilidadUsuariosDaoSqlServer();

        public List<disponibilidadUsuarios> obtenerListadoDisponibilidad(string instancia, int numEmpresa, int subusu)
        {
            return dao.obtenerListado(instancia, numEmpresa, subusu);
        }

        /// <summary>
        /// Sustituye la disponibilidad del usuario por la lista indicada.
        /// </summary>
        public void guardarDisponibilidad(string instancia, int numEmpresa, int subusu, List<disponibilidadUsuarios> disponibilidad)
        {
            dao.borrarUsuario(instancia, numEmpresa, subusu);
            foreach (disponibilidadUsuarios hueco in disponibilidad)
            {
                hueco.subusu = subusu;
                dao.crear(instancia, numEmpresa, hueco);
            }
        }
    }
}
