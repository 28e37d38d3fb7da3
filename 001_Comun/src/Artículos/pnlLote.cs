/*
 * Lets the user choose the warehouse, whether the line moves stock, and its lot. Inicializar loads
 * the warehouses and must run before the lot button does anything. idalmacen may be set before or
 * after it, because SeleccionarAlmacen waits for the data and runs again on load. The cargando
 * flag stops the combo's change handler from overwriting _idalmacen while code fills or selects
 * the combo. The two flags are exposed as short values 1 or 0, and automatic lot disables the lot
 * box and its button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Contexto;

namespace Comun.Artículos
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Almacén, movimiento de stock y lote de una línea de artículo.
    /// </summary>
    public class pnlLote : UserControl
    {
        private ContextoUsu contexto = null;
        /// <summary>
        /// Holds the chosen warehouse apart from the combo, so a value set before the warehouses
        /// load is not lost.
        /// </summary>
        private int? _idalmacen = null;
        private bool cargando = false;

        private Label lblAlmacen;
        private ComboBox cboAlmacen;
        private CheckBox chkMovStock;
        private CheckBox chkLoteAuto;
        private Label lblLote;
        private TextBox txtLote;
        private Button btnLote;

        public int? idarticulo { get; set; }

        public int? idalmacen
        {
            get { return _idalmacen; }
            set
            {
                _idalmacen = value;
                // Before Inicializar this only stores the value, because the combo has no data
                // yet.
                SeleccionarAlmacen();
            }
        }

        public short? bmovstock
        {
            // Never returns null: an unchecked box gives 0.
            get { return chkMovStock.Checked ? (short?)1 : (short?)0; }
            // Only 1 checks the box; null, 0 or any other value unchecks it.
            set { chkMovStock.Checked = value == 1; }
        }

        public short? bselloteauto
        {
            get { return chkLoteAuto.Checked ? (short?)1 : (short?)0; }
            set { chkLoteAuto.Checked = value == 1; }
        }

        public string lote
        {
            get { return txtLote.Text; }
            // A null lot is shown as empty text.
            set { txtLote.Text = value ?? ""; }
        }

        public pnlLote()
        {
            lblAlmacen = new Label { Text = "Almacén", AutoSize = true, Location = new Point(3, 8) };
            cboAlmacen = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(58, 4), Size = new Size(130, 21) };
            chkMovStock = new CheckBox { Text = "Mover stock", AutoSize = true, Location = new Point(196, 6) };
            chkLoteAuto = new CheckBox { Text = "Lote automático", AutoSize = true, Location = new Point(286, 6) };
            lblLote = new Label { Text = "Lote", AutoSize = true, Location = new Point(3, 32) };
            txtLote = new TextBox { Location = new Point(58, 28), Size = new Size(130, 20) };
            btnLote = new Button { Text = "...", Location = new Point(192, 27), Size = new Size(26, 22) };

            cboAlmacen.SelectedIndexChanged += cboAlmacen_SelectedIndexChanged;
            chkLoteAuto.CheckedChanged += (s, e) => ActualizarLote();
            btnLote.Click += btnLote_Click;

            Controls.AddRange(new Control[] { lblAlmacen, cboAlmacen, chkMovStock, chkLoteAuto, lblLote, txtLote, btnLote });
            Size = new Size(526, 51);
            // Sets the initial enabled state of the lot controls to match the unchecked
            // automatic-lot box.
            ActualizarLote();
        }

        /// <summary>
        /// Carga los almacenes. Con habilitado false el panel queda deshabilitado.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, bool habilitado)
        {
            this.contexto = contexto;
            // Binding DataSource raises SelectedIndexChanged. Without the flag, that would replace
            // _idalmacen with the first warehouse before SeleccionarAlmacen applies the stored
            // value.
            cargando = true;
            DataTable tabla = ServicioAlmacenes.ObtenerListadoAlmacenes(contexto, true);
            cboAlmacen.DisplayMember = "nombre";
            cboAlmacen.ValueMember = "id";
            cboAlmacen.DataSource = tabla;
            cargando = false;
            // Only visibility depends on the configuration; a warehouse is still selected and
            // returned when the combo is hidden.
            lblAlmacen.Visible = cboAlmacen.Visible = contexto.configuracion.bveralmacen;
            SeleccionarAlmacen();
            Enabled = habilitado;
        }

        private void SeleccionarAlmacen()
        {
            if (cboAlmacen.DataSource == null) return;
            cargando = true;
            // Without a stored value, the first warehouse is shown (index -1 if the list is
            // empty). _idalmacen stays null because the change handler is muted.
            if (_idalmacen.HasValue)
                cboAlmacen.SelectedValue = _idalmacen.Value;
            else
                cboAlmacen.SelectedIndex = cboAlmacen.Items.Count > 0 ? 0 : -1;
            cargando = false;
        }

        private void cboAlmacen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cargando) return;
            // Stores null when the selected value is not an int, for example when nothing is
            // selected.
            _idalmacen = cboAlmacen.SelectedValue is int ? (int?)cboAlmacen.SelectedValue : null;
        }

        /// <summary>
        /// Con lote automático el lote lo elige el movimiento de stock.
        /// </summary>
        private void ActualizarLote()
        {
            txtLote.Enabled = btnLote.Enabled = !chkLoteAuto.Checked;
        }

        private void btnLote_Click(object sender, EventArgs e)
        {
            // Does nothing until Inicializar has run and the article is known.
            if (contexto == null || !idarticulo.HasValue) return;
            // Passes the current warehouse, which may be null. The chosen lot replaces the text
            // only when the dialog returns OK.
            using (var frm = new frmSeleccionarLote(((ContextoCom)contexto).instancia, contexto.numEmpresa, _idalmacen, idarticulo.Value))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    txtLote.Text = frm.LoteSeleccionado;
            }
        }
    }
}
