/*
 * Manages email shortcuts (RpaCorreo) and their attachments (RpaCorreoAdjuntos) through
 * getConexionTablaComun, using only the instance from the context. Listing and reordering use
 * direct SQL; search, create, update and delete of single rows go through GenericDao. Every
 * database call logs a failure at ERROR level and rethrows it with a fixed Spanish message.
 */
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic.Comun;
using Modelo.Gestor;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioRpaCorreo
{
    /// <summary>
    /// Atajos de envío de correo (RPA) y sus adjuntos. Se guardan en la base de datos común de la
    /// instancia, de modo que los comparten todas las empresas.
    /// </summary>
    public class ServicioRpaCorreo
    {
        /// <summary>
        /// Módulos cuyas fichas ofrecen el menú de atajos.
        /// </summary>
        public ModulosControl[] Modulos { get; } = new[]
        {
            ModulosControl.ControlClientes,
            ModulosControl.ControlPotenciales,
            ModulosControl.ControlPacientes,
            ModulosControl.ControlAlumnos,
            ModulosControl.ControlTrabajadores,
            ModulosControl.ControlProveedores,
            ModulosControl.ControlExpedientes,
            ModulosControl.Historial
        };

        public Dictionary<ModulosControl, string> ObtenerEtiquetasModulosActivados(ContextoUsu contexto)
        {
            // Returns every entry of Modulos with its EtiquetaEntidad(true) label. contexto does
            // not change the result, and nothing is read from the database.
            return Modulos.ToDictionary(m => m, m => m.EtiquetaEntidad(true));
        }

        public DataTable obtenerListaRpaCorreo(ContextoCom contexto, string carpeta = null)
        {
            try
            {
                // With carpeta null every shortcut is returned; otherwise only the shortcuts of
                // that folder are returned, with the folder passed as a parameter.
                string consulta = "SELECT * FROM RpaCorreo ";
                List<Parametro> parametros = new List<Parametro>();
                if (carpeta != null)
                {
                    consulta += "WHERE Carpeta = @carpeta ";
                    parametros.Add(new Parametro(DbType.String, "carpeta", carpeta));
                }
                // Sorted by orden, with id breaking ties so that shortcuts with equal orden come
                // back in a fixed order.
                consulta += "ORDER BY orden, id";
                return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), consulta, parametros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los atajos de correo");
            }
        }

        public RpaCorreo buscarRpacorreo(ContextoCom contexto, int id)
        {
            try
            {
                // Looks up the shortcut by key through GenericDao on the common connection.
                return GenericDao.Buscar<RpaCorreo>(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el atajo de correo");
            }
        }

        public int crearRpacorreo(ContextoCom contexto, RpaCorreo rpa)
        {
            try
            {
                GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), rpa);
                // The value returned is the id held by rpa once GenericDao.Crear has run.
                return rpa.id;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el atajo de correo");
            }
        }

        public void actualizarRpacorreo(ContextoCom contexto, RpaCorreo rpa)
        {
            try
            {
                GenericDao.Actualizar(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), rpa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el atajo de correo");
            }
        }

        public void actualizarOrdenRpaCorreo(ContextoCom contexto, int id, short orden)
        {
            try
            {
                List<Parametro> parametros = new List<Parametro>
                {
                    new Parametro(DbType.Int16, "orden", orden),
                    new Parametro(DbType.Int32, "id", id)
                };
                // Changes only the orden column and leaves the rest of the shortcut untouched;
                // orden is sent as a 16-bit integer.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), "UPDATE RpaCorreo SET orden = @orden WHERE id = @id", parametros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al ordenar los atajos de correo");
            }
        }

        public void eliminarRpacorreo(ContextoCom contexto, int id)
        {
            try
            {
                GenericDao.Eliminar<RpaCorreo>(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar el atajo de correo");
            }
        }

        public List<RpaCorreoAdjuntos> obtenerListaRpaCorreoAdjuntos(ContextoCom contexto, int idRpaCorreo)
        {
            try
            {
                // A single equality condition on idRpaCorreo, so the result holds the attachments
                // of that one shortcut.
                SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
                filtro.Add("idRpaCorreo", TipoComparacion.EQ, idRpaCorreo, DbType.Int32);
                return GenericDao.GetList<RpaCorreoAdjuntos>(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los adjuntos del atajo de correo");
            }
        }

        public void crearRpacorreoadjuntos(ContextoCom contexto, RpaCorreoAdjuntos adjunto)
        {
            try
            {
                GenericDao.Crear(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), adjunto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el adjunto del atajo de correo");
            }
        }

        public void eliminarRpacorreoadjuntos(ContextoCom contexto, int id)
        {
            try
            {
                // Deletes one attachment by its own id, not by the id of its shortcut.
                GenericDao.Eliminar<RpaCorreoAdjuntos>(ObtenerConfiguracion.getConexionTablaComun(contexto.instancia), id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar el adjunto del atajo de correo");
            }
        }
    }
}
