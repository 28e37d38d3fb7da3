/*
 * Builds and shows a print preview of the scheduler control and lets the user switch it between
 * daily, weekly, monthly and Horario report layouts. The constructor stores the scheduler, the two
 * appointment event handlers, the resource panel and the flags. It then builds a daily report,
 * hooks the preview form's Shown event and opens the preview modally. When the form appears, a
 * toolbar button is added and stored registry settings pick the layout to render. That button
 * opens a dialog that calls AplicarInforme again, and each Aplicar method builds a fresh report
 * and renders it into the open preview.
 */
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Reporting;
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using Controles.IxraLix;
using System.Windows.Forms;

namespace Comun.Agenda.Imprimir
{
    /// <summary>
    /// Each instance serves one preview session, because the constructor itself opens the dialog.
    /// </summary>
    public class ImprimirVistaControlador
    {
        SchedulerControl m_schAgenda;
        SchedulerControlPanel m_data;
        ReportPrintTool m_printTool;
        /// <summary>
        /// The caller's handler is subscribed on every report built here, so all layouts get the
        /// same appointment text and view customization.
        /// </summary>
        AppointmentDisplayTextEventHandler m_initAppointmentDisplayText;
        AppointmentViewInfoCustomizingEventHandler m_appointmentViewInfoCustomizing;
        /// <summary>
        /// When true, Shown renders the Horario layout instead of Diaria, and the stored weekly or
        /// monthly style is ignored.
        /// </summary>
        bool _esHorario;
        /// <summary>
        /// When true, every report's adapter is limited to the scheduler's LimitInterval instead of
        /// the adapter's own default interval.
        /// </summary>
        bool useSchAgendaDateRange;
        public ImprimirVistaControlador(DevExpress.XtraScheduler.SchedulerControl schAgenda
                                        , AppointmentDisplayTextEventHandler initAppointmentDisplayText
                                        , AppointmentViewInfoCustomizingEventHandler appointmentViewInfoCustomizing
                                        , SchedulerControlPanel data
                                        , bool horario = false
                                        , bool useSchAgendaDateRange = false)
        {
            m_schAgenda = schAgenda;
            m_initAppointmentDisplayText = initAppointmentDisplayText;
            m_appointmentViewInfoCustomizing = appointmentViewInfoCustomizing;
            m_data = data;
            _esHorario = horario;
            this.useSchAgendaDateRange = useSchAgendaDateRange;
            // The print tool must exist before its PreviewForm can be reached to attach the Shown
            // handler.
            m_printTool = CrearReportPrintToolConVistaDiariaPorDefecto();
            ((Form)m_printTool.PreviewForm).Shown += PreviewForm_Shown;
            // This is modal, so the constructor returns only after the preview is closed.
            m_printTool.ShowPreviewDialog();
        }
        private ReportPrintTool CrearReportPrintToolConVistaDiariaPorDefecto()
        {
            ImprimirVistaDiaria vistaDiaria = CrearVistaDiaria();
            return new ReportPrintTool(vistaDiaria);
        }
        private ImprimirVistaDiaria CrearVistaDiaria(TimeOfDayInterval intervalo = null)
        {
            ImprimirVistaDiaria vistaDiaria = new ImprimirVistaDiaria();
            // The full day is enabled here, and the visible range is narrowed only through
            // SetVisibleTime when an interval is given.
            vistaDiaria.ShowWorkTimeOnly = false;
            vistaDiaria.TimeScale = m_schAgenda.DayView.TimeScale;
            vistaDiaria.InitAppointmentDisplayText += m_initAppointmentDisplayText;
            vistaDiaria.AppointmentViewInfoCustomizing += m_appointmentViewInfoCustomizing;
            // The resource count follows the grouping type, so three selected classrooms under
            // Aula grouping give VisibleResourceCount 3. Any other grouping counts the selected
            // resources.
            if (m_data.TipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Aula)
                vistaDiaria.VisibleResourceCount = m_data.ListaAulasSeleccionadas.Count;
            else
                vistaDiaria.VisibleResourceCount = m_data.ListaRecursosSeleccionados.Count;
            // A null interval keeps the report's default visible time.
            if (intervalo != null)
                vistaDiaria.SetVisibleTime = intervalo;
			// A new adapter over the live scheduler control is created for each report, so every
			// layout prints the scheduler's current data.
			vistaDiaria.SchedulerAdapter = new SchedulerControlPrintAdapter(m_schAgenda);
			if(useSchAgendaDateRange)
			    vistaDiaria.SchedulerAdapter.TimeInterval = m_schAgenda.LimitInterval;
            return vistaDiaria;
        }

        /// <summary>
        /// Builds the weekly report, which copies no TimeScale and no visible time, unlike the
        /// daily builder.
        /// </summary>
        private ImprimirVistaSemanal CrearVistaSemanal()
        {
            ImprimirVistaSemanal vistaSemanal = new ImprimirVistaSemanal();
            vistaSemanal.InitAppointmentDisplayText += m_initAppointmentDisplayText;
            vistaSemanal.AppointmentViewInfoCustomizing += m_appointmentViewInfoCustomizing;
            if (m_data.TipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Aula)
                vistaSemanal.VisibleResourceCount = m_data.ListaAulasSeleccionadas.Count;
            else
                vistaSemanal.VisibleResourceCount = m_data.ListaRecursosSeleccionados.Count;
			vistaSemanal.SchedulerAdapter = new SchedulerControlPrintAdapter(m_schAgenda);
			if(useSchAgendaDateRange)
                vistaSemanal.SchedulerAdapter.TimeInterval = m_schAgenda.LimitInterval;
			return vistaSemanal;
        }
        /// <summary>
        /// Builds the Horario report, which takes the time scale and optional interval like the
        /// daily one but sets no VisibleResourceCount.
        /// </summary>
        private ImprimirVistaHorario CrearVistaHorario(TimeOfDayInterval intervalo = null )
        {
            ImprimirVistaHorario vistaHorario = new ImprimirVistaHorario();
			vistaHorario.TimeScale = m_schAgenda.DayView.TimeScale;
            vistaHorario.InitAppointmentDisplayText += m_initAppointmentDisplayText;
            vistaHorario.AppointmentViewInfoCustomizing += m_appointmentViewInfoCustomizing;
            if(intervalo != null)
				vistaHorario.SetVisibleTime = intervalo;
            vistaHorario.SchedulerAdapter = new SchedulerControlPrintAdapter(m_schAgenda);
            if(useSchAgendaDateRange)
                vistaHorario.SchedulerAdapter.TimeInterval = m_schAgenda.LimitInterval;
            return vistaHorario;
        }
        /// <summary>
        /// Builds the monthly report with the shared handlers, resource count and adapter, but with
        /// no time scale or interval.
        /// </summary>
        private ImprimirVistaMensual CrearVistaMensual()
        {
            ImprimirVistaMensual vistaMensual = new ImprimirVistaMensual();
            vistaMensual.InitAppointmentDisplayText += m_initAppointmentDisplayText;
            vistaMensual.AppointmentViewInfoCustomizing += m_appointmentViewInfoCustomizing;
            
            if (m_data.TipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Aula)
                vistaMensual.VisibleResourceCount = m_data.ListaAulasSeleccionadas.Count;
            else
                vistaMensual.VisibleResourceCount = m_data.ListaRecursosSeleccionados.Count;
            vistaMensual.SchedulerAdapter = new SchedulerControlPrintAdapter(m_schAgenda);
            if (useSchAgendaDateRange)
                vistaMensual.SchedulerAdapter.TimeInterval = m_schAgenda.LimitInterval;
            return vistaMensual;
        }
		/// <summary>
		/// Each Aplicar method points the open preview's print control at the new report's printing
		/// system before CreateDocument. This makes the generated pages appear in the existing
		/// preview form rather than in a new one.
		/// </summary>
		private void AplicarDiaria(TimeOfDayInterval intervalo)
        {
            ImprimirVistaDiaria vista = CrearVistaDiaria(intervalo);
            m_printTool.PreviewForm.PrintControl.PrintingSystem = vista.PrintingSystem;
            vista.CreateDocument();
        }

        private void AplicarSemanal()
        {
            ImprimirVistaSemanal vista = CrearVistaSemanal();
            m_printTool.PreviewForm.PrintControl.PrintingSystem = vista.PrintingSystem;
            vista.CreateDocument();
        }
        private void AplicarHorario(TimeOfDayInterval intervalo)
        {
            ImprimirVistaHorario vista = CrearVistaHorario(intervalo);
            m_printTool.PreviewForm.PrintControl.PrintingSystem = vista.PrintingSystem;
            vista.CreateDocument();
        }
        private void AplicarMensual()
        {
            ImprimirVistaMensual vista = CrearVistaMensual();
            m_printTool.PreviewForm.PrintControl.PrintingSystem = vista.PrintingSystem;
            vista.CreateDocument();
        }

        /// <summary>
        /// Runs once, when the preview form first appears. It adds the Opciones Avanzadas button
        /// and chooses the starting layout from the registry.
        /// </summary>
        private void PreviewForm_Shown(object sender, EventArgs e)
        {
            DevExpress.XtraPrinting.Preview.PrintPreviewFormEx printPreviewForm = (DevExpress.XtraPrinting.Preview.PrintPreviewFormEx)sender;
            // Get the form's BarManager and modify it.
            DevExpress.XtraPrinting.Preview.PrintBarManager manager = printPreviewForm.PrintBarManager;
            // BeginUpdate and EndUpdate batch the toolbar change into a single layout pass.
            manager.BeginUpdate();

            // Create a button to invoke the custom dialog.
            DevExpress.XtraBars.BarButtonItem customDialogButton = new DevExpress.XtraBars.BarButtonItem();
            customDialogButton.Caption = "Opciones Avanzadas";
            customDialogButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Configurar);
            // The button goes into the bar at index 2 of the manager's Bars collection.
            manager.Bars[2].ItemLinks.Add(customDialogButton);
            manager.EndUpdate();
            // The key's existence is checked under its full path, then it is read through the
            // shorter relative path. A stored EstiloImpresion of 1 gives Semanal and any other
            // positive value, such as 2, gives Mensual. In Horario mode this branch is skipped.
            if (Modelo.Configuracion.Registro.existsRegistry("Software\\PlanJuridicoSQL\\Agenda\\frmConfigurarFormatoImpresion", "EstiloImpresion")
                && Modelo.Configuracion.Registro.leerClave<int>("Agenda\\frmConfigurarFormatoImpresion", "EstiloImpresion", 0) > 0
                && !_esHorario)
            {
                if(Modelo.Configuracion.Registro.leerClave<int>("Agenda\\frmConfigurarFormatoImpresion", "EstiloImpresion", 0) == 1)//1 util semanal
                    AplicarInforme("Semanal");
                else
                    AplicarInforme("Mensual");
            }
            else
            {
                // Desde and Hasta are stored as DateTime tick counts. If parsing fails, TryParse
                // leaves 0, which becomes midnight, so that bound reads 00:00.
                if (Modelo.Configuracion.Registro.existsRegistry("Software\\PlanJuridicoSQL\\Agenda\\frmConfigurarFormatoImpresion", "Desde")
                    && Modelo.Configuracion.Registro.existsRegistry("Software\\PlanJuridicoSQL\\Agenda\\frmConfigurarFormatoImpresion", "Hasta"))
                {
                    Int64 longDesde;
                    Int64.TryParse(Modelo.Configuracion.Registro.leerClave("Agenda\\frmConfigurarFormatoImpresion", "Desde"), out longDesde);
                    DateTime desde = new DateTime(longDesde);
                    Int64 longHasta;
                    Int64.TryParse(Modelo.Configuracion.Registro.leerClave("Agenda\\frmConfigurarFormatoImpresion", "Hasta"), out longHasta);
                    // The interval built next adds one minute to each stored time and clamps the
                    // minute to 59. For example, 08:30:00 becomes 08:31:00, while 17:59:00 stays
                    // 17:59:00 instead of overflowing into an invalid minute.
                    DateTime hasta = new DateTime(longHasta);
					//para solucionar excepcion por tiempo invalido cuando el minuto sea maximo 
					TimeOfDayInterval intervalo = new TimeOfDayInterval(new TimeSpan(desde.Hour, Auxiliar.Clamp(desde.Minute + 1, 0, 59), desde.Second), new TimeSpan(hasta.Hour, Auxiliar.Clamp(hasta.Minute+1,0,59), hasta.Second));
					if (_esHorario)
                        AplicarInforme("Horario", intervalo);
                    else
                        AplicarInforme("Diaria", intervalo);

                }
                else
                {
					// Without stored bounds, the day view's working hours are used, rebuilt from
					// their hour, minute and second parts.
					TimeOfDayInterval intervalo = new TimeOfDayInterval(new TimeSpan(m_schAgenda.DayView.WorkTime.Start.Hours, m_schAgenda.DayView.WorkTime.Start.Minutes, m_schAgenda.DayView.WorkTime.Start.Seconds), new TimeSpan(m_schAgenda.DayView.WorkTime.End.Hours, m_schAgenda.DayView.WorkTime.End.Minutes, m_schAgenda.DayView.WorkTime.End.Seconds));
					if (_esHorario)
                        AplicarInforme("Horario", intervalo);
                    else
                    AplicarInforme("Diaria", intervalo);
                }
            }
        }

		/// <summary>
		/// Also serves as the dialog's aplicarInforme callback. A null or empty name does nothing,
		/// and a name that is not an EstiloVista member makes Enum.Parse throw. The interval is
		/// used only by Diaria and Horario.
		/// </summary>
		private void AplicarInforme(string nombreEstilo, TimeOfDayInterval intervalo = null)
        {
            if (String.IsNullOrEmpty(nombreEstilo))
                return;
            EstiloVista estilo = (EstiloVista)Enum.Parse(typeof(EstiloVista),nombreEstilo);

            switch (estilo)
            {
                case EstiloVista.Diaria:
                    AplicarDiaria(intervalo);
                    break;
                case EstiloVista.Semanal:
                    AplicarSemanal();
                    break;
                case EstiloVista.Mensual:
                    AplicarMensual();
                    break;
                case EstiloVista.Horario:
                    AplicarHorario(intervalo);
                    break;
            }
        }

        private void Configurar(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog is offered every EstiloVista name, so adding a member to the enum also
            // needs a matching case in AplicarInforme.
            List<string> listaEstilos = new List<string>(Enum.GetNames(typeof(EstiloVista)));
            // The work time's string form, such as 08:00:00, parses as that time of day on the
            // current date.
            DateTime desde = Convert.ToDateTime(m_schAgenda.DayView.WorkTime.Start.ToString());
            DateTime hasta = Convert.ToDateTime(m_schAgenda.DayView.WorkTime.End.ToString());
            // The using block disposes the dialog after it closes. Any choices made in it have
            // already re-rendered the preview through the subscribed AplicarInforme.
            using (frmConfigurarFormatoImpresion formConfigurarFormatoImpresion = new frmConfigurarFormatoImpresion(listaEstilos,desde,hasta))
            {
                formConfigurarFormatoImpresion.aplicarInforme += AplicarInforme;
                    formConfigurarFormatoImpresion.ShowDialog();
            }
        }
    }
}
