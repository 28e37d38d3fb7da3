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

        /// <summary>
        /// Niveles de acceso de las fichas a la intranet: las carpetas de fichas (tipo CarpetaFichas)
        /// del árbol, por nombre. Cada ficha guarda el id de su nivel (idIntranetArbolNivelFicha) y los
        /// documentos se enlazan a los niveles en intranetarbolNivelesDocs.
        /// </summary>
        public List<intranetarbol> ObtenerNivelesAccesoClientes(string instancia)
        {
            return IntranetArbolDao.obtenerGruposIntranet(instancia, null, intranetarbol.Tipos.CarpetaFichas);
        }

        /// <summary>
        /// Da de alta un nivel de acceso de fichas (carpeta de fichas sin padre, no pública) y devuelve su id.
        /// </summary>
        public int CrearNivelAccesoClientes(string instancia, string nombre)
        {
            intranetarbol nivel = new intranetarbol
            {
                nombre = nombre,
                ruta = nombre,
                idPadre = null,
                publico = false,
                tipo = intranetarbol.Tipos.CarpetaFichas
            };
            return IntranetArbolDao.crearGrupoIntranet(instancia, nivel);
        }

        public void RenombrarNivelAccesoClientes(string instancia, int id, string nombre)
        {
            IntranetArbolDao.renombrarGrupoIntranet(instancia, id, nombre);
        }
    }
}
