/*
 * Edits the list of collection days for one predefined collection-day record. Call Inicializar
 * first (store context, grid column), then CargarDatos to bind the list. The add and remove
 * buttons change the list, and write to ServicioCobros immediately only when idDiasCobro is above
 * 0. For a new record, GuardarDatos writes every pending line once the caller has the new id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Días del mes de un día de cobro predefinido. En un día de cobro ya guardado los cambios se
    /// guardan al momento; en uno nuevo, con GuardarDatos.
    /// </summary>
    public class pnlAltaDias : MNUserControl
    {
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Zero means the record is not saved yet, so changes stay in memory only.
        /// </summary>
        private int idDiasCobro;
        /// <summary>
        /// Bound to the grid. CargarDatos replaces it and rebinds, so code must not keep references
        /// across loads.
        /// </summary>
        private BindingList<linediascobro> dias = new BindingList<linediascobro>();

        private GarraNix grid;
        private NumericUpDown numDia;
        private Button btnAnadir;
        private Button btnQuitar;

        public pnlAltaDias()
        {
            InitializeComponent();
        }

        public void Inicializar(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            grid.añadirColumnas(new List<IColumnaGrid> { new ColumnaGridNumero("Día", "idiacobro", 80) });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
        }

        /// <summary>
        /// Carga los días del día de cobro; null para uno nuevo.
        /// </summary>
        public void CargarDatos(diascobro diacobro)
        {
            // A null record or an id of 0 both count as new.
            idDiasCobro = diacobro?.id ?? 0;
            dias = idDiasCobro > 0
                ? new BindingList<linediascobro>(ServicioCobros.obtenerLineDiasCobro(instancia, numEmpresa, idDiasCobro))
                : new BindingList<linediascobro>();
            grid.DataSource = dias;
        }

        public bool ExistenDias()
        {
            return dias.Count > 0;
        }

        /// <summary>
        /// Guarda los días de un día de cobro nuevo con su id.
        /// </summary>
        public void GuardarDatos(int iddiascobro)
        {
            // Runs only for a valid id on a record not yet saved, so lines are never created
            // twice. Setting idDiasCobro afterwards makes later edits save immediately.
            if (iddiascobro <= 0 || idDiasCobro > 0) return;
            foreach (linediascobro linea in dias)
            {
                linea.iddiascobro = iddiascobro;
                // Keeps the stored id so Quitar can delete the line later.
                linea.id = ServicioCobros.crearLinediascobro(instancia, numEmpresa, linea);
            }
            idDiasCobro = iddiascobro;
        }

        private void btnAnadir_Click(object sender, EventArgs e)
        {
            int dia = (int)numDia.Value;
            // Adding a day that is already listed does nothing.
            if (dias.Any(d => d.idiacobro == dia)) return;
            linediascobro linea = new linediascobro { idiacobro = dia };
            if (idDiasCobro > 0)
            {
                linea.iddiascobro = idDiasCobro;
                linea.id = ServicioCobros.crearLinediascobro(instancia, numEmpresa, linea);
            }
            dias.Add(linea);
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            int fila = grid.GetFilaSeleccionada();
            // A negative or out-of-range row is ignored.
            if (fila < 0 || fila >= dias.Count) return;
            linediascobro linea = dias[fila];
            if (idDiasCobro > 0)
                ServicioCobros.eliminarLinediascobro(instancia, numEmpresa, linea.id);
            dias.RemoveAt(fila);
        }

        private void InitializeComponent()
        {
            this.grid = new GarraNix();
            this.numDia = new NumericUpDown();
            this.btnAnadir = new Button();
            this.btnQuitar = new Button();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.numDia)).BeginInit();
            this.SuspendLayout();
            // 
            // numDia
            // 
            this.numDia.Location = new Point(6, 6);
            this.numDia.Maximum = 31;
            this.numDia.Minimum = 1;
            this.numDia.Name = "numDia";
            this.numDia.Size = new Size(60, 20);
            this.numDia.Value = 1;
            // 
            // btnAnadir
            // 
            this.btnAnadir.Location = new Point(72, 4);
            this.btnAnadir.Name = "btnAnadir";
            this.btnAnadir.Size = new Size(75, 24);
            this.btnAnadir.Text = "Añadir";
            this.btnAnadir.Click += new EventHandler(this.btnAnadir_Click);
            // 
            // btnQuitar
            // 
            this.btnQuitar.Location = new Point(153, 4);
            this.btnQuitar.Name = "btnQuitar";
            this.btnQuitar.Size = new Size(75, 24);
            this.btnQuitar.Text = "Quitar";
            this.btnQuitar.Click += new EventHandler(this.btnQuitar_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.Location = new Point(6, 34);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(288, 160);
            // 
            // pnlAltaDias
            // 
            this.Controls.Add(this.numDia);
            this.Controls.Add(this.btnAnadir);
            this.Controls.Add(this.btnQuitar);
            this.Controls.Add(this.grid);
            this.Name = "pnlAltaDias";
            this.Size = new Size(300, 200);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.numDia)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
