/*
 * Shows the odontogram's tooth labels as a multi-column checklist with the caller's pieces
 * pre-checked, and on Aceptar writes back the checked labels plus two flags. The multiple flag
 * decides whether more than one piece may be checked, which lstPiezas_ItemCheck enforces. It also
 * decides whether the two checkboxes can be used, and without it both flags always come back
 * false. Cancelling leaves the properties as the constructor set them, copies of the arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Odontograma.Auxiliar;

namespace Comun.Odontograma
{
    /// <summary>
    /// Elección de las piezas de un tratamiento entre las etiquetas del odontograma de la sesión. Con varias piezas
    /// se puede multiplicar el importe por el número de piezas, o dar de alta un tratamiento por pieza (alta en bloque).
    /// </summary>
    public class frmSeleccionarDientes : Controles.IxraLix.LorreVik
    {
        private readonly bool multiple;
        private CheckedListBox lstPiezas;
        private CheckBox chkMultiplicarImporte;
        private CheckBox chkAltaBloque;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary> Piezas marcadas, en el orden de la lista </summary>
        public List<string> seleccionados { get; private set; }

        /// <summary> Un tratamiento por pieza </summary>
        public bool altabloque { get; private set; }

        /// <summary> El importe se multiplica por el número de piezas </summary>
        public bool multiplicarImporte { get; private set; }

        public frmSeleccionarDientes(string instancia, int numEmpresa, SesionOdontograma sesion, bool adulto, List<string> seleccionados,
            bool multiple, bool multiplicarImporte, bool altabloque, bool mostrarCampoDiente = false)
        {
            this.multiple = multiple;
            // Copied so the caller's list is never changed; a null list starts with nothing
            // checked.
            this.seleccionados = new List<string>(seleccionados ?? new List<string>());
            this.multiplicarImporte = multiplicarImporte;
            this.altabloque = altabloque;
            InitializeComponent();
            Text = mostrarCampoDiente ? "Seleccionar dientes" : "Seleccionar piezas";

            foreach (string etiqueta in Etiquetas.obtenerEtiquetasDientes(instancia, numEmpresa, sesion.IdOdontograma, sesion.modulo, adulto))
                lstPiezas.Items.Add(etiqueta, this.seleccionados.Contains(etiqueta));

            chkMultiplicarImporte.Checked = multiplicarImporte;
            chkAltaBloque.Checked = altabloque;
            // The checkboxes show the incoming flags but can only be changed in multiple mode.
            chkMultiplicarImporte.Enabled = chkAltaBloque.Enabled = multiple;
        }

        private void InitializeComponent()
        {
            this.lstPiezas = new CheckedListBox();
            this.chkMultiplicarImporte = new CheckBox();
            this.chkAltaBloque = new CheckBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lstPiezas
            // 
            this.lstPiezas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstPiezas.CheckOnClick = true;
            this.lstPiezas.ColumnWidth = 50;
            this.lstPiezas.Location = new Point(12, 12);
            this.lstPiezas.MultiColumn = true;
            this.lstPiezas.Name = "lstPiezas";
            this.lstPiezas.Size = new Size(416, 244);
            this.lstPiezas.ItemCheck += new ItemCheckEventHandler(this.lstPiezas_ItemCheck);
            // 
            // chkMultiplicarImporte
            // 
            this.chkMultiplicarImporte.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkMultiplicarImporte.AutoSize = true;
            this.chkMultiplicarImporte.Location = new Point(12, 264);
            this.chkMultiplicarImporte.Name = "chkMultiplicarImporte";
            this.chkMultiplicarImporte.Text = "Multiplicar el importe por el número de piezas";
            // 
            // chkAltaBloque
            // 
            this.chkAltaBloque.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkAltaBloque.AutoSize = true;
            this.chkAltaBloque.Location = new Point(12, 288);
            this.chkAltaBloque.Name = "chkAltaBloque";
            this.chkAltaBloque.Text = "Un tratamiento por pieza";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(272, 316);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(353, 316);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarDientes
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(440, 352);
            this.Controls.Add(this.lstPiezas);
            this.Controls.Add(this.chkMultiplicarImporte);
            this.Controls.Add(this.chkAltaBloque);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarDientes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void lstPiezas_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the item's state changes, so CheckedIndices does not yet
            // include e.Index; in multiple mode, or when unchecking, there is nothing to do.
            if (multiple || e.NewValue != CheckState.Checked)
                return;
            // ToList copies the indices because SetItemChecked changes CheckedIndices during the
            // loop; each uncheck raises this handler again with Unchecked, which returns at once.
            // For example, with piece 2 checked, checking piece 5 unchecks piece 2.
            foreach (int indice in lstPiezas.CheckedIndices.Cast<int>().ToList())
            {
                if (indice != e.Index)
                    lstPiezas.SetItemChecked(indice, false);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            seleccionados = new List<string>();
            // The order is the list order, not the order in which the user checked the pieces.
            foreach (object pieza in lstPiezas.CheckedItems)
                seleccionados.Add(pieza.ToString());
            // Forced to false outside multiple mode, whatever the checkboxes showed.
            multiplicarImporte = multiple && chkMultiplicarImporte.Checked;
            altabloque = multiple && chkAltaBloque.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
