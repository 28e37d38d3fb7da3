/*
 * Wraps a phase panel (pnlVistaFases1) to show tasks as a Gantt chart, and lets the user pick the
 * grouping from a context menu opened by the config button. CargarDatosDiagramaGantt stores the
 * table and cache flag, then builds the user list and the list for the checked grouping before
 * handing both to the inner panel. A later menu click goes through RecargarDatosVista, which
 * reuses the stored table and flag, rebuilds the chosen list and moves the check mark, so the next
 * data load keeps that grouping. The inner panel's refresh and the print button are passed on as
 * this control's own events.
 */
using System.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Oportunidades
{
    public partial class pnlVistaGanttTareas : UserControl
    {
        /// <summary>
        /// Users paired with a flag, always true as built here; once filled, the list is kept
        /// across loads and is not rebuilt.
        /// </summary>
        List<Tuple<Modelo.Entidades.subusu, bool>> usuariosConfigurados;
        /// <summary>
        /// One list per grouping, rebuilt from the current table whenever that grouping is loaded;
        /// every pair is built with a true flag.
        /// </summary>
        List<Tuple<string, bool>> estadosConfigurados;
        List<Tuple<string, bool>> tiposConfigurados;
        List<Tuple<string, bool>> descripcionesConfiguradas;
        List<Tuple<string, bool>> recursosConfigurados;

        /// <summary>
        /// Last table given to CargarDatosDiagramaGantt; the menu reloads and ExtraerValoresColumna
        /// read it.
        /// </summary>
        DataTable datos;

        public pnlVistaGanttTareas()
        {
            // Must run before Inicializar, which sets images and texts on controls created here.
            InitializeComponent();
            Inicializar();
        }

        /// <summary>
        /// RefrescarVista passes on the inner panel's Refrescar with the same sender; ImprimirVista
        /// is raised by the print button.
        /// </summary>
        public event EventHandler RefrescarVista;
        public event EventHandler ImprimirVista;

        #region Campos Localizables
        /// <summary>
        /// Stored in the inner panel's CampoNomUsuario, so the panel and the user-list check read
        /// the same column name.
        /// </summary>
        public string ColumnaUsuario
        {
            get { return pnlVistaFases1.CampoNomUsuario; }
            set { pnlVistaFases1.CampoNomUsuario = value; }
        }
        /// <summary>
        /// Column names checked against the table's columns; when a column is absent, its grouping
        /// list stays empty.
        /// </summary>
        public string ColumnaEstado { get; set; } = "estado";
        public string ColumnaTipo { get; set; } = "tipo";
        public string ColumnaDescripcion { get; set; } = "oportunidad";
        public string ColumnaRecurso { get; set; } = "icodopor";
        #endregion

        #region Publicos
        /// <summary>
        /// The table and flag are stored before the null check, so a null table clears the stored
        /// table for later menu reloads. The branch is the first checked item in the order Usuario,
        /// Estado, Tipo, Descripción, Recurso; with none checked, nothing is passed to the inner
        /// panel.
        /// </summary>
        public void CargarDatosDiagramaGantt(DataTable datos, bool eliminarCache = true)
        {
            this.datos = datos;
            this.eliminarCache = eliminarCache;

            // Returns before any list is touched, so the inner panel keeps whatever it showed.
            if (this.datos == null)
                return;

            var datosAux = datos;

            if (tsmiUsuario.Checked)
            {
                // The Usuarios grouping still builds and passes the state list as its second list,
                // the same list used for the Estado grouping.
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios);
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Estado);
                this.pnlVistaFases1.cargarDatos(
                    AppContext.AppContext.numEmpresa,
                    datosAux,
                    usuariosConfigurados,
                    estadosConfigurados,
                    Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios,
                    Expedientes.Proyectos.pnlVistaFases.Funcion.Tareas,
                    null,
                    null,
                    0,
                    this.eliminarCache);
            }
            else if (tsmiEstado.Checked)
            {
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios);
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Estado);
                this.pnlVistaFases1.cargarDatos(
                    AppContext.AppContext.numEmpresa, 
                    datosAux,
                    usuariosConfigurados,
                    estadosConfigurados,
                    Expedientes.Proyectos.pnlVistaFases.Agrupacion.Estado,
                    Expedientes.Proyectos.pnlVistaFases.Funcion.Tareas,
                    null,
                    null,
                    0,
                    this.eliminarCache);
            }
            else if (tsmiTipoFase.Checked)
            {
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios);
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.TipoFase);
                this.pnlVistaFases1.cargarDatos(
                    AppContext.AppContext.numEmpresa, 
                    datosAux,
                    usuariosConfigurados,
                    tiposConfigurados,
                    Expedientes.Proyectos.pnlVistaFases.Agrupacion.TipoFase,
                    Expedientes.Proyectos.pnlVistaFases.Funcion.Tareas,
                    null,
                    null,
                    0,
                    this.eliminarCache);
            }
            else if (tsmiDescFase.Checked)
            {
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios);
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.DescFase);
                this.pnlVistaFases1.cargarDatos(
                    AppContext.AppContext.numEmpresa, 
                    datosAux,
                    usuariosConfigurados,
                    descripcionesConfiguradas,
                    Expedientes.Proyectos.pnlVistaFases.Agrupacion.DescFase,
                    Expedientes.Proyectos.pnlVistaFases.Funcion.Tareas,
                    null,
                    null,
                    0,
                    this.eliminarCache);
            }
            else if (tsmiRecurso.Checked)
            {
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios);
                CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Recurso);
                this.pnlVistaFases1.cargarDatos(
                    AppContext.AppContext.numEmpresa,
                    datosAux,
                    usuariosConfigurados,
                    recursosConfigurados,
                    Expedientes.Proyectos.pnlVistaFases.Agrupacion.Recurso,
                    Expedientes.Proyectos.pnlVistaFases.Funcion.Tareas,
                    null,
                    null,
                    0,
                    this.eliminarCache);
            }
        }
        /// <summary>
        /// Hands the given table and columns straight to the inner panel, which does the printing.
        /// </summary>
        public void ImprimirPanel(DataTable tabla, List<Modelo.Entidades.gestorcolumna> columnas)
        {
            pnlVistaFases1.ImprimirPanel(tabla, columnas);
        }

        #endregion

        /// <summary>
        /// Kept from the last data load, so menu reloads pass the same cache flag.
        /// </summary>
        bool eliminarCache = true;

        /// <summary>
        /// Shows or hides the Recurso menu item, which the designer hides; hiding it does not clear
        /// its check mark.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        public bool AgruparPorRecurso
        {
            get
            {
                return agruparPorRecurso;
            }

            set
            {
                this.tsmiRecurso.Visible = agruparPorRecurso = value;
            }
        }

        bool mostrarBtnImprimir = false;
        bool agruparPorRecurso = false;

        /// <summary>
        /// Shows or hides the print button, which the designer hides.
        /// </summary>
        public bool MostrarBtnImprimir
        {
            get
            {
                return mostrarBtnImprimir;
            }
            set
            {
                btnImprimirGanttTareas.Visible = mostrarBtnImprimir = value;
            }
        }

        void Inicializar()
        {
            // Menu texts for type and description are rebuilt from the configured task label,
            // replacing the designer texts.
            btnImprimirGanttTareas.Image = Properties.Resources.imprimir_doc;
            btnConfigGantt.Image = Properties.Resources.configuración;
            tsmiDescFase.Text = string.Format("Descripción {0}", AppContext.AppContext.EtiquetasIni.TareaSg);
            tsmiTipoFase.Text = string.Format("Tipo {0}", AppContext.AppContext.EtiquetasIni.TareaSg);
        }

        /// <summary>
        /// Fills the list for one grouping from the stored table. The string groupings list each
        /// distinct column value once, in first-seen order, and blank values get a placeholder
        /// label.
        /// </summary>
        void CargarValoresAgrupamientoGantt(Expedientes.Proyectos.pnlVistaFases.Agrupacion agrupacion)
        {
            // With no table, every list is reset and the four string lists share one empty list
            // instance.
            if (datos == null)
            {
                this.usuariosConfigurados = new List<Tuple<Modelo.Entidades.subusu, bool>>();
                this.estadosConfigurados = this.tiposConfigurados = this.descripcionesConfiguradas = this.recursosConfigurados = new List<Tuple<string, bool>>();
                return;
            }

            switch (agrupacion)
            {
                case Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios:
                    // Users are fetched only when the list is null or empty, so later loads reuse
                    // the first result even if the table changes.
                    if (this.usuariosConfigurados == null || this.usuariosConfigurados.Count == 0)
                    {
                        this.usuariosConfigurados = new List<Tuple<Modelo.Entidades.subusu, bool>>();
                        // Only the column's presence is checked; the users come from the service,
                        // not from the table's values.
                        if (datos.Columns.Contains(ColumnaUsuario))
                        {
                            var usuarios = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerListaUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
                            // An extra entry with code 0 and the name DESPACHO is appended after
                            // the fetched users.
                            var usuarioDesapercibido = new Modelo.Entidades.subusu
                            {
                                icodsubusu = 0,
                                nombre = "DESPACHO"
                            };
                            usuarios.Add(usuarioDesapercibido);
                            foreach (var usuario in usuarios)
                            {
                                var tupla = new Tuple<Modelo.Entidades.subusu, bool>(usuario, true);
                                usuariosConfigurados.Add(tupla);
                            }
                        }
                    }
                    break;
                case Expedientes.Proyectos.pnlVistaFases.Agrupacion.Estado:
                    this.estadosConfigurados = new List<Tuple<string, bool>>();
                    if (datos.Columns.Contains(ColumnaEstado))
                    {
                        // Example: values "Abierta", "" and "Abierta" give ("Abierta", true) and
                        // then ("Sin estado", true).
                        var estados = this.ExtraerValoresColumna(ColumnaEstado);
                        foreach (var estado in estados)
                        {
                            // Values that Cadenas.strVacio reports as empty are shown as "Sin
                            // estado".
                            var tupla = Modelo.Conversores.Cadenas.strVacio(estado) ? new Tuple<string, bool>("Sin estado", true) : new Tuple<string, bool>(estado, true);
                            this.estadosConfigurados.Add(tupla);
                        }
                    }
                    break;
                case Expedientes.Proyectos.pnlVistaFases.Agrupacion.TipoFase:
                    this.tiposConfigurados = new List<Tuple<string, bool>>();
                    if (datos.Columns.Contains(ColumnaTipo))
                    {
                        var tipos = this.ExtraerValoresColumna(ColumnaTipo);
                        foreach (var tipo in tipos)
                        {
                            // Empty types are shown as "Sin tipo", in the same way as empty
                            // states.
                            var tupla = Modelo.Conversores.Cadenas.strVacio(tipo) ? new Tuple<string, bool>("Sin tipo", true) : new Tuple<string, bool>(tipo, true);
                            this.tiposConfigurados.Add(tupla);
                        }
                    }
                    break;
                case Expedientes.Proyectos.pnlVistaFases.Agrupacion.DescFase:
                    this.descripcionesConfiguradas = new List<Tuple<string, bool>>();
                    if (datos.Columns.Contains(ColumnaDescripcion))
                    {
                        var descs = this.ExtraerValoresColumna(ColumnaDescripcion);
                        foreach (var desc in descs)
                        {
                            // Empty descriptions are shown as "Sin descripción".
                            var tupla = Modelo.Conversores.Cadenas.strVacio(desc) ? new Tuple<string, bool>("Sin descripción", true) : new Tuple<string, bool>(desc, true);
                            this.descripcionesConfiguradas.Add(tupla);
                        }
                    }
                    break;
                case Expedientes.Proyectos.pnlVistaFases.Agrupacion.Recurso:
                    this.recursosConfigurados = new List<Tuple<string, bool>>();
                    if (datos.Columns.Contains(ColumnaRecurso))
                    {
                        // Names already added, used so each worker name appears only once even
                        // when several codes share it.
                        var nomRecursos = new List<string>();
                        var icodopors = this.ExtraerValoresColumna(ColumnaRecurso);
                        // The distinct values of the resource column are sent to the service,
                        // which returns a table of related worker clients; only its snombrecli
                        // column is read.
                        var recursos = Modelo.Factorias.Servicios.ServicioOportunidades.ObtenerIcodcliRelacionados(AppContext.AppContext.ContextoUsu, icodopors, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
                        foreach(DataRow r in recursos.Rows)
                        {
                            var nomRecurso = Convert.ToString(r["snombrecli"]);
                            if(!nomRecursos.Contains(nomRecurso))
                            {
                                var tupla = new Tuple<string, bool>(nomRecurso, true);
                                this.recursosConfigurados.Add(tupla);
                                nomRecursos.Add(nomRecurso);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the named column across every row of the stored table and keeps each string once,
        /// in first-seen order. A DBNull cell turns into an empty string through ToString, so it
        /// later gets the placeholder label. The caller must first check that the column exists.
        /// </summary>
        List<string> ExtraerValoresColumna(string nomColumna)
        {
            List<string> valsColumna = new List<string>();
            foreach (DataRow fase in datos.Rows)
            {
                string val = fase[nomColumna].ToString();
                if (!valsColumna.Contains(val))
                    valsColumna.Add(val);
            }
            return valsColumna;
        }

        /// <summary>
        /// Only the chosen grouping's list is rebuilt; for Usuarios, the state list from the last
        /// build is passed unchanged.
        /// </summary>
        void RecargarDatosVista(Expedientes.Proyectos.pnlVistaFases.Agrupacion agrupacion, ToolStripMenuItem itemActivo)
        {
            this.CargarValoresAgrupamientoGantt(agrupacion);
            // All items are unchecked and then the clicked one is checked, so one grouping stays
            // marked and CargarDatosDiagramaGantt follows it on the next load.
            this.tsmiUsuario.Checked = this.tsmiEstado.Checked = this.tsmiTipoFase.Checked = this.tsmiDescFase.Checked = this.tsmiRecurso.Checked = false;
            itemActivo.Checked = true;
            List<Tuple<string, bool>> configuracionActual;
            // The final else covers both Usuarios and Estado, and both pass the state list, just
            // as CargarDatosDiagramaGantt does.
            if(agrupacion == Expedientes.Proyectos.pnlVistaFases.Agrupacion.DescFase)
                configuracionActual = this.descripcionesConfiguradas;
            else if (agrupacion == Expedientes.Proyectos.pnlVistaFases.Agrupacion.TipoFase)
                configuracionActual = this.tiposConfigurados;
            else if (agrupacion == Expedientes.Proyectos.pnlVistaFases.Agrupacion.Recurso)
                configuracionActual = this.recursosConfigurados;
            else
                configuracionActual = this.estadosConfigurados;
            // Passes the stored table as it is, which may be null when no data was loaded.
            this.pnlVistaFases1.cargarDatos(
                AppContext.AppContext.numEmpresa,
                this.datos,
                this.usuariosConfigurados,
                configuracionActual,
                agrupacion, 
                Expedientes.Proyectos.pnlVistaFases.Funcion.Tareas,
                null,
                null,
                0,
                this.eliminarCache);
        }

        private void btnImprimirGantt_Click(object sender, EventArgs e)
        {
            // The print work is left to handlers of ImprimirVista; nothing happens here without
            // one.
            ImprimirVista?.Invoke(sender, e);
        }

        private void btnConfigGantt_Click(object sender, EventArgs e)
        {
            // Opens the menu from the button's bottom-right corner and drops it down to the left,
            // toward the panel's interior.
            mnuConfigGantt.Show(this.btnConfigGantt, new Point(btnConfigGantt.Width, btnConfigGantt.Height), ToolStripDropDownDirection.BelowLeft);
        }

        private void tsmiUsuario_Click(object sender, EventArgs e)
        {
            // Each menu item reloads with its own grouping and passes itself so it gets the check
            // mark.
            this.RecargarDatosVista(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Usuarios, tsmiUsuario);
        }

        private void tsmiEstado_Click(object sender, EventArgs e)
        {
            this.RecargarDatosVista(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Estado, tsmiEstado);
        }

        private void tsmiTipoFase_Click(object sender, EventArgs e)
        {
            this.RecargarDatosVista(Expedientes.Proyectos.pnlVistaFases.Agrupacion.TipoFase, tsmiTipoFase);
        }
        private void tsmiDescFase_Click(object sender, EventArgs e)
        {
            this.RecargarDatosVista(Expedientes.Proyectos.pnlVistaFases.Agrupacion.DescFase, tsmiDescFase);
        }
        private void tsmiRecurso_Click(object sender, EventArgs e)
        {
            this.RecargarDatosVista(Expedientes.Proyectos.pnlVistaFases.Agrupacion.Recurso, tsmiRecurso);
        }

        private void pnlVistaFases1_Refrescar(object sender, EventArgs e)
        {
            // Passes on the inner panel's refresh request with the original sender.
            RefrescarVista?.Invoke(sender, e);
        }
    }
}
