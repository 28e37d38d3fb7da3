/*
 * Shows the commission types assigned to one worker, each with its maximum commission, and lets
 * the user add, remove or edit them from a right-click menu. CargarDatos must be called before
 * anything else: it stores the context, the element type and the worker id, builds the grid once,
 * and then loads the rows. The rows come through the overridden CargarDatos(), which asks the
 * commissions service for this worker's commissions. Adding and editing both open
 * frmEditarComisionTrabajador, and after any change the table is reloaded with a forced refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Servicios.ServicioComisiones;
using static Modelo.Servicios.ServicioComisiones.ServicioComisiones;
using System.Data;

namespace Comun.Comisiones.Paneles
{
    using static Modelo.Factorias.Servicios;
    public class pnlComisionesTrabajador : MNElementList
    {
        #region Constantes

        /// <summary>
        /// Column name used both as the hidden key column of the grid and to read and restore the
        /// selected commission type.
        /// </summary>
        private const string campoClave = "idComisionTipo";

        #endregion

        #region Atributos privados

        private ContextoUsu contexto;
        private int icodcli;
        /// <summary>
        /// Set at the end of the first CargarDatos call, so later calls reuse the existing grid
        /// instead of adding the columns again.
        /// </summary>
        private bool iniciado = false;
        private TipoElementoComision tipoElemento;

        #region Elementos del menú contextual

        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;

        #endregion

        #endregion

        #region Constructores

        public pnlComisionesTrabajador()
        {
            InitializeComponent();
            HabilitarEdicion = false;
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonesAsociar = false;
            _ignorarValidacionPKs = true;
            // Must run after InitializeComponent, because the menu items it wires up are created
            // there and would still be null before it.
            ConfigurarMenuContextual();
        }

        #endregion

        #region Métodos públicos

        public void CargarDatos(ContextoUsu contexto, TipoElementoComision tipoElemento, int? icodcliTrabajador)
        {
            this.contexto = contexto;
            this.tipoElemento = tipoElemento;
            // A null worker id becomes -1, and that value is passed unchanged to the service
            // calls.
            icodcli = icodcliTrabajador ?? -1;
            CrearRejilla();   
            // Forces a reload and does not try to keep a selection, since the worker or the
            // element type may have changed.
            CargarTabla(true, false);
            iniciado = true;
        }

        #endregion

        #region Métodos privados

        private void CrearRejilla()
        {
            if (iniciado)
                return;

            var listaColumnas = new List<IColumnaGrid>();
                  
            // Key column with an empty header, present only so the selected row's commission type
            // id can be read by campoClave.
            listaColumnas.Add(new ColumnaGridTexto("", campoClave, 10, false));
            listaColumnas.Add(new ColumnaGridTexto("Tipo", "descripcion", 250));   
            // Maximum commission shown with the "N2" format, so for example 5 displays as 5.00.
            listaColumnas.Add(new ColumnaGridTexto("Comisión Máx.", "maxComision", 100, true, true, "N2"));

            CrearRejilla(listaColumnas, @"Comun\Oportunidades\ComisionesUsuario", "campo", true,
                DataGridViewAutoSizeColumnsMode.None);
        }

        protected override DataTable CargarDatos()
        {
            return Modelo.Factorias.Servicios.ServicioComisiones.ObtenerComisionesDeTrabajador(contexto, icodcli, tipoElemento, true);
        }

        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            // The selected id is read before the reload, because the reload replaces the rows and
            // loses the current selection.
            var idSeleccionado = IdTipoSeleccionado();

            try
            {
                // The refreshing flag is set only while the base class reloads, and the finally
                // block clears it even if the load throws.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            // The selection is restored only when the caller asks for it and a row was actually
            // selected, that is, when the id is not -1.
            if (mantenerSeleccion && idSeleccionado != -1)
                SetFilaSeleccionada(campoClave, idSeleccionado);
        }

        private int IdTipoSeleccionado()
        {
            // Returns -1 when no row is selected.
            return getElementoGrid<int>(campoClave, -1);
        }

        protected override void Altas()
        {
            using (var frmEditarComisionTrabajador = new frmEditarComisionTrabajador(contexto, icodcli, tipoElemento))
            {
                if (frmEditarComisionTrabajador.ShowDialog() == DialogResult.OK)
                {
                    var idTipoComision = frmEditarComisionTrabajador.IdTipoComision;
                    // The dialog can return OK without a chosen type; in that case nothing is
                    // created, but the table is still reloaded.
                    if (idTipoComision.HasValue)
                        Modelo.Factorias.Servicios.ServicioComisiones.CrearComisionDeTrabajador(contexto, icodcli, idTipoComision.Value);
                    CargarTabla(true, false);
                }
            }
        }

        protected override void EliminarElemento()
        {
            var idTipoSeleccionado = IdTipoSeleccionado();

            // Deletes the commission of the currently selected type for this worker, then reloads
            // the table without keeping the selection.
            Modelo.Factorias.Servicios.ServicioComisiones.BorrarComisionDeTrabajador(contexto, icodcli, idTipoSeleccionado);

            CargarTabla(true, false);
        }

        protected override void ModificarElemento()
        {
            var idTipoSeleccionado = IdTipoSeleccionado();

            if (idTipoSeleccionado >= 0)
            {
                using (var frmEditarComisionTrabajador = new frmEditarComisionTrabajador(contexto, icodcli, tipoElemento, idTipoSeleccionado))
                {
                    // This method makes no service call itself; on OK it reloads the table and
                    // keeps the edited row selected.
                    if (frmEditarComisionTrabajador.ShowDialog() == DialogResult.OK)
                        CargarTabla(true, true);
                }
                   
            }
        }

        #region Métodos de menú contextual

        private void ConfigurarMenuContextual()
        {
            mnuAlta.Click += (s, e) => Altas();
            mnuBaja.Click += (s, e) => Bajas();
            mnuModificar.Click += (s, e) => Modificar();
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var filaSeleccionada = GetFilaSeleccionada();
                var seleccionada = filaSeleccionada != null;

                // Delete and edit are enabled only when a row is selected, while add is always
                // available.
                mnuBaja.Enabled = mnuModificar.Enabled = seleccionada;

                // The menu opens at the mouse position in screen coordinates.
                menuContextual.Show(Cursor.Position);
            }
        }

        #endregion

        #endregion

        #region Componentes

        private IContainer components = null;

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
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip();
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificar = new System.Windows.Forms.ToolStripMenuItem();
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
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.mnuAlta.Text = "Alta Comisión por Tipo";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(197, 22);
            this.mnuBaja.Text = "Baja Comisión por Tipo";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(197, 22);
            this.mnuModificar.Text = "Modificar Comisión";
            // 
            // pnlComisionesTipoOpor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlComisionesTipoOpor";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
