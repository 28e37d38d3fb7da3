/*
 * Summarises the selected slots. ActualizarTexto totals the classes over every user and start
 * time, turns them into hours and minutes for the indicators, and rebuilds one line per selection
 * with day, time range, user and classroom. The instructions show only while nothing is selected,
 * and the list and indicators show otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioExpedientes.RecomendadorHorario;

namespace Comun.Historial.HorarioClases
{
	public partial class pnlResumenHorario : System.Windows.Forms.UserControl
	{
		public pnlResumenHorario()
		{
			InitializeComponent();
		}

		public void ActualizarTexto(ETipoServicio TipoServicio, TimeSpan DuracionServicio, Dictionary<subusu, Dictionary<DateTime, pnlHorariosDisponibles.Seleccion>> Seleccionadas)
		{
			// The class count is the number of dates in every selection of every user.
			var NumClases = Seleccionadas.Sum(x => x.Value.Sum(y => y.Value.Fechas.Count));
			// Only the Hours and Minutes of the duration are used. Five classes of 1:30 give 450
			// minutes, shown as "7:30", and four of 1:00 give "4".
			var NumMinutos = NumClases * DuracionServicio.Hours * 60 + NumClases * DuracionServicio.Minutes;
			var NumHoras = NumMinutos / 60;
			var Minutos = NumMinutos % 60;
			lblClases.Valor = $"{NumClases}";
			lblHoras.Valor = $"{NumHoras}{(Minutos > 0 ? ":" + Minutos.ToString("00") : string.Empty)}";
			pnlHorasSeleccionadas.SuspendLayout();
			// The old rows are disposed before Clear, which only removes them from the collection.
			foreach (var c in pnlHorasSeleccionadas.Controls.Cast<System.Windows.Forms.Control>().ToList()) c.Dispose();
			pnlHorasSeleccionadas.Controls.Clear();
			foreach (var usuario in Seleccionadas)
			{
				foreach (var item in usuario.Value)
				{
					var fecha = item.Key;
					var NombreDia = Fechas.GetNombreDia(fecha.DayOfWeek);
					// The key's time of day is the start, and the end is the start plus the
					// duration.
					CrearPanelTextoHoras(NombreDia, $"{fecha:HH:mm} - {fecha.Add(DuracionServicio):HH:mm}", usuario.Key.nombre, item.Value.Aula);
				}
			}
			pnlHorasSeleccionadas.ResumeLayout();
			lblInstrucciones.Visible = NumClases == 0;
			pnlHorasSeleccionadas.Visible = pnlIndicadores.Visible = NumClases > 0;
		}

		static readonly System.Drawing.Font negrita = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25f, System.Drawing.FontStyle.Bold);
		void CrearPanelTextoHoras(string dia, string horas, string usuario, string aula)
		{
			var panel = new System.Windows.Forms.Panel() { Dock = System.Windows.Forms.DockStyle.Top, Height = 13 };
			var label1 = new System.Windows.Forms.Label() { Text = dia, Font = negrita, Location = new System.Drawing.Point(0, 0), AutoSize = true };
			var label2 = new System.Windows.Forms.Label() { Text = horas, Font = negrita, Location = new System.Drawing.Point(70, 0), AutoSize = true };
			// The classroom suffix is left out when aula is null or empty.
			var Aula = string.IsNullOrEmpty(aula) ? string.Empty : $". {EtiquetasIni.EtiqAula(false)} {aula}";
			// The three labels sit at x 0, 70 and 170, forming columns across the rows.
			var label3 = new System.Windows.Forms.Label() { Text = $"{usuario}{Aula}", ForeColor = lblInstrucciones.ForeColor, Location = new System.Drawing.Point(170, 0), AutoSize = true };
			panel.Controls.AddRange(new System.Windows.Forms.Control[] { label1, label2, label3 });
			pnlHorasSeleccionadas.Controls.Add(panel);
		}
	}

}
