/*
 * Lets the current user choose a personal dashboard (CMI) and its start-up options, then saves
 * that choice through the shell service. Inicializar loads the user's stored record into _miCMI
 * and fills the dashboard combo. In Default mode it also fills the cards-per-row combo and the two
 * checkboxes; in SeleccionarCMI mode it hides those panels and shrinks the control. Changing the
 * dashboard selection enables the option panels only when a real dashboard is picked. GuardarDatos
 * re-reads the record and deletes, creates or updates it according to the selection; without a
 * prior Inicializar the combo holds no value and saving does nothing.
 */
#region
using Modelo.Servicios.ServicioCarcasa;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Logs;
using Modelo.Servicios;

#endregion

namespace Comun.DashBoard.PantallaInicio.Configuracion
{
    using AppContext = Comun.AppContext.AppContext;

    public class pnlConfigPantallaInicio : UserControl
    {
        /// <summary>
        /// Default shows every option panel; SeleccionarCMI leaves only the dashboard selector
        /// visible.
        /// </summary>
        public enum TipoVisualizacion
        {
            Default,
            SeleccionarCMI
        }


        /// <summary>
        /// User's stored record, read in Inicializar; null when the user has none. It drives
        /// preselection, the defaults and the deletion target.
        /// </summary>
        private usuPantallaInicio _miCMI = null;
        private TipoVisualizacion _tipoVentana = TipoVisualizacion.Default;

        private ServicioCarcasa SvcCarcasa
        {
            get => Factorias.Servicios.ServicioCarcasa;
        }

        #region Constructores

        public pnlConfigPantallaInicio()
        {
            InitializeComponent();
        }

        public void Inicializar(TipoVisualizacion tipoVentana = TipoVisualizacion.Default)
        {
            _tipoVentana = tipoVentana;
            // Must be loaded before the combos are filled, because both loaders read _miCMI.
            _miCMI = SvcCarcasa.BuscarPantallainicioUsuario(AppContext.instancia, AppContext.numEmpresa, AppContext.Codusu);
            
            CargarComboGestorCuadro();
            if (_tipoVentana == TipoVisualizacion.Default)
            {
                CargarComboNumVentanas();
                // With no stored record, both checkboxes start ticked.
                this.chkMostrarInicio.Checked = _miCMI?.bMostrarAlInicio ?? true;
                this.chkMostrarDashboard.Checked = _miCMI?.bVerSiempreDashboard ?? true;
            }
            else
            {
                pnlNumTarjetas.Visible = false;
                pnlMostrarInicio.Visible = false;
                pnlMostrarDashboard.Visible = false;

                // Fits the control to the bottom of the last visible panel in collection order.
                // With only pnlGestorCuadro left (Y 0, height 83) the height becomes 83, equal to
                // MinimumSize. Cast<Panel> requires every child of pnlContenido to be a Panel.
                Panel pl = this.pnlContenido.Controls.Cast<Panel>().Last(x => x.Visible);
                this.Height = pl.Location.Y + pl.Height;
            }
        }

        public void GuardarDatos()
        {
            try
            {
                // A null SelectedValue maps to -1, the same value as the "Ninguno" entry.
                int idCuadroMando = (int?) cbGestorCuadro.CampoCombo.SelectedValue ?? -1;
                if (idCuadroMando == -1)
                {
                    // Deletes only when a record exists and the user confirms; either way it
                    // returns without creating or updating anything.
                    if (_miCMI != null && MessageBoxHelper.Confirm("¿Seguro que quieres eliminar tu configuración de CMI actual?"))
                    {
                        SvcCarcasa.EliminarUsupantallainicio(AppContext.instancia, AppContext.numEmpresa, _miCMI.id);
                        MessageBoxHelper.ShowInfo("Configuración de CMI eliminada correctamente.");
                    }

                    return;
                }

                // Re-reads the record so the update starts from what is stored now, not from the
                // copy taken at Inicializar.
                usuPantallaInicio usuPantallaInicio = SvcCarcasa.BuscarPantallainicioUsuario(AppContext.instancia, AppContext.numEmpresa, AppContext.Codusu);
                // Stays -1 when the panel is hidden or empty; a failed TryParse sets it to 0.
                // Neither is above 0, so the stored count is kept, or 6 is used for a new record.
                short numTarjetas = -1;
                if (pnlNumTarjetas.Visible && !string.IsNullOrWhiteSpace(cbNumTarjetas.Text))
                    short.TryParse(cbNumTarjetas.Text, out numTarjetas);

                if (usuPantallaInicio == null)
                {
                    usuPantallaInicio = new usuPantallaInicio
                    {
                        idgestorcuadro = idCuadroMando,
                        icodsubusu = AppContext.Codusu,
                    };
                    // Hidden panels (SeleccionarCMI mode) give a new record the defaults: both
                    // flags true and 6 columns.
                    usuPantallaInicio.bMostrarAlInicio = pnlMostrarInicio.Visible ? chkMostrarInicio.Checked : true;
                    usuPantallaInicio.numColumnas = numTarjetas > 0 ? numTarjetas : (short) 6;
                    usuPantallaInicio.bVerSiempreDashboard = pnlMostrarDashboard.Visible ? chkMostrarDashboard.Checked : true;

                    SvcCarcasa.CrearUsupantallainicio(AppContext.instancia, AppContext.numEmpresa, usuPantallaInicio);
                }
                else
                {
                    // An existing record gets the new dashboard, but only fields whose panels are
                    // visible are overwritten.
                    usuPantallaInicio.idgestorcuadro = idCuadroMando;
                    if (pnlMostrarInicio.Visible)
                        usuPantallaInicio.bMostrarAlInicio = chkMostrarInicio.Checked;
                    if (numTarjetas > 0)
                        usuPantallaInicio.numColumnas = numTarjetas;
                    if (pnlMostrarDashboard.Visible)
                        usuPantallaInicio.bVerSiempreDashboard = chkMostrarDashboard.Checked;


                    SvcCarcasa.ActualizarUsupantallainicio(AppContext.instancia, AppContext.numEmpresa, usuPantallaInicio);
                }

                MessageBoxHelper.ShowInfo("Los cambios se han guardado correctamente.");
            }
            catch (Exception ex)
            {
                // The full exception goes to the log; the user sees only a generic message.
                LogManager.RecordError("Error al guardar configuración de CMI. Excepción no contemplada: " + ex, 
                    AppContext.instancia);
                MessageBoxHelper.ShowError("Ha ocurrido un error al intentar guardar la configuración de CMI.");
            }
        }
            
        #endregion

    #region Métodos privados

        private void CargarComboGestorCuadro()
        {
            int index = -1;
            // index returns the combo position of the saved dashboard, or stays -1 if it is no
            // longer listed.
            Dictionary<string, object> dicCuadros = GetCMIsDisponibles(_miCMI?.idgestorcuadro ?? -1, ref index);
            AuxCombos.rellenarComboConDiccionario<object>(cbGestorCuadro.CampoCombo, dicCuadros, true);
            // A saved dashboard found in the list enables the option panels. Otherwise "Ninguno"
            // at index 0 is selected and the panels stay disabled, as set in the designer.
            if (index != -1)
            {
                cbGestorCuadro.CampoCombo.SelectedIndex = index;
                pnlNumTarjetas.Enabled = pnlMostrarInicio.Enabled = pnlMostrarDashboard.Enabled = true;
            }
            else
                cbGestorCuadro.CampoCombo.SelectedIndex = 0;

            // Subscribing after the initial selection keeps that selection from running the
            // handler.
            cbGestorCuadro.CampoCombo.SelectedIndexChanged += cbGestorCuadro_SelectedIndexChanged;
        }

        private void CargarComboNumVentanas()
        {
            ComboBox cb = cbNumTarjetas.CampoCombo;
            cb.Items.Add(4);
            cb.Items.Add(6);
            cb.Items.Add(8);

            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            // Without a stored record the count shows 6.
            cb.Text = $"{_miCMI?.numColumnas ?? 6}";
        }

        /// <summary>
        /// Builds a display-name-to-id map with "Ninguno" → -1 first. Repeated names get numbered
        /// suffixes: two dashboards named "Ventas" become "Ventas" and "Ventas (1)". index receives
        /// the matching dashboard's position, counting from 1 because "Ninguno" holds 0. It is left
        /// unchanged if there is no match.
        /// </summary>
        public Dictionary<string, object> GetCMIsDisponibles(int? idCuadroActual, ref int index)
        {
            Dictionary<string, object> dicCuadros = new Dictionary<string, object>();
            dicCuadros.Add("Ninguno", -1);

            List<gestorcuadro> listaGestorCuadro = Factorias.Servicios.ServicioGestorConsultas.obtenerListaCuadroMando(AppContext.instancia, 1, gestorcuadro.TipoCuadro.personaliz);
            // A null or empty list leaves only "Ninguno".
            if ((listaGestorCuadro?.Count ?? 0) == 0)
                return dicCuadros;

            int jIndex = 1;
            foreach (gestorcuadro cuadroMando in listaGestorCuadro)
            {
                var i = 0;
                var suffix = "";
                var cuadroName = cuadroMando.nombre + suffix;

                // Raises the suffix number until the name is free, so Add never throws on a
                // duplicate key.
                while (dicCuadros.ContainsKey(cuadroName))
                {
                    i++;
                    suffix = $" ({i})";
                    cuadroName = cuadroMando.nombre + suffix;
                }

                dicCuadros.Add(cuadroName, cuadroMando.id);
                if ((idCuadroActual ?? -1) == cuadroMando.id)
                    index = jIndex;
                jIndex++;
            }

            return dicCuadros;
        }

        #endregion

        #region Metodos eventos

        private void cbGestorCuadro_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox _cb = (ComboBox) sender;
            int idCuadro = (int?) _cb.SelectedValue ?? -1;
            // The option panels apply only to a chosen dashboard, so "Ninguno" (-1) disables them.
            pnlNumTarjetas.Enabled = pnlMostrarInicio.Enabled = pnlMostrarDashboard.Enabled = (idCuadro != -1);
        }

        #endregion

        #region Diseñador

        private Panel pnlContenido;
        private Panel pnlMostrarInicio;
        private Panel pnlNumTarjetas;
        private CheckBox chkMostrarInicio;
        private Label label1;
        private MNCampo cbNumTarjetas;
        private Label label2;
        private Panel pnlGestorCuadro;
        private Label lblGestorCuadro;
        private MNCampo cbGestorCuadro;
        private Panel pnlMostrarDashboard;
        private Label lblMostrarDashboard;
        private CheckBox chkMostrarDashboard;
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer component container, then the base control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Top-docked panels stack in reverse order of addition, so
        /// pnlGestorCuadro, added last, sits at the top, followed by start-up, cards and dashboard.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenido = new Panel();
            this.pnlNumTarjetas = new Panel();
            this.label1 = new Label();
            this.cbNumTarjetas = new MNCampo();
            this.pnlMostrarInicio = new Panel();
            this.label2 = new Label();
            this.chkMostrarInicio = new CheckBox();
            this.pnlGestorCuadro = new Panel();
            this.lblGestorCuadro = new Label();
            this.cbGestorCuadro = new MNCampo();
            this.pnlMostrarDashboard = new Panel();
            this.lblMostrarDashboard = new Label();
            this.chkMostrarDashboard = new CheckBox();
            this.pnlContenido.SuspendLayout();
            this.pnlNumTarjetas.SuspendLayout();
            this.pnlMostrarInicio.SuspendLayout();
            this.pnlGestorCuadro.SuspendLayout();
            this.pnlMostrarDashboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pnlContenido.Controls.Add(this.pnlMostrarDashboard);
            this.pnlContenido.Controls.Add(this.pnlNumTarjetas);
            this.pnlContenido.Controls.Add(this.pnlMostrarInicio);
            this.pnlContenido.Controls.Add(this.pnlGestorCuadro);
            this.pnlContenido.Dock = DockStyle.Top;
            this.pnlContenido.Location = new Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new Size(295, 305);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnlNumTarjetas
            // 
            this.pnlNumTarjetas.Controls.Add(this.label1);
            this.pnlNumTarjetas.Controls.Add(this.cbNumTarjetas);
            this.pnlNumTarjetas.Dock = DockStyle.Top;
            this.pnlNumTarjetas.Enabled = false;
            this.pnlNumTarjetas.Location = new Point(0, 154);
            this.pnlNumTarjetas.Name = "pnlNumTarjetas";
            this.pnlNumTarjetas.Padding = new Padding(10);
            this.pnlNumTarjetas.Size = new Size(295, 80);
            this.pnlNumTarjetas.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.ForeColor = Color.FromArgb(135, 135, 135);
            this.label1.Location = new Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(275, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "3. Selecciona el nº máximo de Tarjetas por fila";
            this.label1.TextAlign = ContentAlignment.BottomLeft;
            // 
            // cbNumTarjetas
            // 
            this.cbNumTarjetas.AutoHideBorder = false;
            this.cbNumTarjetas.BackColor = SystemColors.Window;
            this.cbNumTarjetas.Color = Color.FromArgb(33, 33, 33);
            this.cbNumTarjetas.ColumnasQueOcupa = 0;
            this.cbNumTarjetas.Dock = DockStyle.Bottom;
            this.cbNumTarjetas.Etiqueta = "";
            this.cbNumTarjetas.FilasQueOcupa = 0;
            this.cbNumTarjetas.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.cbNumTarjetas.Location = new Point(10, 24);
            this.cbNumTarjetas.MaxLength = 0;
            this.cbNumTarjetas.MinimumSize = new Size(0, 43);
            this.cbNumTarjetas.Name = "cbNumTarjetas";
            this.cbNumTarjetas.Size = new Size(275, 46);
            this.cbNumTarjetas.SoloLectura = false;
            this.cbNumTarjetas.TabIndex = 2;
            this.cbNumTarjetas.Tipo = TipoCampo.Combo;
            this.cbNumTarjetas.Valor = "";
            // 
            // pnlMostrarInicio
            // 
            this.pnlMostrarInicio.Controls.Add(this.label2);
            this.pnlMostrarInicio.Controls.Add(this.chkMostrarInicio);
            this.pnlMostrarInicio.Dock = DockStyle.Top;
            this.pnlMostrarInicio.Enabled = false;
            this.pnlMostrarInicio.Location = new Point(0, 83);
            this.pnlMostrarInicio.Name = "pnlMostrarInicio";
            this.pnlMostrarInicio.Padding = new Padding(10);
            this.pnlMostrarInicio.Size = new Size(295, 71);
            this.pnlMostrarInicio.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Fill;
            this.label2.ForeColor = Color.FromArgb(135, 135, 135);
            this.label2.Location = new Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(275, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "2. Activa la apertura automática de tu CMI al iniciar el Programa";
            this.label2.TextAlign = ContentAlignment.BottomLeft;
            // 
            // chkMostrarInicio
            // 
            this.chkMostrarInicio.AutoSize = true;
            this.chkMostrarInicio.Dock = DockStyle.Bottom;
            this.chkMostrarInicio.Location = new Point(10, 30);
            this.chkMostrarInicio.Name = "chkMostrarInicio";
            this.chkMostrarInicio.Padding = new Padding(5, 10, 0, 4);
            this.chkMostrarInicio.Size = new Size(275, 31);
            this.chkMostrarInicio.TabIndex = 0;
            this.chkMostrarInicio.Text = "Abrir Mi CMI al iniciar el Programa";
            this.chkMostrarInicio.UseVisualStyleBackColor = true;
            // 
            // pnlGestorCuadro
            // 
            this.pnlGestorCuadro.Controls.Add(this.lblGestorCuadro);
            this.pnlGestorCuadro.Controls.Add(this.cbGestorCuadro);
            this.pnlGestorCuadro.Dock = DockStyle.Top;
            this.pnlGestorCuadro.Location = new Point(0, 0);
            this.pnlGestorCuadro.Name = "pnlGestorCuadro";
            this.pnlGestorCuadro.Padding = new Padding(10);
            this.pnlGestorCuadro.Size = new Size(295, 83);
            this.pnlGestorCuadro.TabIndex = 0;
            // 
            // lblGestorCuadro
            // 
            this.lblGestorCuadro.Dock = DockStyle.Fill;
            this.lblGestorCuadro.ForeColor = Color.FromArgb(135, 135, 135);
            this.lblGestorCuadro.Location = new Point(10, 10);
            this.lblGestorCuadro.Name = "lblGestorCuadro";
            this.lblGestorCuadro.Size = new Size(275, 17);
            this.lblGestorCuadro.TabIndex = 1;
            this.lblGestorCuadro.Text = "1. Selecciona tu CMI";
            this.lblGestorCuadro.TextAlign = ContentAlignment.BottomLeft;
            // 
            // cbGestorCuadro
            // 
            this.cbGestorCuadro.AutoHideBorder = false;
            this.cbGestorCuadro.BackColor = SystemColors.Window;
            this.cbGestorCuadro.Color = Color.FromArgb(33, 33, 33);
            this.cbGestorCuadro.ColumnasQueOcupa = 0;
            this.cbGestorCuadro.Dock = DockStyle.Bottom;
            this.cbGestorCuadro.Etiqueta = "";
            this.cbGestorCuadro.FilasQueOcupa = 0;
            this.cbGestorCuadro.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.cbGestorCuadro.Location = new Point(10, 27);
            this.cbGestorCuadro.MaxLength = 0;
            this.cbGestorCuadro.MinimumSize = new Size(0, 43);
            this.cbGestorCuadro.Name = "cbGestorCuadro";
            this.cbGestorCuadro.Size = new Size(275, 46);
            this.cbGestorCuadro.SoloLectura = false;
            this.cbGestorCuadro.TabIndex = 0;
            this.cbGestorCuadro.Tipo = TipoCampo.Combo;
            this.cbGestorCuadro.Valor = "";
            // 
            // pnlMostrarDashboard
            // 
            this.pnlMostrarDashboard.Controls.Add(this.lblMostrarDashboard);
            this.pnlMostrarDashboard.Controls.Add(this.chkMostrarDashboard);
            this.pnlMostrarDashboard.Dock = DockStyle.Top;
            this.pnlMostrarDashboard.Enabled = false;
            this.pnlMostrarDashboard.Location = new Point(0, 234);
            this.pnlMostrarDashboard.Name = "pnlMostrarDashboard";
            this.pnlMostrarDashboard.Padding = new Padding(10);
            this.pnlMostrarDashboard.Size = new Size(295, 71);
            this.pnlMostrarDashboard.TabIndex = 4;
            // 
            // lblMostrarDashboard
            // 
            this.lblMostrarDashboard.Dock = DockStyle.Fill;
            this.lblMostrarDashboard.ForeColor = Color.FromArgb(135, 135, 135);
            this.lblMostrarDashboard.Location = new Point(10, 10);
            this.lblMostrarDashboard.Name = "lblMostrarDashboard";
            this.lblMostrarDashboard.Size = new Size(275, 20);
            this.lblMostrarDashboard.TabIndex = 2;
            this.lblMostrarDashboard.Text = "3. Incluir Dashboard en las vistas de Gráfico";
            this.lblMostrarDashboard.TextAlign = ContentAlignment.BottomLeft;
            // 
            // chkMostrarDashboard
            // 
            this.chkMostrarDashboard.AutoSize = true;
            this.chkMostrarDashboard.Dock = DockStyle.Bottom;
            this.chkMostrarDashboard.Location = new Point(10, 30);
            this.chkMostrarDashboard.Name = "chkMostrarDashboard";
            this.chkMostrarDashboard.Padding = new Padding(5, 10, 0, 4);
            this.chkMostrarDashboard.Size = new Size(275, 31);
            this.chkMostrarDashboard.TabIndex = 0;
            this.chkMostrarDashboard.Text = "Incluir Dashboard";
            this.chkMostrarDashboard.UseVisualStyleBackColor = true;
            // 
            // pnlConfigPantallaInicio
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.pnlContenido);
            this.MinimumSize = new Size(295, 83);
            this.Name = "pnlConfigPantallaInicio";
            this.Size = new Size(295, 305);
            this.pnlContenido.ResumeLayout(false);
            this.pnlNumTarjetas.ResumeLayout(false);
            this.pnlMostrarInicio.ResumeLayout(false);
            this.pnlMostrarInicio.PerformLayout();
            this.pnlGestorCuadro.ResumeLayout(false);
            this.pnlMostrarDashboard.ResumeLayout(false);
            this.pnlMostrarDashboard.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        }
}
