/*
 * Adapts personal-record attachment rows to IAdjunto. The stored columns descripcion and imagen
 * are exposed as titulo and ruta, and the key is declared through Campo attributes that
 * EntidadesReflector.ObtenerCamposClave reads in PrimaryKeyOrder.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Columnas comunes de las tablas de adjuntos de ficheros personales (Pers1adj, Pers4adj...), cuya clave es
    /// (Codigo, linea, fecha).
    /// </summary>
    public class PersXadj : IAdjunto, IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int Codigo { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 1, CampoLinea = true)]
        public int linea { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 2)]
        public override DateTime fecha { get; set; }
        public string descripcion { get; set; }
        public string imagen { get; set; }
        /// <summary>
        /// Re-declares fechaFTP with new but forwards both accessors to the base property, so both
        /// names read and write one value.
        /// </summary>
        public new DateTime? fechaFTP { get { return base.fechaFTP; } set { base.fechaFTP = value; } }

        /// <summary>
        /// titulo reads and writes descripcion, and ruta below does the same with imagen. Both
        /// carry Ignore = true in their Campo attribute, unlike the columns they stand for.
        /// </summary>
        [DAOs.Attributes.Campo(Ignore = true)]
        public override string titulo { get { return descripcion; } set { descripcion = value; } }
        [DAOs.Attributes.Campo(Ignore = true)]
        public override string ruta { get { return imagen; } set { imagen = value; } }
        public override bool TieneCamposTituloEnBD() { return false; }
        public override Configuracion.ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento { get { return Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos; } }
    }
}
