/*
 * Loads one representative record into two shared panels and writes the panels back on save: the
 * upper panel holds personal data and the lower one holds the appointment. The constructor picks
 * new or edit mode from whether a line was given, creates the record first in new mode, then
 * CargarDatos fills both panels from Elemento. Guardar reads both panels back into the same
 * Elemento and updates it in storage. _esAlta links these steps: it decides whether cancelling or
 * closing deletes the record, and saving clears it.
 */
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales.Apoderados {
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Edits one legal representative. In new mode a record is written to storage as soon as the
    /// dialog opens, so it has a line from the start, and Cancel removes it again.
    /// </summary>
    public class frmModificarApoderados : LorreVik {
        /// <summary>
        /// Each of the three properties below reads through this context on every access, so it
        /// returns whatever the context holds at the time of the call.
        /// </summary>
        private ContextoUsu contexto;
        private string _instancia { get { return contexto.instancia; } }
        private int _numEmpresa { get { return contexto.numEmpresa; } }
        private config _configuracion { get { return contexto.configuracion; } }

        private int _icodcli;
        /// <summary>
        /// Null in new mode until CrearMiembros replaces it with Elemento.linea. The delete in
        /// btnCancelar_Click casts it to int.
        /// </summary>
        private int? _linea;
        /// <summary>
        /// Set once, by CrearMiembros in new mode or by the lookup in CargarDatos in edit mode,
        /// then changed in place by Guardar. Other code can read it after the dialog closes.
        /// </summary>
        public socieapo Elemento { get; private set; }
        /// <summary>
        /// Passed unchanged to every service call in this form, so lookup, create, update and
        /// delete all address the same set of records.
        /// </summary>
        private bool _contrario;
        /// <summary>
        /// True only while a record created at open has not yet been saved. Guardar and
        /// btnCancelar_Click both clear it, so a record is never deleted after it has been saved,
        /// nor deleted a second time.
        /// </summary>
        private bool _esAlta;

        private Panel pnlDatosGenerales;
        private Panel panelBotonera;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnGuardar;
        private Panel pnlInferior;
        private pnlDatosSocialesComun pnlDatosGeneralesSocComun;
        private pnlDatosSocialesComunInferior pnlDatosSocialesComunInferior1;
        private IContainer components = null;


        public frmModificarApoderados(ContextoUsu contexto, int icodcli, int? linea, bool contrario = false) {
            InitializeComponent();

            this.contexto = contexto;

            this._icodcli = icodcli;
            this._linea = linea;
            this._contrario = contrario;
            // Decided before CrearMiembros runs, because that call fills _linea and would make a
            // new record look like an edit.
            this._esAlta = !this._linea.HasValue;

            // Must precede CargarDatos, which fetches by _linea.Value only while Elemento is still
            // null. In new mode Elemento is already set, so the title stays "Alta apoderado".
            if (this._esAlta)
                CrearMiembros();

            CargarDatos();

            // Closing by any route, including the title bar, also runs the cancel logic. After
            // Guardar or a Cancel click, _esAlta is already false, so this second pass deletes
            // nothing.
            this.FormClosed += (s, e) => btnCancelar_Click(s, e);
        }

        private void CargarDatos() {

            if (Elemento == null) {
                this.Text = "Modificar apoderado";

                // This branch is reached only in edit mode, where the caller supplied the line, so
                // .Value has a value to return.
                this.Elemento = ServicioDatosSociales.buscarApoderado(this._instancia, this._numEmpresa, this._icodcli, this._linea.Value, this._contrario);
            }

            DatosSocialesComunes datos = new DatosSocialesComunes();
            DatosSocialesComunesInferior datosInferior = new DatosSocialesComunesInferior();

            datos.nombre = Elemento.apoderado;
            datos.nif = Elemento.snif;
            datos.direccion = Elemento.direccion;
            datos.numSS = Elemento.numSS;
            datos.fechaNac = Elemento.fechaNac;
            datos.estadoCiv = Elemento.estadoCivil;
            datos.codpostal = Elemento.codpostal;
            datos.poblacion = Elemento.poblacion;
            datos.provincia = Elemento.provincia;
            datos.pais = Elemento.pais;
            datos.nacionalidad = Elemento.nacionalidad;

            datosInferior.cargo = Elemento.cargo;
            datosInferior.notario = Elemento.notaria;
            datosInferior.fechaNombra = Elemento.fechanombramiento;
            datosInferior.duracion = Elemento.duracion;
            // The expiry shown is always recomputed as the appointment date plus duracion whole
            // years; the stored fechaVence is not read here. Example: 15/03/2020 with "5" gives
            // 15/03/2025, and 29/02/2020 with "1" gives 28/02/2021. With no appointment date there
            // is no expiry. A duracion that is empty or not an integer leaves the appointment date
            // itself. A result outside the DateTime range throws.
            DateTime? fecha = datosInferior.fechaNombra;
            if (fecha.HasValue) {
                int duracion;
                bool success = int.TryParse(datosInferior.duracion, out duracion);
                if (success) fecha = fecha?.AddYears(duracion);
            }
            datosInferior.fechaCese = Elemento.fechaCese;
            datosInferior.fechaVence = fecha;
            datosInferior.fechaPoder = Elemento.fechaPoder;
            datosInferior.notas = Elemento.notas;
            datosInferior.comboAuxiliar = Elemento.naturalezaPoder;
            datosInferior.inscripcion = Elemento.inscripcion;

            // The upper panel receives only the instance and company, while the lower panel
            // receives the whole context.
            this.pnlDatosGeneralesSocComun.Inicializar(this._instancia, this._numEmpresa, datos);
            this.pnlDatosSocialesComunInferior1.Inicializar(this.contexto, datosInferior);
        }

        private void CrearMiembros() {

            // Only icodcli is set. The create call fills the line, which is then read back into
            // _linea.
            this.Elemento = new Modelo.Entidades.socieapo();
            this.Elemento.icodcli = this._icodcli;

            ServicioDatosSociales.crearApoderado(this._instancia, this._numEmpresa, this.Elemento, this._contrario);

            this._linea = Elemento.linea;
        }

        /// <summary>
        /// Only ever updates, since a new record already exists from CrearMiembros. fechaVence is
        /// saved as the lower panel returns it, which may differ from the computed value.
        /// </summary>
        private void Guardar() {

            // Every field assigned below is replaced by the panel's current value, so whatever the
            // panels return is what gets stored.
            DatosSocialesComunes datos = pnlDatosGeneralesSocComun.GuardarDatos();
            DatosSocialesComunesInferior datosInferior = pnlDatosSocialesComunInferior1.GuardarDatos();
            
            Elemento.apoderado = datos.nombre;
            Elemento.snif = datos.nif;
            Elemento.direccion = datos.direccion;
            Elemento.numSS = datos.numSS;
            Elemento.fechaNac = datos.fechaNac;
            Elemento.codpostal = datos.codpostal;
            Elemento.provincia = datos.provincia;
            Elemento.poblacion = datos.poblacion;
            Elemento.pais = datos.pais;
            Elemento.estadoCivil = datos.estadoCiv;
            Elemento.nacionalidad = datos.nacionalidad;

            Elemento.cargo = datosInferior.cargo;
            Elemento.notaria = datosInferior.notario;
            Elemento.fechanombramiento = datosInferior.fechaNombra;
            Elemento.duracion = datosInferior.duracion;
            Elemento.fechaPoder = datosInferior.fechaPoder;
            Elemento.fechaCese = datosInferior.fechaCese;
            Elemento.fechaVence = datosInferior.fechaVence;
            Elemento.inscripcion = datosInferior.inscripcion;
            Elemento.naturalezaPoder = datosInferior.comboAuxiliar;
            Elemento.notas = datosInferior.notas;

            ServicioDatosSociales.actualizarApoderado(this._instancia, this._numEmpresa, this.Elemento, this._contrario);
            // From here on, closing the form no longer deletes the record, because the FormClosed
            // handler checks this flag.
            this._esAlta = false;
        }

        /// <summary>
        /// Wired both to this button and to OnAceptar. The button's DialogResult of OK closes the
        /// dialog after saving.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e) {
            Guardar();
        }

        /// <summary>
        /// Also runs on Escape, because this button is the form's CancelButton. The placeholder
        /// record is deleted only in new mode; in edit mode the changes are simply not saved.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e) {
            if (this._esAlta) {
                // The flag is cleared before the delete so that the FormClosed handler, which also
                // runs after a Cancel click, does not delete the same line again.
                this._esAlta = false;
                ServicioDatosSociales.borrarApoderado(this._instancia, this._numEmpresa, this._icodcli, (int)this._linea, this._contrario);
            }
        }

        /// <summary>
        /// components is never assigned in this form, so only the base disposal does any work here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the upper panel, the lower panel and the button bar. The title starts as the
        /// new-mode text, which CargarDatos replaces in edit mode. Guardar carries DialogResult OK
        /// and Cancelar carries Cancel, Cancelar is the CancelButton, and OnAceptar is routed to
        /// the save handler.
        /// </summary>
        private void InitializeComponent() {
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlDatosSocialesComunInferior1 = new pnlDatosSocialesComunInferior();
            this.pnlDatosGeneralesSocComun = new pnlDatosSocialesComun();
            this.pnlDatosGenerales.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.pnlDatosGeneralesSocComun);
            this.pnlDatosGenerales.Location = new System.Drawing.Point(12, 12);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(760, 243);
            this.pnlDatosGenerales.TabIndex = 0;
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnGuardar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Location = new System.Drawing.Point(0, 586);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(784, 60);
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
            this.btnCancelar.Location = new System.Drawing.Point(395, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(299, 10);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInferior.BackColor = System.Drawing.Color.White;
            this.pnlInferior.Controls.Add(this.pnlDatosSocialesComunInferior1);
            this.pnlInferior.Location = new System.Drawing.Point(12, 261);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(760, 319);
            this.pnlInferior.TabIndex = 1;
            // 
            // pnlDatosSocialesComunInferior1
            // 
            this.pnlDatosSocialesComunInferior1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosSocialesComunInferior1.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosSocialesComunInferior1.Name = "pnlDatosSocialesComunInferior1";
            this.pnlDatosSocialesComunInferior1.Size = new System.Drawing.Size(760, 319);
            this.pnlDatosSocialesComunInferior1.TabIndex = 0;
            this.pnlDatosSocialesComunInferior1.Vista = pnlDatosSocialesComunInferior.ModoVista.apoderado;
            // 
            // pnlDatosGeneralesSocComun
            // 
            this.pnlDatosGeneralesSocComun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGeneralesSocComun.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGeneralesSocComun.Name = "pnlDatosGeneralesSocComun";
            this.pnlDatosGeneralesSocComun.Size = new System.Drawing.Size(760, 243);
            this.pnlDatosGeneralesSocComun.TabIndex = 0;
            // 
            // frmModificarApoderados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(784, 646);
            this.Controls.Add(this.pnlInferior);
            this.Controls.Add(this.pnlDatosGenerales);
            this.Controls.Add(this.panelBotonera);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 685);
            this.Name = "frmModificarApoderados";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta apoderado";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.panelBotonera.ResumeLayout(false);
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
