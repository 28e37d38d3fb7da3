/*
 * Link record with an identity key id that joins a prevcobros id to an expalum number, year and
 * line.
 */
using Modelo.Entidades.Generic;

namespace Modelo.Entidades.Generic.UsuX
{
    public class PrevcobrosExpalumnos : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int idprevcobros { get; set; }
        public int inumexpalum { get; set; }
        public int iyearexpalum { get; set; }
        public int ilineaexpalum { get; set; }
    }
}
