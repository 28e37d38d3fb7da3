/*
 * Static helpers that turn loosely typed values into numbers through their string form, fill a
 * tariff-table combo, and run a task behind a modal progress dialog. The parsing helpers do not
 * throw: null or unparseable input yields 0, or the original text for Redondear.
 */
using Controles;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using ModeloCloudClienteServidor;
using System;
using System.ComponentModel;
using System.Web.SessionState;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class Utiles
    {
        public static int ObtenerValorEntero(object valor)
        {
            int resultado = 0;
            string cadenavalor = Convert.ToString(valor);
            // Parsing goes through the string form, so a value like 3.7 fails and returns 0 rather
            // than being truncated to 3.
            int.TryParse(cadenavalor, out resultado);
            return resultado;
        }

        public static decimal? ObtenerNullableDecimal(object valor)
        {
            decimal resultado = 0;
            decimal.TryParse(Convert.ToString(valor), out resultado);
            // Zero and unparseable input both become null, so a real 0 cannot be told apart from
            // no value.
            return resultado == 0 ? default(decimal?) : resultado;
        }

        public static decimal ObtenerValorDecimal(object valor)
        {
            decimal resultado = 0;
            decimal.TryParse(Convert.ToString(valor), out resultado);
            return resultado;
        }

        public static string Redondear(object objValor)
        {
            string sValor = Convert.ToString(objValor);
            decimal valor;
            // decimal.Round uses banker's rounding, so 2.345 becomes 2.34 and 2.355 becomes 2.36.
            if (decimal.TryParse(sValor, out valor))
                return Convert.ToString(decimal.Round(valor, 2));
            else
                return sValor;
        }

        /// <summary>
        /// True only for a parseable non-zero number; text, null and 0 all give false.
        /// </summary>
        public static bool TieneValor(object objValor)
        {
            decimal resultado = 0;
            decimal.TryParse(Convert.ToString(objValor), out resultado);
            return resultado != 0;
        }

        public static void CargarComboTablasAranceles(MNCampo campoCombo, string instancia)
        {
            ((ComboBox)campoCombo.CampoCombo).DataSource = ServicioAranceles.ObtenerListadoTablasArancel(instancia);
            ((ComboBox)campoCombo.CampoCombo).DisplayMember = "Etiqueta";
            ((ComboBox)campoCombo.CampoCombo).ValueMember = "Id";
            ((ComboBox)campoCombo.CampoCombo).DropDownWidth = 400;
        }

        /// <summary>
        /// Runs metodoProgreso through the form's DoWork event while the dialog is shown modally;
        /// any result other than OK shows the form's own error message.
        /// </summary>
        public static void EjecutarProgreso(string textoProgreso, object parametro, ProgressForm.DoWorkEventHandler metodoProgreso)
        {
            ProgressForm form = new ProgressForm();
            form.Style = ProgressBarStyle.Blocks;
            form.Text = textoProgreso;
            if (parametro != null)
                form.Argument = parametro;
            form.DoWork += metodoProgreso;
            if (form.ShowDialog() != DialogResult.OK)
                form.ShowErrorMessage();
            else
                form.Close();
        }

    }
}
