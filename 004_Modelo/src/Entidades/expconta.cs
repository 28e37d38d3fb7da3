/*
 * Data holder linking a file, by number, year and line, to a contact code, with an internal string
 * view of that code.
 */
namespace Modelo.Entidades
{
    using Modelo.DAOs.Factorias;
    using System;

    public class expconta
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        internal string codcontacto 
        {
            get { return this.icodcontacto.ToString(); }
            set 
            {
                int intValue = 0;
                // Input that does not parse, such as "abc", null or "12x", leaves intValue at 0,
                // so icodcontacto becomes 0.
                Int32.TryParse(value, out intValue);
                this.icodcontacto = intValue;
            }
        }
        public int icodcontacto { get; set; }

    }
}
