/*
 * Shows a table of pending tasks as a DevExpress TileView kanban board, grouped either per user or
 * per stage, and estimates when each task will end from the users' dated shifts or weekly work
 * hours. Inicializar stores the DataTable, end date and deviation percent, resets the caches, runs
 * CalcularFechasFinEstimadas inside a progress dialog and only then binds the grid. Lazily filled
 * dictionaries (shifts, weekly hours, per-day remaining time, per-worker availability) are built
 * on first access for the users found in the data, through ObtenerTurnos and
 * ObtenerTiempoDisponible. Group header text is computed in CustomColumnDisplayText and copied
 * into labels on a panel above the grid that follows its horizontal scrollbar. Dropping a tile
 * moves it to another group, sets its priority and keeps a placeholder row in any group left
 * empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Tile;
using Modelo.Conversores;
using Modelo.Entidades;

namespace Comun.Kanban
{
    using static Modelo.Factorias.Servicios;
    public partial class KanbanBoard : UserControl
    {
        /// <summary>
        /// Group key given to rows without a user (icodusu 0); ItemDrop maps it back to the name
        /// "DESPACHO" and user 0. Other rows use the form "availability#subusuario".
        /// </summary>
        public const string TIEMPO_DISPONIBLE_KANBAN_DESPACHO = "0#0";
        /// <summary>
        /// Value of the oportunidad column that marks a placeholder row keeping an empty group
        /// visible; such rows cannot be dragged, are drawn grey and are left out of the task count
        /// shown in headers.
        /// </summary>
        public const string SIN_TAREAS = "Arrastra una tarea...";
        private const int PRIORIDAD_POR_DEFECTO = 0;

        /// <summary>
        /// Bound table; the code reads icodusu, oportunidad, etapa, tiempopendiente (seconds),
        /// backcolor, ordenprioridad, tipo, clase, fuente and subusuario, and
        /// CalcularFechasFinEstimadas adds fechaFinEstimadaKanban and tiempoDisponibleKanban.
        /// </summary>
        private DataTable _datos;
        private DateTime _fechaFin;
        /// <summary>
        /// Percentage added to every pending time through the factor 1 + d/100, so with 20 a task
        /// of 3600 s counts as 4320 s.
        /// </summary>
        public int _desviacion;
        private DevExpress.XtraEditors.HScrollBar hScrollBar;
        private Dictionary<int, List<Turno>> _turnos;
        /// <summary>
        /// Dated shifts keyed by icodcli, filled by ObtenerTurnos only when bverhorariolab is off;
        /// while the field is null the getter loads shifts for every distinct user in _datos, a
        /// null user counting as 0.
        /// </summary>
        private Dictionary<int, List<Turno>> Turnos
        {
            get
            {
                if (_turnos == null)
                {
                    var usuariosConTareas = _datos.AsEnumerable().Select(r => r.Field<int?>("icodusu") ?? 0).Distinct();

                    foreach (int icodusu in usuariosConTareas)
                        ObtenerTurnos(icodusu);
                }

                return _turnos;
            }
        }
        private Dictionary<int, List<TimeEmployed>> _horarios = null;
        /// <summary>
        /// Weekly hours keyed by icodcli and ordered by idia, filled by ObtenerTurnos only when
        /// bverhorariolab is on; loaded on first access the same way as Turnos.
        /// </summary>
        private Dictionary<int, List<TimeEmployed>> Horarios
        {
            get
            {
                if (_horarios == null)
                {
                    var usuariosConTareas = _datos.AsEnumerable().Select(r => r.Field<int?>("icodusu") ?? 0).Distinct();

                    foreach (int icodusu in usuariosConTareas)
                        ObtenerTurnos(icodusu);
                }

                return _horarios;
            }
        }
        /// <summary>
        /// Per-user (icodsubusu) day slots whose TiempoRestante is consumed by
        /// ObtenerFechaFinEstimada, so tasks processed earlier take the earlier days. Inicializar
        /// replaces it, and the getter reloads it whenever it is empty.
        /// </summary>
        private Dictionary<int, List<TiempoDisponible>> _tiempoDisponibleDias = new Dictionary<int, List<TiempoDisponible>>();
        private Dictionary<int, List<TiempoDisponible>> TiempoDisponibleDias
        {
            get
            {
                if (_tiempoDisponibleDias.Count == 0)
                {
                    var usuariosConTareas = _datos.AsEnumerable().Select(r => r.Field<int?>("icodusu") ?? 0).Distinct();

                    foreach (int icodusu in usuariosConTareas)
                        ObtenerTurnos(icodusu);
                }

                return _tiempoDisponibleDias;
            }
        }
        private Dictionary<int, double> _disponibilidadUsuarios = new Dictionary<int, double>();
        /// <summary>
        /// Available seconds for the period keyed by icodcli; when empty the getter runs
        /// ObtenerOcupacion for each user, which fills it through ObtenerTiempoDisponible.
        /// </summary>
        public Dictionary<int, double> DisponibilidadUsuarios
        {
            get
            {
                if (_disponibilidadUsuarios.Count == 0)
                {
                    var usuariosConTareas = _datos.AsEnumerable().Select(r => r.Field<int?>("icodusu") ?? 0).Distinct();

                    foreach (int icodusu in usuariosConTareas)
                        ObtenerOcupacion(icodusu);
                }

                return _disponibilidadUsuarios;
            }
        }
        private List<subusu> _usuarios = null;
        /// <summary>
        /// Loaded once and reused until Inicializar sets the field back to null.
        /// </summary>
        private List<subusu> Usuarios
        {
            get
            {
                if (_usuarios == null)
                    _usuarios = ServicioUsuarios.obtenerListaUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);

                return _usuarios;
            }
        }
        public enum TipoAgrupacion
        {
            Usuario,
            Etapa
        }

        /// <summary>
        /// Compared with _agrupacion in CustomColumnDisplayText to detect a grouping change and
        /// rebuild the header labels.
        /// </summary>
        private TipoAgrupacion _agrupacionPrevia = TipoAgrupacion.Usuario;
        private TipoAgrupacion _agrupacion = TipoAgrupacion.Usuario;
        /// <summary>
        /// Setting this records the previous grouping and swaps the view's group column at once.
        /// </summary>
        public TipoAgrupacion Agrupacion
        {
            get { return _agrupacion; }
            set
            {
                _agrupacionPrevia = _agrupacion;
                _agrupacion = value;
                CambiarAgrupacion();
            }
        }

        /// <summary>
        /// A different date reruns Inicializar on the current data, recomputing every estimate
        /// behind the progress dialog.
        /// </summary>
        public DateTime FechaFin
        {
            get { return _fechaFin; }
            set
            {
                if (_fechaFin != value)
                    Inicializar(_datos, value, _desviacion);
            }
        }

        /// <summary>
        /// Like FechaFin, a different value reruns the whole Inicializar.
        /// </summary>
        [Browsable(false)]
        public int Desviacion
        {
            get { return _desviacion; }
            set
            {
                if (_desviacion != value)
                    Inicializar(_datos, _fechaFin, value);
            }
        }

        /// <summary>
        /// Set by a drop and cleared by Inicializar, so a caller can tell whether the board was
        /// edited since loading.
        /// </summary>
        public bool HayCambios { get; set; }

        /// <summary>
        /// Usuario groups by the tiempoDisponibleKanban string rather than icodusu, so header order
        /// follows the view's ascending sort on that column; Etapa groups by etapa. colUsuario is
        /// returned only for a value outside the enum.
        /// </summary>
        public TileViewColumn CampoAgrupacion
        {
            get
            {
                TileViewColumn grupo = colUsuario;
                switch (Agrupacion)
                {
                    case TipoAgrupacion.Usuario:
                        grupo = colTiempoDisponible;
                        break;
                    case TipoAgrupacion.Etapa:
                        grupo = colEtapa;
                        break;
                }

                return grupo;
            }
        }
        /// <summary>
        /// Pending seconds per user with the deviation applied; ObtenerOcupacion also writes into
        /// it.
        /// </summary>
        private Dictionary<int, double> _tiempoTotalPendiente = new Dictionary<int, double>();

        public Dictionary<int, double> TiempoTotalPendiente
        {
            get
            {
                if (_tiempoTotalPendiente.Count == 0)
                {
                    var usuariosConTareas = _datos.AsEnumerable().Select(r => r.Field<int?>("icodusu") ?? 0).Distinct();
                    double duracionTarea;

                    foreach (int icodusu in usuariosConTareas)
                    {
                        // With a null stage, ObtenerTiempoPendiente filters by user only in
                        // Usuario grouping; in Etapa grouping it counts rows whose etapa is null.
                        duracionTarea = ObtenerTiempoPendiente(icodusu, null); //TotalSegundos
                        duracionTarea *= 1 + ((double)Desviacion / 100);

                        _tiempoTotalPendiente[icodusu] = duracionTarea;
                    }
                }

                return _tiempoTotalPendiente;
            }
        }

        public KanbanBoard()
        {
            InitializeComponent();

            // The grid's own horizontal scrollbar is looked up among its child controls so the
            // header panel can follow it.
            hScrollBar = gridKanban.Controls.OfType<DevExpress.XtraEditors.HScrollBar>().FirstOrDefault();
            hScrollBar.ValueChanged += HScrollBar_ValueChanged;
        }

        private void CambiarAgrupacion()
        {
            kanbanView.CustomColumnDisplayText -= kanbanView_CustomColumnDisplayText;
            // Regroups the view; the display-text handler is detached during the swap and
            // reattached after it.
            kanbanView.ColumnSet.GroupColumn = CampoAgrupacion;
            kanbanView.CustomColumnDisplayText += kanbanView_CustomColumnDisplayText;
        }

        private Dictionary<object, LabelMN> _cabeceras = new Dictionary<object, LabelMN>();

        private void HScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Moves the header panel left by the scroll offset, e.g. a value of 300 puts it at x =
            // -300, keeping labels over their columns.
            pnlGrupos.Location = new Point(hScrollBar.Value * -1, pnlGrupos.Location.Y);
        }

        /// <summary>
        /// Clears header labels and caches before computing so availability from the previous data
        /// or dates is not reused; the grid is unbound while the table is being changed and rebound
        /// once the dialog closes.
        /// </summary>
        public void Inicializar(DataTable datos, DateTime fechaFin, int desviacion)
        {
            HayCambios = false;
            pnlGrupos.Controls.Clear();
            _cabeceras = new Dictionary<object, LabelMN>();

            _datos = datos;
            _fechaFin = fechaFin;
            _desviacion = desviacion;

            _disponibilidadUsuarios = new Dictionary<int, double>();
            _tiempoDisponibleDias = new Dictionary<int, List<TiempoDisponible>>();

            _usuarios = null;

            gridKanban.DataSource = null;

            ProgressForm pForm = new ProgressForm();
            pForm.Text = "Calculando Fechas...";
            pForm.StartPosition = FormStartPosition.CenterParent;
            pForm.DoWork += delegate (ProgressForm o, DoWorkEventArgs args)
            {
                CalcularFechasFinEstimadas();
            };
            pForm.ShowDialog(this);

            gridKanban.DataSource = _datos;
        }

        /// <summary>
        /// Adds the two computed columns if missing, then for every row sets its estimated end date
        /// and its group key.
        /// </summary>
        private void CalcularFechasFinEstimadas()
        {
            if (!_datos.Columns.Contains("fechaFinEstimadaKanban"))
                _datos.Columns.Add("fechaFinEstimadaKanban", typeof(DateTime));

            if (!_datos.Columns.Contains("tiempoDisponibleKanban"))
                _datos.Columns.Add("tiempoDisponibleKanban", typeof(string));

            // In user mode rows are grouped by icodusu, so each user's tasks draw from that user's
            // day slots one after another.
            string campoAgrupacion = Agrupacion == TipoAgrupacion.Usuario ? "icodusu" : this.CampoAgrupacion.FieldName;
            var listaTareasAgrupadas = _datos.AsEnumerable().GroupBy(r => r[campoAgrupacion]);
            foreach (var ta in listaTareasAgrupadas)
                foreach (var b in ta)
                {
                    int icodusu = b.Field<int?>("icodusu") ?? 0;
                    // Each call uses up the user's remaining time, so a row's date depends on the
                    // rows before it: with 8 h per day, tasks of 6 h then 4 h end today and the
                    // next slot day.
                    DateTime? fechaFinPrev = ObtenerFechaFinEstimada(icodusu, Convert.ToInt64(b["tiempopendiente"]));
                    b["fechaFinEstimadaKanban"] = DBNull.Value;
                    if (fechaFinPrev != null) b["fechaFinEstimadaKanban"] = fechaFinPrev;

                    int? icodcli = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodusu);
                    if (icodcli != null)
                    {
                        //Es necesario recalcular cuando se cambia el usuario de una tarea
                        ObtenerTiempoDisponible(icodcli.Value, icodusu);
                        // Key "availability seconds#subusuario", e.g. "144000#user1"; ItemDrop
                        // splits it on '#' to recover the user name.
                        b["tiempoDisponibleKanban"] = $"{DisponibilidadUsuarios[icodcli.Value]}#{b["subusuario"]}";
                    }
                    // Rows without a user always get the despacho key, even if a worker code was
                    // found above.
                    if (icodusu == 0)
                        b["tiempoDisponibleKanban"] = TIEMPO_DISPONIBLE_KANBAN_DESPACHO;
                }
        }

        /// <summary>
        /// Element indexes follow the designer's TileTemplate order: 0 colour bar, 1 task with
        /// priority, 2 type/class/source, 3 stage, 4 pending time, 5 end date.
        /// </summary>
        private void kanbanView_ItemCustomize(object sender, TileViewItemCustomizeEventArgs e)
        {
            DataRow row = kanbanView.GetDataRow(e.RowHandle);
            if (row != null)
            {
                if (row["oportunidad"].ToString() == SIN_TAREAS)
                {
                    e.Item.AppearanceItem.Normal.BackColor = Color.FromArgb(225, 225, 225);
                    e.Item.AppearanceItem.Normal.ForeColor = Color.FromArgb(130, 130, 130);
                    e.Item.Elements[0].Appearance.Normal.BackColor = Color.Gray;
                    e.Item.Elements[2].Text = string.Empty;
                    e.Item.Elements[3].Text = string.Empty;
                    e.Item.Elements[4].Text = string.Empty;
                    e.Item.Elements[5].Text = string.Empty;
                }
                else
                {
                    e.Item.Elements[0].Text = string.Empty;

                    Color color = Color.Gray;
                    if (row["backcolor"] != DBNull.Value)
                        color = Colores.DelphiIntColorToColor(Convert.ToInt32(row["backcolor"]), false, true);
                    e.Item.Elements[0].Appearance.Normal.BackColor = color;

                    // The default is written into the row itself, so it stays in the data and not
                    // only on the tile.
                    if (row["ordenprioridad"] == DBNull.Value)
                        row["ordenprioridad"] = PRIORIDAD_POR_DEFECTO;
                    e.Item.Elements[1].Text = $"({row["ordenprioridad"].ToString()}) {row["oportunidad"].ToString()}";

                    List<string> tipoClaseFuente = new List<string>();
                    // Only non-empty parts are joined with " - ", e.g. tipo "A" and fuente "C"
                    // give "A - C".
                    if (row["tipo"] != DBNull.Value && !string.IsNullOrEmpty(row["tipo"].ToString()))
                        tipoClaseFuente.Add(row["tipo"].ToString());
                    if (row["clase"] != DBNull.Value && !string.IsNullOrEmpty(row["clase"].ToString()))
                        tipoClaseFuente.Add(row["clase"].ToString());
                    if (row["fuente"] != DBNull.Value && !string.IsNullOrEmpty(row["fuente"].ToString()))
                        tipoClaseFuente.Add(row["fuente"].ToString());
                    e.Item.Elements[2].Text = string.Join(" - ", tipoClaseFuente);


                    double duracionTarea = 0;
                    string duracionTareaStr = "00:00:00";
                    if (row["tiempopendiente"] != DBNull.Value)
                    {
                        // Same deviation scaling as the headers: 7200 s with Desviacion 10 becomes
                        // 7920 s before formatting.
                        duracionTarea = Convert.ToInt64(row["tiempopendiente"]);

                        duracionTarea *= 1 + ((double)Desviacion / 100);
                        duracionTareaStr = Fechas.longToTime((long)duracionTarea);
                    }
                    e.Item.Elements[4].Text = $"Tiempo Pendiente: {duracionTareaStr}";

                    string fechaFin = "";
                    // A null date means the user had no day slots or the task did not fit in them.
                    if (row["fechaFinEstimadaKanban"] != DBNull.Value)
                        fechaFin = Convert.ToDateTime(row["fechaFinEstimadaKanban"]).ToShortDateString();
                    else fechaFin = "Desconocido. Revisa los turnos";
                    e.Item.Elements[5].Text = $"Fecha Fin: {fechaFin}";
                }
            }
        }

        /// <summary>
        /// Runs only for group rows; builds the multi-line header text and keeps one label per
        /// group value on pnlGrupos, because the view itself does not show group text.
        /// </summary>
        private void kanbanView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.IsForGroupRow)
            {
                string nombre = e.DisplayText;

                // User and stage are read from the group row's data row.
                int icodsubusu = kanbanView.GetDataRow(e.GroupRowHandle).Field<int?>("icodusu") ?? 0;
                var etapa = kanbanView.GetDataRow(e.GroupRowHandle).Field<string>("etapa");

                // A user code missing from the user list is shown as DESPACHO.
                var subusuario = Usuarios.FirstOrDefault(u => u.icodsubusu == icodsubusu)?.nombre ?? "DESPACHO";
                var nombreGrupo = Agrupacion == TipoAgrupacion.Usuario ? subusuario : etapa;

                double tiempoDisponible = 0;
                int? icodcli = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodsubusu);
                if (icodcli != null)
                    tiempoDisponible = DisponibilidadUsuarios[icodcli.Value];

                double tiempoPendiente = ObtenerTiempoPendiente(icodsubusu, etapa);
                tiempoPendiente *= 1 + ((double)Desviacion / 100);

                double disponibilidad = tiempoDisponible - tiempoPendiente;
                // Clamped at zero: 28800 s available and 36000 s pending shows 0 available while
                // pending still shows 36000.
                disponibilidad = disponibilidad < 0 ? 0 : disponibilidad;

                e.DisplayText = $"{nombreGrupo}\r\n\r\nTiempo Disponible: {Fechas.longToTime((long)disponibilidad)}\r\nTiempo Ocupado (Pendiente): {Fechas.longToTime((long)tiempoPendiente)}\r\nTiempo Total Periodo: {Fechas.longToTime((long)tiempoDisponible)}\r\n{ObtenerTextoAgrupacionTareas(icodsubusu, etapa)}\r\nFecha Fin Prevista Calculada: {ObtenerFechaFinPrevista(icodsubusu, etapa)?.ToShortDateString()} ";

                // The first header drawn after a grouping change discards every old label.
                if (_agrupacionPrevia != _agrupacion)
                {
                    _agrupacionPrevia = _agrupacion;
                    _cabeceras = new Dictionary<object, LabelMN>();
                    pnlGrupos.Controls.Clear();
                }

                // Labels are keyed by the raw group value, the display text before it is replaced.
                // Width 268 matches the designer's tile width 248 plus the 20 px gap between
                // groups.
                if (!_cabeceras.ContainsKey(nombre))
                {
                    LabelMN label = new LabelMN();
                    label.AutoSize = false;
                    label.Size = new Size(268, 90);
                    label.Font = kanbanView.Appearance.GroupText.Font;
                    label.Text = e.DisplayText;

                    MNPanel pnlEspacio = new MNPanel();
                    pnlEspacio.Margin = new Padding(0);
                    pnlEspacio.OcultarBorde = true;
                    pnlEspacio.Size = label.Size;
                    pnlEspacio.Dock = DockStyle.Left;
                    pnlEspacio.Controls.Add(label);

                    pnlGrupos.Controls.Add(pnlEspacio);
                    pnlGrupos.Size = new Size(pnlGrupos.Width + pnlEspacio.Width, pnlGrupos.Height);

                    // Docked left and brought to the front, so each new header sits to the right
                    // of the earlier ones; the panel widens by one label each time.
                    pnlEspacio.BringToFront();

                    _cabeceras.Add(nombre, label);
                }
                else _cabeceras[nombre].Text = e.DisplayText;

                if (hScrollBar != null)
                {
                    // Reapplies the scroll offset after the panel may have grown.
                    pnlGrupos.Location = new Point(hScrollBar.Value * -1, pnlGrupos.Location.Y);
                }
            }
        }

        private string ObtenerTextoAgrupacionTareas(int icodsubusu, string etapa)
        {
            // Counts only rows that are not deleted or detached and are not placeholders; the user
            // form also shows occupancy from ObtenerOcupacion.
            if (Agrupacion == TipoAgrupacion.Usuario)
                return $"Ocupacion: {ObtenerOcupacion(icodsubusu)}% / Nº Tareas: {_datos.AsEnumerable().Count(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<int?>("icodusu") == icodsubusu && r.Field<string>("oportunidad") != SIN_TAREAS)}";
            else
                return $"Nº Tareas: {_datos.AsEnumerable().Count(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<string>("etapa") == etapa && r.Field<string>("oportunidad") != SIN_TAREAS)}";
        }

        private int ObtenerNumeroTareas(int icodsubusu, string etapa)
        {
            // Unlike ObtenerTextoAgrupacionTareas, this count includes placeholder rows.
            if (Agrupacion == TipoAgrupacion.Usuario)
                return _datos.AsEnumerable().Count(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<int?>("icodusu") == icodsubusu);
            else
                return _datos.AsEnumerable().Count(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<string>("etapa") == etapa);
        }

        private long ObtenerTiempoPendiente(int icodsubusu, string etapa)
        {
            // Sums raw seconds with nulls as 0; the deviation is not applied here, callers
            // multiply.
            if (Agrupacion == TipoAgrupacion.Usuario)
                return _datos.AsEnumerable().Where(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<int?>("icodusu") == icodsubusu).Sum(r => r["tiempopendiente"] != DBNull.Value ? Convert.ToInt64(r["tiempopendiente"]) : 0);
            else
                return _datos.AsEnumerable().Where(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<string>("etapa") == etapa).Sum(r => r["tiempopendiente"] != DBNull.Value ? Convert.ToInt64(r["tiempopendiente"]) : 0);
        }

        private DateTime? ObtenerFechaFinPrevista(int icodsubusu, string etapa)
        {
            // Latest estimated date of the group; Max over nullable dates ignores nulls and
            // returns null when none exists.
            if (Agrupacion == TipoAgrupacion.Usuario)
                return _datos.AsEnumerable().Where(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<int?>("icodusu") == icodsubusu).Max(r => r.Field<DateTime?>("fechaFinEstimadaKanban"));
            else
                return _datos.AsEnumerable().Where(r => r.RowState != DataRowState.Detached && r.RowState != DataRowState.Deleted && r.Field<string>("etapa") == etapa).Max(r => r.Field<DateTime?>("fechaFinEstimadaKanban"));
        }

        /// <summary>
        /// Null when the user has no day slots. Otherwise zero duration returns today; with dated
        /// shifts the slots are walked once in order, and with weekly hours days are stepped from
        /// today by weekday.
        /// </summary>
        private DateTime? ObtenerFechaFinEstimada(int icodsubusu, double duracionTarea)
        {
            DateTime? fecha = null;

            if (TiempoDisponibleDias.ContainsKey(icodsubusu))
            {
                if (duracionTarea == 0)
                    return DateTime.Today;

                if (!AppContext.AppContext.configuracion.bverhorariolab)
                {
                    while (duracionTarea > 0)
                    {
                        foreach (TiempoDisponible tiempo in TiempoDisponibleDias[icodsubusu])
                        {
                            duracionTarea = EstablecerTiempoPendiente(tiempo, duracionTarea);

                            if (duracionTarea == 0)
                            {
                                fecha = tiempo.Fecha;
                                break;
                            }
                        }

                        if (duracionTarea > 0) //No ganas nada mirando los siguientes días que no se han calculado en ObtenerTurnos
                            duracionTarea = 0;
                    }
                }
                else
                {
                    // Starts one day before today so the first AddDays(1) tests today.
                    DateTime fechaCalculo = DateTime.Today.AddDays(-1);
                    if (TiempoDisponibleDias[icodsubusu].Count > 0)
                    {
                        while (duracionTarea > 0)
                        {
                            // Weekday entries are shared by every week they match and their time
                            // is used up, so once all reach 0 the loop stops with a null date.
                            if (TiempoDisponibleDias[icodsubusu].All(t => t.TiempoRestante <= 0))
                                break;
                            fechaCalculo = fechaCalculo.AddDays(1);
                            // Days with no matching weekday entry give null, which
                            // EstablecerTiempoPendiente leaves unchanged.
                            TiempoDisponible tiempo = TiempoDisponibleDias[icodsubusu].FirstOrDefault(t => t.Dia == (int)fechaCalculo.DayOfWeek);
                            duracionTarea = EstablecerTiempoPendiente(tiempo, duracionTarea);

                            if (duracionTarea == 0)
                                fecha = fechaCalculo;
                        }
                    }
                }
            }

            return fecha;
        }

        /// <summary>
        /// Takes as much as fits from the slot and returns what is left: remaining 3600 and
        /// duration 5000 leave 0 and return 1400; duration 2000 leaves 1600 and returns 0.
        /// </summary>
        private double EstablecerTiempoPendiente(TiempoDisponible tiempo, double duracionTarea)
        {
            if (tiempo != null)
            {
                if (duracionTarea > tiempo.TiempoRestante)
                {
                    duracionTarea -= tiempo.TiempoRestante;
                    tiempo.TiempoRestante = 0;
                }
                else
                {
                    tiempo.TiempoRestante -= duracionTarea;
                    duracionTarea = 0;
                }
            }

            return duracionTarea;
        }

        /// <summary>
        /// Builds the day slots of one user, plus the cached shifts or weekly hours keyed by
        /// icodcli; users without a worker code get no entry at all.
        /// </summary>
        private void ObtenerTurnos(int icodsubusu)
        {
            subusu usuario = Usuarios.FirstOrDefault(u => u.icodsubusu == icodsubusu);
            int? icodcli = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodsubusu);

            if (icodcli != null)
            {
                _tiempoDisponibleDias[icodsubusu] = new List<TiempoDisponible>();

                if (AppContext.AppContext.configuracion.bverhorariolab)
                {
                    // Weekly hours give one slot per entry, dated today and carrying its weekday.
                    List<TimeEmployed> h = ServicioClientes.obtenerHorarioLaboralSemana(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodcli.Value);

                    _horarios = _horarios ?? new Dictionary<int, List<TimeEmployed>>();
                    _horarios[icodcli.Value] = h.OrderBy(x => x.idia).ToList();

                    foreach (TimeEmployed turno in h)
                    {
                        // The first span is read with .Value, so its start and end must be set;
                        // the second span is added only when both ends exist.
                        TimeSpan duracion = turno.horafin1.Value - turno.horaini1.Value;
                        TiempoDisponible td = new TiempoDisponible(icodcli.Value, DateTime.Today, (int)turno.idia, duracion.TotalSeconds, 0);
                        if (turno.horaini2 != null && turno.horafin2 != null)
                        {
                            duracion = turno.horafin2.Value - turno.horaini2.Value;
                            td.Tiempo += duracion.TotalSeconds;
                        }
                        // Scaled by the user's pordesviacion, 100 when absent: 8 h at 75 gives
                        // 21600 s.
                        td.Tiempo = (usuario?.pordesviacion ?? 100) / 100.0 * td.Tiempo;
                        td.TiempoRestante = td.Tiempo;

                        _tiempoDisponibleDias[icodsubusu].Add(td);
                    }
                }
                else
                {
                    List<Turno> t = ServicioTurnos.obtenerTurnosDisponibles(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodcli.Value, DateTime.Today, null);

                    _turnos = _turnos ?? new Dictionary<int, List<Turno>>();
                    _turnos[icodcli.Value] = t.OrderBy(h => h.fecha).ToList();

                    foreach (Turno turno in t)
                    {
                        // Dated shifts give one slot per shift, with its date and weekday; the
                        // first field holds icodsubusu in this branch.
                        TiempoDisponible td = new TiempoDisponible(icodsubusu, turno.fecha.Value.Date, (int)turno.fecha.Value.DayOfWeek, 0, 0);
                        if (turno.horaIni != null && turno.horaFin != null)
                        {
                            TimeSpan duracion = turno.horaFin.Value - turno.horaIni.Value;
                            td.Tiempo += duracion.TotalSeconds;
                        }
                        td.Tiempo = (usuario?.pordesviacion ?? 100) / 100.0 * td.Tiempo;
                        td.TiempoRestante = td.Tiempo;

                        _tiempoDisponibleDias[icodsubusu].Add(td);
                    }
                }
            }
        }

        /// <summary>
        /// Occupancy = pending × (1 + Desviacion/100) / available × 100, rounded to 2 decimals:
        /// 36000 s over 144000 s gives 25. Returns 0 without a worker code or with no available
        /// time.
        /// </summary>
        private double ObtenerOcupacion(int icodsubusu)
        {
            double porcentajeOcupacion = 0;

            double duracionTarea = ObtenerTiempoPendiente(icodsubusu, null); //TotalSegundos
            duracionTarea *= 1d + ((double)Desviacion / 100);
            _tiempoTotalPendiente[icodsubusu] = duracionTarea;

            int? icodcli = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodsubusu);
            if (icodcli != null)
            {
                double tiempoDisponible = ObtenerTiempoDisponible(icodcli.Value, icodsubusu);
                if (tiempoDisponible > 0)
                    porcentajeOcupacion = Math.Round(duracionTarea / tiempoDisponible * 100, 2);
            }

            return porcentajeOcupacion;
        }

        /// <summary>
        /// Cached per icodcli; adds the work seconds of each day from today through FechaFin, then
        /// scales by pordesviacion. Mon–Fri 8 h from a Monday to Sunday gives 5 × 28800 = 144000 s.
        /// </summary>
        private double ObtenerTiempoDisponible(int icodcli, int icodsubusu)
        {
            if (!_disponibilidadUsuarios.ContainsKey(icodcli))
            {
                subusu usuario = Usuarios.FirstOrDefault(u => u.icodsubusu == icodsubusu);
                double tiempoDisponible = 0;

                if (AppContext.AppContext.configuracion.bverhorariolab)
                {
                    List<TimeEmployed> th = new List<TimeEmployed>();
                    if (Horarios.ContainsKey(icodcli))
                        th = Horarios[icodcli];
                    if (th.Count > 0)
                        for (DateTime date = DateTime.Today; date.Date <= FechaFin.Date; date = date.AddDays(1))
                        {
                            // Weekly hours: the entry whose idia equals the date's weekday number,
                            // Sunday being 0.
                            TimeEmployed turno = th.FirstOrDefault(h => h.idia == (int)date.DayOfWeek);
                            if (turno != null)
                            {
                                TimeSpan duracion = (turno.horafin1.Value - turno.horaini1.Value);
                                tiempoDisponible += duracion.TotalSeconds;

                                if (turno.horaini2 != null && turno.horafin2 != null)
                                {
                                    duracion = turno.horafin2.Value - turno.horaini2.Value;
                                    tiempoDisponible += duracion.TotalSeconds;
                                }
                            }
                        }
                }
                else
                {
                    List<Turno> turnos = new List<Turno>();
                    if (Turnos.ContainsKey(icodcli))
                        turnos = Turnos[icodcli];

                    for (DateTime date = DateTime.Today; date.Date <= FechaFin.Date; date = date.AddDays(1))
                    {
                        // Only shifts whose fecha equals that day's midnight value are counted.
                        List<Turno> turnosFecha = turnos.Where(t => t.fecha == date).ToList();
                        foreach (Turno turno in turnosFecha)
                            if (turno.horaIni != null && turno.horaFin != null)
                            {
                                TimeSpan duracion = (turno.horaFin.Value - turno.horaIni.Value);
                                tiempoDisponible += duracion.TotalSeconds;
                            }
                    }
                }

                _disponibilidadUsuarios[icodcli] = tiempoDisponible * ((usuario?.pordesviacion ?? 100) / 100.0);
            }

            return _disponibilidadUsuarios[icodcli];
        }

        private void kanbanView_BeforeItemDrag(object sender, BeforeItemDragEventArgs e)
        {
            DataRow row = kanbanView.GetDataRow(e.RowHandle);
            // Placeholder rows cannot be dragged.
            e.Cancel = row?.Field<string>("oportunidad") == SIN_TAREAS;
        }

        private void kanbanView_ItemDrop(object sender, ItemDropEventArgs e)
        {
            // Removes the target group's placeholder, reassigns the user in Usuario mode, sets the
            // group value and priority, refills the source group's placeholder if it is now empty,
            // then accepts changes and rebinds.
            DataRow row = kanbanView.GetDataRow(e.RowHandle);
            object previousValue = e.PrevGroupColumnValue;
            object newValue = e.GroupColumnValue;
            int? icodusuPrevio = row.Field<int?>("icodusu");

            EliminarFilaVacia(newValue);
            // The tile shown just before the dropped one sets the new priority.
            DataRow dragedOverRow = kanbanView.GetDataRow(kanbanView.GetPrevVisibleRow(e.RowHandle));
            if (Agrupacion == TipoAgrupacion.Usuario)
            {
                // "28800#user1" yields "user1"; the despacho key yields DESPACHO.
                string nombre = e.GroupColumnValue.ToString() == TIEMPO_DISPONIBLE_KANBAN_DESPACHO ? "DESPACHO" : e.GroupColumnValue.ToString().Split('#')[1];
                // A name not found in the user list leaves the task with user 0.
                row["icodusu"] = Usuarios.FirstOrDefault(u => u.nombre == nombre)?.icodsubusu ?? 0;
            }
            row[CampoAgrupacion.FieldName] = newValue;
            // One above the preceding tile's priority, e.g. 4 gives 5; default when there is none
            // or it is null.
            row["ordenPrioridad"] = dragedOverRow != null && dragedOverRow["ordenPrioridad"] != DBNull.Value ? Convert.ToInt32(dragedOverRow["ordenPrioridad"]) + 1 : PRIORIDAD_POR_DEFECTO;

            AñadirFilaVacia(previousValue, icodusuPrevio);

            _datos.AcceptChanges();
            gridKanban.DataSource = _datos;

            HayCambios = true;
        }

        /// <summary>
        /// Adds a placeholder carrying the group value and the previous user only when no row with
        /// that value remains.
        /// </summary>
        private void AñadirFilaVacia(object valor, int? icodusu)
        {
            if (_datos.AsEnumerable().Count(r => r[CampoAgrupacion.FieldName].Equals(valor) || r[CampoAgrupacion.FieldName].Equals(valor) && r.Field<string>("oportunidad") == SIN_TAREAS) == 0)
            {
                DataRow fila = _datos.NewRow();
                fila[CampoAgrupacion.FieldName] = valor;
                fila["icodusu"] = icodusu;
                fila["oportunidad"] = SIN_TAREAS;

                _datos.Rows.Add(fila);
            }
        }

        private void EliminarFilaVacia(object valor)
        {
            // Removes only the first placeholder found for that group value.
            DataRow filaNueva = _datos.AsEnumerable().FirstOrDefault(r => r[CampoAgrupacion.FieldName].Equals(valor) && r.Field<string>("oportunidad") == SIN_TAREAS);
            if (filaNueva != null)
                _datos.Rows.Remove(filaNueva);
        }

        private void EliminarFilasVacias()
        {
            var temp = _datos.AsEnumerable().Where(r => r.Field<string>("oportunidad") == SIN_TAREAS).ToList();
            foreach (var val in temp)
                _datos.Rows.Remove(val);
        }

        /// <summary>
        /// One day of working time: Tiempo is the scaled total in seconds, TiempoRestante what
        /// later tasks can still use, and Dia the weekday number, Sunday 0.
        /// </summary>
        private class TiempoDisponible
        {
            public int Icodcli { get; }
            public DateTime Fecha { get; }
            public int Dia { get; }
            public double Tiempo { get; set; }
            public double TiempoRestante { get; set; }

            public TiempoDisponible(int icodcli, DateTime fecha, int dia, double tiempo, double tiempoRestante)
            {
                Icodcli = icodcli;
                Fecha = fecha;
                Tiempo = tiempo;
                TiempoRestante = tiempoRestante;
                Dia = dia;
            }
        }
    }
}
