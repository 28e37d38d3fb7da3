/*
 * Holds the cve, numero, numerolote, dispensada and iusuario values that recetasMedicas exposes
 * through its pass-through properties. fromDataRow maps a DataRow through GenericEntityHelper.
 */
using System;
using System.Data;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class recetasXML : IGenericEntity
    {
        [Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int? iusuario { get; set; }
        public string numerolote { get; set; }
        public string numero { get; set; }
        public string cve { get; set; }
        public short? dispensada { get; set; }

        /// <summary>
        /// Starts with a lowercase f, unlike the FromDataRow of other entities, so callers must use
        /// this exact name.
        /// </summary>
        public static recetasXML fromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<recetasXML>(fila);
        }
    }
}
