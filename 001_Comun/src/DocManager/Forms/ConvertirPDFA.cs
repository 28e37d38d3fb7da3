/*
 * Asks the user to confirm a conversion while showing a caller-supplied message, and lets them
 * choose between plain PDF and PDF/A with OCR. The choice starts from the value stored in the
 * registry and is written back whenever the form closes. After the dialog ends, the caller reads
 * the result from DialogResult (OK for Sí, Cancel for No) and the chosen format from devolverpdfa.
 */
using Comun.Configuracion;
using Controles.IxraLix;
using Modelo;
using System;
using System.Windows.Forms;

namespace Comun.DocManager.Forms
{
    public class ConvertirPDFA : LorreVik
    {

        #region campos
        private const string REGISTRO = @"Documentacion\ConvertirPDFA";
        private const string REGISTRO_PDFA = "PDFA";
        #endregion campos
        #region Propiedades
        /// <summary>
        /// True when the PDF/A with OCR option is checked; the caller reads it after the dialog
        /// returns.
        /// </summary>
        public bool devolverpdfa
        {
            get { return PDFA.Checked; }
        }
        #endregion Propiedades
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.RichTextBox mensaje;
        DaltaVia_WinForms btnSi;
        DaltaVia_WinForms btnNo;
        System.Windows.Forms.RadioButton PDFA;
        System.Windows.Forms.RadioButton PDF;
        private System.ComponentModel.IContainer components = null;
        #region Constructores

        public ConvertirPDFA(string Mensaje)
        {
            InitializeComponent();
            mensaje.Text = Mensaje;
            // The stored flag sets exactly one option, so the dialog never opens with neither
            // radio button selected.
            bool ispdfa = Modelo.Configuracion.Registro.leerBool(REGISTRO, REGISTRO_PDFA);
            if (ispdfa)
                PDFA.Checked = true;
            else
                PDF.Checked = true;

        }

        #endregion Constructores

        /// <summary>
        /// Clears the other option so that only one format stays checked.
        /// </summary>
        private void PDF_Click(object sender, EventArgs e)
        {
            if (PDF.Checked)
                PDFA.Checked = false;
        }

        private void PDFA_Click(object sender, EventArgs e)
        {
            if (PDFA.Checked)
                PDF.Checked = false;
        }

        private void ConvertirPDFA_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on every close, whether through Sí, No or Escape, so the next dialog opens with
            // the last format chosen.
            Modelo.Configuracion.Registro.modificarClave(REGISTRO, REGISTRO_PDFA, PDFA.Checked);
        }

        private void mensaje_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            // The box only grows and never shrinks. For example, content 60 high gives 65; against
            // a height of 41 that adds 24 to the box, the panel and the form.
            var newHeight = e.NewRectangle.Height + 5;
            if (newHeight > mensaje.Height)
            {
                var adicional = newHeight - mensaje.Height;
                mensaje.Height = newHeight;
                panel1.Height = panel1.Height + adicional;
                Height = Height + adicional;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            PDFA = new System.Windows.Forms.RadioButton();
            PDF = new System.Windows.Forms.RadioButton();
            mensaje = new System.Windows.Forms.RichTextBox();
            btnSi = new Controles.IxraLix.DaltaVia_WinForms();
            btnNo = new Controles.IxraLix.DaltaVia_WinForms();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Window;
            panel1.Controls.Add(PDFA);
            panel1.Controls.Add(PDF);
            panel1.Controls.Add(mensaje);
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(443, 109);
            panel1.TabIndex = 5;
            // 
            // PDFA
            // 
            PDFA.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            PDFA.AutoSize = true;
            PDFA.Location = new System.Drawing.Point(152, 81);
            PDFA.Name = "PDFA";
            PDFA.Size = new System.Drawing.Size(105, 17);
            PDFA.TabIndex = 9;
            PDFA.TabStop = true;
            PDFA.Text = "PDF/A con OCR";
            PDFA.UseVisualStyleBackColor = true;
            PDFA.Click += new System.EventHandler(PDFA_Click);
            // 
            // PDF
            // 
            PDF.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            PDF.AutoSize = true;
            PDF.Location = new System.Drawing.Point(152, 57);
            PDF.Name = "PDF";
            PDF.Size = new System.Drawing.Size(46, 17);
            PDF.TabIndex = 8;
            PDF.TabStop = true;
            PDF.Text = "PDF";
            PDF.UseVisualStyleBackColor = true;
            PDF.Click += new System.EventHandler(PDF_Click);
            // 
            // mensaje
            // 
            mensaje.BackColor = System.Drawing.SystemColors.Window;
            mensaje.BorderStyle = System.Windows.Forms.BorderStyle.None;
            mensaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            mensaje.Location = new System.Drawing.Point(14, 10);
            mensaje.Name = "mensaje";
            mensaje.ReadOnly = true;
            mensaje.Size = new System.Drawing.Size(415, 41);
            mensaje.TabIndex = 7;
            mensaje.Text = "";
            mensaje.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(mensaje_ContentsResized);
            // 
            // btnSi
            // 
            btnSi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnSi.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnSi.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnSi.FlatAppearance.BorderSize = 0;
            btnSi.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnSi.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnSi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnSi.ForeColor = System.Drawing.Color.White;
            btnSi.Location = new System.Drawing.Point(147, 127);
            btnSi.Name = "btnSi";
            btnSi.Size = new System.Drawing.Size(90, 40);
            btnSi.TabIndex = 6;
            btnSi.Text = "&Sí";
            btnSi.UseVisualStyleBackColor = false;
            // 
            // btnNo
            // 
            btnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnNo.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnNo.FlatAppearance.BorderSize = 0;
            btnNo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnNo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnNo.ForeColor = System.Drawing.Color.White;
            btnNo.Location = new System.Drawing.Point(247, 127);
            btnNo.Name = "btnNo";
            btnNo.Size = new System.Drawing.Size(90, 40);
            btnNo.TabIndex = 7;
            btnNo.Text = "&No";
            btnNo.UseVisualStyleBackColor = false;
            // 
            // ConvertirPDFA
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            cerrarConEscape = true;
            ClientSize = new System.Drawing.Size(468, 176);
            Controls.Add(btnNo);
            Controls.Add(btnSi);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConvertirPDFA";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Convertir";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(ConvertirPDFA_FormClosing);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

    }
}
