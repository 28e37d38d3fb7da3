using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler.Reporting;
using Modelo.Entidades;

namespace Comun.Expedientes.Proyectos
{
    /// <summary>
    /// Impresión de la vista Gantt de tareas: en la cabecera, la lista de tareas con las columnas
    /// visibles del gestor (título = texto, valor = campo de la tabla); debajo, las tareas del
    /// intervalo del planificador que se le asigne en SchedulerAdapter.
    /// </summary>
    public class ImprimirVistaGantt : XtraSchedulerReport
    {
        private const float ALTO_FILA = 20F;
        private const float ANCHO_PAGINA = 1000F;

        public ImprimirVistaGantt(DataTable tabla, List<gestorcolumna> columnas)
        {
            Landscape = true;

            List<gestorcolumna> visibles = (columnas ?? new List<gestorcolumna>())
                .Where(c => c.visible && !string.IsNullOrEmpty(c.campo) && tabla != null && tabla.Columns.Contains(c.campo))
                .OrderBy(c => c.orden ?? int.MaxValue)
                .ToList();

            ReportHeaderBand cabecera = new ReportHeaderBand();
            float y = 0;

            XRLabel titulos = new XRLabel();
            titulos.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            titulos.Text = string.Join(" | ", visibles.Select(c => c.texto ?? c.nombre));
            titulos.LocationFloat = new DevExpress.Utils.PointFloat(0F, y);
            titulos.SizeF = new SizeF(ANCHO_PAGINA, ALTO_FILA);
            cabecera.Controls.Add(titulos);
            y += ALTO_FILA;

            if (tabla != null)
            {
                foreach (DataRow fila in tabla.Rows)
                {
                    XRLabel linea = new XRLabel();
                    linea.Font = new Font("Tahoma", 8.25F);
                    linea.Text = string.Join(" | ", visibles.Select(c => Convert.ToString(fila[c.campo])));
                    linea.LocationFloat = new DevExpress.Utils.PointFloat(0F, y);
                    linea.SizeF = new SizeF(ANCHO_PAGINA, ALTO_FILA);
                    cabecera.Controls.Add(linea);
                    y += ALTO_FILA;
                }
            }

            cabecera.HeightF = y;
            Bands.Add(cabecera);
        }
    }
}
