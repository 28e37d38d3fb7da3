/*
 * Builds a cliprallink from a DataRow.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class cliprallink : ILinks
    {
        public int icodcli { get; set; }

        public static cliprallink FromDataRow(DataRow fila)
        {
            cliprallink link = new cliprallink();
            FillEntityWithDataRow(link, fila);
            // This runs after FillEntityWithDataRow, so this value prevails. A DBNull icodcli
            // makes Convert.ToInt32 throw.
            link.icodcli = Convert.ToInt32(fila["icodcli"]);
            return link;
        }
    }
}
