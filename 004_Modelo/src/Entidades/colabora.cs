/*
 * Holds one row of the colabora table as plain auto-properties with no behaviour of its own: an
 * integer code, name and address text, three phone fields plus mobile and fax, email, web, notes,
 * bank account, ten free-text Perso fields, a country name, a state string and the balerta short
 * with its textoalerta text.
 */
namespace Modelo.Entidades
{
    // Tabla colabora
    /// <summary>
    /// Clase Colabora
    /// </summary>
    public class colabora
    {
        /// <summary>
        /// codcolab is the only non-nullable number, so a new instance starts at 0 until a code is
        /// assigned.
        /// </summary>
        public int codcolab { get; set; }
        public string snombrecol { get; set; }
        public string sdomiciliocol { get; set; }
        public string spoblacioncol { get; set; }
        public string sprovinciacol { get; set; }
        public string scodpostalcol { get; set; }
        public string stelefonocol { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string smovilcol { get; set; }
        public string sfaxcol { get; set; }
        public string snifcol { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string notas { get; set; }
        public string Nacionalidad { get; set; }
        public string Perso1 { get; set; }
        public string Perso2 { get; set; }
        public string Perso3 { get; set; }
        public string Perso4 { get; set; }
        public string Perso5 { get; set; }
        public string Perso6 { get; set; }
        public string Perso7 { get; set; }
        public string Perso8 { get; set; }
        public string Perso9 { get; set; }
        public string Perso10 { get; set; }
        public string cuentabanco { get; set; }
        public string sNombrePais { get; set; }
        public string estado { get; set; }
        /// <summary>
        /// balerta is a nullable short rather than a bool, so it can hold null or any numeric
        /// value, not just two states.
        /// </summary>
        public short? balerta { get; set; }
        public string textoalerta { get; set; }
    }
}
