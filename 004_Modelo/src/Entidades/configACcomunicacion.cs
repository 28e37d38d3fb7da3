/*
 * Plain data holder keyed by the int iconfigACcomunicacion. It holds a tipoActuaci text and four
 * nullable short values: bWeb, bPrio, bCorreosEnv and bCorreosRec.
 */
namespace Modelo.Entidades
{
    public class configACcomunicacion
    {
        public int iconfigACcomunicacion { get; set; }
        public string tipoActuaci { get; set; }
        public short? bWeb { get; set; }
        public short? bPrio { get; set; }
        public short? bCorreosEnv { get; set; }
        public short? bCorreosRec { get; set; }
    }
}
