/*
 * Shows and edits the collaborators linked either to an expediente (number plus year) or to a
 * client, in a grid with buttons to add, remove, open the record and make one principal. The
 * caller picks the mode through a CargarDatos overload. That overload stores the context and keys,
 * builds the columns once and loads the table from ServicioColaboradores. Each action then calls a
 * service and reloads with CargarTabla(true). In expediente mode, edited cells are written back to
 * their expcolab line from CellValidating, and CellFormatting recomputes the principal icon from
 * icodprincipal. CargarDatos must run before any action, because the service calls read instancia
 * and numEmpresa from the stored context.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Expedientes.Auxiliar;
using Comun.Juridico;
using Comun.Seleccion;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;

namespace Comun.Colaboradores
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaColaboradores : UserControl
    {
        /// <summary>
        /// Casts the stored context to ContextoCom, so a context of another type makes this getter
        /// throw InvalidCastException. Like the three getters below, it needs CargarDatos to have
        /// set contexto first.
        /// </summary>
        private string instancia
        {
            get { return ((ContextoCom)contexto).instancia; }
        }
        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }
        private Operador operador
        {
            get { return contexto.operador; }
        }
        private config configuracion
        {
            get { return contexto.configuracion; }
        }

        /// <summary>
        /// Set by the CargarDatos overload: true routes loads, additions, removals and edits to the
        /// expediente services, false routes them to the client ones.
        /// </summary>
        private bool EsExpediente = false;
        /// <summary>
        /// Cached result of the last load; CargarTabla skips the service call while this is
        /// non-null, unless a reload is forced.
        /// </summary>
        private DataTable tabla = null;
        private ContextoUsu contexto;
        /// <summary>
        /// inumexp and iyear identify the expediente in expediente mode; icodcli is used only in
        /// client mode.
        /// </summary>
        private int inumexp;
        private int iyear;
        private int icodcli;

        /// <summary>
        /// Ident. principal del expediente
        /// </summary>
        public int icodprincipal { get; set; } = -1;

        /// <summary>
        /// Column read by getIcodSeleccionado; getCodigoSeleccionado reads the same codcolab column
        /// by its literal name.
        /// </summary>
        private string campoClave = "codcolab";

        #region Propiedades

        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Re-running the MostrarBotonesGrid setter with its current value swaps which
                    // of the two button panels is visible for the new style.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }
        private bool _mostrarBotonesGrid = true;
        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // SoloImagen shows the narrow icon column and hides the text-button panel; any
                // other style does the reverse. A false value hides both panels whatever the
                // style.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;

                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }

                _mostrarBotonesGrid = value;
            }
        }

        /// <summary>
        /// Applied to both button panels by DeshabilitarEdicion, which the constructor also calls
        /// so the default true takes effect.
        /// </summary>
        private bool _habilitarEdicion = true;
        /// <summary>
        /// Sirve para habilitar o deshabilitar todos los botones del control de una sola vez
        /// </summary>
        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set
            {
                _habilitarEdicion = value;

                DeshabilitarEdicion();
            }
        }

        #endregion Propiedades

        public pnlPestañaColaboradores()
        {
            InitializeComponent();

            DeshabilitarEdicion();
        }

        /// <summary>
        /// Set once the columns are added, so the column set stays fixed by the value of
        /// EsExpediente on the first CargarDatos call.
        /// </summary>
        private bool rejillaInicializada = false;

        private void CrearRejilla()
        {
            if (rejillaInicializada) return;

            // Guardar configuración de rejilla
            grid.ClaveRegistro = @"Comun\EditarExpediente\gridColaboradores";

            //Autorizamos la edición
            grid.ReadOnly = false;

            //Crear rejilla de colaboradores
            var columnas = new List<IColumnaGrid>();
            // codcolab and linea are the key columns read back by the selection helpers, Bajas and
            // actualizarCampo. codcolab is added first, so HacerPrincipal can read it as Cells[0].
            columnas.Add(new ColumnaGridTexto("", "codcolab", 10, false));
            // The Principal column gets no data from the table; grid_CellFormatting puts "Si" in
            // the principal row, and this dictionary maps "Si" to the icon.
            if (EsExpediente)
                columnas.Add(new ColumnaGridImagen("Principal", "principal", 60, new Dictionary<object, Image>
                {
                    { "Si", Properties.Resources.importante },
                }));
            columnas.Add(new ColumnaGridTexto("", "linea", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "snombrecol", 200));
            if (EsExpediente)
                columnas.Add(new ColumnaGridTexto("Ref. Colaborador", "numreferencia", 75, true, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefonocol", 75));
            columnas.Add(new ColumnaGridTexto("Fax", "sfaxcol", 75));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snifcol", 75, false));
            columnas.Add(new ColumnaGridTexto("Dirección", "sdomiciliocol", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "spoblacioncol", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "sprovinciacol", 75, false));
            columnas.Add(new ColumnaGridTexto("Cod. Postal", "scodpostalcol", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcol", 75, false));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75, false));
            columnas.Add(new ColumnaGridTexto("Pág. Web", "pagWeb", 75, false));
            columnas.Add(new ColumnaGridTexto("Nacionalidad", "Nacionalidad", 75, false));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75, false));
            if (EsExpediente)
            {
                // Each Estado combo takes its options from FormulariosValoresCombo for the
                // expcolab field of the same name; these columns exist only in expediente mode,
                // where actualizarCampo can save them.
                var valoresEstado1 = new FormulariosValoresCombo(instancia, "expcolab", "estado1", false);
                var valoresEstado2 = new FormulariosValoresCombo(instancia, "expcolab", "estado2", false);
                var valoresEstado3 = new FormulariosValoresCombo(instancia, "expcolab", "estado3", false);
                columnas.Add(new ColumnaGridComboBox("Estado1", "estado1", 100, true, 50, valoresEstado1.parametrosBBDD));
                columnas.Add(new ColumnaGridComboBox("Estado2", "estado2", 100, true, 50, valoresEstado2.parametrosBBDD));
                columnas.Add(new ColumnaGridComboBox("Estado3", "estado3", 100, true, 50, valoresEstado3.parametrosBBDD));
            }

            grid.añadirColumnas(columnas);
            //Columna principal de la rejilla
            grid.NombreColumnaPrincipal = "snombrecol";

            grid.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;
        }

        /// <summary>
        /// Called only from the expediente overload of CargarDatos. With the buttons turned off,
        /// the whole right-hand panel is hidden; otherwise layout goes to
        /// Disenho.AjustarPanelBotones, the same call made on each Resize.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            if (!MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false;
                return;
            }

            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera,
                    pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void CargarTabla(bool forzarRecarga)
        {
            // The client overload always forces a reload. The expediente overload forces one only
            // on request, so calling it again without forzarRecarga keeps the table already shown.
            if (tabla != null && !forzarRecarga) return;

            if (EsExpediente)
            {
                // Refreshing icodprincipal here keeps the icon and HacerPrincipal in step with the
                // stored expediente. A null codcolab becomes -1, the same value the property
                // starts with.
                icodprincipal = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, false).codcolab ?? -1;
                tabla = ServicioColaboradores.obtenerColaboradoresExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            else
                tabla = ServicioColaboradores.obtenerColaboradoresCliente(instancia, numEmpresa, icodcli);

            // Binding the new DataTable replaces all rows; the Principal cells are then refilled
            // as they are painted.
            grid.DataSource = tabla;
        }

        /// <summary>
        /// Devuelve el Ident. del colaborador seleccionado
        /// </summary>
        /// <returns>Ident. del colaborador seleccionado, o -1 si no hay ninguno seleccionado</returns>
        private int getIcodSeleccionado()
        {
            if (grid.SelectedRows.Count == 0) return -1;

            // Reads the key from the first selected row; MultiSelect is off in the designer, so at
            // most one row is selected.
            return Convert.ToInt32(grid.SelectedRows[0].Cells[campoClave].Value);
        }

        /// <summary>
        /// Devuelve la línea seleccionada de colaborador
        /// </summary>
        /// <returns>Ident. linea de colaborador seleccionado, o -1 si no hay ninguno seleccionado</returns>
        private int getLineaSeleccionada()
        {
            if (grid.SelectedRows.Count == 0) return -1;

            // linea identifies the collaborator's line, which the delete services and
            // buscarExpcolab use as the key.
            return Convert.ToInt32(grid.SelectedRows[0].Cells["linea"].Value);
        }

        /// <summary>
        /// Opens the picker with multiple selection and adds each chosen code to the current
        /// expediente or client, one service call per code, then reloads once. Cancelling the
        /// dialog changes nothing.
        /// </summary>
        public void Altas()
        {
            var f = new frmSeleccionarFichero(contexto, TipoFichero.Colaboradores, false, -1);
            f.GestionarSeleccionMultiple(@"Comun\frmSeleccionarFichero\gridColaboradores", true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                foreach (int icodcol in f.listaSeleccionados)
                {
                    if (EsExpediente)
                        ServicioColaboradores.anhadirColaboradorAExpediente(instancia, numEmpresa, inumexp, iyear,
                            icodcol, true);
                    else
                        ServicioColaboradores.anhadirColaboradorACliente(instancia, numEmpresa, icodcli, icodcol);
                }
                //Recargamos la tabla
                CargarTabla(true);
            }
        }

        private void Bajas()
        {
            // No selection, or any answer but Yes, leaves the data untouched; past these checks
            // both helpers below return values read from the row, never their -1 fallback.
            if (grid.SelectedRows.Count == 0)
                return;

            if (MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?", "Atención",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            int icodSeleccionado = getIcodSeleccionado();
            int lineaSeleccionada = getLineaSeleccionada();

            // The expediente delete takes both the line and the collaborator code; the client
            // delete takes only the line.
            if (EsExpediente)
                ServicioColaboradores.borrarColaboradorDeExpediente(instancia, numEmpresa, inumexp, iyear,
                    lineaSeleccionada, icodSeleccionado);
            else
                ServicioColaboradores.borrarColaboradorDeCliente(instancia, numEmpresa, icodcli, lineaSeleccionada);

            //Recargamos la tabla
            CargarTabla(true);
        }

        /// <summary>
        /// Devuelve el codigo del colaborador seleccionado en la tabla
        /// </summary>
        /// <returns>Codigo del colaborador seleccionado o -1 si no hay ninguno seccionado</returns>
        private int getCodigoSeleccionado()
        {
            if (grid.SelectedRows.Count == 0) return -1;

            return Convert.ToInt32(grid.SelectedRows[0].Cells["codcolab"].Value);
        }

        private void IrAFicha()
        {
            int icodCol = getCodigoSeleccionado();

            // A negative code means nothing is selected. The table is reloaded only if the record
            // form closes with OK.
            if (icodCol < 0)
                return;

            var f = new frmEditarJuridico(
                contexto, TipoFichero.Colaboradores, icodCol, null);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                //Recargamos la tabla
                CargarTabla(true);
            }
        }

        /// <summary>
        /// Writes one edited cell back to its expcolab line. Every path returns true, so
        /// CellValidating never cancels the edit. The save is skipped when the input is null, the
        /// row is out of range, the cell or codcolab is empty, no expcolab line is found, or the
        /// column is the computed principal one.
        /// </summary>
        private bool actualizarCampo(int row, int col, object nuevoValor)
        {
            if (nuevoValor == null || row >= grid.Rows.Count || grid.Rows[row].Cells[col].Value == null ||
                grid.Rows[row].Cells["codcolab"].Value == null)
                return true;

            //Buscar la línea de colaborador del expediente
            expcolab expc = ServicioColaboradores.buscarExpcolab(instancia, numEmpresa, inumexp, iyear,
                Convert.ToInt32(grid.Rows[row].Cells["linea"].Value));

            if (expc == null) return true;

            string campo = grid.Columns[col].Name;
            if (campo == "principal")
                return true;
            // The column Name is used as the expcolab property name through reflection, so each
            // editable column's name must equal a property of expcolab.
            object valorAnterior = expc.GetType().GetProperty(campo).GetValue(expc);

            //Si no ha cambiado el valor no hacer nada
            if (nuevoValor.Equals(valorAnterior))
                return true;

            // CellValidating also fires when the user only leaves a cell; the equality check above
            // lets only a changed value reach this write. For example, picking the same estado1
            // again saves nothing.
            expc.GetType().GetProperty(campo).SetValue(expc, nuevoValor);

            ServicioColaboradores.actualizarExpcolab(instancia, numEmpresa, expc);

            return true;
        }

        /// <summary>
        /// Applies _habilitarEdicion both ways: true enables both button panels and false disables
        /// them.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            pnlBotonesGrid.Enabled = _habilitarEdicion;
            pnlBotonesGridImagen.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Reads codcolab as Cells[0], the first column CrearRejilla adds. If the selected
        /// collaborator is already principal, or AsignarColaboradorPrincipal returns false, the
        /// table is left as it is.
        /// </summary>
        private void HacerPrincipal()
        {
            if (grid.SelectedRows.Count == 0)
                return;

            int seleccionado = Convert.ToInt32(grid.SelectedRows[0].Cells[0].Value);

            if (icodprincipal == seleccionado)
                return;

            //Quitar asignar a principal al anterior
            if (!ServicioExpedientes.AsignarColaboradorPrincipal(instancia, numEmpresa,
                    inumexp, iyear, seleccionado))
                return;

            //Recargar
            CargarTabla(true);
            // CargarTabla has just reloaded icodprincipal from the expediente, so this reselects
            // the new principal row after the rebind.
            grid.SeleccionarFila("codcolab", icodprincipal);
        }

        /// <summary>
        /// Expediente entry point that keeps any cached table (no forced reload).
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
            CargarDatos(contexto, inumexp, iyear, false);
        }

        /// <summary>
        /// Order matters: the keys and EsExpediente must be set before CrearRejilla, which picks
        /// columns by EsExpediente, and before CargarTabla, which reads the keys.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, bool forzarRecarga)
        {
            this.contexto = contexto;
            this.inumexp = inumexp;
            this.iyear = iyear;
            EsExpediente = true;

            CrearRejilla();

            OpcionesVisualizacion();

            ColocarBotones();

            CargarTabla(forzarRecarga);
        }

        private void ColocarBotones()
        {
            // Principal applies only to expedientes. When neither Ir a ficha button is visible,
            // the Principal buttons move up into that slot: btnBajas at Top 49 places them at 94.
            // Visible reads false while any parent is hidden, so the check also holds when the
            // panels themselves are hidden.
            btnPrincipal.Visible = btnPrincipal2.Visible = EsExpediente;
            if (!btnIrAFicha.Visible && !btnIrAFicha2.Visible)
            {
                btnPrincipal.Top = btnPrincipal2.Top = btnBajas.Top + 45;
            }
        }

        /// <summary>
        /// Client entry point: it always reloads, hides the Principal buttons, and does not call
        /// OpcionesVisualizacion or ColocarBotones.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodcli)
        {
            this.contexto = contexto;
            this.icodcli = icodcli;
            EsExpediente = false;

            CrearRejilla();

            btnPrincipal.Visible = btnPrincipal2.Visible = false;

            CargarTabla(true);
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Skips the new-row placeholder and read-only columns, so only editable cells reach
            // actualizarCampo, which receives the user's formatted value.
            if (grid.Rows[e.RowIndex].IsNewRow) return;
            if (grid.Columns[e.ColumnIndex].ReadOnly) return;

            e.Cancel = !actualizarCampo(e.RowIndex, e.ColumnIndex, e.FormattedValue);
        }

        private void grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // A negative RowIndex is the header row; every data cell gets the same hint, matching
            // the double-click handler below.
            if (e.RowIndex < 0) return;

            e.ToolTipText = "Doble clic para ir a la ficha";

        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // -1 is the column header row, so a double-click on a header opens no record.
            if (e.RowIndex == -1) return;

            IrAFicha();
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;

            // The principal column exists only when the grid was built in expediente mode, hence
            // the Contains check.
            if (grid.Columns.Contains("principal") &&
                e.ColumnIndex == grid.Columns["principal"].Index)
            {
                // Only int values in the codcolab column can match, so empty or null codes show no
                // icon. The icon column carries no data of its own and is recomputed here on
                // every paint from icodprincipal.
                object valorCodcolab = grid.Rows[e.RowIndex].Cells["codcolab"].Value;
                if (valorCodcolab is int && ((int)valorCodcolab) == icodprincipal)
                {
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "Si";
                    return;
                } 

                // Clearing the value in every other row removes a stale icon after the principal
                // changes.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
            }
        }

        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            HacerPrincipal();
        }

        /// <summary>
        /// Runs on every resize, including before CargarDatos, because it reads only the designer
        /// panels and the current style.
        /// </summary>
        private void pnlPestañaColaboradores_Resize(object sender, EventArgs e)
        {
            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera,
                    pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }
    }
}
