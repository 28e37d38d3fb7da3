/*
 * Record of string and numeric settings that implements ICloneable, so a copy can be changed
 * without touching the source instance.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class gestordashboard : ICloneable
    {
        public string columnas { get; set; }
        public string columnasIndicador { get; set; }
        public string dragcolumnas { get; set; }
        public int? idconsulta { get; set; }
        public int idgrupo { get; set; }
        public string indicadores { get; set; }
        public string indicadoresOrden { get; set; }
        public int? tipografico { get; set; }
        public string valoresgraficados { get; set; }
        public bool veretiquetas { get; set; }

        /// <summary>
        /// MemberwiseClone copies each property value; since members are only strings, ints,
        /// nullable ints and a bool, the copy shares no mutable state with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
