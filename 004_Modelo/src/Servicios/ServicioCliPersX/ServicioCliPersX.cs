using Modelo.DAOs.CliPersXDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioCliPersX
{
    /// <summary>
    /// Contiene toda la lógica de negocio de los datos de inserción en cliper2
    /// </summary>
    public class ServicioCliPersX
    {
        /// <summary>
        /// Implementación del acceso a los datos
        /// </summary>
        private CliPersXDao cliPersXDao = FactoriaDAOs.CliPersXDao;

        /// <summary>
        /// Guarda un contacto de la base de datos de ClientesPotenciales
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="cliPers"> Información del cliente potencial</param>
        /// <param name="numCliPers"> Número del fichero donde se guarda la información del clipers</param>
        /// <returns> Código del cliente potencial creado</returns>
        public Int32 crearCliPersX(string instancia, Int32 numEmpresa, clipersX cliPers, Int32 numCliPers)
        {
            try
            {
                // Only file numbers below 7 other than 3 are accepted, so 3, 7 and above fail.
                // Negative numbers and zero pass this check. The same rule guards every method in
                // this class and must stay in step.
                if (numCliPers < 7 && numCliPers != 3)
                    return cliPersXDao.crearCliPers(instancia, numEmpresa, cliPers, numCliPers);
                else
                    throw new Exception("Número de Fichero Incorrecto");
            }
            catch (Exception ex)
            {
                // The invalid file number exception is also caught here, so it is logged before it
                // propagates.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Borra un contacto de la base de datos de ClientesPotenciales
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> Código del cliente potencial</param>
        /// <param name="numCliPers"> Número del fichero donde se guarda la información del clipers</param>
        public void borrarCliPersX(string instancia, Int32 numEmpresa, Int32 icodcli, Int32 linea, Int32 numCliPers)
        {
            try
            {
                // Same file number rule as creation.
                if (numCliPers < 7 && numCliPers != 3)
                    cliPersXDao.borrarCliPers(instancia, numEmpresa, icodcli, linea, numCliPers);
                else
                    throw new Exception("Número de Fichero Incorrecto");
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca un contacto de la base de datos de ClientesPotenciales
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> Código del cliente potencial</param>
        /// <param name="numCliPers"> Número del fichero donde se guarda la información del clipers</param>
        public clipersX buscarCliPersX(string instancia, Int32 numEmpresa, Int32 icodcli, Int32 linea, Int32 numCliPers)
        {
            try
            {
                // Same file number rule; a missing record surfaces as InstanceNotFoundException.
                if (numCliPers < 7 && numCliPers != 3)
                    return cliPersXDao.buscarCliPers(instancia, numEmpresa, icodcli, linea, numCliPers);
                else
                    throw new Exception("Número de Fichero Incorrecto");
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Actualiza un contacto de la base de datos de ClientesPotenciales
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="cliPers"> Información del cliente potencial</param>
        /// <param name="numCliPers"> Número del fichero donde se guarda la información del clipers</param>
        public void actualizarCliPersX(string instancia, Int32 numEmpresa, clipersX cliPers, Int32 numCliPers)
        {
            try
            {
                // Same file number rule as the other methods.
                if (numCliPers < 7 && numCliPers != 3)
                    cliPersXDao.actualizarCliPers(instancia, numEmpresa, cliPers, numCliPers);
                else
                    throw new Exception("Número de Fichero Incorrecto");
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene toda la información de los posibles clientes cuyo icodcli se especifique
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> Código del cliente potencial</param>
        /// <param name="numCliPers"> Número del fichero donde se guarda la información del clipers</param>
        /// <returns> Tabla de datos de clientes </returns>
        public DataTable obtenerCliPersX(string instancia, Int32 numEmpresa, Int32 icodcli, Int32 numCliPers)
        {
            try
            {
                // Same file number rule; the order of the rows is left to the data layer.
                if (numCliPers < 7 && numCliPers != 3)
                    return cliPersXDao.obtenerCliPers(instancia, numEmpresa, icodcli, numCliPers);
                else
                    throw new Exception("Número de Fichero Incorrecto");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene toda la información de los posibles clientes cuyo icodcli se especifique
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> Código del cliente potencial</param>
        /// <param name="numCliPers"> Número del fichero donde se guarda la información del clipers</param>
        /// <param name="campoorden"> Campo por el que ordenar</param>
        /// <returns> Tabla de datos de clientes </returns>
        public DataTable obtenerCliPersX(string instancia, Int32 numEmpresa, Int32 icodcli, Int32 numCliPers, string campoorden)
        {
            try
            {
                // Same file number rule; campoorden is handed to the data layer unchanged.
                if (numCliPers < 7 && numCliPers != 3)
                    return cliPersXDao.obtenerCliPers(instancia, numEmpresa, icodcli, numCliPers, campoorden);
                else
                    throw new Exception("Número de Fichero Incorrecto");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
    }
}
