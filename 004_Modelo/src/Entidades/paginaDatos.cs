/*
 * Describes one page of rows read from a table. It holds the table, filter condition, paging
 * column and row limit, the instance and optional company number, flags for first and last page,
 * and the loaded DataTable.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class paginaDatos
    {
        public Boolean esPrimera { get; set; }

        public Boolean esUltima { get; set; }

        public string instancia { get; set; }

        public int? numEmpresa { get; set; }

        public string tabla { get; set; }

        public string condicion { get; set; }

        public int maxRegistros { get; set; }

        public string campoPaginacion { get; set; }

        public DataTable datos { get; set; }


    }
}
