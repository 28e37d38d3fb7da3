/*
 * Links an icodsubusu to a repartoAutomatico row through idRepartoAutomatico, and orden holds its
 * sequence number within that row.
 */
using Modelo.Entidades.Generic;

namespace Modelo.Entidades.Generic.UsuX
{
    public class repartoUsuarios : IGenericEntity
    {
        /// <summary>
        /// Campo marks id as the single primary-key column, order 0, with Identity set.
        /// </summary>
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int icodsubusu { get; set; }
        public int orden { get; set; }
        public int idRepartoAutomatico { get; set; }
    }
}
