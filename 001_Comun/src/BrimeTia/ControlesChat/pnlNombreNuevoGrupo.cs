/*
 * Asks for the name of a new chat group and raises AceptarGrupo when the user confirms a name that
 * is not blank. The caller fills Destinatarios and reads NombreGrupo in its handler. This control
 * only checks the name and never reads the participants itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.FenbeNor.Entidades;

namespace Comun.BrimeTia.ControlesChat
{
    /// <summary> Pide el nombre del nuevo grupo de chat para los participantes elegidos </summary>
    public class pnlNombreNuevoGrupo : UserControl
    {
        public delegate void AceptarNuevoGrupoHandler(object sender, EventArgs e);

        public event AceptarNuevoGrupoHandler AceptarGrupo;

        private Label lblNombre;
        private TextBox txtNombre;
        private Button btnAceptar;

        /// <summary> Participantes del grupo </summary>
        public List<OperadorChat> Destinatarios { get; set; }

        /// <summary>
        /// The name is trimmed, so one made only of spaces counts as empty.
        /// </summary>
        public string NombreGrupo => txtNombre.Text.Trim();

        public pnlNombreNuevoGrupo()
        {
            InitializeComponent();
        }

        public void ReiniciarControl()
        {
            txtNombre.Text = string.Empty;
            txtNombre.Focus();
        }

        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextBox();
            this.btnAceptar = new Button();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new Point(12, 16);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Text = "Nombre del grupo";
            // 
            // txtNombre
            // 
            this.txtNombre.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtNombre.Location = new Point(12, 36);
            this.txtNombre.MaxLength = 100;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(420, 20);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(357, 66);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Crear";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // pnlNombreNuevoGrupo
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.btnAceptar);
            this.Name = "pnlNombreNuevoGrupo";
            this.Size = new Size(445, 114);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A blank name shows a notice, and the event is not raised.
            if (string.IsNullOrEmpty(NombreGrupo))
            {
                MessageBoxHelper.ShowInfo("Indica el nombre del grupo");
                return;
            }
            AceptarGrupo?.Invoke(this, EventArgs.Empty);
        }
    }
}
