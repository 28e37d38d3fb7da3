/*
 * Check panel listing issued or received invoices whose taxable base, VAT amount or date differ
 * from their journal entry. Inicializar takes the user context, year and TipoChequeo, writes the
 * explanation and loads the data once. The type chooses the query service, the grid key and
 * whether the Irpf columns appear. iraFactura opens the selected issued invoice in its edit form,
 * and exportarExcel exports the grid. instancia and numEmpresa come from the context, so
 * Inicializar must run first.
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
using Comun.Clientes.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.HerramientasChequeo.paneles
{
    using static Modelo.Factorias.Servicios;
    public class pnlGridDescuadres : UserControl
    {
        /// <summary>
        /// Decides the query, the column set and whether iraFactura does anything.
        /// </summary>
        public enum TipoChequeo { DescuadreEmitida, DescuadreRecibida }
        ContextoUsu contexto;
        /// <summary>
        /// Both read through contexto, so they fail until Inicializar has set it.
        /// </summary>
        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private int ejercicio;
        private TipoChequeo tipo;
        public pnlGridDescuadres()
        {
            InitializeComponent();
        }

        public void Inicializar(ContextoUsu contexto, int ejercicio, TipoChequeo tipo)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            // Must be set before CargarDatos, which reads tipo for both the query and the columns.
            this.tipo = tipo;
            lblTexto.Text = "Con este chequeo se comprueba si hay facturas " + (tipo == TipoChequeo.DescuadreEmitida ? "emitidas" : "recibidas") + " cuya base imponible, cuota de Iva o fecha no coinciden con las de su asiento " + Environment.NewLine + "en el Diario";
            CargarDatos();
        }
        DataTable tabla;
        private void CargarDatos()
        {
            // Only the first call loads. A later Inicializar with another tipo changes the label
            // text but keeps the first grid and data.
            if (datosCargados) return;
            CrearRejilla();
            tabla = tipo == TipoChequeo.DescuadreEmitida
                ? ServicioFacturacion.obtenerFactNoCoincideCuotaIvaBaseImpConDiario(instancia, numEmpresa, ejercicio)
                : ServicioFacturacionRecibida.obtenerFRNoCoincideCuotaIvaBaseImpConDiario(instancia, numEmpresa, ejercicio);
            grid.DataSource = tabla;
            datosCargados = true;
        }
        bool rejillaInicializada = false;
        List<IColumnaGrid> Columnas = new List<IColumnaGrid>();
        bool datosCargados = false;

        private void CrearRejilla()
        {
            if (rejillaInicializada) return;
            // Each type has its own key, so the issued and received checks never share grid
            // settings.
            grid.ClaveRegistro = tipo == TipoChequeo.DescuadreEmitida ? "Comun\\Chequeos\\gridchequeosDescFE" : "Comun\\Chequeos\\gridchequeosDescFR";
            Columnas = new List<IColumnaGrid>();
            Columnas.Add(new ColumnaGridTexto("Serie", "serie", 10));
            Columnas.Add(new ColumnaGridNumero("Núm. Factura", "inumfactura", 10, true));
            Columnas.Add(new ColumnaGridFecha("Fecha Factura", "fecha"));
            Columnas.Add(new ColumnaGridNumero("Asiento", "asiver", 10, true));
            Columnas.Add(new ColumnaGridFecha("Fecha Asiento", "fechadir"));
            Columnas.Add(new ColumnaGridMoneda("Base Factura", "basefactura", 10));
            Columnas.Add(new ColumnaGridMoneda("Base Diario", "basediario", 10));
            Columnas.Add(new ColumnaGridMoneda("Dif. Base", "difbase", 10));
            Columnas.Add(new ColumnaGridMoneda("Iva Factura", "totivafact", 10));
            Columnas.Add(new ColumnaGridMoneda("Iva Diario", "totivadiario", 10));
            Columnas.Add(new ColumnaGridMoneda("Dif. Cuota", "difcuota", 10));
            // Only received invoices get the three Irpf columns, giving 14 columns instead of 11.
            if (tipo == TipoChequeo.DescuadreRecibida)
            {
                Columnas.Add(new ColumnaGridMoneda("Irpf Factura", "totirpffact", 10));
                Columnas.Add(new ColumnaGridMoneda("Irpf Diario", "totirpdiario", 10));
                Columnas.Add(new ColumnaGridMoneda("Dif. Irpf", "difirpf", 10));
            }
            grid.añadirColumnas(Columnas);
            grid.NombreColumnaPrincipal = "serie";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }
        private DataRow getFilaSeleccionada()
        {
            // Returns null when nothing is selected. With MultiSelect off there is at most one
            // selected row.
            if (grid.SelectedRows.Count < 1) return null;
            // The bound items are DataRowView because the grid's source is a DataTable.
            return ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
        }
        public void exportarExcel()
        {
            Modelo.Auxiliar.ExportadorExcel.Exportar(grid, false, false, null);
        }
        /// <summary> Abre la factura emitida seleccionada (las recibidas no tienen ficha de factura desde aquí) </summary>
        public void iraFactura()
        {
            DataRow fila = getFilaSeleccionada();
            if (fila == null || tipo != TipoChequeo.DescuadreEmitida) return;
            // The query row must also carry yearfact and codsubusu, which are not shown as columns
            // but are read here.
            int inumfactura = Convert.ToInt32(fila["inumfactura"]);
            // The invoice's own year is used for loading and editing, not the panel's ejercicio.
            int eje = Convert.ToInt32(fila["yearfact"]);
            int codsubusu = Convert.ToInt32(fila["codsubusu"]);
            string serie = Convert.ToString(fila["serie"]);
            IFactura factura = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, eje, inumfactura, codsubusu, serie, false);
            Comun.Facturas.frmEditarFactura form = Comun.Facturas.frmEditarFactura.CrearFormEditarFactura(contexto, eje, factura, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL, true, false);
            // When no form comes back, nothing opens and no message is shown.
            if (form != null)
                GestionVentanas.ObtenerVentanaUnica(form);
        }

        private IContainer components = null;
        private Panel pnlTexto;
        private LabelMN lblTexto;
        private GarraNix grid;

        /// <summary>
        /// components stays null here, so only the base disposal runs.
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
            // pnlGridDescuadres
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlTexto);
            this.Name = "pnlGridDescuadres";
            this.Size = new Size(961, 456);
            this.pnlTexto.ResumeLayout(false);
            this.pnlTexto.PerformLayout();
            ((ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
