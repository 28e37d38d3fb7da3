/*
 * Shows the recharge history of one voucher in a grid. A caller first passes the database
 * instance, company number and voucher id to inicializar. Each cargarDatos then binds the
 * recharges from ServicioBonos to the grid and reads the voucher. On the first call it also adds
 * columns chosen by that voucher's type. The designer code builds the grid and its styles when the
 * control is constructed.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Bonos.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Recharge history of one voucher. The columns depend on the voucher type, so they are built
    /// on the first cargarDatos rather than in inicializar.
    /// </summary>
    public class pnlRecargas : UserControl
    {
        /// <summary>
        /// Like instancia and idBono, this keeps its default until inicializar runs, so cargarDatos
        /// called first queries with 0 and null.
        /// </summary>
        private int numEmpresa = 0;

        /// <summary>
        /// Rejilla inicializada
        /// </summary>
        private bool rejillaInicializada = false;

        /// <summary>
        /// Instancia de la base de datos
        /// </summary>
        private string instancia = null;

        /// <summary>
        /// Bono
        /// </summary>
        private int idBono;

        /// <summary>
        /// Bono
        /// </summary>
        private bonos bono;

        /// <summary>
        /// Dispose releases this only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Controles.IxraLix.GarraNix gridRecargas;

        public pnlRecargas()
        {
            // Builds gridRecargas, so the grid exists before inicializar or cargarDatos can touch
            // it.
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the keys; nothing is loaded until cargarDatos.
        /// </summary>
        public void inicializar(string instancia, int numEmpresa, int idBono)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idBono = idBono;
        }

        public void cargarDatos()
        {
            // Rows are rebound on every call. On the first call they are bound before crearRejilla
            // has added any columns.
            gridRecargas.DataSource = ServicioBonos.obtenerRecargas(instancia, numEmpresa, idBono);
            // The voucher must be loaded before crearRejilla, whose switch reads bono.TipoBono.
            bono = ServicioBonos.buscarBonoCliente(instancia, numEmpresa, idBono);
            crearRejilla();
        }

        #region Rejilla
        /// <summary>
        /// Creamos la rejilla con sus columnas
        /// </summary>
        private void crearRejilla()
        {
            // Columns are built once, from the type seen on the first load. Later loads keep them
            // even if the type changes.
            if (rejillaInicializada) return;

            // Asignamos la clave del registro para poder personalizar las columnas en cada pantalla
            this.gridRecargas.ClaveRegistro = @"Comun\bonos\gridRecargas";

            // Overrides the designer's ReadOnly = true once the columns are built.
            this.gridRecargas.ReadOnly = false;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Fecha is the first column for every voucher type.
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            // A type not listed here leaves only the Fecha column.
            switch (bono.TipoBono)
            {
                case (int)ETipoBono.Sesiones:
                    // Each supported type adds three columns with widths 100, 170 and 100. Only
                    // the middle one, the previous balance, gets the wider 170.
                    columnas.Add(new ColumnaGridNumero("Recarga", "sesionesRecarga", 100, true));
                    columnas.Add(new ColumnaGridNumero("Sesiones Disponibles Anteriores", "sesionesDisponibles", 170, true));
                    columnas.Add(new ColumnaGridNumero("Sesiones Nuevas", "sesionesNuevas", 100, true));
                    break;
                case (int)ETipoBono.Precio:
                    columnas.Add(new ColumnaGridMoneda("Recarga", "importeRecarga", 100, true));
                    columnas.Add(new ColumnaGridMoneda("Importe Disponible Anterior", "importeDisponible", 170, true));
                    columnas.Add(new ColumnaGridMoneda("Importe Nuevo", "importeNuevo", 100, true));
                    break;
                case (int)ETipoBono.Tiempo:
                    // Time values are shown in text columns, not numeric ones.
                    columnas.Add(new ColumnaGridTexto("Recarga", "tiempoRecarga", 100));
                    columnas.Add(new ColumnaGridTexto("Tiempo Disponible Anterior", "tiempoDisponible", 170));
                    columnas.Add(new ColumnaGridTexto("Tiempo Nuevo", "tiempoNuevo", 100));
                    break;
            }

            // Columns reach the grid in list order, so Fecha is followed by recharge, previous and
            // new values.
            gridRecargas.añadirColumnas(columnas);

            // Set only after the columns are added, so an exception earlier in this method leaves
            // it false and the next cargarDatos builds them again.
            rejillaInicializada = true;
        }
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the 744×206 control with rows that users cannot add or delete, one
        /// selection at a time and full-row selection. Its ClaveRegistro here is replaced in
        /// crearRejilla.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridRecargas = new Controles.IxraLix.GarraNix();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecargas)).BeginInit();
            this.SuspendLayout();
            // 
            // gridRecargas
            // 
            this.gridRecargas.AllowUserToAddRows = false;
            this.gridRecargas.AllowUserToDeleteRows = false;
            this.gridRecargas.AllowUserToOrderColumns = true;
            this.gridRecargas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(45, 66, 15);
            this.gridRecargas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridRecargas.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridRecargas.BackgroundColor = System.Drawing.Color.White;
            this.gridRecargas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridRecargas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridRecargas.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridRecargas.Columnas = null;
            this.gridRecargas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridRecargas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridRecargas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRecargas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRecargas.Location = new System.Drawing.Point(0, 0);
            this.gridRecargas.MultiSelect = false;
            this.gridRecargas.Name = "gridRecargas";
            this.gridRecargas.NombreColumnaPrincipal = "";
            this.gridRecargas.ReadOnly = true;
            this.gridRecargas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(45, 66, 15);
            this.gridRecargas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridRecargas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRecargas.Size = new System.Drawing.Size(744, 206);
            this.gridRecargas.StandardTab = true;
            this.gridRecargas.TabIndex = 0;
            // 
            // pnlRecargas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridRecargas);
            this.Name = "pnlRecargas";
            this.Size = new System.Drawing.Size(744, 206);
            ((System.ComponentModel.ISupportInitialize)(this.gridRecargas)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
