/*
 * Creates or edits one accounting-book record for a client, scoped by the instance and company
 * number given to the constructor. The constructor stores the keys and calls CargarDatos, which
 * fills the book-type combo, builds a default record and, when a line is given, replaces it with
 * the stored one found by client, date and line, then copies its fields into the four inputs.
 * Guardar, reached from the save button or the form's OnAceptar event, validates, writes the
 * inputs back into that same record and calls crearLibro or actualizarLibro. Elemento exposes the
 * record after a save.
 */
using Modelo.Entidades;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Clientes.Pestañas.DatosSociales.LibrosCont
{
    using static Modelo.Factorias.Servicios;
    public partial class frmModificarLibrosCont : LorreVik
    {
        string _instancia;
        int _numEmpresa;
        int _icodcli;
        int? _linea;
        DateTime _fechaAnterior;
        DateTime _fecha;
        socielib _elemento;
        /// <summary>
        /// Holds the record being edited; after a save it carries the values just written,
        /// including any changed date.
        /// </summary>
        public socielib Elemento
        {
            get { return _elemento; }
            private set { if (_elemento != value) _elemento = value; }
        }
        bool _contrario;
        bool _esAlta;
        private Panel pnlDatosGenerales;
         Panel panelBotonera;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnGuardar;
        private Controles.MNCampo mnFecha;
        private Controles.MNCampo mnDesc;
        private Controles.MNCampo mnTipo;
        private Controles.MNCampo mnAño;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// fecha and linea together identify an existing book; contrario defaults to false and is
        /// forwarded unchanged to every lookup and save.
        /// </summary>
        public frmModificarLibrosCont(string instancia, int numEmpresa, int icodcli, int? linea, DateTime? fecha, bool contrario = false)
        {
            InitializeComponent();

            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _icodcli = icodcli;
            _linea = linea;

            _contrario = contrario;
            // A null date defaults to today. In edit mode it must be the stored date, since
            // buscarLibro looks the record up by it.
            _fecha = fecha.HasValue ? fecha.Value : DateTime.Today.Date;
            // No line means a new book.
            _esAlta = !_linea.HasValue;
            CargarDatos();
        }

        private void CargarDatos()
        {
            // The combo is filled and set to its first item before the fields are loaded, so a
            // stored book type then overrides that default.
            RellenarCombos();
            // Remember the date the record was loaded under. The date is editable and, together
            // with the line, locates the record, so actualizarLibro needs the old value to find
            // it.
            _fechaAnterior = _fecha;

            _elemento = new global::Modelo.Entidades.socielib();
            _elemento.icodcli = _icodcli;
            _elemento.fecha = _fecha;

            if (!_esAlta) {
                this.Text = "Modificar libro de contabilidad";
                // This replaces the default object entirely, so the icodcli and fecha set just
                // above matter only for a new book.
                _elemento = global::Modelo.Factorias.Servicios.ServicioDatosSociales.buscarLibro(_instancia, _numEmpresa, _icodcli, _fecha, _linea.Value, _contrario);
            }

            mnFecha.Valor = _elemento.fecha;
            mnAño.Valor = _elemento.año;
            mnTipo.Valor = _elemento.tipolibro;
            mnDesc.Valor = _elemento.libro;


        }


        private void RellenarCombos()
        {
            
            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, mnTipo, "datosSociales", "tipoLibroCont", null, Comun.Auxiliar.TipoComboEditable.ComboValores, null);

            if (mnTipo.CampoCombo.Items.Count > 0)
                mnTipo.CampoCombo.SelectedIndex = 0;

               
          

        }


        private void Guardar()
        {
            // Only null or empty text is rejected, so a description made of spaces passes.
            if(mnDesc.Valor ==null || (mnDesc.Valor!=null && string.IsNullOrEmpty(mnDesc.Valor.ToString())))
            {
                MessageBox.Show("No se puede dejar la descripción en blanco", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (mnFecha.Valor == null || (mnFecha.Valor != null && string.IsNullOrEmpty(mnFecha.Valor.ToString())))
            {
                MessageBox.Show("No se puede dejar la fecha en blanco", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The casts expect a DateTime, an int or null, and strings; any other type throws here
            // after validation has passed, which leaves the dialog open.
            _elemento.fecha = (DateTime)mnFecha.Valor;
            // The year may be left blank; only description and date are required.
            _elemento.año = (int?)mnAño.Valor;
            _elemento.tipolibro = (string)mnTipo.Valor;
            _elemento.libro = (string)mnDesc.Valor;
            

            // An update receives the old date separately from the record, which by now already
            // holds the new one.
            if (_esAlta)
                ServicioDatosSociales.crearLibro(_instancia,_numEmpresa, _elemento, _contrario);

            else
                ServicioDatosSociales.actualizarLibro(_instancia,_numEmpresa, _fechaAnterior, _elemento, _contrario);

            // Reached only if the save call returns. An exception leaves the dialog open without
            // OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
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
        /// Both the save button's Click and the form's OnAceptar event go to btnGuardar_Click;
        /// Cancel closes with DialogResult.Cancel through CancelButton without saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.mnDesc = new Controles.MNCampo();
            this.mnTipo = new Controles.MNCampo();
            this.mnAño = new Controles.MNCampo();
            this.mnFecha = new Controles.MNCampo();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDatosGenerales.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.mnDesc);
            this.pnlDatosGenerales.Controls.Add(this.mnTipo);
            this.pnlDatosGenerales.Controls.Add(this.mnAño);
            this.pnlDatosGenerales.Controls.Add(this.mnFecha);
            this.pnlDatosGenerales.Location = new System.Drawing.Point(12, 12);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(560, 123);
            this.pnlDatosGenerales.TabIndex = 0;
            // 
            // mnDesc
            // 
            this.mnDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDesc.BackColor = System.Drawing.SystemColors.Window;
            this.mnDesc.CampoAdjunto = null;
            this.mnDesc.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDesc.ColumnasQueOcupa = 0;
            this.mnDesc.Etiqueta = "Descripción";
            this.mnDesc.EtiquetaNegrita = false;
            this.mnDesc.FilasQueOcupa = 0;
            this.mnDesc.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDesc.Location = new System.Drawing.Point(17, 64);
            this.mnDesc.MaxLength = 70;
            this.mnDesc.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDesc.Name = "mnDesc";
            this.mnDesc.Size = new System.Drawing.Size(522, 46);
            this.mnDesc.SoloLectura = false;
            this.mnDesc.TabIndex = 3;
            this.mnDesc.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDesc.Valor = "";
            // 
            // mnTipo
            // 
            this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipo.CampoAdjunto = null;
            this.mnTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "Tipo de libro";
            this.mnTipo.EtiquetaNegrita = false;
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new System.Drawing.Point(193, 12);
            this.mnTipo.MaxLength = 0;
            this.mnTipo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Size = new System.Drawing.Size(170, 46);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 1;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboValores;
            this.mnTipo.Valor = "";
            // 
            // mnAño
            // 
            this.mnAño.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnAño.BackColor = System.Drawing.SystemColors.Window;
            this.mnAño.CampoAdjunto = null;
            this.mnAño.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAño.ColumnasQueOcupa = 0;
            this.mnAño.Etiqueta = "Año";
            this.mnAño.EtiquetaNegrita = false;
            this.mnAño.FilasQueOcupa = 0;
            this.mnAño.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAño.Location = new System.Drawing.Point(369, 12);
            this.mnAño.MaxLength = 4;
            this.mnAño.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAño.Name = "mnAño";
            this.mnAño.Size = new System.Drawing.Size(170, 46);
            this.mnAño.SoloLectura = false;
            this.mnAño.TabIndex = 2;
            this.mnAño.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoNumericoANO;
            this.mnAño.Valor = null;
            // 
            // mnFecha
            // 
            this.mnFecha.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha.CampoAdjunto = null;
            this.mnFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFecha.ColumnasQueOcupa = 0;
            this.mnFecha.Etiqueta = "Fecha";
            this.mnFecha.EtiquetaNegrita = false;
            this.mnFecha.FilasQueOcupa = 0;
            this.mnFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha.Location = new System.Drawing.Point(17, 12);
            this.mnFecha.MaxLength = 0;
            this.mnFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha.Name = "mnFecha";
            this.mnFecha.Size = new System.Drawing.Size(170, 46);
            this.mnFecha.SoloLectura = false;
            this.mnFecha.TabIndex = 0;
            this.mnFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFecha.Valor = null;
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnGuardar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Location = new System.Drawing.Point(0, 141);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(584, 60);
            this.panelBotonera.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(295, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(199, 10);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmModificarLibrosCont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(584, 201);
            this.Controls.Add(this.pnlDatosGenerales);
            this.Controls.Add(this.panelBotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 240);
            this.Name = "frmModificarLibrosCont";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta libro contabilidad";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.panelBotonera.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
