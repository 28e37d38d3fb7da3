/*
 * Company-level setting with a two-part key, idAcceso then numEmpresa. It adds an optional group
 * id and short visible and order values.
 */
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun.Carcasa
{
    public class configGruposCarcasa : IGenericEntity
    {
        [Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int idAcceso { get; set; }
        [Campo(PrimaryKey = true, PrimaryKeyOrder = 1)]
        public int numEmpresa { get; set; }
        public int? idGrupo { get; set; }
        public short visible { get; set; }
        public short orden { get; set; }
    }
}
