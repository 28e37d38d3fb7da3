using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;

namespace Comun.CuentaBanco
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una de las cuentas bancarias de una ficha.
    /// </summary>
    public class frmSeleccionarCuentaBanco : LorreVik
    {
        private GarraNix grid;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Línea de la cuenta elegida; -1 si no se elige ninguna.
        /// </summary>
        public int LineaSeleccionada { get; private set; } = -1;

        public frmSeleccionarCuentaBanco(string instancia, int numEmpresa, int icodcli)
        {
            InitializeComponent();
            grid.añadirColumnas(new List<IColumnaGrid>
            {
                new ColumnaGridTexto("", "linea", 50, false),
                new ColumnaGridTexto("Cuenta", "CuentaBanco", 180),
                new ColumnaGridTexto("IBAN", "IBAN", 220),
                new ColumnaGridTexto("BIC/SWIFT", "BicSwift", 100)
            });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.DataSource = ServicioClientes.obtenerBancos(instancia, numEmpresa, icodcli);
        }

        private void Aceptar(object sender, EventArgs e)
        {
            int fila = grid.GetFilaSeleccionada();
            if (fila < 0) return;
            LineaSeleccionada = Convert.ToInt32(((DataRowView)grid.Rows[fila].DataBoundItem)["linea"]);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.grid = new GarraNix();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.Location = new Point(12, 12);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(516, 220);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(372, 240);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(453, 240);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarCuentaBanco
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(540, 277);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarCuentaBanco";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cuentas bancarias";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
