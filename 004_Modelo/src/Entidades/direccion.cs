/*
 * Postal address split into separate string parts, with a principal flag and a tipo taken from
 * DireccionesDao.tipoDireccion.
 */
using System;

namespace Modelo.Entidades
{
    public class direccion
    {
        public int id { get; set; }
        public string bloque { get; set; }
        public string codigoPostal { get; set; }
        public string escalera { get; set; }
        /// <summary>
        /// icod is an integer separate from id. numero and piso are strings, so non-numeric values
        /// fit in them.
        /// </summary>
        public int icod { get; set; }
        public string letra { get; set; }
        public string nombreVia { get; set; }
        public string numero { get; set; }
        public string pais { get; set; }
        public string piso { get; set; }
        public string poblacion { get; set; }
        public bool principal { get; set; }
        public string provincia { get; set; }
        public DAOs.DireccionesDao.tipoDireccion tipo { get; set; }
        public string tipoVia { get; set; }
    }
}
