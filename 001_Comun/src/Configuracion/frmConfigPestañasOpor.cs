/*
 * Provides a tab-visibility settings form for opportunity-like records, built on the shared
 * tab-configuration base form. Inicializar reads the record kind from the tab manager, sets the
 * checkbox captions and state, fills the type combo, and creates the visualization object under a
 * supervisor context. CargarVisualizacion, GuardarVisualizacion and ResetearListaVisualizacion all
 * use that object, so Inicializar has to run first. Saving writes each tab's visibility row, and
 * ModificarConfiguracion stores the "show per type" flag for the Tarea and Oportunidad kinds.
 */
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioPerso;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controles;
using Modelo.Configuracion;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmConfigPestañasOpor : frmConfigPestañas
    {
        /// <summary>
        /// Null until Inicializar creates it; the load, save and reset overrides dereference it.
        /// </summary>
        VisualizacionPestañasOportunidades _configPestañas;
        /// <summary>
        /// Key passed to every combo-value lookup, both when the combo is first filled and when it
        /// is refreshed after editing.
        /// </summary>
        const string OPORCLI_COMBOVALORES_TIPO = "tipo";

        /// <summary>
        /// Only a default; Inicializar overwrites it from the tab manager.
        /// </summary>
        ServicioOportunidades.TipoOportunidad tipoOportunidad = ServicioOportunidades.TipoOportunidad.Oportunidad;

        private System.ComponentModel.IContainer components = null;

        public frmConfigPestañasOpor(GestorPestañas _gestorPes) : base(_gestorPes) { InitializeComponent(); }

        protected override void Inicializar()
        {
            tipoOportunidad = _gestorPes.tipoOportunidad;
            // Tarea takes its captions from the app-wide module names and Oportunidad from the
            // general configuration. Colaboracion and ExpedienteCliente have no per-type option,
            // so the top panel is hidden. Any other kind throws.
            switch (tipoOportunidad)
            {
                case ServicioOportunidades.TipoOportunidad.Tarea:
                    // The feminine flag picks the article, e.g. true gives "todas las " + plural
                    // name.
                    chkPorTipo.Text = "Mostrar las \u201cPestañas Visibles\u201d en el tipo de " + AppContext.AppContext.nombreModuloSingular;
                    chkTodos.Text = "Mostrar las \u201cPestañas Visibles\u201d en " + (AppContext.AppContext.nombreModuloFem ? "todas las " : "todos los ") + AppContext.AppContext.nombreModuloPlural;
                    chkPorTipo.Checked = _configuracion.MostrarPestañasConTipoTarea;
                    break;
                case ServicioOportunidades.TipoOportunidad.Oportunidad:
                    chkPorTipo.Text = "Mostrar las \u201cPestañas Visibles\u201d en el tipo de " + _configgeneral.nombreModuloOporSingular;
                    chkTodos.Text = "Mostrar las \u201cPestañas Visibles\u201d en " + (_configgeneral.nombreModuloOporFem ? "todas las " : "todos los ") + _configgeneral.nombreModuloOporPlural;
                    chkPorTipo.Checked = _configuracion.MostrarPestañasConTipoOpor;
                    break;
                case ServicioOportunidades.TipoOportunidad.Colaboracion:
                case ServicioOportunidades.TipoOportunidad.ExpedienteCliente:
                    chkPorTipo.Checked = false;
                    panelTop.Visible = false;
                    break;
                default:
                    throw new Exception("Funcionalidad no implementada.");
            }
            // The combo values come from the table chosen by the record kind.
            InicializarComboTipos(ServicioComun.obtenerComboValores(_instancia, ServicioOportunidades.tablaCombovalores(tipoOportunidad), OPORCLI_COMBOVALORES_TIPO));

            ContextoUsu contextousuOriginal = AppContext.AppContext.ContextoUsu;
            // A non-supervisor operator is replaced by _supervisor in a new context that keeps the
            // instance, company and configurations.
            ContextoUsu contexto = contextousuOriginal.operador.EsSupervisor ? contextousuOriginal : new ContextoUsu(contextousuOriginal.instancia, contextousuOriginal.numEmpresa, _supervisor, contextousuOriginal.configuracion, contextousuOriginal.confGeneral);

            _configPestañas = VisualizacionPestañasOportunidades.GetInstance(contexto, Modelo.Configuracion.Visualizacion.tipoApp.escritorio, false, tipoOportunidad);
            _configPestañas.tipoOportunidad = tipoOportunidad;
            // Pairs the module and entity from the personalisation manager; the entity is cast to
            // ServicioPerso.PersoEntidades.
            _configPestañas.persoDatos = new Tuple<ModulosControl, ServicioPerso.PersoEntidades>(_gestorPes.persoPesManager._modulo, (ServicioPerso.PersoEntidades)_gestorPes.persoPesManager._entidad);
            inicializado = true;
        }

        protected override List<Modelo.Configuracion.Visualizacion.VisualizacionPestañas> CargarVisualizacion()
        {
            // Colaboracion and ExpedienteCliente also fall to the Opor flag here.
            bool mostrarTipos = (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tarea) ? _configuracion.MostrarPestañasConTipoTarea : _configuracion.MostrarPestañasConTipoOpor;
            // An empty tipoEntidad loads and saves the tabs without tying them to the selected
            // type.
            _configPestañas.tipoEntidad = mostrarTipos ? _tipo : string.Empty;
            // With a tab control present, the existing _pestañas list is filtered. Otherwise the
            // list is built from stored visualization data and cached back into _pestañas.
            if (_gestorPes.ExisteTabControl()) return _configPestañas.ObtenerPestañas(_pestañas, "");
            else
            {
                _pestañas = _configPestañas.ObtenerPestañasFromVisualizacion();
                return _pestañas;
            }
        }

        protected override void GuardarVisualizacion()
        {
            // Every selected tab is saved as visible and every available one as hidden, all under
            // the tipoEntidad set during loading.
            foreach (visualizacion pest in Seleccionados)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pest.idCampo, pest.idPanel, true, 0, pest.descripcion, _configPestañas.tipoEntidad);
            foreach (visualizacion pest in Disponibles)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pest.idCampo, pest.idPanel, false, 0, pest.descripcion, _configPestañas.tipoEntidad);
        }

        protected override void ModificarConfiguracion()
        {
            // These kinds have no per-type checkbox, so there is nothing to store.
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Colaboracion || tipoOportunidad == ServicioOportunidades.TipoOportunidad.ExpedienteCliente) return;
            // The same key is written to the in-memory configuration and then persisted, keeping
            // the two in step.
            _configuracion.setValorConfigVisualizacion((tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tarea) ? "MostrarPestañasConTipoTarea" : "MostrarPestañasConTipoOpor", chkPorTipo.Checked);
            ServicioComun.actualizarConfigVisualizacion(_instancia, _numEmpresa, chkPorTipo.Checked, (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tarea) ? "MostrarPestañasConTipoTarea" : "MostrarPestañasConTipoOpor");
        }

        protected override void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            // The handler is reached either from the combo itself or from a context-menu item
            // whose menu's SourceControl is the combo.
            Controles.CustomizableComboBox combo = (sender is Controles.CustomizableComboBox) ? (Controles.CustomizableComboBox)sender : (CustomizableComboBox)((sender as MenuItem).Parent as ContextMenu).SourceControl;
            if (combo == null) return;
            frmSeleccionarComboValores frm = new frmSeleccionarComboValores(_instancia, 0, ServicioOportunidades.tablaCombovalores(tipoOportunidad), OPORCLI_COMBOVALORES_TIPO);
            frm.ShowDialog();
            // Records whether the dialog changed any values.
            comboEditado = frm.modificado;
            // Reloads the values after the dialog closes so that newly added types appear in the
            // combo.
            mnTiposEntidad.AsignarDataSource(ServicioComun.obtenerComboValores(_instancia, ServicioOportunidades.tablaCombovalores(tipoOportunidad), OPORCLI_COMBOVALORES_TIPO));
        }

        /// <summary>
        /// Clearing the cached list makes the next load rebuild it.
        /// </summary>
        protected override void ResetearListaVisualizacion() => _configPestañas.ListadoVisualizacion = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adjusts controls inherited from the base form. The checkbox captions set here are
        /// replaced in Inicializar for Tarea and Oportunidad.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.BasicContainer.SuspendLayout();
            this.CustomContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkPorTipo
            // 
            this.chkPorTipo.Size = new Size(289, 17);
            this.chkPorTipo.Text = "Mostrar las \u201cPestañas Visibles\u201d en el tipo de oportunidad";
            // 
            // chkTodos
            // 
            this.chkTodos.Size = new Size(299, 17);
            this.chkTodos.Text = "Mostrar las \u201cPestañas Visibles\u201d en todas las oportunidades";
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.FlatAppearance.BorderSize = 0;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = Color.FromArgb(130, 130, 130);
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.FlatAppearance.BorderSize = 0;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = Color.FromArgb(130, 130, 130);
            // 
            // btnIzq
            // 
            this.btnIzq.FlatAppearance.BorderSize = 0;
            this.btnIzq.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnIzq.FlatAppearance.MouseOverBackColor = Color.FromArgb(130, 130, 130);
            // 
            // btnDer
            // 
            this.btnDer.FlatAppearance.BorderSize = 0;
            this.btnDer.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnDer.FlatAppearance.MouseOverBackColor = Color.FromArgb(130, 130, 130);
            // 
            // frmConfigPestañasOpor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(594, 541);
            this.Name = "frmConfigPestañasOpor";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.BasicContainer.ResumeLayout(false);
            this.CustomContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
