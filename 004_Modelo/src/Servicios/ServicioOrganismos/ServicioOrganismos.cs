/*
 * Exposes reads and writes of organisms (organism) and of their links to case files (exporgan).
 * Each call is forwarded, with the instance name and company number, to one OrganismosDao field
 * taken from the factory. Lookup of one organism, the mail list and deletion log any exception in
 * full and rethrow a plain Exception with a fixed message; the other methods let DAO exceptions
 * through. Deleting an organism removes its case-file links first. Links are created here from
 * case number, year and organism code.
 */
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
                // A null inumexp or iyear is forwarded as null.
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

        public int crearOrganismo(string instancia, int numEmpresa, organism organismo)
        {
            return OrganismosDao.crearOrganism(instancia, numEmpresa, organismo);
        }

        public void actualizarOrganismo(string instancia, int numEmpresa, organism organismo)
        {
            OrganismosDao.actualizarOrganism(instancia, numEmpresa, organismo);
        }

        public void borrarOrganismo(string instancia, int numEmpresa, int codorgan)
        {
            try
            {
                // Links to case files are removed before the organism itself, so that no exporgan
                // row still names a deleted code. If the second call fails, the error is logged
                // and rethrown, and nothing here restores the removed links.
                OrganismosDao.eliminarExporganDeOrganismo(instancia, numEmpresa, codorgan);
                OrganismosDao.eliminarOrganism(instancia, numEmpresa, codorgan);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar organismo");
            }
        }

        public int anhadirOrganismoAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codorgan)
        {
            // Only the case number, year and organism code are set here, and the DAO's int result
            // is returned as is.
            exporgan exporgan = new exporgan();
            exporgan.numexp = inumexp;
            exporgan.iyear = iyear;
            exporgan.codorgan = codorgan;
            return OrganismosDao.crearExporgan(instancia, numEmpresa, exporgan);
        }

        public void borrarOrganismoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int codorgan)
        {
            // The link row is chosen by case number, year and linea.
            OrganismosDao.eliminarExporgan(instancia, numEmpresa, inumexp, iyear, linea);
        }

        public void actualizarExporgan(string instancia, int numEmpresa, int inumexp, int iyear, int linea, string snumasunto)
        {
            // Read-modify-write: the link is loaded by its key, only snumasunto is replaced, and
            // the other fields are saved back as read.
            exporgan exporgan = OrganismosDao.buscarExporgan(instancia, numEmpresa, inumexp, iyear, linea);
            exporgan.snumasunto = snumasunto;
            OrganismosDao.actualizarExporgan(instancia, numEmpresa, exporgan);
        }
    }
}
