/*
 * Configures which tabs are shown on the article record, reusing the tab configuration base form.
 * Inicializar picks a user context and loads the article tab settings into _configPestañas.
 * Loading, saving and resetting all go through that object. Saving marks every selected tab
 * visible and every available tab hidden.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Pestañas visibles de la ficha de artículo; sin elección por tipo.
    /// </summary>
    public class frmConfigPestañasArticulo : frmConfigPestañas
    {
        private VisualizacionPestañasArticulos _configPestañas;

        public frmConfigPestañasArticulo(GestorPestañas _gestorPes) : base(_gestorPes)
        {
            // Hides every control in the base form's top panel.
            foreach (Control ctrl in panelTop.Controls) ctrl.Visible = false;
        }

        protected override void Inicializar()
        {
            ContextoUsu contextousuOriginal = AppContext.AppContext.ContextoUsu;
            // A non-supervisor gets a context with the same instance, company and configuration
            // but _supervisor as operator, so the settings loaded are those held under that
            // operator.
            ContextoUsu contexto = contextousuOriginal.operador.EsSupervisor ? contextousuOriginal : new ContextoUsu(contextousuOriginal.instancia, contextousuOriginal.numEmpresa, _supervisor, contextousuOriginal.configuracion, contextousuOriginal.confGeneral);

            _configPestañas = VisualizacionPestañasArticulos.GetInstance(contexto, tipoApp.escritorio, false);
            TipoConfiguracion = IfrmConfig.TipoConfig.Pestanyas;
            // Set only after _configPestañas is assigned, since the overrides below use it.
            inicializado = true;
        }

        protected override List<VisualizacionPestañas> CargarVisualizacion()
        {
            return _configPestañas.ObtenerPestañas(_pestañas);
        }

        protected override void GuardarVisualizacion()
        {
            // Both lists are written in full, so every tab ends up stored with an explicit visible
            // or hidden flag.
            foreach (visualizacion pest in Seleccionados)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pest.idCampo, pest.idPanel, true, 0, pest.descripcion, _configPestañas.tipoEntidad);
            foreach (visualizacion pest in Disponibles)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pest.idCampo, pest.idPanel, false, 0, pest.descripcion, _configPestañas.tipoEntidad);
        }

        /// <summary>
        /// Drops the list held by _configPestañas.
        /// </summary>
        protected override void ResetearListaVisualizacion() => _configPestañas.ListadoVisualizacion = null;
    }
}
