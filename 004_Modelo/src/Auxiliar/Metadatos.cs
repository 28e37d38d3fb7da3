/*
 * Answers display questions about fields: the label comes from Gestor.Etiquetas, visibility is
 * resolved by reflection over several sources, and values become text through either a .NET format
 * string or a summary type handled by the Excel and Fechas helpers. Visibility tries the key in a
 * fixed order: the tipoficherocli form, then a config property, then a public static EtiquetasIni
 * property, then the operator's property. The first source that has the property decides the
 * result. Company config is cached per instance and company for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Modelo.Conversores;
using Modelo.Entidades;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// Labels, visibility and formats of the fields that the templates, task lists and query
    /// screens show. A visibility key is either "tipoficherocli:tipobd:campo", read from the file
    /// type of that table, or the name of a configuration flag (config, EtiquetasIni or the
    /// operator); a key that names nothing leaves the field visible.
    /// </summary>
    public static class Metadatos
    {
        /// <summary>
        /// numero fechas mensuales a partir de inicio (la primera es inicio); en meses más cortos se
        /// toma el último día del mes.
        /// </summary>
        public static System.Collections.Generic.List<System.DateTime> generarFechas(System.DateTime inicio, int numero)
        {
            System.Collections.Generic.List<System.DateTime> fechas = new System.Collections.Generic.List<System.DateTime>();
            // Each date is offset from inicio, not from the previous date, so the day does not
            // drift. A start on day 31 gives day 31, then the last day of the next month, then day
            // 31 again. A numero of zero or less gives an empty list.
            for (int i = 0; i < numero; i++)
                fechas.Add(inicio.AddMonths(i));
            return fechas;
        }

        /// <summary>
        /// The first segment that marks a three-part key as a file-type lookup rather than a flag
        /// name.
        /// </summary>
        private const string PREFIJO_TIPOFICHEROCLI = "tipoficherocli";

        /// <summary>
        /// Keyed by instance and company. Entries are added once and never replaced or removed.
        /// </summary>
        private static Dictionary<string, config> _configuraciones = new Dictionary<string, config>();

        public static string obtenerEtiqueta(string instancia, int numEmpresa, string tabla, string campo, int origen)
        {
            return Modelo.Gestor.Etiquetas.ObtenerEtiqueta(instancia, numEmpresa, tabla, campo, origen);
        }

        public static bool obtenerVisibilidad(string instancia, int numEmpresa, string permiso)
        {
            return obtenerVisibilidad(instancia, numEmpresa, permiso, null, null);
        }

        public static bool obtenerVisibilidad(string instancia, int numEmpresa, string permiso, Operador operador, int? codusu = null)
        {
            // A null or empty key places no restriction on the field.
            if (String.IsNullOrEmpty(permiso)) return true;

            string[] partes = permiso.Split(':');
            // Example: "tipoficherocli:3:campo" loads file type 3 and reads its campo property. A
            // key with another prefix or a different number of parts falls through to the flag
            // lookups.
            if (partes.Length == 3 && partes[0] == PREFIJO_TIPOFICHEROCLI)
            {
                // partes[1] must be an integer; otherwise Convert.ToInt32 throws FormatException.
                tipoficherocli tipoFichero = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, Convert.ToInt32(partes[1]));
                // A missing file type, like an unknown property name below, leaves the field
                // visible.
                if (tipoFichero == null) return true;
                PropertyInfo propiedadTipo = typeof(tipoficherocli).GetProperty(partes[2]);
                return propiedadTipo == null || esValorVisible(propiedadTipo.GetValue(tipoFichero, null));
            }

            // GetProperty matches case-sensitively here, so the key must match the config property
            // name exactly.
            PropertyInfo propiedad = typeof(config).GetProperty(permiso);
            if (propiedad != null)
                return esValorVisible(propiedad.GetValue(obtenerConfiguracion(instancia, numEmpresa), null));

            // Only public static properties are read here, with no instance.
            propiedad = typeof(Modelo.Configuracion.EtiquetasIni).GetProperty(permiso, BindingFlags.Public | BindingFlags.Static);
            if (propiedad != null)
                return esValorVisible(propiedad.GetValue(null, null));

            // Operator flags are consulted only when neither config nor EtiquetasIni has a
            // property of that name, and only for callers that pass an operator.
            if (operador != null)
            {
                propiedad = typeof(Operador).GetProperty(permiso);
                if (propiedad != null)
                    return esValorVisible(propiedad.GetValue(operador, null));
            }
            return true;
        }

        public static string formatearValor(object valor, string formato)
        {
            // Null and DBNull both print as empty text, so database nulls need no special handling
            // by callers.
            if (valor == null || valor is DBNull) return "";
            // The format applies only to IFormattable values such as numbers and dates, using the
            // current culture because the provider is null. Other values fall back to ToString.
            if (!String.IsNullOrEmpty(formato) && valor is IFormattable)
                return ((IFormattable)valor).ToString(formato, null);
            return valor.ToString();
        }

        public static string formatearValor(object valor, TipoResumen tipo)
        {
            if (valor == null || valor is DBNull) return "";
            switch (tipo)
            {
                case TipoResumen.Tiempo:
                    return Excel.FormatoTiempo(valor);
                case TipoResumen.TiempoConDias:
                    // The value is read as whole seconds through Convert.ToInt64 before
                    // formatting.
                    return Fechas.FormatearSegundosEnHoras(Convert.ToInt64(valor));
                case TipoResumen.Entero:
                    return Excel.FormatoEntero(valor);
                case TipoResumen.Dinero:
                    return Excel.FormatoNumerico(valor);
                case TipoResumen.Porciento:
                    // The sign is appended without multiplying, so the value must already be a
                    // percentage: 12.5 prints as the decimal text of 12.5 followed by %.
                    return Excel.FormatoDecimal(valor) + "%";
                default:
                    // Any other summary type, including ones added later, uses the decimal format.
                    return Excel.FormatoDecimal(valor);
            }
        }

        public static Modelo.Odontogramas.Auxiliar.Config ConfigOdontograma(string instancia, int numEmpresa, int codusu)
        {
            return new Modelo.Odontogramas.Auxiliar.Config(instancia, numEmpresa, codusu);
        }

        private static config obtenerConfiguracion(string instancia, int numEmpresa)
        {
            // A null instancia is keyed as empty text, so it shares an entry with "" for the same
            // company. Example key: "inst|2".
            string clave = (instancia ?? "") + "|" + numEmpresa;
            if (!_configuraciones.ContainsKey(clave))
                _configuraciones[clave] = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            return _configuraciones[clave];
        }

        private static bool esValorVisible(object valor)
        {
            // Null counts as hidden here, whereas a missing property in obtenerVisibilidad counts
            // as visible.
            if (valor == null) return false;
            if (valor is bool) return (bool)valor;
            // A string is visible only when it is exactly "1"; "0", "", "true" and " 1" are all
            // hidden.
            if (valor is string) return (string)valor == "1";
            // Other types go through Convert.ToInt32, so a byte or short 1 is visible and a
            // decimal 1.4 rounds to 1 and shows. A value that cannot convert throws.
            return Convert.ToInt32(valor) == 1;
        }
    }
}
