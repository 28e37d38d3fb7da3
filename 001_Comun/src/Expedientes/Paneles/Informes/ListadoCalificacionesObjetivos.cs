/*
 * Builds a landscape report whose whole content sits in one report header band: an optional logo,
 * a title, a student line, an optional address, a column caption row and one text row per table
 * row. Each line is a label placed by AñadirLinea, which takes the current vertical offset and
 * returns the next one. That offset is threaded through the constructor and finally becomes the
 * band height. Only the listed columns that the table actually has are printed, in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;
using Modelo.Configuracion;

namespace Comun.Evaluaciones
{
    /// <summary>
    /// Calificaciones de un alumno por objetivo, sobre la tabla de
    /// ServicioEvaluaciones.obtenerEvaluacionesAlumnos: cabecera con el alumno (nombre, NIF y
    /// dirección) y una línea por calificación con objetivo, fecha, prueba y calificación. Sin
    /// todasLasPruebas, la prueba de la primera fila va en el título.
    /// </summary>
    public class ListadoCalificacionesObjetivos : XtraReport
    {
        /// <summary>
        /// Height of every label; AñadirLinea advances the offset by exactly this amount.
        /// </summary>
        private const float ALTO_FILA = 20F;
        /// <summary>
        /// Width given to every label, whatever the length of its text.
        /// </summary>
        private const float ANCHO_PAGINA = 1000F;

        /// <summary>
        /// The table is only read here, row by row, and is not bound as a data source, so the
        /// report shows the rows present at construction.
        /// </summary>
        public ListadoCalificacionesObjetivos(string instancia, int numEmpresa, DataTable calificaciones, bool todasLasPruebas, string nombreAlumno, string nifAlumno, string direccionAlumno, string logo)
        {
            Landscape = true;
            ReportHeaderBand cabecera = new ReportHeaderBand();
            float y = 0;

            // An empty logo name skips the directory lookup, and a name whose file does not exist
            // is skipped by the next check.
            string rutaLogo = string.IsNullOrEmpty(logo) ? null : Path.Combine(ObtenerConfiguracion.directorioLogo(instancia), logo);
            if (rutaLogo != null && File.Exists(rutaLogo))
            {
                XRPictureBox imagen = new XRPictureBox();
                imagen.ImageUrl = rutaLogo;
                imagen.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
                imagen.LocationFloat = new DevExpress.Utils.PointFloat(0F, y);
                imagen.SizeF = new SizeF(150F, 60F);
                cabecera.Controls.Add(imagen);
                // The 60-unit picture plus a 5-unit gap; without a logo the title starts at 0.
                y += 65F;
            }

            string titulo = "Calificaciones por objetivo";
            // The column check keeps the indexer from throwing on tables without PruebaEvaluable.
            // Only the first row's test is used, even if later rows name other tests.
            if (!todasLasPruebas && calificaciones.Rows.Count > 0 && calificaciones.Columns.Contains("PruebaEvaluable"))
                titulo += " - " + calificaciones.Rows[0]["PruebaEvaluable"];
            y = AñadirLinea(cabecera, titulo, y, true);
            // Trim drops the separating space when the name or the NIF is empty; with both empty
            // the line is blank but still takes a row.
            y = AñadirLinea(cabecera, string.Format("{0} {1}", nombreAlumno, nifAlumno).Trim(), y, true);
            if (!string.IsNullOrEmpty(direccionAlumno))
                y = AñadirLinea(cabecera, direccionAlumno, y, false);

            // The array order sets the column order, and dropping absent columns keeps the caption
            // row and every data row aligned on the same list.
            List<string> columnas = new[] { "Objetivo", "FechaObjetivo", "PruebaEvaluable", "PeriodoLectivo", "CalificacionPuntuacion" }
                .Where(c => calificaciones.Columns.Contains(c)).ToList();
            Dictionary<string, string> titulos = new Dictionary<string, string>()
            {
                { "Objetivo", "Objetivo" }, { "FechaObjetivo", "Fecha" }, { "PruebaEvaluable", "Prueba" },
                { "PeriodoLectivo", "Periodo" }, { "CalificacionPuntuacion", "Calificación" }
            };
            // Every possible entry of columnas is a key of titulos, so the lookup cannot miss.
            y = AñadirLinea(cabecera, string.Join(" | ", columnas.Select(c => titulos[c])), y, true);
            foreach (DataRow fila in calificaciones.Rows)
                y = AñadirLinea(cabecera, string.Join(" | ", columnas.Select(c => fila[c] is DateTime fecha ? fecha.ToShortDateString() : Convert.ToString(fila[c]))), y, false);

            // With a logo, no address and two rows, y is 65 + 20 × 5 = 165, which is just enough
            // to hold every label.
            cabecera.HeightF = y;
            Bands.Add(cabecera);
        }

        private static float AñadirLinea(Band banda, string texto, float y, bool negrita)
        {
            XRLabel linea = new XRLabel();
            linea.Font = new Font("Tahoma", 8.25F, negrita ? FontStyle.Bold : FontStyle.Regular);
            linea.Text = texto;
            linea.LocationFloat = new DevExpress.Utils.PointFloat(0F, y);
            linea.SizeF = new SizeF(ANCHO_PAGINA, ALTO_FILA);
            banda.Controls.Add(linea);
            return y + ALTO_FILA;
        }
    }
}
