/*
 * Loads the current instance's group list, filters it by Subtipo and license modality, and hands
 * the visible and hidden groups to the base form as two separate lists. Saving writes each group's
 * visibility and list position back through the same query service, so Subtipo should be assigned
 * before CargarDatos runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo;
using Modelo.Entidades;

namespace Comun.Configuracion
{
    public partial class frmConfigPestañasTimeReport : IfrmConfig
    {
        private Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas servicioGestorConsulta;
        protected string _instancia = AppContext.AppContext.instancia;

        public Modelo.Gestor.SubtipoModulosControl Subtipo;

        public frmConfigPestañasTimeReport()
            : base("nombre", "nombre")
        {
            InitializeComponent();
            CustomContainer.Visible = false;
            servicioGestorConsulta = new Modelo.Servicios.ServicioGestorConsultas.ServicioGestorConsultas();
        }
        public override void CargarDatos()
        {
            List<grupogestor> ListaGrupos = servicioGestorConsulta.obtenerListaGrupos(_instancia, 40);
            // When no cloud license is loaded, the filter falls back to the Local modality.
            ListaGrupos = Modelo.Gestor.GestorContextoSinCache.FiltrarPorSubtipo(ListaGrupos, Subtipo, AppContext.AppContext.LicenciaECloud?.Modalidad ?? Modelo.Configuracion.ObtenerConfiguracion.modalidad.Local);
            RecargarDatos(ListaGrupos.Where(x => x.visible == true).Cast<object>().ToList(), ListaGrupos.Where(x => x.visible == false).Cast<object>().ToList());
        }

        public override void GuardarDatos()
        {
            Guardar();
        }

        /// <summary>
        /// Passing true skips every write; GuardarDatos always uses the default false.
        /// </summary>
        private void Guardar(bool descartarCambios = false)
        {
            if (!descartarCambios)
            {
                // A group's position in Seleccionados becomes its stored order, so the third
                // selected group is saved with order 2 and marked visible.
                foreach (grupogestor grupo in Seleccionados)
                    servicioGestorConsulta.actualizarOrdenYVisualizacionGrupo(_instancia, grupo.idgrupo, Seleccionados.IndexOf(grupo), true);
                foreach (grupogestor grupo in Disponibles)
                    servicioGestorConsulta.actualizarOrdenYVisualizacionGrupo(_instancia, grupo.idgrupo, Seleccionados.IndexOf(grupo), false);
            }
        }
    }
}
