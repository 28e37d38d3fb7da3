/*
 * Runs a modal article picker: a grid of articles split by category tabs, with a search panel,
 * that returns the chosen article. On Load the grid columns are defined, the category tabs are
 * rebuilt from the article service, the search filters are set up, and the articles for the
 * selected tab are loaded. The loaded DataTable is kept in a field and filtered through its
 * DefaultView, joining the search panel's filter with an optional type filter fixed at
 * construction. Changing tab reloads the data, while changing the search only refilters it. After
 * an OK result the caller reads ArticuloSeleccionado, which fetches the full article by the
 * selected row's id.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Data;
using System.Linq;
using Comun.Auxiliar;
using Modelo.Entidades;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    public class frmSeleccionarArticulos : Form
    {
        #region "Variables internas"
        int numEmpresa;
        string instancia;
        /// <summary>
        /// Stays null with the two-argument constructor, so only the search panel's filter is
        /// applied.
        /// </summary>
        string filtroTipo;
        Modelo.Entidades.Operador operador;
        /// <summary>
        /// Replaced on every tab change, so any filter must be set again on the new table's view.
        /// </summary>
        DataTable datos;
        /// <summary>
        /// Pushed into the search box when the form is shown, so it must be set before showing the
        /// form.
        /// </summary>
        public string txtIniTecleado { get; set; }

        const string CARPETA_REGISTRO = @"Comun\Odontograma\Seleccion\frmSeleccionarArticulos";
        const string CLAVE_REJILLA = CARPETA_REGISTRO + @"\dgvArticulos";
        const string CLAVE_PNLFILTRO = CARPETA_REGISTRO + @"\pnlFiltro";
        #endregion

        #region "Controles"
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private Comun.pnlFiltro pnlFiltro;
        private Controles.IxraLix.GarraNix dgvArticulos;
        private Controles.IxraLix.MNTabControl tabCategorias;
        private DevExpress.XtraTab.XtraTabPage tab01;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        #endregion

        public frmSeleccionarArticulos(string instancia, int numEmpresa)
        {
            InitializeComponent();

            this.numEmpresa = numEmpresa;
            this.instancia = instancia;
        }

        public frmSeleccionarArticulos(string instancia, int numEmpresa, string filtrotipo, Modelo.Entidades.Operador operador)
        {
            InitializeComponent();

            this.numEmpresa = numEmpresa;
            this.instancia = instancia;
            // Doubles single quotes so the value stays inside the RowFilter literal: "O'X" gives
            // "Tipo='O''X'". A null type formats as empty, giving "Tipo=''".
            this.filtroTipo = string.Format("Tipo='{0}'", filtrotipo?.Replace("'", "''")) ;
            this.operador = operador;
            this.Text = filtrotipo;
        }

        /// <summary>
        /// Devuelve el articulo seleccionado
        /// </summary>
        public Modelo.Entidades.articulos ArticuloSeleccionado
        {
            get
            {
                // With MultiSelect off there is at most one selected row. With none it returns
                // null. Each read queries the service again.
                if (dgvArticulos.SelectedRows.Count == 1)
                {
                    // Reads the id column added in CrearRejilla, so that column name must not
                    // change.
                    int id = Convert.ToInt32(dgvArticulos.SelectedRows[0].Cells["id"].Value);
                    return ServicioArticulos.buscarArticulo(instancia, numEmpresa, id);
                }
                else
                    return null;

            }
        }

        #region Eventos

        private void frmSeleccionarArticulos_Load(object sender, EventArgs e)
        {
            // The order matters. Columns exist before data is bound, tabs exist before
            // CargarArticulos reads SelectedTabPageIndex, and the filter panel is configured
            // before FiltrarDatos reads its FiltroSeleccionado.
            CrearRejilla();
            CargarPestañasCategorias();
            CrearFiltros();
            CargarArticulos();
        }

        /// <summary>
        /// Crea las pestañas con los grupos de articulos
        /// </summary>
        private void CargarPestañasCategorias()
        {
            // Removes the designer's "General" tab, leaving one tab per group name returned by the
            // service.
            tabCategorias.TabPages.Clear();
            List<string> listaCategorias = ServicioArticulos.obtenerListaGruposArticulos(instancia);
            foreach (string categoria in listaCategorias)
            {
                tabCategorias.TabPages.Add(new DevExpress.XtraTab.XtraTabPage() { Name = categoria, Text = categoria });
            }
        }

        /// <summary>
        /// Carga los articulos en el grid posterior del articulos seleccionado en las pestañas
        /// </summary>
        private void CargarArticulos()
        {
            // Passes the tab's position, not its name, so the tab order must match the order of
            // the group list.
            datos = ServicioArticulos.obtenerArticulos(instancia, numEmpresa, tabCategorias.SelectedTabPageIndex);
            // Each load returns a new DataTable, so the type and search filters have to be set
            // again on its view.
            FiltrarDatos();
            dgvArticulos.DataSource = datos;
        }

        /// <summary>
        /// Crea la rejilla
        /// </summary>
        private void CrearRejilla()
        {

            #region Rejilla
            dgvArticulos.ClaveRegistro = CLAVE_REJILLA;
            dgvArticulos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.con_restablecer_icono_ampliar_tamaño_filtrar;

            List<Controles.Grid.IColumnaGrid> extracolumnas = new List<Controles.Grid.IColumnaGrid>();
            extracolumnas.Add(new Controles.Grid.ColumnaGridTexto("", "id", 80, false));
            extracolumnas.Add(new Controles.Grid.ColumnaGridTexto("Orden", "orden", 80));
            extracolumnas.Add(new Controles.Grid.ColumnaGridTexto("Código", "codigo", 80));
            extracolumnas.Add(new Controles.Grid.ColumnaGridTexto("Referencia", "referencia", 100));
            extracolumnas.Add(new Controles.Grid.ColumnaGridTexto("Descripción", "descripcion", 400));



            dgvArticulos.añadirColumnas(extracolumnas);
            // Replaces the designer's "id" as the main column.
            dgvArticulos.NombreColumnaPrincipal = "descripcion";
            dgvArticulos.AutoAdjustColumnsWidthToGridWidth = true;

            #endregion
        }

        private void CrearFiltros()
        {
            this.pnlFiltro.ClaveRegistro = CLAVE_PNLFILTRO;

            this.pnlFiltro.FiltrosBuscar = new List<FiltroDataTable>()
                {
                    new FiltroDataTable("Descripción","descripcion"),
                    new FiltroDataTable("Orden","orden",Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ordenado),
                    new FiltroDataTable("Referencia","referencia")
                };

            // Search text is not restored from the saved settings, so txtIniTecleado is the only
            // starting text.
            this.pnlFiltro.CargarFiltroRegistro(new OpcionesGuardarRegistro() { GuardarTextoBusqueda = false }, false);
        }

        /// <summary>
        /// Filtra la datatable con los articulos
        /// </summary>
        private void FiltrarDatos()
        {
            if (datos != null)
            {
                string filtro = this.pnlFiltro.FiltroSeleccionado;
                if (this.filtroTipo != null)
                    filtro = Modelo.Conversores.Cadenas.strVacio(filtro) ? filtroTipo : $"{filtro} AND {filtroTipo}";
                datos.DefaultView.RowFilter = filtro;
            }
        }

        /// <summary>
        /// Acepta el formulario
        /// </summary>
        private void Aceptar()
        {
            // With no row selected the form stays open and DialogResult is left unchanged.
            if (dgvArticulos.SelectedRows.Count == 0)
                return;

            DialogResult = DialogResult.OK;
        }
        #endregion


        #region Eventos
        private void frmSeleccionarArticulos_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes with Cancel, the same result btnCancelar gives through CancelButton.
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reloads from the service for the new tab. CargarArticulos reapplies the current search.
        /// </summary>
        private void tabCategorias_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarArticulos();
        }

        private void dgvArticulos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Aceptar();
        }

        private void pnlFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            //Control para seleccionar la fila con las flechas arriba y abajo
            if (e.KeyCode == Keys.Up)
            {
                // Lets Up and Down typed in the search box move the grid selection. The index
                // checks stop at the first and last rows, and nothing moves when no row is
                // selected.
                if (dgvArticulos.SelectedRows.Count > 0 && dgvArticulos.SelectedRows[0].Index > 0)
                {
                    dgvArticulos.Rows[dgvArticulos.SelectedRows[0].Index - 1].Selected = true;
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                if (dgvArticulos.SelectedRows.Count > 0 && dgvArticulos.SelectedRows[0].Index < dgvArticulos.RowCount - 1)
                {
                    dgvArticulos.Rows[dgvArticulos.SelectedRows[0].Index + 1].Selected = true;
                }
            }
        }

        /// <summary>
        /// Only refilters the table already loaded, with no new service call.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            FiltrarDatos();
        }
        #endregion


        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void frmSeleccionarArticulos_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so the filter panel is already configured when the text
            // arrives.
            this.pnlFiltro.AnhadirCadenaTextoBuscador(txtIniTecleado);
        }

        #region Diseño

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancelar closes through its own DialogResult, while btnAceptar has none and goes
        /// through Aceptar, so it only closes when a row is selected.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.dgvArticulos = new Controles.IxraLix.GarraNix();
            this.tabCategorias = new Controles.IxraLix.MNTabControl();
            this.tab01 = new DevExpress.XtraTab.XtraTabPage();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCategorias)).BeginInit();
            this.tabCategorias.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(651, 367);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "tabPage1";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(334, 218);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage2";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFiltro.BackColor = System.Drawing.Color.White;
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(12, 43);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltro.Size = new System.Drawing.Size(707, 35);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 110;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            this.pnlFiltro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pnlFiltro_KeyDown);
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.AllowUserToOrderColumns = true;
            this.dgvArticulos.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.WhiteSmoke;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvArticulos.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.dgvArticulos.AutoAdjustColumnsWidthToGridWidth = false;
            this.dgvArticulos.BackgroundColor = System.Drawing.Color.White;
            this.dgvArticulos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvArticulos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvArticulos.ClaveRegistro = "devenv\\Form\\dgvArticulos";
            this.dgvArticulos.Columnas = null;
            this.dgvArticulos.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvArticulos.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.dgvArticulos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArticulos.Location = new System.Drawing.Point(12, 76);
            this.dgvArticulos.MultiSelect = false;
            this.dgvArticulos.Name = "dgvArticulos";
            this.dgvArticulos.NombreColumnaPrincipal = "id";
            this.dgvArticulos.ReadOnly = true;
            this.dgvArticulos.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvArticulos.RowsDefaultCellStyle = estiloFilas;
            this.dgvArticulos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArticulos.Size = new System.Drawing.Size(707, 328);
            this.dgvArticulos.StandardTab = true;
            this.dgvArticulos.TabIndex = 111;
            this.dgvArticulos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArticulos_CellDoubleClick);
            // 
            // tabCategorias
            // 
            this.tabCategorias.AllowDrop = true;
            this.tabCategorias.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabCategorias.Appearance.Options.UseBackColor = true;
            this.tabCategorias.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabCategorias.Location = new System.Drawing.Point(12, 8);
            this.tabCategorias.LookAndFeel.SkinName = "WelleToBotones";
            this.tabCategorias.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabCategorias.Name = "tabCategorias";
            this.tabCategorias.SelectedTabPage = this.tab01;
            this.tabCategorias.Size = new System.Drawing.Size(706, 396);
            this.tabCategorias.TabIndex = 112;
            this.tabCategorias.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab01});
            this.tabCategorias.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabCategorias_SelectedPageChanged);
            // 
            // tab01
            // 
            this.tab01.Name = "tab01";
            this.tab01.Size = new System.Drawing.Size(700, 357);
            this.tab01.Text = "General";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(623, 410);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 114;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.TieneIconoNuevo = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Location = new System.Drawing.Point(13, 410);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 113;
            this.btnAceptar.Text = "&Seleccionar";
            this.btnAceptar.TieneIconoNuevo = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmSeleccionarArticulos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(731, 458);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.dgvArticulos);
            this.Controls.Add(this.pnlFiltro);
            this.Controls.Add(this.tabCategorias);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarArticulos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Artículos";
            this.Load += new System.EventHandler(this.frmSeleccionarArticulos_Load);
            this.Shown += new System.EventHandler(this.frmSeleccionarArticulos_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSeleccionarArticulos_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCategorias)).EndInit();
            this.tabCategorias.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
