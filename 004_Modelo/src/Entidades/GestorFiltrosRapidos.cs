/*
 * Quick-filter definition record whose pipe-separated text fields can also be read as lists.
 */
using System;
using System.Collections.Generic;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class GestorFiltrosRapidos
    {
        public int id { get; set; }
        public string claveFiltro { get; set; }
        public string subClave { get; set; }
        public string nombre { get; set; }
        public string campo { get; set; }
        /// <summary>
        /// Builds a new list on every read by splitting campo at '|', so edits to the returned list
        /// are not kept. For example, "a|b" gives ["a","b"]. A null campo makes the read throw.
        /// </summary>
        public List<string> ListaCampos { get { return new List<string>(campo.Split('|')); } }
        public int? orden { get; set; }
        public string campovisualizacion { get; set; }
        public int etiquetasini { get; set; }
        public int? tipofiltro { get; set; }
        public bool Visible { get; set; }
        public int? modofiltro { get; set; }
        public string consultacombo { get; set; }
        /// <summary>
        /// Same splitting as ListaCampos, applied to consultacombo, with the same null rule.
        /// </summary>
        public List<string> ListaCombo { get { return new List<string>(consultacombo.Split('|')); } }
        public string consultaindependiente { get; set; }


    }
}
