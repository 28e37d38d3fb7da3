/*
 * Shows one kind of evaluation record in a grid, chosen by the Tipo value given to the
 * constructor, and lets the user add, delete or edit those records through child dialogs. Each
 * constructor stores its context, adjusts the layout, builds the columns once, then loads data.
 * The tipo field decides the columns, the data source, the window title and which dialog each
 * action opens. Add, delete and edit reload the grid through cargarValores, except when an add or
 * edit dialog is cancelled. In multi-select mode the Seleccionar button closes the form with OK,
 * and valoresSeleccionados then returns the text column of each selected row.
 */
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;
    public class frmSeleccionarEvaluaciones : Controles.IxraLix.MNAdjustableForm
    {
        /// <summary>
        /// Set after the first CrearRejilla call so a second call cannot add the columns again.
        /// </summary>
        private bool rejillaInicializada;

        internal string instancia;
        internal int numEmpresa;
        /// <summary>
        /// Stays 0 when the Objetivos-only or tipo-only constructor is used, because only the first
        /// constructor assigns it.
        /// </summary>
        private int inumexp;
        private int iyear;
        /// <summary>
        /// Passed to the objectives query and dialogs; the tipo-only constructor sets it to -1.
        /// </summary>
        private int icodcli;
        public bool seleccionMultiple = false;  
        private const string COLUMNA_SELECCION_MULTIPLE = "sel";
        /// <summary>
        /// Set by CrearListadoColumnas and read by valoresSeleccionados, so the grid must be built
        /// before selected values are read.
        /// </summary>
        private string columnaTexto;
        /// <summary>
        /// Table name passed to every label lookup below.
        /// </summary>
        private string tabla = "Calificaciones";

        public enum Tipo
        {
           CalificacionPredef,
           PruebasEvaluables,
           PruebasEvaluablesPredef,
           Objetivos,
           NotasMedias,
        }
        /// <summary>
        /// Looked up on first read and cached. If the lookup returns null, the next read queries
        /// again, and callers fall back to fixed Spanish text.
        /// </summary>
        internal Modelo.Entidades.etiquetasini etiquetaPruebaEvaluable
        {
            get
            {
                if (_etiquetaPruebaEvaluable == null)
                {
                    _etiquetaPruebaEvaluable = ServicioEtiquetasIni.buscarEtiquetasini(instancia, tabla, "PruebasEvaluables");
                }
                return _etiquetaPruebaEvaluable;
            }
        }
        internal Modelo.Entidades.etiquetasini etiquetaPeriodos
        {
            get
            {
                if (_etiquetaPeriodos == null)
                {
                    _etiquetaPeriodos = ServicioEtiquetasIni.buscarEtiquetasini(instancia, tabla, "Periodos");
                }
                return _etiquetaPeriodos;
            }
        }
        internal Modelo.Entidades.etiquetasini etiquetaObjetivo
        {
            get
            {
                if (_etiquetaObjetivo == null)
                {
                    _etiquetaObjetivo = ServicioEtiquetasIni.buscarEtiquetasini(instancia, tabla, "Objetivo");
                }
                return _etiquetaObjetivo;
            }
        }

        /// <summary>
        /// Drives every branch in cargarValores, Altas, Bajas, Modificar and CrearListadoColumnas;
        /// a value with no branch there loads nothing and adds only the id and description columns.
        /// </summary>
        private Tipo tipo;
        private Modelo.Entidades.etiquetasini _etiquetaPruebaEvaluable = null;
        private Modelo.Entidades.etiquetasini _etiquetaPeriodos = null;
        private Modelo.Entidades.etiquetasini _etiquetaObjetivo = null;

        /// <summary>
        /// Used for assessable tests and averages, whose queries and dialogs need inumexp and
        /// iyear. The order matters: OpcionesVisualizacion resizes controls, CrearRejilla must set
        /// columnaTexto and the columns before cargarValores binds data.
        /// </summary>
        public frmSeleccionarEvaluaciones(string instancia, int numEmpresa, int inumexp, int iyear, Tipo tipo, bool seleccionMultiple = false)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipo = tipo;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.seleccionMultiple = seleccionMultiple;

            OpcionesVisualizacion();

            CrearRejilla();
            cargarValores();
            
        }
        /// <summary>
        /// Always opens in Objetivos mode for the given icodcli, leaving inumexp and iyear at 0.
        /// </summary>
        public frmSeleccionarEvaluaciones(string instancia, int numEmpresa, int icodcli, bool seleccionMultiple = false)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipo = Tipo.Objetivos;
            this.icodcli = icodcli;
            this.seleccionMultiple = seleccionMultiple;

            OpcionesVisualizacion();

            CrearRejilla();
            cargarValores();
        }

        /// <summary>
        /// Used for the predefined lists, which are queried only by instancia and numEmpresa.
        /// </summary>
        public frmSeleccionarEvaluaciones(string instancia, int numEmpresa, Tipo tipo, bool seleccionMultiple = false)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipo = tipo;
            this.icodcli = -1;
            this.seleccionMultiple = seleccionMultiple;

            OpcionesVisualizacion();

            CrearRejilla();
            cargarValores();
        }
        
        /// <summary>
        /// In single-select mode the hidden Seleccionar button's width is removed from the panel,
        /// the grid and the form, and Salir slides left by the same amount. With the designer sizes
        /// (button 90 wide), the grid goes from 491 to 401 and Salir moves from X 391 to 301. In
        /// multi-select mode the button is shown and the grid allows several rows.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            if (!seleccionMultiple)
            {
                pnlBotonera.Width = pnlBotonera.Width - btnSeleccionar.Width;
                dgvValores.Width = dgvValores.Width - btnSeleccionar.Width;
                Width = Width - btnSeleccionar.Width;

                btnSalir.Location = new System.Drawing.Point(btnSalir.Location.X - btnSeleccionar.Width, btnSalir.Location.Y);
            }
            else
            {
                btnSeleccionar.Visible = true;
                dgvValores.MultiSelect = true;
            }
        }

        /// <summary>
        /// Sets the title and rebinds the grid for the current tipo. PruebasEvaluables and
        /// NotasMedias use the same query and differ only in the test-type value passed. Titles use
        /// the configured label when one exists, otherwise a fixed default.
        /// </summary>
        private void cargarValores()
        {
            if (tipo == Tipo.CalificacionPredef)
            {
                this.Text = "Calificaciones Predefinidas";
                dgvValores.DataSource = ServicioEvaluaciones.obtenerCalificacionesPredef(instancia, numEmpresa);
            }
            else if (tipo == Tipo.PruebasEvaluables)
            {
                this.Text = (etiquetaPruebaEvaluable == null) ? "Pruebas Evaluables" : etiquetaPruebaEvaluable.valor;
                dgvValores.DataSource = (ServicioEvaluaciones.obtenerPruebasEvaluables(instancia, numEmpresa, inumexp, iyear, (int)Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable.PruebaEvaluable, false));
            }
            else if (tipo == Tipo.NotasMedias)
            {
                this.Text = "Notas Medias" ;
                dgvValores.DataSource = (ServicioEvaluaciones.obtenerPruebasEvaluables(instancia, numEmpresa, inumexp, iyear, (int)Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable.Media, false));
            }
            else if (tipo == Tipo.PruebasEvaluablesPredef)
            {
                this.Text = (etiquetaPruebaEvaluable == null) ? "Pruebas Evaluables Predefinidas" : etiquetaPruebaEvaluable.valor + " Predefinidas";
                dgvValores.DataSource = (ServicioEvaluaciones.obtenerEvaluacionPredef(instancia, numEmpresa));
            }
            else if (tipo == Tipo.Objetivos)
            {
                this.Text = (etiquetaObjetivo == null) ? "Objetivos" : etiquetaObjetivo.valor;
                dgvValores.DataSource = (ServicioEvaluaciones.obtenerobjetivosPersonales(instancia, numEmpresa, icodcli));
            }
        }

        /// <summary>
        /// Runs once per form. The column list depends on tipo, so tipo must be set before this
        /// call.
        /// </summary>
        public void CrearRejilla()
        {
            if (rejillaInicializada) return;
            List<IColumnaGrid> Columnas = CrearListadoColumnas();
            dgvValores.añadirColumnas(Columnas);

            dgvValores.NombreColumnaPrincipal = "valor";

            dgvValores.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }

        /// <summary>
        /// Metodo que se encarga de añadir un nuevo elemento a la lista
        /// </summary>
        public virtual void Altas()
        {
            // Each branch opens an entry dialog and returns without reloading if the user cancels.
            // The predefined-test branch instead asks only for a description and creates the
            // record itself, and it reloads even on cancel.
            if (tipo == Tipo.CalificacionPredef)
            {
                frmCalificacionesPredefinidas frm = new frmCalificacionesPredefinidas(instancia, numEmpresa);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            else if (tipo == Tipo.PruebasEvaluables)
            {
                frmPruebaEvaluable frm = new frmPruebaEvaluable(instancia, numEmpresa, inumexp, iyear);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            else if (tipo == Tipo.NotasMedias)
            {
                frmNotaMedia frm = new frmNotaMedia(instancia, numEmpresa, inumexp, iyear);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            else if (tipo == Tipo.PruebasEvaluablesPredef)
            {
                // The title uses the configured label when present, so the wording follows the
                // label text.
                frmNombre frm = new frmNombre(etiquetaPruebaEvaluable == null ? "Añadir prueba evaluable predefinida":"Añadir " +  etiquetaPruebaEvaluable.valor + " predefinida", "Descripción", "");
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string sDescripcion = "";
                    sDescripcion = frm.Nombre;
                        EvaluacionPredef evalPredef = new EvaluacionPredef();
                        evalPredef.sdescripcion = sDescripcion;

                        ServicioEvaluaciones.crearEvaluacionPredef(instancia , numEmpresa, evalPredef);
                }
            }
            else if (tipo == Tipo.Objetivos)
            {
                frmObjetivosPersonales frm = new frmObjetivosPersonales(instancia, numEmpresa, icodcli);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            // Reached after a successful dialog, so the new record appears in the grid.
            cargarValores();
        }

        /// <summary>
        /// Metodo que se encarga de eliminar los datos del elemento seleccionado
        /// por el usuario
        /// </summary>
        public virtual void Bajas()
        {
            // Only the first selected row is deleted, even when multi-select is on.
            int nId = -1;

            // Carga los valores de los datos que ha seleccionado el usuario
            if (dgvValores.SelectedRows.Count == 0) return;
            // Requires the bound data to have an id column, which CrearListadoColumnas always adds
            // first.
            nId = Convert.ToInt32(dgvValores.SelectedRows[0].Cells["id"].Value);

            if (tipo == Tipo.CalificacionPredef)
            {
                // A predefined grade referenced by any row in EvaluacionesAlumnos is kept and the
                // user is told why.
                if (ServicioClientes.tablaTieneFilas(instancia, numEmpresa, "EvaluacionesAlumnos", "idcalificacion = @valor", nId))
                {
                    MessageBoxHelper.ShowInfo("No se puede borrar esta calificación predefinida porque está asociada a alguna ficha");
                }
                else
                {
                    ServicioEvaluaciones.eliminarCalificacionesPredef(instancia , numEmpresa, nId);
                }

            }
            else if (tipo == Tipo.PruebasEvaluables || tipo == Tipo.NotasMedias)
            {
                // Tests and averages share one delete call. The enum value tells the service which
                // kind of record the id belongs to.
                ServicioEvaluaciones.eliminarPruebasEvaluables(instancia , numEmpresa, nId, tipo == Tipo.PruebasEvaluables ? Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable.PruebaEvaluable : Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable.Media);
            }
            else if (tipo == Tipo.PruebasEvaluablesPredef)
            {
                ServicioEvaluaciones.eliminarEvaluacionPredef(instancia , numEmpresa, nId);
            }
            else if (tipo == Tipo.Objetivos)
            {
                // Objectives that already have grades in EvaluacionesAlumnos are kept, using the
                // same check as for predefined grades.
                if (ServicioClientes.tablaTieneFilas(instancia, numEmpresa, "EvaluacionesAlumnos", "idobjetivo = @valor", nId))
                {
                    MessageBoxHelper.ShowInfo("No se puede borrar este objetivo porque tiene calificaciones");
                }
                else
                {
                    ServicioEvaluaciones.eliminarobjetivosPersonales(instancia , numEmpresa, nId);
                }
            }

            // Reloads even when a deletion was refused, so the grid always matches the stored
            // data.
            cargarValores();
        }
        /// <summary>
        /// Metodo que se encarga de editar los datos del elemento seleccionado
        /// </summary>
        public virtual void Modificar(int nId = -1)
        {
            // Carga los valores de los datos que ha seleccionado el usuario
            if (nId == -1 && dgvValores.SelectedRows.Count == 0) return;
            // The id actually used is taken from the first selected row.
            nId = Convert.ToInt32(dgvValores.SelectedRows[0].Cells["id"].Value);

            if (tipo == Tipo.CalificacionPredef)
            {
                frmCalificacionesPredefinidas frm = new frmCalificacionesPredefinidas(instancia, numEmpresa, nId);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            else if (tipo == Tipo.PruebasEvaluables)
            {
                frmPruebaEvaluable frm = new frmPruebaEvaluable(instancia, numEmpresa, nId);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            else if (tipo == Tipo.NotasMedias)
            {
                frmNotaMedia frm = new frmNotaMedia(instancia, numEmpresa, nId);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
          
            else if (tipo == Tipo.PruebasEvaluablesPredef)
            {
                string sDescripcion = "";
                // Concatenating with an empty string turns a null or DBNull cell into text, so the
                // dialog opens with an empty field instead of failing.
                sDescripcion = dgvValores.SelectedRows[0].Cells["sdescripcion"].Value + "";


                frmNombre frm = new frmNombre(etiquetaPruebaEvaluable == null ? "Editar prueba evaluable predefinida" : "Editar " + etiquetaPruebaEvaluable.valor + " predefinida", "Descripción", sDescripcion);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string Nombre = "";
                    Nombre = frm.Nombre;

                    EvaluacionPredef evalPredef = new EvaluacionPredef();
                    // The existing id is kept on the new object so the update targets the row
                    // being edited rather than adding one.
                    evalPredef.id = nId;
                    evalPredef.sdescripcion = Nombre;

                    ServicioEvaluaciones.actualizarEvaluacionPredef(instancia, numEmpresa, evalPredef);
                }
            }
            else if (tipo == Tipo.Objetivos)
            {
                frmObjetivosPersonales frm = new frmObjetivosPersonales(instancia, numEmpresa, icodcli, nId);
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            // Reached after a saved edit or after the predefined-test dialog, whether it was
            // accepted or not.
            cargarValores();
        }

        /// <summary>
        /// Método que obtiene las columnas para crear la rejilla que mostrara los 
        /// datos al usuario.
        /// </summary>
        public virtual List<IColumnaGrid> CrearListadoColumnas()
        {
            List<IColumnaGrid> Lista = new List<IColumnaGrid>();

            // Every tipo starts with the id column, because Bajas and Modificar read Cells["id"].
            Lista.Add(new ColumnaGridTexto("", "id", 75, false));
            
            if (tipo == Tipo.PruebasEvaluables)
            {
                Lista.Add(new ColumnaGridTexto("Fecha", "fecha", 60, true));
                Lista.Add(new ColumnaGridTexto("Tipo", "tipoprueba", 60, false));
            }
            if (tipo == Tipo.CalificacionPredef)
            {
                Lista.Add(new ColumnaGridTexto("Puntuaciones","rangoPuntuaciones",60,true, true));
            }
            if (tipo == Tipo.Objetivos)
            {
                Lista.Add(new ColumnaGridTexto("Fecha", "fecha", 60, true, true));
            }
            // Predefined grades and predefined tests store their text in sdescripcion, the rest in
            // descripcion. For Objetivos the columns end up as id, fecha, descripcion.
            columnaTexto = ((tipo == Tipo.CalificacionPredef) || (tipo == Tipo.PruebasEvaluablesPredef)) ? "sdescripcion" : "descripcion";
            Lista.Add(new ColumnaGridTexto("Descripción", columnaTexto, 75));
            
            if (tipo == Tipo.PruebasEvaluables)
                Lista.Add(new ColumnaGridTexto(etiquetaPeriodos == null ? "Periodo lectivo" : etiquetaPeriodos.valor, "evaluacion", 75, true));
            return Lista;
        }

        /// <summary>
        /// Returns the text column of each selected row, in the grid's SelectedRows order. The cast
        /// requires rows bound to DataRowView items, and an empty selection gives an empty list.
        /// </summary>
        public List<string> valoresSeleccionados()
        {
            List<string> listaValoresSeleccionados = new List<string>();
            foreach (DataGridViewRow row in dgvValores.SelectedRows)
            {
                DataRowView singleRow = (DataRowView)dgvValores.Rows[row.Index].DataBoundItem;
                listaValoresSeleccionados.Add(singleRow[columnaTexto].ToString());
            }
            return listaValoresSeleccionados;
        }

        /// <summary>
        /// Returns a new empty table; it is virtual so derived forms can supply their own data.
        /// </summary>
        public virtual DataTable CargarDatos()
        {
            return new DataTable();
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Setting DialogResult closes a modal form and reports OK to the caller, who can then read
        /// valoresSeleccionados.
        /// </summary>
        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
             DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Double-clicking any cell edits the current selection, the same as the Modificar button.
        /// </summary>
        private void dgvValores_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Modificar();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's components container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. btnSeleccionar starts hidden and btnSalir is both the CancelButton and
        /// a Cancel DialogResult, so Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvValores = new Controles.IxraLix.GarraNix();
            this.btnSalir = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlta = new DevExpress.XtraEditors.SimpleButton();
            this.btnBaja = new DevExpress.XtraEditors.SimpleButton();
            this.btnModificar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnSeleccionar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValores)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvValores
            // 
            this.dgvValores.AllowUserToAddRows = false;
            this.dgvValores.AllowUserToDeleteRows = false;
            this.dgvValores.AllowUserToOrderColumns = true;
            this.dgvValores.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvValores.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvValores.AutoAdjustColumnsWidthToGridWidth = false;
            this.dgvValores.BackgroundColor = System.Drawing.Color.White;
            this.dgvValores.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvValores.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvValores.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.dgvValores.Columnas = null;
            this.dgvValores.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvValores.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvValores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvValores.Location = new System.Drawing.Point(8, 9);
            this.dgvValores.MultiSelect = false;
            this.dgvValores.Name = "dgvValores";
            this.dgvValores.NombreColumnaPrincipal = "valor";
            this.dgvValores.ReadOnly = true;
            this.dgvValores.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvValores.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvValores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvValores.Size = new System.Drawing.Size(491, 258);
            this.dgvValores.StandardTab = true;
            this.dgvValores.TabIndex = 0;
            this.dgvValores.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvValores_CellDoubleClick);
            // 
            // btnSalir
            // 
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(391, 11);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 295;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAlta
            // 
            this.btnAlta.Appearance.Options.UseTextOptions = true;
            this.btnAlta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAlta.Location = new System.Drawing.Point(9, 11);
            this.btnAlta.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAlta.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 289;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Appearance.Options.UseTextOptions = true;
            this.btnBaja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnBaja.Location = new System.Drawing.Point(102, 11);
            this.btnBaja.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBaja.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 290;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Appearance.Options.UseTextOptions = true;
            this.btnModificar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnModificar.Location = new System.Drawing.Point(194, 11);
            this.btnModificar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnModificar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 291;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.Color.White;
            this.pnlBotonera.Controls.Add(this.btnSeleccionar);
            this.pnlBotonera.Controls.Add(this.btnSalir);
            this.pnlBotonera.Controls.Add(this.btnModificar);
            this.pnlBotonera.Controls.Add(this.btnAlta);
            this.pnlBotonera.Controls.Add(this.btnBaja);
            this.pnlBotonera.Location = new System.Drawing.Point(8, 273);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(491, 60);
            this.pnlBotonera.TabIndex = 293;
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Appearance.Options.UseTextOptions = true;
            this.btnSeleccionar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSeleccionar.Location = new System.Drawing.Point(287, 11);
            this.btnSeleccionar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSeleccionar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeleccionar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 292;
            this.btnSeleccionar.Text = "Se&leccionar";
            this.btnSeleccionar.Visible = false;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // frmSeleccionarEvaluaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(508, 342);
            this.Controls.Add(this.pnlBotonera);
            this.Controls.Add(this.dgvValores);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarEvaluaciones";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Valores";
            ((System.ComponentModel.ISupportInitialize)(this.dgvValores)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Read-only, full-row-select grid, single-select by default; OpcionesVisualizacion enables
        /// multi-select when requested.
        /// </summary>
        private Controles.IxraLix.GarraNix dgvValores;
        private DevExpress.XtraEditors.SimpleButton btnSalir;
        private DevExpress.XtraEditors.SimpleButton btnAlta;
        private DevExpress.XtraEditors.SimpleButton btnBaja;
        private DevExpress.XtraEditors.SimpleButton btnModificar;
        private System.Windows.Forms.Panel pnlBotonera;
        /// <summary>
        /// Placed between Modificar and Salir; its width is the amount OpcionesVisualizacion
        /// removes in single-select mode.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSeleccionar;
    }
}
