/*
 * Builds a landscape DevExpress report entirely inside a single report header band, with labels
 * stacked from top to bottom. A running y offset starts at 0, grows by 65 after the logo and by
 * ALTO_FILA after each line, and finally sets the band height. The table becomes a title line, an
 * optional student line, a column heading line and one text line per row, with values joined by "
 * | ".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Comun.Evaluaciones
{
    /// <summary>
    /// Listado de calificaciones de un expediente (curso) sobre la tabla de
    /// ServicioEvaluaciones.obtenerEvaluacionesAlumnos: una línea por calificación con alumno,
    /// prueba, periodo lectivo, objetivo y calificación. porAlumno: la tabla es de un solo alumno,
    /// que va en la cabecera y no se repite en las líneas.
    /// </summary>
    public class ListadoCalificaciones : XtraReport
    {
        private const float ALTO_FILA = 20F;
        private const float ANCHO_PAGINA = 1000F;

        public ListadoCalificaciones(string instancia, int numEmpresa, DataTable calificaciones, expedien expediente, bool porAlumno, string logo)
        {
            Landscape = true;
            ReportHeaderBand cabecera = new ReportHeaderBand();
            float y = 0;

            // The logo is shown only when a file name is given and the file exists in the
            // configured logo folder; otherwise the lines start at y = 0.
            string rutaLogo = string.IsNullOrEmpty(logo) ? null : Path.Combine(ObtenerConfiguracion.directorioLogo(instancia), logo);
            if (rutaLogo != null && File.Exists(rutaLogo))
            {
                XRPictureBox imagen = new XRPictureBox();
                imagen.ImageUrl = rutaLogo;
                imagen.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
                imagen.LocationFloat = new DevExpress.Utils.PointFloat(0F, y);
                imagen.SizeF = new SizeF(150F, 60F);
                cabecera.Controls.Add(imagen);
                y += 65F;
            }

            y = AñadirLinea(cabecera, "Calificaciones " + (expediente?.descripcion ?? ""), y, true);
            // The student's name and NIF are taken from the first row; with an empty table this
            // line is left out.
            if (porAlumno && calificaciones.Rows.Count > 0)
                y = AñadirLinea(cabecera, string.Format("{0} {1}", calificaciones.Rows[0]["snombrecli"], calificaciones.Rows[0]["snifcli"]).Trim(), y, true);

            List<string> columnas = new List<string>();
            if (!porAlumno) columnas.Add("snombrecli");
            columnas.AddRange(new[] { "PruebaEvaluable", "PeriodoLectivo", "Objetivo", "CalificacionPuntuacion" });
            // Columns missing from the table are dropped, so fila[c] and titulos[c] are only ever
            // asked for known names.
            columnas = columnas.Where(c => calificaciones.Columns.Contains(c)).ToList();

            Dictionary<string, string> titulos = new Dictionary<string, string>()
            {
                { "snombrecli", "Alumno" }, { "PruebaEvaluable", "Prueba" }, { "PeriodoLectivo", "Periodo" },
                { "Objetivo", "Objetivo" }, { "CalificacionPuntuacion", "Calificación" }
            };
            y = AñadirLinea(cabecera, string.Join(" | ", columnas.Select(c => titulos[c])), y, true);
            foreach (DataRow fila in calificaciones.Rows)
                y = AñadirLinea(cabecera, string.Join(" | ", columnas.Select(c => Convert.ToString(fila[c]))), y, false);

            cabecera.HeightF = y;
            Bands.Add(cabecera);
        }

        /// <summary>
        /// Adds one full-width label at y and returns the next free y; with y = 65 the label sits
        /// at 65 and 85 is returned.
        /// </summary>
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
