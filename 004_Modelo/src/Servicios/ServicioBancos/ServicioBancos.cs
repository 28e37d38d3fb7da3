/*
 * Bank operations passed to the DAO from FactoriaDAOs: bank records and their links to a case file
 * identified by inumexp together with iyear or anho. Only obtenerListaBancosCorreo logs and
 * rewraps failures. Every other method lets the DAO's exceptions reach the caller unchanged.
 */
using System.Collections.Generic;
using Modelo.DAOs.BancosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioBancos
{
    /// <summary>
    /// Servicio de bancos.
    /// </summary>
    public class ServicioBancos
    {
        /// <summary>
        /// Taken from the factory once per service instance and shared by all methods.
        /// </summary>
        BancosDaoSqlServer BancosDao = FactoriaDAOs.BancosDAO;

        /// <summary>
        /// The nullable inumexp and iyear and the soloConCorreo flag are passed through untouched;
        /// how nulls affect the list is up to the DAO.
        /// </summary>
        public DataTable obtenerListaBancosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            try
            {
                return BancosDao.obtenerListaBancosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo);
            }
            catch (Exception ex)
            {
                // The full exception goes to the log; the caller sees only the fixed message,
                // without the original as inner exception.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de bancos");
            }
        }

        public void actualizarBancos(string instancia,int numEmpresa, Modelo.Entidades.bancos bancos)
        {
            BancosDao.actualizarBancos(instancia, numEmpresa, bancos);
        }

        /// <summary>
        /// Links the bank with this id to the case file inumexp/anho.
        /// </summary>
        public void anhadirBancoAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int id)
        {
            BancosDao.anhadirBancoAExpediente(instancia, numEmpresa, inumexp, anho, id);
        }

        /// <summary>
        /// Takes a linea while eliminarBancoDeExpediente takes an id; each is handed to its own DAO
        /// method as given.
        /// </summary>
        public void borrarBancoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            BancosDao.borrarBancoDeExpediente(instancia, numEmpresa, inumexp, iyear, linea);
        }

        public Modelo.Entidades.bancos buscarBancos(string instancia, int numEmpresa,int id)
        {
            return BancosDao.buscarBancos(instancia, numEmpresa, id);
        }

        public int crearBancos(string instancia,int numEmpresa, Modelo.Entidades.bancos bancos)
        {
            // The DAO's int result is returned unchanged.
            return BancosDao.crearBancos(instancia, numEmpresa, bancos);
        }

        public void eliminarBancoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int id)
        {
            BancosDao.eliminarBancoDeExpediente(instancia, numEmpresa, inumexp, iyear, id);
        }

        public void eliminarBancos(string instancia,int numEmpresa, int id)
        {
            BancosDao.eliminarBancos(instancia, numEmpresa, id);
        }

        public System.Data.DataTable obtenerBancosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            return BancosDao.obtenerBancosExpediente(instancia, numEmpresa, inumexp, anho);
        }

        public System.Data.DataTable obtenerListaBancos(string instancia, int numEmpresa)
        {
            return BancosDao.obtenerListaBancos(instancia, numEmpresa);
        }
    }
}
