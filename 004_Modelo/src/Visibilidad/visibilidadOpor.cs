/*
 * Holds one flag, verCampo7, which starts false until set.
 */
using System;

namespace Modelo.Visibilidad
{
    public class visibilidadOpor
    {
        public Boolean verCampo7 { get; set; }
    }
}
