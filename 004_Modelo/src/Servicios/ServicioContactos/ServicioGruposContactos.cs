/*
 * Serves email data for contact groups through the SQL Server DAO from FactoriaDAOs.
 * ObtenerListaCorreos is the only method that logs and wraps errors; the others pass DAO calls
 * straight through. ObtenerDestinatariosDeGrupo resolves a group name to its id for the given
 * codOpe. It then collects recipients company by company for every company linked to that group.
 */
using System.Collections.Generic;
using Modelo.DAOs.GruposContactosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioContactos
{
    /// <summary>
    /// Servicio de grupos de contactos.
    /// </summary>
    public class ServicioGruposContactos
    {
        GruposContactosDaoSqlServer GruposContactosDao = FactoriaDAOs.GruposContactosDAO;

        public DataTable ObtenerListaCorreos(string instancia, int numEmpresa, int codOpe, bool esParaFavoritos)
        {
            try
            {
                return GruposContactosDao.ObtenerListaCorreos(instancia, numEmpresa, codOpe, esParaFavoritos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de correos de los grupos de contactos");
            }
        }

        /// <summary>
        /// These mail methods take only the instance and no company number, unlike
        /// ObtenerListaCorreos.
        /// </summary>
        public int CrearGruposcontactosmails(string instancia, GruposContactosMails gruposContactosMails)
        {
            return GruposContactosDao.CrearGruposcontactosmails(instancia, gruposContactosMails);
        }

        public void EliminarGruposcontactosmails(string instancia, int id)
        {
            GruposContactosDao.EliminarGruposcontactosmails(instancia, id);
        }

        public DataTable ObtenerMailsGrupoContacto(string instancia, int idGrupo)
        {
            return GruposContactosDao.ObtenerMailsGrupoContacto(instancia, idGrupo);
        }

        public List<DireccionCorreo> ObtenerDestinatariosDeGrupo(string instancia, string nombreGrupo, int codOpe)
        {
            // The id is used exactly as returned; what the DAO yields for an unknown name decides
            // whether any companies are found.
            int idGrupo = GruposContactosDao.ObtenerIdGrupoAPartirDeNombre(instancia, codOpe, nombreGrupo);
            List<DireccionCorreo> destinatarios = new List<DireccionCorreo>();
            // Results are appended in the order the companies are returned, with no
            // de-duplication. An address present in two companies therefore appears twice.
            foreach (int numEmpresa in GruposContactosDao.ObtenerEmpresasDeGrupoContacto(instancia, idGrupo))
                destinatarios.AddRange(GruposContactosDao.ObtenerDestinatariosDeGrupo(instancia, idGrupo, numEmpresa));
            return destinatarios;
        }
    }
}
