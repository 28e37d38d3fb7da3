/*
 * Uses the same three-part key as configAccesosCarcasa, with idAcceso, codOpe and numEmpresa at
 * PrimaryKeyOrder 0 to 2, but carries only a short visible value.
 */
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun.Carcasa
{
    public class configInicioModulos : IGenericEntity
    {
        [Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int idAcceso { get; set; }
        [Campo(PrimaryKey = true, PrimaryKeyOrder = 1)]
        public int codOpe { get; set; }
        [Campo(PrimaryKey = true, PrimaryKeyOrder = 2)]
        public int numEmpresa { get; set; }
        public short visible { get; set; }
    }
}
