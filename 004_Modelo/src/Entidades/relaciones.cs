/*
 * Describes a link from a document, identified by Origen, inumDcto, iyear and Linea, to an
 * optional related document given by origenrel, inumdctorel and iyearrel.
 */
using Modelo.DAOs.Factorias;
using System;

namespace Modelo.Entidades
{
    public class relaciones
    {
        public String Origen { get; set; }
     	public int inumDcto{ get; set; }
	    public int Linea{ get; set; }
	    public int iyear{ get; set; }
	    public string origenrel{ get; set; }
	    public int? inumdctorel{ get; set; }
        public int? iyearrel { get; set; }

        /// <summary>
        /// The source columns are required, since Convert.ToInt32 throws on DBNull. The
        /// related-document columns use the nullable helpers, so a row without a relation still
        /// loads.
        /// </summary>
        public static relaciones FromDataRow(System.Data.DataRow fila)
        {
            relaciones entidad = new relaciones
            {
                Origen = Convert.ToString(fila["Origen"]),
                inumDcto = Convert.ToInt32(fila["inumDcto"]),
                Linea = Convert.ToInt32(fila["Linea"]),
                iyear = Convert.ToInt32(fila["iyear"]),
                origenrel = FactoriaConexionSqlServer.getNullableString(fila["origenrel"]),
                inumdctorel = FactoriaConexionSqlServer.getNullableInt(fila["inumdctorel"]),
                iyearrel = FactoriaConexionSqlServer.getNullableInt(fila["iyearrel"]),               
            };
            return entidad;
        }
    }
}
