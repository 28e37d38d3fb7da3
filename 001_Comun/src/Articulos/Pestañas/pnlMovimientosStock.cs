/*
 * Lists the stock movements of one article and lets the user add, edit or delete them through a
 * right-click menu. CargarDatos(contexto, idArticulo) must run first: it sets the context, builds
 * the grid once and loads the rows from ServicioMovimientosStock. A movement is identified by the
 * article plus the fecha and linea of the selected row, which ClavesSeleccion reads. Nothing is
 * kept pending in memory: a deletion goes straight to the service, and each dialog that returns OK
 * triggers a forced reload.
 */
#region Importaciones

using Modelo.Contexto;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Comun.Auxiliar;

#endregion

namespace Comun.Articulos.Pestañas {
    using static Modelo.Factorias.Servicios;
    public class pnlMovimientosStock : MNElementList {
        /// <summary>
        /// Article shown; fecha and linea hold the selected movement's keys and are refreshed by
        /// ClavesSeleccion before each delete or edit.
        /// </summary>
        private int idArticulo;
        private DateTime fecha;
        private int linea;
        /// <summary>
        /// Set after the first CargarDatos so later calls reuse the existing columns.
        /// </summary>
        bool iniciado;

        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sobreescribir este constructor es necesario porque si no, en tiempo de diseño no se carga el Grid (DataGridView)
        /// y da error. De esta forma se "rompe" la constante cadena de heredar constructores y se crea uno de manera
        /// independiente
        /// </summary>
        public pnlMovimientosStock() {
            InitializeComponent();

            HabilitarEdicion = false;
            MostrarFiltros = EMostrarFiltros.Nunca;
            _ignorarValidacionPKs = true;

            // Must follow InitializeComponent, which creates the menu items wired here.
            this.ConfigurarMenuContextual();
        }

        #region Métodos Públicos

        public void CargarDatos(ContextoUsu contexto, int idArticulo) {
            bco = contexto;
            this.idArticulo = idArticulo;

            CrearRejilla();

            // Carga la tabla en el DataGridView
            CargarTabla(true);

            iniciado = true;
        }

        #endregion

        #region Métodos Privados

        private void CrearRejilla() {
            // Skips the rebuild once the columns exist, so calling CargarDatos again for another
            // article only reloads the rows.
            if (iniciado) return;

            List<Controles.Grid.IColumnaGrid> lista = new List<Controles.Grid.IColumnaGrid>();
            lista.Add(new Controles.Grid.ColumnaGridTexto("", "idarticulo", 10, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto("", "fecha", 10, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 10, false));
            // The fecha field feeds both the hidden text column above and this visible date
            // column.
            lista.Add(new Controles.Grid.ColumnaGridFecha("Fecha", "fecha"));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Tipo", "tipo", 80));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Unidades", "unidades", 80));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Almacen", "almacen", 100));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Proveedor", "proveedor", 150));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Cliente", "cliente", 150));
            CrearRejilla(lista, "Comun\\Articulos\\movimientos", "almacen", true, DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// Carga los movimientos de stock del artículo
        /// </summary>
        protected override DataTable CargarDatos() {
            // bco must be a ContextoCom or the cast throws InvalidCastException; every reload
            // queries the service, with no cache.
            return ServicioMovimientosStock.obtenerMovimientosStockArticulo(((ContextoCom)bco).instancia, bco.numEmpresa, idArticulo);
        }

        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false) {
            try {
                // GridRefreshing is true only during the base reload; finally resets it even if
                // loading throws.
                GridRefreshing = true;

                base.CargarTabla(forzarRecarga);
            } finally {
                GridRefreshing = false;
            }
        }

        private void ClavesSeleccion() {
            // -1 is the fallback when no row is selected; callers accept only a fecha after
            // DateTime.MinValue and a linea above 0.
            fecha = getElementoGrid<DateTime>("fecha", -1);
            linea = getElementoGrid("linea", -1);
        }

        #endregion

        #region Menú Contextual

        private void ConfigurarMenuContextual() {
            this.mnuAlta.Click += (s, e) => this.Altas();
            this.mnuBaja.Click += (s, e) => this.Bajas();
            this.mnuModificar.Click += (s, e) => this.Modificar();
        }

        protected override void Altas() {
            bool repetirConfiguracion;

            do {
                repetirConfiguracion = false;

                // The dialog loop repeats while GrabarYSeguir is set, and the list is reloaded
                // after each OK.
                using (frmMovimientoStock frmAux = new frmMovimientoStock(bco, idArticulo)) {
                    if (frmAux.ShowDialog() == DialogResult.OK) {
                        repetirConfiguracion = frmAux.GrabarYSeguir;                        
                        CargarTabla(true);
                    }
                }
            } while (repetirConfiguracion);
        }

        protected override void EliminarElemento() {
            ClavesSeleccion();
            // Without a valid selection nothing happens; otherwise the movement is deleted at once
            // through the service and the list is reloaded.
            if (fecha > DateTime.MinValue && linea > 0) {
                ServicioMovimientosStock.borrarMovimientoActuStock(((ContextoCom)bco).instancia, bco.numEmpresa, idArticulo, fecha, linea);
                CargarTabla(true);
            }
        }

        protected override void ModificarElemento() {
            ClavesSeleccion();
            if (fecha > DateTime.MinValue && linea > 0) {
                // The dialog opens the existing movement by its article, fecha and linea.
                using (frmMovimientoStock frmAux = new frmMovimientoStock(bco, idArticulo, fecha, linea)) {
                    if (frmAux.ShowDialog() == DialogResult.OK)
                        CargarTabla(true);
                }
            }
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e) {
            // There is no read-only check here; Baja and Modificar are enabled only when a row is
            // selected.
            if (e.Button == MouseButtons.Right) {
                // Solo visible "por defecto" cuando hay algo seleccionado en el DataGridView
                bool seleccionado = GetFilaSeleccionada() != null;
                this.mnuBaja.Enabled = this.mnuModificar.Enabled = seleccionado;
                this.menuContextual.Show(Cursor.Position);
            }
        }

        #endregion

        #region Código generado por el Diseñador

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the context menu and its three captioned items, whose Click
        /// events ConfigurarMenuContextual wires.
        /// </summary>
        private void InitializeComponent() {
            this.menuContextual = new ContextMenuStrip();
            this.mnuAlta = new ToolStripMenuItem();
            this.mnuBaja = new ToolStripMenuItem();
            this.mnuModificar = new ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(0, 34);
            this.pnlTopExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(198, 70);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(197, 22);
            this.mnuAlta.Text = "Alta Movimiento Stock";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(197, 22);
            this.mnuBaja.Text = "Baja Movimiento Stock";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(197, 22);
            this.mnuModificar.Text = "Modificar Movimiento Stock";
            // 
            // pnlMovimientosStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "pnlMovimientosStock";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
