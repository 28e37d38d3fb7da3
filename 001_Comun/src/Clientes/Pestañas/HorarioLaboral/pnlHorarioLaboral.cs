/*
 * Shows one client's working schedule as a list panel in one of two modes, chosen by the
 * configuration flag bverhorariolab. The simple mode shows a weekly timetable with a morning and
 * an afternoon slot per weekday. The advanced mode shows dated shifts that can belong to a
 * periodic series. Inicializar must run before the grid is used: it stores the context, picks the
 * mode and builds the columns and filters. The MNElementList overrides then load, create, edit,
 * delete and copy rows through ServicioClientes and ServicioTurnos. The footer totals are
 * recomputed from the rows in the current filtered view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using Comun.AppContext;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Historial;
using Comun.Seleccion;

using DevExpress.XtraReports.UI;
using Controles.Grid;

namespace Comun.Clientes.Pestañas.HorarioLaboral
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlHorarioLaboral : MNElementList
    {
        /// <summary>
        /// Client being shown; assigned in Inicializar and read back when the checkbox writes its
        /// flag.
        /// </summary>
        clientes _cliente;
        ContextoUsu _contexto;

        public pnlHorarioLaboral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Context fields are stored first because CrearColumnas and CargarDatos read
        /// _configuracion, _instancia, _numEmpresa and _codigo. The contexto argument must really
        /// be a ContextoCom, or the cast throws InvalidCastException.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, clientes cliente)
        {
            this._contexto = contexto;
            this._instancia = ((ContextoCom)contexto).instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._configuracion = contexto.configuracion;

            // In simple mode both values are emptied, so the filter key becomes
            // "\filtros\filtroFechas" and no saved grid layout key is used.
            String llaveCfgGrid = "Comun\\HorarioLaboral";
            String vistaPredetGrid = "descripcion";

            if (_configuracion.bverhorariolab)
            {
                HabilitarPanelTopAlternativo = true; // Verá un panel Top distinto
                MostrarFiltros = MNElementList.EMostrarFiltros.Nunca; // Si estamos en Top alternativo, ocultar filtros
                VerAdjuntos = false; // Si estamos en Top alternativo, ocultar adjuntos
                pnlTopExtra.Visible = true;
                llaveCfgGrid = "";
                vistaPredetGrid = "";
                lblTotalDias.Visible = false;
            }
            _cliente = cliente;
            // The checkbox is editable only when the grid buttons are shown. A null
            // bnocrearactuhorario counts as unchecked, as does 0.
            chkCrearActuFueraHoraLabo.Enabled = MostrarBotonesGrid;
            chkCrearActuFueraHoraLabo.Checked = cliente.bnocrearactuhorario.HasValue && cliente.bnocrearactuhorario != 0;
            _codigo = cliente.icodcli;
            // Both column sets include the hidden "id" column, which getPKUno reads for edits and
            // deletes.
            PK_UNO = "id";
            CrearRejilla(CrearColumnas(), llaveCfgGrid, vistaPredetGrid);
            inicializarFiltros(llaveCfgGrid + "\\" + "filtros\\filtroFechas", new OpcionesGuardarRegistro { GuardarPeriodoFechas = true });

            setbtnFiltrarVisible(false);
            setbtnCopiarVisible(true);
        }

        /// <summary>
        /// The column names are shared with other methods. In simple mode, "dia" feeds
        /// ModificarElemento and the slot columns feed the header labels and totals. In advanced
        /// mode, "fecha" and "tiempo" feed the totals and copiar, and "Periodicidad" drives edit
        /// and delete.
        /// </summary>
        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridTexto("", "id", ancho: 5, visible: false));

            if (_configuracion.bverhorariolab)
            {
                columnas.Add(new ColumnaGridTexto("", "dia", ancho: 5, visible: false));
                columnas.Add(new ColumnaGridTexto("Día de la Semana", "diaSemana", 100, true, true));
                columnas.Add(new ColumnaGridHora("Hora Inicio", "horaini1"));
                columnas.Add(new ColumnaGridHora("Hora Fin", "horafin1"));
                columnas.Add(new ColumnaGridHora("Hora Inicio", "horaini2"));
                columnas.Add(new ColumnaGridHora("Hora Fin", "horafin2"));
            }
            else
            {
                columnas.Add(new ColumnaGridTexto("Ref.", "referencia", ancho: 60));
                columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", ancho: 60));
                columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
                columnas.Add(new ColumnaGridHora("Hora Inicio", "horaini"));
                columnas.Add(new ColumnaGridHora("Hora Fin", "horafin"));
                columnas.Add(new ColumnaGridTiempo("Tiempo Total", "tiempo"));
                columnas.Add(new ColumnaGridTexto("Día de la Semana", "DiaSemana", ancho: 60));
                columnas.Add(new ColumnaGridTexto("Tipo de Turno", "tipoturno", ancho: 60));
                columnas.Add(new ColumnaGridTexto("Periodicidad", "Periodicidad", ancho: 60));
                columnas.Add(new ColumnaGridTexto("Disponibilidad", "TipoDisponibilidad", ancho: 60));
                // The Centro column is added only when bvercentros is exactly 1; the same test is
                // used in Filtros.
                if (_configuracion.bvercentros == 1) columnas.Add(new ColumnaGridTexto("Centro", "centro", ancho: 60));
                columnas.Add(new ColumnaGridTexto("Notas", "notascortas", ancho: 60));
                // Marks notascortas as a notes column for the base list.
                ColumnaNotas.Add("notascortas");
            }
            return columnas;
        }

        protected override DataTable CargarDatos()
        {
            if (_configuracion.bverhorariolab== true)
            {
                // The header labels are resized on each load so they stay over the current widths
                // of the slot columns.
                MaquetarEtiquetasEnHeader();
                return ServicioClientes.obtenerHorarioLaboralSimple(_instancia, _numEmpresa, _codigo);
            }
            else
            {
                return ServicioTurnos.obtenerHorarioLaboralAvanzado(_instancia, _numEmpresa, _codigo);
            }
        }

        protected override void Altas()
        {
            // A null Turno opens the shift form for a new entry; the table reloads only when the
            // form returns OK.
            var formAltas = new frmTurnoLaboral((Turno)null, _codigo, false, null, null);
            if (formAltas.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }

        /// <summary>
        /// A periodic row offers a choice between one shift and the whole series. "Todas" deletes
        /// the series and returns; the other option falls through to the single delete below.
        /// Cancelling, or answering anything but Yes for a non-periodic row, deletes nothing.
        /// </summary>
        protected override void EliminarElemento()
        {
            // Si es un turno de una serie lo preguntamos
            if (this.getElementoGrid<String>("Periodicidad") == "Periódico")
            {
                frmElegirOpcion form = new frmElegirOpcion("Eliminar Turno Periódico", "¿Qué deseas hacer?", "Eliminar sólo la seleccionada", "Eliminar toda la serie");
                if (form.ShowDialog() == DialogResult.OK)
                {
                    frmElegirOpcion.Opcion opcSeleccionada = form.OpcionSeleccionada;
                    form.Dispose();
                    if (opcSeleccionada == frmElegirOpcion.Opcion.Todas)
                    {
                        ServicioTurnos.eliminarSerie(_instancia, _numEmpresa, this.getPKUno());
                        return; // Salimos
                    }
                }
                else return; // Salimos
            }
            else if (MessageBoxHelper.ShowQuestion("¿Estás seguro de que deseas eliminar el turno seleccionado?") != DialogResult.Yes) 
                return; // Salimos

            // Es un elemento simple. Lo eliminamos
            ServicioTurnos.eliminar(_instancia, _numEmpresa, this.getPKUno());
        }

        /// <summary>
        /// The selected index is captured before reloading, so indiceTrasModificar can restore the
        /// selection afterwards.
        /// </summary>
        protected override void ModificarElemento()
        {
            frmTurnoLaboral form = null;
            int _indexSel = getSelectedIndexGrid();

            if (_configuracion.bverhorariolab == true)
            {
                // Simple mode edits by primary key and passes the hidden weekday number from the
                // row.
                TimeEmployed horario = ServicioClientes.obtenerHorarioLaboral(_instancia, _numEmpresa, getPKUno());
                form = new frmTurnoLaboral(horario, this.getElementoGrid<int>("dia"), _codigo);
            }
            else
            {
                Boolean todaSerie = false;
                DateTime? fchIni = null;
                DateTime? fchFin = null;
                Turno turno = ServicioTurnos.obtener(_instancia, _numEmpresa, getPKUno());
                // For a periodic row, the dialog is prefilled with the earliest and latest fecha
                // of the series when both ids are present. For example, shifts on the 3rd, 10th
                // and 17th give a range from the 3rd to the 17th. Otherwise both dates stay null.
                if (this.getElementoGrid<String>("Periodicidad") == "Periódico")
                {
                    // Si es un turno de una serie hemos de preguntar
                    if (turno.idPeriodica != null && turno.icodCli != null)
                    {
                        List<Turno> turnos = ServicioTurnos.obtenerTurnosSerie(_instancia, _numEmpresa, turno.idPeriodica.Value, turno.icodCli.Value);
                        fchIni = turnos.Min(x => x.fecha);
                        fchFin = turnos.Max(x => x.fecha);
                    }
                    frmOpcionesPeriodica frmOpciones = new frmOpcionesPeriodica(_configuracion);
                    frmOpciones.fechaDesde = fchIni;
                    frmOpciones.fechaHasta = fchFin;
                    if (frmOpciones.ShowDialog() == DialogResult.OK)
                    {
                        frmOpcionesPeriodica.eResultado resultado = frmOpciones.resultado;
                        frmOpciones.Dispose();
                        // Only eResultado.todaSerie makes the edit apply to the whole series. The
                        // dates are replaced by whatever the dialog returned.
                        todaSerie = resultado == frmOpcionesPeriodica.eResultado.todaSerie;
                        fchIni = frmOpciones.fechaDesde;
                        fchFin = frmOpciones.fechaHasta;
                    }
                    else return; // Salimos
                }
                // Es un elemento simple. Lo modificamos
                form = new frmTurnoLaboral(turno, _codigo, todaSerie, fchIni, fchFin);
            }

            if (form.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
                indiceTrasModificar = _indexSel;
            }
        }

        /// <summary>
        /// These columns exist only in advanced mode; simple mode sets MostrarFiltros to Nunca.
        /// </summary>
        protected override List<FiltroDataTable> Filtros()
        {
            List<FiltroDataTable> columnas = new List<FiltroDataTable>();
            columnas.Add(new FiltroDataTable("Referencia", "referencia"));
            columnas.Add(new FiltroDataTable("Descripción", "descripcion"));
            columnas.Add(new FiltroDataTable("Tipo Turno", "tipoturno"));
            columnas.Add(new FiltroDataTable("Periodicidad", "Periodicidad"));
            columnas.Add(new FiltroDataTable("Día de la Semana", "DiaSemana"));
            if (_configuracion.bvercentros == 1) columnas.Add(new FiltroDataTable("Centro", "centro"));

            return columnas;
        }
        protected override List<FiltroDataTable> FiltrosFecha()
        {
            List<FiltroDataTable> columnas = new List<FiltroDataTable>();
            columnas.Add(new FiltroDataTable("Fecha", "fecha"));
            return columnas;
        }

        protected override List<FiltroConsulta> FiltrosConsulta()
        {
            List<FiltroConsulta> filtrosConsulta = new List<FiltroConsulta>();

            // The quick filters split rows on disponibilidad equal to 1 or not.
            filtrosConsulta.Add(new FiltroConsulta("Todos", "", new string[0]));
            filtrosConsulta.Add(new FiltroConsulta("Disponible", "disponibilidad = 1", "disponibilidad"));
            filtrosConsulta.Add(new FiltroConsulta("No Disponible", "disponibilidad <> 1", "disponibilidad"));

            return filtrosConsulta;
        }

        /// <summary>
        /// Places "Horario de Mañana" over horaini1+horafin1 and "Horario de Tarde" right after it.
        /// For example, widths diaSemana 100, horaini1 60 and horafin1 60 put lblHora1 at x=110
        /// with width 120, and lblHora2 at x=230.
        /// </summary>
        private void MaquetarEtiquetasEnHeader()
        {
            int ancho = 10 + getColumnWidth("diaSemana");
            lblHora1.Location = new Point(ancho, lblHora1.Location.Y);
            ancho = getColumnWidth("horaini1") + getColumnWidth("horafin1");
            lblHora1.Width = ancho;
            lblHora2.Location = new Point(lblHora1.Location.X + ancho, lblHora2.Location.Y);
            lblHora2.Width = getColumnWidth("horaini2") + getColumnWidth("horafin2");
        }

        /// <summary>
        /// Copies the rows in the current filtered view to each chosen client. A client is skipped
        /// with a warning if it already has any shift between the earliest and latest fecha of
        /// those rows. An empty view returns silently after the dialog closes.
        /// </summary>
        protected override void copiar()
        {
            frmSeleccionarFicha form = new frmSeleccionarFicha(AppContext.AppContext.ContextoUsu, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, false);
            form.seleccionMultiple = true;
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (tabla.DefaultView.Count == 0) return;
                // Sorting by fecha gives the range ends as the first and last rows. The
                // Field<DateTime> call throws if any row has a null fecha.
                DataTable turnos = tabla.DefaultView.ToTable().AsEnumerable().OrderBy(r => r.Field<DateTime>("fecha")).CopyToDataTable();
                DateTime fechaMin = turnos.Rows[0].Field<DateTime>("fecha");
                DateTime fechaMax = turnos.Rows[turnos.Rows.Count - 1].Field<DateTime>("fecha");

                int nCopiados = 0;
                foreach(int clienteSel in form.clientesSeleccionados)
                {
                    // Primero hay que comprobar que puede copiar. Si hay algún turno en el rango seleccionado, no se copiará
                    if (!ServicioTurnos.tieneTurnos(_instancia, _numEmpresa, fechaMin, fechaMax, clienteSel))
                    {
                        ServicioTurnos.copiarTurnos(_instancia, _numEmpresa, tabla.DefaultView.ToTable(), clienteSel);
                        nCopiados++;
                    }
                    else MessageBox.Show("No se puede copiar el horario al trabajador " + ServicioClientes.buscarCliente(_instancia, _numEmpresa, clienteSel, true).snombrecli + ". Ya existe un turno en la franja seleccionada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Adds the plural suffix "es" only when more than one client was copied.
                if (nCopiados > 0) MessageBox.Show("Horario copiado correctamente a " + nCopiados + " trabajador" + (nCopiados == 1 ? "" : "es") + ".", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The handler persists the new flag at once as 1 or 0. It does nothing during
        /// initialization or before a client is set, and it reloads only if the service returns
        /// true.
        /// </summary>
        private void chkCrearActuFueraHoraLabo_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._inicializando && _cliente != null)
            {
                _cliente.bnocrearactuhorario = chkCrearActuFueraHoraLabo.Checked ? (short)1 : (short)0;

                if (ServicioClientes.MarcarNoCrearActuHorario(_instancia, _numEmpresa, _configuracion, _cliente))
                    CargarTabla(true);
            }
        }

        /// <summary>
        /// Totals cover every row in the filtered view, not just the selected ones.
        /// </summary>
        protected override void GridSelectionChanged(object sender, EventArgs e)
        {
            DataRowCollection rows = tabla.DefaultView.ToTable().Rows;
            int h = 0, m = 0;
            if (_configuracion.bverhorariolab == true)
            {
                foreach(DataRow row in rows)
                {
                    DateTime? horaIni = row.Field<DateTime?>("horaini1");
                    if (horaIni != null)
                    {
                        DateTime? horaFin = row.Field<DateTime?>("horafin1");
                        // Hours and minutes are subtracted separately, so minutes can go negative.
                        // For example, 09:30–13:15 gives h=4 and m=-15. A slot whose start is null
                        // is skipped; when the start is set, the end must be too, or .Value
                        // throws.
                        h += horaFin.Value.Hour - horaIni.Value.Hour;
                        m += horaFin.Value.Minute - horaIni.Value.Minute;
                    }
                    horaIni = row.Field<DateTime?>("horaini2");
                    if (horaIni != null)
                    {
                        DateTime? horaFin = row.Field<DateTime?>("horafin2");
                        h += horaFin.Value.Hour - horaIni.Value.Hour;
                        m += horaFin.Value.Minute - horaIni.Value.Minute;
                    }
                }
                // Normalises the sums: 4 h and -15 min become 225 min, which is 3 h 45 min.
                // lblTotalDias is hidden in this mode and is not updated.
                int totalMin = h * 60 + m;
                h = totalMin / 60;
                m = totalMin % 60;
            }
            else
            {
                // Here "tiempo" is a duration in seconds. Days are counted as distinct fecha
                // values, compared as full DateTime values.
                int segundos = 0;
                int dias = 0;
                List<DateTime> fechas = new List<DateTime>();
                foreach(DataRow row in rows)
                {
                    segundos += row.Field<int>("tiempo");
                    DateTime fecha = row.Field<DateTime>("fecha");
                    if (!fechas.Contains(fecha))
                    {
                        fechas.Add(fecha);
                        dias++;
                    }
                }
                // Leftover seconds are dropped. For example, 45930 s gives h=12 and
                // m=(45930-43200)/60=45.
                h = segundos / 3600;
                m = (segundos - (h * 3600)) / 60;
                lblTotalDias.Text = "Nº Días: " + dias.ToString();
            }
            // Minutes are padded to two digits and hours are not, for example "Total horas: 7:05".
            lblTotalHoras.Text = "Total horas: " + h + ":" + (m > 9 ? m.ToString() : "0" + m.ToString());
        }
    }
}
