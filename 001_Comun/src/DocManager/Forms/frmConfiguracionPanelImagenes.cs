/*
 * Lets the user choose how many image columns to show, from 1 to NumeroMaximoDeColumnas. The combo
 * is filled right after the controls are created. On Load, the saved value is read from a
 * GestionConfiguracion built for the instance and the operator's code. Guardar writes the
 * selection back under the same key and closes; Cancelar closes without saving.
 */
using Comun.Configuracion;
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.DocManager.Forms
{
    public class frmConfiguracionPanelImagenes : LorreVik
    {

        #region campos
        /// <summary>
        /// Upper bound of the combo's range; it is also the default when nothing has been saved.
        /// </summary>
        private static readonly int NumeroMaximoDeColumnas = 3;
        /// <summary>
        /// Configuration key used for both reading in Load and saving in btnAceptar_Click.
        /// </summary>
        private readonly string NumeroColumnasImagenes = "NumeroColumnasImagenes";
        private GestionConfiguracion configuracion;
        private Dictionary<string, configDocumentacion> config = new Dictionary<string, configDocumentacion>();
        private string _instancia = Comun.AppContext.AppContext.instancia;
        private Operador _operador = Comun.AppContext.AppContext.operador;
        private int _numEmpresa = Comun.AppContext.AppContext.numEmpresa;
        private Modelo.Entidades.config _configuracion = Comun.AppContext.AppContext.configuracion;
        #endregion campos
        System.Windows.Forms.Panel pnlBotones;
        DaltaVia_WinForms btnAceptar;
        DaltaVia_WinForms btnCancelar;
        System.Windows.Forms.FlowLayoutPanel flowPaneles;
        System.Windows.Forms.Panel pnlDocumentos;
        System.Windows.Forms.Label lblColumnas;
        System.Windows.Forms.ComboBox comboNumeroDeColumnas;
        System.Windows.Forms.Label lblPaginasFirma;
        private System.ComponentModel.IContainer components = null;
        #region Constructores

        public frmConfiguracionPanelImagenes()
        {
            InitializeComponent();
            InicializarCombo();
        }

        /// <summary>
        /// Field initializers have already copied the AppContext values; these assignments replace
        /// them with the caller's values before any control exists.
        /// </summary>
        public frmConfiguracionPanelImagenes(Operador operador, string instancia, int numEmpresa, Modelo.Entidades.config configuracion)
        {
            _operador = operador;
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _configuracion = configuracion;
            InitializeComponent();
            // Must come after InitializeComponent, which creates comboNumeroDeColumnas.
            InicializarCombo();
        }

        #endregion Constructores

        private void frmConfiguracionPanelImagenes_Load(object sender, EventArgs e)
        {
            // The operator must be an OperadorLogin; any other type makes the cast throw here.
            configuracion = new GestionConfiguracion(_instancia, ((OperadorLogin)_operador).CodOpe);
            int columnas = configuracion.GetValor<int>(NumeroColumnasImagenes);
            // A stored 0 is taken as "not set" and selects 3. The value is matched against the
            // integer items, so a stored 2 selects the item 2.
            comboNumeroDeColumnas.SelectedItem = columnas == 0 ? NumeroMaximoDeColumnas : columnas;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The items are the integers 1 to 3, so their text always parses back to the same
            // number.
            int columnas = int.Parse(comboNumeroDeColumnas.SelectedItem.ToString());
            configuracion.GuardarConfiguración<int>(NumeroColumnasImagenes, columnas);
            Close();
        }

        private void InicializarCombo()
        {
            comboNumeroDeColumnas.Items.Clear();
            // Matching the drop-down height to the item count shows every choice without
            // scrolling.
            comboNumeroDeColumnas.MaxDropDownItems = NumeroMaximoDeColumnas;
            for (int columna = 1; columna <= NumeroMaximoDeColumnas; columna++)
                comboNumeroDeColumnas.Items.Add(columna);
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
            pnlBotones = new System.Windows.Forms.Panel();
            btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            flowPaneles = new System.Windows.Forms.FlowLayoutPanel();
            pnlDocumentos = new System.Windows.Forms.Panel();
            lblColumnas = new System.Windows.Forms.Label();
            comboNumeroDeColumnas = new System.Windows.Forms.ComboBox();
            lblPaginasFirma = new System.Windows.Forms.Label();
            pnlBotones.SuspendLayout();
            flowPaneles.SuspendLayout();
            pnlDocumentos.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBotones
            // 
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBotones.Location = new System.Drawing.Point(0, 129);
            pnlBotones.Name = "pnlBotones";
            pnlBotones.Size = new System.Drawing.Size(325, 62);
            pnlBotones.TabIndex = 13;
            // 
            // btnAceptar
            // 
            btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnAceptar.FlatAppearance.BorderSize = 0;
            btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnAceptar.ForeColor = System.Drawing.Color.White;
            btnAceptar.Location = new System.Drawing.Point(65, 10);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(90, 40);
            btnAceptar.TabIndex = 1;
            btnAceptar.Text = "&Guardar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += new System.EventHandler(btnAceptar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancelar.FlatAppearance.BorderSize = 0;
            btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnCancelar.ForeColor = System.Drawing.Color.White;
            btnCancelar.Location = new System.Drawing.Point(165, 10);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(90, 40);
            btnCancelar.TabIndex = 2;
            btnCancelar.Text = "&Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new System.EventHandler(btnCancelar_Click);
            // 
            // flowPaneles
            // 
            flowPaneles.BackColor = System.Drawing.Color.White;
            flowPaneles.Controls.Add(pnlDocumentos);
            flowPaneles.Location = new System.Drawing.Point(12, 12);
            flowPaneles.Name = "flowPaneles";
            flowPaneles.Size = new System.Drawing.Size(300, 70);
            flowPaneles.TabIndex = 12;
            // 
            // pnlDocumentos
            // 
            pnlDocumentos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlDocumentos.Controls.Add(lblPaginasFirma);
            pnlDocumentos.Controls.Add(comboNumeroDeColumnas);
            pnlDocumentos.Controls.Add(lblColumnas);
            pnlDocumentos.Location = new System.Drawing.Point(33, 10);
            pnlDocumentos.Margin = new System.Windows.Forms.Padding(33, 10, 3, 3);
            pnlDocumentos.Name = "pnlDocumentos";
            pnlDocumentos.Size = new System.Drawing.Size(230, 50);
            pnlDocumentos.TabIndex = 1;
            // 
            // lblColumnas
            // 
            lblColumnas.AutoSize = true;
            lblColumnas.Location = new System.Drawing.Point(5, 5);
            lblColumnas.Name = "lblColumnas";
            lblColumnas.Size = new System.Drawing.Size(221, 13);
            lblColumnas.TabIndex = 0;
            lblColumnas.Text = "Seleccione el número de columnas a mostrar:";
            // 
            // comboNumeroDeColumnas
            // 
            comboNumeroDeColumnas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboNumeroDeColumnas.FormattingEnabled = true;
            comboNumeroDeColumnas.Location = new System.Drawing.Point(132, 26);
            comboNumeroDeColumnas.Name = "comboNumeroDeColumnas";
            comboNumeroDeColumnas.Size = new System.Drawing.Size(46, 21);
            comboNumeroDeColumnas.TabIndex = 1;
            // 
            // lblPaginasFirma
            // 
            lblPaginasFirma.AutoSize = true;
            lblPaginasFirma.Location = new System.Drawing.Point(44, 29);
            lblPaginasFirma.Name = "lblPaginasFirma";
            lblPaginasFirma.Size = new System.Drawing.Size(82, 13);
            lblPaginasFirma.TabIndex = 0;
            lblPaginasFirma.Text = "Nº de columnas";
            // 
            // frmConfiguracionPanelImagenes
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            cerrarConEscape = true;
            ClientSize = new System.Drawing.Size(325, 191);
            Controls.Add(pnlBotones);
            Controls.Add(flowPaneles);
            Estilo = LorreVik.EEstilo.LorreVikGestion;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fromConfiguracionPanelImagenes";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Configuración";
            Load += new System.EventHandler(frmConfiguracionPanelImagenes_Load);
            pnlBotones.ResumeLayout(false);
            flowPaneles.ResumeLayout(false);
            pnlDocumentos.ResumeLayout(false);
            pnlDocumentos.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

    }
}
