/*
 * Shows the participants of a case file in a grid where the user ticks who gets mail and letters,
 * and returns the ticked rows to the caller. CargarDatos loads the rows through the case service
 * and adds three boolean columns (bcorreo, bfax, bcarta). InicializarChecks then pre-ticks them
 * from the operator's default recipient and from each person's communication templates. The
 * resulting DataTable is both the grid's data source and the _table field that the selection
 * properties and bulk menu handlers read, so CargarDatos must run before any of them. Context-menu
 * items tick or clear whole columns and add or remove free participants, and a double-click lets
 * the user edit the name or email of free rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using static Modelo.Entidades.Comunicaciones;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioCorreo;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Entidades;

namespace Comun.ZalvaZa.Paneles
{
    public class pnlListaIntervientes : UserControl
    {
        #region atributos

        /// <summary>
        /// Company number and instance are set by CargarDatos and passed to every later service
        /// call, including the template lookups in InicializarChecks and the deletion of free rows.
        /// </summary>
        private int _numEmpresa = 0;
        private string _instancia;
        private DataTable _table; //el datasource del datagrid
        /// <summary>
        /// Set by CargarDatos before InicializarChecks runs. Its flags decide whether only main
        /// participants get the default tick, whether communication templates are consulted and
        /// whether fax is considered.
        /// </summary>
        private Modelo.Entidades.config config;
        /// <summary>
        /// Source of destExp, the default mail recipient read in InicializarChecks. It must be
        /// non-null whenever CargarDatos loads a non-empty table.
        /// </summary>
        private Modelo.Entidades.Operador _operador;

        private GarraNix gridIntervinientes;
        private ContextMenuStrip mnuChecks;
        private ToolStripMenuItem mnuTodosCorreo;
        private ToolStripMenuItem mnuNoCorreo;
        private ToolStripMenuItem mnuTodosCarta;
        private ToolStripMenuItem mnuNoCarta;
        private ToolStripMenuItem añadirIntervinienteLibreToolStripMenuItem;
        private ToolStripMenuItem eliminarIntervinienteLibreToolStripMenuItem;
        private IContainer components = null;

        #endregion atributos

        #region propiedades

        /// <summary>
        /// True when zero or one row has bfax ticked, so two or more fax recipients make it false.
        /// The grid shows no fax column, so within this class bfax is set only by InicializarChecks
        /// and RellenarNuevoRow.
        /// </summary>
        public bool sepuedeenviarFax
        {
            get { return _table.AsEnumerable().Count(x => Convert.ToBoolean(x["bfax"]) == true) <= 1; }
            
        }

        /// <summary>
        /// Each of the three lists is rebuilt on every read from the current rows of _table, so
        /// ticks changed in the grid since loading are reflected. Reading before CargarDatos fails
        /// because _table is still null.
        /// </summary>
        public List<DataRow> listaSelecCorreo
        {
            get

            {

                return _table.AsEnumerable().Where(x => Convert.ToBoolean(x["bcorreo"]) == true).ToList();
            }
        }

        public List<DataRow> listaSelecFax
        {
            get
            {
                return _table.AsEnumerable().Where(x => Convert.ToBoolean(x["bfax"]) == true).ToList();
            }
        }

        public List<DataRow> listaSelecCarta
        {
            get
            {
                return _table.AsEnumerable().Where(x => Convert.ToBoolean(x["bcarta"]) == true).ToList();
            }
        }
        #endregion propiedades

        public pnlListaIntervientes()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the grid and marks it read-only.
            // With EditProgrammatically, a cell enters edit mode only when code calls BeginEdit,
            // as the double-click handler does.
            gridIntervinientes.ReadOnly = false;
            gridIntervinientes.EditMode = DataGridViewEditMode.EditProgrammatically;
            // Columns are defined once here, before CargarDatos binds any data.
            crearRejilla();
        }

        /// <summary>
        /// devuelve la rejilla para que se pueda acceder a ella
        /// </summary>
        /// <returns></returns>
        public GarraNix GetGrid()
        {
            // Exposes the live grid, so callers can change its columns, selection or data source
            // directly.
            return gridIntervinientes;
        }
        #region carga rejilla

        /// <summary>
        /// carga la rejilla con los intervinientes por defecto
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, int inumExp, int iyear, bool soloContrarios, Modelo.Entidades.config config, Modelo.Entidades.Operador operador)
        {
            // Fields are stored first because InicializarChecks below reads _operador, config,
            // _instancia and _numEmpresa.
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            this.config = config;
            _operador = operador;
            DataTable tabla;
            //obtenemos todos los intervinientes
            if (soloContrarios)
                tabla = Modelo.Factorias.Servicios.ServicioExpedientes.ObtenerIntervinientesContrariosExpediente(_instancia, _numEmpresa, inumExp, iyear, false);
            else
                tabla = Modelo.Factorias.Servicios.ServicioExpedientes.ObtenerIntervinientesExpediente(_instancia, _numEmpresa, inumExp, iyear, false);
            //añadimos las columnas extra para que acepten checking
            DataColumn col = new DataColumn("bcorreo", typeof(bool));
            DataColumn col2 = new DataColumn("bfax", typeof(bool));
            DataColumn col3 = new DataColumn("bcarta", typeof(bool));
            // When a column with a DefaultValue is added to a table that already holds rows, those
            // rows are filled with false. So every loaded participant starts unticked before
            // InicializarChecks decides.
            col.DefaultValue = col2.DefaultValue = col3.DefaultValue = false;
            tabla.Columns.Add(col);
            tabla.Columns.Add(col2);
            tabla.Columns.Add(col3);
            //comprobamos que tengan marcado el check adecuadamente
            InicializarChecks(tabla);
            // _table and the grid's DataSource are the same object. The menu handlers write
            // through _table, while the add and delete handlers reach it through DataSource.
            _table = tabla;
            gridIntervinientes.DataSource = tabla;
        }

        /// <summary>
        /// crea la rejilla con las columnas adecuadas
        /// </summary>
        private void crearRejilla()
        {

            //creamos las columnas
            List<Controles.Grid.IColumnaGrid> listaColumnas = new List<Controles.Grid.IColumnaGrid>
                {
                    new Controles.Grid.ColumnaGridTexto( "Nombre", "nombre", 320, true,true),
                    new Controles.Grid.ColumnaGridTexto("Relación", "tipoOrigen", 200,true,true),
                    new Controles.Grid.ColumnaGridCheckBox("Correo", "bcorreo", 50, true),
                    new Controles.Grid.ColumnaGridCheckBox("Carta", "bcarta", 50, true),
                    new Controles.Grid.ColumnaGridTexto( "Email", "email",250, true,true)
                };

            //añadimos las columnas
            gridIntervinientes.añadirColumnas(listaColumnas);
        }


        /// <summary>
        /// rellena ciertas columnas especiales al crear intervinientes sueltos
        /// </summary>
        /// <param name="row"></param>
        public DataRow RellenarNuevoRow(DataRow row)
        {
            // id 0 marks a row not yet stored, and all three checks start false, so a new free
            // participant is no recipient until ticked. The same row object is returned, and the
            // caller must still add it to the table.
            row["id"] = 0;
            row["tipoOrigen"] = ServicioExpedientes.tipoInterviniente.Libre;
            row["bcorreo"] = false;
            row["bfax"] = false;
            row["bcarta"] = false;
            return row;
        }


        /// <summary>
        /// aqui recibe todos los intervinientes, y los selecciona segun la parametrizacion de empresa y configuracion
        /// </summary>
        private void InicializarChecks(DataTable tabla)
        {
            // An empty table needs no checks, and returning here also skips reading _operador.
            if (tabla.Rows.Count < 1)
                return;
            //verificamos cual es el destinatario del correo en la configuracion y lo convertimos a tipoCliente
            var destExp = (ServicioCorreo.destinatarioCorreo)_operador.destExp;
            // In Version1 the Cliente and Contrario choices are swapped before mapping. An
            // operator set to Cliente gets the AbogadoPropio rows ticked, and one set to Contrario
            // gets the client rows. AbogadoContrario is left as is.
            if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Version1)
            {
                if (destExp == ServicioCorreo.destinatarioCorreo.Contrario)
                    destExp = ServicioCorreo.destinatarioCorreo.Cliente;
                else if (destExp == ServicioCorreo.destinatarioCorreo.Cliente)
                    destExp = ServicioCorreo.destinatarioCorreo.Contrario;
            }
            // Cliente maps to 1000, Contrario to AbogadoPropio and AbogadoContrario to
            // ProcuradorPropio. With Cliente every client code (1000 plus the client type, below
            // the 2000 of Libre) matches; the others match by exact equality.
            int tipoDestino;
            switch (destExp)
            {
                case ServicioCorreo.destinatarioCorreo.Cliente:
                    tipoDestino = 1000;
                    break;
                case ServicioCorreo.destinatarioCorreo.Contrario:
                    tipoDestino = (Int32)ServicioExpedientes.tipoInterviniente.AbogadoPropio;
                    break;
                case ServicioCorreo.destinatarioCorreo.AbogadoContrario:
                    tipoDestino = (int)ServicioExpedientes.tipoInterviniente.ProcuradorPropio;
                    break;
                default:
                    tipoDestino = 0;
                    break;
            }

            // Any other destination maps to 0 and ends here. No row gets the default tick, and the
            // template lookups below are skipped too.
            if (tipoDestino == 0)
                return;

            //con ese tipo verificamos cual es el que debe estar ya marcado
            foreach (DataRow row in tabla.Rows)
            {
                int tipo = row.Field<Int32>("tipoOrigen");
                // Example: with tipoDestino 1000, a row of tipo 1003 is ticked, while rows of 2000
                // and 600 are not. With any other tipoDestino only an exact match counts.
                bool bcorreo = tipoDestino == 1000 ? tipo >= 1000 && tipo < 2000 : tipo == tipoDestino;
                // With ZalvaZaSoloPrincipal on, only rows whose principal_expediente is 1 keep the
                // default tick. The loaded table must then contain that column.
                if (config.ZalvaZaSoloPrincipal)
                {
                    bcorreo = bcorreo && (row.Field<int>("principal_expediente") == 1);
                }
                row["bcorreo"] = bcorreo;
                //si esta configurado en la empresa tambien debe marcarme el campo correo y carta
                if (config.mostrarConfigurarComunicaciones == false)
                    continue;
                Dictionary<TiposComunicacion, Comunicaciones> comunicaciones = null;
                int id = row.Field<Int32>("id");

                //Pongo los casos específicos primero, ya que si no daría por bueno cualquier valor superior a 1000
                switch (tipo)
                {
                    // Codes 600, 601 and 801 use the Abogado lookup and 700, 701 and 901 the
                    // Procurador lookup. Code 5 uses Contrario. The default branch sends any tipo
                    // of 1000 or more, 2000 included, to the Cliente lookup. Every other tipo gets
                    // no lookup.
                    case 600:
                    case 601:
                    case 801:
                        comunicaciones = Modelo.Factorias.Servicios.ServicioComunicaciones.buscarComunicacionesPersona(_instancia, _numEmpresa, id, TiposImplicado.Abogado);
                        break;
                    case 700:
                    case 701:
                    case 901:
                        comunicaciones = Modelo.Factorias.Servicios.ServicioComunicaciones.buscarComunicacionesPersona(_instancia, _numEmpresa, id, TiposImplicado.Procurador);
                        break;
                    case 5:
                        comunicaciones = Modelo.Factorias.Servicios.ServicioComunicaciones.buscarComunicacionesPersona(_instancia, _numEmpresa, id, TiposImplicado.Contrario);
                        break;
                    default:
                        if (tipo >= 1000)
                            comunicaciones = Modelo.Factorias.Servicios.ServicioComunicaciones.buscarComunicacionesPersona(_instancia, _numEmpresa, id, TiposImplicado.Cliente);
                        break;
                }
                // Rows with no lookup, or a lookup that returns null, keep only the
                // default-recipient result.
                if (comunicaciones == null)
                {
                    continue;
                }

                // Templates only ever set a tick to true, so a row with a mail template is ticked
                // even when ZalvaZaSoloPrincipal cleared it above. An idplantilla of 0 or less
                // counts as no template.
                if (comunicaciones.ContainsKey(TiposComunicacion.Carta) && comunicaciones[TiposComunicacion.Carta].idplantilla > 0)
                    row["bcarta"] = true;
                if (comunicaciones.ContainsKey(TiposComunicacion.Correo) && comunicaciones[TiposComunicacion.Correo].idplantilla > 0)
                    row["bcorreo"] = true;
                // Fax is ticked only when VerFax is on, and that tick then feeds sepuedeenviarFax
                // and listaSelecFax.
                if (config.VerFax && comunicaciones.ContainsKey(TiposComunicacion.FAX) && comunicaciones[TiposComunicacion.FAX].idplantilla > 0)
                    row["bfax"] = true;
            }
        }

        private static void ActualizarFila(DataRow fila, string columnName, object value)
        {
            // Writes straight into the DataRow rather than through a grid cell, so
            // EditProgrammatically does not block it.
            fila[columnName] = value;
        }
        #endregion carga rejilla

        #region eventos
        private void gridIntervinientes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Only the tipoOrigen column of data rows is rewritten. Header cells (RowIndex -1),
            // DBNull and non-int values keep the default formatting.
            if (dgv.Columns[e.ColumnIndex].Name == "tipoOrigen" && e.RowIndex >= 0)
            {
                if (!object.ReferenceEquals(e.Value, DBNull.Value) && e.Value is int)
                {
                    int tipo = Convert.ToInt32(e.Value);
                    // The code is turned into display text only, and the stored integer stays
                    // unchanged. So the deletion handler's test against 2000 still sees the
                    // number.
                    switch (tipo)
                    {
                        case (int)ServicioExpedientes.tipoInterviniente.Contacto:
                            e.Value = "Contactos";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.Libre:
                            e.Value = "Libre";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.Colaborador:
                            e.Value = "Colaboradores";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.Juzgado:
                            e.Value = "Juzgado";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.Banco:
                            e.Value = "Bancos";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.Contrario:
                            e.Value = "Contrarios";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.ContrarioVinuclado:
                            e.Value = "Peritos";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.Otro:
                            e.Value = "Otros";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.Organismo:
                            e.Value = "Organismo";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.AbogadoPropio:
                            e.Value = "Abogado Propio";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.AbogadoContrario:
                            e.Value = "Abogado contrario";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.ProcuradorPropio:
                            e.Value = "Procurador Propio";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.ProcuradorContrario:
                            e.Value = "Procurador contrario";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.AbogadoColitigante:
                            e.Value = "Abogado colitigante";
                            break;
                        case (int)ServicioExpedientes.tipoInterviniente.ProcuradorColitigante:
                            e.Value = "Procurador colitigante";
                            break;
                        default:
                            // Client codes are 1000 plus the client type, so 1003 is shown as the
                            // text for client type 3. Unlisted codes below 1000 keep their value.
                            if (tipo >= 1000)
                                e.Value = Modelo.Factorias.Servicios.ServicioClientes.tipoFicheroToString((ServicioClientes.tipoCliente)(tipo - 1000));
                            break;
                    }
                    // Set for every int value, listed or not, so the grid skips its own formatting
                    // of the cell.
                    e.FormattingApplied = true;
                }
            }
        }
        #endregion eventos



        /*  --------------------------------------------------MENU CHECK BOX------------------------------------------------  */
        #region menucheckbox
        private void mnuTodosCorreo_Click(object sender, EventArgs e)
        {
            // Ticks mail for every row, including rows the ZalvaZaSoloPrincipal filter left
            // unticked. Refresh repaints so the checkboxes show the new values.
            foreach (DataRow row in _table.Rows)
            {
                ActualizarFila(row, "bcorreo", true);
            }
            gridIntervinientes.Refresh();
        }

        private void mnuNoCorreo_Click(object sender, EventArgs e)
        {
            // Clears mail on every row. None of the four bulk handlers touches bfax.
            foreach (DataRow row in _table.Rows)
            {
                ActualizarFila(row, "bcorreo", false);
            }
            gridIntervinientes.Refresh();
        }

        private void mnuTodosCarta_Click(object sender, EventArgs e)
        {
            // Ticks letters for every row, whether or not the person has a letter template.
            foreach (DataRow row in _table.Rows)
            {
                ActualizarFila(row, "bcarta", true);
            }
            gridIntervinientes.Refresh();
        }

        private void mnuNoCarta_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in _table.Rows)
            {
                ActualizarFila(row, "bcarta", false);
            }
            gridIntervinientes.Refresh();
        }

        #endregion menucheckbox

        /*  --------------------------------------------------COMPORTAMIENTO RECTIFICAR DESTINATARIO------------------------------------------------  */



        #region Rectificar destinatario contenido en la rejilla
        private void gridIntervinientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Primero comprobamos que el usuario es un interviniente de tipo interviniente(no contacto por que son fijos)
            // Que ademas es un interviniente libre, creado en el expediente y no guardado en la tabla de contactos

            //miramos si la celda que ha clickeado es la de nombre o la del email, que son las modificables
            if (e.RowIndex >= 0 && (gridIntervinientes.Columns[e.ColumnIndex].Name.Equals("nombre") || gridIntervinientes.Columns[e.ColumnIndex].Name.Equals("email")))
            {
                // Only free rows can be edited, and the unboxing cast expects tipoOrigen to hold
                // an int. ReadOnly is cleared on the whole column and is not restored afterwards.
                // BeginEdit(true) opens the editor with the text selected.
                if ((int)gridIntervinientes.Rows[e.RowIndex].Cells["tipoOrigen"].Value == (int)ServicioExpedientes.tipoInterviniente.Libre)
                {
                    gridIntervinientes.Columns[e.ColumnIndex].ReadOnly = false;
                    gridIntervinientes.BeginEdit(true);
                }
            }
        }
        #endregion

        /*  --------------------------------------------------INTERVINIENTES CREADOS EN EL EXPEDIENTE------------------------------------------------  */
        #region Intervinientes creados en el expediente
        private void añadirIntervinienteLibreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable tabla = new DataTable();
            tabla = gridIntervinientes.DataSource as DataTable;
            // The new row goes into the grid's bound table, which is _table, so it shows at once
            // and counts in the selection lists.
            DataRow row = tabla.NewRow();
            row = RellenarNuevoRow(row);
            tabla.Rows.Add(row);
        }

        private void eliminarIntervinienteLibreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //lo primero comprobamos que se ha seleccionado un elemento
            if (gridIntervinientes.SelectedRows.Count != 0)
            {
                // Only rows whose tipoOrigen is 2000 may be deleted. Because MultiSelect is off,
                // SelectedRows holds at most one row.
                if ((int)gridIntervinientes.SelectedRows[0].Cells["tipoOrigen"].Value == 2000)
                {
                    DataTable tabla = new DataTable();
                    tabla = gridIntervinientes.DataSource as DataTable;
                    // The DataBoundItem is the DataRowView for the selected line, and its Row is
                    // the same DataRow held in _table.
                    DataRow fila = ((DataRowView)gridIntervinientes.SelectedRows[0].DataBoundItem).Row;
                    // The stored record is deleted first, using the row's id; if that call throws,
                    // the row stays in the grid. A row added from the menu still has id 0, and
                    // that is the value passed.
                    Modelo.Factorias.Servicios.ServicioLibres.eliminarLibre(_instancia, _numEmpresa, (int)fila["id"]);
                    // Rows.Remove drops the row from the table outright rather than marking it
                    // deleted, so it leaves the grid and the selection lists.
                    tabla.Rows.Remove(fila);
                }
                else
                {
                    MessageBox.Show("Debe seleccionar un interviniente libre.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Debe seleccionar un interviniente libre.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion Intervinientes creados en el expediente

        #region diseñador

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the context menu; the base call then disposes child
            // controls such as the grid.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and its six-item context menu and wires the click, double-click and
        /// formatting handlers. The grid is made read-only here and reopened by the constructor,
        /// which must call this first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle estiloAlterno = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabecera = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloFilas = new DataGridViewCellStyle();
            this.mnuChecks = new ContextMenuStrip(this.components);
            this.mnuTodosCorreo = new ToolStripMenuItem();
            this.mnuNoCorreo = new ToolStripMenuItem();
            this.mnuTodosCarta = new ToolStripMenuItem();
            this.mnuNoCarta = new ToolStripMenuItem();
            this.añadirIntervinienteLibreToolStripMenuItem = new ToolStripMenuItem();
            this.eliminarIntervinienteLibreToolStripMenuItem = new ToolStripMenuItem();
            this.gridIntervinientes = new GarraNix();
            this.mnuChecks.SuspendLayout();
            ((ISupportInitialize)(this.gridIntervinientes)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuChecks
            // 
            this.mnuChecks.Items.AddRange(new ToolStripItem[] {
            this.mnuTodosCorreo,
            this.mnuNoCorreo,
            this.mnuTodosCarta,
            this.mnuNoCarta,
            this.añadirIntervinienteLibreToolStripMenuItem,
            this.eliminarIntervinienteLibreToolStripMenuItem});
            this.mnuChecks.Name = "mnuChecks";
            this.mnuChecks.Size = new Size(224, 136);
            // 
            // mnuTodosCorreo
            // 
            this.mnuTodosCorreo.Name = "mnuTodosCorreo";
            this.mnuTodosCorreo.Size = new Size(223, 22);
            this.mnuTodosCorreo.Text = "Enviar a todos los correos";
            this.mnuTodosCorreo.Click += new EventHandler(this.mnuTodosCorreo_Click);
            // 
            // mnuNoCorreo
            // 
            this.mnuNoCorreo.Name = "mnuNoCorreo";
            this.mnuNoCorreo.Size = new Size(223, 22);
            this.mnuNoCorreo.Text = "Desmarcar todos los correos";
            this.mnuNoCorreo.Click += new EventHandler(this.mnuNoCorreo_Click);
            // 
            // mnuTodosCarta
            // 
            this.mnuTodosCarta.Name = "mnuTodosCarta";
            this.mnuTodosCarta.Size = new Size(223, 22);
            this.mnuTodosCarta.Text = "Enviar a todos con carta";
            this.mnuTodosCarta.Click += new EventHandler(this.mnuTodosCarta_Click);
            // 
            // mnuNoCarta
            // 
            this.mnuNoCarta.Name = "mnuNoCarta";
            this.mnuNoCarta.Size = new Size(223, 22);
            this.mnuNoCarta.Text = "No enviar a todos con carta";
            this.mnuNoCarta.Click += new EventHandler(this.mnuNoCarta_Click);
            // 
            // añadirIntervinienteLibreToolStripMenuItem
            // 
            this.añadirIntervinienteLibreToolStripMenuItem.Name = "añadirIntervinienteLibreToolStripMenuItem";
            this.añadirIntervinienteLibreToolStripMenuItem.Size = new Size(223, 22);
            this.añadirIntervinienteLibreToolStripMenuItem.Text = "Añadir interviniente libre";
            this.añadirIntervinienteLibreToolStripMenuItem.Click += new EventHandler(this.añadirIntervinienteLibreToolStripMenuItem_Click);
            // 
            // eliminarIntervinienteLibreToolStripMenuItem
            // 
            this.eliminarIntervinienteLibreToolStripMenuItem.Name = "eliminarIntervinienteLibreToolStripMenuItem";
            this.eliminarIntervinienteLibreToolStripMenuItem.Size = new Size(223, 22);
            this.eliminarIntervinienteLibreToolStripMenuItem.Text = "Eliminar interviniente libre";
            this.eliminarIntervinienteLibreToolStripMenuItem.Click += new EventHandler(this.eliminarIntervinienteLibreToolStripMenuItem_Click);
            // 
            // gridIntervinientes
            // 
            this.gridIntervinientes.AllowUserToAddRows = false;
            this.gridIntervinientes.AllowUserToDeleteRows = false;
            this.gridIntervinientes.AllowUserToOrderColumns = true;
            this.gridIntervinientes.AllowUserToResizeRows = false;
            estiloAlterno.BackColor = Color.White;
            estiloAlterno.ForeColor = SystemColors.ControlText;
            estiloAlterno.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloAlterno.SelectionForeColor = Color.Black;
            this.gridIntervinientes.AlternatingRowsDefaultCellStyle = estiloAlterno;
            this.gridIntervinientes.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridIntervinientes.BackgroundColor = Color.White;
            this.gridIntervinientes.BorderStyle = BorderStyle.None;
            this.gridIntervinientes.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridIntervinientes.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridIntervinientes.Columnas = null;
            this.gridIntervinientes.ColumnasPersonalizables = default(GarraNix.ePersonalizacionColumnas);
            this.gridIntervinientes.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
            estiloCabecera.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecera.BackColor = SystemColors.Control;
            estiloCabecera.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecera.ForeColor = SystemColors.WindowText;
            estiloCabecera.SelectionBackColor = SystemColors.Highlight;
            estiloCabecera.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecera.WrapMode = DataGridViewTriState.False;
            this.gridIntervinientes.ColumnHeadersDefaultCellStyle = estiloCabecera;
            this.gridIntervinientes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridIntervinientes.ContextMenuStrip = this.mnuChecks;
            this.gridIntervinientes.Dock = DockStyle.Fill;
            this.gridIntervinientes.GridColor = Color.FromArgb(225, 225, 225);
            this.gridIntervinientes.Location = new Point(0, 0);
            this.gridIntervinientes.MultiSelect = false;
            this.gridIntervinientes.Name = "gridIntervinientes";
            this.gridIntervinientes.NombreColumnaPrincipal = "";
            this.gridIntervinientes.ReadOnly = true;
            this.gridIntervinientes.RowHeadersVisible = false;
            estiloFilas.BackColor = Color.White;
            estiloFilas.ForeColor = SystemColors.ControlText;
            estiloFilas.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = Color.Black;
            this.gridIntervinientes.RowsDefaultCellStyle = estiloFilas;
            this.gridIntervinientes.RowTemplate.Height = 30;
            this.gridIntervinientes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridIntervinientes.Size = new Size(292, 150);
            this.gridIntervinientes.StandardTab = true;
            this.gridIntervinientes.TabIndex = 0;
            this.gridIntervinientes.CellDoubleClick += new DataGridViewCellEventHandler(this.gridIntervinientes_CellDoubleClick);
            this.gridIntervinientes.CellFormatting += new DataGridViewCellFormattingEventHandler(this.gridIntervinientes_CellFormatting);
            // 
            // pnlListaIntervientes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.gridIntervinientes);
            this.Name = "pnlListaIntervientes";
            this.Size = new Size(292, 150);
            this.mnuChecks.ResumeLayout(false);
            ((ISupportInitialize)(this.gridIntervinientes)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion diseñador
    }
}
