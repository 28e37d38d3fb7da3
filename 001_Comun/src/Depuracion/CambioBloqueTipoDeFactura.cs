/*
 * Sets or clears the invoice type of each selected invoice, offering Ninguno plus the company's
 * invoice types as choices.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class CambioBloqueTipoDeFactura : CambioEnBloque
    {
        public CambioBloqueTipoDeFactura(string instancia, int numEmpresa, FactoriaCambioBloque.TablaDepuracion tabla)
        {
            Campo = "Tipo de Factura";
            Instancia = instancia;
            NumEmpresa = numEmpresa;
            Tabla = tabla;
        }

        public override Dictionary<string, object> ObtenerListaValoresSeleccionables()
        {
            var valores = new Dictionary<string, object>();
            // Ninguno is added first with -1, so it keeps its place even if a type has the same
            // description; later repeated descriptions are dropped.
            valores.Add("Ninguno", -1);
            DataTable tipos = ServicioFacturacion.obtenertiposfactura(Instancia, NumEmpresa);
            foreach (DataRow fila in tipos.Rows)
            {
                string descripcion = Convert.ToString(fila["descripcion"]);
                if (!valores.ContainsKey(descripcion))
                    valores.Add(descripcion, Convert.ToInt32(fila["id"]));
            }
            return valores;
        }

        protected override void MetodoCambioProgreso(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            DataView datos = (DataView)args[0];
            KeyValuePair<string, object> kvp = (KeyValuePair<string, object>)args[1];
            int? idtipofact = Convert.ToInt32(kvp.Value);
            // Any id of zero or below, including the -1 for Ninguno, is stored as null.
            if (idtipofact <= 0) idtipofact = null;
            int i = 0; // Contador del progreso
            foreach (DataRowView filaView in datos)
            {
                // Every row goes through the same helper, since only invoices are handled here.
                sender.SetProgress(++i / datos.Count, string.Format("Cambiando {0} al elemento {1}/{2}", Campo, i, datos.Count));
                ActualizarTipoDeFactura(filaView.Row, idtipofact);
            }
        }

        /// <summary>
        /// Invoices are keyed by number, year, codsubusu and serie. A row whose empresaBD column
        /// differs from NumEmpresa is counted as ignored and not updated.
        /// </summary>
        private void ActualizarTipoDeFactura(DataRow fila, int? idtipofact)
        {
            int inumf = (int)fila["inumfactura"];
            int yearf = (int)fila["yearfact"];
            int codserie = (int)fila["codsubusu"];
            string serie = fila["serie"].ToString();
            if (fila.Table.Columns.Contains("empresaBD"))
            {
                int empresaFila = Convert.ToInt32(fila["empresaBD"]);
                if (empresaFila != NumEmpresa)
                {
                    NumElementosIgnorados++;
                    return;
                }
            }
            // Only the idtipofact column is written, always under NumEmpresa.
            ServicioFacturacion.actualizarFacturaCampo(Instancia, NumEmpresa, inumf, yearf, codserie, serie, "idtipofact", idtipofact);
            NumElementosCambiados++;
        }
    }
}
