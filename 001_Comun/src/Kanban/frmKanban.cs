/*
 * The form reads task rows for a query through GestorContextoSinCache, filters and sorts them, and
 * hands them to a KanbanBoard control, then fills the footer indicators from the board's time
 * totals. The constructor runs a fixed sequence: extend the required fields, build the controls,
 * check the stored deviation item, fill the period combo, compute the end date, load the data and
 * apply the grouping. Regrouping, refreshing, changing the period or picking a deviation re-run
 * parts of that sequence. Pending board changes are written back row by row, after the user
 * confirms, on regroup, refresh and close.
 */
using DevExpress.XtraSpellChecker.Parser;
using Controles;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Entidades.consulta;

namespace Comun.Kanban
{
    public class frmKanban : Form
    {
        /// <summary>
        /// True only while the constructor runs; while it is set, GuardarDatos returns false
        /// without asking and EstablecerAgrupacion skips the reload.
        /// </summary>
        bool _inicializando;
        /// <summary>
        /// Raw table from the manager; its DefaultView carries the row filter that CargarDatos
        /// reads.
        /// </summary>
        DataTable _datos;
        /// <summary>
        /// Sorted copy that is handed to the board; GuardarDatos writes its rows back and
        /// CargarIndicadores counts them.
        /// </summary>
        DataTable _datosKanban;
        consulta _consultaActual;
        GestorContextoSinCache _gestorActual;
        int _idGrupo;
        string _filtro;
        /// <summary>
        /// The caller's list object itself, extended in place by CargarCamposObligatorios, so the
        /// caller sees the added fields too.
        /// </summary>
        List<string> _camposObligatorios;
        /// <summary>
        /// The order of these calls matters. CargarFechaPeriodo reads cmbPeriodo.SelectedValue, so
        /// it must follow CargarCombos. CargarDatos passes dtpHasta's date to the board, so it must
        /// follow CargarFechaPeriodo. CargarDatos sorts by the board's current CampoAgrupacion. The
        /// designer sets that to Usuario, which matches the menu item checked by default.
        /// </summary>
        public frmKanban(GestorContextoSinCache gestorActual, consulta consultaActual, ModulosControl modulo, int idGrupo, string filtro, List<string> camposObligatorios)
        {
            _inicializando = true;
            _consultaActual = consultaActual;
            _gestorActual = gestorActual;
            _idGrupo = idGrupo;
            _filtro = filtro;
            _camposObligatorios = camposObligatorios;
            CargarCamposObligatorios();

            InitializeComponent();

            Inicializar();
            CargarCombos();
            CargarFechaPeriodo();
            CargarDatos();
            EstablecerAgrupacion();
            _inicializando = false;
        }

        

        /// <summary>
        /// Periods in this list are left out of the combo; it starts empty, so every entry of
        /// ListaPeriodoOrdenada is offered.
        /// </summary>
        List<consulta.TipoPeriodo> _listaPeriodosPasado = new List<consulta.TipoPeriodo>();
        /// <summary>
        /// Keys 0 to 100 in steps of 10, the same values as the deviation menu items.
        /// </summary>
        public static Dictionary<int, string> Porcentajes = new Dictionary<int, string>
        {
            { 0, "0" },
            { 10, "10" },
            { 20, "20" },
            { 30, "30" },
            { 40, "40" },
            { 50, "50" },
            { 60, "60" },
            { 70, "70" },
            { 80, "80" },
            { 90, "90" },
            { 100, "100" }
        };

        private System.ComponentModel.IContainer components = null;

        void Inicializar()
        {
            // Checks the deviation item whose Text equals the stored value. If no item matches
            // (for example a stored 15), the empty catch leaves no item checked.
            try { mnuDesviacion.DropDownItems.Cast<ToolStripMenuItem>().FirstOrDefault(t => t.Text == AppContext.AppContext.DesviacionKanban.valor.Value.ToString()).Checked = true; } catch { }

            Controles.AuxContextMenuStrip.DesplegarMenuItemIzquierda(mnuConfiguracion.Items);
        }

        /// <summary>
        /// Worker count is the number of distinct icodusu values, and a DBNull counts as one. Free
        /// time is total minus occupied, floored at 0: for example, availability 28800 and pending
        /// 36000 gives 0, not a negative.
        /// </summary>
        void CargarIndicadores()
        {
            mnIndTareas.Valor = _datosKanban.Rows.Count.ToString();
            mnIndTareas.FuenteValor= new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            mnIndTrabajadores.Valor = _datosKanban.AsEnumerable().Select(r => r["icodusu"]).Distinct().Count().ToString();
            mnIndTrabajadores.FuenteValor = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);

            var tiempoOcupado = kanbanBoard.TiempoTotalPendiente.Values.Sum();
            // The availability sum is truncated to long before use, so 7.5 + 8.25 becomes 15.
            double tiempoTotalDisponible = (long)kanbanBoard.DisponibilidadUsuarios.Values.Sum();
            var tiempoDisponible = tiempoTotalDisponible - tiempoOcupado;
            tiempoDisponible = tiempoDisponible < 0 ? 0 : tiempoDisponible;

            mnIndTiempoTotal.Valor = Fechas.longToTime((long)tiempoTotalDisponible);
            mnIndTiempoTotal.FuenteValor = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);

            mnIndTiempoDisponible.Valor = Fechas.longToTime((long)tiempoDisponible);
            mnIndTiempoDisponible.FuenteValor = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);

            mnIndTiempoOcupado.Valor = Fechas.longToTime((long)tiempoOcupado);
            mnIndTiempoOcupado.FuenteValor = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);

            // Max over nullable dates ignores nulls; with no rows or only nulls it yields null and
            // the indicator shows an empty string.
            DateTime? fechaMaxima = _datosKanban.AsEnumerable().Max(r => r.Field<DateTime?>("fechaFinEstimadaKanban"));
            string Fecha = fechaMaxima.HasValue ? fechaMaxima.Value.ToShortDateString() : "";
            mnIndFechaFin.Valor = Fecha;
            mnIndFechaFin.FuenteValor = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
        }

        void CargarDatos()
        {
            ObtenerDatosKanban();
            // CopyToDataTable throws on an empty sequence, so when the filtered view has no rows
            // its empty table is passed on.
            if (_datos.DefaultView.Count > 0)
            {
                // In this grouping, rows with no user or user 0 share one fixed key instead of
                // their subusuario, so they sort together. Within each group, ordenprioridad
                // ascends and null counts as 0.
                if (kanbanBoard.CampoAgrupacion.FieldName == "tiempoDisponibleKanban")
                    _datosKanban = _datos.DefaultView.ToTable().AsEnumerable()
                        .OrderBy(r => r["icodusu"] != DBNull.Value && Convert.ToInt32(r["icodusu"]) != 0 ? r["subusuario"] : "AAAAAAAAA")
                        .ThenBy(r => r.Field<int?>("ordenprioridad") ?? 0)
                        .CopyToDataTable();
                else

                    _datosKanban = _datos.DefaultView.ToTable().AsEnumerable()
                        .OrderBy(r => r[kanbanBoard.CampoAgrupacion.FieldName])
                        .ThenBy(r => r.Field<int?>("ordenprioridad") ?? 0)
                        .CopyToDataTable();
            }
            else
                _datosKanban = _datos.DefaultView.ToTable();
            // The indicators are computed after Inicializar because they read the board's
            // TiempoTotalPendiente and DisponibilidadUsuarios.
            kanbanBoard.Inicializar(_datosKanban, dtpHasta.CampoFecha.DateTime.Date, AppContext.AppContext.DesviacionKanban.valor.Value);

            CargarIndicadores();
        }
        void CargarCamposObligatorios()
        {
            // Each of these seven fields is appended only if it is absent, so calling this again
            // adds no duplicates.
            List<string> camposObligatoriosKanban = new List<string> { "subusuario", "ordenprioridad", "tiempopendiente", "fechafinprev", "tipo", "clase", "fuente" }; 
          foreach (var campo in camposObligatoriosKanban)
            {
                if (!_camposObligatorios.Contains(campo)) _camposObligatorios.Add(campo);
            }
        }
        void ObtenerDatosKanban()
        {
            // A null mantenerFecha counts as false.
            bool setFecha = Convert.ToBoolean(_consultaActual.mantenerFecha == null ? false : _consultaActual.mantenerFecha);
            DateTime fechaDesde, fechaHasta;
            // A null period becomes enum value 0, and null desde/hasta dates fall back to today
            // before the range is computed.
            consulta.TipoPeriodo tipoPer = (consulta.TipoPeriodo)_consultaActual.periodo.GetValueOrDefault();
            GestorContextoSinCache.ObtenerFechasPeriodicidad(tipoPer,
                _consultaActual.desde.GetValueOrDefault(DateTime.Today),
                _consultaActual.hasta.GetValueOrDefault(DateTime.Today),
                out fechaDesde, out fechaHasta);
            _datos = _gestorActual.CargarDatos(_consultaActual, _idGrupo, AppContext.AppContext.Codusu, fechaDesde, fechaHasta, setFecha, _camposObligatorios);
            // Only the exact, case-sensitive text " OR mnsel = 1" is removed; the rest of the
            // caller's filter is applied unchanged.
            _datos.DefaultView.RowFilter = _filtro.Replace(" OR mnsel = 1", string.Empty);
        }

        private KanbanBoard kanbanBoard;
        MNPanel pnlKanban;
        MNPanel pnlFiltrosConfig;
        MNPanel pnlFiltros;
        public Panel pnlIndicadores;
        private ResumenPanelGestor resumenPanel;
        Panel pnlPersonalizados;
        private PictureBox pictureBox1;
        public MNCampo cmbPeriodo;
        Panel pnlCmbFechas;
        public MNCampo dtpHasta;
        MNPanel pnlFechas;
        MNPanel pnlContenido;
        MNPanel pnlBotones;
        MNSplitButton btnAceptar;
        Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private Controles.IxraLix.MNIndicador mnIndTareas;
        private Controles.IxraLix.MNIndicador mnIndFechaFin;
        private Controles.IxraLix.MNIndicador mnIndTiempoOcupado;
        private Controles.IxraLix.MNIndicador mnIndTiempoDisponible;
        private Controles.IxraLix.MNIndicador mnIndTiempoTotal;
        private Controles.IxraLix.MNIndicador mnIndTrabajadores;
        private Controles.IxraLix.MNPanel mnPanel1;
        private ContextMenuStrip mnuConfiguracion;
        private ToolStripMenuItem mnuAgruparPor;
        private ToolStripMenuItem mnuAgruparPorUsuario;
        private ToolStripMenuItem mnuAgruparPorEtapa;
        private ToolStripMenuItem mnuDesviacion;
        private ToolStripMenuItem mnuDesviacion20;
        private ToolStripMenuItem mnuDesviacion50;
        private ToolStripMenuItem mnuDesviacion80;
        private ToolStripMenuItem mnuDesviacion10;
        private ToolStripMenuItem mnuDesviacion0;
        private ToolStripMenuItem mnuDesviacion100;
        private ToolStripMenuItem mnuDesviacion90;
        private ToolStripMenuItem mnuDesviacion30;
        private ToolStripMenuItem mnuDesviacion40;
        private ToolStripMenuItem mnuDesviacion60;
        private ToolStripMenuItem mnuDesviacion70;
        private MNPanel pnlDescripcion;
        private Controles.LabelMN labelMN1;
        private MNPanel pnlOpciones;
        private PictureBox btnConfiguracion;
        private Controles.LabelMN labelMN2;
        private Panel pnlCmbFechaDesde;
        public MNCampo dtpDesde;
        private PictureBox btnRefrescar;
        private ToolStripMenuItem mnuConfigIniciales;
        private ToolStripMenuItem mnuHorarioTrabajadores;
        private ToolStripMenuItem mnuConfigAvanzadas;
        private ToolStripMenuItem mnuTiempoDisponible;
        private MNPanel pnlInferior;

        protected override void OnLoad(EventArgs e)
        {
            // When the app-wide BotoneraArriba setting is on, Aceptar and Cancelar are moved into
            // a top bar beside pnlOpciones.
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnBaja }, pnlOpciones, false, null, pnlBotones);
        }

        void cmbAgrupar_SelectedIndexChanged(object sender, EventArgs e)
        {
            EstablecerAgrupacion();
        }
        void EstablecerAgrupacion()
        {
            // The item's Text ("Usuario" or "Etapa") is parsed as a TipoAgrupacion name, so menu
            // texts must match enum member names.
            ToolStripMenuItem toolStrip = mnuAgruparPor.DropDownItems.Cast<ToolStripMenuItem>().First(t => t.Checked);
            if (toolStrip!=null)
            {
                // Pending changes are saved first because CargarDatos rebuilds _datosKanban from
                // the source and the board's edits would be replaced.
                GuardarDatos();
                kanbanBoard.Agrupacion = (KanbanBoard.TipoAgrupacion)Enum.Parse(typeof(KanbanBoard.TipoAgrupacion), toolStrip.Text);
                if (!_inicializando)
                    CargarDatos();
            }
        }
        void CargarCombos()
        {
            Dictionary<int, string> centros = new Dictionary<int, string>();
            // Each combo entry pairs the enum's integer value (the key) with its description (the
            // text shown).
            foreach (consulta.TipoPeriodo periodo in consulta.ListaPeriodoOrdenada.Except(_listaPeriodosPasado))
                centros.Add((int)periodo, periodo.ToDescription());
            cmbPeriodo.CampoCombo.DataSource = new BindingSource(centros, null);
            cmbPeriodo.CampoCombo.DisplayMember = "Value";
            cmbPeriodo.CampoCombo.ValueMember = "Key";
            // The index is set before the handler is attached, so the initial selection does not
            // run cmbPeriodo_SelectedIndexChanged.
            cmbPeriodo.CampoCombo.SelectedIndex = 0;
            cmbPeriodo.CampoCombo.SelectedIndexChanged += cmbPeriodo_SelectedIndexChanged;
            BloqueoCombo(cmbPeriodo);

            dtpHasta.CampoFecha.Properties.AutoHeight = false;
            dtpHasta.Size = new Size(100, 43);
            dtpHasta.Fuente = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));

            dtpDesde.CampoFecha.Properties.AutoHeight = false;
            dtpDesde.Size = new Size(100, 43);
            dtpDesde.Fuente = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
        }
        void BloqueoCombo(MNCampo mnCmb)
        {
            mnCmb.EstiloCombo = ComboBoxStyle.DropDownList;
            mnCmb.CampoCombo.SetAsDropDownListWithWhiteBackGround(8);
        }
        void cmbPeriodo_SelectedIndexChanged(object sender, EventArgs e)
        {
            CargarFechaPeriodo();
            // Only the board's end date and the indicators are updated; the rows are not reloaded
            // for a new period.
            kanbanBoard.FechaFin = dtpHasta.CampoFecha.DateTime;
            CargarIndicadores();
        }
        void CargarFechaPeriodo()
        {
            // dtpDesde is always locked to today. dtpHasta is editable only for Personalizado, and
            // in that case it keeps its previous value instead of a computed one.
            dtpDesde.Enabled = false;
            dtpDesde.CampoFecha.DateTime = DateTime.Today;
            bool isPersonalizado = (consulta.TipoPeriodo)cmbPeriodo.CampoCombo.SelectedValue == consulta.TipoPeriodo.Personalizado;
            dtpHasta.Enabled = isPersonalizado;
            if (!isPersonalizado)
            {
                DateTime fechaDesde;
                DateTime fechaHasta;
                // The end of the chosen period is computed from today; for example, the end of the
                // current period type.
                GestorContextoSinCache.ObtenerFechasPeriodicidad((consulta.TipoPeriodo)cmbPeriodo.CampoCombo.SelectedValue,
                    DateTime.Today, DateTime.Today, out fechaDesde, out fechaHasta);

                dtpHasta.CampoFecha.DateTime = fechaHasta;
            }
        }

        void btnAceptar_Click(object sender, EventArgs e)
        {
            // Closing raises OnClosed, which calls GuardarDatos. The Cancel button's DialogResult
            // also closes the form when it is shown as a dialog, so that path saves as well.
            Close();
        }
        protected override void OnClosed(EventArgs e)
        {
            GuardarDatos();
        }

        bool GuardarDatos()
        {
            // With no board changes, guardar is true and nothing is written. With changes, it is
            // true only on a Yes answer. Callers ignore the returned value.
            if (_inicializando) return false;
            bool guardar = !kanbanBoard.HayCambios ||
                Comun.Auxiliar.MessageBoxHelper.ShowQuestion("¿Deseas guardar los cambios realizados?") == DialogResult.Yes;
            if (kanbanBoard.HayCambios & guardar )
            {
                foreach (DataRow row in _datosKanban.Rows)
                {
                    // Rows with this oportunidad text are board placeholders and are not written
                    // back.
                    if (row.Field<string>("oportunidad") == "Arrastra una tarea...") continue;
                    // Every other row must have a non-null icodopor, because Field<int> cannot
                    // read a null value.
                    int icodopor = row.Field<int>("icodopor");
                    int? icodusu = row.Field<int?>("icodusu");
                    int? ordenP = row.Field<int?>("ordenprioridad");
                    string etapa = row.Field<string>("etapa");
                    Modelo.Factorias.Servicios.ServicioOportunidades.ActualizarUsuarioEtapaOrdenTarea(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodopor, icodusu, etapa, ordenP);
                }
            }
            return guardar;
        }

        private void mnuDesviacionX_Click(object sender, EventArgs e)
        {
            Controles.AuxContextMenuStrip.ManejarCheckedToolStrip(sender);
            ConfigValores configValores = AppContext.AppContext.DesviacionKanban;
            // The value comes from the item's Name minus the mnuDesviacion prefix:
            // "mnuDesviacion30" gives 30. The new value is stored back in the app context and then
            // applied to the board without reloading.
            configValores.valor = Convert.ToInt32(((ToolStripMenuItem)sender).Name.Replace(mnuDesviacion.Name, ""));
            AppContext.AppContext.DesviacionKanban = configValores;
            this.kanbanBoard.Desviacion = configValores.valor.Value;
            CargarIndicadores();
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // The configuration menu opens at the mouse position rather than at the button.
            mnuConfiguracion.Show(Cursor.Position);
        }


        private void mnuAgruparPor_Click(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).CheckedChanged -= mnuDesviacionX_Click;
            Controles.AuxContextMenuStrip.ManejarCheckedToolStrip(sender);
            this.EstablecerAgrupacion();
        }

        private void btnRefrescar_Click(object sender, EventArgs e)
        {
            // The save prompt comes before the reload because CargarDatos replaces the rows the
            // board was editing.
            GuardarDatos();
            CargarDatos();
        }

        private void mnuHorarioTrabajadores_Click(object sender, EventArgs e)
        {
            // Opens the query manager for the users module; the board is not reloaded afterwards.
            Auxiliar.EnviarDatos.AbrirGestorConsultas(AppContext.AppContext.instancia, AppContext.AppContext.operador, ModulosControl.USUARIOS);
        }

        private void mnuTiempoDisponible_Click(object sender, EventArgs e)
        {
            // Data is reloaded only when the dialog returns OK, so the new availability then shows
            // up on the board and in the totals.
            using (frmUsuarios frm = new frmUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa))
                if (frm.ShowDialog(this) == DialogResult.OK)
                    CargarDatos();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components, such as the configuration context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each deviation item's Name ends in its percentage, which mnuDesviacionX_Click parses.
        /// The Usuario grouping item starts checked, matching the board's Usuario grouping.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKanban));
            this.mnuConfiguracion = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConfigIniciales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorarioTrabajadores = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigAvanzadas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparPor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparPorUsuario = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgruparPorEtapa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion0 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion20 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion30 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion40 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion50 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion60 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion70 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion80 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion90 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDesviacion100 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTiempoDisponible = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlKanban = new Controles.IxraLix.MNPanel();
            this.mnPanel1 = new Controles.IxraLix.MNPanel();
            this.kanbanBoard = new Comun.Kanban.KanbanBoard();
            this.pnlInferior = new Controles.IxraLix.MNPanel();
            this.pnlIndicadores = new System.Windows.Forms.Panel();
            this.mnIndFechaFin = new Controles.IxraLix.MNIndicador();
            this.mnIndTiempoTotal = new Controles.IxraLix.MNIndicador();
            this.mnIndTiempoOcupado = new Controles.IxraLix.MNIndicador();
            this.mnIndTiempoDisponible = new Controles.IxraLix.MNIndicador();
            this.mnIndTrabajadores = new Controles.IxraLix.MNIndicador();
            this.mnIndTareas = new Controles.IxraLix.MNIndicador();
            this.resumenPanel = new ResumenPanelGestor();
            this.pnlFiltrosConfig = new Controles.IxraLix.MNPanel();
            this.pnlFiltros = new Controles.IxraLix.MNPanel();
            this.pnlFechas = new Controles.IxraLix.MNPanel();
            this.pnlCmbFechas = new System.Windows.Forms.Panel();
            this.dtpHasta = new Controles.MNCampo();
            this.pnlCmbFechaDesde = new System.Windows.Forms.Panel();
            this.dtpDesde = new Controles.MNCampo();
            this.pnlPersonalizados = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmbPeriodo = new Controles.MNCampo();
            this.pnlDescripcion = new Controles.IxraLix.MNPanel();
            this.pnlOpciones = new Controles.IxraLix.MNPanel();
            this.btnRefrescar = new System.Windows.Forms.PictureBox();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.labelMN2 = new Controles.LabelMN();
            this.labelMN1 = new Controles.LabelMN();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnAceptar = new Controles.IxraLix.MNSplitButton();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnuConfiguracion.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlKanban.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.pnlIndicadores.SuspendLayout();
            this.pnlFiltrosConfig.SuspendLayout();
            this.pnlFiltros.SuspendLayout();
            this.pnlFechas.SuspendLayout();
            this.pnlCmbFechas.SuspendLayout();
            this.pnlCmbFechaDesde.SuspendLayout();
            this.pnlPersonalizados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlDescripcion.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefrescar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigIniciales,
            this.mnuConfigAvanzadas});
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            this.mnuConfiguracion.Size = new System.Drawing.Size(221, 48);
            // 
            // mnuConfigIniciales
            // 
            this.mnuConfigIniciales.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHorarioTrabajadores});
            this.mnuConfigIniciales.Name = "mnuConfigIniciales";
            this.mnuConfigIniciales.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigIniciales.Text = "Configuraciones Iniciales";
            // 
            // mnuHorarioTrabajadores
            // 
            this.mnuHorarioTrabajadores.Name = "mnuHorarioTrabajadores";
            this.mnuHorarioTrabajadores.Size = new System.Drawing.Size(225, 22);
            this.mnuHorarioTrabajadores.Text = "Horario Laboral Trabajadores";
            this.mnuHorarioTrabajadores.Click += new System.EventHandler(this.mnuHorarioTrabajadores_Click);
            // 
            // mnuConfigAvanzadas
            // 
            this.mnuConfigAvanzadas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAgruparPor,
            this.mnuDesviacion,
            this.mnuTiempoDisponible});
            this.mnuConfigAvanzadas.Name = "mnuConfigAvanzadas";
            this.mnuConfigAvanzadas.Size = new System.Drawing.Size(220, 22);
            this.mnuConfigAvanzadas.Text = "Configuraciones Avanzadas";
            // 
            // mnuAgruparPor
            // 
            this.mnuAgruparPor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAgruparPorUsuario,
            this.mnuAgruparPorEtapa});
            this.mnuAgruparPor.Name = "mnuAgruparPor";
            this.mnuAgruparPor.Size = new System.Drawing.Size(194, 22);
            this.mnuAgruparPor.Text = "Agrupar Por";
            // 
            // mnuAgruparPorUsuario
            // 
            this.mnuAgruparPorUsuario.Checked = true;
            this.mnuAgruparPorUsuario.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAgruparPorUsuario.Name = "mnuAgruparPorUsuario";
            this.mnuAgruparPorUsuario.Size = new System.Drawing.Size(114, 22);
            this.mnuAgruparPorUsuario.Text = "Usuario";
            this.mnuAgruparPorUsuario.Click += new System.EventHandler(this.mnuAgruparPor_Click);
            // 
            // mnuAgruparPorEtapa
            // 
            this.mnuAgruparPorEtapa.Name = "mnuAgruparPorEtapa";
            this.mnuAgruparPorEtapa.Size = new System.Drawing.Size(114, 22);
            this.mnuAgruparPorEtapa.Text = "Etapa";
            this.mnuAgruparPorEtapa.Click += new System.EventHandler(this.mnuAgruparPor_Click);
            // 
            // mnuDesviacion
            // 
            this.mnuDesviacion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDesviacion0,
            this.mnuDesviacion10,
            this.mnuDesviacion20,
            this.mnuDesviacion30,
            this.mnuDesviacion40,
            this.mnuDesviacion50,
            this.mnuDesviacion60,
            this.mnuDesviacion70,
            this.mnuDesviacion80,
            this.mnuDesviacion90,
            this.mnuDesviacion100});
            this.mnuDesviacion.Name = "mnuDesviacion";
            this.mnuDesviacion.Size = new System.Drawing.Size(194, 22);
            this.mnuDesviacion.Text = "% Desviación";
            // 
            // mnuDesviacion0
            // 
            this.mnuDesviacion0.Name = "mnuDesviacion0";
            this.mnuDesviacion0.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion0.Text = "0";
            this.mnuDesviacion0.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion10
            // 
            this.mnuDesviacion10.Name = "mnuDesviacion10";
            this.mnuDesviacion10.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion10.Text = "10";
            this.mnuDesviacion10.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion20
            // 
            this.mnuDesviacion20.Name = "mnuDesviacion20";
            this.mnuDesviacion20.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion20.Text = "20";
            this.mnuDesviacion20.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion30
            // 
            this.mnuDesviacion30.Name = "mnuDesviacion30";
            this.mnuDesviacion30.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion30.Text = "30";
            this.mnuDesviacion30.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion40
            // 
            this.mnuDesviacion40.Name = "mnuDesviacion40";
            this.mnuDesviacion40.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion40.Text = "40";
            this.mnuDesviacion40.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion50
            // 
            this.mnuDesviacion50.Name = "mnuDesviacion50";
            this.mnuDesviacion50.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion50.Text = "50";
            this.mnuDesviacion50.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion60
            // 
            this.mnuDesviacion60.Name = "mnuDesviacion60";
            this.mnuDesviacion60.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion60.Text = "60";
            this.mnuDesviacion60.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion70
            // 
            this.mnuDesviacion70.Name = "mnuDesviacion70";
            this.mnuDesviacion70.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion70.Text = "70";
            this.mnuDesviacion70.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion80
            // 
            this.mnuDesviacion80.Name = "mnuDesviacion80";
            this.mnuDesviacion80.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion80.Text = "80";
            this.mnuDesviacion80.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion90
            // 
            this.mnuDesviacion90.Name = "mnuDesviacion90";
            this.mnuDesviacion90.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion90.Text = "90";
            this.mnuDesviacion90.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuDesviacion100
            // 
            this.mnuDesviacion100.Name = "mnuDesviacion100";
            this.mnuDesviacion100.Size = new System.Drawing.Size(92, 22);
            this.mnuDesviacion100.Text = "100";
            this.mnuDesviacion100.Click += new System.EventHandler(this.mnuDesviacionX_Click);
            // 
            // mnuTiempoDisponible
            // 
            this.mnuTiempoDisponible.Name = "mnuTiempoDisponible";
            this.mnuTiempoDisponible.Size = new System.Drawing.Size(194, 22);
            this.mnuTiempoDisponible.Text = "% Horario Laboral";
            this.mnuTiempoDisponible.Click += new System.EventHandler(this.mnuTiempoDisponible_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlContenido.BorderColor = System.Drawing.Color.Empty;
            this.pnlContenido.Controls.Add(this.pnlKanban);
            this.pnlContenido.Controls.Add(this.pnlInferior);
            this.pnlContenido.Controls.Add(this.pnlFiltrosConfig);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.pnlContenido.Size = new System.Drawing.Size(988, 674);
            this.pnlContenido.TabIndex = 106;
            // 
            // pnlKanban
            // 
            this.pnlKanban.BackColor = System.Drawing.Color.White;
            this.pnlKanban.BorderColor = System.Drawing.Color.Empty;
            this.pnlKanban.Controls.Add(this.mnPanel1);
            this.pnlKanban.Controls.Add(this.kanbanBoard);
            this.pnlKanban.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKanban.Location = new System.Drawing.Point(1, 82);
            this.pnlKanban.Name = "pnlKanban";
            this.pnlKanban.Size = new System.Drawing.Size(986, 558);
            this.pnlKanban.TabIndex = 1;
            // 
            // mnPanel1
            // 
            this.mnPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.mnPanel1.BorderColor = System.Drawing.Color.Empty;
            this.mnPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnPanel1.Location = new System.Drawing.Point(0, 0);
            this.mnPanel1.MaximumSize = new System.Drawing.Size(0, 2);
            this.mnPanel1.MinimumSize = new System.Drawing.Size(0, 2);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new System.Drawing.Size(986, 2);
            this.mnPanel1.TabIndex = 1;
            // 
            // kanbanBoard
            // 
            this.kanbanBoard.Agrupacion = Comun.Kanban.KanbanBoard.TipoAgrupacion.Usuario;
            this.kanbanBoard.BackColor = System.Drawing.Color.White;
            this.kanbanBoard.Desviacion = 0;
            this.kanbanBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kanbanBoard.FechaFin = new System.DateTime(((long)(0)));
            this.kanbanBoard.HayCambios = false;
            this.kanbanBoard.Location = new System.Drawing.Point(0, 0);
            this.kanbanBoard.Name = "kanbanBoard";
            this.kanbanBoard.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.kanbanBoard.Size = new System.Drawing.Size(986, 558);
            this.kanbanBoard.TabIndex = 0;
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.pnlIndicadores);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(1, 640);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.pnlInferior.Size = new System.Drawing.Size(986, 33);
            this.pnlInferior.TabIndex = 7;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.BackColor = System.Drawing.Color.White;
            this.pnlIndicadores.Controls.Add(this.mnIndFechaFin);
            this.pnlIndicadores.Controls.Add(this.mnIndTiempoTotal);
            this.pnlIndicadores.Controls.Add(this.mnIndTiempoOcupado);
            this.pnlIndicadores.Controls.Add(this.mnIndTiempoDisponible);
            this.pnlIndicadores.Controls.Add(this.mnIndTrabajadores);
            this.pnlIndicadores.Controls.Add(this.mnIndTareas);
            this.pnlIndicadores.Controls.Add(this.resumenPanel);
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 1);
            this.pnlIndicadores.MinimumSize = new System.Drawing.Size(0, 30);
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlIndicadores.Size = new System.Drawing.Size(986, 32);
            this.pnlIndicadores.TabIndex = 105;
            // 
            // mnIndFechaFin
            // 
            this.mnIndFechaFin.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.SinColorear;
            this.mnIndFechaFin.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnIndFechaFin.Etiqueta = "Fecha Fin Prevista";
            this.mnIndFechaFin.Location = new System.Drawing.Point(894, 8);
            this.mnIndFechaFin.Name = "mnIndFechaFin";
            this.mnIndFechaFin.NombresInline = true;
            this.mnIndFechaFin.OrientacionHorizontal = true;
            this.mnIndFechaFin.SignoCalculo = Controles.IxraLix.MNIndicador.Signo.Mas;
            this.mnIndFechaFin.Size = new System.Drawing.Size(196, 24);
            this.mnIndFechaFin.TabIndex = 6;
            this.mnIndFechaFin.ToolTip = null;
            this.mnIndFechaFin.unidades = Modelo.Configuracion.Visualizacion.Unidades.Numero;
            this.mnIndFechaFin.Valor = "Valor";
            // 
            // mnIndTiempoTotal
            // 
            this.mnIndTiempoTotal.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.SinColorear;
            this.mnIndTiempoTotal.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnIndTiempoTotal.Etiqueta = "Tiempo Total";
            this.mnIndTiempoTotal.Location = new System.Drawing.Point(726, 8);
            this.mnIndTiempoTotal.Name = "mnIndTiempoTotal";
            this.mnIndTiempoTotal.NombresInline = true;
            this.mnIndTiempoTotal.OrientacionHorizontal = true;
            this.mnIndTiempoTotal.SignoCalculo = Controles.IxraLix.MNIndicador.Signo.Mas;
            this.mnIndTiempoTotal.Size = new System.Drawing.Size(168, 24);
            this.mnIndTiempoTotal.TabIndex = 3;
            this.mnIndTiempoTotal.ToolTip = null;
            this.mnIndTiempoTotal.unidades = Modelo.Configuracion.Visualizacion.Unidades.Numero;
            this.mnIndTiempoTotal.Valor = "Valor";
            // 
            // mnIndTiempoOcupado
            // 
            this.mnIndTiempoOcupado.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.SinColorear;
            this.mnIndTiempoOcupado.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnIndTiempoOcupado.Etiqueta = "Tiempo Ocupado";
            this.mnIndTiempoOcupado.Location = new System.Drawing.Point(535, 8);
            this.mnIndTiempoOcupado.Name = "mnIndTiempoOcupado";
            this.mnIndTiempoOcupado.NombresInline = true;
            this.mnIndTiempoOcupado.OrientacionHorizontal = true;
            this.mnIndTiempoOcupado.SignoCalculo = Controles.IxraLix.MNIndicador.Signo.Mas;
            this.mnIndTiempoOcupado.Size = new System.Drawing.Size(191, 24);
            this.mnIndTiempoOcupado.TabIndex = 5;
            this.mnIndTiempoOcupado.ToolTip = null;
            this.mnIndTiempoOcupado.unidades = Modelo.Configuracion.Visualizacion.Unidades.Numero;
            this.mnIndTiempoOcupado.Valor = "Valor";
            // 
            // mnIndTiempoDisponible
            // 
            this.mnIndTiempoDisponible.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.SinColorear;
            this.mnIndTiempoDisponible.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnIndTiempoDisponible.Etiqueta = "Tiempo Disponible";
            this.mnIndTiempoDisponible.Location = new System.Drawing.Point(335, 8);
            this.mnIndTiempoDisponible.Name = "mnIndTiempoDisponible";
            this.mnIndTiempoDisponible.NombresInline = true;
            this.mnIndTiempoDisponible.OrientacionHorizontal = true;
            this.mnIndTiempoDisponible.SignoCalculo = Controles.IxraLix.MNIndicador.Signo.Mas;
            this.mnIndTiempoDisponible.Size = new System.Drawing.Size(200, 24);
            this.mnIndTiempoDisponible.TabIndex = 4;
            this.mnIndTiempoDisponible.ToolTip = null;
            this.mnIndTiempoDisponible.unidades = Modelo.Configuracion.Visualizacion.Unidades.Numero;
            this.mnIndTiempoDisponible.Valor = "Valor";
            // 
            // mnIndTrabajadores
            // 
            this.mnIndTrabajadores.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.SinColorear;
            this.mnIndTrabajadores.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnIndTrabajadores.Etiqueta = "Nº Trabajadores";
            this.mnIndTrabajadores.Location = new System.Drawing.Point(150, 8);
            this.mnIndTrabajadores.Name = "mnIndTrabajadores";
            this.mnIndTrabajadores.NombresInline = true;
            this.mnIndTrabajadores.OrientacionHorizontal = true;
            this.mnIndTrabajadores.SignoCalculo = Controles.IxraLix.MNIndicador.Signo.Mas;
            this.mnIndTrabajadores.Size = new System.Drawing.Size(185, 24);
            this.mnIndTrabajadores.TabIndex = 2;
            this.mnIndTrabajadores.ToolTip = null;
            this.mnIndTrabajadores.unidades = Modelo.Configuracion.Visualizacion.Unidades.Numero;
            this.mnIndTrabajadores.Valor = "Valor";
            // 
            // mnIndTareas
            // 
            this.mnIndTareas.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.SinColorear;
            this.mnIndTareas.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnIndTareas.Etiqueta = "Nº Tareas";
            this.mnIndTareas.Location = new System.Drawing.Point(0, 8);
            this.mnIndTareas.Name = "mnIndTareas";
            this.mnIndTareas.NombresInline = true;
            this.mnIndTareas.OrientacionHorizontal = true;
            this.mnIndTareas.SignoCalculo = Controles.IxraLix.MNIndicador.Signo.Mas;
            this.mnIndTareas.Size = new System.Drawing.Size(150, 24);
            this.mnIndTareas.TabIndex = 1;
            this.mnIndTareas.ToolTip = null;
            this.mnIndTareas.unidades = Modelo.Configuracion.Visualizacion.Unidades.Numero;
            this.mnIndTareas.Valor = "Valor";
            // 
            // resumenPanel
            // 
            this.resumenPanel.AutoSize = true;
            this.resumenPanel.BackColor = System.Drawing.Color.Transparent;
            this.resumenPanel.Location = new System.Drawing.Point(1, 9);
            this.resumenPanel.MaximumSize = new System.Drawing.Size(0, 33);
            this.resumenPanel.Name = "resumenPanel";
            this.resumenPanel.Size = new System.Drawing.Size(0, 27);
            this.resumenPanel.TabIndex = 0;
            this.resumenPanel.TabStop = false;
            this.resumenPanel.ToolTip = null;
            // 
            // pnlFiltrosConfig
            // 
            this.pnlFiltrosConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlFiltrosConfig.BorderColor = System.Drawing.Color.Empty;
            this.pnlFiltrosConfig.Controls.Add(this.pnlFiltros);
            this.pnlFiltrosConfig.Controls.Add(this.pnlDescripcion);
            this.pnlFiltrosConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltrosConfig.Location = new System.Drawing.Point(1, 0);
            this.pnlFiltrosConfig.Name = "pnlFiltrosConfig";
            this.pnlFiltrosConfig.Size = new System.Drawing.Size(986, 82);
            this.pnlFiltrosConfig.TabIndex = 1;
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.BackColor = System.Drawing.Color.White;
            this.pnlFiltros.BorderColor = System.Drawing.Color.Empty;
            this.pnlFiltros.Controls.Add(this.pnlFechas);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltros.Location = new System.Drawing.Point(0, 40);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Size = new System.Drawing.Size(986, 42);
            this.pnlFiltros.TabIndex = 4;
            // 
            // pnlFechas
            // 
            this.pnlFechas.BorderColor = System.Drawing.Color.Empty;
            this.pnlFechas.Controls.Add(this.pnlCmbFechas);
            this.pnlFechas.Controls.Add(this.pnlCmbFechaDesde);
            this.pnlFechas.Controls.Add(this.pnlPersonalizados);
            this.pnlFechas.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFechas.Location = new System.Drawing.Point(0, 0);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFechas.Size = new System.Drawing.Size(382, 42);
            this.pnlFechas.TabIndex = 18;
            // 
            // pnlCmbFechas
            // 
            this.pnlCmbFechas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCmbFechas.Controls.Add(this.dtpHasta);
            this.pnlCmbFechas.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCmbFechas.Location = new System.Drawing.Point(274, 0);
            this.pnlCmbFechas.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.pnlCmbFechas.Name = "pnlCmbFechas";
            this.pnlCmbFechas.Size = new System.Drawing.Size(105, 42);
            this.pnlCmbFechas.TabIndex = 4;
            // 
            // dtpHasta
            // 
            this.dtpHasta.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dtpHasta.AutoHideBorder = false;
            this.dtpHasta.BackColor = System.Drawing.SystemColors.Window;
            this.dtpHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtpHasta.ColumnasQueOcupa = 0;
            this.dtpHasta.Etiqueta = "";
            this.dtpHasta.FilasQueOcupa = 0;
            this.dtpHasta.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dtpHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpHasta.Location = new System.Drawing.Point(2, -8);
            this.dtpHasta.MaxLength = 0;
            this.dtpHasta.MinimumSize = new System.Drawing.Size(0, 20);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(100, 43);
            this.dtpHasta.SoloLectura = false;
            this.dtpHasta.TabIndex = 0;
            this.dtpHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtpHasta.Valor = null;
            // 
            // pnlCmbFechaDesde
            // 
            this.pnlCmbFechaDesde.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCmbFechaDesde.Controls.Add(this.dtpDesde);
            this.pnlCmbFechaDesde.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCmbFechaDesde.Location = new System.Drawing.Point(169, 0);
            this.pnlCmbFechaDesde.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.pnlCmbFechaDesde.Name = "pnlCmbFechaDesde";
            this.pnlCmbFechaDesde.Size = new System.Drawing.Size(105, 42);
            this.pnlCmbFechaDesde.TabIndex = 5;
            // 
            // dtpDesde
            // 
            this.dtpDesde.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dtpDesde.AutoHideBorder = false;
            this.dtpDesde.BackColor = System.Drawing.SystemColors.Window;
            this.dtpDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtpDesde.ColumnasQueOcupa = 0;
            this.dtpDesde.Etiqueta = "";
            this.dtpDesde.FilasQueOcupa = 0;
            this.dtpDesde.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dtpDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDesde.Location = new System.Drawing.Point(2, -8);
            this.dtpDesde.MaxLength = 0;
            this.dtpDesde.MinimumSize = new System.Drawing.Size(0, 20);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(100, 43);
            this.dtpDesde.SoloLectura = false;
            this.dtpDesde.TabIndex = 0;
            this.dtpDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtpDesde.Valor = null;
            // 
            // pnlPersonalizados
            // 
            this.pnlPersonalizados.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPersonalizados.Controls.Add(this.pictureBox1);
            this.pnlPersonalizados.Controls.Add(this.cmbPeriodo);
            this.pnlPersonalizados.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPersonalizados.Location = new System.Drawing.Point(10, 0);
            this.pnlPersonalizados.Name = "pnlPersonalizados";
            this.pnlPersonalizados.Size = new System.Drawing.Size(159, 42);
            this.pnlPersonalizados.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 14);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // cmbPeriodo
            // 
            this.cmbPeriodo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPeriodo.AutoHideBorder = false;
            this.cmbPeriodo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPeriodo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbPeriodo.ColumnasQueOcupa = 0;
            this.cmbPeriodo.Etiqueta = "";
            this.cmbPeriodo.FilasQueOcupa = 0;
            this.cmbPeriodo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmbPeriodo.Fuente = new System.Drawing.Font("Tahoma", 8.25F);
            this.cmbPeriodo.Location = new System.Drawing.Point(20, -9);
            this.cmbPeriodo.MaxLength = 0;
            this.cmbPeriodo.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbPeriodo.Name = "cmbPeriodo";
            this.cmbPeriodo.Size = new System.Drawing.Size(129, 43);
            this.cmbPeriodo.SoloLectura = false;
            this.cmbPeriodo.TabIndex = 2;
            this.cmbPeriodo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbPeriodo.Valor = "";
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.BackColor = System.Drawing.Color.White;
            this.pnlDescripcion.BorderColor = System.Drawing.Color.White;
            this.pnlDescripcion.Controls.Add(this.pnlOpciones);
            this.pnlDescripcion.Controls.Add(this.labelMN2);
            this.pnlDescripcion.Controls.Add(this.labelMN1);
            this.pnlDescripcion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDescripcion.Location = new System.Drawing.Point(0, 0);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.OcultarBorde = true;
            this.pnlDescripcion.Padding = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.pnlDescripcion.Size = new System.Drawing.Size(986, 40);
            this.pnlDescripcion.TabIndex = 5;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.BorderColor = System.Drawing.Color.Empty;
            this.pnlOpciones.Controls.Add(this.btnRefrescar);
            this.pnlOpciones.Controls.Add(this.btnConfiguracion);
            this.pnlOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOpciones.Location = new System.Drawing.Point(931, 5);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.OcultarBorde = true;
            this.pnlOpciones.Size = new System.Drawing.Size(55, 35);
            this.pnlOpciones.TabIndex = 21;
            // 
            // btnRefrescar
            // 
            this.btnRefrescar.Image = global::Comun.Properties.Resources.refrescar;
            this.btnRefrescar.Location = new System.Drawing.Point(0, 8);
            this.btnRefrescar.Name = "btnRefrescar";
            this.btnRefrescar.Size = new System.Drawing.Size(25, 25);
            this.btnRefrescar.TabIndex = 1;
            this.btnRefrescar.TabStop = false;
            this.btnRefrescar.Click += new System.EventHandler(this.btnRefrescar_Click);
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(24, 8);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 25);
            this.btnConfiguracion.TabIndex = 0;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(13, 26);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(451, 13);
            this.labelMN2.TabIndex = 1;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "Los tiempos totales se calculan para el periodo seleccionado y el horario laboral" +
    " del trabajador.";
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(10, 5);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(227, 20);
            this.labelMN1.TabIndex = 0;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Disponibilidad de Recursos";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnBaja);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 674);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(988, 45);
            this.pnlBotones.TabIndex = 107;
            // 
            // btnAceptar
            // 
            this.btnAceptar.AllButtonAsSplitRegion = false;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Image = null;
            this.btnAceptar.Location = new System.Drawing.Point(401, 2);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBaja.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(497, 2);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 3;
            this.btnBaja.Text = "&Cancelar";
            this.btnBaja.UseVisualStyleBackColor = false;
            // 
            // frmKanban
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmKanban";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "   Planificación (Kanban)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.mnuConfiguracion.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlKanban.ResumeLayout(false);
            this.pnlInferior.ResumeLayout(false);
            this.pnlIndicadores.ResumeLayout(false);
            this.pnlIndicadores.PerformLayout();
            this.pnlFiltrosConfig.ResumeLayout(false);
            this.pnlFiltros.ResumeLayout(false);
            this.pnlFechas.ResumeLayout(false);
            this.pnlCmbFechas.ResumeLayout(false);
            this.pnlCmbFechaDesde.ResumeLayout(false);
            this.pnlPersonalizados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlDescripcion.PerformLayout();
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefrescar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
