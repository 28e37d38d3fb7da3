/*
 * A modal dialog that loads, edits and saves the tutoring types stored for one record, keyed by
 * instance, company, expedient number, year, line and client code. The constructor keeps the key
 * and calls cargarDatos, which ticks one checkbox per stored type code from 1 to 4. Accepting
 * calls guardarDatos, which calls the delete service for the key and then inserts one row per
 * ticked box. The labels of the saved types are added to listaTipoTutoria for the caller to read.
 */
using Controles;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.FormacionBonificada.Formularios
{
    using static Modelo.Factorias.Servicios;
    public class frmTipoTutoriaFBonficada : LorreVik
    {
        string instancia;
        int numEmpresa;
        int inumexp;
        int iyear;
        int linea;
        int icodcli;
        /// <summary>
        /// Filled only by guardarDatos, in the fixed order Correo, Videoconferencia, Foro, Otras,
        /// whichever boxes are ticked.
        /// </summary>
        public List<string> listaTipoTutoria = new List<string>();

        public frmTipoTutoriaFBonficada(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.linea = linea;
            this.icodcli = icodcli;

            // Loading must come after the key fields are assigned, because the query uses them.
            cargarDatos();
        }

        private void cargarDatos()
        {
            var tutorias = ServicioFormacionBonificada.obtenerTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli);

            if (tutorias.Rows.Count > 0)
            {
                foreach (System.Data.DataRow tutoria in tutorias.Rows)
                {
                    // Codes outside 1 to 4 match no case and leave every box as it is.
                    switch ((int)tutoria["tipotutoria"])
                    {
                        case 1: chkCorreo.Checked = true; break;
                        case 2: chkVideo.Checked = true; break;
                        case 3: chkForo.Checked = true; break;
                        // Setting chkOtras.Checked raises chkOtras_CheckedChanged, which enables
                        // txtOtra; the stored description is then written over the empty field.
                        case 4: chkOtras.Checked = true; txtOtra.Valor = tutoria["descripcion"].ToString(); txtOtra.Enabled = true; break; 
                    }
                }
            }
        }

        private void guardarDatos()
        {
            // Rows for the key are removed first, then re-added from the boxes using the same
            // codes 1 to 4 that cargarDatos reads.
            ServicioFormacionBonificada.borrarTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli);

            if (chkCorreo.Checked)
            {
                listaTipoTutoria.Add("Correo");
                ServicioFormacionBonificada.altaTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli, 1, "");
            }
             
            if (chkVideo.Checked)
            {
                listaTipoTutoria.Add("Videoconferencia");
                ServicioFormacionBonificada.altaTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli, 2, "");
            }
                
            if (chkForo.Checked)
            {
                listaTipoTutoria.Add("Foro");
                ServicioFormacionBonificada.altaTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli, 3, "");
            }

            if (chkOtras.Checked)
            {
                listaTipoTutoria.Add("Otras");
                // Only code 4 carries a description; the other types send an empty string.
                ServicioFormacionBonificada.altaTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli, 4, txtOtra.Valor.ToString());
            }                
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            guardarDatos();
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void chkOtras_CheckedChanged(object sender, EventArgs e)
        {
            txtOtra.Enabled = chkOtras.Checked;
            // Unticking empties the text, so ticking it again starts with a blank description.
            if (!chkOtras.Checked)
                txtOtra.Valor = "";
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel panel3;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.CheckBox chkCorreo;
        private System.Windows.Forms.CheckBox chkVideo;
        private System.Windows.Forms.CheckBox chkOtras;
        private System.Windows.Forms.CheckBox chkForo;
        private MNCampo txtOtra;
        #endregion

        /// <summary>
        /// Releases the designer container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            pnlContenido = new System.Windows.Forms.Panel();
            txtOtra = new Controles.MNCampo();
            chkOtras = new System.Windows.Forms.CheckBox();
            chkForo = new System.Windows.Forms.CheckBox();
            chkVideo = new System.Windows.Forms.CheckBox();
            chkCorreo = new System.Windows.Forms.CheckBox();
            panel3 = new System.Windows.Forms.Panel();
            btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            pnlContenido.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(pnlContenido);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(panel3);
            splitContainer1.Size = new System.Drawing.Size(339, 246);
            splitContainer1.SplitterDistance = 189;
            splitContainer1.TabIndex = 92;
            // 
            // pnlContenido
            // 
            pnlContenido.AutoSize = true;
            pnlContenido.BackColor = System.Drawing.Color.White;
            pnlContenido.Controls.Add(txtOtra);
            pnlContenido.Controls.Add(chkOtras);
            pnlContenido.Controls.Add(chkForo);
            pnlContenido.Controls.Add(chkVideo);
            pnlContenido.Controls.Add(chkCorreo);
            pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlContenido.Location = new System.Drawing.Point(0, 0);
            pnlContenido.Name = "pnlContenido";
            pnlContenido.Size = new System.Drawing.Size(339, 189);
            pnlContenido.TabIndex = 37;
            // 
            // txtOtra
            // 
            txtOtra.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtOtra.AutoHideBorder = false;
            txtOtra.BackColor = System.Drawing.SystemColors.Window;
            txtOtra.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            txtOtra.ColumnasQueOcupa = 2;
            txtOtra.Enabled = false;
            txtOtra.Etiqueta = "Denominación especificada para tipo Otras";
            txtOtra.FilasQueOcupa = 0;
            txtOtra.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOtra.Location = new System.Drawing.Point(42, 118);
            txtOtra.MaxLength = 50;
            txtOtra.MinimumSize = new System.Drawing.Size(0, 45);
            txtOtra.Name = "txtOtra";
            txtOtra.Size = new System.Drawing.Size(285, 46);
            txtOtra.SoloLectura = false;
            txtOtra.TabIndex = 15;
            txtOtra.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            txtOtra.Valor = "";
            // 
            // chkOtras
            // 
            chkOtras.AutoSize = true;
            chkOtras.ForeColor = System.Drawing.SystemColors.GrayText;
            chkOtras.Location = new System.Drawing.Point(26, 95);
            chkOtras.Name = "chkOtras";
            chkOtras.Size = new System.Drawing.Size(51, 17);
            chkOtras.TabIndex = 14;
            chkOtras.Text = "Otras";
            chkOtras.UseVisualStyleBackColor = true;
            chkOtras.CheckedChanged += chkOtras_CheckedChanged;
            // 
            // chkForo
            // 
            chkForo.AutoSize = true;
            chkForo.ForeColor = System.Drawing.SystemColors.GrayText;
            chkForo.Location = new System.Drawing.Point(26, 72);
            chkForo.Name = "chkForo";
            chkForo.Size = new System.Drawing.Size(47, 17);
            chkForo.TabIndex = 13;
            chkForo.Text = "Foro";
            chkForo.UseVisualStyleBackColor = true;
            // 
            // chkVideo
            // 
            chkVideo.AutoSize = true;
            chkVideo.ForeColor = System.Drawing.SystemColors.GrayText;
            chkVideo.Location = new System.Drawing.Point(26, 49);
            chkVideo.Name = "chkVideo";
            chkVideo.Size = new System.Drawing.Size(109, 17);
            chkVideo.TabIndex = 12;
            chkVideo.Text = "Videoconferencia";
            chkVideo.UseVisualStyleBackColor = true;
            // 
            // chkCorreo
            // 
            chkCorreo.AutoSize = true;
            chkCorreo.ForeColor = System.Drawing.SystemColors.GrayText;
            chkCorreo.Location = new System.Drawing.Point(26, 26);
            chkCorreo.Name = "chkCorreo";
            chkCorreo.Size = new System.Drawing.Size(113, 17);
            chkCorreo.TabIndex = 11;
            chkCorreo.Text = "Correo Electrónico";
            chkCorreo.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panel3.Controls.Add(btnAceptar);
            panel3.Controls.Add(btnCancelar);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(339, 53);
            panel3.TabIndex = 89;
            // 
            // btnAceptar
            // 
            btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnAceptar.ForeColor = System.Drawing.Color.White;
            btnAceptar.Location = new System.Drawing.Point(76, 4);
            btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            btnAceptar.MinimumSize = new System.Drawing.Size(0, 45);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(90, 45);
            btnAceptar.TabIndex = 2;
            btnAceptar.Text = "&Aceptar";
            btnAceptar.UseVisualStyleBackColor = false;
            btnAceptar.Click += btnAceptar_Click;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnCancelar.ForeColor = System.Drawing.Color.White;
            btnCancelar.Location = new System.Drawing.Point(172, 4);
            btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            btnCancelar.MinimumSize = new System.Drawing.Size(0, 45);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(90, 45);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "&Cancelar";
            btnCancelar.UseVisualStyleBackColor = false;
            // 
            // frmTipoTutoriaFBonficada
            // 
            AcceptButton = btnAceptar;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(339, 246);
            Controls.Add(splitContainer1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTipoTutoriaFBonficada";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Tipo Tutoría";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            pnlContenido.ResumeLayout(false);
            pnlContenido.PerformLayout();
            panel3.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
