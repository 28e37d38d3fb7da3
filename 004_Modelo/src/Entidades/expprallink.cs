/*
 * ILinks entry keyed by inumexp and iyear. FromDataRow fills the shared ILinks fields, then
 * converts the two keys, and throws if either key holds DBNull.
 */
using System;

namespace Modelo.Entidades
{
    public class expprallink : ILinks
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }

        public static expprallink FromDataRow(System.Data.DataRow fila)
        {
            expprallink link = new expprallink();
            ILinks.FillEntityWithDataRow(link, fila);

            link.inumexp = Convert.ToInt32(fila["inumexp"]);
            link.iyear = Convert.ToInt32(fila["iyear"]);

            return link;
        }
    }
}
