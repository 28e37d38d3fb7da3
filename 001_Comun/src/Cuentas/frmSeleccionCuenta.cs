using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una cuenta contable del ejercicio entre los prefijos indicados.
    /// </summary>
    public class frmSeleccionCuenta : LorreVik
    {
        private const string COL_NUMERO = "numcta";
        private const string COL_DESCRIPCION = "descripcion";

        private readonly string prefijoMenor;
        private readonly bool mantenerPrefijo;
        private DataTable cuentas;

        private TextBox txtFiltro;
        private GarraNix grid;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Número de la cuenta elegida; null si no se elige ninguna.
        /// </summary>
        public string CuentaSeleccionada { get; private set; }

        public frmSeleccionCuenta(string instancia, int numEmpresa, int ejercicio, string prefijoMenor, string prefijoMayor, clientes cli, bool mantenerPrefijo)
        {
            InitializeComponent();
            this.prefijoMenor = prefijoMenor ?? "";
            this.mantenerPrefijo = mantenerPrefijo;
            Text = cli != null && !string.IsNullOrEmpty(cli.snombrecli) ? "Cuenta Contable - " + cli.snombrecli : "Cuenta Contable";

            cuentas = ServicioContabilidad.ObtenerCuentasContable(instancia, numEmpresa, ejercicio, false, prefijoMenor, prefijoMayor);
            grid.añadirColumnas(new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Núm. Cuenta", COL_NUMERO, 110),
                new ColumnaGridTexto("Descripción", COL_DESCRIPCION, 300)
            });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.DataSource = cuentas.DefaultView;

            txtFiltro.Text = mantenerPrefijo ? this.prefijoMenor : "";
            txtFiltro.SelectionStart = txtFiltro.Text.Length;
        }

        private void Filtrar(object sender, EventArgs e)
        {
            // With mantenerPrefijo the filter cannot drop the prefix.
            if (mantenerPrefijo && !txtFiltro.Text.StartsWith(prefijoMenor))
            {
                txtFiltro.Text = prefijoMenor;
                txtFiltro.SelectionStart = txtFiltro.Text.Length;
                return;
            }
            string texto = txtFiltro.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            cuentas.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '{2}%' OR {1} LIKE '%{2}%'", COL_NUMERO, COL_DESCRIPCION, texto);
        }

        private void Aceptar(object sender, EventArgs e)
        {
            int fila = grid.GetFilaSeleccionada();
            if (fila < 0) return;
            CuentaSeleccionada = Convert.ToString(grid.Rows[fila].Cells[COL_NUMERO].Value);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.txtFiltro = new TextBox();
            this.grid = new GarraNix();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFiltro
            // 
            this.txtFiltro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFiltro.Location = new Point(12, 12);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Size = new Size(436, 20);
            this.txtFiltro.TextChanged += new EventHandler(this.Filtrar);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.Location = new Point(12, 38);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(436, 300);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(292, 346);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(373, 346);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionCuenta
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(460, 383);
            this.Controls.Add(this.txtFiltro);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionCuenta";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
