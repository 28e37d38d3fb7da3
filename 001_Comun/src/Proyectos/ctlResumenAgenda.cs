/*
 * Fills the agenda summary with overdue actions, reminders and a calendar built for one user.
 * cargarDatos binds the two grids straight from the agenda service, then cargarDatosCalendario
 * merges the service's events with the caller's pending project actions into one sorted table.
 * That table is nested by date text, then time text, into a nav bar group per day. The service is
 * taken once in the constructor and shared by every load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using Modelo.Servicios.ServicioAgenda;

namespace Comun.Proyectos
{
    public partial class ctlResumenAgenda : UserControl
    {
        private ServicioAgenda servicioAgenda;

        public ctlResumenAgenda()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the grids and nav bar exist before any load can
            // bind to them.
            this.servicioAgenda = Servicios.ServicioAgenda;
        }

        public void cargarDatos(string instancia, int numEmpresa, int usuario, List<ActuacionProyecto> actuaciones)
        {
            dgvAtrasadas.DataSource = this.servicioAgenda.obtenerActuacionesAtrasadas(instancia, numEmpresa, usuario.ToString());

            this.servicioAgenda.obtenerTareas(instancia, numEmpresa, usuario.ToString());

            dgvRecordatorios.DataSource = this.servicioAgenda.obtenerTareas(instancia, numEmpresa, usuario.ToString());

            cargarDatosCalendario(instancia, numEmpresa, usuario, actuaciones);
        }

        /// <summary>
        /// actusPendientes may be null; then only the service's events appear.
        /// </summary>
        private void cargarDatosCalendario(string instancia, int numEmpresa, int usuario, List<ActuacionProyecto> actusPendientes)
        {
            DataTable tblCalendario = this.servicioAgenda.obtenerEventosUsuario(instancia, numEmpresa, DateTime.Today, usuario.ToString());

            Dictionary<string, Dictionary<string, List<string>>> agenda = new Dictionary<string, Dictionary<string, List<string>>>();

            DataTable tblEventos = new DataTable();
            tblEventos.Columns.Add("startdate", typeof(DateTime));
            tblEventos.Columns.Add("startdatetime", typeof(DateTime));
            tblEventos.Columns.Add("subject", typeof(string));
            // Sorting by start time first, then date, then subject fixes the order in which days,
            // hours and lines are added below.
            tblEventos.DefaultView.Sort = "startdatetime asc, startdate asc, subject asc";

            foreach (DataRow fila in tblCalendario.Rows)
            {
                // A null start date here throws an InvalidCastException, because the cast assumes
                // every event has a date.
                var fecha = (DateTime)fila["startdate"];
                var fechaHora = FactoriaConexionSqlServer.getNullableDateTime(fila["startdatetime"]);
                var subject = FactoriaConexionSqlServer.getNullableString(fila["subject"]);

                tblEventos.Rows.Add(new object[] { fecha, fechaHora, subject });
            }

            if (actusPendientes != null)
            {
                foreach (ActuacionProyecto actu in actusPendientes)
                {
                    // Keeps only actions whose linea is negative and whose subusu matches the
                    // user. For example, with usuario 5, linea -1 and subusu 5 is added, while
                    // linea 0 is skipped.
                    if (actu.linea >= 0 || actu.subusu != usuario) continue;

                    tblEventos.Rows.Add(new object[] { actu.fechaAgenda, actu.horaInicioAgenda, actu.descripcion });
                }
            }

            // ToTable copies the rows in the view's sort order, so the nesting below follows the
            // sort.
            foreach (DataRow fila in tblEventos.DefaultView.ToTable().Rows)
            {
                var fecha = (DateTime)fila["startdate"];
                var fechaHora = FactoriaConexionSqlServer.getNullableDateTime(fila["startdatetime"]);
                var subject = FactoriaConexionSqlServer.getNullableString(fila["subject"]);

                // Keys are short date strings, so events on the same day share one group however
                // their times differ.
                if (!agenda.ContainsKey(fecha.ToShortDateString())) agenda.Add(fecha.ToShortDateString(), new Dictionary<string, List<string>>());
                var eventosDelDia = agenda[fecha.ToShortDateString()];
                // Events without a time share the empty-string hour key.
                var horaEvento = fechaHora.HasValue ? fechaHora.Value.ToShortTimeString() : "";
                if (!eventosDelDia.ContainsKey(horaEvento)) eventosDelDia.Add(horaEvento, new List<string>());
                var eventosDeLaHora = eventosDelDia[horaEvento];
                eventosDeLaHora.Add(subject);
            }

            this.navBarControl1.SuspendLayout();
            // Clearing the groups makes a repeated load replace the calendar instead of adding to
            // it.
            this.navBarControl1.Groups.Clear();

            foreach (string fecha in agenda.Keys)
            {
                Dictionary<string, List<string>> eventosDelDia = agenda[fecha];
                DevExpress.XtraNavBar.NavBarGroup grupoFecha = new DevExpress.XtraNavBar.NavBarGroup(fecha);

                foreach (string hora in eventosDelDia.Keys)
                {
                    List<string> eventosDeLaHora = eventosDelDia[hora];

                    foreach (string texto in eventosDeLaHora)
                    {
                        // Untimed events get blank padding in place of the time, so their text
                        // lines up roughly with timed entries.
                        string textoEvento = (hora != "" ? hora + " - " : "      - ") + texto;

                        DevExpress.XtraNavBar.NavBarItem elementoGrupoFecha = new DevExpress.XtraNavBar.NavBarItem(textoEvento);
                        grupoFecha.ItemLinks.Add(elementoGrupoFecha);
                    }
                }

                grupoFecha.Expanded = true;
                this.navBarControl1.Groups.Add(grupoFecha);
            }

            this.navBarControl1.ResumeLayout();
        }
    }
}
