/*
 * Reads and edits the instancia-level OneToOne data and its url rows through OneToOneDaoSqlServer,
 * without scoping to a company number. Only buscarOneToOneInstalacion logs failures and rethrows a
 * generic Exception; the url methods let DAO exceptions reach the caller unchanged.
 * ObtenerCorrespondenciasURLs turns the DAO's flat url and client rows into a lookup from each url
 * to its client codes.
 */
using System.Collections.Generic;
using Modelo.DAOs.OneToOneDao;
using Modelo.Entidades;
using Modelo.Entidades.Generic.Comun;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioOneToOne
{
    /// <summary>
    /// Servicio de los datos OneToOne de la instalación.
    /// </summary>
    public class ServicioOneToOne
    {
        /// <summary>
        /// Obtained from FactoriaDAOs when the service is constructed.
        /// </summary>
        OneToOneDaoSqlServer OneToOneDao = FactoriaDAOs.OneToOneDaoSqlServer;

        public OneToOne buscarOneToOneInstalacion(string instancia)
        {
            try
            {
                return OneToOneDao.buscarOneToOneInstalacion(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar los datos OneToOne de la instalación");
            }
        }

        public onetooneurl BuscarOnetooneurl(string instancia, int id)
        {
            return OneToOneDao.BuscarOnetooneurl(instancia, id);
        }

        public DataTable ObtenerUrls(string instancia, bool activa)
        {
            // activa is passed straight to the DAO as the filter on the url list.
            return OneToOneDao.ObtenerUrlsDisponibles(instancia, activa);
        }

        public void CrearOnetooneurl(string instancia, onetooneurl onetooneurl)
        {
            OneToOneDao.CrearOnetooneurl(instancia, onetooneurl);
        }

        public void ActualizarOnetooneurl(string instancia, onetooneurl onetooneurl)
        {
            OneToOneDao.ActualizarOnetooneurl(instancia, onetooneurl);
        }

        public void EliminarOnetooneurl(string instancia, int id)
        {
            OneToOneDao.EliminarOnetooneurl(instancia, id);
        }

        /// <summary>
        /// Cada url activa con los clientes que la tienen en el campo 19 de su perfil.
        /// </summary>
        public Dictionary<string, List<int>> ObtenerCorrespondenciasURLs(string instancia, bool incrementarDiasMostradaTransaccional)
        {
            // Keys use the default ordinal, case-sensitive string comparer, so urls that differ
            // only in case stay separate.
            Dictionary<string, List<int>> correspondencias = new Dictionary<string, List<int>>();
            // Groups the flat rows: (u1, 5), (u1, 8) and (u2, 5) give u1 -> [5, 8] and u2 -> [5].
            // A repeated pair adds the client code twice.
            foreach (DataRow fila in OneToOneDao.ObtenerCorrespondenciasURL(instancia).Rows)
            {
                string url = fila["url"].ToString();
                if (!correspondencias.ContainsKey(url))
                    correspondencias.Add(url, new List<int>());
                correspondencias[url].Add(Convert.ToInt32(fila["icodcli"]));
            }
            return correspondencias;
        }
    }
}
