/*
 * Sets the centre of a batch of client or case-file rows to one chosen centre.
 * ObtenerListaValoresSeleccionables builds the choices offered to the user, keyed by description.
 * The base class later passes the chosen KeyValuePair back as the second item of the argument
 * array that MetodoCambioProgreso reads. Each row is then routed by Tabla to a per-table update,
 * which skips rows of another company and adds to the base-class changed and ignored counters.
 */
using Comun.Auxiliar;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Depuracion
{
    public class CambioBloqueCentros : CambioEnBloque
    {
        public CambioBloqueCentros(string instancia, int numEmpresa, FactoriaCambioBloque.TablaDepuracion tabla)
        {
            Campo = "Centro";
            Instancia = instancia;
            NumEmpresa = numEmpresa;
            Tabla = tabla;
        }

        public override Dictionary<string, object> ObtenerListaValoresSeleccionables()
        {
            Dictionary<string, object> listaValores = new Dictionary<string, object>();
            // The "Ninguno" entry carries -1, which MetodoCambioProgreso turns into null so the
            // centre is cleared.
            listaValores.Add("Ninguno", -1);

            DataTable dtSelecc = Modelo.Factorias.Servicios.ServicioCentros.obtenerCentros(Instancia, NumEmpresa);
            foreach (DataRow dr in dtSelecc.Rows)
            {
                string centro = Convert.ToString(dr["sdescripcion"]);
                // The description is the dictionary key, so when two centres share a description
                // only the first id is kept.
                if (!listaValores.ContainsKey(centro))
                    listaValores.Add(centro, Convert.ToInt32(dr["id"]));
            }

            return listaValores;
        }

        protected override void MetodoCambioProgreso(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] parametros = (object[])e.Argument;
            DataView datos = (DataView)parametros[0];
            KeyValuePair<string, object> valorCentro = (KeyValuePair<string, object>)parametros[1];

            // Any value of zero or below, such as the -1 of "Ninguno", becomes null and is written
            // as an empty centre.
            int? idCentro = Convert.ToInt32(valorCentro.Value);
            idCentro = (idCentro > 0) ? idCentro : null;

            int numPaso = 0;
            foreach (DataRowView fila in datos)
            {
                sender.SetProgress((++numPaso) / datos.Count, string.Format("Cambiando {0} al elemento {1}/{2}",
                                                                                 Campo, numPaso, datos.Count));

                // Only Clientes and Expedientes are handled here; rows of any other table pass
                // through without being changed or counted.
                switch (Tabla)
                {
                    case FactoriaCambioBloque.TablaDepuracion.Clientes:
                        ActualizarCentroClientes(fila.Row, idCentro);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Expedientes:
                        ActualizarCentroExpediente(fila.Row, idCentro);
                        break;
                }
            }
        }

        private void ActualizarCentroExpediente(DataRow fila, int? idCentro)
        {
            int numexp = (int)fila["inumexp"];
            int year = (int)fila["iyear"];

            // This is the same company check as DatosDeOtraEmpresa in the base class: a row whose
            // empresaBD differs from NumEmpresa is counted as ignored and left unchanged, and when
            // the column is absent every row is updated.
            if (fila.Table.Columns.Contains("empresaBD"))
            {
                int empresaBD = Convert.ToInt32(fila["empresaBD"]);
                if (empresaBD != NumEmpresa)
                {
                    NumElementosIgnorados++;
                    return;
                }
            }

            Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpedienteCampo(Instancia, NumEmpresa, numexp, year, "idcentros", idCentro);
            ++NumElementosCambiados;
        }

        private void ActualizarCentroClientes(DataRow fila, int? idCentro)
        {
            int icodcli = (int)fila["icodcli"];

            if (fila.Table.Columns.Contains("empresaBD"))
            {
                int empresaBD = Convert.ToInt32(fila["empresaBD"]);
                if (empresaBD != NumEmpresa)
                {
                    NumElementosIgnorados++;
                    return;
                }
            }

            Modelo.Factorias.Servicios.ServicioClientes.actualizarCampoClienteNumerico(Instancia, NumEmpresa, "idcentros", idCentro, icodcli);
            ++NumElementosCambiados;
        }
    }
}
