/*
 * A WinForms control for choosing email and SMS reminders for the procurador of an actuación.
 * cargarDatos reads the two lists held by Recordatorios (RecordatorioProcurador and
 * RecordatorioProcuradorSms), ticks each channel's checkbox, syncs its notice combo and shows its
 * template name. The "..." buttons open template pickers that store the chosen template id.
 * GuardarDatos writes the choices back into those same lists and returns them joined. The host
 * must set instancia, numEmpresa, operador and configurador before loading or picking, since they
 * go to the services and picker forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.PlantillasAgenda;
using Comun.PlantillasCorreo;
using Modelo;
using Modelo.Entidades;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public class RecordatoriosProcuradores : UserControl
    {
        /// <summary>
        /// Set by the host. They are passed to the template lookups and picker forms; operador is
        /// used only by the email picker.
        /// </summary>
        public Modelo.Entidades.Operador operador;
        public string instancia;
        public int numEmpresa;

        /// <summary>
        /// A null id means no template is chosen for that channel. GuardarDatos keeps a channel's
        /// reminders only when its checkbox is ticked and its id has a value.
        /// </summary>
        private int? _idPlantillaSms;
        private int? _idPlantillaCorreo;

        /// <summary>
        /// Stored by both cargarDatos and GuardarDatos, and passed on to ModificarRecordatorios.
        /// </summary>
        private int _idActuacion;
        private OrigenRecordatorio _origen;

        private CheckBox chkRecordatorioCorreoProcuradores;
        private PictureBox pictureBox1;
        private Label lblEnviarCorreoProcuradores;
        private TextBox txtRecordatorioCorreoProcuradores;
        private Button btnPlantillaRecordatorioCorreo;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoCorreoProcuradores;
        private Label label2;
        private PictureBox pictureBox2;
        private CheckBox chkRecordatorioSMSProcuradores;
        private PictureBox pictureBox3;
        private Label label3;
        private TextBox txtRecordatorioSMSProcuradores;
        private Button btnPlantillaRecordatorioSMS;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoSMSProcuradores;
        private Label label4;
        private PictureBox pictureBox4;
        private Panel pnlProcuradorCorreo;
        private Panel pnlRecordatorioSMS;

        public config configurador { get; set; }

        private System.ComponentModel.IContainer components = null;

        public RecordatoriosProcuradores()
        {
            InitializeComponent();

            // Both combos get the same period list, so email and SMS offer identical notice
            // choices.
            cbxAvisoCorreoProcuradores.Properties.Items.AddRange(Auxiliar.AuxRecordatorios.PERIODOS);
            cbxAvisoSMSProcuradores.Properties.Items.AddRange(Auxiliar.AuxRecordatorios.PERIODOS);

            // Both boxes start with the gray placeholder until a template is chosen or loaded.
            AplicarEstiloTextoVacio();
        }

        private void AplicarEstiloTextoVacio()
        {
            RecordatoriosAutomaticos.AplicarTextoATextBox(txtRecordatorioCorreoProcuradores, " Selecciona una plantilla ", true);
            RecordatoriosAutomaticos.AplicarTextoATextBox(txtRecordatorioSMSProcuradores, " Selecciona una plantilla ", true);
        }

        /// <summary>
        /// A channel is loaded only when its list is non-empty and its first reminder has a
        /// template id. Otherwise that channel's controls are left as they are. The template id and
        /// name come from the first reminder only.
        /// </summary>
        public void cargarDatos(int idActuacion, OrigenRecordatorio origen)
        {
            _idActuacion = idActuacion;
            _origen = origen;

            if (Recordatorios.RecordatorioProcurador.Count > 0 && Recordatorios.RecordatorioProcurador.First().Idplantilla.HasValue)
            {
                chkRecordatorioCorreoProcuradores.Checked = Recordatorios.RecordatorioProcurador.Count > 0 && Recordatorios.RecordatorioProcurador.First().Idplantilla.HasValue;
                Recordatorios.SincronizarChecksAvisos(cbxAvisoCorreoProcuradores, Recordatorios.RecordatorioProcurador);
                _idPlantillaCorreo = Recordatorios.RecordatorioProcurador.First().Idplantilla;

                if (_idPlantillaCorreo.HasValue)
                {
                    // If the lookup returns null, the box keeps its placeholder text.
                    mailplantillas plantilla = ServicioCorreo.obtenerPlantilla(instancia, _idPlantillaCorreo.Value, false, false);
                    if (plantilla != null)
                        txtRecordatorioCorreoProcuradores.Text = plantilla.nombre;
                }
                else
                    txtRecordatorioCorreoProcuradores.Text = "";
            }
            if (Recordatorios.RecordatorioProcuradorSms.Count > 0 && Recordatorios.RecordatorioProcuradorSms.First().Idplantilla.HasValue)
            {
                chkRecordatorioSMSProcuradores.Checked = Recordatorios.RecordatorioProcuradorSms.Count > 0 && Recordatorios.RecordatorioProcuradorSms.First().Idplantilla.HasValue;
                Recordatorios.SincronizarChecksAvisos(cbxAvisoSMSProcuradores, Recordatorios.RecordatorioProcuradorSms);
                _idPlantillaSms = Recordatorios.RecordatorioProcuradorSms.First().Idplantilla;

                if (_idPlantillaSms.HasValue)
                {
                    // SMS templates are looked up through the agenda template service, scoped by
                    // numEmpresa.
                    plantillasmailagenda plantilla = ServicioRecordatorios.buscarPlantillasAgenda(instancia, numEmpresa, _idPlantillaSms.Value);
                    if (plantilla != null)
                        txtRecordatorioSMSProcuradores.Text = plantilla.nombre;
                }
                else
                    txtRecordatorioSMSProcuradores.Text = "";
            }
        }

        /// <summary>
        /// Example: email ticked with template 7 and SMS unticked. The email list is rebuilt by
        /// ModificarRecordatorios as Correo reminders for the procurador with template 7. Every SMS
        /// reminder is marked Eliminar but still returned, so the caller can act on those deletions
        /// too.
        /// </summary>
        public List<Recordatorio> GuardarDatos(int idActuacion, OrigenRecordatorio origen)
        {
            _idActuacion = idActuacion;
            _origen = origen;
            if (chkRecordatorioCorreoProcuradores.Checked && _idPlantillaCorreo.HasValue)
                Recordatorios.RecordatorioProcurador = Recordatorios.ModificarRecordatorios(_idActuacion, _origen,
                Recordatorios.RecordatorioProcurador, cbxAvisoCorreoProcuradores, DestinatarioRecordatorio.Procurador, TipoRecordatorios.Correo, _idPlantillaCorreo, null);
            else
                Recordatorios.RecordatorioProcurador.ForEach(item => item.TipoInsercion = TipoInserccion.Eliminar);

            if (chkRecordatorioSMSProcuradores.Checked && _idPlantillaSms.HasValue)
                Recordatorios.RecordatorioProcuradorSms = Recordatorios.ModificarRecordatorios(_idActuacion, _origen,
                Recordatorios.RecordatorioProcuradorSms, cbxAvisoSMSProcuradores, DestinatarioRecordatorio.Procurador, TipoRecordatorios.SMS, _idPlantillaSms, null);
            else
                Recordatorios.RecordatorioProcuradorSms.ForEach(item => item.TipoInsercion = TipoInserccion.Eliminar);

            // The result holds the email reminders first, then the SMS ones.
            List<Recordatorio> recordatorios = new List<Recordatorio>();
            recordatorios.AddRange(Recordatorios.RecordatorioProcurador);
            recordatorios.AddRange(Recordatorios.RecordatorioProcuradorSms);

            return recordatorios;
        }

        /// <summary>
        /// Load hides the SMS panel, so the first call shows it and the next hides it again.
        /// </summary>
        public void CambiarVisibilidadPanelesAdiccionales()
        {
            pnlRecordatorioSMS.Visible = !pnlRecordatorioSMS.Visible;
        }

        private void btnPlantillaRecordatorioCorreo_Click(object sender, EventArgs e)
        {
            // The picker opens in selection mode. On OK, its template id and name are kept and the
            // channel is ticked.
            Comun.PlantillasCorreo.frmPlantillasCorreo frmPlantilla = new PlantillasCorreo.frmPlantillasCorreo(instancia, numEmpresa, operador, true, configurador, false);
            frmPlantilla.Seleccionar = true;
            frmPlantilla.WindowState = FormWindowState.Normal;
            frmPlantilla.StartPosition = FormStartPosition.CenterScreen;

            if (frmPlantilla.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                _idPlantillaCorreo = frmPlantilla.Plantilla.Id;
                txtRecordatorioCorreoProcuradores.Text = frmPlantilla.Nombre;
                // Ticking after setting the id keeps the id, because the CheckedChanged handler
                // clears state only on uncheck.
                chkRecordatorioCorreoProcuradores.Checked = true;
            }

        }

        private void btnPlantillaRecordatorioSMS_Click(object sender, EventArgs e)
        {
            frmPlantillasAgenda fPlantillasAgenda = new frmPlantillasAgenda(instancia, numEmpresa, TipoRecordatorio.Recordatorio, true, false);

            if (fPlantillasAgenda.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                txtRecordatorioSMSProcuradores.Text = fPlantillasAgenda.PlantillaSeleccionada.nombre;
                _idPlantillaSms = fPlantillasAgenda.PlantillaSeleccionada.id;
                chkRecordatorioSMSProcuradores.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking clears the name (TextChanged turns it back into the placeholder) and resets
        /// the combo text. It also drops the template id, so GuardarDatos marks this channel's
        /// reminders for deletion.
        /// </summary>
        private void chkRecordatorioCorreoProcuradores_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioCorreoProcuradores.Checked)
            {
                txtRecordatorioCorreoProcuradores.Text = "";
                cbxAvisoCorreoProcuradores.ResetText();
                _idPlantillaCorreo = null;
            }
        }

        private void chkRecordatorioSMSProcuradores_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRecordatorioSMSProcuradores.Checked)
            {
                txtRecordatorioSMSProcuradores.Text = "";
                cbxAvisoSMSProcuradores.ResetText();
                _idPlantillaSms = null;
            }
        }

        private void RecordatoriosProcuradores_Load(object sender, EventArgs e)
        {
            pnlRecordatorioSMS.Visible = false;
        }

        /// <summary>
        /// Both text boxes use this handler. Empty text is replaced with the placeholder, which
        /// raises TextChanged again; that second pass sees non-empty text and stops. The
        /// placeholder is shown gray and any template name black.
        /// </summary>
        private void txtRecordatorioCorreoProcuradores_TextChanged(object sender, EventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                if (String.IsNullOrEmpty(txtBox.Text))
                    txtBox.Text = " Selecciona una plantilla ";

                txtBox.ForeColor = txtBox.Text == " Selecciona una plantilla " ? Color.Gray : Color.Black;
            }
        }

        /// <summary>
        /// Frees the designer component container, if one was created, before the base class
        /// releases the controls.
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
        /// Builds the layout. Both panels are docked to the top: the email panel sits at y 0 and
        /// the SMS panel at y 55 beneath it. Both channels' rows share the same coordinates inside
        /// their own panels. The SMS text box is wired to the same TextChanged handler as the email
        /// one.
        /// </summary>
        private void InitializeComponent()
        {
            chkRecordatorioCorreoProcuradores = new CheckBox();
            lblEnviarCorreoProcuradores = new Label();
            txtRecordatorioCorreoProcuradores = new TextBox();
            btnPlantillaRecordatorioCorreo = new Button();
            cbxAvisoCorreoProcuradores = new Controles.IxraLix.MNCheckedComboBoxEdit();
            label2 = new Label();
            chkRecordatorioSMSProcuradores = new CheckBox();
            label3 = new Label();
            txtRecordatorioSMSProcuradores = new TextBox();
            btnPlantillaRecordatorioSMS = new Button();
            cbxAvisoSMSProcuradores = new Controles.IxraLix.MNCheckedComboBoxEdit();
            label4 = new Label();
            pictureBox4 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox1 = new PictureBox();
            pnlProcuradorCorreo = new Panel();
            pnlRecordatorioSMS = new Panel();
            ((System.ComponentModel.ISupportInitialize)(cbxAvisoCorreoProcuradores.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbxAvisoSMSProcuradores.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            pnlProcuradorCorreo.SuspendLayout();
            pnlRecordatorioSMS.SuspendLayout();
            SuspendLayout();

            chkRecordatorioCorreoProcuradores.AutoSize = true;
            chkRecordatorioCorreoProcuradores.Location = new Point(14, 8);
            chkRecordatorioCorreoProcuradores.Name = "chkRecordatorioCorreoProcuradores";
            chkRecordatorioCorreoProcuradores.Size = new Size(15, 14);
            chkRecordatorioCorreoProcuradores.TabIndex = 0;
            chkRecordatorioCorreoProcuradores.UseVisualStyleBackColor = true;
            chkRecordatorioCorreoProcuradores.CheckedChanged += new EventHandler(chkRecordatorioCorreoProcuradores_CheckedChanged);

            lblEnviarCorreoProcuradores.AutoSize = true;
            lblEnviarCorreoProcuradores.Location = new Point(53, 8);
            lblEnviarCorreoProcuradores.Name = "lblEnviarCorreoProcuradores";
            lblEnviarCorreoProcuradores.Size = new Size(167, 13);
            lblEnviarCorreoProcuradores.TabIndex = 3;
            lblEnviarCorreoProcuradores.Text = "Recordar por correo al procurador";

            txtRecordatorioCorreoProcuradores.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtRecordatorioCorreoProcuradores.Location = new Point(14, 28);
            txtRecordatorioCorreoProcuradores.Name = "txtRecordatorioCorreoProcuradores";
            txtRecordatorioCorreoProcuradores.Size = new Size(536, 20);
            txtRecordatorioCorreoProcuradores.TabIndex = 0;
            txtRecordatorioCorreoProcuradores.TabStop = false;
            txtRecordatorioCorreoProcuradores.TextChanged += new EventHandler(txtRecordatorioCorreoProcuradores_TextChanged);

            btnPlantillaRecordatorioCorreo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPlantillaRecordatorioCorreo.Location = new Point(556, 25);
            btnPlantillaRecordatorioCorreo.Name = "btnPlantillaRecordatorioCorreo";
            btnPlantillaRecordatorioCorreo.Size = new Size(24, 24);
            btnPlantillaRecordatorioCorreo.TabIndex = 1;
            btnPlantillaRecordatorioCorreo.Text = "...";
            btnPlantillaRecordatorioCorreo.UseVisualStyleBackColor = true;
            btnPlantillaRecordatorioCorreo.Click += new EventHandler(btnPlantillaRecordatorioCorreo_Click);

            cbxAvisoCorreoProcuradores.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbxAvisoCorreoProcuradores.BorderColor = Color.Black;
            cbxAvisoCorreoProcuradores.Location = new Point(586, 27);
            cbxAvisoCorreoProcuradores.Name = "cbxAvisoCorreoProcuradores";
            cbxAvisoCorreoProcuradores.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbxAvisoCorreoProcuradores.Properties.PopupSizeable = false;
            cbxAvisoCorreoProcuradores.Properties.ShowButtons = false;
            cbxAvisoCorreoProcuradores.Properties.ShowPopupCloseButton = false;
            cbxAvisoCorreoProcuradores.Size = new Size(121, 20);
            cbxAvisoCorreoProcuradores.TabIndex = 2;

            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(607, 8);
            label2.Name = "label2";
            label2.Size = new Size(33, 13);
            label2.TabIndex = 7;
            label2.Text = "Aviso";

            chkRecordatorioSMSProcuradores.AutoSize = true;
            chkRecordatorioSMSProcuradores.Location = new Point(14, 8);
            chkRecordatorioSMSProcuradores.Name = "chkRecordatorioSMSProcuradores";
            chkRecordatorioSMSProcuradores.Size = new Size(15, 14);
            chkRecordatorioSMSProcuradores.TabIndex = 4;
            chkRecordatorioSMSProcuradores.UseVisualStyleBackColor = true;
            chkRecordatorioSMSProcuradores.CheckedChanged += new EventHandler(chkRecordatorioSMSProcuradores_CheckedChanged);

            label3.AutoSize = true;
            label3.Location = new Point(53, 8);
            label3.Name = "label3";
            label3.Size = new Size(155, 13);
            label3.TabIndex = 11;
            label3.Text = "Recordar por sms al procurador";

            txtRecordatorioSMSProcuradores.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtRecordatorioSMSProcuradores.Location = new Point(14, 28);
            txtRecordatorioSMSProcuradores.Name = "txtRecordatorioSMSProcuradores";
            txtRecordatorioSMSProcuradores.Size = new Size(536, 20);
            txtRecordatorioSMSProcuradores.TabIndex = 0;
            txtRecordatorioSMSProcuradores.TabStop = false;
            txtRecordatorioSMSProcuradores.TextChanged += new EventHandler(txtRecordatorioCorreoProcuradores_TextChanged);

            btnPlantillaRecordatorioSMS.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPlantillaRecordatorioSMS.Location = new Point(556, 25);
            btnPlantillaRecordatorioSMS.Name = "btnPlantillaRecordatorioSMS";
            btnPlantillaRecordatorioSMS.Size = new Size(24, 24);
            btnPlantillaRecordatorioSMS.TabIndex = 1;
            btnPlantillaRecordatorioSMS.Text = "...";
            btnPlantillaRecordatorioSMS.UseVisualStyleBackColor = true;
            btnPlantillaRecordatorioSMS.Click += new EventHandler(btnPlantillaRecordatorioSMS_Click);

            cbxAvisoSMSProcuradores.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbxAvisoSMSProcuradores.BorderColor = Color.Black;
            cbxAvisoSMSProcuradores.Location = new Point(586, 28);
            cbxAvisoSMSProcuradores.Name = "cbxAvisoSMSProcuradores";
            cbxAvisoSMSProcuradores.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cbxAvisoSMSProcuradores.Properties.PopupSizeable = false;
            cbxAvisoSMSProcuradores.Properties.ShowButtons = false;
            cbxAvisoSMSProcuradores.Properties.ShowPopupCloseButton = false;
            cbxAvisoSMSProcuradores.Size = new Size(121, 20);
            cbxAvisoSMSProcuradores.TabIndex = 2;

            label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(607, 8);
            label4.Name = "label4";
            label4.Size = new Size(33, 13);
            label4.TabIndex = 15;
            label4.Text = "Aviso";

            pictureBox4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox4.BackgroundImage = Properties.Resources.Aviso;
            pictureBox4.BackgroundImageLayout = ImageLayout.Center;
            pictureBox4.Location = new Point(586, 5);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(20, 20);
            pictureBox4.TabIndex = 16;
            pictureBox4.TabStop = false;

            pictureBox3.BackgroundImage = Properties.Resources.llamadas;
            pictureBox3.BackgroundImageLayout = ImageLayout.Center;
            pictureBox3.Location = new Point(30, 3);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(20, 20);
            pictureBox3.TabIndex = 10;
            pictureBox3.TabStop = false;

            pictureBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox2.BackgroundImage = Properties.Resources.Aviso;
            pictureBox2.BackgroundImageLayout = ImageLayout.Center;
            pictureBox2.Location = new Point(586, 5);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(20, 20);
            pictureBox2.TabIndex = 8;
            pictureBox2.TabStop = false;

            pictureBox1.BackgroundImage = Properties.Resources.correo_ficha;
            pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            pictureBox1.Location = new Point(30, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(20, 20);
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;

            pnlProcuradorCorreo.Controls.Add(pictureBox1);
            pnlProcuradorCorreo.Controls.Add(chkRecordatorioCorreoProcuradores);
            pnlProcuradorCorreo.Controls.Add(lblEnviarCorreoProcuradores);
            pnlProcuradorCorreo.Controls.Add(txtRecordatorioCorreoProcuradores);
            pnlProcuradorCorreo.Controls.Add(btnPlantillaRecordatorioCorreo);
            pnlProcuradorCorreo.Controls.Add(cbxAvisoCorreoProcuradores);
            pnlProcuradorCorreo.Controls.Add(label2);
            pnlProcuradorCorreo.Controls.Add(pictureBox2);
            pnlProcuradorCorreo.Dock = DockStyle.Top;
            pnlProcuradorCorreo.Location = new Point(0, 0);
            pnlProcuradorCorreo.Name = "pnlProcuradorCorreo";
            pnlProcuradorCorreo.Size = new Size(721, 55);
            pnlProcuradorCorreo.TabIndex = 0;

            pnlRecordatorioSMS.Controls.Add(pictureBox4);
            pnlRecordatorioSMS.Controls.Add(pictureBox3);
            pnlRecordatorioSMS.Controls.Add(label4);
            pnlRecordatorioSMS.Controls.Add(chkRecordatorioSMSProcuradores);
            pnlRecordatorioSMS.Controls.Add(cbxAvisoSMSProcuradores);
            pnlRecordatorioSMS.Controls.Add(label3);
            pnlRecordatorioSMS.Controls.Add(btnPlantillaRecordatorioSMS);
            pnlRecordatorioSMS.Controls.Add(txtRecordatorioSMSProcuradores);
            pnlRecordatorioSMS.Dock = DockStyle.Top;
            pnlRecordatorioSMS.Location = new Point(0, 55);
            pnlRecordatorioSMS.Name = "pnlRecordatorioSMS";
            pnlRecordatorioSMS.Size = new Size(721, 51);
            pnlRecordatorioSMS.TabIndex = 1;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlRecordatorioSMS);
            Controls.Add(pnlProcuradorCorreo);
            Name = "RecordatoriosProcuradores";
            Size = new Size(721, 106);
            Load += new EventHandler(RecordatoriosProcuradores_Load);
            ((System.ComponentModel.ISupportInitialize)(cbxAvisoCorreoProcuradores.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cbxAvisoSMSProcuradores.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            pnlProcuradorCorreo.ResumeLayout(false);
            pnlProcuradorCorreo.PerformLayout();
            pnlRecordatorioSMS.ResumeLayout(false);
            pnlRecordatorioSMS.PerformLayout();
            ResumeLayout(false);
        }
    }
}
