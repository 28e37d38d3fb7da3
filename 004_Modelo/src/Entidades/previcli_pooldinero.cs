/*
 * Declares four record shapes that all derive from Iprevicli and differ only in the columns they
 * add. previcli adds two 20-character contpar fields, asiento, a one-character diario, yearconta
 * and icodOpor. previcli1 adds a 50-character numero, previcli2 adds yearconta, asiento,
 * contabilizado and the contpar pair, and previcli3 adds nothing.
 */
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class previcli : Iprevicli
    {
        #region Propiedades
        [DAOs.Attributes.Campo(MaxLength = 20)]
        public string contpar1 { get; set; }
        [DAOs.Attributes.Campo(MaxLength = 20)]
        public string contpar2 { get; set; }
        public int? asiento { get; set; }
        [DAOs.Attributes.Campo(MaxLength = 1)]
        public string diario { get; set; }
        public int? yearconta { get; set; }
        public int? icodOpor { get; set; }
        #endregion
    }

    public class previcli1 : Iprevicli
    {
        [DAOs.Attributes.Campo(MaxLength = 50)]
        public string numero { get; set; }
    }

    public class previcli2 : Iprevicli
    {
        public int? yearconta { get; set; }
        public int? asiento { get; set; }
        public short? contabilizado { get; set; }
        [DAOs.Attributes.Campo(MaxLength = 20)]
        public string contpar1 { get; set; }
        [DAOs.Attributes.Campo(MaxLength = 20)]
        public string contpar2 { get; set; }
    }

    public class previcli3 : Iprevicli
    {
        
    }
}
