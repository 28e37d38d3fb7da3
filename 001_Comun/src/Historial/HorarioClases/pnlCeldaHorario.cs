/*
 * Shows one schedule cell for a set of date slots and lets the user toggle it by clicking. A
 * single slot shows its day and month; several show a count, with the full dates in a tooltip. The
 * classroom count of the first slot is added when it is above one. A click flips the active state,
 * recolours the cell, then calls FechasSeleccionadas with the cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Controles.IxraLix;
using Modelo.Configuracion;
using static Modelo.Servicios.ServicioExpedientes.RecomendadorHorario;

namespace Comun.Historial.HorarioClases
{
	public partial class pnlCeldaHorario : System.Windows.Forms.UserControl
	{
		List<Hueco> _Fechas;
		public List<Hueco> Fechas
		{
			get { return _Fechas; }
			private set { _Fechas = value; }
		}

		bool _Activado = false;
		public bool Activado
		{
			get { return _Activado; }
			set
			{
				// Setting the same value returns at once, so the colours are only repainted on a
				// real change.
				if (_Activado == value) return;
				Activar(value);
			}
		}

		public static readonly Color colorDisponible = Color.FromArgb(238, 240, 242);
		readonly Color colorActivo = AuxMNStyle.verde;
		readonly Color forecolorActivo = Color.Black;
		readonly Color forecolorDisponible = Color.FromArgb(77, 134, 204);

		public static readonly Size Tamaño = new Size(100, 25);

		const string MASCARA1 = "dd/MM";
		const string MASCARA2 = "dd/MM/yyyy";

		public pnlCeldaHorario(List<Hueco> dias)
		{
			InitializeComponent();
			Fechas = dias;
			this.Size = Tamaño;

			// An empty list takes the else branch, which shows "0 días" with an empty tooltip.
			if (dias.Count == 1)
				lblTexto.Text = dias[0].Fecha.ToString(MASCARA1);
			else
			{
				lblTexto.Text = $"{dias.Count} días";
				ToolTip.SetToolTip(lblTexto, string.Join(Environment.NewLine, dias.Select(x => x.Fecha.ToString(MASCARA2)).ToArray()));
			}

			// Only the first slot's classrooms are read. For example, three days whose first slot
			// has 2 classrooms gives "3 días - 2 " followed by the classroom label.
			lblTexto.Text += dias.Count > 0 && dias[0].Aulas.Count > 1 ? $" - {dias[0].Aulas.Count} {EtiquetasIni.EtiqAula(true)}" : string.Empty;
			ajustarColor();
		}


		private void ajustarColor()
		{
			pnlContenido.BackColor = Activado ? colorActivo : colorDisponible;
			lblTexto.ForeColor = Activado ? forecolorActivo : forecolorDisponible;
		}

		private void Activar(bool activar)
		{
			_Activado = activar;
			ajustarColor();
		}

		public delegate void FechasSeleccionadasHandler(pnlCeldaHorario celda);
		public FechasSeleccionadasHandler FechasSeleccionadas;
		private void lblTexto_Click(object sender, EventArgs e)
		{
			// The state flips before the callback, so a handler that reads Activado sees the new
			// value.
			Activar(!Activado);
			if (FechasSeleccionadas != null) FechasSeleccionadas(this);
		}
	}
}
