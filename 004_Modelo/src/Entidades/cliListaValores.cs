/*
 * Field-and-value pair tied to an optional icodcli, with its own id and no behaviour.
 */
namespace Modelo.Entidades
{
    public class cliListaValores
    {
        public int id { get; set; }
        public int? icodcli { get; set; }
        public string campo { get; set; }
        public string valor { get; set; }
    }
}
