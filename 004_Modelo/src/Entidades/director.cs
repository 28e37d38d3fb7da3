/*
 * Flat contact record with a name, NIF, address, phone, fax and email. Its two print-date fields
 * are held as strings rather than DateTime.
 */
using System;

namespace Modelo.Entidades
{
    public class director
    {
        public string codpostal { get; set; }
        public string direccion { get; set; }
        public string email { get; set; }
        public string fax { get; set; }
        public string fechaimpresion { get; set; }
        public string fechaimpresionlarga { get; set; }
        public int? icodprocu { get; set; }
        public int? idPais { get; set; }
        public string nif { get; set; }
        public string poblacion { get; set; }
        public string provincia { get; set; }
        /// <summary>
        /// sincronizadoValoracionesWeb is a nullable int, not a bool, so it is read as a number.
        /// </summary>
        public int? sincronizadoValoracionesWeb { get; set; }
        public string snombreprocu { get; set; }
        public string telefono { get; set; }
    }
}
