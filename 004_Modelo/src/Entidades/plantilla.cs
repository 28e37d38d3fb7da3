/*
 * Plain holder with no logic. Columns has no initializer, so it stays null until a caller assigns
 * a list, and nothing here ties it to the listacampos string.
 */
using System.Collections.Generic;

namespace Modelo.Entidades
{
    public class plantilla
    {
        public int codigo { get; set; }

        public string modelo { get; set; }

        public string tabla { get; set; }

        public string listacampos { get; set; }

        public int usuario { get; set; }

        public List<string> Columnas { get; set; }
    }
}
