/*
 * Fills a fixed set of display and length values for a two-letter code. The constructor stores the
 * code and immediately calls ObtenerDatos, which sets every public property from one switch. Each
 * listed code has its own Mascara, MascaraCuenta, Texto and Longitud. Any other code, including
 * null or empty, falls to the default branch and gets the "ES" values. ReadOnly is the one
 * property that depends only on whether a code was given at all, and all setters are private, so
 * the values change only through ObtenerDatos.
 */
namespace Modelo.Auxiliar
{
    public class CuentasInternacionales
    {
        /// <summary>
        /// Set once in the constructor and read only by ObtenerDatos. Matching against the case
        /// labels is exact and case-sensitive, so "es" or " ES" take the default branch.
        /// </summary>
        private readonly string _codPais;

        /// <summary>
        /// Hyphen-separated groups of 'A' and '0'. For example, the NO mask "AA00-0000-0000-000"
        /// has 4+4+4+3 = 15 non-hyphen characters, which is its Longitud.
        /// </summary>
        public string Mascara { get; private set; }
        /// <summary>
        /// In every branch this equals the count of non-hyphen characters in Mascara, so a change
        /// to one mask needs the same change here.
        /// </summary>
        public int Longitud { get; private set; }
        public bool ReadOnly { get; private set; }
        /// <summary>
        /// Mascara with its leading groups removed: always the "AA00" group, and in the GI, IE, IT,
        /// LV, NL and GB branches also the second group that holds an 'A'. For example, GB
        /// "AA00-AAAA-0000-0000-0000-00" gives "0000-0000-0000-00", so only all-'0' groups remain.
        /// </summary>
        public string MascaraCuenta { get; private set; }
        /// <summary>
        /// Equal to the matched case label, or "ES" in the default branch, so it reports which
        /// values were applied rather than echoing the code that was passed in.
        /// </summary>
        public string Texto { get; private set; }

        public CuentasInternacionales(string codPais)
        {
            _codPais = codPais;
            // Called here so every property is filled before the constructor returns; without it
            // the strings would stay null and Longitud would stay 0.
            ObtenerDatos();
        }

        /// <summary>
        /// Public, but because _codPais is readonly, a further call reassigns exactly the same
        /// values.
        /// </summary>
        public void ObtenerDatos()
        {
            // Evaluated apart from the switch. Null and "" both reach the default branch below,
            // and this line is the only thing that sets them apart from an unknown non-empty code,
            // which gets the same values with ReadOnly false.
            ReadOnly = string.IsNullOrEmpty(_codPais);
            // A switch on a null string matches no case label and runs default, so no null check
            // is needed before it.
            switch (_codPais)
            {
                case "AD":
                    Mascara = "AA00-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000";
                    Texto = "AD";
                    Longitud = 24;
                    break;
                case "AT":
                    Mascara = "AA00-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000";
                    Texto = "AT";
                    Longitud = 20;
                    break;
                case "BE":
                    Mascara = "AA00-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000";
                    Texto = "BE";
                    Longitud = 16;
                    break;
                case "CY":
                    Mascara = "AA00-0000-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000-0000";
                    Texto = "CY";
                    Longitud = 28;
                    break;
                case "CZ":
                    Mascara = "AA00-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000";
                    Texto = "CZ";
                    Longitud = 24;
                    break;
                case "DK":
                    Mascara = "AA00-0000-0000-0000-00";
                    MascaraCuenta = "0000-0000-0000-00";
                    Texto = "DK";
                    Longitud = 18;
                    break;
                case "EE":
                    Mascara = "AA00-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000";
                    Texto = "EE";
                    Longitud = 20;
                    break;
                case "FI":
                    Mascara = "AA00-0000-0000-0000-00";
                    MascaraCuenta = "0000-0000-0000-00";
                    Texto = "FI";
                    Longitud = 18;
                    break;
                case "FR":
                    Mascara = "AA00-0000-0000-0000-0000-0000-000";
                    MascaraCuenta = "0000-0000-0000-0000-0000-000";
                    Texto = "FR";
                    Longitud = 27;
                    break;
                case "DE":
                    Mascara = "AA00-0000-0000-0000-0000-00";
                    MascaraCuenta = "0000-0000-0000-0000-00";
                    Texto = "DE";
                    Longitud = 22;
                    break;
                case "GI":
                    Mascara = "AA00-AAAA-0000-0000-0000-000";
                    MascaraCuenta = "0000-0000-0000-000";
                    Texto = "GI";
                    Longitud = 23;
                    break;
                case "GR":
                    Mascara = "AA00-0000-0000-0000-0000-0000-000";
                    MascaraCuenta = "0000-0000-0000-0000-0000-000";
                    Texto = "GR";
                    Longitud = 27;
                    break;
                case "HU":
                    Mascara = "AA00-0000-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000-0000";
                    Texto = "HU";
                    Longitud = 28;
                    break;
                case "IS":
                    Mascara = "AA00-0000-0000-0000-0000-0000-00";
                    MascaraCuenta = "0000-0000-0000-0000-0000-00";
                    Texto = "IS";
                    Longitud = 26;
                    break;
                case "IE":
                    Mascara = "AA00-AAAA-0000-0000-0000-00";
                    MascaraCuenta = "0000-0000-0000-00";
                    Texto = "IE";
                    Longitud = 22;
                    break;
                case "IT":
                    Mascara = "AA00-A000-0000-0000-0000-0000-000";
                    MascaraCuenta = "0000-0000-0000-0000-000";
                    Texto = "IT";
                    Longitud = 27;
                    break;
                case "LV":
                    Mascara = "AA00-AAAA-0000-0000-0000-0";
                    MascaraCuenta = "0000-0000-0000-0000-0";
                    Texto = "LV";
                    Longitud = 21;
                    break;
                case "LT":
                    Mascara = "AA00-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000";
                    Texto = "LT";
                    Longitud = 20;
                    break;
                case "LU":
                    Mascara = "AA00-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000";
                    Texto = "LU";
                    Longitud = 20;
                    break;
                case "NL":
                    Mascara = "AA00-AAAA-0000-0000-00";
                    MascaraCuenta = "0000-0000-00";
                    Texto = "NL";
                    Longitud = 18;
                    break;
                case "NO":
                    Mascara = "AA00-0000-0000-000";
                    MascaraCuenta = "0000-0000-000";
                    Texto = "NO";
                    Longitud = 15;
                    break;
                case "PL":
                    // For PL this mask holds 28 characters and Longitud is 28, so the two
                    // agree.
                    Mascara = "AA00-0000-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000-0000";
                    Texto = "PL";
                    Longitud = 28;
                    break;
                case "PT":
                    Mascara = "AA00-0000-0000-0000-0000-0000-0";
                    MascaraCuenta = "0000-0000-0000-0000-0000-0";
                    Texto = "PT";
                    Longitud = 25;
                    break;
                case "SK":
                    Mascara = "AA00-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000";
                    Texto = "SK";
                    Longitud = 24;
                    break;
                case "SI":
                    Mascara = "AA00-0000-0000-0000-000";
                    MascaraCuenta = "0000-0000-0000-000";
                    Texto = "SI";
                    Longitud = 19;
                    break;
                case "SE":
                    Mascara = "AA00-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000";
                    Texto = "SE";
                    Longitud = 24;
                    break;
                case "CH":
                    Mascara = "AA00-0000-0000-0000-0000-0";
                    MascaraCuenta = "0000-0000-0000-0000-0";
                    Texto = "CH";
                    Longitud = 21;
                    break;
                case "GB":
                    Mascara = "AA00-AAAA-0000-0000-0000-00";
                    MascaraCuenta = "0000-0000-0000-00";
                    Texto = "GB";
                    Longitud = 22;
                    break;
                case "MC":
                    Mascara = "AA00-0000-0000-0000-0000-0000-000";
                    MascaraCuenta = "0000-0000-0000-0000-0000-000";
                    Texto = "MC";
                    Longitud = 27;
                    break;
                // Catches null, empty, lowercase and every code not listed above, so the ES values
                // double as the fallback for all of them.
                default://ES
                    Mascara = "AA00-0000-0000-0000-0000-0000";
                    MascaraCuenta = "0000-0000-0000-0000-0000";
                    Texto = "ES";
                    Longitud = 24;
                    break;
            }
        }
    }
}
