/*
 * Lists the invoices found by one of two checks on a company's fiscal year: invoices whose Nif
 * differs from the Nif of their account, or invoices whose account differs from the counterpart of
 * the VAT lines in their entry. Inicializar stores the instance, company, year and check type,
 * sets the explanatory label, then calls CargarDatos. CargarDatos builds the columns through
 * CrearRejilla and binds the table returned by ServicioFacturacion. Both steps are guarded by
 * flags, so the first call fixes the columns and the data, and later calls change only the label
 * and the stored fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles;
using Controles.Grid;
using Controles.IxraLix;

namespace Comun.HerramientasChequeo.paneles
{
    using static Modelo.Factorias.Servicios;
    public class pnlGridNifCta : UserControl
    {
        /// <summary>
        /// Picks the service query, the grid's stored key and the last three columns.
        /// </summary>
        public enum TipoChequeo { NifNoCoincidentes, CtaContableNoCoincidentes }
        string instancia;
        private int numEmpresa;
        private int ejercicio;
        private TipoChequeo tipo;
        public pnlGridNifCta()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The type must be stored before CargarDatos, because both the query and CrearRejilla
        /// branch on it.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, int ejercicio, TipoChequeo tipo)
        {
            this.numEmpresa = numEmpresa;
            this.instancia = instancia;
            this.ejercicio = ejercicio;
            this.tipo = tipo;
            lblTexto.Text = tipo == TipoChequeo.NifNoCoincidentes
                ? "Con este chequeo se comprueba si hay facturas cuyo Nif no coincide con el Nif de su cuenta contable"
                : "Con este chequeo se comprueba si hay facturas cuya cuenta contable no coincide con la contrapartida de las líneas de Iva de su asiento";
            CargarDatos();
        }
        DataTable tabla;
        private void CargarDatos()
        {
            // Once data is loaded, calling Inicializar again with other parameters does not query
            // again, and the grid keeps the first result.
            if (datosCargados) return;
            // The columns are added before DataSource is set, so they exist when the table is
            // bound.
            CrearRejilla();
            tabla = tipo == TipoChequeo.NifNoCoincidentes
                ? ServicioFacturacion.obtenerCifNoCoincide(instancia, numEmpresa, ejercicio)
                : ServicioFacturacion.obtenerCtaNoCoincide(instancia, numEmpresa, ejercicio);
            grid.DataSource = tabla;
            datosCargados = true;
        }
        bool rejillaInicializada = false;
        /// <summary>
        /// Replaced by a fresh list in CrearRejilla.
        /// </summary>
        List<IColumnaGrid> Columnas = new List<IColumnaGrid>();
        bool datosCargados = false;

        private void CrearRejilla()
        {
            if (rejillaInicializada) return;
            // Each check type keeps its own key, so the two grids store their settings separately.
            grid.ClaveRegistro = tipo == TipoChequeo.NifNoCoincidentes ? "Comun\\Chequeos\\gridchequeosNif" : "Comun\\Chequeos\\gridchequeosCta";
            Columnas = new List<IColumnaGrid>();
            // The second argument of each column is a field name, which must match a column name
            // in the table the service returns.
            Columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 50));
            Columnas.Add(new ColumnaGridTexto("Serie", "serie", 10));
            Columnas.Add(new ColumnaGridTexto("Núm. Factura", "numfactura", 10));
            Columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 100));
            if (tipo == TipoChequeo.NifNoCoincidentes)
            {
                Columnas.Add(new ColumnaGridTexto("Nif Factura", "nifcli", 20));
                Columnas.Add(new ColumnaGridTexto("Nif Cuenta", "nif", 20));
                Columnas.Add(new ColumnaGridTexto("Cuenta", "cta", 20));
            }
            else
            {
                Columnas.Add(new ColumnaGridTexto("Cuenta", "cta", 20));
                Columnas.Add(new ColumnaGridTexto("Contrapartida", "contrapartida", 20));
                // The only numeric column, bound to "asiver".
                Columnas.Add(new ColumnaGridNumero("Asiento", "asiver", 10, true));
            }
            grid.añadirColumnas(Columnas);
            grid.NombreColumnaPrincipal = "tipo";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }
        public void exportarExcel()
        {
            Modelo.Auxiliar.ExportadorExcel.Exportar(grid, false, false, null);
        }

        private IContainer components = null;
        private Panel pnlTexto;
        private LabelMN lblTexto;
        private GarraNix grid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.pnlTexto = new Panel();
            this.lblTexto = new LabelMN();
            this.grid = new GarraNix();
            this.pnlTexto.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTexto
            // 
            this.pnlTexto.Controls.Add(this.lblTexto);
            this.pnlTexto.Dock = DockStyle.Top;
            this.pnlTexto.Location = new Point(0, 0);
            this.pnlTexto.Name = "pnlTexto";
            this.pnlTexto.Size = new Size(961, 66);
            this.pnlTexto.TabIndex = 4;
            // 
            // lblTexto
            // 
            this.lblTexto.AutoSize = true;
            this.lblTexto.campoTipoFicherocli = null;
            this.lblTexto.LlaveEtiexcel = null;
            this.lblTexto.LlaveIni = null;
            this.lblTexto.Location = new Point(16, 17);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.SeccionIni = null;
            this.lblTexto.Size = new Size(44, 13);
            this.lblTexto.TabIndex = 0;
            this.lblTexto.TablaEtiexcel = null;
            this.lblTexto.Text = "lblTexto";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = Color.White;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\grid";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = (GarraNix.ePersonalizacionColumnas)1;
            this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle3;
            this.grid.Dock = DockStyle.Fill;
            this.grid.GridColor = Color.FromArgb(225, 225, 225);
            this.grid.Location = new Point(0, 66);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle5.SelectionForeColor = Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(961, 390);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 5;
            this.grid.Tag = "";
            this.grid.TextoSinResultados = "";
            // 
            // pnlGridNifCta
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTexto);
            this.Name = "pnlGridNifCta";
            this.Size = new Size(961, 456);
            this.pnlTexto.ResumeLayout(false);
            this.pnlTexto.PerformLayout();
            ((ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
