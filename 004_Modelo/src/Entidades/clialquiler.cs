/*
 * Plain data holder without methods. icodcli and linea are non-nullable ints and fecha a
 * non-nullable DateTime, so a new instance starts with 0, 0 and DateTime.MinValue. retencion,
 * fianza and importe may be null, and the rest are strings.
 */
using Modelo.Factorias;
using System;

namespace Modelo.Entidades
{
    public class clialquiler
    {
        public int icodcli { get; set; }

        public int linea { get; set; }

        public DateTime fecha { get; set; }

        public short? retencion { get; set; }

        public string duracion { get; set; }

        /// <summary>
        /// fianza and importe use double rather than decimal, so combining them with decimal
        /// amounts needs an explicit cast.
        /// </summary>
        public double? fianza { get; set; }
        public double? importe { get; set; }

        public string dirLocal { get; set; }

        public string superficie { get; set; }

        public string telefonoLocal { get; set; }

        public string refCatastral { get; set; }

        public string direccion { get; set; }

        public string provincia { get; set; }

        public string poblacion { get; set; }

        public string codpostal { get; set; }

        public string nomdue { get; set; }

        public string dnidue { get; set; }

        public string emailProp { get; set; }

        public string telefonoProp { get; set; }

        public string nomadm { get; set; }

        public string dniAdmin { get; set; }

        public string emailAdmin { get; set; }

        public string tlfadm { get; set; }
    }
}
