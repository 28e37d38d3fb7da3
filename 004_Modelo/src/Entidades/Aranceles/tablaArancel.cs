/*
 * Describes one arancel table, with its name, label, abbreviation and Directivas text, plus three
 * optional extras. ExtraPorc is a double, while ExtraFijo and ExtraExceso are decimals.
 */
using System;

namespace Modelo.Entidades.Aranceles
{
    public class tablaArancel
    {
        public int Id { get; set; }
        public string NombreTabla { get; set; }
        public string Etiqueta { get; set; }
        public string Directivas { get; set; }
        public double? ExtraPorc { get; set; }
        public decimal? ExtraFijo { get; set; }
        public decimal? ExtraExceso { get; set; }
        public string Abreviatura { get; set; }
    }
}
