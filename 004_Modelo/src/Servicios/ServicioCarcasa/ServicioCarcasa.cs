/*
 * Stores carcasa access definitions, groups, and per-company or per-operator configuration in the
 * shared common tables of an instance. Every call goes through GenericDao with the instance's
 * common-table connection. Reads filter by company and, for per-operator data, also by operator
 * code. The reads are not wrapped, so their errors reach callers unchanged. Writes log the full
 * exception and rethrow a generic Exception that names only the affected table.
 */
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic.Comun.Carcasa;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioCarcasa
{
    /// <summary>
    /// Servicio de los accesos de la carcasa y de su configuración por empresa y operador (tablas comunes).
    /// </summary>
    public class ServicioCarcasa
    {
        public List<accesosCarcasa> ObtenerAccesosCarcasa(string instancia)
        {
            // The null filter is cast to SqlFilter to pick that overload of GetList; this is the
            // only read here with no filter conditions, and it covers the whole instance rather
            // than one company.
            return GenericDao.GetList<accesosCarcasa>(ObtenerConfiguracion.getConexionTablaComun(instancia), (SqlFilter)null);
        }

        public void crearAccesosCarcasa(string instancia, accesosCarcasa acceso, bool conservarId)
        {
            try
            {
                // conservarId is handed to GenericDao.Crear unchanged; the configuration create
                // methods use the overload without it.
                GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), acceso, conservarId);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // The rethrown exception names only the table; the details are in the log.
                throw new Exception("Error al crear accesosCarcasa");
            }
        }

        public List<configAccesosCarcasa> ObtenerConfigAccesosCarcasa(string instancia, int numEmpresa, int codOpe)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            // The two conditions are joined with AND, so a row must match both the company and the
            // operator.
            filtro.Add("numEmpresa", TipoComparacion.EQ, numEmpresa, DbType.Int32);
            filtro.Add("codOpe", TipoComparacion.EQ, codOpe, DbType.Int32);
            return GenericDao.GetList<configAccesosCarcasa>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
        }

        public void CrearConfigAccesosCarcasa(string instancia, configAccesosCarcasa config)
        {
            try
            {
                GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configAccesosCarcasa");
            }
        }

        public void ActualizarConfigAccesosCarcasa(string instancia, configAccesosCarcasa config)
        {
            try
            {
                // The object is passed exactly as given; the service adds no company or operator
                // check before updating.
                GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configAccesosCarcasa");
            }
        }

        public List<gruposCarcasa> ObtenerGruposCarcasa(string instancia, int numEmpresa)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            // Groups are read per company only, with no operator condition.
            filtro.Add("numEmpresa", TipoComparacion.EQ, numEmpresa, DbType.Int32);
            return GenericDao.GetList<gruposCarcasa>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
        }

        public void CrearGruposCarcasa(string instancia, gruposCarcasa grupo, bool conservarId)
        {
            try
            {
                // conservarId is passed through in the same way as in crearAccesosCarcasa.
                GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), grupo, conservarId);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear gruposCarcasa");
            }
        }

        public void ActualizarGruposCarcasa(string instancia, gruposCarcasa grupo)
        {
            try
            {
                GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), grupo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar gruposCarcasa");
            }
        }

        public void EliminarGruposCarcasa(string instancia, int numEmpresa, int id)
        {
            try
            {
                SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
                // Filtering by id and company together means an id that belongs to another company
                // deletes nothing.
                filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
                filtro.Add("numEmpresa", TipoComparacion.EQ, numEmpresa, DbType.Int32);
                GenericDao.Eliminar<gruposCarcasa>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar gruposCarcasa");
            }
        }

        public List<configGruposCarcasa> ObtenerConfigGruposCarcasa(string instancia, int numEmpresa)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            // Group configuration is filtered by company only, unlike access and module-start
            // configuration, which are also filtered by operator.
            filtro.Add("numEmpresa", TipoComparacion.EQ, numEmpresa, DbType.Int32);
            return GenericDao.GetList<configGruposCarcasa>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
        }

        public void CrearConfigGruposCarcasa(string instancia, configGruposCarcasa config)
        {
            try
            {
                GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configGruposCarcasa");
            }
        }

        public void ActualizarConfigGruposCarcasa(string instancia, configGruposCarcasa config)
        {
            try
            {
                GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configGruposCarcasa");
            }
        }

        public List<configInicioModulos> ObtenerConfigInicioModulos(string instancia, int numEmpresa, int codOpe)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            // Module-start configuration is filtered by company and operator, the same way as
            // ObtenerConfigAccesosCarcasa.
            filtro.Add("numEmpresa", TipoComparacion.EQ, numEmpresa, DbType.Int32);
            filtro.Add("codOpe", TipoComparacion.EQ, codOpe, DbType.Int32);
            return GenericDao.GetList<configInicioModulos>(ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
        }

        public void CrearConfigInicioModulos(string instancia, configInicioModulos config)
        {
            try
            {
                GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(instancia), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configInicioModulos");
            }
        }

        public void ActualizarConfigInicioModulos(string instancia, configInicioModulos config)
        {
            try
            {
                GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(instancia), config);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configInicioModulos");
            }
        }
    }
}
