/*
 * Tree node with an identity key id, scoped by numEmpresa and pointing at idPadre. It also holds
 * text, an order value and an optional idConfAcceso.
 */
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun.Carcasa
{
    public class gruposCarcasa : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int numEmpresa { get; set; }
        public int idPadre { get; set; }
        public string texto { get; set; }
        public short orden { get; set; }
        public int? idConfAcceso { get; set; }
    }
}
