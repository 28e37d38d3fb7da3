using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Row de la tabla de ficha de pertienas.
    /// </summary>
    public class peritos
    {
        /// <summary>
        ///  Codigo de la ficha Peritos
        /// </summary>
        public int codigo { get; set; }
        /// <summary>
        ///  Nombre del peritos
        /// </summary>
        public string nombre { get; set; }
        /// <summary>
        ///  Campo Domicilio Fiscal
        /// </summary>
        public string domicilio { get; set; }
        /// <summary>
        ///  Campo Población del peritos
        /// </summary>
        public string poblacion { get; set; }
        /// <summary>
        ///  Campo Provincia del el Peritos
        /// </summary>
        public string provincia { get; set; }
        /// <summary>
        /// Campo Codigo Postal del Peritos
        /// </summary>
        public string codpostal { get; set; }
        /// <summary>
        /// Campo Nif del Peritos 
        /// </summary>
        public string nif { get; set; }
        /// <summary>
        /// Contact and banking fields are free text with no format checks in this class.
        /// </summary>
        public string telefono1 { get; set; }
        public string fax { get; set; }
        public string movil { get; set; }
        public string email { get; set; }
        public string pagweb { get; set; }
        public string telefono2 { get; set; }
        public string telefono3 { get; set; }
        public string notas { get; set; }
        public string nacionalidad { get; set; }
        public string cuentabanco { get; set; }
        /// <summary>
        /// sincronizar is a non-nullable Int16, so it defaults to 0 when the record is created
        /// without a value.
        /// </summary>
        public Int16 sincronizar { get; set; }
        public string tipoperito { get; set; }
        /// <summary>
        /// tipoperito and estado are plain strings, so any value can be stored here without
        /// validation.
        /// </summary>
        public string estado { get; set; }

    }
}
