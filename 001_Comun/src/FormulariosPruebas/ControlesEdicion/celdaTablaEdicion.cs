/*
 * A single cell of a table editor that picks its role from its position when it loads: the cell at
 * row 0, column 0 is the corner, other cells in row 0 or column 0 are headers with an editable
 * label and a delete icon, and all other cells are type selectors. Header cells raise
 * CambioEtiqueta after a rename dialog is confirmed and EliminacionCelda when the icon is clicked.
 * Type cells raise CambioSeleccion when the combo changes. Each event carries the cell's own row
 * and column, so one owner can listen to every cell.
 */
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Servicios.ServicioPruebasForms;

namespace Comun.FormulariosPruebas.ControlesEdicion
{
    public partial class celdaTablaEdicion : UserControl
    {
        public delegate void EtiquetaCambiada(int fila, int col, string etiqueta);
        public delegate void SeleccionCambiada(int fila, int col, ServicioPruebasForms.TipoCeldaTabla tipoSel);
        public delegate void CeldaEliminada(int fila, int col);

        /// <summary>
        /// Stored cell data, read only by type cells to choose their first selection; it may be
        /// null.
        /// </summary>
        private pruebastablacelda pruebascelda;
        private int fila = 0, col = 0;

        private Label lblCabecera;
        private MNComboBox combo;
        Panel contenedor;

        public event EtiquetaCambiada CambioEtiqueta;
        public event SeleccionCambiada CambioSeleccion;
        public event CeldaEliminada EliminacionCelda;

        /// <summary>
        /// Copied into the header label only when the control loads, so it must be set before then.
        /// </summary>
        public string Etiqueta { get; set; }

        public celdaTablaEdicion(int fila, int col, pruebastablacelda pruebascelda)
        {
            InitializeComponent();
            this.fila = fila;
            this.col = col;
            this.pruebascelda = pruebascelda;
        }

        private void AgregarCabecera()
        {
            lblCabecera = new Label();
            lblCabecera.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblCabecera.AutoSize = false;
            lblCabecera.BorderStyle = BorderStyle.None;
            lblCabecera.Location = new Point(0, 0);
            lblCabecera.Name = "lblCabecera";
            lblCabecera.TabIndex = 0;
            lblCabecera.Font = MNCampo.FontPorDefecto;
            lblCabecera.Text = Etiqueta;
            lblCabecera.TextAlign = ContentAlignment.MiddleLeft;
            lblCabecera.Click += celdaTablaEdicion_Click;
            lblCabecera.Dock = DockStyle.Fill;
            // Placed at Width - 30 using the width at load time, and then kept against the right
            // edge by its anchor.
            PictureBox pbEliminar = new PictureBox();
            pbEliminar.Anchor = AnchorStyles.Right;
            pbEliminar.Image = Resources.eliminar;
            pbEliminar.Location = new Point(Width - 30, 15);
            pbEliminar.Name = "pbEliminar";
            pbEliminar.Size = new Size(30, 28);
            pbEliminar.SizeMode = PictureBoxSizeMode.CenterImage;
            pbEliminar.TabIndex = 1;
            pbEliminar.TabStop = false;
            pbEliminar.Click += pbEliminar_Click;
            // Added before the fill-docked label so that it has index 0 in the collection, stays
            // in front of the label and can still be clicked.
            contenedor.Controls.Add(pbEliminar);
            contenedor.Controls.Add(lblCabecera);
            // Clicks on the label or on the bare container both open the rename dialog.
            contenedor.Click += celdaTablaEdicion_Click;
        }

        private void AgregarControl()
        {
            Padding = new Padding(0, 5, 0, 0);

            combo = new MNComboBox();
            combo.BorderColor = Color.Transparent;
            combo.HideBoxBorder = false;
            // The list order must stay in step with both switches: 0 Vacío, 1 Texto, 2 Numérico, 3
            // Desplegable.
            combo.AsignarDataSource(new List<string> { "Vacío", "Texto", "Numérico", "Desplegable" });
            combo.SetAsDropDownListWithWhiteBackGround(10.5f);
            combo.Location = new Point(0, 0);
            combo.Anchor = AnchorStyles.None;
            combo.AutoSize = false;
            combo.Dock = DockStyle.Fill;
            combo.Font = MNCampo.FontPorDefecto;
            contenedor.Controls.Add(combo);

            // A null cell counts as Texto and selects index 1; any type value not listed selects 0
            // (Vacío).
            switch (pruebascelda?.tipo ?? (int)ServicioPruebasForms.TipoCeldaTabla.Texto)
            {
                case (int)ServicioPruebasForms.TipoCeldaTabla.Texto:
                    combo.SelectedIndex = 1;
                    break;
                case (int)ServicioPruebasForms.TipoCeldaTabla.Numerico:
                    combo.SelectedIndex = 2;
                    break;
                case (int)ServicioPruebasForms.TipoCeldaTabla.Combo:
                    combo.SelectedIndex = 3;
                    break;
                default:
                    combo.SelectedIndex = 0;
                    break;
            }

            // Subscribed only after the first selection has been set, so setting it does not raise
            // CambioSeleccion.
            combo.SelectedIndexChanged += IndexComboChanged;
        }

        private void AgregarCeldaVacia()
        {
            if (fila > 0 || col > 0) BackColor = Color.Gray;
        }

        private void CambiarEtiqueta()
        {
            // The dialog is disposed on every path; Cancel or any other result leaves the label
            // unchanged and raises no event.
            using (frmCambiarLabel frm = new frmCambiarLabel(lblCabecera.Text))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    lblCabecera.Text = frm.Texto;
                    CambioEtiqueta?.Invoke(fila, col, frm.Texto);
                }
            }
        }

        private void celdaTablaEdicion_Load(object sender, EventArgs e)
        {
            SuspendLayout();
            // The checks run in this order so the corner cell is excluded before the header test,
            // which would also match row 0 and column 0.
            if (fila == 0 && col == 0) AgregarCeldaVacia();
            else if (fila == 0 || col == 0) AgregarCabecera();
            else AgregarControl();
            ResumeLayout(false);
        }

        private void celdaTablaEdicion_Click(object sender, EventArgs e)
        {
            CambiarEtiqueta();
        }

        private void IndexComboChanged(object sender, EventArgs e)
        {
            ServicioPruebasForms.TipoCeldaTabla tipoSel;
            // This maps back to the type in the reverse of the switch in AgregarControl; any other
            // index, including -1 when nothing is selected, gives Vacio.
            switch (combo.SelectedIndex)
            {
                case 1:
                    tipoSel = ServicioPruebasForms.TipoCeldaTabla.Texto;
                    break;
                case 2:
                    tipoSel = ServicioPruebasForms.TipoCeldaTabla.Numerico;
                    break;
                case 3:
                    tipoSel = ServicioPruebasForms.TipoCeldaTabla.Combo;
                    break;
                default:
                    tipoSel = ServicioPruebasForms.TipoCeldaTabla.Vacio;
                    break;
            }
            CambioSeleccion?.Invoke(fila, col, tipoSel);
        }

        private void pbEliminar_Click(object sender, EventArgs e)
        {
            EliminacionCelda?.Invoke(fila, col);
        }
    }
}
