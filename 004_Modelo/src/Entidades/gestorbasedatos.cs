/*
 * Record whose string members hold texts named consultaDatos, consultaDetalle, consultaCache and
 * consultaParteFrom alongside tabla, campos and llaves; it only stores them and runs nothing
 * itself. idPrincipal and usarEtiquetasIni are nullable, so null stays distinct from zero.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorbasedatos
    {
        public string campos { get; set; }
        public string campoVisualizacion { get; set; }
        public string consultaCache { get; set; }
        public string consultaDatos { get; set; }
        public string consultaDetalle { get; set; }
        public string consultaParteFrom { get; set; }
        public int id { get; set; }
        public int idgrupo { get; set; }
        public int? idPrincipal { get; set; }
        public string llaves { get; set; }
        public string nombre { get; set; }
        public string tabla { get; set; }
        public string texto { get; set; }
        public int? usarEtiquetasIni { get; set; }
    }
}
