/*
 * Shows a dialog that lists the company indicators (OKR) of the dashboards in a grid with a
 * checkbox column, so the user can tick several of them. On load, the grid columns are built
 * first. Then the tab filters are filled from the service, and finally the table is loaded and
 * filtered. Each change in the filter panel reruns the filtering. On accept, the ticked rows
 * become gestorcuadroinformesConsultas entries in Seleccionados, and DialogResult is set to OK
 * only if at least one row was ticked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Gestor.Informes_Cuadro_Mandos;
using Controles.Grid;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Gestor;

namespace Comun.Gestor.Informes_Cuadro_Mandos.Formularios
{
  using static Modelo.Factorias.Servicios;
  /// <summary>
  ///   Formulario para seleccionar indicadores de empresa (OKR) de los cuadros de mando
  /// </summary>
  public class frmSeleccionarIndicadoresCuadroMandos : Controles.IxraLix.LorreVik
  {
    #region Propiedades

    /// <summary>
    /// Holds the indicator rows loaded in CargarDatos, plus any columns added there. It is the
    /// grid's data source and the set of rows read on accept.
    /// </summary>
    public DataTable Tabla { get; set; }

    /// <summary>
    /// Bool column behind the checkbox. CargarDatos adds it to Tabla, and btnAceptar_Click reads it
    /// for each row.
    /// </summary>
    private const string COL_SEL = "mnsel";
    private const string COL_IDGCINFORME = "idGestorCuadroInformes";
    private const string COL_ID = "id";

    /// <summary>
    /// Clause added to a filter so that rows already ticked stay visible when the user narrows the
    /// list.
    /// </summary>
    private static string FiltroSel
    {
      get { return string.Format("OR ({0} = 1)", COL_SEL); }
    }

    /// <summary>
    /// With multiple selection and a non-blank panel filter, wraps the filter so ticked rows
    /// survive: a tab filter "idCuadro = 5" becomes "(idCuadro = 5) OR (mnsel = 1)". Otherwise the
    /// panel filter is returned unchanged.
    /// </summary>
    private string Filtro
    {
      get
      {
        if(_seleccionMultiple && !string.IsNullOrWhiteSpace(pnlFiltro.FiltroSeleccionado))
          return string.Format("({0}) {1}", pnlFiltro.FiltroSeleccionado, FiltroSel);

        return pnlFiltro.FiltroSeleccionado;
      }
    }

    #endregion Propiedades

    #region Atributos

    /// <summary>
    /// Only btnAceptar_Click fills this list; callers read it once the dialog returns OK.
    /// </summary>
    public List<Modelo.Entidades.Generic.gestorcuadroinformesConsultas> Seleccionados { get; set; } = new List<Modelo.Entidades.Generic.gestorcuadroinformesConsultas>();

    /// <summary>
    ///   Instancia con la que conecta la aplicación
    /// </summary>
    private readonly string _instancia;

    /// <summary>
    ///   Los filtros ya han sido inicializados
    /// </summary>
    private bool _filtrosInicializados = false;

    /// <summary>
    /// CrearRejilla sets this to true, and both CargarDatos and Filtro depend on it, so the grid
    /// must be built before data is loaded.
    /// </summary>
    private bool _seleccionMultiple = false;
    /// <summary>
    /// Passed both to the dashboard list query and to the indicator query.
    /// </summary>
    private const int OPERADORCUADROMANDOS = 1;
    #endregion Atributos

    #region Constructor

    /// <summary>
    ///   Constructor
    /// </summary>
    /// <param name="instancia">Instancia con la que conecta la aplicación</param>
    public frmSeleccionarIndicadoresCuadroMandos(string instancia)
    {
      _instancia = instancia;
      InitializeComponent();
    }

    #endregion Constructor

    #region Métodos

    /// <summary>
    ///   Crear rejilla
    /// </summary>
    private void CrearRejilla()
    {
      var columnas =
        new List<IColumnaGrid>
        {
          new ColumnaGridCheckBox("", COL_SEL, 20, true, true, true, true, true, true, false),
          new ColumnaGridTexto("Pestaña", "NombrePestana", 150),
          new ColumnaGridTexto("Indicador de Empresa (OKR)", "nombreconsulta", 200)
        };
      // Must run before CargarDatos, which adds the mnsel column only when this flag is set.
      this._seleccionMultiple = true;

      gridConsultas.AutoAdjustColumnsWidthToGridWidth = true;


      gridConsultas.añadirColumnas(columnas);

      gridConsultas.BorderStyle = BorderStyle.Fixed3D;
    }

    /// <summary>
    ///   Crear filtros
    /// </summary>
    private void CrearFiltros()
    {
      // Si ya están puestos, no hay nada que hacer
      if(_filtrosInicializados)
        return;

      // Free-text search works on the indicator name column.
      var filtrosBuscar = new List<FiltroDataTable>
      {
        new FiltroDataTable("Indicador de Empresa (OKR)", "nombreconsulta")
      };

      pnlFiltro.FiltrosBuscar = filtrosBuscar;

      pnlFiltro.FiltrosConsultaEtiqueta = "Pestañas";

      List<FiltroConsulta> filtros;
      List<gestorcuadro> datos;

      filtros = new List<FiltroConsulta>();
      filtros.Add(new FiltroConsulta("Todos", string.Empty));

      datos = ServicioGestorConsultas.obtenerListaCuadroMando(_instancia, OPERADORCUADROMANDOS);

      // Each dashboard becomes one tab filter on idCuadro; for example, id 7 gives "idCuadro = 7".
      filtros.AddRange(datos.Select(gestorcuadro => new FiltroConsulta(gestorcuadro.nombre, $"idCuadro = {gestorcuadro.id}")));
      pnlFiltro.FiltrosConsulta = filtros;

      // Los filtros ya han sido inicializados
      _filtrosInicializados = true;
    }

    /// <summary>
    ///   Cargar datos
    /// </summary>
    private void CargarDatos()
    {
      Tabla = Modelo.Gestor.GestorCuadros.ObtenerTodosIndicadoresCuadroMandos(_instancia, OPERADORCUADROMANDOS);

      // Adds the checkbox column, unticked by default, when the query did not return it. Without
      // this column, reading fila[COL_SEL] on accept would throw.
      if(_seleccionMultiple && Tabla!=null  && !Tabla.Columns.Contains(COL_SEL))
        Tabla.Columns.Add(new DataColumn(COL_SEL, typeof(bool)) {DefaultValue = false});

      // Makes sure these int columns exist, with 0 for any row that has no value.
      if(Tabla!=null && !Tabla.Columns.Contains(COL_IDGCINFORME))
        Tabla.Columns.Add(new DataColumn(COL_IDGCINFORME, typeof(int)) { DefaultValue = 0 });

      if (Tabla != null && !Tabla.Columns.Contains(COL_ID))
        Tabla.Columns.Add(new DataColumn(COL_ID, typeof(int)) { DefaultValue = 0 });

      Filtrar();
    }

    /// <summary>
    ///   Filtrar
    /// </summary>
    private void Filtrar()
    {
      // Rebinds the grid with the current filter, both after loading and on every filter panel
      // change.
      gridConsultas.FiltrarYAsignarDataSource(Tabla, Filtro, _seleccionMultiple);
    }

    #endregion Métodos

    #region Eventos

    private void frmSeleccionarIndicadoresCuadroMandos_Load(object sender, EventArgs e)
    {
      // Order matters: the grid sets the multi-select flag, the filters are built once, and only
      // then is the data loaded and filtered.
      CrearRejilla();
      CrearFiltros();
      CargarDatos();
    }

    private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
    {
      Filtrar();
    }


    private void btnAceptar_Click(object sender, EventArgs e)
    {
      foreach(DataRow fila in Tabla.Rows)
      {
        // A value read as null counts as unticked.
        if(FactoriaConexionSqlServer.getNullableBool(fila[COL_SEL])??false)
          Seleccionados.Add(Modelo.Entidades.Generic.gestorcuadroinformesConsultas.FromDataRow(fila));
      }

      // With nothing ticked, the dialog stays open and shows a notice instead of returning OK.
      if(Seleccionados.Count > 0)
      {
        DialogResult = DialogResult.OK;
      }
      else
      {
        MessageBoxHelper.ShowInfo("Debes tener configurado algun OKR para el informe");
      }
    }

    #endregion Eventos

    #region Diseñador

    private IContainer components = null;

    private Controles.IxraLix.MNPanel pnlBotones;
    private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
    private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
    private Controles.IxraLix.MNPanel pnlTop;
    private pnlFiltro pnlFiltro;
    private Controles.IxraLix.GarraNix gridConsultas;

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// btnAceptar_Click is wired both to the Aceptar button and to the form's OnAceptar event.
    /// Cancelar closes the dialog through its DialogResult.Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      var estiloFilasAlternas = new DataGridViewCellStyle();
      var estiloCabeceras = new DataGridViewCellStyle();
      var estiloFilas = new DataGridViewCellStyle();
      this.pnlBotones = new Controles.IxraLix.MNPanel();
      this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
      this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
      this.pnlTop = new Controles.IxraLix.MNPanel();
      this.gridConsultas = new Controles.IxraLix.GarraNix();
      this.pnlFiltro = new pnlFiltro();
      this.pnlBotones.SuspendLayout();
      this.pnlTop.SuspendLayout();
      ((ISupportInitialize)this.gridConsultas).BeginInit();
      this.SuspendLayout();
      // 
      // pnlBotones
      // 
      this.pnlBotones.BorderColor = Color.Empty;
      this.pnlBotones.Controls.Add(this.btnCancelar);
      this.pnlBotones.Controls.Add(this.btnAceptar);
      this.pnlBotones.Dock = DockStyle.Bottom;
      this.pnlBotones.Location = new Point(10, 379);
      this.pnlBotones.Name = "pnlBotones";
      this.pnlBotones.Size = new Size(593, 60);
      this.pnlBotones.TabIndex = 2;
      // 
      // btnCancelar
      // 
      this.btnCancelar.Anchor = AnchorStyles.Top;
      this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
      this.btnCancelar.DialogResult = DialogResult.Cancel;
      this.btnCancelar.FlatAppearance.BorderSize = 0;
      this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
      this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
      this.btnCancelar.FlatStyle = FlatStyle.Flat;
      this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.btnCancelar.ForeColor = Color.White;
      this.btnCancelar.Location = new Point(300, 9);
      this.btnCancelar.Name = "btnCancelar";
      this.btnCancelar.Size = new Size(90, 40);
      this.btnCancelar.TabIndex = 1;
      this.btnCancelar.Text = "&Cancelar";
      this.btnCancelar.UseVisualStyleBackColor = false;
      // 
      // btnAceptar
      // 
      this.btnAceptar.Anchor = AnchorStyles.Top;
      this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
      this.btnAceptar.FlatAppearance.BorderSize = 0;
      this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
      this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
      this.btnAceptar.FlatStyle = FlatStyle.Flat;
      this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.btnAceptar.ForeColor = Color.White;
      this.btnAceptar.Location = new Point(204, 9);
      this.btnAceptar.Name = "btnAceptar";
      this.btnAceptar.Size = new Size(90, 40);
      this.btnAceptar.TabIndex = 0;
      this.btnAceptar.Text = "&Aceptar";
      this.btnAceptar.UseVisualStyleBackColor = false;
      this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
      // 
      // pnlTop
      // 
      this.pnlTop.BackColor = Color.White;
      this.pnlTop.BorderColor = Color.LightGray;
      this.pnlTop.Controls.Add(this.gridConsultas);
      this.pnlTop.Controls.Add(this.pnlFiltro);
      this.pnlTop.Dock = DockStyle.Fill;
      this.pnlTop.Location = new Point(10, 10);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new Size(593, 369);
      this.pnlTop.TabIndex = 0;
      // 
      // gridConsultas
      // 
      this.gridConsultas.AllowUserToAddRows = false;
      this.gridConsultas.AllowUserToDeleteRows = false;
      this.gridConsultas.AllowUserToOrderColumns = true;
      this.gridConsultas.AllowUserToResizeRows = false;
      estiloFilasAlternas.BackColor = Color.WhiteSmoke;
      estiloFilasAlternas.ForeColor = SystemColors.ControlText;
      estiloFilasAlternas.SelectionBackColor = Color.FromArgb(145, 210, 60);
      estiloFilasAlternas.SelectionForeColor = Color.Black;
      this.gridConsultas.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
      this.gridConsultas.AutoAdjustColumnsWidthToGridWidth = false;
      this.gridConsultas.BackgroundColor = Color.White;
      this.gridConsultas.BorderStyle = BorderStyle.None;
      this.gridConsultas.CellBorderStyle = DataGridViewCellBorderStyle.None;
      this.gridConsultas.ClaveRegistro = "devenv\\Form\\garraNix1";
      this.gridConsultas.Columnas = null;
      this.gridConsultas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
      estiloCabeceras.Alignment = DataGridViewContentAlignment.MiddleLeft;
      estiloCabeceras.BackColor = SystemColors.Control;
      estiloCabeceras.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      estiloCabeceras.ForeColor = SystemColors.WindowText;
      estiloCabeceras.SelectionBackColor = SystemColors.Highlight;
      estiloCabeceras.SelectionForeColor = SystemColors.HighlightText;
      estiloCabeceras.WrapMode = DataGridViewTriState.False;
      this.gridConsultas.ColumnHeadersDefaultCellStyle = estiloCabeceras;
      this.gridConsultas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridConsultas.Dock = DockStyle.Fill;
      this.gridConsultas.Location = new Point(0, 42);
      this.gridConsultas.MultiSelect = false;
      this.gridConsultas.Name = "gridConsultas";
      this.gridConsultas.NombreColumnaPrincipal = "";
      this.gridConsultas.ReadOnly = true;
      this.gridConsultas.RowHeadersVisible = false;
      estiloFilas.BackColor = Color.White;
      estiloFilas.ForeColor = SystemColors.ControlText;
      estiloFilas.SelectionBackColor = Color.FromArgb(145, 210, 60);
      estiloFilas.SelectionForeColor = Color.Black;
      this.gridConsultas.RowsDefaultCellStyle = estiloFilas;
      this.gridConsultas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.gridConsultas.Size = new Size(593, 327);
      this.gridConsultas.StandardTab = true;
      this.gridConsultas.TabIndex = 1;
      // 
      // pnlFiltro
      // 
      this.pnlFiltro.BackColor = Color.White;
      this.pnlFiltro.CamposSinConsultaAparte = null;
      this.pnlFiltro.ClaveFiltro = null;
      this.pnlFiltro.ClaveRegistro = null;
      this.pnlFiltro.Dock = DockStyle.Top;
      this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
      this.pnlFiltro.FiltroCuerpoDocumento = false;
      this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
      this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
      this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
      this.pnlFiltro.Instancia = null;
      this.pnlFiltro.ListaFiltroConsultaAdicional = null;
      this.pnlFiltro.Location = new Point(0, 0);
      this.pnlFiltro.Name = "pnlFiltro";
      this.pnlFiltro.NumEmpresa = 0;
      this.pnlFiltro.Operador = null;
      this.pnlFiltro.Padding = new Padding(0, 0, 5, 0);
      this.pnlFiltro.Size = new Size(593, 42);
      this.pnlFiltro.SubClaveFiltro = null;
      this.pnlFiltro.TabIndex = 0;
      this.pnlFiltro.TextoBusquedaDocumento = null;
      this.pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
      // 
      // frmSeleccionarIndicadoresCuadroMandos
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.cerrarConEscape = true;
      this.ClientSize = new Size(613, 439);
      this.Controls.Add(this.pnlTop);
      this.Controls.Add(this.pnlBotones);
      this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmSeleccionarIndicadoresCuadroMandos";
      this.Padding = new Padding(10, 10, 10, 0);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Seleccionar Indicadores de Empresa(OKR)";
      this.OnAceptar += new EventHandler(this.btnAceptar_Click);
      this.Load += new EventHandler(this.frmSeleccionarIndicadoresCuadroMandos_Load);
      this.pnlBotones.ResumeLayout(false);
      this.pnlTop.ResumeLayout(false);
      ((ISupportInitialize)this.gridConsultas).EndInit();
      this.ResumeLayout(false);
    }

    #endregion Diseñador
  }
}
