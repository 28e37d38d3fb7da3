/*
 * Looks up one TipoFactPet by id through the DAO from FactoriaDAOs. Any failure is logged as an
 * ERROR and replaced by a plain Exception with a fixed message.
 */
using Modelo.DAOs.TipoFactPetDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioTipoFactPet
{
    /// <summary>
    /// Servicio de tipos de facturación de peticiones.
    /// </summary>
    public class ServicioTipoFactPet
    {
        TipoFactPetDaoSqlServer TipoFactPetDao = FactoriaDAOs.TipoFactPetDAO;

        public TipoFactPet buscarTipofactpet(string instancia, int numEmpresa, int id)
        {
            try
            {
                return TipoFactPetDao.buscarTipofactpet(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar tipofactpet");
            }
        }
    }
}
