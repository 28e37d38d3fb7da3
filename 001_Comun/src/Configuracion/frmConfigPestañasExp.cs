/*
 * Expedient version of the tab configuration form, where the entity types are expedient types.
 * Inicializar fills the combo from the expedient-type table, builds a supervisor context when the
 * current operator is not one, and gets the VisualizacionPestañaExpedientes object that the other
 * overrides use. Saving writes each tab's visibility for _configPestañas.tipoEntidad and stores
 * the all/per-type choice in the company bit baplicatodosexp.
 */
using Comun.AppContext;
using Comun.Configuracion;
using Controles;
using Controles.IxraLix;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPerso;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmConfigPestañasExp : frmConfigPestañas
    {
        /// <summary>
        /// Column names of the type table: codigo is the combo's value and tipoexp the shown text.
        /// </summary>
        private static string C_DISPLAYMEMBER = "tipoexp";
        private static string C_VALUEMEMBER = "codigo";

        private VisualizacionPestañaExpedientes _configPestañas;

        private System.ComponentModel.IContainer components = null;

        public frmConfigPestañasExp(GestorPestañas _gestorPes) : base(_gestorPes)
        {
            InitializeComponent();
        }

        protected override void Inicializar()
        {
            InicializarComboTipos(ServicioExpedientes.obtenerTiposExpedienteDataTable(_instancia, _numEmpresa, false), C_VALUEMEMBER, C_DISPLAYMEMBER);
            var ctx = AppContext.AppContext.ContextoUsu;
            // When the operator isn't a supervisor, a new context with the supervisor operator is
            // built, keeping the same instance, company and configuration.
            var ctxSupervisor = ctx.operador.EsSupervisor ? ctx :
                new ContextoUsu(ctx.instancia, ctx.numEmpresa, _supervisor, ctx.configuracion, ctx.confGeneral);
            _configPestañas = VisualizacionPestañaExpedientes.GetInstance(ctxSupervisor,
                tipoApp.escritorio, false);
            _configPestañas.persoDatos = new Tuple<Modelo.Gestor.ModulosControl, ServicioPerso.PersoEntidades>
                (_gestorPes.persoPesManager._modulo, (ServicioPerso.PersoEntidades)_gestorPes.persoPesManager._entidad);


            // The radios follow the stored mode, and inicializado is set only afterwards so that
            // CambiarDatosVista ignores these changes.
            chkPorTipo.Checked = _configPestañas.EsConfiguracionPorTipo();
            chkTodos.Checked = !_configPestañas.EsConfiguracionPorTipo();
            inicializado = true;
        }

        protected override List<VisualizacionPestañas> CargarVisualizacion()
        {
            //cargo las pestañas visibles y no visibles, en una configuración de todos o por tipo de entidad
            tipoexp tipoExp = null;

            if (_configPestañas.EsConfiguracionPorTipo())
            {
                var opc = mnTiposEntidad.SelectedValue;
                // With no selection the code is -1 and tipoExp stays null, the same value "all"
                // mode leaves; a selected value of "7" loads expedient type 7.
                int tipoExpedienteDocumento = opc != null ? Convert.ToInt32(opc.ToString()) : -1;
                tipoExp = tipoExpedienteDocumento != -1 ? ServicioExpedientes.obtenerTipoExpediente(_instancia, _numEmpresa, tipoExpedienteDocumento) : null;
            }

            _configPestañas.tipoExp = tipoExp;

            // With a tab control, the current _pestañas are passed to ObtenerPestañas under
            // "Expedientes"; without one, the list comes from the configuration object and
            // replaces _pestañas.
            if (_gestorPes.ExisteTabControl())
                return _configPestañas.ObtenerPestañas(_pestañas, "Expedientes");
            else
            {
                _pestañas = _configPestañas.ObtenerPestañasFromVisualizacion();
                return _pestañas;
            }
        }

        protected override void GuardarVisualizacion()
        {
            // Entries in the visible list are written with true and those in the available list
            // with false, each under the tipoEntidad of _configPestañas.
            foreach (visualizacion modif in Seleccionados)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, modif.idCampo, modif.idPanel, true, 0, modif.descripcion, _configPestañas.tipoEntidad);

            foreach (visualizacion modif in Disponibles)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, modif.idCampo, modif.idPanel, false, 0, modif.descripcion, _configPestañas.tipoEntidad);
        }

        protected override void ModificarConfiguracion()
        {
            // Checked converts to 1 and unchecked to 0; both the in-memory config and the stored
            // company bit are updated.
            _configuracion.baplicatodosexp = Convert.ToInt16(chkTodos.Checked);
            ServicioComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, "baplicatodosexp", chkTodos.Checked);
        }


        protected override void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            // The sender is either the combo itself or, from the context menu, a MenuItem whose
            // ContextMenu's SourceControl is the combo.
            CustomizableComboBox combo = sender is CustomizableComboBox ?
                (CustomizableComboBox)sender : (CustomizableComboBox)((ContextMenu)((MenuItem)sender).Parent).SourceControl;
            if (combo == null) return;

            using (var frmPredefinidos = new Expedientes.Formularios.frmExpedienPredefinidos(contexto, _configuracion, false)
            { MostrarBotonSeleccionar = false })
            {
                frmPredefinidos.ShowDialog();
                // comboEditado is set once the dialog closes, whatever its result, and the type
                // table is then reloaded so that new or renamed types appear.
                comboEditado = true;
            }

            mnTiposEntidad.AsignarDataSource(ServicioExpedientes.obtenerTiposExpedienteDataTable(_instancia, _numEmpresa, false), C_VALUEMEMBER, C_DISPLAYMEMBER);
        }

        /// <summary>
        /// The base form calls this after every save and before reloading when personalized tabs
        /// change.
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
        /// Only the radio labels and sizes change here; the rest of the layout comes from the base
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            panelTop.SuspendLayout();
            pnlprincipal.SuspendLayout();
            BasicContainer.SuspendLayout();
            CustomContainer.SuspendLayout();
            SuspendLayout();
            // 
            // chkPorTipo
            // 
            chkPorTipo.Size = new System.Drawing.Size(285, 17);
            chkPorTipo.Text = "Mostrar las “Pestañas Visibles” en el tipo de expediente";
            // 
            // chkTodos
            // 
            chkTodos.Size = new System.Drawing.Size(289, 17);
            chkTodos.Text = "Mostrar las “Pestañas Visibles” en todos los expedientes";
            // 
            // btnIzqTodos
            // 
            btnIzqTodos.FlatAppearance.BorderSize = 0;
            btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // btnDerTodos
            // 
            btnDerTodos.FlatAppearance.BorderSize = 0;
            btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // btnIzq
            // 
            btnIzq.FlatAppearance.BorderSize = 0;
            btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // btnDer
            // 
            btnDer.FlatAppearance.BorderSize = 0;
            btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            // 
            // frmConfigPestañasExp
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(594, 541);
            Name = "frmConfigPestañasExp";
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            pnlprincipal.ResumeLayout(false);
            pnlprincipal.PerformLayout();
            BasicContainer.ResumeLayout(false);
            CustomContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
