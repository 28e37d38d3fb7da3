/*
 * Shows and edits the organismos linked to one expediente, identified by a number and a year, in a
 * grid tab. CargarDatos stores the user context and the expediente key, builds the columns and
 * loads the rows through the CargarDatos override. Adding, removing and editing links goes through
 * the organismos and expedientes services. After every change the table is reloaded with a forced
 * refresh. A right-click menu and the grid's cell-edit events call the same add, remove, modify
 * and update paths that the base list uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Comun.Auxiliar;
using Comun.AppContext;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;
using DevExpress.XtraGrid.Views.Grid;
using static Modelo.Contexto.ContextoCom;
using Comun.Seleccion;
using Comun.Juridico;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Grid list tab for the organismos of an expediente; the base MNElementList supplies the grid,
    /// the selection helpers and the add, remove and modify hooks that this class overrides.
    /// </summary>
    public class pnlPestañaOrganismos : MNElementList
    {
        /// <summary>
        /// Key of the current expediente; set only by CargarDatos and passed to every service call,
        /// so nothing can load or change before that call.
        /// </summary>
        private int inumexp, iyear;
        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        /// <summary>
        /// Grid column that holds the organismo code; the selection helpers and a hidden column
        /// both read it.
        /// </summary>
        private string campoClave = "codorgan";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read only by Inicializar as its forzarRecarga value.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        /// <summary>
        /// InitializeComponent must run first, because ConfigurarMenuContextual attaches handlers
        /// to menu items that it creates.
        /// </summary>
        public pnlPestañaOrganismos()
        {
            InitializeComponent();
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonModificar = false;
            ConfigurarMenuContextual();
        }

        private void Inicializar()
        {
            CrearRejilla();
            CargarTabla(RecargarSiempre);
            DeshabilitarEdicion();
        }


        /// <summary>
        /// Builds the column set each time data is loaded; columns passed false after the width are
        /// added hidden, like the organismo code and "linea".
        /// </summary>
        private void CrearRejilla()
        {
            string GestionRejilla = @"Comun\EditarExpediente\gridOrganismos";
            List<IColumnaGrid> lst = new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Nombre", "nombre", 150),
                new ColumnaGridTexto("Dirección", "domicilio", 150,false),
                new ColumnaGridTexto("Población", "poblacion", 150,false),
                new ColumnaGridTexto("Provincia", "provincia", 150,false),
                new ColumnaGridTexto("Código Postal", "codpostal", 150,false),
                new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(this._instancia, this._numEmpresa), "cif", 75),
                new ColumnaGridTexto("Teléfono 1", "telefono", 75),
                new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false),
                new ColumnaGridTexto("Teléfono 3", "telefono3", 75,false),
                new ColumnaGridTexto("Fax", "fax", 75,false),
                new ColumnaGridTexto("Correo Electrónico", "email", 150),
                new ColumnaGridTexto("Núm. Proceso", "snumasunto", 50,true,false),
                new ColumnaGridTexto("", campoClave, 30,false),
                //Oculta. saber que row, de las originales, es del organismo que está viendo el usuario.
                //Este dato proviene de un "loop". Si el usuario hace algo, no afectará al "loop" que está
                //cargando los organismos.
                new ColumnaGridTexto("", "linea", 50,false)
            };

            CrearRejilla(lst, GestionRejilla, "nombre",false, DataGridViewAutoSizeColumnsMode.None);     //Reigstra la gestión de columnas
        }

        /// <summary>
        /// Supplies the rows for base.CargarTabla: the organismos linked to the expediente held in
        /// inumexp and iyear.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            return ServicioOrganismos.obtenerOrganismosExpediente(this._instancia, this._numEmpresa, this.inumexp, this.iyear);
        }

        private void CargarTabla(bool forzarRecarga)
        {
            try
            {
                // The finally block clears GridRefreshing even when loading throws, so grid
                // handlers that check it are never left switched off.
                GridRefreshing = true;

                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }
        }


        /// <summary>
        /// ModificarElemento treats a negative result as "nothing selected".
        /// </summary>
        private int getCodigoSeleccionado()
        {
            return getElementoGrid<int>(this.campoClave, -1);
        }

        private int getIyearSeleccionado()
        {
            return getElementoGrid<int>("year", -1);
        }

        private int getIcodcliSeleccionado()
        {
            return getElementoGrid<int>("codigo", -1);
        }

        /// <summary>
        /// Returns -1 when no row is selected; otherwise it returns the hidden "linea" value of
        /// that row.
        /// </summary>
        private int getLineaSeleccionada()
        {
            DataRowView dr = GetFilaSeleccionada();
            if (dr == null)
                return -1;

            // "linea" is read from the selected row itself, so sorting or filtering the view
            // does not change which link is returned.
            return Convert.ToInt32(dr["linea"]);
        }

        private int getLineaSeleccionada(int row)
        {
            return getElementoGrid<int>("linea", row);
        }

        protected override void Altas()
        {
            // Multiple selection is allowed. Each chosen organismo is added only if the expediente
            // does not already contain it, so picking a linked one again does nothing. The table
            // is reloaded once, after the loop.
            frmSeleccionarFichero f = new frmSeleccionarFichero(this.bco, TipoFichero.FORLEGAL, false);
            f.GestionarSeleccionMultiple(@"Comun\frmSeleccionarFichero\gridOrganismos", true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                foreach (int item in f.listaSeleccionados)
                {
                    if (!ServicioExpedientes.expedienteContieneOrganismo(_instancia, _numEmpresa, inumexp, iyear, item))
                        ServicioOrganismos.anhadirOrganismoAExpediente(_instancia, _numEmpresa, inumexp, iyear, item);
                }

                CargarTabla(true);
            }
        }



        protected override void EliminarElemento()
        {
            // Recuperamos el codigo del organismo a borrar 
            int codigoEliminar = getCodigoSeleccionado();
            // The service gets both the line number and the organismo code of the selected row.
            int linea= getLineaSeleccionada();

            ServicioOrganismos.borrarOrganismoDeExpediente(_instancia, _numEmpresa, inumexp, iyear, linea, codigoEliminar);
            CargarTabla(true);
        }

        protected override void ModificarElemento()
        {
            int codigoEditar = getCodigoSeleccionado();

            // With no row selected the code is -1, so no edit form is opened.
            if (codigoEditar < 0)
                return;

            frmEditarJuridico frmEditar = new frmEditarJuridico(bco, TipoFichero.FORLEGAL, codigoEditar);
            if (frmEditar.ShowDialog(this) == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }


        /// <summary>
        /// Loads without forcing a reload.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
            CargarDatos(contexto, inumexp, iyear, false);
        }

        /// <summary>
        /// Sets the context and expediente before building the grid, because CrearRejilla reads
        /// _instancia and _numEmpresa for the NIF/CIF label and CargarDatos() reads inumexp and
        /// iyear.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, bool forzarRecarga)
        {
            this.bco = contexto;
            this._instancia = contexto.instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._operador = contexto.operador;
            this.inumexp = inumexp;
            this.iyear = iyear;

            CrearRejilla();
            CargarTabla(forzarRecarga);
            DeshabilitarEdicion();
        }


        //******************* MENU CONTEXTUAL *************************
        private void actualizarOrganismo(int row, int col)
        {
            // Saves the edited cell's value for the link given by that row's "linea". It skips
            // rows past the table's end and rows whose "linea" is -1.
            DataRowView dr = GetFilaSeleccionada();
            // Solo actualizamos si está el row activo.
            if (row >= dr.DataView.Table.Rows.Count || getElementoGrid<int>("linea", row) == -1)
                return;

            string colName = GetNombreColumna(col);
            string nombreValor = getElementoGrid<string>(colName, row);
            int linea = getElementoGrid<int>("linea", row);
            // Only the value and the line number reach the service; the column name picks which
            // cell's value is sent.
            ServicioOrganismos.actualizarExporgan(_instancia, _numEmpresa, inumexp, iyear, linea, nombreValor);
            CargarTabla(true);
        }


        /// <summary>
        /// The menu items run the same base actions as the panel's own buttons.
        /// </summary>
        private void ConfigurarMenuContextual()
        {
            mnuAlta.Click += (s, e) => { Altas(); };
            mnuBaja.Click += (s, e) => { Bajas(); };
            mnuModificar.Click += (s, e) => { Modificar(); };
        }
        //************************ fin MENU CONTEXTUAL *********************
        protected override void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            GarraNix sdr = (GarraNix)sender;
            // DataGridView reuses its editing control, so the handler is removed first to keep it
            // from being attached again on every edit.
            e.Control.KeyPress -= new KeyPressEventHandler(grid_KeyPress);
            string colName = sdr.Columns[sdr.CurrentCell.ColumnIndex].Name;
            // The numeric key filter applies only to columns whose name contains "otrosnum".
            if (colName.Contains("otrosnum"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(grid_KeyPress);
                }
            }
        }

        private void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only control keys, digits and '.', and a '.' is turned into ','. For
            // example, with "12" typed, '.' gives "12,". Another ',' is then refused, and a ',' is
            // also refused while the box is still empty.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            
            if (e.KeyChar == '.')
                e.KeyChar = ',';

            if (e.KeyChar == ',' && (sender as TextBox).Text.IndexOf(',') > -1)
                e.Handled = true;

            if (e.KeyChar == ',' && (sender as TextBox).Text.Length <= 0)
                e.Handled = true;
        }

        protected override void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The update is queued to run after the end-edit event has finished, so the table
            // reload in actualizarOrganismo does not happen inside the grid's own edit handling.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.actualizarOrganismo(e.RowIndex, e.ColumnIndex);
            }));
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {//Tenemos mutex en las filas seleccionadas.
                // Baja and Modificar are enabled only when a row is selected; Alta stays
                // available.
                bool mutex = (GetFilaSeleccionada() != null);

                mnuBaja.Enabled = mutex;
                mnuModificar.Enabled = mutex;

                // The menu opens at the screen position of the mouse pointer, not at the click
                // point inside the grid.
                menuContextual.Show(Cursor.Position);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Disposing the container also disposes the context menu, which was created inside
                // it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the context menu and its three items and sets the panel's layout; the handlers
        /// are attached later by ConfigurarMenuContextual.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuContextual = new ContextMenuStrip(this.components);
            this.mnuAlta = new ToolStripMenuItem();
            this.mnuBaja = new ToolStripMenuItem();
            this.mnuModificar = new ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 238);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 170);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new ToolStripItem[] {
                this.mnuAlta,
                this.mnuBaja,
                this.mnuModificar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(188, 92);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(187, 22);
            this.mnuAlta.Text = "Alta Organismo";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(187, 22);
            this.mnuBaja.Text = "Baja Organismo";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(187, 22);
            this.mnuModificar.Text = "Modificar Organismo";
            // 
            // pnlPestañaOrganismos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "pnlPestañaOrganismos";
            this.Size = new System.Drawing.Size(784, 241);
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
