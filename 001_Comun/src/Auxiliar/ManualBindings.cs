/*
 * Each helper reads or writes a single control on its own. Every reader turns empty or unparseable
 * input into null rather than throwing, so the result can go straight into a nullable property.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Controles;
using DevExpress.XtraEditors;

namespace Comun.Auxiliar
{
    /// <summary> Paso de valores entre los controles de edición y las entidades, sin DataBindings </summary>
    public static class ManualBindings
    {
        public static void asignarNota(RichHtmlEditor editor, string nota)
        {
            // A null note is stored as an empty string, so the editor never holds null text.
            editor.TextoRtf = nota ?? string.Empty;
        }

        public static string getNota(RichHtmlEditor editor)
        {
            return editor.TextoRtf;
        }

        public static string FormatearPrecio(double? precio)
        {
            // Null in gives null out; otherwise the value gets two decimals and the current
            // culture's separators, so 1234.5 becomes "1,234.50" under en-US.
            return precio?.ToString("N2", CultureInfo.CurrentCulture);
        }

        public static decimal? obtenerDecimal(NumericTextBox campo)
        {
            object valor = campo.DecimalValueNullable;
            return valor == null ? (decimal?)null : Convert.ToDecimal(valor);
        }

        public static double? obtenerDouble(NumericTextBox campo)
        {
            // Goes through the decimal reader, so an empty field yields null rather than 0.
            decimal? valor = obtenerDecimal(campo);
            return valor == null ? (double?)null : Convert.ToDouble(valor.Value);
        }

        public static double? obtenerDouble(TextBox campo)
        {
            double valor;
            // NumberStyles.Any lets thousands separators, currency symbols and signs of the
            // current culture through; text that still fails to parse gives null.
            return double.TryParse(campo.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out valor) ? valor : (double?)null;
        }

        public static DateTime? obtenerFecha(MNCampo campo)
        {
            object valor = campo.Valor;
            // A boxed DateTime is returned as is; anything else is parsed from its text, and a
            // null or unparseable value gives null.
            if (valor is DateTime fecha) return fecha;
            DateTime resultado;
            return valor != null && DateTime.TryParse(valor.ToString(), out resultado) ? resultado : (DateTime?)null;
        }

        public static DateTime? obtenerFecha(this MNDateEdit campo)
        {
            return campo.NullableDateTime;
        }

        public static DateTime? obtenerFecha(this DateEdit campo)
        {
            return campo.EditValue is DateTime fecha ? fecha : (DateTime?)null;
        }

        public static DateTime? obtenerHora(MaskedTextBox campo)
        {
            DateTime hora;
            return DateTime.TryParseExact(campo.Text, new[] { "HH:mm", "H:mm", "HH:mm:ss" }, CultureInfo.CurrentCulture, DateTimeStyles.None, out hora) ? hora : (DateTime?)null;
        }

        public static void ponerFecha(DateEdit campo, DateTime? fecha)
        {
            campo.EditValue = fecha;
        }
    }
}
