using System.Collections.Generic;
using Modelo.DAOs.IntranetArbolDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioIntranet
{
    /// <summary>
    /// Servicio de la intranet de clientes.
    /// </summary>
    public class ServicioIntranet
    {
        IntranetArbolDaoSqlServer IntranetArbolDao = FactoriaDAOs.IntranetArbolDAO;

        public DataTable obtenerDocumentosIntranetClientePorNivel(string instancia, int idNivel)
        {
            try
            {
                return IntranetArbolDao.obtenerDocumentosClientePorNivel(instancia, idNivel);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los documentos de la intranet");
            }
        }

        public intranetarbol buscarGrupoIntranet(string instancia, int id)
        {
            return IntranetArbolDao.buscarGrupoIntranet(instancia, id);
        }
    }
}
