using System;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.AdjuntosTablaPersXadjDao
{
    /// <summary>
    /// Adjuntos de las tablas de ficheros personales (una tabla por clase derivada de PersXadj, con su nombre).
    /// </summary>
    public class AdjuntosTablaPersXadjDaoSqlServer
    {
        /// <summary>
        /// Si el adjunto no trae línea se le asigna la siguiente del fichero y la fecha.
        /// </summary>
        public void crearAdjunto<T>(string instancia, int numEmpresa, T adjunto) where T : PersXadj, new()
        {
            string conexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            if (adjunto.linea < 1)
                adjunto.linea = GenericDao.CalcularLinea(conexion, adjunto);
            GenericDao.Crear(conexion, adjunto);
        }

        public DataTable obtenerAdjuntos<T>(string instancia, int numEmpresa, int Codigo) where T : PersXadj, new()
        {
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("Codigo", TipoComparacion.EQ, Codigo, DbType.Int32);
            return GenericDao.GetDataTable<T>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

        public void eliminarAdjunto<T>(string instancia, int numEmpresa, int Codigo, int linea, DateTime fecha) where T : PersXadj, new()
        {
            GenericDao.Eliminar<T>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), Codigo, linea, fecha);
        }

        public T buscarAdjunto<T>(string instancia, int numEmpresa, int Codigo, int linea, DateTime fecha) where T : PersXadj, new()
        {
            return GenericDao.Buscar<T>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), Codigo, linea, fecha);
        }

        /// <summary>
        /// Con nuevaFecha, el adjunto pasa además a esa fecha.
        /// </summary>
        public void actualizarAdjunto<T>(string instancia, int numEmpresa, T adjunto, DateTime? nuevaFecha = null) where T : PersXadj, new()
        {
            string conexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            if (nuevaFecha.HasValue)
            {
                object[] clavesAntiguas = { adjunto.Codigo, adjunto.linea, adjunto.fecha };
                adjunto.fecha = nuevaFecha.Value;
                GenericDao.Actualizar(conexion, adjunto, clavesAntiguas);
            }
            else
                GenericDao.Actualizar(conexion, adjunto);
        }
    }
}
