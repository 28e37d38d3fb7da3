/*
 * Manages addresses and street-type entries through DireccionesDAO, logging any failure at ERROR
 * level and rethrowing a plain Exception with a fixed message. Creating or updating an address
 * also copies it into the client record when the address is marked principal and its tipo is
 * Cliente. pasarDireccionAFicha loads that client through ServicioClientes, rebuilds its location
 * fields and domicile line, and saves it back. Deleting addresses goes only through the DAO.
 * Street types take an instance but no company number.
 */
using Modelo.DAOs;
using System;
using System.Collections.Generic;
using Entidades = Modelo.Entidades;
using DireccionesDao = Modelo.DAOs.DireccionesDao;
using static Modelo.Factorias.FactoriaDAOs;
using static Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioDirecciones
{
    public class ServicioDirecciones
    {
        /// <summary>
        /// Crea una nueva direccion
        /// </summary>
        /// <param name="direccion">Direccion nueva</param>
        public void crearDireccion(string instancia, int numEmpresa, Entidades.direccion direccion)
        {
            try
            {
                // The address is written first and the client record updated afterwards in a
                // separate call. If that second call fails, the address write has already run and
                // the caller still gets only the message Error al crear direccion.
                DireccionesDAO.crearDireccion(instancia, numEmpresa, direccion);
                pasarDireccionAFicha(instancia, numEmpresa, direccion);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear direccion");
            }

        }
      

        /// <summary>
        /// Actualizar una direccion
        /// </summary>
        /// <param name="direccion">Direccion a actualizar</param>
        public void actualizarDireccion(string instancia, int numEmpresa, Entidades.direccion direccion)
        {
            try
            {
                // Same order as in crearDireccion, so making an address principal on update also
                // refreshes the client record. Clearing the principal flag leaves the client's
                // fields as they were.
                DireccionesDAO.actualizarDireccion(instancia, numEmpresa, direccion);
                pasarDireccionAFicha(instancia, numEmpresa, direccion);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar direccion");
            }
        }
        /// <summary>
        /// Eliminar una direccion
        /// </summary>
        /// <param name="direccion">Direccion a eliminar</param>
        public void eliminarDireccion(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Removes by id only; the address fields earlier copied into the client record are
                // not cleared here.
                DireccionesDAO.eliminarDireccion(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar direccion");
            }
        }
        /// <summary>
        /// Buscar direccion
        /// </summary>
        /// <returns>direccion</returns>
        public Entidades.direccion buscarDireccion(string instancia, int numEmpresa, int id)
        {
            try
            {
                return DireccionesDAO.buscarDireccion(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar direccion");
            }
        }

        public Entidades.direccion buscarDireccionPrincipal(string instancia, int numEmpresa, int icod, DireccionesDao.tipoDireccion tipo)
        {
            try
            {
                // tipo tells which kind of owner icod refers to, as pasarDireccionAFicha shows by
                // reading icod as a client code when tipo is Cliente.
                return DireccionesDAO.buscarDireccionPrincipal(instancia, numEmpresa, icod, tipo);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar direccion principal");
            }

        }

        public void eliminarDirecciones(string instancia, int numEmpresa, int icod, DireccionesDao.tipoDireccion tipo)
        {
            try
            {
                // Forwards the owner code and type in one call, and no client record update
                // follows.
                DireccionesDAO.eliminarDirecciones(instancia, numEmpresa, icod, tipo);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar las direcciones");
            }
        }


        /// <summary>
        /// Crear Tipo via
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="tipoVia"></param>
        public void crearTipovia(string instancia, Entidades.tipoVia tipoVia)
        {
            try
            {
                // No company number is passed, unlike the address methods, so street types are
                // handled at instance level.
                DireccionesDAO.crearTipovia(instancia, tipoVia);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al crear tipoVia");
            }

        }


        /// <summary>
        /// Actualizar Tipovia
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="tipoVia"></param>
        public void actualizarTipovia(string instancia, Entidades.tipoVia tipoVia)
        {
            try
            {
                DireccionesDAO.actualizarTipovia(instancia, tipoVia);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar tipoVia");
            }
        }

        /// <summary>
        /// Eliminar tipo via
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        public void eliminarTipovia(string instancia, int id)
        {
            try
            {
                DireccionesDAO.eliminarTipovia(instancia, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar tipoVia");
            }
        }


        /// <summary>
        /// Buscar tipovia por id
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public Entidades.tipoVia buscarTipovia(string instancia, int id)
        {
            try
            {
                return DireccionesDAO.buscarTipovia(instancia, id);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar tipoVia");
            }
        }


        /// <summary>
        /// Buscar todos los tipovias
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public List<Entidades.tipoVia> buscarTiposvia(string instancia)
        {
            try
            {
                return DireccionesDAO.buscarTiposvia(instancia);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordMessage(e.ToString(), Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar todos los tipoVia");
            }
        }


        /// <summary>
        /// Runs only for principal addresses, and among those only for the Cliente type; any other
        /// tipo falls through the switch with no effect.
        /// </summary>
        private void pasarDireccionAFicha(string instancia, int numEmpresa, Entidades.direccion direccion)
        {
            if (!direccion.principal)
                return;
            switch ((DireccionesDao.tipoDireccion)direccion.tipo)
            {
                case DireccionesDao.tipoDireccion.Cliente:
                    // The client is loaded, the fields set below are overwritten, and the whole
                    // object is passed to actualizarCliente.
                    Entidades.clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, direccion.icod, true);
                    //completamos la direccion
                    cliente.sNombrePais = direccion.pais;
                    cliente.sprovinciacli = direccion.provincia;
                    cliente.spoblacioncli = direccion.poblacion;
                    cliente.scodpostalcli = direccion.codigoPostal;


                    // Each part is added only when it is set, with its own label and a trailing
                    // space; numero is tested against null rather than for emptiness. For example,
                    // tipoVia Calle, nombreVia Mayor, numero 5, piso 3 and letra B give Calle
                    // Mayor Nº:5 3º B.
                    string sTipoVia = string.IsNullOrEmpty(direccion.tipoVia) ? "" : string.Format("{0} ", direccion.tipoVia);
                    string sNombreVia = string.IsNullOrEmpty(direccion.nombreVia) ? "" : string.Format("{0} ", direccion.nombreVia);
                    string sNumero = direccion.numero != null ? string.Format("Nº:{0} ", direccion.numero) : "";
                    string sBloque = string.IsNullOrEmpty(direccion.bloque) ? "" : string.Format("Bloque:{0} ", direccion.bloque);
                    string sEscalera = string.IsNullOrEmpty(direccion.escalera) ? "" : string.Format("Escalera:{0} ", direccion.escalera);
                    string sPiso = string.IsNullOrEmpty(direccion.piso) ? "" : string.Format("{0}º ", direccion.piso);
                    // letra is appended without a check, and string.Format writes a null letra as
                    // empty.
                    cliente.sdomiciliocli = string.Format("{0}{1}{2}{3}{4}{5}{6}", sTipoVia, sNombreVia, sNumero, sBloque, sEscalera, sPiso, direccion.letra);

                    // Keeps the first 70 characters, so a long address loses its tail, where piso
                    // and letra sit.
                    if (cliente.sdomiciliocli.Length > 70)
                        cliente.sdomiciliocli = cliente.sdomiciliocli.Substring(0, 70);

                    Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);
                    break;
            }
        }

    }
}
