/*
 * Abstract, serializable base for rows of grouped amounts, used through subclasses such as
 * factagru, which adds serie, and profagru, which adds nothing. It holds integer columns, a short
 * agrupacion, text fields and nullable Decimal amounts, several of them paired with a euro twin
 * such as entrada and entradaeuro or Total and TotalEuro.
 */
using System;

namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    /// <summary>
    /// Serializable is not inherited, so each subclass needs the attribute itself.
    /// </summary>
    [Serializable]
    public abstract class IAgru
    {
        public int yearfact { get; set; }

        public int inumfactura { get; set; }

        public int codsubusu { get; set; }

        public Int16 agrupacion { get; set; }

        public String tipo { get; set; }

        public String descripcion { get; set; }

        public Decimal? entrada { get; set; }

        public Decimal? salida { get; set; }

        public Decimal? entradaeuro { get; set; }

        public Decimal? salidaeuro { get; set; }

        public Decimal? Iva { get; set; }

        public Decimal? Irpf { get; set; }

        public Decimal? Dcto { get; set; }

        public Decimal? TotalIva { get; set; }

        public Decimal? TotalIvaEuro { get; set; }
        
        public Decimal? TotalIrpf { get; set; }

        public Decimal? TotalIrpfEuro { get; set; }

        public Decimal? TotalDcto { get; set; }

        public Decimal? TotalDctoEuro { get; set; }

        public Decimal? TotalEuro { get; set; }

        public Decimal? Total { get; set; }

        public String Origen { get; set; }

        public Decimal? dctolinea { get; set; }
    
    }
}
