/*
 * Shows a dialog that creates a new predefined collection-day entry or edits an existing one,
 * depending on whether the constructor receives a null entity. The constructor stores the
 * instance, company number and entity, then builds the controls and fills the order, description
 * and reference fields. The days panel pnlAltaDias is initialised with the same instance and
 * company and loaded with the entity. On accept, the header is validated and written through
 * ServicioCobros, either created or updated. The days panel then saves its days against the
 * resulting id.
 */
using Comun.AppContext;
using Comun.Facturas.Pestañas;
using Controles.IxraLix;
using System;
using System.Windows.Forms;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Clase para dar de alta dias de cobro predefinidos
    /// </summary>
    public class frmAltaDiaCobro : MNAdjustableForm
    {
        private string instancia;
        private int numEmpresa;
        private Modelo.Entidades.diascobro diacobro;
        private Panel pnlTxt;
        private Panel pnlDescripcion;
        private pnlAltaDias pnlAltaDias;
        private Panel pnlReferencia;
        private Panel pnlDatos;
        private Panel pnlBotonera;
        private DaltaVia btnAceptar;
        private DaltaVia btnCancelar;
        private Panel pnlOrden;
        private MNTabControl mnTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabDias;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Controles.RichHtmlEditor txtNotas;
        private Controles.MNCampo txtRef;
        private Controles.MNCampo txtOrden;
        private Panel pnlContenido;
        private Controles.MNCampo txtDescripcion;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor del formulario, para insertar uno nuevo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        public frmAltaDiaCobro(string instancia, int numEmpresa) : this(instancia, numEmpresa, null) { }

        /// <summary>
        /// Constructor del formulario, para editar uno que ya existe
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="diacobro"></param>
        public frmAltaDiaCobro(string instancia, int numEmpresa, Modelo.Entidades.diascobro diacobro)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.diacobro = diacobro;
            // InitializeComponent must run before Inicializar and the field assignments below,
            // because until then every control field is still null.
            InitializeComponent();
            Inicializar();
            if (diacobro == null)
            {
                // A new entry proposes the next order after the highest one stored, so if the
                // highest order is 4, the field shows 5.
                txtOrden.CampoNumero.Text=(ServicioCobros.obtenerMaxOrdenCobro(instancia, numEmpresa) + 1).ToString();
            }
            else
            {
                txtOrden.CampoNumero.Text=diacobro.orden.ToString();
                txtDescripcion.CampoTexto.Text=diacobro.descripcion;
                txtRef.CampoTexto.Text=diacobro.referencia;
            }
            // Runs for both new and existing entries, so the panel receives null when the entry is
            // new.
            pnlAltaDias.CargarDatos(diacobro);
        }

        /// <summary>
        /// Carga las notas del día de cobro
        /// </summary>
        private void CargarNotas()
        {
            if (diacobro != null)
            {
                // Notes are loaded only in plain-text mode; the designer sets HabilitarHtml to
                // false, so with that setting the stored notes appear in the editor.
                if (!txtNotas.HabilitarHtml)
                    txtNotas.TextoPlano = diacobro.notas;

            }
        }
        /// <summary>
        /// Inicializa los elementos necesarios
        /// </summary>
        private void Inicializar()
        {
            pnlAltaDias.Inicializar(instancia, numEmpresa);

            CargarNotas();

            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new Control[] { btnAceptar, btnCancelar }, null, true, this, new Panel[] { pnlBotonera });
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Validation stops at the first failing check, shows its message and leaves the form
            // open with nothing saved.
            if (string.IsNullOrWhiteSpace(txtDescripcion.CampoTexto.Text))
            {
                MessageBox.Show("No se puede dejar la descripción en blanco");
            }
            else if (!pnlAltaDias.ExistenDias())
            {
                MessageBox.Show("No se pueden dejar los días en blanco");
            }
            else
            {
                // Whether the entry is new must be captured before the next line creates the
                // entity, because afterwards diacobro is no longer null.
                bool esNuevo = diacobro == null;
                if (esNuevo)
                    diacobro = new Modelo.Entidades.diascobro();
                // An empty or non-numeric order text makes Convert.ToInt32 throw here, before
                // anything is written.
                diacobro.orden = Convert.ToInt32(txtOrden.CampoNumero.Text);
                diacobro.referencia = txtRef.CampoTexto.Text;
                diacobro.descripcion = txtDescripcion.CampoTexto.Text;
                // Empty notes leave notas unset instead of storing an empty string, so on an
                // existing entry clearing the notes here keeps whatever notes were stored before.
                if (!string.IsNullOrEmpty(txtNotas.TextoPlano))
                    diacobro.notas = txtNotas.TextoPlano;

                if (esNuevo)
                {
                    // The id returned by the create call is stored on the entity so that
                    // GuardarDatos below saves the days under that new id.
                    diacobro.id = ServicioCobros.crearDiascobro(instancia, numEmpresa, diacobro);
                }
                else
                    ServicioCobros.actualizarDiascobro(instancia, numEmpresa, diacobro);

                // The days are saved only after the header exists, since they are keyed by its id.
                pnlAltaDias.GuardarDatos(diacobro.id);

                // DialogResult OK tells the caller that an entry was saved; closing through the
                // cancel button instead yields Cancel, because the designer sets that result on
                // btnCancelar.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmAltaDiaCobro_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Limpia los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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
            this.pnlTxt = new System.Windows.Forms.Panel();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.txtDescripcion = new Controles.MNCampo();
            this.pnlReferencia = new System.Windows.Forms.Panel();
            this.txtRef = new Controles.MNCampo();
            this.pnlOrden = new System.Windows.Forms.Panel();
            this.txtOrden = new Controles.MNCampo();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabDias = new DevExpress.XtraTab.XtraTabPage();
            this.pnlAltaDias = new Comun.Facturas.Pestañas.pnlAltaDias();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlTxt.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlReferencia.SuspendLayout();
            this.pnlOrden.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.tabDias.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTxt
            // 
            this.pnlTxt.BackColor = System.Drawing.Color.White;
            this.pnlTxt.Controls.Add(this.pnlDescripcion);
            this.pnlTxt.Controls.Add(this.pnlReferencia);
            this.pnlTxt.Controls.Add(this.pnlOrden);
            this.pnlTxt.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTxt.Location = new System.Drawing.Point(1, 1);
            this.pnlTxt.Name = "pnlTxt";
            this.pnlTxt.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnlTxt.Size = new System.Drawing.Size(411, 47);
            this.pnlTxt.TabIndex = 0;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.BackColor = System.Drawing.Color.White;
            this.pnlDescripcion.Controls.Add(this.txtDescripcion);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDescripcion.Location = new System.Drawing.Point(144, 5);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(267, 42);
            this.pnlDescripcion.TabIndex = 3;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.AutoHideBorder = false;
            this.txtDescripcion.BackColor = System.Drawing.Color.White;
            this.txtDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDescripcion.ColumnasQueOcupa = 0;
            this.txtDescripcion.Etiqueta = "Descripción";
            this.txtDescripcion.FilasQueOcupa = 0;
            this.txtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDescripcion.Location = new System.Drawing.Point(3, -1);
            this.txtDescripcion.MaxLength = 0;
            this.txtDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(245, 43);
            this.txtDescripcion.SoloLectura = false;
            this.txtDescripcion.TabIndex = 4;
            this.txtDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.textBox;
            this.txtDescripcion.Valor = "";
            // 
            // pnlReferencia
            // 
            this.pnlReferencia.BackColor = System.Drawing.Color.White;
            this.pnlReferencia.Controls.Add(this.txtRef);
            this.pnlReferencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlReferencia.Location = new System.Drawing.Point(72, 5);
            this.pnlReferencia.Name = "pnlReferencia";
            this.pnlReferencia.Size = new System.Drawing.Size(72, 42);
            this.pnlReferencia.TabIndex = 2;
            // 
            // txtRef
            // 
            this.txtRef.AutoHideBorder = false;
            this.txtRef.BackColor = System.Drawing.SystemColors.Window;
            this.txtRef.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtRef.ColumnasQueOcupa = 0;
            this.txtRef.Etiqueta = "Referencia";
            this.txtRef.FilasQueOcupa = 0;
            this.txtRef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtRef.Location = new System.Drawing.Point(0, -1);
            this.txtRef.MaxLength = 0;
            this.txtRef.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtRef.Name = "txtRef";
            this.txtRef.Size = new System.Drawing.Size(69, 43);
            this.txtRef.SoloLectura = false;
            this.txtRef.TabIndex = 3;
            this.txtRef.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.textBox;
            this.txtRef.Valor = "";
            // 
            // pnlOrden
            // 
            this.pnlOrden.BackColor = System.Drawing.Color.White;
            this.pnlOrden.Controls.Add(this.txtOrden);
            this.pnlOrden.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOrden.Location = new System.Drawing.Point(0, 5);
            this.pnlOrden.Name = "pnlOrden";
            this.pnlOrden.Size = new System.Drawing.Size(72, 42);
            this.pnlOrden.TabIndex = 1;
            // 
            // txtOrden
            // 
            this.txtOrden.AutoHideBorder = false;
            this.txtOrden.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrden.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtOrden.ColumnasQueOcupa = 0;
            this.txtOrden.Etiqueta = "Orden";
            this.txtOrden.FilasQueOcupa = 0;
            this.txtOrden.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtOrden.Location = new System.Drawing.Point(-1, 0);
            this.txtOrden.MaxLength = 0;
            this.txtOrden.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtOrden.Name = "txtOrden";
            this.txtOrden.Size = new System.Drawing.Size(68, 44);
            this.txtOrden.SoloLectura = false;
            this.txtOrden.TabIndex = 2;
            this.txtOrden.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.soloNumeros;
            this.txtOrden.Valor = null;
            // 
            // pnlDatos
            // 
            this.pnlDatos.Controls.Add(this.mnTabControl1);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(1, 48);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnlDatos.Size = new System.Drawing.Size(411, 264);
            this.pnlDatos.TabIndex = 1;
            // 
            // mnTabControl1
            // 
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnTabControl1.Location = new System.Drawing.Point(0, 5);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.tabDias;
            this.mnTabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl1.Size = new System.Drawing.Size(411, 259);
            this.mnTabControl1.TabIndex = 0;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDias,
            this.tabNotas});
            // 
            // tabDias
            // 
            this.tabDias.Controls.Add(this.pnlAltaDias);
            this.tabDias.Name = "tabDias";
            this.tabDias.Size = new System.Drawing.Size(411, 229);
            this.tabDias.Text = "Días";
            // 
            // pnlAltaDias
            // 
            this.pnlAltaDias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAltaDias.Location = new System.Drawing.Point(0, 0);
            this.pnlAltaDias.Name = "pnlAltaDias";
            this.pnlAltaDias.Size = new System.Drawing.Size(411, 229);
            this.pnlAltaDias.TabIndex = 0;
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.txtNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(411, 234);
            this.tabNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.BackColor = System.Drawing.Color.White;
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.Clasico;
            this.txtNotas.ForeColor = System.Drawing.Color.White;
            this.txtNotas.HabilitarHtml = false;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(0, 0);
            this.txtNotas.MostrarBarraHerramientas = false;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Size = new System.Drawing.Size(411, 234);
            this.txtNotas.TabIndex = 0;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "";
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.Color.White;
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(1, 312);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(411, 49);
            this.pnlBotonera.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(200, 5);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Location = new System.Drawing.Point(102, 5);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.pnlDatos);
            this.pnlContenido.Controls.Add(this.pnlTxt);
            this.pnlContenido.Controls.Add(this.pnlBotonera);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(3, 3);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(413, 362);
            this.pnlContenido.TabIndex = 4;
            // 
            // frmAltaDiaCobro
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(419, 368);
            this.Controls.Add(this.pnlContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaDiaCobro";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta Días Cobro Predefinidos";
            this.Load += new System.EventHandler(this.frmAltaDiaCobro_Load);
            this.pnlTxt.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlReferencia.ResumeLayout(false);
            this.pnlOrden.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.tabDias.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
