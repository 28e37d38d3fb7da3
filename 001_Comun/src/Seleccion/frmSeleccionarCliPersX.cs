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
    /// Selección de un registro de un fichero personalizado del cliente (clipersN).
    /// </summary>
    public class frmSeleccionarCliPersX : LorreVik
    {
        private const string COL_LINEA = "Linea";

        private GarraNix grid;
        private Button btnAceptar;
        private Button btnCancelar;

        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int numCliPers;
        private readonly int icodcli;

        /// <summary>
        /// Registro elegido.
        /// </summary>
        public clipersX cliPers { get; private set; }

        public frmSeleccionarCliPersX(string instancia, int numEmpresa, int numCliPers, int icodcli)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.numCliPers = numCliPers;
            this.icodcli = icodcli;
            grid.añadirColumnas(new List<IColumnaGrid>
            {
                new ColumnaGridNumero("", COL_LINEA, 50, false),
                new ColumnaGridTexto("Dirección", "Perso1", 200),
                new ColumnaGridTexto("Provincia", "Perso2", 100),
                new ColumnaGridTexto("C.P.", "Perso3", 80),
                new ColumnaGridTexto("Población", "Perso4", 120)
            });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            grid.DataSource = ServicioCliPersX.obtenerCliPersX(instancia, numEmpresa, icodcli, numCliPers);
        }

        private void Aceptar(object sender, EventArgs e)
        {
            int fila = grid.GetFilaSeleccionada();
            if (fila < 0) return;
            int linea = Convert.ToInt32(((DataRowView)grid.Rows[fila].DataBoundItem)[COL_LINEA]);
            cliPers = ServicioCliPersX.buscarCliPersX(instancia, numEmpresa, icodcli, linea, numCliPers);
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
            this.grid.Size = new Size(456, 260);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(312, 280);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(393, 280);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarCliPersX
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(480, 317);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarCliPersX";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
