/*
 * Asks for the zone of a treatment: either a root from a drop-down of PiezaRaiz names, or a 3 x 3
 * grid of toggle buttons for the visual definition. The zone type comes from the action and
 * decides which controls InitializeComponent creates. The incoming value preselects the controls,
 * and Aceptar converts the controls back into Seleccion, going through Globales for the visual
 * definition.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Odontogramas;
using Modelo.Odontogramas.Auxiliar;

namespace Comun.Odontograma
{
    /// <summary>
    /// Zona del tratamiento según su acción: la raíz (PiezaRaiz), o la definición visual de las caras, las nueve
    /// posiciones que Globales.obtenerValorObturacion guarda como un valor por encima de 1000.
    /// </summary>
    public class frmSeleccionarZona : Controles.IxraLix.LorreVik
    {
        private const int POSICIONES = 9;

        private readonly TipoZonaTratamiento tipoZona;
        private Label lblZona;
        private ComboBox cmbRaiz;
        private CheckBox[] chkPosiciones;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary> Zona elegida: índice de la raíz, o el valor de la definición visual; null sin zona </summary>
        public int? Seleccion { get; private set; }

        public frmSeleccionarZona(Accion accion, int? seleccion)
        {
            // Must be set before InitializeComponent, which reads it to choose the controls and
            // layout.
            tipoZona = Globales.GetTipoZona(accion);
            Seleccion = seleccion;
            InitializeComponent();

            if (tipoZona == TipoZonaTratamiento.Raiz)
            {
                cmbRaiz.Items.AddRange(Enum.GetNames(typeof(PiezaRaiz)));
                // A missing or out-of-range value leaves the drop-down with no selection.
                if (seleccion.HasValue && seleccion.Value >= 0 && seleccion.Value < cmbRaiz.Items.Count)
                    cmbRaiz.SelectedIndex = seleccion.Value;
            }
            else
            {
                // Without a current zone, 0 is passed and Globales decides the initial states.
                bool[] posiciones = Globales.obtenerPosicionesObturacion(seleccion ?? 0);
                for (int i = 0; i < POSICIONES; i++)
                    chkPosiciones[i].Checked = posiciones[i];
            }
        }

        /// <summary>
        /// Builds only the controls for the zone type. In the 3 x 3 grid, position i sits at column
        /// i % 3 and row i / 3, so i = 5 lands at (116, 70). The buttons go to a top of 72 or 144
        /// so they clear the last control.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblZona = new Label();
            this.cmbRaiz = new ComboBox();
            this.chkPosiciones = new CheckBox[POSICIONES];
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblZona
            // 
            this.lblZona.AutoSize = true;
            this.lblZona.Location = new Point(12, 12);
            this.lblZona.Name = "lblZona";
            this.lblZona.Text = tipoZona == TipoZonaTratamiento.Raiz ? "Raíz" : "Definición visual";
            this.Controls.Add(this.lblZona);
            if (tipoZona == TipoZonaTratamiento.Raiz)
            {
                // 
                // cmbRaiz
                // 
                this.cmbRaiz.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cmbRaiz.Location = new Point(12, 36);
                this.cmbRaiz.Name = "cmbRaiz";
                this.cmbRaiz.Size = new Size(156, 21);
                this.Controls.Add(this.cmbRaiz);
            }
            else
            {
                // 
                // chkPosiciones: rejilla de 3 x 3
                // 
                for (int i = 0; i < POSICIONES; i++)
                {
                    CheckBox chk = new CheckBox();
                    chk.Appearance = Appearance.Button;
                    chk.Location = new Point(12 + (i % 3) * 52, 36 + (i / 3) * 34);
                    chk.Name = "chkPosicion" + i;
                    chk.Size = new Size(48, 30);
                    chk.UseVisualStyleBackColor = true;
                    this.chkPosiciones[i] = chk;
                    this.Controls.Add(chk);
                }
            }
            int arriba = tipoZona == TipoZonaTratamiento.Raiz ? 72 : 144;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(12, arriba);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(93, arriba);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarZona
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(180, arriba + 37);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarZona";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar zona";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // With no root picked, Seleccion is null.
            if (tipoZona == TipoZonaTratamiento.Raiz)
                Seleccion = cmbRaiz.SelectedIndex < 0 ? (int?)null : cmbRaiz.SelectedIndex;
            else
            {
                bool[] posiciones = new bool[POSICIONES];
                // With no position checked, Seleccion is null rather than a value for an empty
                // grid, and the dialog still closes with OK.
                bool alguna = false;
                for (int i = 0; i < POSICIONES; i++)
                {
                    posiciones[i] = chkPosiciones[i].Checked;
                    alguna |= posiciones[i];
                }
                Seleccion = alguna ? Globales.obtenerValorObturacion(posiciones) : (int?)null;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
