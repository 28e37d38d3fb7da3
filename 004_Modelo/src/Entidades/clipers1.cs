/*
 * Extends clipersX with two nullable doubles, one string and thirty-three nullable int slots,
 * campo1int through campo33int. It adds no behaviour, so everything else comes from clipersX. Each
 * slot is nullable, so an unset value stays null instead of reading as zero.
 */
namespace Modelo.Entidades
{
    public class clipers1 : clipersX
    {
        /// <summary>
        /// These two are double? rather than decimal?, so their fractional values are binary
        /// floating point and may not hold exact decimal amounts.
        /// </summary>
        public double? PersoNum6 { get; set; }

        public double? PersoNum7 { get; set; }

        public string Perso21 { get; set; }

        /// <summary>
        /// The int slots run from 1 to 33 with no gaps in the numbering.
        /// </summary>
        public int? campo1int { get; set; }

        public int? campo2int { get; set; }

        public int? campo3int { get; set; }

        public int? campo4int { get; set; }

        public int? campo5int { get; set; }

        public int? campo6int { get; set; }

        public int? campo7int { get; set; }

        public int? campo8int { get; set; }

        public int? campo9int { get; set; }

        public int? campo10int { get; set; }

        public int? campo11int { get; set; }

        public int? campo12int { get; set; }

        public int? campo13int { get; set; }

        public int? campo14int { get; set; }

        public int? campo15int { get; set; }

        public int? campo16int { get; set; }

        public int? campo17int { get; set; }

        public int? campo18int { get; set; }

        public int? campo19int { get; set; }

        public int? campo20int { get; set; }

        public int? campo21int { get; set; }

        public int? campo22int { get; set; }

        public int? campo23int { get; set; }

        public int? campo24int { get; set; }

        public int? campo25int { get; set; }

        public int? campo26int { get; set; }

        public int? campo27int { get; set; }

        public int? campo28int { get; set; }

        public int? campo29int { get; set; }

        public int? campo30int { get; set; }

        public int? campo31int { get; set; }

        public int? campo32int { get; set; }

        public int? campo33int { get; set; }
    }
}
