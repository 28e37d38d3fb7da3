/*
 * Abstract base for society members placed through IUbicable. The shared fields are stored here,
 * while six values are left abstract so that each subclass supplies them.
 */
using System;

namespace Modelo.Entidades
{
    public abstract class IMiembroSociedad : IUbicable
    {
        public int icodcli { get; set; }
        public string cargo { get; set; }
        public string notaria { get; set; }
        public string duracion { get; set; }
        public DateTime? fechanombramiento { get; set; }
        public DateTime? fechaVence { get; set; }
        public DateTime? fechaCese { get; set; }
        public DateTime? fechaPoder { get; set; }
        public string estadoCivil { get; set; }
        public string nacionalidad { get; set; }

        /// <summary>
        /// Each abstract member has both a getter and a setter, so every non-abstract subclass must
        /// override both accessors and decide where the value is kept.
        /// </summary>
        public abstract string nombre { get; set; }
        public abstract string naturalezapoder { get; set; }
        public abstract string nif { get; set; }
        public abstract DateTime? fechaNacimiento { get; set; }
        public abstract string num_SS { get; set; }
        public abstract string sdireccion { get; set; }
    }
}
