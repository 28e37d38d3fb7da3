using Modelo.DAOs.RemesasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioRemesas
{
    /// <summary>
    /// Servicio de remesas de recibos y sus líneas (linereme).
    /// </summary>
    public class ServicioRemesas
    {
        RemesasDaoSqlServer RemesasDao = FactoriaDAOs.RemesasDAO;

        public remesas buscarRemesa(string instancia, int numEmpresa, int idremesa)
        {
            try
            {
                return RemesasDao.buscarRemesas(instancia, numEmpresa, idremesa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la remesa");
            }
        }

        public List<linereme> buscarLineremesDeRemesa(string instancia, int numEmpresa, int idremesa)
        {
            try
            {
                return RemesasDao.buscarLineremesDeRemesa(instancia, numEmpresa, null, null, idremesa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar las líneas de la remesa");
            }
        }

        public linereme buscarLineremeDePrevcobro(string instancia, int numEmpresa, int idprevcobros)
        {
            try
            {
                return RemesasDao.buscarLineremeDePrevcobro(instancia, numEmpresa, idprevcobros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la línea de remesa de la previsión de cobro");
            }
        }

        public void actualizarLinereme(string instancia, int numEmpresa, linereme linereme)
        {
            try
            {
                RemesasDao.actualizarLinereme(instancia, numEmpresa, linereme);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la línea de remesa");
            }
        }

        public void actualizarLineremePrevCobro(string instancia, int numEmpresa, linereme linereme, int idprevcobros)
        {
            try
            {
                RemesasDao.actualizarLineremePrevCobro(instancia, numEmpresa, linereme, idprevcobros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la línea de remesa");
            }
        }

        public int obtenerMaxLineaLinereme(string instancia, int numEmpresa, DateTime fecha, DateTime fechaven, string nrecibo, int yearfact)
        {
            try
            {
                return RemesasDao.obtenerMaxLineaLinereme(instancia, numEmpresa, fecha, fechaven, nrecibo, yearfact);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la línea de remesa");
            }
        }

        public void actualizarCamposFacturaEnLineReme(string instancia, int numEmpresa, linereme remesado, DateTime fechaold, DateTime fechavenold, string nreciboold, int yearfactold, bool esOficial)
        {
            try
            {
                RemesasDao.actualizarCamposFacturaEnLineReme(instancia, numEmpresa, remesado, fechaold, fechavenold, nreciboold, yearfactold, esOficial);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar la línea de remesa");
            }
        }

        public List<string> BuscarCuentaCobroRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            try
            {
                return RemesasDao.BuscarCuentaCobroRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la cuenta de cobro de la remesa");
            }
        }

        public List<string> BuscarCuentaClienteRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            try
            {
                return RemesasDao.BuscarCuentaClienteRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la cuenta de cliente de la remesa");
            }
        }

        public List<DateTime> BuscarFechaCobroRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            try
            {
                return RemesasDao.BuscarFechaCobroRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la fecha de cobro de la remesa");
            }
        }

        public DataTable obtenerImportePorCtaCobradoRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, DateTime fechacobro, bool basiento = true)
        {
            try
            {
                return RemesasDao.obtenerImportePorCtaCobradoRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, fechacobro, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los importes cobrados de la remesa");
            }
        }

        public DataTable obtenerImportePorCtaClienteRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, DateTime fechacobro, bool basiento = true)
        {
            try
            {
                return RemesasDao.obtenerImportePorCtaClienteRemesa(instancia, numEmpresa, idremesa, asiento, ejercicio, fechacobro, basiento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los importes de clientes de la remesa");
            }
        }

        /// <summary>
        /// Indica si la remesa de la línea de la previsión de cobro tiene líneas de otras previsiones.
        /// </summary>
        public bool existeOtroLinereme(string instancia, int numEmpresa, int idprevcobros)
        {
            linereme lineaRemesa = buscarLineremeDePrevcobro(instancia, numEmpresa, idprevcobros);
            if (lineaRemesa == null || lineaRemesa.idremesa == null)
                return false;
            return buscarLineremesDeRemesa(instancia, numEmpresa, lineaRemesa.idremesa.Value).Any(l => l.idprevcobros != idprevcobros);
        }

        /// <summary>
        /// Copia a la línea de remesa el estado de cobro e impago de la previsión de cobro y la guarda.
        /// </summary>
        public void actualizarEstadoCobradoImpagadoLineremeDesdePrevision(string instancia, int numEmpresa, prevcobros prevision, linereme lineaRemesa, string observaciones = null)
        {
            lineaRemesa.cobrado = prevision.cobrado;
            lineaRemesa.fechacobro = prevision.fechacobro;
            lineaRemesa.lineacobro = prevision.lineacobro;
            lineaRemesa.asientocobro = prevision.asientocobro;
            lineaRemesa.ctacobrado = prevision.ctacobrado;
            lineaRemesa.impagado = prevision.impagado;
            lineaRemesa.fechaimpagado = prevision.fechaimpagado;
            lineaRemesa.lineaimpagado = prevision.lineaimpagado;
            lineaRemesa.asientoimpagado = prevision.asientoimpagado;
            lineaRemesa.ctaimpagado = prevision.ctaimpagado;
            lineaRemesa.importeimpagado = prevision.importeimpagado;
            lineaRemesa.tipoimpago = prevision.tipoimpago;
            lineaRemesa.observaciones = observaciones;
            actualizarLinereme(instancia, numEmpresa, lineaRemesa);
        }

        public void ActualizarComentarioRemesa(string instancia, int numEmpresa, int idremesa, string comentario)
        {
            RemesasDao.ActualizarComentarioRemesa(instancia, numEmpresa, idremesa, comentario);
        }

        public void DesmarcarCobroDeLinereme(string instancia, int numEmpresa, int ejercicio, fracobro fracobro, bool bRemesaDiario)
        {
            RemesasDao.DesmarcarCobroDeLinereme(instancia, numEmpresa, ejercicio, fracobro, bRemesaDiario);
        }

        public List<AgrLinereme> buscarAgrLineremePorIdRemesa(string instancia, int numEmpresa, int idRemesa)
        {
            return RemesasDao.buscarAgrLineremePorIdRemesa(instancia, numEmpresa, idRemesa);
        }

        public DataTable obtenerListaRemesas(string instancia, int numEmpresa)
        {
            return RemesasDao.obtenerListaRemesas(instancia, numEmpresa);
        }
    }
}
