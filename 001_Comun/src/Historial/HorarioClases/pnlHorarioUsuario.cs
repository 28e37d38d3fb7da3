/*
 * Builds one user's panel: a name header, then either a message or a grid of available slots. In
 * the grid, row 0 holds day names and column 0 holds time-range labels tagged with their start
 * TimeSpan. There is one column per weekday present in horario.Horas, from Monday to Sunday. Each
 * block becomes a pnlCeldaHorario placed in the row ObtenerFila finds or inserts, so rows stay
 * ordered by start time. Blank cells are then filled, and cell clicks are passed on together with
 * the user.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioExpedientes.RecomendadorHorario;

namespace Comun.Historial.HorarioClases
{
	public partial class pnlHorarioUsuario : UserControl
	{
		subusu usuario;
		Horario horario;
		TimeSpan DuracionServicio;
		public delegate void FechasSeleccionadasHandler(subusu usuario, pnlCeldaHorario celda);
		public FechasSeleccionadasHandler FechasSeleccionadas;
		readonly Padding CellMargin = new Padding(1);
		public static readonly Color fuenteGris = Color.Gray;

		public pnlHorarioUsuario(subusu usuario, Horario horario, TimeSpan DuracionServicio)
		{
			this.usuario = usuario;
			this.horario = horario;
			this.DuracionServicio = DuracionServicio;
			// The fields are set before Inicializar runs, because it reads usuario, horario and
			// DuracionServicio.
			InitializeComponent();
			Inicializar();
		}

		private void dibujarMensaje(string mensaje)
		{
			var label = new Label();
			label.AutoSize = true;
			label.Text = mensaje;
			label.Location = new Point(14, 14);
			pnlContenido.Controls.Add(label);
		}

		private void crearEtiqueta(TableLayoutPanel tabla, string texto, int columna, int fila, object Tag = null)
		{
			var label = new Label();
			label.Tag = Tag;
			label.AutoSize = false;
			label.Size = pnlCeldaHorario.Tamaño;
			label.Text = texto;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.ForeColor = fuenteGris;
			label.Margin = CellMargin;
			tabla.Controls.Add(label, columna, fila);
		}

		/// <summary>
		/// Builds the text from Hours and Minutes, so 9 hours 5 minutes becomes "09:05".
		/// </summary>
		string TiempoToString(TimeSpan tiempo)
		{
			return $"{tiempo.Hours.ToString("00")}:{tiempo.Minutes.ToString("00")}";
		}

		private void crearFila(TableLayoutPanel tabla, TimeSpan tiempo, TimeSpan duracion, int posicion)
		{
			// Adds a row, then moves each control one row down, starting at the bottom so nothing
			// is overwritten. This frees row posicion for the new time label, which goes in column
			// 0.
			tabla.RowCount++;
			for (int fila = tabla.RowCount - 1; fila > posicion; fila--)
			{
				for (int columna = 0; columna < tabla.ColumnCount; columna++)
				{
					var ctrl = tabla.GetControlFromPosition(columna, fila - 1);
					if (ctrl != null) tabla.Controls.Add(ctrl, columna, fila);
				}
			}
			// A start of 09:00 with a 1:30 duration gives "09:00 - 10:30".
			var horaFinal = tiempo.Add(duracion);
			crearEtiqueta(tabla, $"{TiempoToString(tiempo)} - {TiempoToString(horaFinal)}", 0, posicion, tiempo);
		}

		private int ObtenerFila(TimeSpan tiempo, TimeSpan duracion, TableLayoutPanel tabla)
		{
			// The scan starts at row 1 because row 0 holds the day headers, and rows whose time
			// label has no Tag are skipped.
			int fila = 1;
			while (fila < tabla.RowCount)
			{
				var control = tabla.GetControlFromPosition(0, fila);
				if (control.Tag == null) { fila++; continue; }

				var TiempoFila = (TimeSpan)control.Tag;
				if (TiempoFila == tiempo)
					return fila;

				// This inserts before the first later start. With rows 08:00 at 1 and 10:00 at 2,
				// a 09:00 block takes row 2 and 10:00 moves to row 3.
				if (TiempoFila > tiempo)
				{
					crearFila(tabla, tiempo, duracion, fila);
					return fila;
				}
				fila++;
			}
			// No later start was found, so the row is appended and its index is RowCount - 1.
			crearFila(tabla, tiempo, duracion, tabla.RowCount);
			return tabla.RowCount - 1;
		}

		private void rellenarCeldasVacias(TableLayoutPanel tabla)
		{
			// Each empty data cell (row and column 1 or more) gets a one-pixel-high panel in the
			// available colour with the same width and margin as a cell.
			for (int columna = 1; columna < tabla.ColumnCount; columna++)
			{
				for (int fila = 1; fila < tabla.RowCount; fila++)
				{
					var control = tabla.GetControlFromPosition(columna, fila);
					if (control == null)
					{
						tabla.Controls.Add(new Panel()
						{
							BackColor = pnlCeldaHorario.colorDisponible,
							Size = new Size(pnlCeldaHorario.Tamaño.Width, 1),
							Location = new Point(0, 0),
							Margin = CellMargin
						}, columna, fila);
					}
				}
			}
		}

		private void dibujarHorario()
		{
			var tabla = new TableLayoutPanel();
			tabla.Dock = DockStyle.Top;
			tabla.AutoSize = true;
			int columna = 1;
			tabla.RowCount = 1;
			// Using i % 7 maps 1 to 6 to Monday through Saturday and 7 to Sunday, which puts
			// Sunday last. Days missing from Horas get no column.
			for (int i = 1; i <= 7; i++)
			{
				var dia = (DayOfWeek)(i % 7);
				if (!horario.Horas.ContainsKey(dia)) continue;
				var Horas = horario.Horas[dia];
				// Column 0 is kept for time labels, so each present day widens the table by one
				// column.
				tabla.ColumnCount = ++columna;
				crearEtiqueta(tabla, Fechas.GetNombreDia(dia), columna - 1, 0);
				foreach (var bloque in Horas)
				{
					var celda = new pnlCeldaHorario(bloque.Item2);
					celda.Margin = CellMargin;
					celda.FechasSeleccionadas += Celda_FechasSeleccionadas;
					// ObtenerFila may insert a row and shift cells, and it runs before Add places
					// the new cell at the row it returns.
					tabla.Controls.Add(celda, columna - 1, ObtenerFila(bloque.Item1, DuracionServicio, tabla));
				}
			}
			rellenarCeldasVacias(tabla);
			pnlContenido.Controls.Add(tabla);
		}

		private void Inicializar()
		{
			lblNombre.Text = usuario.nombre;
			// A message from horario comes first. An empty Horas gets a fixed notice, and only
			// otherwise is the grid drawn.
			if (!string.IsNullOrEmpty(horario.Mensaje))
				dibujarMensaje(horario.Mensaje);
			else if (horario.Horas.Count == 0)
				dibujarMensaje("No se ha encontrado ninguna franja horaria disponible que abarque todo el período seleccionado");
			else dibujarHorario();
		}

		private void Celda_FechasSeleccionadas(pnlCeldaHorario celda)
		{
			if (FechasSeleccionadas != null) FechasSeleccionadas(usuario, celda);
		}
	}
}
