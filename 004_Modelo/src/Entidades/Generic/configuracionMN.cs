/*
 * Row holding a JSON text and its file name, a required fecha, an optional fechaRestauracion,
 * departamentos and usuarios strings, and the esGeneral and esRecomendadaMN flags. FromDataRow
 * builds an instance from a DataRow.
 */
using System;
using System.Data;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class configuracionMN : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public string descripcion { get; set; }
        public DateTime fecha { get; set; }
        public DateTime? fechaRestauracion { get; set; }
        public string nomFicheroJson { get; set; }
        public string textoJson { get; set; }
        public string departamentos { get; set; }
        public string usuarios { get; set; }
        public bool esGeneral { get; set; }
        public bool esRecomendadaMN { get; set; }

        /// <summary>
        /// Delegates to GenericEntityHelper.FromDataRow, the same mapper used by
        /// gestorcuadroinformesConsultas, recetasXML and ICuenta.
        /// </summary>
        public static configuracionMN FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<configuracionMN>(fila);
        }
    }
}
