using Modelo.DAOs.FicherosPersonalesDao;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioFicherosPersonales
{
    /// <summary>
    /// Servicio de ficheros personales (persoX) y sus relaciones con expedientes.
    /// </summary>
    public class ServicioFicherosPersonales
    {
        FicherosPersonalesDaoSqlServer FicherosPersonalesDao = FactoriaDAOs.FicherosPersonalesDAO;

        public int crearFicheroPersonal(string instancia, int numEmpresa, persoX fichero, int numFichero)
        {
            try
            {
                return FicherosPersonalesDao.crearFicheroPersonal(instancia, numEmpresa, fichero, numFichero);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear fichero personal");
            }
        }

        public persoX buscarFicheroPersonal(string instancia, int numEmpresa, int codigo, int numFichero)
        {
            try
            {
                return FicherosPersonalesDao.buscarFicheroPersonal(instancia, numEmpresa, codigo, numFichero);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar fichero personal");
            }
        }

        public DataTable obtenerListaFicheroPersonalCorreo(string instancia, int numEmpresa, int numFichero, int? inumexp, int? iyear, bool soloConCorreo)
        {
            try
            {
                return FicherosPersonalesDao.obtenerListaFicheroPersonalCorreo(instancia, numEmpresa, numFichero, inumexp, iyear, soloConCorreo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de fichero personal");
            }
        }

        public DataTable obtenerListaPeritosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            try
            {
                return FicherosPersonalesDao.obtenerListaPeritosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de peritos");
            }
        }

        public DataTable infoFicherosPersonalesAndExpRelDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FicherosPersonalesDao.infoFicherosPersonalesAndExpRelDeExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los ficheros personales de los expedientes relacionados");
            }
        }

        /// <summary>
        /// Ficheros personales relacionados con la actuación del expediente dada por fecha y línea.
        /// </summary>
        public DataTable infoFicherosPersonalesAndExpRelDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaact, int linea)
        {
            try
            {
                return FicherosPersonalesDao.infoRelSegexpConFicherosPersonalesAndExpRelDeExpediente(instancia, numEmpresa, inumexp, iyear, fechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los ficheros personales de la actuación");
            }
        }
    }
}
