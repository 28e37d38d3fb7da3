/*
 * Recalculates the panel's four indicators from the rows of the table's default view. The
 * constructor registers every indicator with the value "0". The override then counts rows and adds
 * up the time each time the data is recalculated.
 */
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.Historial
{
    /// <summary>
    /// Indicadores del historial: número de actuaciones, prioritarias, pendientes y, con
    /// TimeReport, el tiempo total (segundos, en hh:mm:ss). Cuenta las filas visibles del filtro.
    /// </summary>
    public class ResumenPanelHisto : ResumenPanel
    {
        private const string IND_ACTUACIONES = "Actuaciones";
        private const string IND_PRIORITARIAS = "Prioritarias";
        private const string IND_PENDIENTES = "Pendientes";
        private const string IND_TIEMPO = "Tiempo";

        public bool TimeReport { get; set; }

        public ResumenPanelHisto()
        {
            // Each indicator's key is also its label and control name.
            dictIndicadores = new Dictionary<string, MNIndicador>();
            foreach (string indicador in new[] { IND_ACTUACIONES, IND_PRIORITARIAS, IND_PENDIENTES, IND_TIEMPO })
                dictIndicadores.Add(indicador, new MNIndicador() { Etiqueta = indicador, Name = indicador, Valor = "0" });
        }

        protected override void CalcularIndicadores(DataTable datos, bool reload = false)
        {
            // Reading DefaultView applies the current row filter, so rows hidden by the filter are
            // not counted.
            List<DataRow> filas = datos.DefaultView.OfType<DataRowView>().Select(v => v.Row).ToList();

            dictIndicadores[IND_ACTUACIONES].Valor = "" + filas.Count;
            // Values are compared as text against "1". A missing column gives 0. For pending
            // entries, any value other than "1", including DBNull, counts.
            dictIndicadores[IND_PRIORITARIAS].Valor = "" + (datos.Columns.Contains("alertas") ? filas.Count(r => ("" + r["alertas"]) == "1") : 0);
            dictIndicadores[IND_PENDIENTES].Valor = "" + (datos.Columns.Contains("acturealizada") ? filas.Count(r => ("" + r["acturealizada"]) != "1") : 0);

            long segundos = 0;
            if (datos.Columns.Contains("tiempo"))
                foreach (DataRow r in filas)
                {
                    long valor;
                    // Empty or non-numeric values are skipped. For example, "30", "" and "90" add
                    // up to 120, which is passed as "120".
                    if (long.TryParse("" + r["tiempo"], out valor)) segundos += valor;
                }
            dictIndicadores[IND_TIEMPO].Valor = FormatoTiempo("" + segundos);
            // The time is always calculated, but it is shown only when TimeReport is set.
            dictIndicadores[IND_TIEMPO].Visible = TimeReport;
        }
    }
}
