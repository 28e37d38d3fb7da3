/*
 * Maps one named option in FaxConfig with a tipo code and four typed value columns, one each for
 * bool, int, DateTime and string; nothing here ties tipo to which value column is used.
 */
using System;

namespace Modelo.Entidades.Fax
{
    [EntidadClase("FaxConfig")]
    public class FaxConfig : Entidad
    {
        [EntidadCampo("opcion")]
        public string opcion { get; set; }

        [EntidadCampo("tipo")]
        public int tipo { get; set; }

        [EntidadCampo("valor_bool")]
        public bool valor_bool { get; set; }

        [EntidadCampo("valor_int")]
        public int valor_int { get; set; }

        [EntidadCampo("valor_datetime")]
        public DateTime valor_datetime { get; set; }

        [EntidadCampo("valor_string")]
        public string valor_string { get; set; }
    }
}
