/*
 * Record with usuario, numEmpresa and idLista integers plus columna, lado, ancho, orden, agrupada
 * and visible; only the two strings can be null.
 */
using System;

namespace Modelo.Entidades
{
    public class gestortareaconfig
    {
        public int agrupada { get; set; }
        public int ancho { get; set; }
        public string columna { get; set; }
        public int idLista { get; set; }
        public string lado { get; set; }
        public int numEmpresa { get; set; }
        public int orden { get; set; }
        public int usuario { get; set; }
        public bool visible { get; set; }
    }
}
