/*
 * ILinks entry identified by inumexp, iyear, dfechaactuacion and lineaactuacion, built from a
 * DataRow.
 */
using System;

namespace Modelo.Entidades
{
    public class expLink : ILinks
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public DateTime dfechaactuacion { get; set; }
        public int lineaactuacion { get; set; }

        public static expLink FromDataRow(System.Data.DataRow fila)
        {
            expLink link = new expLink();
            // The shared ILinks fields are filled first, then the four key columns. A DBNull in
            // any key column makes its Convert call throw.
            ILinks.FillEntityWithDataRow(link, fila);

            link.inumexp = Convert.ToInt32(fila["inumexp"]);
            link.iyear = Convert.ToInt32(fila["iyear"]);
            link.dfechaactuacion = Convert.ToDateTime(fila["dfechaactuacion"]);
            link.lineaactuacion = Convert.ToInt32(fila["lineaactuacion"]);

			return link;
        }
    }
}
