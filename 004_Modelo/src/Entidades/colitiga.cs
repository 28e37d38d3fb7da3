/*
 * Plain data holder keyed by the int codcolit. It has text fields for name, address, postal code,
 * NIF, several phone numbers, email, web page, notes, nationality, country name, bank account and
 * estado, and no methods.
 */
namespace Modelo.Entidades
{
    public class colitiga
    {
        public int codcolit { get; set; }
        public string snombrecol { get; set; }
        public string sdomiciliocol { get; set; }
        public string spoblacioncol { get; set; }
        public string sprovinciacol { get; set; }
        public string scodpostalcol { get; set; }
        public string snifcol { get; set; }
        public string stelefonocol { get; set; }
        public string sfaxcol { get; set; }
        public string smovilcol { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string notas { get; set; }
        public string Nacionalidad { get; set; }
        public string cuentabanco { get; set; }
        /// <summary>
        /// sincronizar is a nullable short. usuario_cloud_auto is a non-nullable bool, so it starts
        /// as false on a new instance.
        /// </summary>
        public short? sincronizar { get; set; }
        public string sNombrePais { get; set; }
        public bool usuario_cloud_auto { get; set; }
        public string estado { get; set; }
    }
}
