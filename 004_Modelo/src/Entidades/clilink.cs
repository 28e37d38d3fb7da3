/*
 * Links a client to one actuacion line, identified by its date and line number. Builds the link
 * from a DataRow.
 */
using System;
using System.Transactions;

namespace Modelo.Entidades
{
    public class clilink : ILinks
    {

        public int icodcli { get; set; }
        public DateTime dfechaactuacion { get; set; }
        public int lineaactuacion { get; set; }

        /// <summary>
        /// Runs the inherited FillEntityWithDataRow first and then sets the three key fields.
        /// Convert throws if any of these columns holds DBNull.
        /// </summary>
        public static clilink FromDataRow(System.Data.DataRow fila)
        {
            clilink clilink = new clilink();
            FillEntityWithDataRow(clilink, fila);

            clilink.icodcli = Convert.ToInt32(fila["icodcli"]);
            clilink.dfechaactuacion = Convert.ToDateTime(fila["dfechaactuacion"]);

            clilink.lineaactuacion = Convert.ToInt32(fila["lineaactuacion"]);

            return clilink;
        }

    }
}
