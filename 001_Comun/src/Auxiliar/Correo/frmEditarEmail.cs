/*
 * A modal dialog that creates or edits one e-mail address, either for a client or for another
 * owner kind chosen by tipo, with an optional state picked from a combo. The caller builds it with
 * the owner code and type, may call cargarDatos to load an existing record, and then shows it.
 * Saving checks the address and sends client records to ServicioClientes and all others to
 * ServicioDiremail. It then closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCorreo;
using Controles;
using MNStyle = Controles.IxraLix;

namespace Comun.Auxiliar.Correo
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarEmail : MNStyle.LorreVik
    {
        private string instancia;
        private int numEmpresa;
        private int icodcli;
        private int posicion;
        private ServicioDiremail.TipoCorreo tipo;
        private string txtIniTecleado;
        private diremailcli diremailcli = null;
        private diremail diremail = null;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnGuardar;
        private Panel panel1;
        private MNCampo mnEstado;
        private MNCampo mnDirCorreo;
        private bool esPrincipal = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A null initial text becomes "" so that the Shown handler can safely concatenate it.
        /// </summary>
        public frmEditarEmail(string instancia, int numEmpresa, int icodcli, ServicioDiremail.TipoCorreo tipo, string txtIniTecleado = "")
        {
            InitializeComponent();
            this.txtIniTecleado = txtIniTecleado == null ? "" : txtIniTecleado;
            this.ActiveControl = mnDirCorreo;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.icodcli = icodcli;
            this.tipo = tipo;
            // Providers have no state, so the combo is hidden and the address field widened to
            // fill the row. Other types get the combo filled with the values from the
            // "estadoemail"/"estado" lookup.
            if (tipo == ServicioDiremail.TipoCorreo.PROVEEDOR)
            {
                posicion = -1;
                mnEstado.Visible = false;
                mnDirCorreo.Size = new Size(570, 20);
            } else {
                List<string> resultadoEstados = ServicioComun.obtenerCombovalores(instancia, "estadoemail", "estado", "").Select(x => x.valor).ToList();
                mnEstado.CampoCombo.DataSource = resultadoEstados;
            }
        }

        /// <summary>
        /// Same as the first constructor, but it also records whether a newly created address
        /// should be flagged as principal.
        /// </summary>
        public frmEditarEmail(string instancia, int numEmpresa, int icodcli, ServicioDiremail.TipoCorreo tipo, string txtIniTecleado, bool principal = false):this(instancia, numEmpresa, icodcli, tipo, txtIniTecleado)
        {
            this.esPrincipal = principal;
        }

        /// <summary>
        /// Keeps the reference, so guardar modifies this same object and updates it instead of
        /// creating a new one. An empty state clears the combo selection.
        /// </summary>
        public void cargarDatos(diremailcli diremailcli)
        {
            this.diremailcli = diremailcli;
            mnDirCorreo.CampoTexto.Text = diremailcli.email;
            if (String.IsNullOrEmpty(diremailcli.estado))
                mnEstado.CampoCombo.SelectedIndex = -1;
            else
                mnEstado.Text = diremailcli.estado;
        }

        public void cargarDatos(diremail diremail)
        {
            this.diremail = diremail;
            mnDirCorreo.CampoTexto.Text = diremail.email;
            if (String.IsNullOrEmpty(diremail.estado))
                mnEstado.CampoCombo.SelectedIndex = -1;
            else
                mnEstado.Text = diremail.estado;
        }

        private void guardar()
        {
            if (!esEmailValido(mnDirCorreo.CampoTexto.Text))
            {
                bool resultado = MessageBoxHelper.Confirm("La dirección introducida no es una dirección de correo válida. ¿Deseas agregarla de todas formas?");
                if (!resultado)
                    return;
            }

            if (tipo == ServicioDiremail.TipoCorreo.CLIENTE)
            {
                bool nuevo = false;
                // nuevo is true only when no record came through cargarDatos. Only then are the
                // owner code and principal flag set, so existing records keep their own flag.
                if (diremailcli == null)
                {
                    nuevo = true;
                    diremailcli = new diremailcli();
                    diremailcli.icodcli = icodcli;
                    diremailcli.principal = Convert.ToInt16((esPrincipal) ? 1 : 0);
                }
                diremailcli.email = mnDirCorreo.CampoTexto.Text;
                diremailcli.estado = mnEstado.Text;
                if (!nuevo)
                    ServicioClientes.actualizarDireccionCorreo(instancia, numEmpresa, diremailcli);
                else
                    ServicioClientes.crearDireccionCorreo(instancia, numEmpresa, diremailcli);
            }
            else
            {

                if (diremail == null)
                {
                    diremail = new diremail();
                    diremail.codigo = icodcli;
                    diremail.principal = Convert.ToInt16((esPrincipal) ? 1 : 0);
                }
                // The origin is always overwritten with the numeric value of tipo, even on loaded
                // records.
                diremail.origen = (int)tipo;
                diremail.email = mnDirCorreo.CampoTexto.Text;
                diremail.estado = mnEstado.Text;

                // For non-client records, create versus update is decided by looking up the
                // current id, not by whether cargarDatos was called.
                diremail result = ServicioDiremail.BuscarDiremail(instancia, numEmpresa, diremail.id);
                if (result != null)
                    ServicioDiremail.ActualizarDiremail(instancia, numEmpresa, diremail);
                else
                    ServicioDiremail.CrearDiremail(instancia, numEmpresa, diremail);

            }

            // Only reached after a successful save or a confirmed invalid address. Cancelling
            // leaves the result as Cancel through the button's DialogResult.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public bool esEmailValido(string email)
        {
            try
            {
                System.Net.Mail.MailAddress addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            this.guardar();
        }

        private void frmEditarEmail_Load(object sender, EventArgs e)
        {
            // When buttons go on top, both buttons and the bottom panel are handed to
            // CrearBotoneraSuperior.
            if(AppContext.AppContext.BotoneraArriba)
            {
                MNStyle.AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnGuardar, btnCancelar }, null, false, null, new Panel[]{this.pnlInferior});
                this.BackColor = Color.White;
            }
        }

        private void frmEditarEmail_Shown(object sender, EventArgs e)
        {
            // This runs after cargarDatos has filled the field, so the pre-typed text is placed in
            // front of any loaded address. The caret then moves to the end.
            mnDirCorreo.CampoTexto.Text = txtIniTecleado + mnDirCorreo.CampoTexto.Text;
            mnDirCorreo.CampoTexto.SelectionStart = mnDirCorreo.CampoTexto.Text.Length;

            // Binding the DataSource in the constructor selects the first item, so new records are
            // reset to show no state.
            if (diremailcli == null && diremail == null)
            {
                mnEstado.CampoCombo.SelectedIndex = -1;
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
        /// AcceptButton makes Enter run guardar, and CancelButton makes Escape close with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInferior = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnGuardar = new DaltaVia_WinForms();
            this.panel1 = new Panel();
            this.mnEstado = new MNCampo();
            this.mnDirCorreo = new MNCampo();
            this.pnlInferior.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Controls.Add(this.btnGuardar);
            this.pnlInferior.Dock = DockStyle.Bottom;
            this.pnlInferior.Location = new Point(10, 90);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Padding = new Padding(1);
            this.pnlInferior.Size = new Size(581, 55);
            this.pnlInferior.TabIndex = 7;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(292, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = AnchorStyles.Bottom;
            this.btnGuardar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnGuardar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnGuardar.FlatStyle = FlatStyle.Flat;
            this.btnGuardar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = Color.White;
            this.btnGuardar.Location = new Point(196, 8);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(90, 40);
            this.btnGuardar.TabIndex = 3;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.Controls.Add(this.mnEstado);
            this.panel1.Controls.Add(this.mnDirCorreo);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(10);
            this.panel1.Size = new Size(581, 80);
            this.panel1.TabIndex = 0;
            // 
            // mnEstado
            // 
            this.mnEstado.AutoHideBorder = false;
            this.mnEstado.BackColor = SystemColors.Window;
            this.mnEstado.Color = Color.FromArgb(33, 33, 33);
            this.mnEstado.ColumnasQueOcupa = 0;
            this.mnEstado.Etiqueta = "Estado";
            this.mnEstado.FilasQueOcupa = 0;
            this.mnEstado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstado.Location = new Point(325, 20);
            this.mnEstado.MaxLength = 0;
            this.mnEstado.MinimumSize = new Size(0, 43);
            this.mnEstado.Name = "mnEstado";
            this.mnEstado.Size = new Size(243, 46);
            this.mnEstado.SoloLectura = false;
            this.mnEstado.TabIndex = 5;
            this.mnEstado.Tipo = TipoCampo.Combo;
            this.mnEstado.Valor = "";
            // 
            // mnDirCorreo
            // 
            this.mnDirCorreo.AutoHideBorder = false;
            this.mnDirCorreo.BackColor = SystemColors.Window;
            this.mnDirCorreo.Color = Color.FromArgb(33, 33, 33);
            this.mnDirCorreo.ColumnasQueOcupa = 0;
            this.mnDirCorreo.Etiqueta = "Dirección de Correo";
            this.mnDirCorreo.FilasQueOcupa = 0;
            this.mnDirCorreo.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mnDirCorreo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDirCorreo.Location = new Point(3, 20);
            this.mnDirCorreo.MaxLength = 0;
            this.mnDirCorreo.MinimumSize = new Size(0, 43);
            this.mnDirCorreo.Name = "mnDirCorreo";
            this.mnDirCorreo.Size = new Size(316, 50);
            this.mnDirCorreo.SoloLectura = false;
            this.mnDirCorreo.TabIndex = 4;
            this.mnDirCorreo.Tipo = TipoCampo.Texto;
            this.mnDirCorreo.Valor = "";
            // 
            // frmEditarEmail
            // 
            this.AcceptButton = this.btnGuardar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(601, 145);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlInferior);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarEmail";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dirección Correo Electrónico";
            this.Load += new EventHandler(this.frmEditarEmail_Load);
            this.Shown += new EventHandler(this.frmEditarEmail_Shown);
            this.pnlInferior.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
