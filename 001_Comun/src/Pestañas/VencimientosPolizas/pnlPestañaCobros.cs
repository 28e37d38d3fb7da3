/*
 * Shows the receipts of one maturity in a read-only grid, with a bar below it that gives their
 * count and their total, collected and pending amounts. crearRejillaCobros builds the fixed
 * columns and the optional ones switched on by the configuration. CargarCobros then fetches a
 * DataTable from ServicioRamos, binds it and fills the bar's labels. When bEcoUltCobVen is on, the
 * same load copies values from the receipt with the latest effect date into the public ref fields
 * and sets bloquearValores for the caller to read. The cobrosCargados flag limits the fetch to one
 * per instance.
 */
using Controles;
using Modelo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Factorias;
using Comun.AppContext;
using Modelo.Entidades;

namespace Comun.Pestañas.VencimientosPolizas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Tab listing a policy's receipts, with count and totals below the grid. It can also keep the
    /// latest receipt's values as reference strings for the caller.
    /// </summary>
    public class pnlPestañaCobros : UserControl
    {
        /// <summary>
        /// Set only as the last step of a load that finished, so if the service call or the binding
        /// throws, a later call to CargarCobros tries again.
        /// </summary>
        bool cobrosCargados = false;
        /// <summary>
        /// Captured when the control is constructed, so both crearRejillaCobros and CargarCobros
        /// read the configuration object that was current at that moment.
        /// </summary>
        config _config = AppContext.AppContext.configuracion;

        /// <summary>
        /// Set to true once a load finds at least one receipt while bEcoUltCobVen is on. This
        /// happens even if every reference value turns out empty.
        /// </summary>
        public bool bloquearValores = false;
        /// <summary>
        /// The ref fields stay "" until a load finds a non-empty value for them. An empty value
        /// never overwrites one already stored.
        /// </summary>
        public string refPrima = "";
        /// <summary>
        /// Source columns of the latest receipt: refPrima takes primaneta (not primatotal),
        /// refImporte takes totalrecibo, refConsorcio takes consorcio and refFormaDePago takes
        /// formapago.
        /// </summary>
        public string refImporte = "";
        public string refConsorcio = "";
        public string refFormaDePago = "";

        public pnlPestañaCobros()
        {
            // The designer code creates the grid with no columns. crearRejillaCobros adds them
            // afterwards.
            InitializeComponent();
        }

        /// <summary>
        /// Call this before CargarCobros. With AutoGenerateColumns left on, binding the table first
        /// would add a column for every field.
        /// </summary>
        public void crearRejillaCobros()
        {
            gridCobros.AutoGenerateColumns = false;

            //Como ocultar una columna
            AuxGrids.hacerInvisible(AuxGrids.crearColumnaTexto(gridCobros, "id", "id", "0"));
            // Hidden columns still bind id and idcliven, so each grid row carries those values
            // without showing them.
            AuxGrids.hacerInvisible(AuxGrids.crearColumnaTexto(gridCobros, "idcliven", "idcliven", "0"));
            AuxGrids.crearColumnaFecha(gridCobros, "F. Alta", "dfechaalta", false, false, null, false);
            AuxGrids.crearColumnaFecha(gridCobros, "F. Vencimiento", "dfechavencimiento", false, false, null, false);
            // dfechaefecto is also the sort key that CargarCobros uses to pick the latest receipt.
            AuxGrids.crearColumnaFecha(gridCobros, "F. Efecto", "dfechaefecto", false, false, null, false);
            AuxGrids.crearColumnaTexto(gridCobros, "Núm. Recibo", "numrecibo", "80px");
            AuxGrids.crearColumnaTexto(gridCobros, "Forma Pago", "formapago", "80px");
            AuxGrids.crearColumnaTexto(gridCobros, "Forma Cobro", "formacobro", "80px");
            AuxGrids.crearColumnaTexto(gridCobros, "A Cobrar Por", "acobrarpor", "80px");
            AuxGrids.crearColumnaTexto(gridCobros, "Estado Cobro", "estadocobro", "80px");
            // totalrecibo is the field summed in the totals bar and copied to refImporte, whatever
            // columns are shown.
            AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Total Recibo", "totalrecibo", "100px"));
            AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Total", "primatotal", "100px"));
            // Optional columns appear only when their setting equals exactly 1; any other value
            // hides them.
            if (_config.bverprimatotalsplmtos == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Total Splmtos", "primatotalsplmtos", "100px"));
            if (_config.bverprimaanterior == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Anterior", "primaanterior", "100px"));
            if (_config.bverprimaanteriorsplmtos == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Ant. Splmtos", "primaanteriorsplmtos", "100px"));
            if (_config.bverprimaneta == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Neta/Base", "primaneta", "100px"));
            if (_config.bverprimanetasplmentos == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Neta Splmntos", "primanetasplmtos", "100px"));
            if (_config.bverprimanetaanterior == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Neta Anterior", "primanetaanterior", "100px"));
            if (_config.bverprimanetaanteriorsplmtos == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Prima Neta Ant. Splmntos", "primanetaanteriorsplmtos", "100px"));
            if (_config.bverdiferencia == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Diferencia", "diferencia", "100px"));
            // Percentage and tax columns get no currency format.
            if (_config.bverporvariacion == 1) AuxGrids.crearColumnaNumero(gridCobros, "% Variación", "porvariacion", "100px");
            if (_config.bverliquido == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Líquido", "liquido", "100px"));
            if (_config.bverconsorcio == 1) AuxGrids.crearColumnaNumero(gridCobros, "Consorcio", "consorcio", "100px");
            if (_config.bveriva == 1) AuxGrids.crearColumnaNumero(gridCobros, "I.V.A.", "iva", "100px");
            if (_config.bverirpf == 1) AuxGrids.crearColumnaNumero(gridCobros, "I.R.P.F.", "irpf", "100px");
            if (_config.bverirpfaux == 1) AuxGrids.crearColumnaNumero(gridCobros, "I.R.P.F. Aux.", "irpfaux", "100px");
            if (_config.bverbonificacionpol == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Bonificación", "bonificacion", "100px"));
            if (_config.bverporcomision == 1) AuxGrids.crearColumnaNumero(gridCobros, "% Comisión", "porcomision", "100px");
            if (_config.bvertotalcomision == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Total Comisión", "totalcomision", "100px"));
            if (_config.bvercomauxiliar == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Com. Auxiliar", "comauxiliar", "100px"));
            if (_config.bvercomliqauxiliar == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Com. Líq. Auxiliar", "comliqauxiliar", "100px"));
            if (_config.bverdifcomision == 1) AuxGrids.ponerFormatoMoneda(AuxGrids.crearColumnaNumero(gridCobros, "Dif. Comisión", "difcomision", "100px"));
        }

        /// <summary>
        /// Runs only once per control. Later calls, even with another idVencimiento, leave the grid
        /// and totals unchanged.
        /// </summary>
        public void CargarCobros(string _instancia, int _numEmpresa, int idVencimiento)
        {
            if (!cobrosCargados)
            {

                // Select and Compute below read dfechaefecto, primaneta, totalrecibo, consorcio,
                // formapago and estadocobro from the table itself, so these must exist in the
                // result even when their grid column is hidden, or those calls throw.
                DataTable cobrosPoliza = ServicioRamos.obtenerCobrosPolizaVencimientos(_instancia, _numEmpresa, idVencimiento);

                // Because AutoGenerateColumns is off, only fields matching a column created by
                // crearRejillaCobros are shown. The rest stay in the table without a column.
                gridCobros.DataSource = cobrosPoliza;

                //Volcado de opción: %Último recibo
                if (_config.bEcoUltCobVen)
                {
                    string prima = "";
                    string importe = "";
                    string consorcio = "";
                    string formapago = "";

                    // On an empty table bloquearValores is left as it was and the ref fields keep
                    // their earlier values.
                    if (cobrosPoliza.Rows.Count != 0)
                    {
                        bloquearValores = true;

                        //Select más reciente de todos
                        DataRow[] rcobrosPool = cobrosPoliza.Select("", "dfechaefecto DESC");

                        // ToString formats numbers with the current culture, so the caller
                        // receives text. For example, 123.5 becomes "123,5" where the comma is the
                        // decimal separator.
                        prima = rcobrosPool[0]["primaneta"].ToString();
                        importe = rcobrosPool[0]["totalrecibo"].ToString();
                        consorcio = rcobrosPool[0]["consorcio"].ToString();
                        formapago = rcobrosPool[0]["formapago"].ToString();

                        // DBNull converts to "", so a null column keeps the earlier reference
                        // value.
                        if (!string.IsNullOrEmpty(prima)) refPrima = prima;
                        if (!string.IsNullOrEmpty(importe)) refImporte = importe;
                        if (!string.IsNullOrEmpty(consorcio)) refConsorcio = consorcio;
                        if (!string.IsNullOrEmpty(formapago)) refFormaDePago = formapago;
                    }

                }

                // Counts every row, whatever its estadocobro.
                lblNumCobros.Text = cobrosPoliza.Rows.Count.ToString();
                // Sum over no matching rows yields DBNull, which formats as "". The check below
                // then shows "0,00". Otherwise f2 follows the current culture, e.g. 123.5 shows as
                // "123,50" where the comma is the decimal separator.
                lblTotalCobros.Text = string.Format("{0:f2}", cobrosPoliza.Compute("Sum(totalrecibo)", ""));
                if (lblTotalCobros.Text == "") lblTotalCobros.Text = "0,00";
                // With no wildcard, LIKE matches only the whole value 'cobrado'. The DataTable
                // default compares it ignoring case.
                lblTotalCobrado.Text = string.Format("{0:f2}", cobrosPoliza.Compute("Sum(totalrecibo)", "estadocobro LIKE 'cobrado'"));
                if (lblTotalCobrado.Text == "") lblTotalCobrado.Text = "0,00";
                // NOT LIKE is false for a null estadocobro, so IS NULL is needed. Without it,
                // receipts with no status would count in neither collected nor pending. With it,
                // collected plus pending equals the total.
                lblTotalPendiente.Text = string.Format("{0:f2}", cobrosPoliza.Compute("Sum(totalrecibo)", "estadocobro NOT LIKE 'cobrado' OR estadocobro IS NULL"));
                // Example: receipts of 100 marked cobrado, 50 marked pendiente and 25 with a null
                // status give a total of 175,00, collected 100,00 and pending 75,00, the 25
                // counting as pending through IS NULL.
                if (lblTotalPendiente.Text == "") lblTotalPendiente.Text = "0,00";

                // Later calls return without touching the grid, labels or ref fields.
                cobrosCargados = true;
            }
        }

        /// <summary>
        /// No line in InitializeComponent assigns components, so it stays null and Dispose only
        /// runs base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid that fills the control above a 44-pixel bar docked at the bottom. The bar
        /// has eight columns that alternate a caption (15%) with its value label (10%). gridCobros
        /// is added to pnlGeneral before tablaTotalCobros, so the bottom bar docks first and the
        /// Fill grid takes the space left above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.tablaTotalCobros = new System.Windows.Forms.TableLayoutPanel();
            this.lblTotalPendiente = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblTotalCobrado = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblTotalCobros = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblNumCobros = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.gridCobros = new System.Windows.Forms.DataGridView();
            this.pnlGeneral.SuspendLayout();
            this.tablaTotalCobros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCobros)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Controls.Add(this.gridCobros);
            this.pnlGeneral.Controls.Add(this.tablaTotalCobros);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(660, 245);
            this.pnlGeneral.TabIndex = 0;
            // 
            // tablaTotalCobros
            // 
            this.tablaTotalCobros.BackColor = System.Drawing.Color.Gray;
            this.tablaTotalCobros.ColumnCount = 8;
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tablaTotalCobros.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tablaTotalCobros.Controls.Add(this.lblTotalPendiente, 7, 0);
            this.tablaTotalCobros.Controls.Add(this.label29, 6, 0);
            this.tablaTotalCobros.Controls.Add(this.lblTotalCobrado, 5, 0);
            this.tablaTotalCobros.Controls.Add(this.label27, 4, 0);
            this.tablaTotalCobros.Controls.Add(this.lblTotalCobros, 3, 0);
            this.tablaTotalCobros.Controls.Add(this.label25, 2, 0);
            this.tablaTotalCobros.Controls.Add(this.lblNumCobros, 1, 0);
            this.tablaTotalCobros.Controls.Add(this.label23, 0, 0);
            this.tablaTotalCobros.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tablaTotalCobros.Location = new System.Drawing.Point(0, 201);
            this.tablaTotalCobros.Name = "tablaTotalCobros";
            this.tablaTotalCobros.RowCount = 1;
            this.tablaTotalCobros.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablaTotalCobros.Size = new System.Drawing.Size(660, 44);
            this.tablaTotalCobros.TabIndex = 501;
            // 
            // lblTotalPendiente
            // 
            this.lblTotalPendiente.AutoSize = true;
            this.lblTotalPendiente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalPendiente.ForeColor = System.Drawing.Color.White;
            this.lblTotalPendiente.Location = new System.Drawing.Point(597, 0);
            this.lblTotalPendiente.Name = "lblTotalPendiente";
            this.lblTotalPendiente.Size = new System.Drawing.Size(60, 44);
            this.lblTotalPendiente.TabIndex = 7;
            this.lblTotalPendiente.Text = "0";
            this.lblTotalPendiente.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label29.ForeColor = System.Drawing.Color.White;
            this.label29.Location = new System.Drawing.Point(498, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(93, 44);
            this.label29.TabIndex = 6;
            this.label29.Text = "Tot. Pendiente";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalCobrado
            // 
            this.lblTotalCobrado.AutoSize = true;
            this.lblTotalCobrado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalCobrado.ForeColor = System.Drawing.Color.White;
            this.lblTotalCobrado.Location = new System.Drawing.Point(432, 0);
            this.lblTotalCobrado.Name = "lblTotalCobrado";
            this.lblTotalCobrado.Size = new System.Drawing.Size(60, 44);
            this.lblTotalCobrado.TabIndex = 5;
            this.lblTotalCobrado.Text = "0";
            this.lblTotalCobrado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(333, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(93, 44);
            this.label27.TabIndex = 4;
            this.label27.Text = "Tot. Cobrado";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalCobros
            // 
            this.lblTotalCobros.AutoSize = true;
            this.lblTotalCobros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalCobros.ForeColor = System.Drawing.Color.White;
            this.lblTotalCobros.Location = new System.Drawing.Point(267, 0);
            this.lblTotalCobros.Name = "lblTotalCobros";
            this.lblTotalCobros.Size = new System.Drawing.Size(60, 44);
            this.lblTotalCobros.TabIndex = 3;
            this.lblTotalCobros.Text = "0";
            this.lblTotalCobros.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(168, 0);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(93, 44);
            this.label25.TabIndex = 2;
            this.label25.Text = "Tot. Cobros";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNumCobros
            // 
            this.lblNumCobros.AutoSize = true;
            this.lblNumCobros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumCobros.ForeColor = System.Drawing.Color.White;
            this.lblNumCobros.Location = new System.Drawing.Point(102, 0);
            this.lblNumCobros.Name = "lblNumCobros";
            this.lblNumCobros.Size = new System.Drawing.Size(60, 44);
            this.lblNumCobros.TabIndex = 1;
            this.lblNumCobros.Text = "0";
            this.lblNumCobros.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(3, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(93, 44);
            this.label23.TabIndex = 0;
            this.label23.Text = "Núm. Cobros";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridCobros
            // 
            this.gridCobros.AllowUserToAddRows = false;
            this.gridCobros.AllowUserToDeleteRows = false;
            this.gridCobros.AllowUserToResizeRows = false;
            this.gridCobros.BackgroundColor = System.Drawing.Color.White;
            this.gridCobros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCobros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCobros.Location = new System.Drawing.Point(0, 0);
            this.gridCobros.Name = "gridCobros";
            this.gridCobros.ReadOnly = true;
            this.gridCobros.RowHeadersVisible = false;
            this.gridCobros.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCobros.Size = new System.Drawing.Size(660, 201);
            this.gridCobros.TabIndex = 502;
            // 
            // pnlPestañaCobros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGeneral);
            this.Name = "pnlPestañaCobros";
            this.Size = new System.Drawing.Size(660, 245);
            this.pnlGeneral.ResumeLayout(false);
            this.tablaTotalCobros.ResumeLayout(false);
            this.tablaTotalCobros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCobros)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.TableLayoutPanel tablaTotalCobros;
        private System.Windows.Forms.Label lblTotalPendiente;
        /// <summary>
        /// The label23, label25, label27 and label29 fields are fixed captions. The lbl fields hold
        /// the values, showing "0" until CargarCobros runs.
        /// </summary>
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblTotalCobrado;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblTotalCobros;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblNumCobros;
        private System.Windows.Forms.Label label23;
        /// <summary>
        /// Read-only and selects whole rows, and users can't add, delete or resize rows, so the
        /// grid only displays the bound table.
        /// </summary>
        private System.Windows.Forms.DataGridView gridCobros;
    }
}
