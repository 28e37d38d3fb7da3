using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Columnas comunes de las tablas de adjuntos de ficheros personales (Pers1adj, Pers4adj...), cuya clave es
    /// (Codigo, linea, fecha).
    /// </summary>
    public class PersXadj : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int Codigo { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 1, CampoLinea = true)]
        public int linea { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 2)]
        public DateTime fecha { get; set; }
        public string descripcion { get; set; }
        public string imagen { get; set; }
        public DateTime? fechaFTP { get; set; }
    }
}
