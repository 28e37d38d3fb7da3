using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de un banco de la tabla de bancos.
    /// </summary>
    public class frmSeleccionBancos : LorreVik
    {
        private const string COL_ID = "id";
        private const string COL_BANCO = "banco";
        private const string COL_CUENTA = "cuenta";

        private DataTable bancos;

        private TextBox txtFiltro;
        private GarraNix grid;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Id del banco elegido; 0 si no se elige ninguno.
        /// </summary>
        public int CodBanco { get; private set; }

        public frmSeleccionBancos(ContextoUsu contexto)
        {
            InitializeComponent();
            bancos = ServicioBancos.obtenerListaBancos(((ContextoCom)contexto).instancia, contexto.numEmpresa);
            grid.añadirColumnas(new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 50, false),
                new ColumnaGridTexto("Banco", COL_BANCO, 250),
                new ColumnaGridTexto("Cuenta", COL_CUENTA, 200)
            });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.DataSource = bancos.DefaultView;
        }

        private void Filtrar(object sender, EventArgs e)
        {
            string texto = txtFiltro.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            bancos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{2}%' OR {1} LIKE '%{2}%'", COL_BANCO, COL_CUENTA, texto);
        }

        private void Aceptar(object sender, EventArgs e)
        {
            int fila = grid.GetFilaSeleccionada();
            if (fila < 0) return;
            CodBanco = Convert.ToInt32(((DataRowView)grid.Rows[fila].DataBoundItem)[COL_ID]);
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
            this.txtFiltro.Size = new Size(476, 20);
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
            this.grid.Size = new Size(476, 300);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(332, 346);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(413, 346);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionBancos
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(500, 383);
            this.Controls.Add(this.txtFiltro);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionBancos";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bancos";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
