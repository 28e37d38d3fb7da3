/*
 * Settings row whose short tipo holds a TipoConfigTeletrabajo value, with usuarios as a list of
 * codes and two optional minute counts, one for each kind.
 */
namespace Modelo.Entidades.Generic
{
    public class configTeletrabajo : IGenericEntity
    {
        /// <summary>
        /// The values 0 and 1 must match the short stored in tipo.
        /// </summary>
        public enum TipoConfigTeletrabajo
        {
            Captura = 0,
            Inactividad = 1
        }

        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// Códigos de usuario separados por ';'.
        /// </summary>
        public string usuarios { get; set; }
        public short? minutosCaptura { get; set; }
        public short? minutosInactividad { get; set; }
        /// <summary>
        /// The type is short, not the enum, so code must assign
        /// (short)TipoConfigTeletrabajo.Inactividad, which is 1, and cast the value back to the
        /// enum when reading it.
        /// </summary>
        public short tipo { get; set; }
    }
}
