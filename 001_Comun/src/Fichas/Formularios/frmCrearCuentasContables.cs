/*
 * Collects an accounting year, a three-digit account prefix and a numbering mode, then creates an
 * accounting account for each client id it was given. On load it fills the year combo and sets a
 * default prefix from the client type. Editing the prefix or choosing counter mode calls
 * BuscarContador, which compares the prefix with the configured account strings to prefill the
 * counter and to record which configuration field supplied it. Aceptar checks the year, the prefix
 * length and, in counter mode, the digit total. EjectutarProcesoActualizacion then calls the
 * client service once per id inside a ProgressForm, reports how many succeeded and invokes the
 * callback.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

#endregion

namespace Comun.Fichas.Formularios
{
    using static Modelo.Factorias.Servicios;
    public class frmCrearCuentasContables : LorreVik
    {
        #region constructor

        /// <summary>
        /// Only stores its arguments; the combo and the account fields are filled later, in the
        /// Load handler, because both read the stored context.
        /// </summary>
        public frmCrearCuentasContables(ContextoUsu contexto, List<int> icodclis, tipoCliente tipoCliente, Action callback)
        {
            InitializeComponent();
            _contexto = contexto;
            _icodclis = icodclis;
            _tipoCliente = tipoCliente;
            _callback = callback;
        }

        #endregion

        #region propiedades

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region campos

        ContextoUsu _contexto;
        /// <summary>
        /// Ids are processed in list order, which matters in counter mode because each creation
        /// advances the counter that the next one starts from.
        /// </summary>
        List<int> _icodclis;
        tipoCliente _tipoCliente;
        /// <summary>
        /// Invoked only after the progress dialog ends without Abort, so callers can refresh their
        /// data.
        /// </summary>
        private Action _callback;

        private MNPanel pnlContenido;
        private LabelMN lblTitulo1;
        private LabelMN lblTitulo2;

        #endregion

        #region eventos

        #endregion

        #region metodos
        #endregion

        #region campos+
        private MNCampo txtCuenta;
        #endregion

        #region campos+

        private MNCampo cboEjercicio;
        private Panel panel1;
        private MNCampo txtContador;
        private LabelMN lblCuenta;
        private RadioButton rdContador;
        private RadioButton rdNumFicha;
        private Panel pnlContador;
        #endregion

        #region metodos
        #endregion

        #region campos+
        private IContainer components = null;
        /// <summary>
        /// Holds the name of the configuration field whose value seeded the counter, as set by
        /// BuscarContador; it is empty when the prefix matched none, and it is passed unchanged to
        /// the service call.
        /// </summary>
        private String campo_configcontador = "";
        private MNPanel pnlBotones;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        #endregion
        #region metodos
        /// <summary>
        /// Layout starts with rdNumFicha checked and pnlContador hidden, so numbering by record
        /// number is the default mode.
        /// </summary>
        private void InitializeComponent()
        {
            pnlContenido = new Controles.IxraLix.MNPanel();
            cboEjercicio = new Controles.MNCampo();
            txtCuenta = new Controles.MNCampo();
            lblTitulo2 = new Controles.LabelMN();
            lblTitulo1 = new Controles.LabelMN();
            panel1 = new System.Windows.Forms.Panel();
            pnlContador = new System.Windows.Forms.Panel();
            txtContador = new Controles.MNCampo();
            lblCuenta = new Controles.LabelMN();
            rdContador = new System.Windows.Forms.RadioButton();
            rdNumFicha = new System.Windows.Forms.RadioButton();
            pnlBotones = new Controles.IxraLix.MNPanel();
            btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            pnlContenido.SuspendLayout();
            panel1.SuspendLayout();
            pnlContador.SuspendLayout();
            pnlBotones.SuspendLayout();
            SuspendLayout();
            //
            // pnlContenido
            //
            pnlContenido.Controls.Add(cboEjercicio);
            pnlContenido.Controls.Add(txtCuenta);
            pnlContenido.Controls.Add(lblTitulo2);
            pnlContenido.Controls.Add(lblTitulo1);
            pnlContenido.Controls.Add(panel1);
            pnlContenido.Dock = DockStyle.Fill;
            pnlContenido.Location = new System.Drawing.Point(10, 10);
            pnlContenido.Name = "pnlContenido";
            pnlContenido.Size = new System.Drawing.Size(419, 206);
            pnlContenido.TabIndex = 0;
            //
            // cboEjercicio
            //
            cboEjercicio.AutoHideBorder = false;
            cboEjercicio.BackColor = System.Drawing.SystemColors.Window;
            cboEjercicio.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            cboEjercicio.ColumnasQueOcupa = 1;
            cboEjercicio.Etiqueta = "Selecciona Ejercicio";
            cboEjercicio.FilasQueOcupa = 0;
            cboEjercicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            cboEjercicio.Location = new System.Drawing.Point(3, 47);
            cboEjercicio.MaxLength = 30;
            cboEjercicio.MinimumSize = new System.Drawing.Size(0, 45);
            cboEjercicio.Name = "cboEjercicio";
            cboEjercicio.Size = new System.Drawing.Size(201, 46);
            cboEjercicio.SoloLectura = false;
            cboEjercicio.TabIndex = 26;
            cboEjercicio.Tipo = TipoCampo.Combo;
            cboEjercicio.Valor = "";
            //
            // txtCuenta
            //
            txtCuenta.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txtCuenta.AutoHideBorder = false;
            txtCuenta.BackColor = System.Drawing.SystemColors.Window;
            txtCuenta.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            txtCuenta.ColumnasQueOcupa = 1;
            txtCuenta.Etiqueta = "Establece los 3 primeros dígitos";
            txtCuenta.FilasQueOcupa = 0;
            txtCuenta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            txtCuenta.Location = new System.Drawing.Point(213, 47);
            txtCuenta.MaxLength = 3;
            txtCuenta.MinimumSize = new System.Drawing.Size(0, 45);
            txtCuenta.Name = "txtCuenta";
            txtCuenta.Size = new System.Drawing.Size(201, 46);
            txtCuenta.SoloLectura = false;
            txtCuenta.TabIndex = 27;
            txtCuenta.Tipo = TipoCampo.Numero;
            txtCuenta.Valor = null;
            //
            // lblTitulo2
            //
            lblTitulo2.BackColor = System.Drawing.Color.White;
            lblTitulo2.campoTipoFicherocli = null;
            lblTitulo2.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            lblTitulo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lblTitulo2.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            lblTitulo2.LlaveEtiexcel = null;
            lblTitulo2.LlaveIni = null;
            lblTitulo2.Location = new System.Drawing.Point(3, 104);
            lblTitulo2.Name = "lblTitulo2";
            lblTitulo2.Padding = new Padding(0, 4, 0, 0);
            lblTitulo2.SeccionIni = null;
            lblTitulo2.Size = new System.Drawing.Size(139, 19);
            lblTitulo2.TabIndex = 25;
            lblTitulo2.TablaEtiexcel = null;
            lblTitulo2.Text = "Crear cuentas contables";
            //
            // lblTitulo1
            //
            lblTitulo1.BackColor = System.Drawing.Color.White;
            lblTitulo1.campoTipoFicherocli = null;
            lblTitulo1.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            lblTitulo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lblTitulo1.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            lblTitulo1.LlaveEtiexcel = null;
            lblTitulo1.LlaveIni = null;
            lblTitulo1.Location = new System.Drawing.Point(3, 10);
            lblTitulo1.Name = "lblTitulo1";
            lblTitulo1.Padding = new Padding(0, 4, 0, 0);
            lblTitulo1.SeccionIni = null;
            lblTitulo1.Size = new System.Drawing.Size(411, 34);
            lblTitulo1.TabIndex = 22;
            lblTitulo1.TablaEtiexcel = null;
            lblTitulo1.Text = "Se creará una cuenta contable para cada ficha que no tenga ninguna cuenta contable o que tenga la cuenta contable genérica XXX-00000000.";
            //
            // panel1
            //
            panel1.Controls.Add(pnlContador);
            panel1.Controls.Add(rdContador);
            panel1.Controls.Add(rdNumFicha);
            panel1.Location = new System.Drawing.Point(3, 129);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(413, 75);
            panel1.TabIndex = 23;
            //
            // pnlContador
            //
            pnlContador.Controls.Add(txtContador);
            pnlContador.Controls.Add(lblCuenta);
            pnlContador.Location = new System.Drawing.Point(150, 24);
            pnlContador.Name = "pnlContador";
            pnlContador.Size = new System.Drawing.Size(260, 45);
            pnlContador.TabIndex = 3;
            pnlContador.Visible = false;
            //
            // txtContador
            //
            txtContador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txtContador.AutoHideBorder = false;
            txtContador.BackColor = System.Drawing.SystemColors.Window;
            txtContador.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            txtContador.ColumnasQueOcupa = 1;
            txtContador.Etiqueta = "";
            txtContador.FilasQueOcupa = 0;
            txtContador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            txtContador.Location = new System.Drawing.Point(56, 0);
            txtContador.MaxLength = 100;
            txtContador.MinimumSize = new System.Drawing.Size(0, 45);
            txtContador.Name = "txtContador";
            txtContador.Size = new System.Drawing.Size(201, 45);
            txtContador.SoloLectura = false;
            txtContador.TabIndex = 28;
            txtContador.Tipo = TipoCampo.Numero;
            txtContador.Valor = null;
            //
            // lblCuenta
            //
            lblCuenta.BackColor = System.Drawing.Color.White;
            lblCuenta.campoTipoFicherocli = null;
            lblCuenta.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            lblCuenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lblCuenta.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            lblCuenta.LlaveEtiexcel = null;
            lblCuenta.LlaveIni = null;
            lblCuenta.Location = new System.Drawing.Point(23, 20);
            lblCuenta.Name = "lblCuenta";
            lblCuenta.Padding = new Padding(0, 4, 0, 0);
            lblCuenta.SeccionIni = null;
            lblCuenta.Size = new System.Drawing.Size(31, 19);
            lblCuenta.TabIndex = 26;
            lblCuenta.TablaEtiexcel = null;
            lblCuenta.Text = "430 -";
            //
            // rdContador
            //
            rdContador.AutoSize = true;
            rdContador.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            rdContador.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            rdContador.Location = new System.Drawing.Point(0, 47);
            rdContador.Name = "rdContador";
            rdContador.Size = new System.Drawing.Size(116, 17);
            rdContador.TabIndex = 2;
            rdContador.TabStop = true;
            rdContador.Text = "Según un contador";
            rdContador.UseVisualStyleBackColor = true;
            rdContador.CheckedChanged += new System.EventHandler(this.rdContador_CheckedChanged);
            //
            // rdNumFicha
            //
            rdNumFicha.AutoSize = true;
            rdNumFicha.Checked = true;
            rdNumFicha.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            rdNumFicha.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            rdNumFicha.Location = new System.Drawing.Point(0, 5);
            rdNumFicha.Name = "rdNumFicha";
            rdNumFicha.Size = new System.Drawing.Size(409, 17);
            rdNumFicha.TabIndex = 1;
            rdNumFicha.TabStop = true;
            rdNumFicha.Text = "Según el nº de la ficha (si ya existe una cuenta contable con ese nº no se creará" +
                ")";
            rdNumFicha.UseVisualStyleBackColor = true;
            //
            // pnlBotones
            //
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Location = new System.Drawing.Point(10, 216);
            pnlBotones.Name = "pnlBotones";
            pnlBotones.Size = new System.Drawing.Size(419, 53);
            pnlBotones.TabIndex = 24;
            //
            // btnCancelar
            //
            btnCancelar.Anchor = AnchorStyles.None;
            btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancelar.FlatAppearance.BorderSize = 0;
            btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCancelar.ForeColor = System.Drawing.Color.White;
            btnCancelar.Location = new System.Drawing.Point(212, 11);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(104, 40);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "&Cancelar";
            btnCancelar.UseVisualStyleBackColor = false;
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            //
            // btnAceptar
            //
            btnAceptar.Anchor = AnchorStyles.None;
            btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnAceptar.FlatAppearance.BorderSize = 0;
            btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnAceptar.ForeColor = System.Drawing.Color.White;
            btnAceptar.Location = new System.Drawing.Point(102, 11);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(104, 40);
            btnAceptar.TabIndex = 2;
            btnAceptar.Text = "&Aceptar";
            btnAceptar.UseVisualStyleBackColor = false;
            btnAceptar.Click += new System.EventHandler(btnAceptar_Click);
            //
            // frmCrearCuentasContables
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(439, 279);
            Controls.Add(pnlContenido);
            Controls.Add(pnlBotones);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = Comun.Properties.Resources.Permisos;
            MaximizeBox = false;
            Name = "frmCrearCuentasContables";
            Padding = new Padding(10);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Creación de cuentas contables";
            Load += new System.EventHandler(frmCrearCuentasContables_Load);
            pnlContenido.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            pnlContador.ResumeLayout(false);
            pnlBotones.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region eventos
        private void btnCancelar_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        void btnAceptar_Click(object sender, System.EventArgs e)
        {
            int ejerseleccionado = 0;
            // A null or unconvertible selection becomes 0, which the next check treats as "no year
            // chosen".
            ejerseleccionado = FactoriaConexionSqlServer.getNullableInt(((ComboBox)cboEjercicio.CampoCombo).SelectedValue) ?? 0;

            if (ejerseleccionado == 0)
            {
                MessageBoxHelper.ShowInfo("Seleccione un ejercicio contable.");
            }
            else
            {
                // A closed year is rejected before the prefix is even looked at.
                if (ServicioComun.esEjercicioCerrado(_contexto.instancia, _contexto.numEmpresa, ejerseleccionado))
                {
                    MessageBoxHelper.ShowInfo(string.Format("No se pueden hacer modificaciones en el ejercicio {0} porque está cerrado.", ejerseleccionado));
                }
                else
                {
                    // Only a prefix of exactly three digits is accepted here.
                    if (this.txtCuenta.Text.Length != 3)
                    {
                        Comun.Auxiliar.MessageBoxHelper.ShowInfo("Estable los 3 primeros dígitos de la cuenta contable.");
                    }
                    else
                    {
                        if (this.rdContador.Checked)
                        {
                            // With digigrupo 3 and digisubgrupo 5 the limit is 8 digits: prefix 3
                            // plus counter "00012" (5) passes, while a 6-digit counter gives 9 and
                            // is refused with the form left open.
                            if (this.txtCuenta.Text.Length + this.txtContador.Text.Length > _contexto.configuracion.digigrupo + _contexto.configuracion.digisubgrupo)
                            {
                                Comun.Auxiliar.MessageBoxHelper.ShowInfo("El número de dígitos del contador supera al número de dígitos configurados para las cuentas contables.");
                                return;
                            }
                            else {
                                this.EjectutarProcesoActualizacion(ejerseleccionado, true, this.txtContador.Text);
                            }
                        }
                        else {
                            this.EjectutarProcesoActualizacion(ejerseleccionado, false, "");                            
                        }
                        // Reached after the process runs in either mode, whatever the progress
                        // dialog returned; only the validation messages above keep the form open.
                        Close();
                    }
                }
            }
        }

        private void ActualizarSegunContador()
        {
            MessageBox.Show("Opción no implementada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void EjectutarProcesoActualizacion(int ejerseleccionado, Boolean esContador, String contadorini)
        {
            int numactualizados = 0;
            // The out argument of each call overwrites this, so the next client continues
            // numbering from where the previous one left it; it starts from the counter text.
            String contadornew = contadorini;
            String txt = "Generando cuentas contables." + Environment.NewLine + "Espere por favor ...";
            ProgressForm pbf = new ProgressForm(String.Empty);
            // Body runs on the progress form's worker and loops over every id, updating the same
            // message on each pass.
            pbf.DoWork += (f, e) =>
            {
                foreach (int icodcli in _icodclis)
                {
                    f.SetProgress(txt, false);
                    // A failure for one client is logged and the loop goes on; that client simply
                    // isn't counted.
                    try
                    {
                        if (esContador)
                        {
                            if (ServicioClientes.CrearCuentaContableClienteConContador(_contexto, icodcli, this.txtCuenta.Text, contadornew, campo_configcontador,
                                ejerseleccionado, out contadornew))
                            {
                                numactualizados++;
                            }
                        }
                        else if (ServicioClientes.CrearCuentaContableClienteConNumeroCliente(_contexto, icodcli, this.txtCuenta.Text,
                                    ejerseleccionado))
                        {
                            numactualizados++;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordError(String.Format("Error al crear cuenta contable {0}", ex.ToString()));
                    }
                }
            };
            // On Abort only the error message is shown; otherwise the summary reads "updated X of
            // N", with N being all ids passed in.
            if (pbf.ShowDialog() == DialogResult.Abort)
                pbf.ShowErrorMessage();
            else
            {
                MessageBoxHelper.ShowInfo(string.Format("Se han actualizado {0} clientes de {1}", numactualizados, _icodclis.Count));
                _callback?.Invoke();
            }
        }

        /// <summary>
        /// Items are cleared first, and the data source is assigned only when rows come back, so an
        /// empty result leaves the combo empty and Aceptar then asks for a year.
        /// </summary>
        private void CargarCombos()
        {

            /* combo ejercicios para facturas */
            ((ComboBox)cboEjercicio.CampoCombo).Items.Clear();
            DataTable dt = ServicioComun.ObtenerEjerciciosContables(_contexto.instancia, _contexto.numEmpresa, true);
            if (dt.Rows.Count > 0)
                ((CustomizableComboBox)cboEjercicio.CampoCombo).AsignarDataSource(dt, "ejercici", "ejercici", null);
        }

        /// <summary>
        /// Default prefix is 400 for acreedor and Proveedor types and 430 for any other type.
        /// </summary>
        private void ConfigurarCuenta()
        {
            if ((_tipoCliente == tipoCliente.acreedor) || (_tipoCliente == tipoCliente.Proveedor)) { 
                this.txtCuenta.Valor = 400;
            }
            else {
                this.txtCuenta.Valor = 430;
            }
            // Caps typed counter digits at digisubgrupo, matching the length BuscarContador
            // writes.
            this.txtContador.MaxLength = _contexto.configuracion.digisubgrupo;
            // TextChanged is subscribed only here, after the default prefix has been assigned.
            this.txtCuenta.CampoNumero.TextChanged += new System.EventHandler(this.txtCuenta_TextChanged);
        }
        #endregion
        /// <summary>
        /// BuscarContador runs before the panel's visibility changes and does nothing once the
        /// option is unchecked.
        /// </summary>
        private void rdContador_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            BuscarContador();
            this.pnlContador.Visible = this.rdContador.Checked;
        }
        private void txtCuenta_TextChanged(System.Object sender, System.EventArgs e)
        {
            BuscarContador();
        }
        /// <summary>
        /// Acts only with a three-digit prefix in counter mode; otherwise lblCuenta, the counter
        /// and campo_configcontador keep their previous values.
        /// </summary>
        private void BuscarContador()
        {
            if ((this.txtCuenta.Text.Length == 3) && this.rdContador.Checked)
            {
                this.lblCuenta.Text = this.txtCuenta.Text + " -";
                String ctacliente = _contexto.configuracion.ctacliente;
                String ctaproveedor = _contexto.configuracion.ctaproveedor;
                String ctaacreedor = _contexto.configuracion.ctaacreedor;
                if (((_tipoCliente != tipoCliente.Proveedor) || (_tipoCliente != tipoCliente.acreedor)) && (this.txtCuenta.Valor.ToString() == ctacliente.Substring(0, 3)))
                {
                    campo_configcontador = "ctacliente";
                    // Takes the digisubgrupo characters after the first three, e.g. "43000012"
                    // with digisubgrupo 5 gives "00012"; Substring needs the configured string to
                    // be at least 3 + digisubgrupo long.
                    this.txtContador.CampoNumero.Text = ctacliente.Substring(3, _contexto.configuracion.digisubgrupo);
                }
                else if ((this.txtCuenta.Valor.ToString() == ctaproveedor.Substring(0, 3)))
                {
                    campo_configcontador = "ctaproveedor";
                    this.txtContador.CampoNumero.Text = ctaproveedor.Substring(3, _contexto.configuracion.digisubgrupo);
                }
                else if ((this.txtCuenta.Valor.ToString() == ctaacreedor.Substring(0, 3)))
                {
                    campo_configcontador = "ctaacreedor";
                    this.txtContador.CampoNumero.Text = ctaacreedor.Substring(3, _contexto.configuracion.digisubgrupo);
                }
                else if ((this.txtCuenta.Valor.ToString() == ctacliente.Substring(0, 3)))
                {
                    campo_configcontador = "ctacliente";
                    this.txtContador.CampoNumero.Text = ctacliente.Substring(3, _contexto.configuracion.digisubgrupo);
                }
                else
                {
                    // No configured account matches, so the counter restarts at zeros of subgroup
                    // length, e.g. "00000" for 5, and no configuration field is recorded.
                    this.txtContador.CampoNumero.Text = "0".PadRight(_contexto.configuracion.digisubgrupo, '0');
                    campo_configcontador = "";
                }
            }
        }
        /// <summary>
        /// Buttons may be moved into a top toolbar first; CargarCombos then runs before
        /// ConfigurarCuenta.
        /// </summary>
        private void frmCrearCuentasContables_Load(object sender, EventArgs e)
        {
            if (Comun.AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { this.btnAceptar, this.btnCancelar },
                                                  null, false, this, new[] { this.pnlBotones });
            CargarCombos();
            ConfigurarCuenta();
        }
    }
}
