/*
 * Lets the user choose the folder, inside the configured attachments root, that stores one
 * record's attachments: a client when no year is given, a case when a year is given. The
 * constructor loads the saved folder record, or builds a new one with a default subfolder from the
 * attachments service, and shows the full path. Browsing stores the chosen path relative to the
 * root. Accepting validates, may unlink attachments from the previous folder and delete that
 * folder if it has no files, then creates or updates the record and closes with OK.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.PathMN;
using Modelo.Configuracion;
using Modelo.Entidades.Generic.UsuX;

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Adjuntos {
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Modal dialog; Cancel closes through the button's DialogResult, while Accept closes only
    /// after a successful save.
    /// </summary>
    public class frmEditarDirectorioFicha : Controles.IxraLix.LorreVik {
        private string instancia => AppContext.AppContext.instancia;
        private int numEmpresa => AppContext.AppContext.numEmpresa;
        private Documentacion.DocumentacionBase gestorDocu => AppContext.AppContext.GestorDocumentacion;

        private string rutaBase;
        /// <summary>
        /// Record number. Together with the optional year it identifies the record whose folder is
        /// being edited.
        /// </summary>
        private readonly int icod;
        private readonly int? iyear;
        /// <summary>
        /// Folder record being edited. Its directorio value is relative to rutaBase and is what
        /// gets saved.
        /// </summary>
        private DirectorioFicha directorio;

        private string rutaCompleta => Path.Combine(rutaBase, this.directorio.directorio);
        /// <summary>
        /// A null year means a client record; any year value means a case record.
        /// </summary>
        private DirectorioFicha.ETipoFicha tipo => (this.iyear == null ? DirectorioFicha.ETipoFicha.Cliente : DirectorioFicha.ETipoFicha.Caso);
        /// <summary>
        /// Relative folder as it was loaded. It stays null for a new record, so validation skips
        /// unlinking and deleting the old folder.
        /// </summary>
        private string rutaInicial;

        private Controles.IxraLix.MNPanel pnlDatos;
        private Controles.IxraLix.MNPanel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnExaminar;
        private Controles.MNCampo mnRutaCarpeta;
        private Controles.LabelMN lblAclaracion;
        private CheckBox chkRecursivo;
        private Controles.IxraLix.DaltaVia_WinForms btnIrA;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because CargarDatos writes to the checkbox and the
        /// path field.
        /// </summary>
        public frmEditarDirectorioFicha(int icod, int? iyear = null) {
            this.InitializeComponent();
            this.icod = icod;
            this.iyear = iyear;
            CargarDatos();
            OpcionesVisualizacion();
        }
        
        /// <summary>
        /// Does nothing on a blank path. Otherwise it deletes the folder, subfolders included, only
        /// when it exists and a recursive search finds no files.
        /// </summary>
        private void BorrarSiVacia(string rutaRelativa) {
            if(string.IsNullOrWhiteSpace(rutaRelativa)) return;

            string rutaEliminar = Path.Combine(rutaBase, rutaRelativa);
            if(gestorDocu.Existe(rutaEliminar, true, false) && gestorDocu.ObtenerFicherosDirectorio(rutaEliminar, "*.*", true).Count() == 0) {
                Directory.Delete(rutaEliminar, true);
            }
        }
        private void CargarDatos() {
            // Attachments root for this instance and company. Every relative folder resolves
            // against it.
            this.rutaBase = ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, ObtenerConfiguracion.TipoRutaDefecto(instancia));
            this.directorio = ServicioAdjuntos.buscarDirectorioficha(instancia, numEmpresa, tipo, icod, iyear);
            if(this.directorio == null) {
                this.directorio = new DirectorioFicha();
                this.directorio.codigo = this.icod;
                this.directorio.ano = this.iyear;
                this.directorio.TipoFicha = this.tipo;

                // New record: the service supplies a default subfolder. The case branch needs
                // iyear, which tipo guarantees is non-null there.
                if(tipo == DirectorioFicha.ETipoFicha.Cliente) this.directorio.directorio = ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, icod);
                else if(tipo == DirectorioFicha.ETipoFicha.Caso) this.directorio.directorio = ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, icod, this.iyear.Value);
            } else {
                this.rutaInicial = this.directorio.directorio;
                this.chkRecursivo.Checked = this.directorio.recursivo;
            } 

            this.mnRutaCarpeta.Text = this.rutaCompleta;
        }

        /// <summary>
        /// Validates, but also has side effects: once both checks pass it may unlink attachments
        /// and delete the old folder, before GuardarDatos saves anything.
        /// </summary>
        private bool ComprobarDatos(out string error) {
            if(string.IsNullOrWhiteSpace(this.directorio.directorio)) {
                error = "Por favor, selecciona una ruta";
                return false;
            }

            // With subfolder sync on, no other record may use a folder nested inside the chosen
            // one.
            if(this.chkRecursivo.Checked && ServicioAdjuntos.existeDirectorioFichaHijo(instancia, numEmpresa, this.directorio.directorio, tipo, icod, iyear)) {
                error = "Hay otra ficha que usa una ruta dentro de la seleccionada";
                return false;
            }

            // Only for a saved record whose folder changed. Attachments still in the old folder
            // are unlinked only if there are any and the user confirms.
            if(!string.IsNullOrWhiteSpace(this.rutaInicial) && this.rutaInicial != this.directorio.directorio) {
                int numAdjuntos = ServicioAdjuntos.numAdjuntosEnDirectorioFicha(instancia, numEmpresa, rutaInicial, this.tipo, this.icod, this.iyear);
                if(numAdjuntos > 0 && MessageBoxHelper.Confirm($"En la ruta anterior ({rutaInicial}) hay {numAdjuntos} adjuntos para esta ficha. ¿Deseas desvincularlos?")) {
                    ServicioAdjuntos.desvincularAdjuntosEnDirectorioFicha(instancia, numEmpresa, rutaInicial, this.tipo, this.icod, this.iyear);
                }
            }
            // The old folder is removed only if it holds no files, so attachments the user kept
            // linked keep it on disk.
            if(this.rutaInicial != this.directorio.directorio) BorrarSiVacia(rutaInicial);

            error = "";
            return true;
        }

        private void GuardarDatos() {
            string sError;
            if(!ComprobarDatos(out sError)) {
                MessageBoxHelper.ShowError(sError);
                return;
            }

            this.directorio.recursivo = this.chkRecursivo.Checked;
            // A positive id means the record is already stored; otherwise it is created.
            if(this.directorio.id > 0) ServicioAdjuntos.actualizarDirectorioficha(instancia, numEmpresa, this.directorio);
            else ServicioAdjuntos.crearDirectorioficha(instancia, numEmpresa, this.directorio);

            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void IrACarpeta() {
            // The folder is created first, so a new default subfolder can be opened even before
            // any file exists.
            if(!Directory.Exists(this.rutaCompleta)) Directory.CreateDirectory(this.rutaCompleta);
            System.Diagnostics.Process.Start(this.rutaCompleta);
        }

        private void OpcionesVisualizacion() {
            if (AppContext.AppContext.BotoneraArriba) {
                Control[] controlesAMover = pnlBotonera.Controls.Cast<Control>().ToArray();
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this, controlesAMover, null, true, null, pnlBotonera);
            }

		    // When recursive folders are disabled in the configuration, the checkbox is hidden and
		    // the form shrinks by its height.
		    if(!AppContext.AppContext.ContextoUsu.configuracion.bPermitirDirectorioFichaRecursivo) {
			    this.chkRecursivo.Visible = false;
			    this.Size = new Size(this.Size.Width, this.Size.Height - this.chkRecursivo.Height);
		    }
        }

        private void SeleccionarRuta() {
            string ruta = SeleccionarPath.SeleccionarCarpeta(this.rutaBase, ObtenerConfiguracion.ApiOneDrive);
            if(string.IsNullOrWhiteSpace(ruta)) return;
            
            // Rejects folders outside the root. The check is a plain prefix match on the path
            // text.
            if(!ruta.StartsWith(this.rutaBase)) {
                MessageBoxHelper.ShowError($"La ruta seleccionada debe estar dentro de la carpeta raíz{Environment.NewLine}{this.rutaBase}{Environment.NewLine}Selecciona una ruta dentro de esa ubicación");
                return;
            }

            // Example: root "D:\Adjuntos" and chosen "D:\Adjuntos\Clientes\0005" give
            // "\Clientes\0005".
            string rutaRelativa = ruta.Replace(this.rutaBase, string.Empty);
            // Two records may not share the same relative folder.
            if(ServicioAdjuntos.existeMismoDirectorioOtraFicha(instancia, numEmpresa, rutaRelativa, tipo, icod, iyear)) {
                MessageBoxHelper.ShowError("Ya existe una ficha con esa ruta.");
                return;
            }

            // The path field is rewritten only when the folder actually changes. Nothing is saved
            // until Accept.
            if(this.directorio.directorio != rutaRelativa) {
                this.directorio.directorio = rutaRelativa;
                this.mnRutaCarpeta.Text = this.rutaCompleta;
            }
        }
        #region Eventos
        private void btnAceptar_Click(object sender, EventArgs e) {
            GuardarDatos();
        }
        private void btnExaminar_Click(object sender, EventArgs e) {
            SeleccionarRuta();
        }

        private void btnIrA_Click(object sender, EventArgs e) {
            IrACarpeta();
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The path field is read-only, so the folder changes only through the
        /// Examinar button.
        /// </summary>
        private void InitializeComponent() {
            this.pnlDatos = new Controles.IxraLix.MNPanel();
            this.chkRecursivo = new CheckBox();
            this.lblAclaracion = new Controles.LabelMN();
            this.mnRutaCarpeta = new Controles.MNCampo();
            this.btnExaminar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonera = new Controles.IxraLix.MNPanel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrA = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDatos.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = Color.White;
            this.pnlDatos.Controls.Add(this.chkRecursivo);
            this.pnlDatos.Controls.Add(this.lblAclaracion);
            this.pnlDatos.Controls.Add(this.mnRutaCarpeta);
            this.pnlDatos.Controls.Add(this.btnExaminar);
            this.pnlDatos.Dock = DockStyle.Fill;
            this.pnlDatos.Location = new Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new Size(484, 91);
            this.pnlDatos.TabIndex = 0;
            // 
            // chkRecursivo
            // 
            this.chkRecursivo.AutoSize = true;
            this.chkRecursivo.Location = new Point(16, 66);
            this.chkRecursivo.Name = "chkRecursivo";
            this.chkRecursivo.Size = new Size(139, 17);
            this.chkRecursivo.TabIndex = 9;
            this.chkRecursivo.Text = "Sincronizar subcarpetas";
            this.chkRecursivo.UseVisualStyleBackColor = true;
            // 
            // lblAclaracion
            // 
            this.lblAclaracion.AutoSize = true;
            this.lblAclaracion.campoTipoFicherocli = null;
            this.lblAclaracion.LlaveEtiexcel = null;
            this.lblAclaracion.LlaveIni = null;
            this.lblAclaracion.Location = new Point(18, 9);
            this.lblAclaracion.Name = "lblAclaracion";
            this.lblAclaracion.SeccionIni = null;
            this.lblAclaracion.Size = new Size(279, 13);
            this.lblAclaracion.TabIndex = 8;
            this.lblAclaracion.TablaEtiexcel = null;
            this.lblAclaracion.Text = "Carpeta de Almacenamiento de los Adjuntos de esta ficha";
            // 
            // mnRutaCarpeta
            // 
            this.mnRutaCarpeta.AutoHideBorder = false;
            this.mnRutaCarpeta.BackColor = SystemColors.Window;
            this.mnRutaCarpeta.Color = Color.FromArgb(33, 33, 33);
            this.mnRutaCarpeta.ColumnasQueOcupa = 0;
            this.mnRutaCarpeta.Etiqueta = "";
            this.mnRutaCarpeta.FilasQueOcupa = 0;
            this.mnRutaCarpeta.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRutaCarpeta.Location = new Point(12, 15);
            this.mnRutaCarpeta.MaxLength = 0;
            this.mnRutaCarpeta.MinimumSize = new Size(0, 43);
            this.mnRutaCarpeta.Name = "mnRutaCarpeta";
            this.mnRutaCarpeta.Size = new Size(360, 46);
            this.mnRutaCarpeta.SoloLectura = true;
            this.mnRutaCarpeta.TabIndex = 7;
            this.mnRutaCarpeta.Tipo = default(Modelo.Configuracion.Visualizacion.TipoCampo);
            this.mnRutaCarpeta.Valor = "";
            // 
            // btnExaminar
            // 
            this.btnExaminar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnExaminar.FlatAppearance.BorderSize = 0;
            this.btnExaminar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnExaminar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnExaminar.FlatStyle = FlatStyle.Flat;
            this.btnExaminar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnExaminar.ForeColor = Color.White;
            this.btnExaminar.Location = new Point(380, 32);
            this.btnExaminar.Name = "btnExaminar";
            this.btnExaminar.Size = new Size(90, 27);
            this.btnExaminar.TabIndex = 5;
            this.btnExaminar.Text = "Examinar";
            this.btnExaminar.UseVisualStyleBackColor = false;
            this.btnExaminar.Click += new EventHandler(this.btnExaminar_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnIrA);
            this.pnlBotonera.Dock = DockStyle.Bottom;
            this.pnlBotonera.Location = new Point(0, 91);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new Size(484, 60);
            this.pnlBotonera.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(96, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(197, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnIrA
            // 
            this.btnIrA.BackColor = Color.FromArgb(102, 102, 102);
            this.btnIrA.FlatAppearance.BorderSize = 0;
            this.btnIrA.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnIrA.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnIrA.FlatStyle = FlatStyle.Flat;
            this.btnIrA.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnIrA.ForeColor = Color.White;
            this.btnIrA.Location = new Point(300, 10);
            this.btnIrA.Name = "btnIrA";
            this.btnIrA.Size = new Size(90, 40);
            this.btnIrA.TabIndex = 2;
            this.btnIrA.Text = "&Ir a Carpeta";
            this.btnIrA.UseVisualStyleBackColor = false;
            this.btnIrA.Click += new EventHandler(this.btnIrA_Click);
            // 
            // frmEditarDirectorioFicha
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(484, 151);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlBotonera);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarDirectorioFicha";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar carpeta";
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
