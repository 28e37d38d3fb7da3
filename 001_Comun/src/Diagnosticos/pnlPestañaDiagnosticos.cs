/*
 * Shows one client's diagnoses in a grid and lets the user add, delete, edit or mark one as
 * principal, through modal dialogs and the diagnosis service. CargarDatos is the entry point: it
 * stores the instance, company, client and operator in fields, builds the grid columns once, turns
 * the button panels on or off, loads the table and sets up the filter panel. Each successful
 * change reloads the table through CargarTabla. CargarTabla rebinds the grid and reapplies a row
 * filter built from filtroBase, nexoFiltro and the quick filter text that the filter panel
 * reports. There are two button sets, one with text and one with images, and they call the same
 * handlers; EstiloBotonesGrid decides which set is shown.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Properties;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Diagnosticos
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Cliente is the only mode, and CargarTabla's switch loads data only for it.
    /// </summary>
    public enum ModoVisualizacionDiagnosticos
    {
        Cliente
    }

    public class pnlPestañaDiagnosticos : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Table bound to the grid; it stays null while no client is set, which is why
        /// aplicarFiltro's callers check it first.
        /// </summary>
        DataTable dtDiagnosticos = null;

        /// <summary>
        /// Set once by CrearRejilla and never cleared, so the columns are built only on the first
        /// CargarDatos call.
        /// </summary>
        bool rejillaInicializada = false;

        #region Variables Importantes

        string instancia;
        int numEmpresa;
        /// <summary>
        /// Null means no client: CargarTabla then leaves the grid empty, while altas and
        /// HacerPrincipal read icodcli.Value and would throw.
        /// </summary>
        int? icodcli;
        int? idPrincipal;
        config configuracion;
        Operador operador;

        /// <summary>
        /// Starts as Cliente, and each CargarDatos call overwrites it with the mode it is given.
        /// </summary>
        ModoVisualizacionDiagnosticos _modo = ModoVisualizacionDiagnosticos.Cliente;

        #endregion Variables Importantes

        #region Opciones de Visualización

        /// <summary>
        /// SoloTexto selects the text panel, which matches the designer, where the image panel
        /// starts hidden.
        /// </summary>
        EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;
        bool _mostrarBotonesGrid = true;

        /// <summary>
        /// Assigning the value already in use does nothing, so no relayout happens.
        /// </summary>
        public EstiloBotones EstiloBotonesGrid
        {
            get
            {
                return _estiloBotonesGrid;
            }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Re-applies the current visibility so the panel that matches the new style is
                    // the one shown.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }
        [System.ComponentModel.DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get
            {
                return _mostrarBotonesGrid;
            }
            set
            {
                // Only one of the two button panels is visible at a time: the image panel for
                // SoloImagen, the text panel for any other style.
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
        [System.ComponentModel.DefaultValue(true)]
        public bool forzarRecarga { get; set; } = true;

        /// <summary>
        /// Read only by DeshabilitarEdicion, which runs inside CargarDatos; a change made after
        /// loading takes effect on the next CargarDatos call.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool HabilitarEdicion { get; set; } = true;

        /// <summary>
        /// Runs once, at the end of the first CrearRejilla. AjustarPanelBotones comes from the
        /// statically imported Disenho helper and gets the image panel's width together with the
        /// three panels.
        /// </summary>
        void OpcionesVisualizacion()
        {
            // With the buttons turned off the whole button strip is hidden instead of being laid
            // out.
            if (!MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false;
            }
            else
                AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }
        /// <summary>
        /// The Buscar buttons sit inside the same two panels, so when editing is off the filter
        /// toggle is disabled along with Alta, Baja, Modificar and Principal.
        /// </summary>
        void DeshabilitarEdicion()
        {
            this.pnlBotonesGrid.Enabled = HabilitarEdicion;
            this.pnlBotonesGridImagen.Enabled = HabilitarEdicion;
        }
        #endregion Opciones de Visualización

        #region Filtro Rapido
        string _filtroRapido;
        /// <summary>
        /// Holds the expression received from the filter panel exactly as sent, and aplicarFiltro
        /// joins it to the base filter.
        /// </summary>
        public string filtroRapido
        {
            get
            {
                // Never returns null, so string.Format and the nexoFiltro check see an empty
                // string instead.
                if (string.IsNullOrEmpty(_filtroRapido))
                    return "";
                else
                    return _filtroRapido;
            }
            set
            {
                _filtroRapido = value;
            }
        }
        string _filtroBase;
        /// <summary>
        /// The getter returns the expression the setter already formatted, not the raw index value
        /// that was assigned.
        /// </summary>
        public string filtroBase
        {
            get
            {
                if (string.IsNullOrEmpty(_filtroBase))
                    return "";
                else
                    return _filtroBase;
            }
            set
            {
                // The value is pasted into the row-filter expression as given: "0" becomes "
                // (indice = 0 OR indice IS NULL ) " so rows with no index also match, and "3"
                // becomes " (indice = 3 ) ".
                if (string.IsNullOrEmpty(value))
                    _filtroBase = "";
                else if (value == "0") _filtroBase = string.Format(" (indice = {0} OR indice IS NULL ) ", value);
                else _filtroBase = string.Format(" (indice = {0} ) ", value);
            }
       
        }
        public string nexoFiltro
        {
            get
            {
                // AND is returned only when both the base and the quick filter are non-empty, so a
                // lone filter never ends up with a dangling AND.
                if (string.IsNullOrEmpty(_filtroRapido) || string.IsNullOrEmpty(_filtroBase))
                    return "";
                else
                    return " AND ";
            }
        }
        #endregion Filtro Rapido
        /// <summary>
        /// The designer builds the controls here, but the grid has no data columns until
        /// CargarDatos calls CrearRejilla.
        /// </summary>
        public pnlPestañaDiagnosticos()
        {
            InitializeComponent();
        }

        #region Funciones


        void CrearRejilla()
        {
            // CargarDatos can run more than once; this guard keeps the columns from being added
            // again.
            if (rejillaInicializada)
                return;

            //Preparando columnas extras para la rejilla
            gridDiagnosticos.ClaveRegistro = @"Comun\Clientes\gridDiagnosticos";
            // Overrides the designer's ReadOnly = true.
            gridDiagnosticos.ReadOnly = false;
            //1º Columnas
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // getIdDiagnosticoSeleccionado reads Cells["id"], so this column has to keep the name
            // "id" or selections will no longer resolve to a diagnosis.
            columnas.Add(new ColumnaGridTexto("", "id", 50, false));
            // The image is looked up by boxed key, so the "principal" column must hold a short; a
            // boxed int 1 does not equal (short)1 and would show no icon.
            columnas.Add(new ColumnaGridImagen("Principal", "principal", 60, new Dictionary<object, System.Drawing.Image> { { (short)1, Resources.importante } }));
            columnas.Add(new ColumnaGridFecha("F. Alta", "dfecha"));
            columnas.Add(new ColumnaGridFecha("F. Resolución", "dfecharesolucion"));
            columnas.Add(new ColumnaGridTexto("Diagnóstico", "diagnostico", 75));
            columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 75));
            // The header text depends on instancia, so this must run after CargarDatos has stored
            // it.
            columnas.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia).cliUsuario, "usuario", 75));
            columnas.Add(new ColumnaGridTexto("Código CIE-9", "codigocie9", 75));

            //2º Se añaden a la rejilla las extras
            gridDiagnosticos.añadirColumnas(columnas);

            //3º Se establece la columna principal (la que ocupa todo el espacio sobrante)
            gridDiagnosticos.NombreColumnaPrincipal = "diagnostico";
            gridDiagnosticos.AutoAdjustColumnsWidthToGridWidth = true;
            // The flag is set before OpcionesVisualizacion so that the button layout below does
            // not affect whether the columns count as built.
            rejillaInicializada = true;

            //Opciones de Visualización
            OpcionesVisualizacion();
        }


        /// <summary>
        /// Requeries the service on every call, so the table is a new DataTable each time and the
        /// earlier DefaultView.RowFilter is gone until aplicarFiltro runs again.
        /// </summary>
        void CargarTabla()
        {
            switch (_modo)//le asignamos el datasorce dependiendo del modo
            {
                case ModoVisualizacionDiagnosticos.Cliente:
                    //el de los diagnosticos del cliente
                    if (icodcli != null)
                        dtDiagnosticos = ServicioDiagnosticos.obtenerDiagnosticoPac(instancia, numEmpresa, icodcli.Value);
                    else
                        dtDiagnosticos = null;
                        break;
            }

            // Binding null clears the rows, and the filter step is skipped because there is no
            // view to filter.
            this.gridDiagnosticos.DataSource = dtDiagnosticos;
            if (dtDiagnosticos != null)
                aplicarFiltro();
        }

        //Coger el ID del diagnostico seleccionado del Grid
        int getIdDiagnosticoSeleccionado()
        {
            // Returns -1 when nothing is selected; MultiSelect is off, so the first selected row
            // is the only one.
            if (this.gridDiagnosticos.SelectedRows.Count == 0) return -1;
            return Convert.ToInt32(gridDiagnosticos.SelectedRows[0].Cells["id"].Value);
        }

        //Coger fila seleccionada
        int getRowSelected()
        {
            int fila = -1;
            foreach (DataGridViewRow row in this.gridDiagnosticos.Rows)
            {
                if (row.Selected)
                {
                    fila = row.Index;
                    break;
                }
            }

            return fila;
        }

        /// <summary>
        /// Shortcut for client mode, which always passes a client code.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, config configuracion, Operador operador, int icodcli)
        {
            CargarDatos(instancia, numEmpresa, configuracion, operador, ModoVisualizacionDiagnosticos.Cliente, icodcli);
        }

        /// <summary>
        /// Every public entry goes through this method; the order is columns, button enabling,
        /// data, then filters, and each step depends on the fields set here.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, config configuracion, Operador operador, ModoVisualizacionDiagnosticos modo, int? icodcli)
        {
            // The fields are stored first because CrearRejilla, CargarTabla and CargarFiltroRapido
            // all read them.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.icodcli = icodcli;
            this.configuracion = configuracion;
            this.operador = operador;
            _modo = modo;

            CrearRejilla();
            DeshabilitarEdicion();
            CargarTabla();
            CargarFiltroRapido();

        }

        private void altas()
        {
            // Requires a client: icodcli.Value throws InvalidOperationException if CargarDatos was
            // given null.
            frmEditarDiagnostico f = frmEditarDiagnostico.crearDiagnostico(instancia, numEmpresa, icodcli.Value);

            // The grid is reloaded only when the dialog ends with OK.
            if (f.ShowDialog() == DialogResult.OK)
                CargarTabla();
        }

        /// <summary>
        /// The selection check comes before the confirmation, so nothing is asked when no row is
        /// chosen.
        /// </summary>
        private void bajas()
        {
            if (gridDiagnosticos.SelectedRows.Count == 0) return;

            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show("¿Desea borrar el diagnóstico seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            // The id is read after the dialog closes, and the reload afterwards removes the
            // deleted row from the grid.
            int idDiagnostico = getIdDiagnosticoSeleccionado();
            ServicioDiagnosticos.eliminarDiagnosticoPac(instancia, numEmpresa, idDiagnostico);
            CargarTabla();
        }

        /// <summary>
        /// Also runs on a cell double-click; the event arguments are ignored, so double-clicking a
        /// header edits whichever row is currently selected.
        /// </summary>
        private void modificar()
        {
            if (gridDiagnosticos.SelectedRows.Count == 0) return;

            int idDiagnostico = getIdDiagnosticoSeleccionado();
            frmEditarDiagnostico f = frmEditarDiagnostico.editarDiagnostico(instancia, numEmpresa, idDiagnostico);
            f.ShowDialog();
            // A cancelled edit leaves the grid as it was.
            if (f.DialogResult == DialogResult.OK)
                CargarTabla();
        }

        /// <summary>
        /// Sends the client and the chosen id to the service, and the service decides which
        /// diagnosis ends up marked.
        /// </summary>
        private void HacerPrincipal()
        {
            if (gridDiagnosticos.SelectedRows.Count == 0) return;

            var idDiagnostico = this.getIdDiagnosticoSeleccionado();

            if (idPrincipal == idDiagnostico) return;    // ya es principal

            // Requires a loaded client, as icodcli.Value throws when it is null; the reload
            // afterwards moves the principal icon to the new row.
            ServicioDiagnosticos.hacerDiagnosticoPacPrincipal(instancia, numEmpresa, icodcli.Value, idDiagnostico);
            this.CargarTabla();
        }
        #endregion Funciones

        #region Filtros

        /// <summary>
        /// Sets up the three kinds of filter the panel offers: text search over four columns, a
        /// date range over two date columns, and an estado combo. The panel reports the user's
        /// choices back through FiltroCambiado.
        /// </summary>
        void CargarFiltroRapido()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>() {
                                                                        new FiltroDataTable("Diagnóstico", "diagnostico"),
                                                                        new FiltroDataTable("Tipo", "tipo"),
                                                                        new FiltroDataTable("Código CIE-9", "codigocie9"),
                                                                        new FiltroDataTable(EtiquetasIni.GetInstance(instancia).cliUsuario, "usuario"),
                                                                    };

            this.pnlFiltro.FiltrosBuscar = filtros;

            List<FiltroDataTable> filtrosFechas = new List<FiltroDataTable>() {
                                                                            new FiltroDataTable("F. Alta", "dfecha"),
                                                                            new FiltroDataTable("F. Resolución", "dfecharesolucion")
                                                                        };
            // The date range applies to the entry date until the user picks another field from
            // filtrosFechas.
            this.pnlFiltro.FiltroFechaCampo = "dfecha";
            this.pnlFiltro.FiltrosFecha = filtrosFechas;

            // The estado combo is filled from the stored values for diagnosticos.estado, and each
            // row's "valor" column supplies both the label and the compared value.
            DataTable tablaEstados = ServicioComun.obtenerDatosComboValores(instancia, "diagnosticos", "estado", false, false);
            List<FiltroConsulta> filtroscombo = new List<FiltroConsulta>()
                                                                        {
                                                                            new FiltroConsulta("Todos", "")
                                                                        };
            foreach (DataRow fila in tablaEstados.Rows)
            {
                // A value V produces the label V with the expression "estado = 'V'".
                filtroscombo.Add(new FiltroConsulta(fila["valor"].ToString(), "estado = '" + fila["valor"].ToString() + "'"));
            }

            this.pnlFiltro.FiltrosConsulta = filtroscombo;

            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar en diagnósticos";

            // The handler is attached on every call to this method, as CargarDatos runs it each
            // time.
            this.pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(pnlFiltro_FiltroCambiado);
        }

        #endregion Filtros


        #region Eventos

        /// <summary>
        /// The text buttons and the image buttons route to the same actions; the image set's
        /// Principal and Buscar buttons are wired straight to btnPrincipal_Click and
        /// btnFiltrar_Click.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            modificar();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            bajas();
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            altas();
        }

        #region EventosGrid

        /// <summary>
        /// Double-clicking opens the same edit dialog as the Modificar buttons.
        /// </summary>
        private void gridDiagnosticos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            modificar();
        }

        #endregion EventosGrid
        /// <summary>
        /// Image-style counterpart of btnAltas_Click.
        /// </summary>
        private void btnAltas2_Click(object sender, EventArgs e)
        {
            altas();
        }

        /// <summary>
        /// Image-style counterpart of btnBajas_Click.
        /// </summary>
        private void btnBajas2_Click(object sender, EventArgs e)
        {
            bajas();
        }

        /// <summary>
        /// Image-style counterpart of btnModificar_Click.
        /// </summary>
        private void btnModificar2_Click(object sender, EventArgs e)
        {
            modificar();
        }

        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            HacerPrincipal();
        }

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            // The filter panel can fire before any table is loaded, for example when no client has
            // been given.
            if (dtDiagnosticos == null) return;
            // Kept in the field, so later reloads from CargarTabla apply the same quick filter
            // again.
            filtroRapido = args.NuevoFiltro;
            aplicarFiltro();
        }

        /// <summary>
        /// Example: with filtroBase set from "0" and a quick filter X, the result is the index
        /// expression, then " AND ", then X, so rows match only when both hold.
        /// </summary>
        void aplicarFiltro()
        {
            // The format always yields "base AND quick", a single filter with blanks around it, or
            // just blanks; a blank RowFilter shows every row.
            dtDiagnosticos.DefaultView.RowFilter = string.Format("{0} {1} {2}", filtroBase, nexoFiltro, filtroRapido);
        }

        #endregion Eventos

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // Toggling the filter strip changes the room left for the buttons, so their layout is
            // recomputed.
            pnlFiltros.Visible = !pnlFiltros.Visible;
            AjustarPanelBotones(EstiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Recomputes the button layout whenever the control's size changes.
        /// </summary>
        private void pnlPestañaDiagnosticos_Resize(object sender, EventArgs e)
        {
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        #region Diseño

        /// <summary>
        /// Container that owns the ToolTip, so Dispose releases it together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer dispose: the components container is disposed first, then the base
        /// control.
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
        /// Designer layout. The grid is added to pnlGrid first, so it fills the space left by the
        /// filter strip docked on top and the button strip docked on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridDiagnosticos = new Controles.IxraLix.GarraNix();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPrincipal2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnPrincipal = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltrar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFiltros = new System.Windows.Forms.Panel();
            this.pnlFiltro = new pnlFiltro();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagnosticos)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.pnlFiltros.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridDiagnosticos);
            this.pnlGrid.Controls.Add(this.pnlBotonera);
            this.pnlGrid.Controls.Add(this.pnlFiltros);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(3, 3);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(3);
            this.pnlGrid.Size = new System.Drawing.Size(909, 334);
            this.pnlGrid.TabIndex = 25;
            // 
            // gridDiagnosticos
            // 
            this.gridDiagnosticos.AllowDrop = true;
            this.gridDiagnosticos.AllowUserToAddRows = false;
            this.gridDiagnosticos.AllowUserToDeleteRows = false;
            this.gridDiagnosticos.AllowUserToOrderColumns = true;
            this.gridDiagnosticos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDiagnosticos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDiagnosticos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridDiagnosticos.BackgroundColor = System.Drawing.Color.White;
            this.gridDiagnosticos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDiagnosticos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDiagnosticos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDiagnosticos.Columnas = null;
            this.gridDiagnosticos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Personalizables;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDiagnosticos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDiagnosticos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDiagnosticos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDiagnosticos.Location = new System.Drawing.Point(3, 38);
            this.gridDiagnosticos.MultiSelect = false;
            this.gridDiagnosticos.Name = "gridDiagnosticos";
            this.gridDiagnosticos.NombreColumnaPrincipal = "";
            this.gridDiagnosticos.ReadOnly = true;
            this.gridDiagnosticos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDiagnosticos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridDiagnosticos.RowTemplate.Height = 30;
            this.gridDiagnosticos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDiagnosticos.Size = new System.Drawing.Size(795, 293);
            this.gridDiagnosticos.StandardTab = true;
            this.gridDiagnosticos.TabIndex = 25;
            this.gridDiagnosticos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDiagnosticos_CellDoubleClick);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(798, 38);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(50, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(108, 293);
            this.pnlBotonera.TabIndex = 29;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnPrincipal2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFiltrar2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(7, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(33, 150);
            this.pnlBotonesGridImagen.TabIndex = 23;
            this.pnlBotonesGridImagen.Visible = false;
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Image = Resources.btn_altas;
            this.btnAltas2.Location = new System.Drawing.Point(6, 0);
            this.btnAltas2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.ToolTip.SetToolTip(this.btnAltas2, "Alta");
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas2_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Image = Resources.btn_bajas;
            this.btnBajas2.Location = new System.Drawing.Point(6, 30);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnBajas2, "Baja");
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas2_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.DibujarFoco = false;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Image = Resources.btn_modificar;
            this.btnModificar2.Location = new System.Drawing.Point(6, 60);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 5;
            this.ToolTip.SetToolTip(this.btnModificar2, "Modificar");
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar2_Click);
            // 
            // btnPrincipal2
            // 
            this.btnPrincipal2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrincipal2.BackColor = System.Drawing.Color.Transparent;
            this.btnPrincipal2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrincipal2.DibujarFoco = false;
            this.btnPrincipal2.FlatAppearance.BorderSize = 0;
            this.btnPrincipal2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrincipal2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrincipal2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrincipal2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPrincipal2.ForeColor = System.Drawing.Color.White;
            this.btnPrincipal2.Image = Resources.btn_hacer_principal;
            this.btnPrincipal2.Location = new System.Drawing.Point(6, 90);
            this.btnPrincipal2.Name = "btnPrincipal2";
            this.btnPrincipal2.Size = new System.Drawing.Size(24, 24);
            this.btnPrincipal2.TabIndex = 10;
            this.ToolTip.SetToolTip(this.btnPrincipal2, "Principal");
            this.btnPrincipal2.UseVisualStyleBackColor = false;
            this.btnPrincipal2.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // btnFiltrar2
            // 
            this.btnFiltrar2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFiltrar2.BackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFiltrar2.DibujarFoco = false;
            this.btnFiltrar2.FlatAppearance.BorderSize = 0;
            this.btnFiltrar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFiltrar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnFiltrar2.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar2.Image = Resources.buscar;
            this.btnFiltrar2.Location = new System.Drawing.Point(6, 120);
            this.btnFiltrar2.Name = "btnFiltrar2";
            this.btnFiltrar2.Size = new System.Drawing.Size(24, 24);
            this.btnFiltrar2.TabIndex = 9;
            this.ToolTip.SetToolTip(this.btnFiltrar2, "Buscar");
            this.btnFiltrar2.UseVisualStyleBackColor = false;
            this.btnFiltrar2.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.AutoSize = true;
            this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Controls.Add(this.btnModificar);
            this.pnlBotonesGrid.Controls.Add(this.btnPrincipal);
            this.pnlBotonesGrid.Controls.Add(this.btnFiltrar);
            this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(52, 1);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 230);
            this.pnlBotonesGrid.TabIndex = 20;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(6, 0);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(6, 46);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(6, 92);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnPrincipal
            // 
            this.btnPrincipal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrincipal.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnPrincipal.FlatAppearance.BorderSize = 0;
            this.btnPrincipal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnPrincipal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnPrincipal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrincipal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnPrincipal.ForeColor = System.Drawing.Color.White;
            this.btnPrincipal.Location = new System.Drawing.Point(6, 138);
            this.btnPrincipal.Name = "btnPrincipal";
            this.btnPrincipal.Size = new System.Drawing.Size(90, 40);
            this.btnPrincipal.TabIndex = 7;
            this.btnPrincipal.Text = "&Principal";
            this.btnPrincipal.UseVisualStyleBackColor = true;
            this.btnPrincipal.Click += new System.EventHandler(this.btnPrincipal_Click);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFiltrar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnFiltrar.FlatAppearance.BorderSize = 0;
            this.btnFiltrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnFiltrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnFiltrar.ForeColor = System.Drawing.Color.White;
            this.btnFiltrar.Location = new System.Drawing.Point(6, 184);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(90, 40);
            this.btnFiltrar.TabIndex = 6;
            this.btnFiltrar.Text = "&Buscar";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.AutoSize = true;
            this.pnlFiltros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFiltros.BackColor = System.Drawing.Color.White;
            this.pnlFiltros.Controls.Add(this.pnlFiltro);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltros.Location = new System.Drawing.Point(3, 3);
            this.pnlFiltros.MinimumSize = new System.Drawing.Size(0, 35);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltros.Size = new System.Drawing.Size(903, 35);
            this.pnlFiltros.TabIndex = 28;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(0);
            this.pnlFiltro.FechaHasta = new System.DateTime(0);
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(1, 1);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(901, 33);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            // 
            // ToolTip
            // 
            this.ToolTip.Tag = "";
            // 
            // pnlPestañaDiagnosticos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Name = "pnlPestañaDiagnosticos";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(915, 340);
            this.Resize += new System.EventHandler(this.pnlPestañaDiagnosticos_Resize);
            this.pnlGrid.ResumeLayout(false);
            this.pnlGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiagnosticos)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.pnlFiltros.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix gridDiagnosticos;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.Panel pnlFiltros;
        private pnlFiltro pnlFiltro;
        private System.Windows.Forms.Panel pnlBotonera;
        /// <summary>
        /// Image-button panel, which is shown only when EstiloBotonesGrid is SoloImagen.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltrar2;
        /// <summary>
        /// Text-button panel, which is shown for any style other than SoloImagen.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltrar;
        private Controles.IxraLix.DaltaVia_WinForms btnPrincipal2;
        private Controles.IxraLix.DaltaVia_WinForms btnPrincipal;

        #endregion Diseño
    }
}
