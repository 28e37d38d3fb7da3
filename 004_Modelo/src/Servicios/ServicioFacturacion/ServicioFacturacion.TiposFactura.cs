/*
 * Loads the invoice and rectification types. It offers them as a table, optionally topped with an
 * empty row for combos, or as dictionaries from id to description built from the id and
 * descripcion columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// The invoice types; with incluirVacio a first row with no values is added, for combos
        /// that allow leaving the type empty.
        /// </summary>
        public DataTable obtenertiposfactura(string instancia, int numEmpresa, bool incluirVacio)
        {
            // The two-argument overload loads the types; this overload only adds the empty row.
            DataTable tipos = obtenertiposfactura(instancia, numEmpresa);
            if (incluirVacio)
                tipos.Rows.InsertAt(tipos.NewRow(), 0);
            return tipos;
        }

        public Dictionary<int, string> DicTipoFacturaAbono(string instancia, int numEmpresa)
        {
            Dictionary<int, string> tipos = new Dictionary<int, string>();
            foreach (DataRow fila in obtenertiposfactura(instancia, numEmpresa).Rows)
                tipos[Convert.ToInt32(fila["id"])] = Convert.ToString(fila["descripcion"]);
            return tipos;
        }

        public Dictionary<int, string> DicTipoRectificacion(string instancia, int numEmpresa)
        {
            Dictionary<int, string> tipos = new Dictionary<int, string>();
            // Same construction as DicTipoFacturaAbono, built over the rectification types.
            foreach (DataRow fila in obtenertiposrectificacion(instancia, numEmpresa).Rows)
                tipos[Convert.ToInt32(fila["id"])] = Convert.ToString(fila["descripcion"]);
            return tipos;
        }
    }
}
