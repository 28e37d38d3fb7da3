/*
 * Exposes the operations on rights (derechos) as a thin layer over a SQL Server data-access object
 * taken from the DAO factory. Most methods pass their arguments through unchanged. On failure they
 * write the full exception to the log for the given instancia and throw a new Exception that
 * carries only a short Spanish message. A right is addressed by instancia, company number, indice,
 * orden and descripcion, and updates take the old key values separately from the new entity. Two
 * methods add logic of their own: building the group list, which may seed default values, and
 * adjusting an amount before saving it through the update path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs;
using Modelo.DAOs.DerechosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Configuracion;

namespace Modelo.Servicios.ServicioDerechos
{
    public class ServicioDerechos
    {
        /// <summary>
        /// Created once per service instance from FactoriaDAOs and shared by every method below;
        /// all database work goes through it.
        /// </summary>
        DerechosDaoSqlServer DerechosDao = FactoriaDAOs.DerechosDAO;

        /// <summary>
        /// Looks a right up by its full key. Any failure from the DAO is logged with the instancia
        /// and replaced by a generic exception, so callers see only the message and must read the
        /// log for the cause.
        /// </summary>
        public derechos buscarDerecho(string instancia, int numEmpresa, int indice, int orden, string descripcion)
        {
            try
            {
                return DerechosDao.buscarDerecho(instancia, numEmpresa, indice, orden, descripcion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un derecho");
            }
        }

        public void crearDerecho(string instancia, int numEmpresa, derechos derecho)
        {
            try
            {
                DerechosDao.crear(instancia, numEmpresa, derecho);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un derecho");
            }
        }

        /// <summary>
        /// Returns the order number the DAO computes as the next one for the given indice; nothing
        /// is adjusted here.
        /// </summary>
        public int siguienteOrden(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return DerechosDao.siguienteOrden(instancia, numEmpresa, indice);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar el siguiente orden de un derecho");
            }
        }

        /// <summary>
        /// Same as siguienteOrden but keyed by tab id instead of indice; both report the same error
        /// message, so the log is the only way to tell them apart.
        /// </summary>
        public int siguienteOrdenPorPestaña(string instancia, int numEmpresa, int idPestaña)
        {
            try
            {
                return DerechosDao.siguienteOrdenPorPestaña(instancia, numEmpresa, idPestaña);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar el siguiente orden de un derecho");
            }
        }
        
        /// <summary>
        /// The old indice, orden and descripcion locate the stored row, while derecho carries the
        /// new values, so a key field can be changed in a single call.
        /// </summary>
        public void actualizarDerecho(string instancia, int numEmpresa, int indiceViejo, int ordenViejo, string descripcionVieja,  derechos derecho)
        {
            try
            {
                DerechosDao.actualizar(instancia, numEmpresa, indiceViejo, ordenViejo, descripcionVieja, derecho);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar un derecho");
            }
        }

        public void eliminarDerecho(string instancia, int numEmpresa, int indice, int orden, string descripcion)
        {
            try
            {
                DerechosDao.eliminar(instancia, numEmpresa, indice, orden, descripcion);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException exc)
            {
                // Reached when the DAO reports the row as missing. This specific catch must come
                // before the general Exception catch, which C# requires.
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("derecho no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al eliminar un derecho");
            }
        }

        /// <summary>
        /// Returns the rights of one indice as a DataTable whose columns are whatever the DAO query
        /// yields.
        /// </summary>
        public DataTable obtenerDerechos(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return DerechosDao.obtenerDerechos(instancia, numEmpresa, indice);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los derechos");
            }
        }

        public DataTable obtenerTodosLosDerechos(string instancia, int numEmpresa)
        {
            try
            {
                return DerechosDao.obtenerTodosLosDerechos(instancia, numEmpresa);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los derechos");
            }
        }

        public DataTable obtenerDerechosPorPestaña(string instancia, int numEmpresa, int idPestaña)
        {
            try
            {
                return DerechosDao.obtenerDerechosPorPestaña(instancia, numEmpresa, idPestaña);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los derechos");
            }
        }

        /// <summary>
        /// This method and the next log through RecordError without the instancia, and their
        /// messages refer to predefined items rather than rights.
        /// </summary>
        public DataTable ObtenerDerechosPorIndice(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return DerechosDao.ObtenerDerechosPorIndice(instancia, numEmpresa, indice);

            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception("Error al obtener predefinidos");
            }
        }

        public void ActualizarDesdeIndice(string instancia, int numEmpresa, int indice)
        {
            try
            {
                DerechosDao.ActualizarDesdeIndice(instancia, numEmpresa, indice);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception("Error al actualizar predefinidos");
            }
        }

        /// <summary>
        /// No try/catch in this method or the next: DAO exceptions reach the caller unchanged,
        /// without logging or rewording.
        /// </summary>
        public List<string> obtenerListaTiposHonorarios(string instancia)
        {
            return DerechosDao.obtenerListaTiposHonorarios(instancia);
        }

        public List<string> obtenerListaTiposServicios(string instancia)
        {
            return DerechosDao.obtenerListaTiposServicios(instancia);
        }

        /// <summary>
        /// In multi-company mode the groups are the combo values stored for table 'servicios',
        /// field 'tabsDerechos'. Otherwise the list of fee types from obtenerListaTiposHonorarios
        /// is returned instead.
        /// </summary>
        public List<string> obtenerListaGrupos(string instancia, int numEmpresa)
        {

            List<string> lista = new List<string>();

            if (ObtenerConfiguracion.multipleEmpresa)
            {
                string campo = "tabsDerechos";
                string tabla = "servicios";
                lista = Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, tabla, campo, false);
                // When the company has no stored values yet, fifteen defaults 'Grupo1' to
                // 'Grupo15' are created (i runs 1 to 15) and returned. Later calls then read them
                // from storage instead of seeding again.
                if (lista.Count == 0)
                {
                    // One object is reused for all fifteen inserts; each pass overwrites valor and
                    // id before the next create call.
                    combovaloresusu comboValoresUsu = new combovaloresusu();
                    for(int i=1;i<16;i++)
                    {
                        comboValoresUsu.tabla = tabla;
                        comboValoresUsu.campo = campo;
                        comboValoresUsu.valor = "Grupo" + i;
                        comboValoresUsu.id = Factorias.Servicios.ServicioComun.crearComboValoresUsu(instancia, numEmpresa, comboValoresUsu);
                        lista.Add(comboValoresUsu.valor);
                     }
                }
            }
            else 
                lista = this.obtenerListaTiposHonorarios(instancia);

            return lista;
        }
        /// <summary>
        /// Internal, so it can only be called from within this assembly. Moves the fees of an old
        /// indice onto a tab id through the DAO.
        /// </summary>
        internal void migrarHonorariosAPestaña(string instancia, int numEmpresa, int indiceAntiguo, int idPestanaNueva)
        {
            try
            {
                DerechosDao.migrarHonorariosAPestaña(instancia, numEmpresa, indiceAntiguo, idPestanaNueva);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al migrar los honorarios al nuevo sistema de pestañas");
            }
        }
        /// <summary>
        /// Adds a fixed amount first and then a percentage of the already increased amount; either
        /// step is skipped when its value is zero or negative. Example: importe 100, valor 10,
        /// porcentaje 5 gives 110, then 110 + 5.5 = 115.5. The entity's own indice, orden and
        /// descripcion are passed as the old key, so the row is found by its current values.
        /// </summary>
        public bool ActualizarImporteDerecho(string instancia, int numEmpresa, derechos derecho, decimal valor, decimal porcentaje)
        {
            try
            {
                if (valor > 0)
                    derecho.importe = derecho.importe + valor;
                if (porcentaje > 0)
                    derecho.importe = derecho.importe + derecho.importe * (porcentaje / 100);
                this.actualizarDerecho(instancia, numEmpresa, derecho.indice, derecho.orden, derecho.descripcion, derecho);
                return true;
            }
            catch (Exception exc)
            {
                // Failures are logged and reported as false rather than rethrown. derecho.importe
                // keeps the changed value in memory even when the save did not succeed.
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                LogManager.RecordMessage("Derecho con id " + derecho.descripcion);
                return false;
            }
        }
    }
}
