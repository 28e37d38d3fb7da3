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
    }
}
