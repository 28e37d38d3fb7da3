/*
 * Draws an audiogram on the panel. A dB grid runs from -10 at the top to 120 at the bottom,
 * against the service's frequencies spread evenly from left to right, with one line and its
 * markers per series. The constructor reads the frequency list and turns each of the four
 * dictionaries into a series of frequency-to-dB values. Paint redraws everything from these
 * fields, and Resize invalidates the panel so the chart rescales. Right-ear series are red and
 * left-ear blue; bone-conduction series are dashed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Audiometria
{
    /// <summary>
    /// Audiograma de una audiometría: umbral (dB) por frecuencia de las vías aérea y ósea de cada oído, con los
    /// símbolos habituales (derecho rojo: aérea O, ósea &lt;; izquierdo azul: aérea X, ósea &gt;).
    /// Los diccionarios son los de ServicioAudiometria.ObtenerCamposPorPropiedadAudioMet (zona + HZ + frecuencia).
    /// </summary>
    public partial class frmGraficaAudiometria : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// PosicionY maps DB_MIN to the top edge and DB_MAX to the bottom, so higher thresholds
        /// appear lower on the chart.
        /// </summary>
        private const int DB_MIN = -10;
        private const int DB_MAX = 120;

        /// <summary>
        /// Parsed once with int.Parse, which throws if any entry from the service is not a number.
        /// </summary>
        private readonly int[] frecuencias;
        private readonly List<Serie> series = new List<Serie>();

        /// <summary>
        /// Valores maps frequency in Hz to dB; Zona selects the marker drawn by DibujarSimbolo.
        /// </summary>
        private class Serie
        {
            public string Zona;
            public Color Color;
            public bool Discontinua;
            public Dictionary<int, int> Valores;
        }

        public frmGraficaAudiometria(Dictionary<string, string> datosOOI, Dictionary<string, string> datosOOD,
            Dictionary<string, string> datosAOI, Dictionary<string, string> datosAOD, string nombreCliente, DateTime fecha)
        {
            InitializeComponent();
            // The axis columns come only from this list; values for other frequencies are never
            // drawn.
            frecuencias = new Modelo.Servicios.ServicioAudiometria.ServicioAudiometria().frecuencias.Select(int.Parse).ToArray();
            Text = string.Format("Audiometría - {0} - {1:dd/MM/yyyy}", nombreCliente, fecha);

            // Series are painted in this order, so left-ear lines are drawn over right-ear ones
            // where they cross.
            series.Add(CrearSerie("AOD", datosAOD, Color.Red, false));
            series.Add(CrearSerie("OOD", datosOOD, Color.Red, true));
            series.Add(CrearSerie("AOI", datosAOI, Color.Blue, false));
            series.Add(CrearSerie("OOI", datosOOI, Color.Blue, true));
        }

        private static Serie CrearSerie(string zona, Dictionary<string, string> datos, Color color, bool discontinua)
        {
            var valores = new Dictionary<int, int>();
            // A null dictionary yields an empty series that draws nothing.
            foreach (var dato in datos ?? new Dictionary<string, string>())
            {
                int frecuencia, valor;
                // Uppercases the key and strips the zone and HZ to leave the frequency: under
                // "AOD", "AODHZ1000" becomes "1000". Keys or values that do not parse are skipped,
                // and a repeated frequency keeps the last value read.
                string clave = dato.Key.ToUpper().Replace(zona, "").Replace("HZ", "");
                if (int.TryParse(clave, out frecuencia) && int.TryParse(dato.Value, out valor))
                    valores[frecuencia] = valor;
            }
            return new Serie() { Zona = zona, Color = color, Discontinua = discontinua, Valores = valores };
        }

        private void pnlGrafica_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Leaves 50 px on the left for dB labels, 30 px on the right, and 30 px top and bottom
            // for labels. The designer's 684x421 panel gives an area of 604x361 starting at (50,
            // 30).
            Rectangle area = new Rectangle(50, 30, pnlGrafica.Width - 80, pnlGrafica.Height - 60);
            // When the window is too small for a positive area, nothing is drawn.
            if (area.Width <= 0 || area.Height <= 0) return;

            using (Pen rejilla = new Pen(Color.LightGray))
            using (Font fuente = new Font("Tahoma", 8F))
            {
                // Draws 14 horizontal lines: -10, 0, 10 and so on up to 120.
                for (int db = DB_MIN; db <= DB_MAX; db += 10)
                {
                    float y = PosicionY(area, db);
                    g.DrawLine(rejilla, area.Left, y, area.Right, y);
                    g.DrawString(db.ToString(), fuente, Brushes.Gray, area.Left - 35, y - 7);
                }
                for (int i = 0; i < frecuencias.Length; i++)
                {
                    float x = PosicionX(area, i);
                    g.DrawLine(rejilla, x, area.Top, x, area.Bottom);
                    g.DrawString(frecuencias[i].ToString(), fuente, Brushes.Gray, x - 14, area.Top - 18);
                }
                g.DrawString("dB", fuente, Brushes.Gray, area.Left - 35, area.Bottom + 8);
                g.DrawString("Hz", fuente, Brushes.Gray, area.Right + 14, area.Top - 18);
            }

            foreach (Serie serie in series)
            {
                List<PointF> puntos = new List<PointF>();
                for (int i = 0; i < frecuencias.Length; i++)
                {
                    int valor;
                    // Missing frequencies are skipped, so the line joins the nearest present
                    // points across the gap.
                    if (serie.Valores.TryGetValue(frecuencias[i], out valor))
                        puntos.Add(new PointF(PosicionX(area, i), PosicionY(area, valor)));
                }
                using (Pen pen = new Pen(serie.Color, 2F))
                {
                    if (serie.Discontinua) pen.DashStyle = DashStyle.Dash;
                    // DrawLines needs at least two points; a series with a single value shows only
                    // its marker.
                    if (puntos.Count > 1) g.DrawLines(pen, puntos.ToArray());
                    foreach (PointF p in puntos)
                        DibujarSimbolo(g, pen, serie.Zona, p);
                }
            }
        }

        private static void DibujarSimbolo(Graphics g, Pen pen, string zona, PointF p)
        {
            const float r = 5F;
            // A fresh pen takes only the color, so markers stay solid even on dashed series.
            using (Pen trazo = new Pen(pen.Color, 2F))
            {
                // A zone other than these four draws no marker.
                switch (zona)
                {
                    case "AOD":
                        g.DrawEllipse(trazo, p.X - r, p.Y - r, 2 * r, 2 * r);
                        break;
                    case "AOI":
                        g.DrawLine(trazo, p.X - r, p.Y - r, p.X + r, p.Y + r);
                        g.DrawLine(trazo, p.X - r, p.Y + r, p.X + r, p.Y - r);
                        break;
                    case "OOD":
                        // Draws a "<" shape, the marker for the right bone series.
                        g.DrawLines(trazo, new[] { new PointF(p.X + r, p.Y - r), new PointF(p.X - r, p.Y), new PointF(p.X + r, p.Y + r) });
                        break;
                    case "OOI":
                        // Draws a ">" shape, the marker for the left bone series.
                        g.DrawLines(trazo, new[] { new PointF(p.X - r, p.Y - r), new PointF(p.X + r, p.Y), new PointF(p.X - r, p.Y + r) });
                        break;
                }
            }
        }

        private float PosicionX(Rectangle area, int indice)
        {
            // Splits the width into Length - 1 gaps, so the first frequency sits on the left edge
            // and the last on the right. With 7 frequencies and width 600, index 3 lands at Left +
            // 300. With fewer than two frequencies, every point sits at the left edge and the
            // division is never made.
            return area.Left + (frecuencias.Length < 2 ? 0 : indice * (float)area.Width / (frecuencias.Length - 1));
        }

        private static float PosicionY(Rectangle area, int db)
        {
            // With Top 30 and Height 390, 0 dB gives 30 + 10 × 390 / 130 = 60. Values outside
            // -10..120 are not clamped and fall outside the grid.
            return area.Top + (db - DB_MIN) * (float)area.Height / (DB_MAX - DB_MIN);
        }

        private void pnlGrafica_Resize(object sender, EventArgs e)
        {
            // Repaints the whole panel so the grid and points are recomputed for the new size, not
            // just the newly exposed strip.
            pnlGrafica.Invalidate();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
