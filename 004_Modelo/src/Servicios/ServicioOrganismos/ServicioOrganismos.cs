using System.Collections.Generic;
using Modelo.DAOs.OrganismosDao;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioOrganismos
{
    /// <summary>
    /// Servicio de organismos (organism) y su relación con expedientes.
    /// </summary>
    public class ServicioOrganismos
    {
        OrganismosDaoEntityFramework OrganismosDao = FactoriaDAOs.OrganismosDAO;

        public organism buscarOrganismo(string instancia, int numEmpresa, int codorgan)
        {
            try
            {
                return OrganismosDao.buscarOrganism(instancia, numEmpresa, codorgan);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar organismo");
            }
        }

        public DataTable obtenerListaOrganismosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            try
            {
                return OrganismosDao.obtenerListaOrganismosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de organismos");
            }
        }

        public DataTable obtenerListaOrganismos(string instancia, Int32 numEmpresa, string filtroAdicional = null)
        {
            return OrganismosDao.obtenerListaOrganismos(instancia, numEmpresa, filtroAdicional);
        }

        public DataTable obtenerOrganismosExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 anho)
        {
            return OrganismosDao.obtenerOrganismosExpediente(instancia, numEmpresa, inumexp, anho);
        }
    }
}
