/*
 * Lets the user pick an export template for a grid's DataTable and export that data to Excel, with
 * flags for Word, XML or report output. Each constructor calls InitializeComponent and then
 * Inicializar, which stores the context, data and module and fills the template list through
 * ObtenerTabla and cargarDatosplantillas. The static factory methods check TieneNivelPermisos
 * first and return null when it fails. Synthetic templates are put at the front of the list:
 * "Listado actual" with code 9999999, and credit-insurance entries with code 10000000. An export
 * runs in form_DoWork, which either fills a base workbook with fixed cells or calls ExportarExcel
 * with the chosen columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs.GestorConsultasDao;
using Modelo.Entidades;
using Modelo.Gestor;
using OrigenListado = Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer.OrigenListado;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public partial class frmExcelplantillas : LorreVik
    {
        #region Constantes
        const string idlineaexp = "idlineaexp";
        const string idAct = "idAct";
        const string idexp = "idexp";
        const string idexpPrevCob = "idexpPrevCob";
        const string empresaBD = "empresaBD";
        const string Director = "director";
        const string idLineaFacturas = "idlineafact";
        const string idLineaFacPrevCobro = "idLineaFacPrevCobro";
        const string idLineaProformas = "idlineaprof";        
        const string idLineaFacturasCom = "idlineafactcom";
        #endregion
        /// <summary>
        /// Nine field names joined at compile time into one comma-separated string, with no spaces
        /// and no trailing comma.
        /// </summary>
        const string CAMPOSBONIFICADA = "niss" + "," +
                                           "ctacotizacion" + "," +
                                           "sexo" + "," +
                                           "discapacidad" + "," +
                                           "victimaterrorismo" + "," +
                                           "victimaviolencia" + "," +
                                           "nivelestudios" + "," +
                                           "categoriaprofesional" + "," +
                                           "grupocotizacion";

        /// <summary>
        /// Code of the synthetic "Listado actual" template. Codes below it count as editable, and
        /// codes up to and including it count as having real fields. Any higher code, such as
        /// COD_CREDITO_CAUCION, is neither.
        /// </summary>
        const int COD_PLANTILLA_ESPECIAL = 9999999;
        /// <summary>
        /// All credit-insurance templates share this one code, so EsPlantillaDorneTec cannot
        /// tell them apart. They differ only by their tabla value.
        /// </summary>
        const int COD_CREDITO_CAUCION = 10000000;
        #region Variables
        /// <summary>
        /// Both dates come from Inicializar. When no date is passed, as in the first and third
        /// constructors, they stay default(DateTime).
        /// </summary>
        private DateTime fechadesde;
        private DateTime fechahasta;
        private bool Annos;
        private ContextoUsu contexto;
        /// <summary>
        /// These properties read through contexto, so contexto must be assigned before any of them
        /// is used. Inicializar assigns it as its first step.
        /// </summary>
        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private bool agenda;
        private int Codusu;
        private config configuracion { get { return contexto.configuracion; } }
        private consulta objconsultaactual;
        public bool esListadoPersonalizado { get { return _origen == OrigenListado.ListadosPersonalizados; } }

        private bool _EsModulo;
        private ModulosControl Modulo;
        private ModulosPerso ModPerso;

        ExcelExport.TipoExportacion tipoExportacion;

        DataTable datos;            //da los datos de la rejilla
        string tabla;               //tabla de la rejilla

        List<ExcelExport.Columna> columnasAll;          //todas las columnas de la consulta (nombre del campo)
        List<ExcelExport.Columna> listaColumnasCellFormating;       //las columnas cuyas celdas se han incluido todas las filas en formatting (tienen un formato especial).
        ExcelExport.ConsultaSqlDatos consultaDatosExtra;             //consulta a la base de datos que aporta datos extra al xml, no da lugar a columna.


        private string CampoClaveDatosPrincipales;
        private bool CampoClaveDatosPrincipalesNumerico;
        private ExcelExport.clavesprincipales[] ListaClavesPrincipales;

        List<plantilla> plantillas;
        private ExcelExportacion excelExportacion;
        private List<CeldaExcel> listaCeldasExcel;

        public string filtroRapido;
        #endregion

        string CLAVE_REGISTROs = "Excel\\excelplantillas";


        int idgestor = 0;
        int idgrupoactual = 0;
        /// <summary>
        /// Created only by PlantillaDorneTec, for EXPEDIENTES with VerDorneTec on. In every other
        /// case it stays null.
        /// </summary>
        private Modelo.Auxiliar.DorneTec.GestorDorneTec gestorCC;
        string nombreTablaCombo = "";//nombre de la tabla en la que se encuentra la columna padre de un combo RelCols

        private List<ExcelExport.ConsultaSqlDatos> InfoTablasRelacionadas;
        /// <summary>
        /// Returns the first related-table entry whose AliasTabla matches, or null when none does.
        /// InfoTablasRelacionadas must already be assigned.
        /// </summary>
        private ExcelExport.ConsultaSqlDatos InfoTablaRelacionada(string tabla)
        {
            return InfoTablasRelacionadas.Find(x => x.AliasTabla == tabla);
        }

        /// <summary>
        /// True for a null or empty alias and for the grid's own table. It is also true for any
        /// alias in a non-module Rejilla export. For example, with _EsModulo true, this.tabla
        /// "expedientes" and tabla "clientes", it returns false.
        /// </summary>
        private bool esTablaPrincipal(string tabla)
        {
            return String.IsNullOrEmpty(tabla) || tabla == this.tabla || (!_EsModulo && ModPerso == ModulosPerso.Rejilla);
        }

        //indica si se deben añadir las columnas vivibles al xml (se añaden como columnas nuevas).
        //lo ideal sería seleccionar todas las columnas e indicarle a post que cuales son visibles.
        private List<string> columnasVisibles = null;
        /// <summary>
        /// Inicializar replaces this with an empty list, so after construction it is never null.
        /// </summary>
        private List<string> columnasNoVisibles = null;
        private List<gestorcolumna> columnasModulo = null;

        private OrigenListado _origen = OrigenListado.Ninguno;
        private bool _mostrarFechas = true;
        /// <summary>
        /// Label for the export: "Cobros" for GCOBROS, otherwise the entity label from
        /// EtiquetaEntidad for the module.
        /// </summary>
        private string Descripcion
        {
            get
            {
                if (Modulo == ModulosControl.GCOBROS)
                    return "Cobros";
                return Modelo.Gestor.Extension.EtiquetaEntidad(Modulo, true);
            }
        }
        [DefaultValue(false)]
        [Browsable(false)]
        public bool MostrarBtnExportarWord { get; set; } = false;
        [DefaultValue(false)]
        [Browsable(false)]
        public bool ExportacionAWord { get { return _formatoExportacion == FormatoExportacion.Word; } }

        /// <summary>
        /// The Word, XML and report flags all derive from _formatoExportacion, which defaults to
        /// Excel, so on a new form all of them are false.
        /// </summary>
        private bool ExportacionXML { get { return _formatoExportacion == FormatoExportacion.XML; } }
        private int desdeListaActu = 0;  //PARA LOS XML DE LA TABLA.

        private FormatoExportacion _formatoExportacion = FormatoExportacion.Excel;
        private DataTable datosExcelWord = null;
        public DataTable DatosExcelWord { get { return this.datosExcelWord; } }
        //Informe .NET
        private ListadoWord _datosReport = null;
        public ListadoGenericoWord Informe { get; internal set; } = null;
        public bool ExportacionReport { get { return _formatoExportacion == FormatoExportacion.Report; } }

        #region Controles
        private System.ComponentModel.IContainer components = null;
        private Panel pnlbusqueda;
        private MNSplitContainer mnSplitContainer1;
        private Panel pnlBotones;
        private DaltaVia_WinForms btnModificar;
        private DaltaVia_WinForms btnBaja;
        private DaltaVia_WinForms btnAlta;
        private DaltaVia_WinForms btnExportar;
        private ListView lstplantillas;
        private ListView lstcampos;
        private TextBox txtbusqueda;
        private PictureBox imgBuscar;
        private MNFlowLayoutPanel mnFlowLayoutPanel1;
        private PictureBox btnConfiguracion;
        private ContextMenuStrip menuConfiguracion;
        private ToolStripMenuItem mnuNivelPrivacidad;
        private DaltaVia_WinForms btnSalir;
        private FlowLayoutPanel flowBotones;
        private DaltaVia_WinForms btnExportarWord;
        private DaltaVia_WinForms btnExportarXML;
        private Panel panel1;
        private Panel pnlSeparador;
        private Panel pnlBotonesSuperior;
        private DaltaVia_WinForms btnExportarInforme;
        #endregion

        //extraemos la instancia del contexto
        public frmExcelplantillas(DataTable datos, ModulosControl modulo, ContextoUsu contexto, ExcelExport.TipoExportacion tipoExportacion, List<string> columnasVisibles = null, List<ExcelExport.Columna> ListaColumnasCellFormating = null, bool agenda = false, OrigenListado origen = OrigenListado.Ninguno, bool mostrarFechas = true, int desdeListaActu = 0)
        {
            // InitializeComponent must run first because Inicializar configures lstplantillas and
            // lstcampos, which it creates.
            InitializeComponent();
            // Module export from a grid. No dates are passed, so fechadesde and fechahasta stay
            // default.
            Inicializar(contexto, datos, (int)modulo, tipoExportacion, EsModulo: true,
                        columnasVisibles: columnasVisibles,
                        ListaColumnasCellFormating: ListaColumnasCellFormating,
                        agenda: agenda,
                        origen: origen,
                        mostrarFechas: mostrarFechas,
                        desdeListaActu: desdeListaActu);
        }

        public frmExcelplantillas(DataTable datos, List<gestorcolumna> columnasModulo, ExcelExport.TipoExportacion tipoExportacion, DateTime desde, DateTime hasta, bool annos, ModulosControl modulo, ContextoUsu contexto, int idgestor, int idgrupoactual, consulta objconsultaactual, OrigenListado origen = OrigenListado.Ninguno, bool mostrarFechas = true)
        {
            InitializeComponent();
            // Module export driven by gestor columns, with a date range, a year flag and the
            // current query.
            Inicializar(contexto, datos, (int)modulo, tipoExportacion, EsModulo: true,
                        columnasModulo: columnasModulo, desde: desde, hasta: hasta, Annos: annos,
                        idgestor: idgestor,
                        idgrupoactual: idgrupoactual,
                        objconsultaactual: objconsultaactual,
                        origen: origen,
                        mostrarFechas: mostrarFechas);
        }
        //extraemos la instancia del contexto
        public frmExcelplantillas(ContextoUsu contexto, DataTable datos, ModulosPerso modulo, ExcelExport.TipoExportacion tipoExportacion, List<string> columnasVisibles, List<ExcelExport.Columna> columnas = null)
        {
            InitializeComponent();
            // Custom-module export: EsModulo is false, so the int value is read as ModulosPerso,
            // for example in esTablaPrincipal.
            Inicializar(contexto, datos, (int)modulo, tipoExportacion, EsModulo: false,
                            columnasVisibles: columnasVisibles,
                            columnas: columnas
                            );
        }

        public static frmExcelplantillas CrearFormularioExcelPlantillas(DataTable datos, ModulosControl modulo, ContextoUsu contexto, ExcelExport.TipoExportacion tipoExportacion, List<string> columnasVisibles = null, List<ExcelExport.Columna> ListaColumnasCellFormating = null, bool agenda = false, OrigenListado origen = OrigenListado.Ninguno, bool mostrarFechas = true, int desdeListaActu = 0)
        {
            // When the permission check fails, no form is built and the caller receives null, so
            // callers must check the result.
            if (!TieneNivelPermisos(contexto.instancia, contexto.numEmpresa, contexto.operador))
                return null;
            return new frmExcelplantillas(datos, modulo, contexto, tipoExportacion, columnasVisibles, ListaColumnasCellFormating, agenda, origen, mostrarFechas, desdeListaActu);
        }
        public static frmExcelplantillas CrearFormularioExcelPlantillas(DataTable datos, List<gestorcolumna> columnasModulo, ExcelExport.TipoExportacion tipoExportacion, DateTime desde, DateTime hasta, bool annos, ModulosControl modulo, ContextoUsu contexto, int idgestor, int idgrupoactual, consulta objconsultaactual, OrigenListado origen = OrigenListado.Ninguno, bool mostrarFechas = true)
        {
            if (!TieneNivelPermisos(contexto.instancia, contexto.numEmpresa, contexto.operador))
                return null;
            return new frmExcelplantillas(datos, columnasModulo, tipoExportacion, desde, hasta, annos, modulo, contexto, idgestor, idgrupoactual, objconsultaactual, origen, mostrarFechas);
        }
        //Formulario "estándar" para exportar un módulo de la rejilla
        public static frmExcelplantillas CrearFormularioExcelPlantillas(ContextoUsu contexto, DataTable datos, List<ExcelExport.Columna> columnas = null)
        {
            // Default grid export: Rejilla, Normal type and no visible-column list. It goes
            // through the overload below, so the permission check still applies.
            return frmExcelplantillas.CrearFormularioExcelPlantillas(contexto, datos, ModulosPerso.Rejilla, ExcelExport.TipoExportacion.Normal, null, columnas);
        }

        //extraemos la instancia del contexto
        public static frmExcelplantillas CrearFormularioExcelPlantillas(ContextoUsu contexto, DataTable datos, ModulosPerso modulo, ExcelExport.TipoExportacion tipoExportacion, List<string> columnasVisibles, List<ExcelExport.Columna> columnas = null)
        {
            if (!TieneNivelPermisos(contexto.instancia, contexto.numEmpresa, contexto.operador))
                return null;
            return new frmExcelplantillas(contexto, datos, modulo, tipoExportacion, columnasVisibles, columnas);
        }

        /// <summary>
        /// The single int modulo is cast to both ModulosControl and ModulosPerso. Which cast
        /// matters depends on EsModulo: Modulo for module exports, ModPerso otherwise.
        /// </summary>
        private void Inicializar(ContextoUsu contexto, DataTable datos, int modulo, ExcelExport.TipoExportacion tipoExport, bool EsModulo = false, List<gestorcolumna> columnasModulo = null, DateTime? desde = null, DateTime? hasta = null, bool Annos = false, int idgestor = 0, int idgrupoactual = 0, consulta objconsultaactual = null, List<string> columnasVisibles = null, List<ExcelExport.Columna> ListaColumnasCellFormating = null, bool agenda = false, List<ExcelExport.Columna> columnas = null, OrigenListado origen = OrigenListado.Ninguno, bool mostrarFechas = true, int desdeListaActu = 0)
        {
            this.contexto = contexto;
            this.agenda = agenda;
            _origen = origen;
            _mostrarFechas = mostrarFechas;
            this.datos = datos;
            this.tipoExportacion = tipoExport;
            this.Modulo = (ModulosControl)modulo;
            this.ModPerso = (ModulosPerso)modulo;
            this._EsModulo = EsModulo;
            this.listaColumnasCellFormating = ListaColumnasCellFormating;
            this.columnasVisibles = columnasVisibles;
            this.columnasNoVisibles = new List<string>();
            this.columnasAll = columnas;            //columnas a mano.
            // The table name comes from the first given column only for Rejilla with a non-empty
            // column list. Otherwise tabla is still null at this point.
            if (columnas?.Count > 0 && ModPerso == ModulosPerso.Rejilla)
            {
                this.tabla = columnas[0].Tabla;
            }
            this.columnasModulo = columnasModulo;
            // A missing date becomes DateTime.MinValue.
            this.fechadesde = desde ?? default(DateTime);
            this.fechahasta = hasta ?? default(DateTime);
            this.Annos = Annos;
            this.idgestor = idgestor;
            this.idgrupoactual = idgrupoactual;
            this.objconsultaactual = objconsultaactual;
            this.desdeListaActu = desdeListaActu;

            if(_origen == OrigenListado.ListadosPersonalizados)
                this.Text = "Listados Personalizados";

            // Reads instancia, operador and numEmpresa through contexto, so it depends on the
            // assignment at the top of this method.
            Codusu = ServicioOperador.obtenerCodUsuOperador(instancia, operador.CodOpe, numEmpresa);

            this.lstplantillas.OwnerDraw = true;
            // Single column sized to the list width minus 4, so its drawn text fits inside the
            // control's border.
            this.lstplantillas.Columns.Add("Plantilla", this.lstplantillas.Width - 4, HorizontalAlignment.Left);
            this.lstcampos.OwnerDraw = true;
            // ObtenerTabla runs before cargarDatosplantillas because the latter receives tabla as
            // its first argument.
            ObtenerTabla();
            cargarDatosplantillas(tabla, null, false);
        }
        /// <summary>
        /// Background export step. The argument array holds [0] destination path, [1] selected
        /// columns and [2] data. With more than four items, [3] is an ExcelExportacion and [4] its
        /// cells. With exactly four, [3] is the header text.
        /// </summary>
        private void form_DoWork(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] argumentos = (object[])e.Argument;
            string archivodest = argumentos[0].ToString();
            List<ExcelExport.Columna> columnasSeleccionadasPlantilla = (List<ExcelExport.Columna>)argumentos[1];
            DataTable datos = (DataTable)argumentos[2];
            ExcelExportacion plantillaEspecial = null;
            List<CeldaExcel> celdasExcelEspecial = null;
            string cabecera = "";

            // Example: a five-item array with null at [3] gives a null plantillaEspecial and an
            // empty cabecera, so the export falls through to ExportarExcel.
            if (argumentos.Length > 4)
            {
                plantillaEspecial = (ExcelExportacion)argumentos[3];
                celdasExcelEspecial = (List<CeldaExcel>)argumentos[4];
            }
            else if (argumentos.Length == 4) cabecera = argumentos[3]?.ToString();

            // A base-workbook export writes into the given workbook and places the extra cells.
            // Otherwise the data is exported with the selected columns and header.
            if (plantillaEspecial != null)
                ExportadorExcel.ExportarUsandoPlantillaExcel(datos, plantillaEspecial, archivodest, celdasExcelEspecial);
            else
                this.ExportarExcel(datos, archivodest, columnasSeleccionadasPlantilla, cabecera);
        }

        /// <summary>
        /// A null or empty field name counts as present, so optional key fields pass this check
        /// without a matching column.
        /// </summary>
        public static bool DatosContieneCampo(DataTable tabla, string campo)
        {
            return String.IsNullOrEmpty(campo) || tabla.Columns.Contains(campo);
        }

        public static List<string> ObtenerColumnasRejilla(DataGridView grid)
        {
            // Keeps only visible columns and orders them by DisplayIndex, the on-screen order,
            // rather than by their position in the collection. Returns the column Name values.
            return grid.Columns.Cast<DataGridViewColumn>().Where(x => x.Visible).OrderBy(xa => xa.DisplayIndex).Select(x => x.Name).ToList();
        }

        /// <summary>
        /// Collects only the visible columns that have a formatting function, so their cells can be
        /// rendered with that function on export. Each one is typed as Texto.
        /// </summary>
        public static List<ExcelExport.Columna> ObtenerColumnasCellFormatting(GarraNix grid)
        {
            List<ExcelExport.Columna> lista = new List<ExcelExport.Columna>();

            foreach (IColumnaGrid col in grid.Columnas)
            {
                if (col.Visible && col.funcionFormatting != null)
                    lista.Add(new ExcelExport.Columna(col.Campo, col.Cabecera.ToString(), "", TipoColumna.Texto, null, col.funcionFormatting, col.EsPersoCampo));
            }
            return lista;
        }

        /// <summary>
        /// Real templates from the list have codes below COD_PLANTILLA_ESPECIAL, so both synthetic
        /// kinds are excluded.
        /// </summary>
        private bool EsPlantillaEditable(plantilla plantilla)
        {
            return plantilla.codigo < COD_PLANTILLA_ESPECIAL;
        }

        /// <summary>
        /// Adds "Listado actual" to the editable ones. Credit-insurance templates (10000000) are
        /// left out.
        /// </summary>
        private bool EsPlantillaConCamposReales(plantilla plantilla)
        {
            return EsPlantillaEditable(plantilla) ||
                   plantilla.codigo == COD_PLANTILLA_ESPECIAL;
        }

        /// <summary>
        /// Returns false when nothing is selected. Because every credit-insurance template carries
        /// the same code, any of them returns true.
        /// </summary>
        private bool EsPlantillaDorneTec()
        {
            if (this.lstplantillas.SelectedItems.Count > 0 && this.lstplantillas.SelectedItems[0] != null)
            {
                plantilla plantilla = (plantilla)this.lstplantillas.SelectedItems[0].Tag;
                return plantilla.codigo == COD_CREDITO_CAUCION;
            }
            return false;
        }

        /// <summary>
        /// Builds two cells from the selected template's tabla, which must split on '#' into
        /// exactly two parts. The row comes from configuration "filadatosgestor" and must parse as
        /// an int, otherwise the result is null. The column comes from "coldatosgestor", and a
        /// missing or unparseable value gives 0, which is raised to 1. Example: row "5" with no
        /// column setting gives cells (5,1) with the first part and (5,2) with the second.
        /// </summary>
        private List<CeldaExcel> ObtenerCeldasExcelMelvoLio()
        {
            List<CeldaExcel> celdas = null;
            if (this.lstplantillas.SelectedItems.Count > 0 && this.lstplantillas.SelectedItems[0] != null)
            {
                var plantilla = (plantilla)this.lstplantillas.SelectedItems[0].Tag;
                if (!String.IsNullOrEmpty(plantilla.tabla))
                {
                    var datos = plantilla.tabla.Split(new char[] { '#' });
                    if (datos.Length == 2)
                    {
                        int filaGestor;
                        var configFilaGestor = Modelo.Factorias.Servicios.ServicioComun.buscarConfiguracion(instancia, "MelvoLio", "filadatosgestor");
                        if (configFilaGestor != null && int.TryParse(configFilaGestor.valor, out filaGestor))
                        {
                            var configcolGestor = Modelo.Factorias.Servicios.ServicioComun.buscarConfiguracion(instancia, "MelvoLio", "coldatosgestor");
                            // TryParse on a null value fails and leaves colGestor at 0, which the
                            // next line turns into 1.
                            int.TryParse(configcolGestor?.valor, out var colGestor);
                            colGestor = Math.Max(colGestor, 1);     //columna activa 1 = columna de valores D= columna de cabeceras
                            celdas = new List<CeldaExcel>();
                            celdas.Add(new CeldaExcel(filaGestor, colGestor, datos[0]));
                            celdas.Add(new CeldaExcel(filaGestor, colGestor + 1, datos[1]));        //columna de valores columna activa +1      Est C , Serie D
                        }
                    }
                }
            }
            return celdas;
        }
        /// <summary>
        /// Writes the gestor number and, one column to its right, the language code, at the
        /// position gestorCC gives. An empty gestor number returns null, so no cells are placed.
        /// </summary>
        private List<CeldaExcel> ObtenerCeldasExcelDorneTec()
        {
            List<CeldaExcel> celdas = null;
            // When gestorCC was never created, both values are null and the method returns null.
            // This happens outside EXPEDIENTES or when VerDorneTec is off.
            int? numRow = gestorCC?.FilaNumGestor;
            int? numColumn = gestorCC?.ColNumGestor;
            if (numRow.HasValue && numColumn.HasValue)
            {
                string numGestorCredito = gestorCC.ObtenerNumeroGestor();
                string idioma = gestorCC.IdiomaSeleccionado();

                if (!String.IsNullOrEmpty(numGestorCredito))
                {
                    celdas = new List<CeldaExcel>();
                    celdas.Add(new CeldaExcel(numRow.Value, numColumn.Value, numGestorCredito));                // Columna activa = numGestor
                    celdas.Add(new CeldaExcel(numRow.Value, numColumn.Value + 1, idioma));                            // columna activa + 1 = codIdioma
                }
            }

            return celdas;
        }

        /// <summary>
        /// gestorCC is created before the template settings are checked. It therefore exists even
        /// when the "plantilla" setting is missing or the file is absent, and in those cases no
        /// template is added.
        /// </summary>
        private void PlantillaDorneTec()
        {
            // Credit-insurance templates exist only for the EXPEDIENTES module with
            // VerDorneTec enabled. Otherwise gestorCC stays null.
            if (!this.configuracion.VerDorneTec || this.Modulo != ModulosControl.GEXPEDIENTES)
                return;

            gestorCC = new Modelo.Auxiliar.DorneTec.GestorDorneTec(contexto);
            // Runs before the template lookup below.
            gestorCC.ComprobarConfiguracionPlantillaExcel();

            var auxiplantilla = ServicioComun.buscarConfiguracion(instancia, "dornetec", "plantilla");
            if (auxiplantilla == null) return;

            // The file name is resolved inside the RTF template directory. A missing file shows a
            // warning and returns, so no credit-insurance template is listed.
            string archivoplantilla = Path.Combine(ObtenerConfiguracion.directorioPlantillasRTF(instancia), auxiplantilla.valor);
            if (!File.Exists(archivoplantilla))
                { MessageBoxHelper.ShowWarning("No se ha encontrado la plantilla Excel de Crédito y Caución."); return; }


            //La añadiremos una plantilla al principio de la lista
            List<string> crearplantillascolumnas = new List<string> { "Número de Asunto", "Código Gestión Cobro", "Nota Interna", "Notas" };

            var plantillaCredito = new plantilla();
            plantillaCredito.modelo = "Listado Crédito y Caución"; ;            //nombre plantilla / nivel recomendado serie
            // The empty tabla means ObtenerCeldasExcelMelvoLio returns null for this entry.
            plantillaCredito.tabla = String.Empty;   //serie a buscar 
            plantillaCredito.codigo = COD_CREDITO_CAUCION;
            plantillaCredito.Columnas = crearplantillascolumnas;        //añadimos las columnas relacionadas con el Credito Caucion
            // plantillas must already exist here. If PlantillaRejilla runs after this method, its
            // own Insert(0) puts "Listado actual" ahead of this entry.
            plantillas.Insert(0, plantillaCredito);        //Insert(0... para que salga al principio en el listado


            // Three more variants follow at positions 1 to 3, keeping their order after the base
            // entry. Each tabla holds two '#'-separated parts, which ObtenerCeldasExcelMelvoLio
            // writes into cells.
            if (Modelo.Configuracion.ObtenerConfiguracion.MELVOLIO)
            {
                plantillaCredito = new plantilla();
                plantillaCredito.modelo = "Listado Crédito y Caución Serie B"; ;            //nombre plantilla / nivel recomendado serie
                plantillaCredito.tabla = "G0718463#POR";   //serie a buscar 
                plantillaCredito.codigo = COD_CREDITO_CAUCION;
                plantillaCredito.Columnas = crearplantillascolumnas;        //añadimos las columnas relacionadas con el Credito Caucion
                plantillas.Insert(1, plantillaCredito);

                plantillaCredito = new plantilla();
                plantillaCredito.modelo = "Listado Crédito y Caución Serie C"; ;            //nombre plantilla / nivel recomendado serie
                plantillaCredito.tabla = "G0121018#ESP";   //serie a buscar 
                plantillaCredito.codigo = COD_CREDITO_CAUCION;
                plantillaCredito.Columnas = crearplantillascolumnas;        //añadimos las columnas relacionadas con el Credito Caucion
                plantillas.Insert(2, plantillaCredito);

                plantillaCredito = new plantilla();
                plantillaCredito.modelo = "Listado Crédito y Caución Serie D"; ;            //nombre plantilla / nivel recomendado serie
                plantillaCredito.tabla = "G0718464#POR";   //serie a buscar 
                plantillaCredito.codigo = COD_CREDITO_CAUCION;
                plantillaCredito.Columnas = crearplantillascolumnas;        //añadimos las columnas relacionadas con el Credito Caucion
                plantillas.Insert(3, plantillaCredito);

            }

            // Export settings for the base workbook. Headers are inserted only when the
            // "cabeceras" setting equals 1, and the start row and column come straight from
            // configuration.
            excelExportacion = new ExcelExportacion();
            excelExportacion.RutaPlantillaBase = archivoplantilla;
            excelExportacion.InsertarCabeceras = ServicioComun.obtenerConfiguracion<int>(instancia, "dornetec", "cabeceras") == 1;
            excelExportacion.FilaInicial = ServicioComun.obtenerConfiguracion<int>(instancia, "dornetec", "filaini");
            excelExportacion.ColInicial = ServicioComun.obtenerConfiguracion<int>(instancia, "dornetec", "colini");
        }

        /// <summary>
        /// Adds "Listado actual" using the first column source that applies: module gestor columns,
        /// then the caller's visible names, then all visible columns of a normal Rejilla export.
        /// When none applies, no template is added.
        /// </summary>
        private void PlantillaRejilla()
        {
            plantilla plantilla = new plantilla();
            plantilla.modelo = "Listado actual";
            plantilla.tabla = this.tabla;
            plantilla.codigo = COD_PLANTILLA_ESPECIAL;

            if (columnasModulo != null && _EsModulo)
            {
                // The condition tests columnasModulo, but the names are read from columnasAll:
                // visible gestor columns, with CampoCompleto used for fields that start with
                // "dbo.".
                plantilla.Columnas = columnasAll.Where(x => x.esGestorColumna && x.Visible).Select(x => x.Campo.StartsWith("dbo.") ? x.CampoCompleto : x.Campo).ToList();
            }
            else if (columnasVisibles != null)
            {
                plantilla.Columnas = columnasVisibles;
            }
            else if (tipoExportacion == ExcelExport.TipoExportacion.Normal && !_EsModulo && ModPerso == ModulosPerso.Rejilla)
            {
                // Uses CampoCompleto for every visible column, so the names carry their table
                // qualifier.
                plantilla.Columnas = columnasAll.Where(x => x.Visible).Select(x => x.CampoCompleto).ToList();
            }
            else
                return;

            plantillas.Insert(0, plantilla);
        }
    }
}
