/*
 * A grid panel lists the services a client has contracted, optionally narrowed to a related record
 * given by number and year. Adding, editing and deleting go through frmEditarServicioCliente
 * forms, and the table reloads after each one. Inicializar stores the context and filters and then
 * builds the columns. CargarDatos searches with those filters and keeps the last result in _tabla.
 * When the panel loads inside a tab page that has custom header buttons, a button click opens a
 * context menu whose one item renames the Servicios label in EtiquetasIni. Frequency cells show
 * FrecuenciaCobro names instead of raw numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using XtraTabWithButtons;
using Controles.IxraLix;
using Comun.Auxiliar;
using Modelo.Servicios.ServicioUsuarios;
using Controles.Grid;

namespace Comun.Clientes.Pestañas
{
    public class pnlPestañaServicios : MNElementList
    {
        private XtraTabPageDescendant ParentTab { get; set; }
        private MNTabControl ParentTabControl { get; set; }
        /// <summary>
        /// Expression-bodied, so the service is fetched from the factory on every access rather
        /// than cached in the panel.
        /// </summary>
        private Modelo.Servicios.ServicioContratados.ServiciosContratados SvcServiciosContratados => Modelo.Factorias.Servicios.ServiciosContratados;

        /// <summary>
        /// Also read on every access. Writing Etiquetas.Servicios changes the shared AppContext
        /// labels object.
        /// </summary>
        private Modelo.Configuracion.EtiquetasIni Etiquetas => Comun.AppContext.AppContext.EtiquetasIni;

        /// <summary>
        /// Stays -1 until Inicializar stores the real client code.
        /// </summary>
        private int _icodcli = -1;
        /// <summary>
        /// Both stay null when Inicializar is called without them, and are passed unchanged to the
        /// search and the add form.
        /// </summary>
        private int? _inumexprelacionado = null;
        private int? _iyearrelacionado = null;


        /// <summary>
        /// Holds the table returned by the latest CargarDatos call.
        /// </summary>
        private DataTable _tabla = null;

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip menuBotonTab;
        private ToolStripMenuItem mnuModificarNombre;

        /// <summary>
        /// Public key passed to the base CrearRejilla.
        /// </summary>
        public const string REG_KEY = "Comun\\Clientes\\Pestañas\\pnlPestañaServicios";

        public pnlPestañaServicios()
        {
            InitializeComponent();
            // PK_UNO is set in the constructor so it already holds "id" when CrearRejilla uses it
            // as the field of the hidden first column.
            PK_UNO = "id";
        }

        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int icodcli, int? inumexprelacionado = null, int? iyearrelacionado = null)
        {
            this.bco = contexto;
            this._instancia = contexto.instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._icodcli = icodcli;
            this._inumexprelacionado = inumexprelacionado;
            this._iyearrelacionado = iyearrelacionado;
            CrearRejilla();
        }

        private void CrearRejilla()
        {
            var columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto(string.Empty, PK_UNO, 5, false));
            columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 200));
            columnas.Add(new ColumnaGridNumero("Uds.", "unidades", 15));
            columnas.Add(new ColumnaGridMoneda("Precio/ud.", "preciounitario", 40));
            columnas.Add(new ColumnaGridMoneda("Importe", "importe", 40));
            columnas.Add(new ColumnaGridFecha("Fecha Alta", "fecha", 100));
            columnas.Add(new ColumnaGridFecha("Fecha Baja", "fechabaja", 100));
            columnas.Add(new ColumnaGridTexto("Forma Cobro", "formapago", 75));
            columnas.Add(new ColumnaGridTexto("Frecuencia", "periodo", 20));
            columnas.Add(new ColumnaGridTexto("Fecha Próx. Vencimiento", "fechavencimiento", 50));
            // The main column is set on the grid before the base CrearRejilla call, which receives
            // "lote" as its third argument.
            grid.NombreColumnaPrincipal = "descripcion";
            CrearRejilla(columnas, REG_KEY, "lote");
        }

        int IdSeleccionado()
        {
            int itemSel = this.getElementoGrid<int>(PK_UNO, -1);
            return itemSel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The search for the parent tab runs only while neither reference is set. ParentTab is
            // assigned as soon as the parent matches, so later loads skip this block.
            if (ParentTab == null && ParentTabControl == null)
            {
                if (this.Parent is XtraTabPageDescendant)
                {
                    ParentTab = (XtraTabPageDescendant)this.Parent;
                    // Only tabs with custom buttons get the click handler. Otherwise ParentTab is
                    // kept, but nothing is subscribed.
                    if (ParentTab.CustomButtons != null && ParentTab.CustomButtons.Count > 0)
                    {
                        ParentTab.CustomPageButtonClick += ParentTab_CustomPageButtonClick;
                        if (ParentTab.Parent is MNTabControl)
                            ParentTabControl = (MNTabControl)ParentTab.Parent;
                    }
                }
            }
        }

        private void ParentTab_CustomPageButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            // The menu opens at the mouse position whichever header button was clicked.
            menuBotonTab.Show(Cursor.Position);
        }

        private void mnuModificarNombre_Click(object sender, EventArgs e)
        {
            using (var frm = new frmNombre("Nombre de pestaña", "Nuevo nombre", Etiquetas.Servicios))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Etiquetas.Servicios = frm.Nombre;
                    MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
                }
            }
        }

        protected override DataTable CargarDatos()
        {
            // Searches by client and the optional related record. The result is kept in _tabla and
            // returned to the base list.
            _tabla = SvcServiciosContratados.BuscarServiciosCliente(_instancia, _numEmpresa, _icodcli, _inumexprelacionado, _iyearrelacionado);
            return _tabla;
        }

        protected override void Altas()
        {
            using (var frmServicios = ServiciosCli.frmEditarServicioCliente.CrearFormularioAlta(_icodcli, _inumexprelacionado, _iyearrelacionado))
            {
                if (frmServicios.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);

            }
        }
        protected override void ModificarElemento()
        {
            // pkSel is -1 when no row is selected, and it is passed to the edit form unchanged.
            int pkSel = IdSeleccionado();
            using (var frmServicios = ServiciosCli.frmEditarServicioCliente.CrearFormularioEdicion(pkSel))
            {
                if (frmServicios.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);

            }
        }
        protected override void EliminarElemento()
        {
            int pkSel = IdSeleccionado();
            // The id is read before asking, and nothing is deleted unless the user confirms.
            if (!MessageBoxHelper.Confirm("¿Estás seguro de que quieres eliminar el elemento seleccionado?"))
                return;
            SvcServiciosContratados.EliminarServicioscli(_instancia, _numEmpresa, pkSel);
            CargarTabla(true);
        }

        protected override void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column index is looked up by name on every formatting call, so reordering
            // columns does not break this.
            if (e.ColumnIndex == grid.GetColumnIndex("periodo"))
            {
                // The cell value must be a boxed Int16, null or DBNull. Any other type throws
                // InvalidCastException.
                Int16? formabtro = e.Value == DBNull.Value ? null : (Int16?)e.Value;
                if (formabtro.HasValue)
                    e.Value = ((FrecuenciaCobro)formabtro.Value).ToString();
                else
                    e.Value = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components was created in InitializeComponent, and the context menu was built
                // with it, so disposing it also releases the menu.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuBotonTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuModificarNombre = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBotonTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuBotonTab
            // 
            this.menuBotonTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuModificarNombre});
            this.menuBotonTab.Name = "menuHistorial";
            this.menuBotonTab.Size = new System.Drawing.Size(173, 26);
            // 
            // mnuModificarNombre
            // 
            this.mnuModificarNombre.Name = "mnuModificarNombre";
            this.mnuModificarNombre.Size = new System.Drawing.Size(172, 22);
            this.mnuModificarNombre.Text = "Modificar Nombre";
            this.mnuModificarNombre.Click += new System.EventHandler(this.mnuModificarNombre_Click);
            // 
            // pnlPestañaServicios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaServicios";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlVistaRejilla, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuBotonTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
