using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;

namespace Comun.Bonos.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lista de bonos predefinidos para elegir uno.
    /// </summary>
    public class frmBonosPredefinidos : LorreVik
    {
        private const string COL_ID = "id";

        private GarraNix grid;
        private Button btnAceptar;
        private Button btnCancelar;

        private readonly ContextoUsu contexto;
        private int idSeleccionado = -1;

        /// <summary>
        /// Si se listan también los bonos descatalogados.
        /// </summary>
        public bool MostrarDescatalogados { get; set; } = true;

        public frmBonosPredefinidos(ContextoUsu contexto, bool seleccion)
        {
            InitializeComponent();
            this.contexto = contexto;
            btnAceptar.Visible = seleccion;
            grid.añadirColumnas(new List<IColumnaGrid>
            {
                new ColumnaGridNumero("", COL_ID, 50, false),
                new ColumnaGridTexto("Referencia", "Referencia", 100),
                new ColumnaGridTexto("Descripción", "Descripcion", 250),
                new ColumnaGridMoneda("Importe", "Importe", 90)
            });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            grid.DataSource = ServicioBonos.obtenerListaBonosPredefinidos(((ContextoCom)contexto).instancia, contexto.numEmpresa, MostrarDescatalogados);
        }

        /// <summary>
        /// Id del bono predefinido elegido, o -1 si no se eligió ninguno.
        /// </summary>
        public int obtenerBonoSeleccionado()
        {
            return idSeleccionado;
        }

        private void Aceptar(object sender, EventArgs e)
        {
            if (!btnAceptar.Visible || grid.SelectedRows.Count == 0) return;
            idSeleccionado = ((Modelo.Entidades.bonopredef)grid.SelectedRows[0].DataBoundItem).id;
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
            this.grid.Size = new Size(456, 300);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(312, 320);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(393, 320);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmBonosPredefinidos
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(480, 357);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmBonosPredefinidos";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bonos predefinidos";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
