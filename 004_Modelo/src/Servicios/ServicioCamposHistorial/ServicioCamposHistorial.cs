/*
 * Reads and replaces the history fields set up for one panel. The fields are stored in the company
 * database and filtered by the panel's numeric id.
 */
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;
using static Modelo.Configuracion.Visualizacion;

namespace Modelo.Servicios.ServicioCamposHistorial
{
    /// <summary>
    /// Servicio de campos del historial de cambios.
    /// </summary>
    public class ServicioCamposHistorial
    {
        public List<camposHistorial> ObtenerCamposHistorial(string instancia, int numEmpresa, IdPaneles idPanel)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("idPanel", TipoComparacion.EQ, (int)idPanel, DbType.Int32);
            return GenericDao.GetList<camposHistorial>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Guarda los campos del panel idPanel: se borran los guardados y se crean los dados.
        /// </summary>
        public void GuardarCamposHistorial(string instancia, int numEmpresa, IdPaneles idPanel, List<camposHistorial> campos)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("idPanel", TipoComparacion.EQ, (int)idPanel, DbType.Int32);
            // The delete runs first so that the newly inserted rows are not removed; an empty list
            // leaves the panel with no fields. The delete and each insert are separate calls, so a
            // failing insert leaves the panel only partly saved.
            GenericDao.Eliminar<camposHistorial>(conexion, filtro);
            foreach (camposHistorial campo in campos)
            {
                // The panel id is forced onto every field, overriding whatever the caller set, so
                // no field can be saved under another panel.
                campo.idPanel = (int)idPanel;
                GenericDao.Crear(conexion, campo);
            }
        }
    }
}
