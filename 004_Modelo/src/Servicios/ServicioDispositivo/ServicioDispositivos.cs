using System;
using System.Collections.Generic;
using Modelo.DAOs;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.FactoriaDAOs;
using static Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioDispositivo
{
    public class ServicioDispositivos
    {
        /// <summary>
        /// Crea un nuevos Dispositivo
        /// </summary>
        /// <param name="Dispositivo">Dispositivo nuevo</param>
        public void crearDispositivo(string instancia, Dispositivo Dispositivo)
        {
            try
            {
                DispositivoDaoSqlServer.crearDispositivo(instancia, Dispositivo);
            }
            catch (Exception e)
            {
                // The original exception is logged and replaced by a generic one; callers lose its
                // type and detail.
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear Dispositivo");
            }

        }

        /// <summary>
        /// Actualizar un Dispositivo
        /// </summary>
        /// <param name="Dispositivo">Dispositivo a actualizar</param>
        public void actualizarDispositivo(string instancia, Dispositivo Dispositivo)
        {
            try
            {
                DispositivoDaoSqlServer.actualizarDispositivo(instancia, Dispositivo);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Dispositivo");
            }
        }
        /// <summary>
        /// Eliminar un Dispositivo
        /// </summary>
        /// <param name="Dispositivo">Dispositivo a eliminar</param>
        public void eliminarDispositivo(string instancia, string IdDispositivo)
        {
            try
            {
                DispositivoDaoSqlServer.eliminarDispositivo(instancia, IdDispositivo);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar Dispositivo");
            }
        }
        /// <summary>
        /// Buscar Dispositivo
        /// </summary>
        /// <returns>Dispositivo</returns>
        public Dispositivo buscarDispositivo(string instancia, string IdDispositivo)
        {
            try
            {
                return DispositivoDaoSqlServer.buscarDispositivo(instancia, IdDispositivo);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar Dispositivo");
            }
        }

        /// <summary>
        /// Servicio para buscar Dispositivos por operador
        /// </summary>
        /// <param name="instancia">instancia de la base de datos para crear conexión</param>
        /// <param name="operador">operador a buscar</param>
        /// <returns></returns>
        public ICollection<Dispositivo> buscarDispositivosPorUsuario(string instancia, int operador)
        {
            try
            {
                return DispositivoDaoSqlServer.buscarDispositivosPorUsuario(instancia, operador);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar Dispositivo");
            }
        }

        /// <summary>
        /// Comprueba si existe algún dispositivo en lña base de datos de la empresa
        /// </summary>
        /// <param name="instancia">instancia de la base de datos</param>
        /// <returns>
        /// <list type="bullet">
        /// <item><term>true</term><description>Si hay algún dispositivo en el registro</description></item>
        /// <item><term>false</term><description>No hay ningún dispositivo en base de datos</description></item>
        /// </list>
        /// </returns>
        public bool ContieneAlgunDispositivo(string instancia)
        {
            try
            {
                // A company database without the devices table counts as having no devices instead
                // of failing.
                if (!DispositivoDaoSqlServer.TieneTablaDispositivos(instancia))
                    return false;
                return DispositivoDaoSqlServer.ContieneAlgunDispositivo(instancia);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error en Servicio ContieneAlgunDispositivo ");
            }
        }

        /// <summary>
        /// Devuelve los usuarios que tienen dispositivo
        /// </summary>
        /// <param name="instancia">instancia de la base de datos</param>
        /// <returns>códigos de los usuarios con dispositivo</returns>
        public List<int> ObtenerDispositivos(string instancia)
        {
            // Unlike the other methods, this one and TieneTablaDispositivos do not log or wrap
            // exceptions.
            return DispositivoDaoSqlServer.UsuariosConDispositivo(instancia);
        }

        /// <summary>
        /// Comprueba si existe tabla dispositivos
        /// </summary>
        /// <param name="instancia">instancia de la base de datos</param>
        /// <returns>true si tiene tabala. false si no tiene</returns>
        public bool TieneTablaDispositivos(string instancia)
        {
            return DispositivoDaoSqlServer.TieneTablaDispositivos(instancia);
        }

        /// <summary>
        /// Devuelve los usuarios con los que se ha logado con la aplicación móvil
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns>idSubUsu de los que tiene dispositivo</returns>
        public ICollection<UsuarioDispositivo> ObtenerUsusariosConDispositivo(string instancia)
        {
            List<UsuarioDispositivo> dispositivosUsuario = new List<UsuarioDispositivo>();

            // Only enabled devices are considered. One entry is kept per user and operator flag,
            // so several devices of one user give a single entry.
            ICollection<Dispositivo> dispositivos = DispositivoDaoSqlServer.buscarDispositivosHabilitados(instancia);
            foreach (Dispositivo dispositivo in dispositivos)
            {
                //si no se encuentra se crea un nuevo item con los datos del usuario
                if (!dispositivosUsuario.Exists(o => o.CodigoUsuario == dispositivo.CodigoUsuario && o.EsOperador == dispositivo.EsOperador))
                {
                    // NumEmpresa is taken from the first device found for that user.
                    dispositivosUsuario.Add(new UsuarioDispositivo()
                    {
                        CodigoUsuario = dispositivo.CodigoUsuario,
                        NumEmpresa = dispositivo.NumEmpresa,
                        EsOperador = dispositivo.EsOperador
                    });
                }
            }
            return dispositivosUsuario;
        }
    }
}
