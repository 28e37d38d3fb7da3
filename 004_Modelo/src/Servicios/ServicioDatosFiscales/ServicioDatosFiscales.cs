using Modelo.DAOs.DatosFiscalesDao;
using Modelo.Entidades;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioDatosFiscales
{
    /// <summary>
    /// Servicio de datos fiscales.
    /// </summary>
    public class ServicioDatosFiscales
    {
        private readonly DatosFiscalesDaoSqlServer Dao = new DatosFiscalesDaoSqlServer();

        #region Alquileres

        public DataTable obtenerAlquileres(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerAlquileres(instancia, numEmpresa, icodcli, contrario);
        }

        public clialquiler buscarAlquiler(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarAlquiler(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearAlquiler(string instancia, int numEmpresa, clialquiler alquiler, bool contrario)
        {
            Dao.crearAlquiler(instancia, numEmpresa, alquiler, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave del alquiler: si cambia, se borra el de la fecha
        /// anterior y se crea de nuevo.
        /// </summary>
        public void actualizarAlquiler(string instancia, int numEmpresa, DateTime fechaAnterior, clialquiler alquiler, bool contrario)
        {
            if (fechaAnterior == alquiler.fecha)
            {
                Dao.actualizarAlquiler(instancia, numEmpresa, alquiler, contrario);
                return;
            }
            Dao.borrarElemento(instancia, numEmpresa, alquiler.icodcli, fechaAnterior, alquiler.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.Alquileres);
            Dao.crearAlquiler(instancia, numEmpresa, alquiler, contrario);
        }

        public void borrarAlquiler(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.Alquileres);
        }

        #endregion
    }
}
