/*
 * Counts the rows visible in the table's default view, and how many of those are marked as
 * associated.
 */
using Comun.AppContext;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun
{
    public class ResumenPanelLexnet : ResumenPanel
    {
        private const string IND_TOTAL = "Total";
        private const string IND_ASOCIADAS = "Asociadas";

        public ResumenPanelLexnet()
        {
            // Both indicators exist from construction with "0", so they have a value before any
            // data is loaded.
            dictIndicadores = new Dictionary<string, MNIndicador>() { { IND_TOTAL, new MNIndicador() { Etiqueta = IND_TOTAL, Name = IND_TOTAL, Valor = "0" } },
                                                                      { IND_ASOCIADAS, new MNIndicador() { Etiqueta = IND_ASOCIADAS, Name = IND_ASOCIADAS, Valor = "0" } }};

        }

        protected override void CalcularIndicadores(DataTable datos, bool reload = false)
        {
            if (ObtenerIndicador(IND_TOTAL) != null)
                dictIndicadores[IND_TOTAL].Valor = "" + datos.DefaultView.Count;
            // asociado is compared as text, so only values that print as "1" count; DBNull prints
            // as empty and is not counted.
            if (ObtenerIndicador(IND_ASOCIADAS) != null)
                dictIndicadores[IND_ASOCIADAS].Valor = "" + datos.DefaultView.OfType<DataRowView>().Where(x => ("" + x.Row["asociado"]) == "1").Count();
        }
    }
}
