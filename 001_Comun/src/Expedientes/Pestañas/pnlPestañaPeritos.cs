/*
 * Shows the peritos linked to one expediente in a grid, where they can be added, removed and
 * edited. The public CargarDatos overloads must run first: they store the user context, expediente
 * number and year, then build the grid columns and load the rows through
 * ServicioFicherosPersonales. The overridden grid hooks then write changes back through the
 * service layer and reload the table. Right-clicking opens a context menu whose items call the
 * same add, remove and modify actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Comun.AppContext;
using Modelo.Factorias;
using Comun.Seleccion;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Contexto;


using Controles.IxraLix;
using Comun.Juridico;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaPeritos : Comun.Auxiliar.MNElementList
    {
        /// <summary>
        /// Expediente number and year, set by the public CargarDatos and passed to every service
        /// call; they stay zero until then.
        /// </summary>
        private int inumexp;
        private int iyear;
        ContextMenuStrip menuContextual;
        ToolStripMenuItem mnuAlta;
        ToolStripMenuItem mnuBaja;
        ToolStripMenuItem mnuModificar;
        /// <summary>
        /// Key column of the loaded DataTable; it is also used as PK_UNO and as a hidden grid
        /// column.
        /// </summary>
        private string campoClave = "codigo";

        [System.ComponentModel.DefaultValue(false)]
        public bool RecargarSiempre { get; set; } // Permite al método Inicializar() forzar recarga siempre
        
        public pnlPestañaPeritos()
        {
            // Must run before ConfigurarMenuContextual, because the menu items are only created
            // inside InitializeComponent.
            InitializeComponent();

            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonModificar = false;
            PK_UNO = campoClave; // Indica cual es la clave para acceder a este elemento del DataTable

            ConfigurarMenuContextual();
        }

        #region Inicialización de la clase
        /// <summary>
        /// Builds the grid, then loads it with RecargarSiempre deciding whether a reload is forced.
        /// </summary>
        private void Inicializar()
        {
            CrearRejilla();

            CargarTabla(RecargarSiempre);
        }

        private void CrearRejilla()
        {
            string nombreRejilla = @"Comun\EditarExpediente\gridPeritos";

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 150));
            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 150, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 150, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 150, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 150, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(_instancia,_numEmpresa), "nifcif", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 150));
            columnas.Add(new ColumnaGridTexto("Referencia Perito", "numreferencia", 150, false, false));
            // Hidden key and line columns keep codigo and linea in the grid so the selection
            // helpers can read them.
            columnas.Add(new ColumnaGridTexto("", campoClave, 30, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
            CrearRejilla(columnas, nombreRejilla,"nombre",false);
        }
        #endregion

        protected override DataTable CargarDatos()
        {
            return ServicioFicherosPersonales.obtenerListaPeritosCorreo(_instancia, _numEmpresa, inumexp, iyear, false);
        }
        
        private void CargarTabla(bool forzarRecarga)
        {
            // The table is fetched here on every call, whatever forzarRecarga says, and then
            // handed to the base load.
            tabla = ServicioFicherosPersonales.obtenerListaPeritosCorreo(_instancia, _numEmpresa, inumexp, iyear, false);
            try
            {
                // GridRefreshing is reset in finally, so a failed load does not leave the grid
                // marked as refreshing.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }
        }

        #region Selección de elementos actual

        private int getCodigoSeleccionado()
        {
            // Reads the same column as getIcodcliSeleccionado, because campoClave is "codigo".
            return this.getElementoGrid<int>(campoClave);
        }

        private int getIyearSeleccionado()
        {
            return this.getElementoGrid<int>("year");
        }

        private int getIcodcliSeleccionado()
        {
            return this.getElementoGrid<int>("codigo");
        }

        #endregion

        #region Funciones de Tabla
        protected override void Altas()
        {
            #region Selección
            // The selector lists peritos and allows several to be chosen at once.
            frmSeleccionarFichero seleccionador = new frmSeleccionarFichero(bco, ServicioFicheros.TipoFichero.Peritos, false);
            seleccionador.GestionarSeleccionMultiple(@"Comun\frmSeleccionarFichero\gridPeritos");
            if (seleccionador.ShowDialog() == DialogResult.OK)
            {
                // Each selected code that is already linked to the expediente is skipped, and each
                // new one is added with a single space as its text. The table is reloaded only
                // once, after the loop, and only if the dialog returned OK.
                foreach (int icodcli in seleccionador.listaSeleccionados)
                {
                    // Obtenemos si ya existe el elemento en el expediente.
                    if (ServicioExpedientes.expedienteContienePerito(_instancia,_numEmpresa,inumexp,iyear,icodcli))
                    {
                        continue;
                    }
                    

                    // Alta
                    ServicioFicherosPersonales.anhadirPeritoAExpediente(_instancia, _numEmpresa, inumexp, iyear, icodcli, " ");
                }
                CargarTabla(true);
            }
            

            #endregion
        }
        protected override void EliminarElemento()
        {
            // Removes the link between the selected perito and this expediente, then reloads to
            // drop the row.
            int icodcli = getIcodcliSeleccionado();
            ServicioFicherosPersonales.borrarPeritoExpediente(_instancia,_numEmpresa, inumexp, iyear, icodcli);
            CargarTabla(true);
        }
        protected override void ModificarElemento()
        {
            int codRegistroAModificar = getCodigoSeleccionado();
            // A negative code means there is no usable selection, so no editor is opened.
            if (codRegistroAModificar<0)
                return;

            frmEditarJuridico editor = new frmEditarJuridico(bco, ServicioFicheros.TipoFichero.Peritos, codRegistroAModificar);
            // The grid is reloaded only when the editor is closed with OK.
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }
        #endregion

        #region Funciones de Ticket

        private void ConfigurarMenuContextual()
        {
            // Wires the menu items to the same actions the base list uses, so the menu and the
            // buttons behave alike.
            mnuAlta.Click += (s, e) => Altas();
            mnuBaja.Click += (s, e) => Bajas();
            mnuModificar.Click += (s, e) => Modificar();
        }

        #endregion

        #region Funciones Publicas
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
          CargarDatos(contexto,inumexp,iyear,false);
        }
        /// <summary>
        /// The context fields are set before CrearRejilla, because the NIF/CIF column label is read
        /// from _instancia and _numEmpresa.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, bool forzarRecarga)
        {
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _operador = contexto.operador;

            this.inumexp = inumexp;
            this.iyear = iyear;

            CrearRejilla();

            CargarTabla(forzarRecarga);

            DeshabilitarEdicion();
        }
        #endregion
        #region Funciones Privadas

        private void actualizarPerito(int row, int col)
        {
            DataRowView drv = GetFilaSeleccionada();
            // Stops when the edited row lies beyond the table's rows or its codigo is -1, so no
            // update is sent for a row that has no perito.
            if (row >= drv.DataView.Table.Rows.Count || getElementoGrid<int>("codigo", row)== -1)
                return;

            // The edited column's name is used as the field to read, and its value from that row
            // is stored through actualizarExpperitos.
            string titulo = GetNombreColumna(col);
            string texto = this.getElementoGrid<string>(titulo, row);
            int icodcli = this.getElementoGrid<int>("codigo", row);

            ServicioExpedientes.actualizarExpperitos(_instancia, _numEmpresa,
                inumexp, iyear, icodcli, texto);

            CargarTabla(true);
        }

        protected override void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            Controles.IxraLix.GarraNix gridView = (Controles.IxraLix.GarraNix)sender;
            // The handler is removed before it may be added again, so the reused editing control
            // never carries it twice or keeps it on other columns.
            e.Control.KeyPress -= new KeyPressEventHandler(grid_KeyPress);

            string cabecera = ((DataGridView)gridView).Columns[((DataGridView)gridView).CurrentCell.ColumnIndex].Name;
            // Numeric filtering applies only to columns whose name contains "otrosnum".
            if (cabecera.Contains("otrosnum"))
            {
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    tb.KeyPress += new KeyPressEventHandler(grid_KeyPress);
                }
            }
            return;
        }

        private void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only control keys, digits and '.' get through. A '.' is turned into ','. A comma is
            // refused if the text already has one or is still empty. For example, typing "12.5"
            // gives "12,5", and a second '.' is dropped.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.')) e.Handled = true;

            if (e.KeyChar == '.') e.KeyChar = ',';

            if ((e.KeyChar == ',') && ((sender as TextBox).Text.IndexOf(',') > -1)) e.Handled = true;

            if ((e.KeyChar == ',') && ((sender as TextBox).Text.Length <= 0)) e.Handled = true;
        }

        protected override void GridCellEndEdit(object sender,
            DataGridViewCellEventArgs e)
        {
           
                // BeginInvoke runs the update after the end-edit event has finished, so the reload
                // in actualizarPerito does not replace the grid's data while the event is still
                // running.
                this.BeginInvoke(
                    new MethodInvoker( () => { actualizarPerito(e.RowIndex, e.ColumnIndex); }));
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Baja and Modificar are enabled only when a row is selected. Alta is left as it
                // is, and the menu opens at the cursor's screen position.
                bool seleccio = (GetFilaSeleccionada() != null);

                mnuBaja.Enabled = seleccio;
                mnuModificar.Enabled = seleccio;

                menuContextual.Show(System.Windows.Forms.Cursor.Position);
            }
        }

        #endregion
    }
}
