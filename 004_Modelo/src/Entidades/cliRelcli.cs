/*
 * Plain row pairing two optional integer codes, icodcliprincipal and icodclirelacionado, under an
 * id.
 */
namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    public class cliRelcli {
        public int id { get; set; }
        public int? icodcliprincipal { get; set; }
        public int? icodclirelacionado { get; set; }
    }
}
