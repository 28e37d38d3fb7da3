/*
 * Id-and-description pair that, unlike objetivosPersonales, has no icodcli or date.
 */
namespace Modelo.Entidades
{
    public class objetivosPersonalesPredef
    {
        public int id { get; set; }
        public string descripcion { get; set; }
    }
}
