/*
 * Base configuration form for choosing which tabs are shown (the visible list) and which are
 * hidden (the available list), either for every entity or for one entity type picked in a combo.
 * Subclasses supply the loading, saving, global setting and list reset through the virtual hooks.
 * CargarDatos splits the loaded items by their visible flag into the two lists. Switching type or
 * mode first saves or discards the current lists, then writes the setting, resets the subclass
 * list and reloads. Events before inicializado is set are ignored, and changes to personalized
 * tabs rebuild _pestañas and reload.
 */
using Comun.AppContext;
using Comun.Configuracion;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Servicios.ServicioPerso;
using Modelo.Contexto;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmConfigPestañas : IfrmConfig
    {
        /// <summary>
        /// Entity type whose tab layout is being edited; it stays empty until one is chosen, and in
        /// per-type mode saving is refused while it is empty.
        /// </summary>
        protected string _tipo;
        protected GestorPestañas _gestorPes;
        protected List<VisualizacionPestañas> _pestañas;

        public RadioButton chkPorTipo;
        public RadioButton chkTodos;
        public Panel panelTop;
        public CustomizableComboBox mnTiposEntidad;

        protected ContextoUsu contexto
        {
            get { return AppContext.AppContext.ContextoUsu; }
        }

        /// <summary>
        /// Static, so the supervisor lookup is done once, on the first read of _supervisor, and
        /// shared by every instance of this form and its subclasses.
        /// </summary>
        private static Operador supervisor = null;
        protected Operador _supervisor
        {
            get
            {
                if (supervisor == null) supervisor = ServicioOperador.buscarOperador(_instancia, "Supervisor");
                return supervisor;
            }
        }

        /// <summary>
        /// These values are read from AppContext when the form is constructed, not on each use.
        /// </summary>
        protected string _instancia = AppContext.AppContext.instancia;
        protected int _numEmpresa = AppContext.AppContext.numEmpresa;
        protected config _configuracion = AppContext.AppContext.configuracion;
        protected configgenerales _configgeneral = AppContext.AppContext.configgenerales;

        /// <summary>
        /// inicializado gates CambiarDatosVista; subclasses set it at the end of Inicializar so
        /// that radio and combo changes made while initializing don't trigger a save and reload.
        /// </summary>
        protected bool existenTipos = false; protected bool inicializado = false;
        public bool comboEditado = false;

        private System.ComponentModel.IContainer components = null;

        public frmConfigPestañas() : base("descripcion", "etiqueta")
        {
            InitializeComponent();
        }

        public frmConfigPestañas(GestorPestañas gestorPes) : base("descripcion", "etiqueta")
        {
            InitializeComponent();

            _tipo = gestorPes.tipoEntidad;
            _pestañas = gestorPes.pestañasConfigurables;
            _gestorPes = gestorPes;
            //Si hay algún cambio en las personalizadas, que me vuelva a cargar (para obtener los datos con el nombre modificado)
            _gestorPes.persoPesManager.ExistenModificaciones -= PersoPestañasModificadas;
            // Removing before adding keeps a single subscription if this handler was already
            // attached to the same manager.
            _gestorPes.persoPesManager.ExistenModificaciones += PersoPestañasModificadas;

            // Inicializar runs from this constructor, so a subclass override executes before the
            // subclass's own constructor body.
            Inicializar();
        }

        protected virtual void Inicializar()
        {
        }

        protected virtual List<VisualizacionPestañas> CargarVisualizacion()
        {
            return new List<VisualizacionPestañas>();
        }

        protected virtual void GuardarVisualizacion()
        {
        }

        protected virtual void ModificarConfiguracion()
        {
        }

        protected virtual void ResetearListaVisualizacion()
        {
        }

        #region controles
        protected virtual void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
        }

        public override void CargarDatos()
        {
            var visPestañas = CargarVisualizacion();

            // Visible items go to the first list and hidden ones to the second; for example, three
            // tabs with visible = true, false, true give two and one.
            RecargarDatos(visPestañas.Where(x => x.visible).Cast<object>().ToList(), visPestañas.Where(x => !x.visible).Cast<object>().ToList());
        }

        public override void GuardarDatos()
        {
            if (chkPorTipo.Checked && string.IsNullOrEmpty(_tipo))
            {
                MessageBoxHelper.ShowInfo("Tienes que elegir / crear al menos un tipo para poder guardar la configuración.");
                // Setting DialogResult to None keeps the dialog open so the user can pick or
                // create a type.
                DialogResult = DialogResult.None;
            }
            else
                Guardar();
        }

        protected void InicializarComboTipos(List<string> valores)
        {
            mnTiposEntidad.AsignarDataSource(valores);
            InicializarComboTipos();
        }

        protected void InicializarComboTipos(DataTable valores, string clave, string texto)
        {
            mnTiposEntidad.AsignarDataSource(valores, clave, texto);
            InicializarComboTipos();
        }

        private void InicializarComboTipos()
        {
            // The edit handler and the "Modificar Selección" menu are attached only when the
            // manager has a tab control.
            if (_gestorPes.ExisteTabControl())
            {
                mnTiposEntidad.OnAnhadirElementoCombo += Combo_OnAnhadirElementoCombo;
                mnTiposEntidad.CrearContextMenu("Modificar Selección", Combo_OnAnhadirElementoCombo);
            }
            // With no type yet, the first combo item becomes the current type; with an empty
            // combo, _tipo stays empty.
            if (string.IsNullOrEmpty(_tipo) && mnTiposEntidad.Items.Count > 0) _tipo = mnTiposEntidad.Items[0].ToString();
            mnTiposEntidad.Text = _tipo;
        }

        /// <summary>
        /// Order matters: the lists are saved unless discarding, then the all/per-type setting is
        /// written, then the subclass list is reset before the caller reloads.
        /// </summary>
        private void Guardar(bool descartarCambios = false)
        {
            if (!descartarCambios) GuardarVisualizacion();
            ModificarConfiguracion();
            ResetearListaVisualizacion();
        }

        private void CargarPestañasPorTipo(string tipo, bool descartarCambios)
        {
            // Saves the lists under the old _tipo before switching, so edits are stored for the
            // type they were made on.
            Guardar(descartarCambios);
            _tipo = tipo;
            CargarDatos();
        }
        #endregion

        private void CambiarDatosVista(bool cambioEnLosChecks = false)
        {
            var tipo = mnTiposEntidad.Text;
            bool descartarCambios = false;

            // Ignored before initialization, and also when the combo still shows the current type,
            // unless the call comes from a radio change.
            if (!inicializado || (inicializado && (_tipo == tipo && !cambioEnLosChecks))) return;
            if (string.IsNullOrEmpty(_tipo))
            {
                // Switching to "all" with no type means the current lists can't be saved, so the
                // user either discards them or the radio buttons are put back.
                if (chkTodos.Checked)
                {
                    descartarCambios = MessageBoxHelper.ShowQuestion("No se puede guardar la configuración porque no tienes ningún tipo seleccionado, ¿quieres descartar los cambios?") == DialogResult.Yes;
                    if (!descartarCambios)
                    {
                        // The handler is detached while the radios are restored so that setting
                        // Checked doesn't re-enter this method.
                        chkTodos.CheckedChanged -= chkTodos_CheckedChanged;
                        chkPorTipo.Checked = true; chkTodos.Checked = false;
                        chkTodos.CheckedChanged += chkTodos_CheckedChanged;
                        return;
                    }
                }
            }

            cambiosRealizados = true;
            CargarPestañasPorTipo(tipo, descartarCambios);
        }

        #region eventos del formulario

        public override void AbrirConfiguracion() => _gestorPes.persoPesManager.AbrirConfiguracion();

        private void chkTodos_CheckedChanged(object sender, EventArgs e)
        {
            CambiarDatosVista(true);
            // Only chkTodos has a handler; because both radios share panelTop, it fires whenever
            // either one toggles, and the combo is enabled only in per-type mode.
            mnTiposEntidad.Enabled = chkPorTipo.Checked;
        }

        private void mnTiposEntidad_SelectedIndexChanged(object sender, EventArgs e) => CambiarDatosVista();

        private void PersoPestañasModificadas(object sender, PersoPestañasManager.PersoPesModificadasEventArgs e)
        {
            // Nothing is rebuilt if the list was never set.
            if (_pestañas != null)
            {
                ResetearListaVisualizacion();

                //Elimino las personalizadas de la lista, para volver a insertarlas
                _pestañas.RemoveAll(x => ServicioPerso.EsPestanaPerso(x.descripcion));
                // Each personalized tab from the event replaces the removed ones, with its
                // description taken from GetNombrePestaña.
                foreach (var pestanaPerso in e.pesPersoActuales)
                    _pestañas.Add(new VisualizacionPestañas(pestanaPerso.etiqueta) { descripcion = ServicioPerso.GetNombrePestaña(pestanaPerso) });

                CargarDatos();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two radio buttons and the combo sit in panelTop inside CustomContainer; chkTodos
        /// starts checked and the combo disabled, which matches "all" mode.
        /// </summary>
        private void InitializeComponent()
        {
            chkTodos = new RadioButton();
            chkPorTipo = new RadioButton();
            mnTiposEntidad = new CustomizableComboBox();
            panelTop = new Panel();
            pnlprincipal.SuspendLayout();
            BasicContainer.SuspendLayout();
            CustomContainer.SuspendLayout();
            panelTop.SuspendLayout();
            SuspendLayout();
            // 
            // pnlprincipal
            // 
            pnlprincipal.Size = new System.Drawing.Size(569, 467);
            // 
            // btnIzqTodos
            // 
            btnIzqTodos.FlatAppearance.BorderSize = 0;
            btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            btnIzqTodos.Location = new System.Drawing.Point(262, 305);
            // 
            // btnDerTodos
            // 
            btnDerTodos.FlatAppearance.BorderSize = 0;
            btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            btnDerTodos.Location = new System.Drawing.Point(262, 245);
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
            // BasicContainer
            // 
            BasicContainer.Location = new System.Drawing.Point(0, 65);
            BasicContainer.Size = new System.Drawing.Size(569, 402);
            // 
            // CustomContainer
            // 
            CustomContainer.BackColor = System.Drawing.SystemColors.Control;
            CustomContainer.Controls.Add(panelTop);
            CustomContainer.Size = new System.Drawing.Size(569, 65);
            CustomContainer.Visible = true;
            // 
            // lblDisponibles
            // 
            lblDisponibles.Size = new System.Drawing.Size(128, 13);
            lblDisponibles.Text = "Pestañas Disponibles";
            // 
            // lblSeleccionadas
            // 
            lblSeleccionadas.Size = new System.Drawing.Size(106, 13);
            lblSeleccionadas.Text = "Pestañas Visibles";
            // 
            // chkTodos
            // 
            chkTodos.AutoSize = true;
            chkTodos.Checked = true;
            chkTodos.Location = new System.Drawing.Point(15, 8);
            chkTodos.Name = "chkTodos";
            chkTodos.Size = new System.Drawing.Size(294, 17);
            chkTodos.TabIndex = 0;
            chkTodos.TabStop = true;
            chkTodos.Text = "Mostrar las “Pestañas Visibles” en todas las ENTIDADES";
            chkTodos.UseVisualStyleBackColor = true;
            chkTodos.CheckedChanged += chkTodos_CheckedChanged;
            // 
            // chkPorTipo
            // 
            chkPorTipo.AutoSize = true;
            chkPorTipo.Location = new System.Drawing.Point(15, 31);
            chkPorTipo.Name = "chkPorTipo";
            chkPorTipo.Size = new System.Drawing.Size(281, 17);
            chkPorTipo.TabIndex = 1;
            chkPorTipo.Text = "Mostrar las “Pestañas Visibles” en el tipo de ENTIDAD";
            chkPorTipo.UseVisualStyleBackColor = true;
            // 
            // mnTiposEntidad
            // 
            mnTiposEntidad.DropDownStyle = ComboBoxStyle.DropDownList;
            mnTiposEntidad.Enabled = false;
            mnTiposEntidad.FormattingEnabled = true;
            mnTiposEntidad.Location = new System.Drawing.Point(346, 31);
            mnTiposEntidad.Name = "mnTiposEntidad";
            mnTiposEntidad.Size = new System.Drawing.Size(207, 21);
            mnTiposEntidad.TabIndex = 142;
            mnTiposEntidad.SelectedIndexChanged += mnTiposEntidad_SelectedIndexChanged;
            // 
            // panelTop
            // 
            panelTop.BackColor = System.Drawing.Color.White;
            panelTop.Controls.Add(mnTiposEntidad);
            panelTop.Controls.Add(chkTodos);
            panelTop.Controls.Add(chkPorTipo);
            panelTop.Location = new System.Drawing.Point(0, 0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(569, 60);
            panelTop.TabIndex = 143;
            // 
            // frmConfigPestañas
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(594, 541);
            Name = "frmConfigPestañas";
            Text = "Mostrar/Ocultar Pestañas";
            pnlprincipal.ResumeLayout(false);
            pnlprincipal.PerformLayout();
            BasicContainer.ResumeLayout(false);
            CustomContainer.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            ResumeLayout(false);
        }
    }
}
