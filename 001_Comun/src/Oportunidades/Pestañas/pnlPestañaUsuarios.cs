/*
 * Shows the users linked to one opportunity in a grid and lets them be added or removed from a
 * right-click menu. Inicializar must run first: it stores the opportunity code and key column,
 * then builds the grid. CargarDatos fetches the rows from ServicioOportunidades for that code.
 * When both sync flags are set, adding a user first clears all existing ones, and loading records
 * the last row's name in usuario.
 */
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.DAOs.Factorias;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Oportunidades.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestañaUsuarios : MNElementList
    {

        /// <summary>
        /// Together with tienePanelVentas, enables the clearing behaviour in Altas and the name
        /// capture in CargarDatos; both default to false.
        /// </summary>
        private bool sincronizarOpor = false;
        private bool tienePanelVentas = false;
        /// <summary>
        /// Set only by CargarDatos when both flags are on and rows exist; otherwise it keeps its
        /// previous value.
        /// </summary>
        public string usuario;
        private IContainer components = null;
        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;

        public pnlPestañaUsuarios()
        {
            this.InitializeComponent();
            this.MostrarFiltros = EMostrarFiltros.Nunca;
            this.VerAdjuntos = false;
            this.PermiteModificar = false;

        }

        public void Inicializar(int icodopor)
        {
            // Both sync flags are off, so Altas only adds a user.
            this.Inicializar(icodopor, false, false);
        }

        public void Inicializar(int icodopor, bool sincronizarOpor, bool tienePanelVentas)
        {
            this._codigo = icodopor;
            // Key column that EliminarElemento reads from the selected row; it must match the
            // first column built in CrearColumnas.
            this.PK_UNO = "icodsubusu";
            this.sincronizarOpor = sincronizarOpor;
            this.tienePanelVentas = tienePanelVentas;


            this.CrearRejilla(this.CrearColumnas(), "Comun\\Usuarios\\usuarios", "Nombre");
        }

        protected override System.Data.DataTable CargarDatos()
        {
            DataTable tTable = ServicioOportunidades.obtenerUsuariosOportunidades(this._instancia, this._numEmpresa, this._codigo);

            if (tTable.Rows.Count > 0 && sincronizarOpor && tienePanelVentas)
            {
                // Reads nombre from the last row, so with three rows it uses index 2.
                usuario = FactoriaConexionSqlServer.getNullableString(tTable.Rows[tTable.Rows.Count-1]["nombre"]);

            }
            return tTable;
        }

        protected override void Altas()
        {
            frmUsuarios frm = new frmUsuarios(this._instancia, this._numEmpresa);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Runs before crearUsuarioOportunidad, so the new user is created after the
                // existing ones are removed.
                if (sincronizarOpor && tienePanelVentas)
                    ServicioOportunidades.borrarTodosUsuariosOportunidad(this._instancia, this._numEmpresa, this._codigo, true);

                ServicioOportunidades.crearUsuarioOportunidad(this._instancia, this._numEmpresa, this._codigo, frm.CodigoUsuario);

                // Only reached when the dialog returns OK; a cancelled dialog changes nothing.
                this.CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            // Does not refresh the grid; mnuBaja_Click reloads it after this call.
            ServicioOportunidades.borrarUsuarioOportunidad(this._instancia, this._numEmpresa, this._codigo, this.getElementoGrid<int>("icodsubusu", -1));
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Baja is disabled when no row is selected, so the menu only triggers a delete
                // when a selection exists.
                this.mnuBaja.Enabled = this.GetFilaSeleccionada() != null;
                this.menuContextual.Show(Cursor.Position);
            }
        }

        private void mnuAlta_Click(object sender, EventArgs e)
        {
            this.Altas();
        }

        private void mnuBaja_Click(object sender, EventArgs e)
        {
            this.EliminarElemento();
            this.CargarTabla(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(3, 38);
            this.pnlTopExtra.Size = new System.Drawing.Size(659, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Size = new System.Drawing.Size(659, 0);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja});
            this.menuContextual.Name = "contextMenuStrip1";
            this.menuContextual.Size = new System.Drawing.Size(156, 70);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(155, 22);
            this.mnuAlta.Text = "Alta Trabajador";
            this.mnuAlta.Click += new System.EventHandler(this.mnuAlta_Click);
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(155, 22);
            this.mnuBaja.Text = "Baja Trabajador";
            this.mnuBaja.Click += new System.EventHandler(this.mnuBaja_Click);
            // 
            // pnlPestañaUsuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaUsuarios";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Collections.Generic.List<IColumnaGrid> CrearColumnas()
        {
            System.Collections.Generic.List<IColumnaGrid> res = new System.Collections.Generic.List<IColumnaGrid>();

            // Narrow untitled column carrying the icodsubusu key named in PK_UNO.
            res.Add(new ColumnaGridTexto("", "icodsubusu", 5, false));
            res.Add(new ColumnaGridTexto("Nombre", "nombre", 25));
            res.Add(new ColumnaGridTexto("Tipo Trabajador", "tipofichero", 25));
            return res;

        }
    }
}
