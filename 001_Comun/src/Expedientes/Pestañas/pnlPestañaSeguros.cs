/*
 * Shows the insurance policies of one case in a grid, and edits two fields stored on the case
 * record itself. CargarDatos sets the case number and year, rebuilds and fills the grid through
 * ServicioSeguros, then reads the insurer and claim date through ServicioExpedientes while the
 * Inicializando flag holds back saving. After that, insurer edits are debounced by a one-second
 * timer before being written back, while claim date edits are written at once. Adding and editing
 * open dialogs and reload the grid when they return OK, and deleting calls the service and
 * reloads. A right click on the grid opens a menu whose items run the add, delete and edit
 * actions.
 */
using Comun.Auxiliar;
using Comun.Seguros;
using Controles;
using Controles.Grid;
using DevExpress.XtraEditors;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lists the policies of one case, identified by inumexp and iyear. It also edits the case's
    /// insurer and claim date directly on the case record.
    /// </summary>
    public class pnlPestañaSeguros : MNElementList
    {
        /// <summary>
        /// Name of the grid column read by getCodigoSeleccionado. ModificarElemento only checks
        /// that this value is zero or more before opening the edit dialog.
        /// </summary>
        private string campoClave = "inumexp";
        /// <summary>
        /// Shared by CargarDatos, ResetTimer and GuargarCamposExpediente. While it is true, the
        /// insurer field's change events neither start the timer nor save.
        /// </summary>
        private bool Inicializando = false;
        /// <summary>
        /// Together with iyear, this identifies the current case. Both are set only by CargarDatos
        /// and are used by every grid load and every field write, so they stay 0 until a case is
        /// loaded.
        /// </summary>
        private int inumexp;
        private int iyear;

        private Controles.MNCampo mnCompaniaSeguro;
        private Controles.MNCampo mnFechaSiniestro;
        /// <summary>
        /// Despite its name, this timer only debounces insurer saves. The designer sets its
        /// interval to 1000 ms.
        /// </summary>
        private Timer tmrFiltrar;
        private Panel pnlCampos;
        private SplitContainer splitContainer2;
        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;

        /// <summary>
        /// Only Inicializar passes this value on, as the forzarRecarga argument of CargarTabla.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        public pnlPestañaSeguros()
        {
            InitializeComponent();
            // These handlers are attached after InitializeComponent, so the designer's initial
            // Valor assignments do not trigger a save.
            mnCompaniaSeguro.CampoTexto.TextChanged += mnCompaniaSeguro_TextChanged;
            mnFechaSiniestro.CampoFecha.DateTimeChanged += mnFechaSiniestro_DateTimeChanged;
            ConfigurarMenuContextual();
            //Para que se oculte la altura de más que estaba añadida
            pnlTopExtra.SendToBack();
        }

        private void Inicializar()
        {
            CrearRejilla();
            CargarTabla(RecargarSiempre);
            DeshabilitarEdicion();
        }

        private void CrearRejilla()
        {

            string gridName = "Comun\\EditarExpediente\\gridSeguros";
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Compañia de Seguros", "ciaseguros", 250));
            columnas.Add(new ColumnaGridCheckBox("CI", "ciapropia", 60, false));
            columnas.Add(new ColumnaGridTexto("Núm. Póliza", "numpoliza", 250));
            columnas.Add(new ColumnaGridTexto("Núm. Siniestro", "numsiniestro", 250));
            columnas.Add(new ColumnaGridTexto("Tomador", "tomador", 250));
            columnas.Add(new ColumnaGridTexto("Matrícula", "matricula", 250));
            columnas.Add(new ColumnaGridTexto("Propietario", "propietario", 250));
            columnas.Add(new ColumnaGridTexto("Asegurado", "asegurado", 250));
            columnas.Add(new ColumnaGridTexto("Observaciones", "observaciones", 250, false));
            // The hidden inumexp, iyear and linea columns are read by the getters below. Editing
            // and deleting identify the row through them.
            columnas.Add(new ColumnaGridTexto("", "inumexp", 30, false));
            columnas.Add(new ColumnaGridTexto("", "iyear", 50, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));

            CrearRejilla(columnas, gridName, "ciaseguros", false, DataGridViewAutoSizeColumnsMode.None);
        }

        protected override DataTable CargarDatos()
        {
            // Uses whatever case number and year the panel holds at the time, so it returns the
            // policies of the case most recently passed to CargarDatos.
            return ServicioSeguros.obtenerListaSeguros(_instancia, _numEmpresa, inumexp, iyear);
        }

        private void CargarTabla(bool forzarRecarga)
        {
            try
            {
                // The flag is reset in finally, so a failed load does not leave it set.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }
        }

        /// <summary>
        /// Each getter returns -1 when no row is selected.
        /// </summary>
        private int getCodigoSeleccionado()
        {
            return getElementoGrid<int>(campoClave, -1);
        }

        private int getIyearSeleccionado()
        {
            return getElementoGrid<int>("iyear", -1);
        }

        private int getlineaSeleccionado()
        {
            return getElementoGrid<int>("linea", -1);
        }

        protected override void Altas()
        {
            // The insurer text currently shown in the panel is passed to the dialog as a string.
            // It is never null, because CargarDatos replaces a null insurer with "".
            frmAltaSeguros f = new frmAltaSeguros(_instancia, _numEmpresa, _configuracion, _operador, inumexp, iyear,
                null, mnCompaniaSeguro.Valor.ToString());
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Only a dialog that closes with OK forces a reload, so a cancelled dialog leaves
                // the grid as it was.
                CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            // The case number comes from the panel, while the year and line come from the selected
            // row.
            ServicioSeguros.eliminarSeguros(_instancia, _numEmpresa, inumexp, getIyearSeleccionado(), getlineaSeleccionado());
            CargarTabla(true);
        }

        protected override void ModificarElemento()
        {
            int codigo = getCodigoSeleccionado();
            // A value of -1 means no row is selected, and in that case nothing happens.
            if (codigo >= 0)
            {
                frmEditarSeguros f = new frmEditarSeguros(_instancia, _numEmpresa, _configuracion, _operador, inumexp, getIyearSeleccionado(), getlineaSeleccionado());
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    CargarTabla(true);
                }
            }
        }

        public void CargarDatos(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear)
        {
            CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, false);
        }

        public void CargarDatos(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, bool forzarRecarga)
        {
            // Assigning Valor below raises TextChanged. While this flag is set, ResetTimer returns
            // early, so loading a case does not schedule a write-back of the value just read. It
            // is cleared only at the end of this method.
            if (tmrFiltrar.Enabled) GuargarCamposExpediente();
            // Any pending insurer save above still runs against the previous case, because inumexp
            // and iyear are replaced only below. The flag must be raised after that call, because
            // GuargarCamposExpediente does nothing while the flag is set.
            Inicializando = true;

            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;
            // The grid is rebuilt before every load, since a new case may be loaded into the same
            // panel.
            CrearRejilla();
            CargarTabla(forzarRecarga);

            // Each call reads a single column of the case record, using the case number and year
            // that were passed in.
            object cia = ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, " sciaseguros");
            object fechasiniestro = ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, " fechasiniestro");

            // A null insurer becomes "" rather than null, because Altas calls Valor.ToString() and
            // needs a non-null value.
            if (cia != null) mnCompaniaSeguro.Valor = cia; else mnCompaniaSeguro.Valor = "";
            // A null claim date clears the date field instead of leaving the previous case's date
            // in place.
            if (fechasiniestro != null) mnFechaSiniestro.Valor = fechasiniestro; else mnFechaSiniestro.Valor = null;

            Inicializando = false;
        }

        public void GuargarCamposExpediente()
        {
            // While a case is loading, the method returns at once, without stopping the timer or
            // writing anything.
            if (Inicializando) return;
            // Stopping the timer first makes each burst of typing end in one save, and a direct
            // call cancels any tick still pending.
            tmrFiltrar.Stop();
            // Only the insurer is written here. The claim date has its own immediate write in
            // mnFechaSiniestro_DateTimeChanged.
            ServicioExpedientes.actualizarExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear,
                "sciaseguros", mnCompaniaSeguro.Valor);
        }

        /// <summary>
        /// Restarting the one-second timer on each keystroke saves the insurer once, after typing
        /// pauses. For example, keys at 0, 400 and 900 ms give a single save at about 1900 ms.
        /// </summary>
        private void ResetTimer()
        {
            if (Inicializando) return;
            // Stopping and then starting the timer restarts its full interval, so each new
            // keystroke pushes the save one second further away.
            tmrFiltrar.Stop();
            tmrFiltrar.Start();
        }

        private void ConfigurarMenuContextual()
        {
            // These handlers are attached once, from the constructor, so each click runs its
            // action once.
            mnuAlta.Click += (s, e) => Altas(); ;
            mnuBaja.Click += (s, e) => Bajas(); ;
            mnuModificar.Click += (s, e) => Modificar(); ;
        }

        private void mnCompaniaSeguro_TextChanged(object sender, EventArgs e)
        {
            ResetTimer();
        }

        /// <summary>
        /// The claim date is written on every change with no delay, unlike the insurer name.
        /// </summary>
        private void mnFechaSiniestro_DateTimeChanged(object sender, EventArgs e)
        {
            // The value is written for the panel's current case number and year, whichever case
            // was last loaded.
            ServicioExpedientes.actualizarExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear,
                "fechasiniestro", mnFechaSiniestro.Valor);
        }
        private void tmrFiltrar_Tick(object sender, EventArgs e)
        {
            // GuargarCamposExpediente stops the timer itself, so each pause in typing produces a
            // single tick and a single save.
            GuargarCamposExpediente();
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Delete and edit are disabled when no row is selected. Adding is always
                // available.
                bool filaSeleccionada = GetFilaSeleccionada() != null;
                mnuBaja.Enabled = filaSeleccionada;
                mnuModificar.Enabled = filaSeleccionada;
                // The menu opens at the mouse pointer's screen position, as given by
                // Cursor.Position.
                menuContextual.Show(Cursor.Position);
            }
        }

        #region Diseñador de componentes

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container owns the timer and the context menu, so disposing it releases
        /// both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrFiltrar = new System.Windows.Forms.Timer(this.components);
            this.mnCompaniaSeguro = new Controles.MNCampo();
            this.mnFechaSiniestro = new Controles.MNCampo();
            this.pnlCampos = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTopExtra.SuspendLayout();
            this.pnlCampos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.AutoSize = false;
            this.pnlTopExtra.Controls.Add(this.pnlCampos);
            this.pnlTopExtra.Location = new System.Drawing.Point(3, 38);
            this.pnlTopExtra.Size = new System.Drawing.Size(659, 50);
            this.pnlTopExtra.Visible = true;
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 238);
            this.pnlBottomExtra.Size = new System.Drawing.Size(659, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 170);
            // 
            // tmrFiltrar
            // 
            this.tmrFiltrar.Interval = 1000;
            this.tmrFiltrar.Tick += new System.EventHandler(this.tmrFiltrar_Tick);
            // 
            // mnCompaniaSeguro
            // 
            this.mnCompaniaSeguro.AutoHideBorder = false;
            this.mnCompaniaSeguro.BackColor = System.Drawing.SystemColors.Window;
            this.mnCompaniaSeguro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCompaniaSeguro.ColumnasQueOcupa = 0;
            this.mnCompaniaSeguro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnCompaniaSeguro.Etiqueta = "Compañía de Seguros";
            this.mnCompaniaSeguro.FilasQueOcupa = 0;
            this.mnCompaniaSeguro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCompaniaSeguro.Location = new System.Drawing.Point(0, 0);
            this.mnCompaniaSeguro.MaxLength = 30;
            this.mnCompaniaSeguro.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCompaniaSeguro.Name = "mnCompaniaSeguro";
            this.mnCompaniaSeguro.Size = new System.Drawing.Size(465, 50);
            this.mnCompaniaSeguro.SoloLectura = false;
            this.mnCompaniaSeguro.TabIndex = 21;
            this.mnCompaniaSeguro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CadenaTexto;
            this.mnCompaniaSeguro.Valor = "";
            // 
            // mnFechaSiniestro
            // 
            this.mnFechaSiniestro.AutoHideBorder = false;
            this.mnFechaSiniestro.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaSiniestro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaSiniestro.ColumnasQueOcupa = 0;
            this.mnFechaSiniestro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnFechaSiniestro.Etiqueta = "Fecha Siniestro";
            this.mnFechaSiniestro.FilasQueOcupa = 0;
            this.mnFechaSiniestro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaSiniestro.Location = new System.Drawing.Point(0, 0);
            this.mnFechaSiniestro.MaxLength = 10;
            this.mnFechaSiniestro.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaSiniestro.Name = "mnFechaSiniestro";
            this.mnFechaSiniestro.Size = new System.Drawing.Size(187, 50);
            this.mnFechaSiniestro.SoloLectura = false;
            this.mnFechaSiniestro.TabIndex = 22;
            this.mnFechaSiniestro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaSiniestro.Valor = null;
            // 
            // pnlCampos
            // 
            this.pnlCampos.AutoSize = true;
            this.pnlCampos.Controls.Add(this.splitContainer2);
            this.pnlCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCampos.Location = new System.Drawing.Point(0, 0);
            this.pnlCampos.Name = "pnlCampos";
            this.pnlCampos.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlCampos.Size = new System.Drawing.Size(659, 50);
            this.pnlCampos.TabIndex = 19;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.mnCompaniaSeguro);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.mnFechaSiniestro);
            this.splitContainer2.Size = new System.Drawing.Size(656, 50);
            this.splitContainer2.SplitterDistance = 465;
            this.splitContainer2.TabIndex = 23;
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(166, 70);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(165, 22);
            this.mnuAlta.Text = "Alta Seguro";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(165, 22);
            this.mnuBaja.Text = "Baja Seguro";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(165, 22);
            this.mnuModificar.Text = "Modificar Seguro";
            // 
            // pnlPestañaSeguros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaSeguros";
            this.Size = new System.Drawing.Size(784, 241);
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.pnlTopExtra.ResumeLayout(false);
            this.pnlTopExtra.PerformLayout();
            this.pnlCampos.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Diseñador de componentes
    }
}
