/*
 * Dialog for creating or editing a one-to-one URL record, keyed by _id, where -1 means a new
 * record. The constructor fills the type combo and then hooks its change event. Load reads an
 * existing record and its transactional URL list, and setting the combo value shows either the URL
 * field or the configuration panel. The configuration button opens a sub-dialog that can replace
 * ListaUrls. Save validates, creates or updates the record and, for the transactional type, stores
 * ListaUrls under the record id before closing with OK.
 */
using Controles.IxraLix;
using Modelo.Entidades.Generic.Comun;
using Modelo.Factorias;
using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.OneToOne
{
    public class frmEditarOneToOne : LorreVik
    {
        private MNPanel pnlContenido;
        private MNPanel pnlBotones;
        private DaltaVia_WinForms btnSalir;
        private DaltaVia_WinForms btnGuardar;
        private Controles.MNCampo txtDescripcion;
        private Controles.MNCampo txtURL;
        private Controles.MNCampo mnTipo;
        private MNPanel pnlTransaccional;
        private Controles.LabelMN lblTransaccional;
        private DaltaVia_WinForms btnConfiguracion;

        private string _instancia => AppContext.AppContext.instancia;
        private Modelo.Servicios.ServicioOneToOne.ServicioOneToOne ServicioOnetoOne => Modelo.Factorias.Servicios.ServicioOneToOne;

        private int _id = -1;
        /// <summary>
        /// Re-read from the combo on each use, so validation and saving follow the current
        /// selection rather than the loaded one.
        /// </summary>
        private bool esTranssaccional => (onetooneurl.TipoOneToOne)mnTipo.CampoCombo.SelectedValue == onetooneurl.TipoOneToOne.Transaccional;

        /// <summary>
        /// Shared by load, the configuration dialog and save; it is replaced as a whole, never
        /// merged.
        /// </summary>
        private List<oneToOneUrlTransaccional> ListaUrls = new List<oneToOneUrlTransaccional>();

        private IContainer components = null;

        public frmEditarOneToOne(int id = -1)
        {
            _id = id;
            InitializeComponent();

            // The handler is attached after the fill, so any selection the fill makes does not run
            // it; the transactional panel stays hidden until a value is set afterwards.
            AuxCombos.rellenarComboConEnumerado<onetooneurl.TipoOneToOne>(mnTipo.CampoCombo, true);
            mnTipo.CampoCombo.SelectedValueChanged += CampoCombo_OnSelectedValueChanged;
        }

        private void frmEditarOneToOne_Load(object sender, EventArgs e)
        {
            if (_id >= 0)
            {
                var oneToOne = this.ServicioOnetoOne.BuscarOnetooneurl(_instancia, _id);

                this.txtDescripcion.Text = oneToOne.descripcion;
                this.txtURL.Text = oneToOne.url;
                // Setting SelectedValue raises the change handler, so the URL field or the
                // configuration panel matches the loaded type.
                this.mnTipo.CampoCombo.SelectedValue = oneToOne.Tipo;

                //Buscar Urls Transaccional
                ListaUrls = Modelo.Factorias.Servicios.ServicioOneToOne.buscarUrlsdeTransaccional(_instancia, _id);
            }

            // Creamos los botones superiores necesarios
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this, pnlBotones.Controls.Cast<Control>().Reverse().ToArray(), ocultarbotonzoom: false, paneles: this.pnlBotones);
        }


        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Checks run in order and only the first failure is shown; for example, a
            // transactional record with a description but an empty list warns about configuration
            // and needs no URL.
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                MessageBoxHelper.ShowWarning("La descripción es obligatoria.");
            }
            else if (!esTranssaccional && string.IsNullOrWhiteSpace(txtURL.Text))
            {
                MessageBoxHelper.ShowWarning("La URL es obligatoria.");
            }
            else if (esTranssaccional && ListaUrls.Count == 0)
            {
                MessageBoxHelper.ShowWarning("No se ha añadido ninguna configuración.");
            }
            else
            {
                onetooneurl oneToOne = new onetooneurl();
                oneToOne.descripcion = txtDescripcion.Text;
                // The URL text is stored even for transactional records, where the field is
                // hidden.
                oneToOne.url = txtURL.Text;
                oneToOne.activa = true;
                oneToOne.tipo = (int)mnTipo.CampoCombo.SelectedValue;

                // Creamos o actualizamos el onetooneurl
                if (_id >= 0)
                {
                    oneToOne.id = _id;
                    this.ServicioOnetoOne.ActualizarOnetooneurl(_instancia, oneToOne);
                }
                else
                    this.ServicioOnetoOne.CrearOnetooneurl(_instancia, oneToOne);

                // Guardamos las urls transaccionales
                if (esTranssaccional)
                    Modelo.Factorias.Servicios.ServicioOneToOne.guardarUrlsdeTransaccional(_instancia, oneToOne.id, ListaUrls);

                // Setting DialogResult on a modal form closes it and returns this value to
                // ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void CampoCombo_OnSelectedValueChanged(object sender, EventArgs e)
        {
            var valor = (onetooneurl.TipoOneToOne)mnTipo.CampoCombo.SelectedValue;
            switch (valor)
            {
                case onetooneurl.TipoOneToOne.Simple:
                    // Ver panel URL
                    pnlTransaccional.Visible = false;
                    txtURL.Visible = true;
                    break;
                case onetooneurl.TipoOneToOne.Transaccional:
                    // Ver panel Transaccional
                    pnlTransaccional.Visible = true;
                    txtURL.Visible = false;
                    break;
                default:
                    // Any other value leaves visibility as it was.
                    break;
            }
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // The dialog receives the current list; only an OK result replaces ListaUrls, so
            // cancelling keeps the previous configuration.
            var frm = new frmEditarOneToOneTransaccional(ListaUrls);
            
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ListaUrls = frm.ListaURLs;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top-docked fields are added in reverse, so the last added, txtDescripcion, sits
        /// highest (y 4), then mnTipo, txtURL and pnlTransaccional at 50-pixel steps.
        /// </summary>
        private void InitializeComponent()
        {
            pnlContenido = new MNPanel();
            pnlTransaccional = new MNPanel();
            lblTransaccional = new Controles.LabelMN();
            btnConfiguracion = new DaltaVia_WinForms();
            txtURL = new Controles.MNCampo();
            mnTipo = new Controles.MNCampo();
            txtDescripcion = new Controles.MNCampo();
            pnlBotones = new MNPanel();
            btnSalir = new DaltaVia_WinForms();
            btnGuardar = new DaltaVia_WinForms();
            pnlContenido.SuspendLayout();
            pnlTransaccional.SuspendLayout();
            pnlBotones.SuspendLayout();
            SuspendLayout();
            // 
            // pnlContenido
            // 
            pnlContenido.Controls.Add(pnlTransaccional);
            pnlContenido.Controls.Add(txtURL);
            pnlContenido.Controls.Add(mnTipo);
            pnlContenido.Controls.Add(txtDescripcion);
            pnlContenido.Dock = DockStyle.Fill;
            pnlContenido.Location = new Point(0, 0);
            pnlContenido.Name = "pnlContenido";
            pnlContenido.Padding = new Padding(7, 4, 9, 4);
            pnlContenido.Size = new Size(500, 158);
            pnlContenido.TabIndex = 0;
            // 
            // pnlTransaccional
            // 
            pnlTransaccional.Controls.Add(lblTransaccional);
            pnlTransaccional.Controls.Add(btnConfiguracion);
            pnlTransaccional.Dock = DockStyle.Top;
            pnlTransaccional.Location = new Point(7, 154);
            pnlTransaccional.Name = "pnlTransaccional";
            pnlTransaccional.OcultarBorde = true;
            pnlTransaccional.Size = new Size(484, 50);
            pnlTransaccional.TabIndex = 3;
            pnlTransaccional.Visible = false;
            // 
            // lblTransaccional
            // 
            lblTransaccional.AutoSize = true;
            lblTransaccional.campoTipoFicherocli = null;
            lblTransaccional.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            lblTransaccional.ForeColor = Color.FromArgb(135, 135, 135);
            lblTransaccional.LlaveEtiexcel = null;
            lblTransaccional.LlaveIni = null;
            lblTransaccional.Location = new Point(3, 20);
            lblTransaccional.Name = "lblTransaccional";
            lblTransaccional.SeccionIni = null;
            lblTransaccional.Size = new Size(168, 13);
            lblTransaccional.TabIndex = 0;
            lblTransaccional.TablaEtiexcel = null;
            lblTransaccional.Text = "3- Configurar las URLs y las reglas";
            // 
            // btnConfiguracion
            // 
            btnConfiguracion.BackColor = Color.FromArgb(102, 102, 102);
            btnConfiguracion.FlatAppearance.BorderSize = 0;
            btnConfiguracion.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            btnConfiguracion.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            btnConfiguracion.FlatStyle = FlatStyle.Flat;
            btnConfiguracion.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnConfiguracion.ForeColor = Color.White;
            btnConfiguracion.Location = new Point(381, 5);
            btnConfiguracion.Name = "btnConfiguracion";
            btnConfiguracion.Size = new Size(90, 40);
            btnConfiguracion.TabIndex = 1;
            btnConfiguracion.Text = "Configuración";
            btnConfiguracion.UseVisualStyleBackColor = false;
            btnConfiguracion.Click += btnConfiguracion_Click;
            // 
            // txtURL
            // 
            txtURL.AutoHideBorder = false;
            txtURL.BackColor = SystemColors.Window;
            txtURL.Color = Color.FromArgb(33, 33, 33);
            txtURL.ColumnasQueOcupa = 0;
            txtURL.Dock = DockStyle.Top;
            txtURL.Etiqueta = "3- Indica la URL";
            txtURL.FilasQueOcupa = 0;
            txtURL.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtURL.Location = new Point(7, 104);
            txtURL.MaxLength = 0;
            txtURL.MinimumSize = new Size(0, 43);
            txtURL.Name = "txtURL";
            txtURL.Size = new Size(484, 50);
            txtURL.SoloLectura = false;
            txtURL.TabIndex = 2;
            txtURL.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            txtURL.Valor = "";
            // 
            // mnTipo
            // 
            mnTipo.AutoHideBorder = false;
            mnTipo.BackColor = SystemColors.Window;
            mnTipo.Color = Color.FromArgb(33, 33, 33);
            mnTipo.ColumnasQueOcupa = 0;
            mnTipo.Dock = DockStyle.Top;
            mnTipo.Etiqueta = "2- Selecciona el tipo de One to One";
            mnTipo.FilasQueOcupa = 0;
            mnTipo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            mnTipo.Location = new Point(7, 54);
            mnTipo.MaxLength = 0;
            mnTipo.MinimumSize = new Size(0, 43);
            mnTipo.Name = "mnTipo";
            mnTipo.Size = new Size(484, 50);
            mnTipo.SoloLectura = false;
            mnTipo.TabIndex = 1;
            mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.combo;
            mnTipo.Valor = "";
            // 
            // txtDescripcion
            // 
            txtDescripcion.AutoHideBorder = false;
            txtDescripcion.BackColor = SystemColors.Window;
            txtDescripcion.Color = Color.FromArgb(33, 33, 33);
            txtDescripcion.ColumnasQueOcupa = 0;
            txtDescripcion.Dock = DockStyle.Top;
            txtDescripcion.Etiqueta = "1- Indica un nombre para identificar la One to One";
            txtDescripcion.FilasQueOcupa = 0;
            txtDescripcion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtDescripcion.Location = new Point(7, 4);
            txtDescripcion.MaxLength = 0;
            txtDescripcion.MinimumSize = new Size(0, 43);
            txtDescripcion.Name = "txtDescripcion";
            txtDescripcion.Size = new Size(484, 50);
            txtDescripcion.SoloLectura = false;
            txtDescripcion.TabIndex = 0;
            txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            txtDescripcion.Valor = "";
            // 
            // pnlBotones
            // 
            pnlBotones.Controls.Add(btnSalir);
            pnlBotones.Controls.Add(btnGuardar);
            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Location = new Point(0, 158);
            pnlBotones.Name = "pnlBotones";
            pnlBotones.Size = new Size(500, 53);
            pnlBotones.TabIndex = 1;
            // 
            // btnSalir
            // 
            btnSalir.BackColor = Color.FromArgb(102, 102, 102);
            btnSalir.FlatAppearance.BorderSize = 0;
            btnSalir.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            btnSalir.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            btnSalir.FlatStyle = FlatStyle.Flat;
            btnSalir.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnSalir.ForeColor = Color.White;
            btnSalir.Location = new Point(254, 6);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new Size(90, 40);
            btnSalir.TabIndex = 1;
            btnSalir.Text = "&Salir";
            btnSalir.UseVisualStyleBackColor = false;
            btnSalir.Click += btnSalir_Click;
            // 
            // btnGuardar
            // 
            btnGuardar.BackColor = Color.FromArgb(102, 102, 102);
            btnGuardar.FlatAppearance.BorderSize = 0;
            btnGuardar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            btnGuardar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            btnGuardar.FlatStyle = FlatStyle.Flat;
            btnGuardar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnGuardar.ForeColor = Color.White;
            btnGuardar.Location = new Point(156, 6);
            btnGuardar.Name = "btnGuardar";
            btnGuardar.Size = new Size(90, 40);
            btnGuardar.TabIndex = 0;
            btnGuardar.Text = "&Guardar";
            btnGuardar.UseVisualStyleBackColor = false;
            btnGuardar.Click += btnGuardar_Click;
            // 
            // frmEditarOneToOne
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ClientSize = new Size(500, 211);
            Controls.Add(pnlContenido);
            Controls.Add(pnlBotones);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmEditarOneToOne";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Editar URL";
            Load += frmEditarOneToOne_Load;
            pnlContenido.ResumeLayout(false);
            pnlTransaccional.ResumeLayout(false);
            pnlTransaccional.PerformLayout();
            pnlBotones.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
