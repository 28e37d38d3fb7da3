/*
 * Read-only check panel listing issued invoices whose header totals differ from the sum of their
 * lines, with each invoice amount next to the line amount. Inicializar stores instance, company
 * and year, sets the explanation and calls CargarDatos. CargarDatos builds the columns once
 * through CrearRejilla, then binds the DataTable from ServicioFacturacion. The datosCargados and
 * rejillaInicializada flags mean repeated Inicializar calls keep the grid as first loaded, even
 * with other arguments.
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
    public class pnlGridDescuadreTotales : UserControl
    {
        string instancia;
        private int numEmpresa;
        private int ejercicio;
        public pnlGridDescuadreTotales()
        {
            InitializeComponent();
        }

        public void Inicializar(string instancia, int numEmpresa, int ejercicio)
        {
            this.numEmpresa = numEmpresa;
            this.instancia = instancia;
            this.ejercicio = ejercicio;
            lblTexto.Text = "Con este chequeo se comprueba si hay facturas emitidas cuyos totales no coinciden con la suma de sus líneas " + Environment.NewLine + "(derechos, descuentos, suplidos, provisiones, Iva, Irpf y total)";
            // Must follow the field assignments, since CargarDatos passes them to the query.
            CargarDatos();
        }
        DataTable tabla;
        private void CargarDatos()
        {
            // After the first load every call returns here, so new instancia, numEmpresa or
            // ejercicio values are never queried.
            if (datosCargados) return;
            CrearRejilla();
            tabla = ServicioFacturacion.obtenerFactDescuadreEnTotales(instancia, numEmpresa, ejercicio);
            grid.DataSource = tabla;
            datosCargados = true;
        }
        bool rejillaInicializada = false;
        List<IColumnaGrid> Columnas = new List<IColumnaGrid>();
        bool datosCargados = false;

        private void CrearRejilla()
        {
            if (rejillaInicializada) return;
            // This key differs from those of the other check panels, so each grid has its own
            // entry.
            grid.ClaveRegistro = "Comun\\Chequeos\\gridchequeosTotales";
            Columnas = new List<IColumnaGrid>();
            Columnas.Add(new ColumnaGridTexto("Serie", "serie", 10));
            Columnas.Add(new ColumnaGridNumero("Núm. Factura", "inumfactura", 10, true));
            Columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            Columnas.Add(new ColumnaGridMoneda("Derechos Factura", "totderFact", 10));
            Columnas.Add(new ColumnaGridMoneda("Derechos Líneas", "totderLin", 10));
            Columnas.Add(new ColumnaGridMoneda("Dcto. Factura", "totdctoFact", 10));
            Columnas.Add(new ColumnaGridMoneda("Dcto. Líneas", "totdctoLin", 10));
            Columnas.Add(new ColumnaGridMoneda("Suplidos Factura", "totsupFact", 10));
            Columnas.Add(new ColumnaGridMoneda("Suplidos Líneas", "totsupLin", 10));
            Columnas.Add(new ColumnaGridMoneda("Provisiones Factura", "totprovFact", 10));
            Columnas.Add(new ColumnaGridMoneda("Provisiones Líneas", "totprovLin", 10));
            Columnas.Add(new ColumnaGridMoneda("Iva Factura", "totivaFact", 10));
            Columnas.Add(new ColumnaGridMoneda("Iva Líneas", "totivaLin", 10));
            Columnas.Add(new ColumnaGridMoneda("Irpf Factura", "totirpfFact", 10));
            Columnas.Add(new ColumnaGridMoneda("Irpf Líneas", "totirpfLin", 10));
            Columnas.Add(new ColumnaGridMoneda("Total Factura", "totFact", 10));
            Columnas.Add(new ColumnaGridMoneda("Total Líneas", "totLin", 10));
            // CargarDatos calls this before binding, so the columns exist when the DataTable is
            // attached.
            grid.añadirColumnas(Columnas);
            grid.NombreColumnaPrincipal = "serie";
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

        /// <summary>
        /// components is never assigned in this class and stays null, so only the base disposal
        /// does any work.
        /// </summary>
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
            // pnlGridDescuadreTotales
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTexto);
            this.Name = "pnlGridDescuadreTotales";
            this.Size = new Size(961, 456);
            this.pnlTexto.ResumeLayout(false);
            this.pnlTexto.PerformLayout();
            ((ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
