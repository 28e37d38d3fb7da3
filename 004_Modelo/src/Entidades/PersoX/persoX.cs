/*
 * Declares five classes, perso1 to perso5, all deriving from persoX. Only perso1 adds members:
 * sixteen string properties, Perso31 to Perso37 and Perso90 to Perso98, plus a nullable fechaalta.
 * perso2 to perso5 add nothing and expose only what persoX gives them.
 */
using System;

namespace Modelo.Entidades.PersoX
{
    public class perso1 : persoX
    {
        /// <summary>
        /// The empty constructor leaves every added string null and fechaalta without a value.
        /// </summary>
        public perso1()
        {

        }

        public string Perso31 { get; set; }

        public string Perso32 { get; set; }

        public string Perso33 { get; set; }

        public string Perso34 { get; set; }

        public string Perso35 { get; set; }

        public string Perso36 { get; set; }

        public string Perso37 { get; set; }

        public string Perso90 { get; set; }

        public string Perso91 { get; set; }

        public string Perso92 { get; set; }

        public string Perso93 { get; set; }

        public string Perso94 { get; set; }

        public string Perso95 { get; set; }

        public string Perso96 { get; set; }

        public string Perso97 { get; set; }

        public string Perso98 { get; set; }

        /// <summary>
        /// fechaalta is the only non-string member perso1 adds; null means no date has been set.
        /// </summary>
        public Nullable<DateTime> fechaalta { get; set; }
    }

    public class perso2 : persoX
    {
        public perso2()
        {

        }
    }

    public class perso3 : persoX
    {
        public perso3()
        {

        }
    }

    public class perso4 : persoX
    {
        public perso4()
        {

        }
    }

    public class perso5 : persoX
    {
        public perso5()
        {

        }
    }
}
