/*
 * Provides a tab-visibility settings form for PrevCobros tabs on the shared base form, with no
 * per-type options. The constructor hides every control in the top panel. Inicializar creates the
 * visualization object under a supervisor context and fixes its entity type to _tipo. Loading
 * filters the existing _pestañas list, and saving writes a visible or hidden row for each tab. The
 * configuration and combo hooks are empty.
 */
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmConfigPestañasPrev : frmConfigPestañas
    {
        VisualizacionPestañasPrevCobros _configPestañas;

        private System.ComponentModel.IContainer components = null;

        public frmConfigPestañasPrev(GestorPestañas _gestorPes) : base(_gestorPes)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this title replaces the one set in
            // InitializeComponent.
            AjustarFormulario();
        }

        private void AjustarFormulario()
        {
            this.Text = "Mostrar/Ocultar Pestañas";
            // Only the child controls are hidden; panelTop itself keeps its visibility.
            foreach (Control ctrl in panelTop.Controls) ctrl.Visible = false;
        }

        protected override void Inicializar()
        {
            ContextoUsu contextousuOriginal = AppContext.AppContext.ContextoUsu;

            //El contexto de operador debe de pertenecer a un supervisor
            ContextoUsu contexto = contextousuOriginal.operador.EsSupervisor ? contextousuOriginal : new ContextoUsu(contextousuOriginal.instancia, contextousuOriginal.numEmpresa, _supervisor, contextousuOriginal.configuracion, contextousuOriginal.confGeneral);

            _configPestañas = VisualizacionPestañasPrevCobros.GetInstance(contexto, Modelo.Configuracion.Visualizacion.tipoApp.escritorio, false);
            // Unlike the opportunity form, the type filter is always applied here.
            _configPestañas.tipoEntidad = _tipo;
            inicializado = true;
        }

        protected override List<VisualizacionPestañas> CargarVisualizacion()
        {
            // The list is always filtered from _pestañas, with no check for a tab control.
            List<VisualizacionPestañas> visualizacionpestanhas = _configPestañas.ObtenerPestañas(_pestañas, "");
            return visualizacionpestanhas;
        }

        protected override void GuardarVisualizacion()
        {
            // Selected tabs are saved as visible and available ones as hidden, under the fixed
            // tipoEntidad.
            foreach (visualizacion pest in Seleccionados)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pest.idCampo, pest.idPanel, true, 0, pest.descripcion, _configPestañas.tipoEntidad);
            foreach (visualizacion pest in Disponibles)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pest.idCampo, pest.idPanel, false, 0, pest.descripcion, _configPestañas.tipoEntidad);
        }
        /// <summary>
        /// No per-type flag exists for this form, so nothing is stored.
        /// </summary>
        protected override void ModificarConfiguracion()
        {
        }

        /// <summary>
        /// Left empty because the top-panel controls are hidden.
        /// </summary>
        protected override void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
        }

        protected override void ResetearListaVisualizacion()
        {
            // Clearing the cached list makes the next load rebuild it.
            _configPestañas.ListadoVisualizacion = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The caption set here is overwritten by AjustarFormulario.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "frmConfigPestañasPrev";
        }
    }
}
