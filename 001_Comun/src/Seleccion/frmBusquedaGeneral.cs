/*
 * A modal search window that looks up people across several record types by one chosen field and
 * opens the edit window for the chosen result. On Load it builds the grid columns and the filter
 * panel. A configuration flag then decides when searches run: either when the panel's launch
 * button is pressed, or on every filter change with the typed text wrapped in %. Both paths go
 * through Buscar and BuscarDatos, which fill a fresh BusqGeneral with one field and call
 * CargarTabla. CargarTabla runs the service query inside a ProgressForm and binds the resulting
 * DataTable to the grid. A double-click, the "Ir a ficha" button or Enter opens the selected row's
 * record according to its "fichero" value.
 */
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using System.Data;
using Comun.AppContext;
using Modelo.Contexto;
using Controles;
using Comun.Clientes.Auxiliar;
using Comun.Auxiliar;
using System;
using System.Windows.Forms;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// The base form supplies the OnAceptar event and the cerrarConEscape property, both wired in
    /// InitializeComponent, which is how Enter and Escape reach this window.
    /// </summary>
    public class frmBusquedaGeneral : Controles.IxraLix.MNMainForm
    {
        //ATRIBUTOS
            private ContextoUsu contexto;
            /// <summary>
            /// Holds the result of the last query. AsyncDatosBusqueda writes it as the
            /// ProgressForm's work and CargarTabla reads it afterwards, so it stays null until the
            /// first search.
            /// </summary>
            private DataTable tabla = null;
            /// <summary>
            /// These are the criteria sent to the service. BuscarDatos replaces the object on every
            /// search, so a field set by an earlier search never leaks into the next one.
            /// </summary>
            private BusqGeneral busqueda = null;
            /// <summary>
            /// The context is cast to ContextoCom on each read, so a context of any other type
            /// makes searches and opening records fail with an invalid cast.
            /// </summary>
            private string instancia { get { return ((ContextoCom)contexto).instancia; } }
            private int numEmpresa { get { return contexto.numEmpresa; } }
            private Modelo.Entidades.Operador operador { get { return contexto.operador; } }
            private Modelo.Entidades.config config { get { return contexto.configuracion; } }

            /// <summary>
            /// IrAFicha sets this to the code of the row being opened. It stays 0 until a record
            /// has been opened.
            /// </summary>
            public int codSeleccionado { get; set; }
            public string txtIniTecleado { get; set; }

        //ATRIBUTOS INTERNOS
            private bool realizandoConsultaBusq = false;
            /// <summary>
            /// Guards CrearRejilla so the columns are added at most once, even if the method is
            /// called again.
            /// </summary>
            private bool rejillaInicializada = false;

        //CONTROLES
            private System.Windows.Forms.Panel panelFiltros;
            private pnlFiltro pnlFiltro;
            private System.Windows.Forms.Panel panelButtons;
            private Controles.IxraLix.GarraNix gridPersoX;
            private Controles.IxraLix.DaltaVia btnIrFicha;
            private System.Windows.Forms.Panel panel1;
            private System.Windows.Forms.Panel panelGrid;
            private Controles.IxraLix.DaltaVia btnSalir;
            private System.ComponentModel.IContainer components = null;

        ///////////////COMPONENTE////////////////////////
        // Constructor
        public frmBusquedaGeneral(ContextoUsu contexto)
        {
            // This only creates the controls. The grid columns and filter choices are added later,
            // from the Load handler.
            InitializeComponent();
            this.contexto = contexto;
            busqueda = new BusqGeneral();
        }
        ///////////////////////////////////////////////
        #region INICIALIZACIONES

            /// <summary>
            /// Inicializa toda la ventana. ​Invocar este método una sola vez al principio.
            /// </summary>
            private void inicializar()
            {
                CrearRejilla();
                inicializarPanelFiltros();
            }

            /// <summary>
            /// Crea la rejilla si no estaba ya creada. Invocar este método una sola vez al principio.
            /// </summary>
            private void CrearRejilla()
            {
                //
                // Si la rejilla ya estaba creada, no hay nada que hacer
                //
                if (rejillaInicializada)
                    return;

                // Replaces the key assigned in InitializeComponent with one belonging to this
                // window.
                gridPersoX.ClaveRegistro = ("" + @"Comun\BusquedaGeneral");
                //
                // Añadir columnas dinámicas a la rejilla
                //
                System.Collections.Generic.List<Controles.Grid.IColumnaGrid> cols = new System.Collections.Generic.List<Controles.Grid.IColumnaGrid>();

                // Column with an empty header bound to the record code. getIdSeleccionado reads
                // the same value from the bound row as "Codigo".
                cols.Add(new Controles.Grid.ColumnaGridTexto("", "codigo", 50, false));

                cols.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 100));
                cols.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 1", "telefono", 50));
                cols.Add(new Controles.Grid.ColumnaGridTexto("Móvil", "movil", 50));
                // The raw value of this column is rewritten into a label by
                // gridPersoX_CellFormatting, and IrAFicha chooses the editor from it.
                cols.Add(new Controles.Grid.ColumnaGridTexto("Fichero", "fichero", 40));

                gridPersoX.añadirColumnas(cols);
                gridPersoX.NombreColumnaPrincipal = "nombre";
                gridPersoX.AutoAdjustColumnsWidthToGridWidth = true;

                //
                // Marcamos la rejilla como inicializada
                //
                rejillaInicializada = true;
            } // CrearRejilla

            /// <summary>
            /// Método de inicialización del panel de filtros
            /// </summary>
            private void inicializarPanelFiltros()
            {
            
                //Asignar los filtros disponibles para la búsqueda
                System.Collections.Generic.List<FiltroDataTable> filtrosBuscar = new System.Collections.Generic.List<FiltroDataTable>();
                // The second argument is the field key that reaches BuscarDatos. "nombre" has no
                // case there and falls into the default, which also searches by name.
                filtrosBuscar.Add(new FiltroDataTable("Nombre", "nombre"));
                filtrosBuscar.Add(new FiltroDataTable("NIF/CIF", "nif"));
                filtrosBuscar.Add(new FiltroDataTable("Correo electrónico", "email"));
                filtrosBuscar.Add(new FiltroDataTable("Todos los teléfonos", "telefono"));
                filtrosBuscar.Add(new FiltroDataTable("Dirección", "direccion"));
                filtrosBuscar.Add(new FiltroDataTable("Población", "poblacion"));
                filtrosBuscar.Add(new FiltroDataTable("Provincia", "provincia"));
                filtrosBuscar.Add(new FiltroDataTable("Código postal", "codpostal"));


                this.pnlFiltro.Estilo = Comun.pnlFiltro.EEstilo.Claro;
                this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
                this.pnlFiltro.FiltrosBuscar = filtrosBuscar;
                this.pnlFiltro.FiltrosConsultaEtiqueta = "por";
                // With the flag set, only the panel's launch button starts a search and the value
                // arrives unchanged. Otherwise every filter change searches, through
                // pnlFiltro_Buscar.
                if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                {
                    this.pnlFiltro.peticionBajoDemanda = true;
                    this.pnlFiltro.VisibilidadBotonLanzarConsulta(true);

                    this.pnlFiltro.BusquedaLanzada += new Comun.pnlFiltro.BusquedaLanzadaHandler(pnlFiltro_BusquedaLanzada);
                } else
                    this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(pnlFiltro_Buscar);

            }

        #endregion
        #region FUNCIONES AUXILIARES
            /* CAPA DE INTERFAZ*/
            private int getIdSeleccionado()
            {
                // Returns 0 when nothing is selected. MultiSelect is false in the designer, so the
                // first selected row is the only one.
                if (gridPersoX.SelectedRows.Count >= 1)
                    return (int)((DataRowView)gridPersoX.SelectedRows[0].DataBoundItem).Row["Codigo"];
                else
                    return 0;
            }

            private void IrAFicha()
            {
                if (gridPersoX.SelectedRows.Count >= 1)
                {
                    codSeleccionado = getIdSeleccionado();

                    // Contacto and the five legal types open a modal editor for the code. The
                    // types listed below do nothing. Any other value opens the client editor.
                    switch ((string)gridPersoX.SelectedRows[0].Cells["fichero"].Value)
                    {
                        case "Contacto":
                            Comun.Contactos.frmEditarContacto ventanaC = new Comun.Contactos.frmEditarContacto(contexto, 
                                Comun.Contactos.frmEditarContacto.BuscarContacto(instancia, numEmpresa, codSeleccionado));
                            ventanaC.ShowDialog();
                            break;
                        case "Contrario":
                            Comun.Juridico.frmEditarJuridico ventanaContrario = new Comun.Juridico.frmEditarJuridico(contexto, 
                                ServicioFicheros.TipoFichero.Contrarios, codSeleccionado, null);
                            ventanaContrario.ShowDialog();
                            break;
                        case "Juzgado":
                            Comun.Juridico.frmEditarJuridico ventanaJuzgado = new Comun.Juridico.frmEditarJuridico(contexto, 
                                ServicioFicheros.TipoFichero.Juzgados, codSeleccionado, null);
                            ventanaJuzgado.ShowDialog();
                            break;
                        case "Abogado":
                            Comun.Juridico.frmEditarJuridico ventanaAbogado = new Comun.Juridico.frmEditarJuridico(contexto, 
                                ServicioFicheros.TipoFichero.Abogados, codSeleccionado, null);
                            ventanaAbogado.ShowDialog();
                            break;
                        case "Procurador":
                            Comun.Juridico.frmEditarJuridico ventanaProcurador = new Comun.Juridico.frmEditarJuridico(contexto, 
                                ServicioFicheros.TipoFichero.Procuradores, codSeleccionado, null);
                            ventanaProcurador.ShowDialog();
                            break;
                        case "Colaborador":
                            Comun.Juridico.frmEditarJuridico ventanaColaborador = new Comun.Juridico.frmEditarJuridico(contexto, 
                                ServicioFicheros.TipoFichero.Colaboradores, codSeleccionado, null);
                            ventanaColaborador.ShowDialog();
                            break;
                        // These types have no editor here, so the button, double-click or Enter
                        // does nothing for them.
                        case "Organismo":
                        case "Perito":
                        case "Taller":
                        case "Inmueble":
                        case "Promotor":
                        case "Agencia Inmobiliaria":
                        case "Proveedor":
                        case "Fichero libre 1":
                        case "Fichero libre 2":
                        case "Fichero libre 3":
                        case "Constructora":
                        case "Notaría":
                            break;
                        default:
                            // Unlike the cases above, this path does not use ShowDialog; the
                            // client editor is opened through GestionVentanas.AbrirVentanaUnica.
                            GestionVentanas.AbrirVentanaUnica(Comun.Clientes.frmEditarCliente.CrearFormularioEditarCliente(contexto, codSeleccionado), false);
                            break;
                    }

                }
                else
                {
                    // Reached when the button or Enter is used without a selected row.
                    MessageBox.Show("Es necesario seleccionar una fila", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        #endregion
        #region BUSQUEDAS Y FILTROS

            private void Buscar(string campo, string filtro)
            {
                // An empty field or value means no query. On the FiltroCambiado path the value is
                // at least "%%" ("%" + "" + "%"), so only an empty field stops it there.
                if (string.IsNullOrEmpty(campo) || string.IsNullOrEmpty(filtro)) 
                    return;

                // A request that arrives while a query is still loading is dropped rather than
                // queued. CargarTabla clears this flag once the grid is bound.
                if (!realizandoConsultaBusq) 
                    BuscarDatos(campo, filtro);
            }

            
            private void BuscarDatos(string campoBusq, string busqValue)
            {
                
                realizandoConsultaBusq = true;

                // A new object per search means exactly one criterion is set. For example, field
                // "nif" with value "%123%" sets only nif.
                busqueda = new BusqGeneral();
                switch (campoBusq)
                {
                   case "notas":
                        busqueda.notas =  busqValue;
                        break;
                   case "nif":
                        busqueda.nif =  busqValue;
                        break;
                   case "telefono":
                        busqueda.telefonos =  busqValue;
                        break;
                   case "email":
                        busqueda.email = busqValue;
                        break;
                   case "direccion":
                        busqueda.direccion =  busqValue;
                        break;
                   case "poblacion":
                        busqueda.poblacion = busqValue;
                        break;
                   case "provincia":
                        busqueda.provincia =  busqValue;
                        break;
                   case "codpostal":
                        busqueda.codpostal =  busqValue;
                        break;
                   // Any unrecognised key, including "nombre", searches by name.
                   default: 
                        busqueda.nombre = busqValue;
                        break;
                }
                CargarTabla();
            }

            /// <summary>
            /// Carga los datos en la tabla, realiza la consulta 
            /// </summary>
        public void CargarTabla()
            {
                // The query runs as the DoWork handler of this dialog. The grid is bound only
                // after ShowDialog returns.
                ProgressForm progress = new ProgressForm("Buscando...");

                progress.DoWork += AsyncDatosBusqueda;
                progress.ShowDialog();

                gridPersoX.DataSource = tabla;
                // Cleared only here, so a later search can pass the check in Buscar.
                realizandoConsultaBusq = false;

                // An empty result still replaces what the grid showed before, and then the notice
                // appears.
                if (tabla.Rows.Count <= 0)
                    MessageBox.Show("No se han encontrado coincidencias", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            private void AsyncDatosBusqueda(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
            {
                // Uses the busqueda built by BuscarDatos and only writes tabla. Binding the grid
                // is left to CargarTabla after the dialog.
                tabla = ServicioBusqueda.GetobtenerPersonasPorNombre(instancia, numEmpresa, busqueda);
            }

        #endregion
        #region CONTROL DE EVENTOS

            private void gridPersoX_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
            {
                // Row index -1 is the header, so double-clicking a header does not open a record.
                if (e.RowIndex == -1) 
                    return;
                IrAFicha();
            }
            //
            // Cambian los campos filtro
            //
            private void pnlFiltro_BusquedaLanzada(object sender, BusquedaEventArgs e)
            {
                Buscar((e.CampoBusqueda), (e.NuevoFiltro));
            }

            private void pnlFiltro_Buscar(object sender, FiltroEventArgs e)
            {
                // The field is the combo's text and the value is the typed text with % on both
                // sides. For example, "ana" becomes "%ana%".
                Buscar(((pnlFiltro)sender).TextoComboFiltro, "%" + (((pnlFiltro)sender).TextoFiltro) + "%");
            }

            //
            // Carga si se produce el evento load del formulario
            //
            private void frmBusquedaGeneral_Load(object sender, System.EventArgs e)
            {
                inicializar();
            }

            private void gridPersoX_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {
                // Only the "fichero" column is reformatted. DBNull and non-numeric text are shown
                // unchanged.
                if (e.ColumnIndex == gridPersoX.Columns["fichero"].Index)
                {
                    int num;

                    if (e.Value != System.DBNull.Value && int.TryParse(e.Value.ToString(), out num) )
                    {
                        // A number defined in tipoCliente becomes its label. Any other number,
                        // such as -1 or an undefined value, shows "No reconocido".
                        if (num >= 0 && Enum.IsDefined(typeof(ServicioClientes.tipoCliente),num))
                            e.Value = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente((ServicioClientes.tipoCliente)num, false);
                        else
                            e.Value = "No reconocido";
                    }
                }
            }
            //
            // Acciones sobre los botones
            //
            private void btnIrficha_Click(object sender, System.EventArgs e)
            {
                IrAFicha();
            }
            /// <summary>
            /// Método que controla la acción al pulsar "Enter"
            /// </summary>
            private void IntroController(object sender, EventArgs e)
            {
                // Enter opens the selected record unless the filter panel is the active control;
                // there, Enter does not open a record.
                if (this.ActiveControl == null || !(this.ActiveControl is Comun.pnlFiltro))
                    IrAFicha();
            }
            private void btnSalir_Click(object sender, System.EventArgs e)
            {
                // btnSalir is also the form's CancelButton, so Escape reaches the same close.
                this.Close();
            }
        #endregion
        #region DISEÑADOR

            /// <summary>
            /// Disposes the designer's component container, then lets the base form release its
            /// controls.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Designer setup. The grid is read-only with single full-row selection, and KeyPreview
            /// and cerrarConEscape are on. OnAceptar is routed to IntroController, and Load to the
            /// handler that builds the columns and filters.
            /// </summary>
            private void InitializeComponent()
            {
                System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
                this.gridPersoX = new Controles.IxraLix.GarraNix();
                this.panelFiltros = new System.Windows.Forms.Panel();
                this.pnlFiltro = new Comun.pnlFiltro();
                this.panelButtons = new System.Windows.Forms.Panel();
                this.btnSalir = new Controles.IxraLix.DaltaVia();
                this.btnIrFicha = new Controles.IxraLix.DaltaVia();
                this.panel1 = new System.Windows.Forms.Panel();
                this.panelGrid = new System.Windows.Forms.Panel();
                ((System.ComponentModel.ISupportInitialize)(this.gridPersoX)).BeginInit();
                this.panelFiltros.SuspendLayout();
                this.panelButtons.SuspendLayout();
                this.panel1.SuspendLayout();
                this.panelGrid.SuspendLayout();
                this.SuspendLayout();
                // 
                // gridPersoX
                // 
                this.gridPersoX.AllowUserToAddRows = false;
                this.gridPersoX.AllowUserToDeleteRows = false;
                this.gridPersoX.AllowUserToOrderColumns = true;
                this.gridPersoX.AllowUserToResizeRows = false;
                estiloFilasAlternas.BackColor = System.Drawing.Color.WhiteSmoke;
                estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
                estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
                estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.FromArgb(45, 66, 15);
                this.gridPersoX.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
                this.gridPersoX.AutoAdjustColumnsWidthToGridWidth = true;
                this.gridPersoX.BackgroundColor = System.Drawing.Color.White;
                this.gridPersoX.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.gridPersoX.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
                this.gridPersoX.ClaveRegistro = "devenv\\Form\\garraNix1";
                this.gridPersoX.Columnas = null;
                this.gridPersoX.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Completa;
                estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
                estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
                estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                this.gridPersoX.ColumnHeadersDefaultCellStyle = estiloCabeceras;
                this.gridPersoX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.gridPersoX.Dock = System.Windows.Forms.DockStyle.Fill;
                this.gridPersoX.Location = new System.Drawing.Point(0, 0);
                this.gridPersoX.MultiSelect = false;
                this.gridPersoX.Name = "gridPersoX";
                this.gridPersoX.NombreColumnaPrincipal = "";
                this.gridPersoX.ReadOnly = true;
                this.gridPersoX.RowHeadersVisible = false;
                estiloFilas.BackColor = System.Drawing.Color.White;
                estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
                estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
                estiloFilas.SelectionForeColor = System.Drawing.Color.FromArgb(45, 66, 15);
                this.gridPersoX.RowsDefaultCellStyle = estiloFilas;
                this.gridPersoX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.gridPersoX.Size = new System.Drawing.Size(788, 414);
                this.gridPersoX.StandardTab = true;
                this.gridPersoX.TabIndex = 2;
                this.gridPersoX.TabStop = false;
                this.gridPersoX.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPersoX_CellDoubleClick);
                this.gridPersoX.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridPersoX_CellFormatting);
                // 
                // panelFiltros
                // 
                this.panelFiltros.BackColor = System.Drawing.SystemColors.Control;
                this.panelFiltros.Controls.Add(this.pnlFiltro);
                this.panelFiltros.Dock = System.Windows.Forms.DockStyle.Top;
                this.panelFiltros.Location = new System.Drawing.Point(15, 15);
                this.panelFiltros.Name = "panelFiltros";
                this.panelFiltros.Size = new System.Drawing.Size(790, 44);
                this.panelFiltros.TabIndex = 1;
                this.panelFiltros.TabStop = true;
                // 
                // pnlFiltro
                // 
                this.pnlFiltro.BackColor = System.Drawing.Color.White;
                this.pnlFiltro.ClaveFiltro = null;
                this.pnlFiltro.ClaveRegistro = null;
                this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlFiltro.FiltroFechaCampo = null;
                this.pnlFiltro.FiltrosBuscar = null;
                this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
                this.pnlFiltro.FiltrosConsulta = null;
                this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
                this.pnlFiltro.FiltrosFecha = null;
                this.pnlFiltro.Instancia = null;
                this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
                this.pnlFiltro.Name = "pnlFiltro";
                this.pnlFiltro.NumEmpresa = 0;
                this.pnlFiltro.Operador = null;
                this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
                this.pnlFiltro.Size = new System.Drawing.Size(790, 44);
                this.pnlFiltro.SubClaveFiltro = null;
                this.pnlFiltro.TabIndex = 2;
                // 
                // panelButtons
                // 
                this.panelButtons.AutoSize = true;
                this.panelButtons.Controls.Add(this.btnSalir);
                this.panelButtons.Controls.Add(this.btnIrFicha);
                this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.panelButtons.Location = new System.Drawing.Point(0, 510);
                this.panelButtons.Name = "panelButtons";
                this.panelButtons.Size = new System.Drawing.Size(844, 52);
                this.panelButtons.TabIndex = 2;
                // 
                // btnSalir
                // 
                this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btnSalir.Appearance.Options.UseTextOptions = true;
                this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.btnSalir.Location = new System.Drawing.Point(742, 4);
                this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
                this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
                this.btnSalir.Name = "btnSalir";
                this.btnSalir.Size = new System.Drawing.Size(90, 40);
                this.btnSalir.TabIndex = 8;
                this.btnSalir.Text = "&Salir";
                this.btnSalir.TieneIconoNuevo = false;
                this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
                // 
                // btnIrFicha
                // 
                this.btnIrFicha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.btnIrFicha.Appearance.Options.UseTextOptions = true;
                this.btnIrFicha.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                this.btnIrFicha.Location = new System.Drawing.Point(12, 4);
                this.btnIrFicha.LookAndFeel.SkinName = "WelleToBotones";
                this.btnIrFicha.LookAndFeel.UseDefaultLookAndFeel = false;
                this.btnIrFicha.Name = "btnIrFicha";
                this.btnIrFicha.Size = new System.Drawing.Size(90, 40);
                this.btnIrFicha.TabIndex = 7;
                this.btnIrFicha.Text = "&Ir a ficha";
                this.btnIrFicha.TieneIconoNuevo = false;
                this.btnIrFicha.Click += new System.EventHandler(this.btnIrficha_Click);
                // 
                // panel1
                // 
                this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.panel1.BackColor = System.Drawing.Color.White;
                this.panel1.Controls.Add(this.panelGrid);
                this.panel1.Controls.Add(this.panelFiltros);
                this.panel1.Location = new System.Drawing.Point(12, 12);
                this.panel1.Name = "panel1";
                this.panel1.Padding = new System.Windows.Forms.Padding(15);
                this.panel1.Size = new System.Drawing.Size(820, 490);
                this.panel1.TabIndex = 0;
                this.panel1.TabStop = true;
                // 
                // panelGrid
                // 
                this.panelGrid.AutoSize = true;
                this.panelGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.panelGrid.Controls.Add(this.gridPersoX);
                this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panelGrid.Location = new System.Drawing.Point(15, 59);
                this.panelGrid.Name = "panelGrid";
                this.panelGrid.Size = new System.Drawing.Size(790, 416);
                this.panelGrid.TabIndex = 0;
                // 
                // frmBusquedaGeneral
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.CancelButton = this.btnSalir;
                this.cerrarConEscape = true;
                this.ClientSize = new System.Drawing.Size(844, 562);
                this.Controls.Add(this.panel1);
                this.Controls.Add(this.panelButtons);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.KeyPreview = true;
                this.MinimumSize = new System.Drawing.Size(860, 600);
                this.Name = "frmBusquedaGeneral";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Búsqueda general";
                this.OnAceptar += new System.EventHandler(this.IntroController);
                this.Load += new System.EventHandler(this.frmBusquedaGeneral_Load);
                ((System.ComponentModel.ISupportInitialize)(this.gridPersoX)).EndInit();
                this.panelFiltros.ResumeLayout(false);
                this.panelButtons.ResumeLayout(false);
                this.panel1.ResumeLayout(false);
                this.panel1.PerformLayout();
                this.panelGrid.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();
            }

        #endregion
    }
}
