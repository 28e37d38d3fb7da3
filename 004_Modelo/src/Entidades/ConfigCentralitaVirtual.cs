/*
 * Plain settings holder with an integer code, a phone number string and two key strings.
 */
namespace Modelo.Entidades
{
    public class ConfigCentralitaVirtual
    {
        public int Icodprocu { get; set; }
        public string TelefonoCentralita { get; set; }
        public string ApiKey { get; set; }
        public string SecretKey { get; set; }
    }
}
