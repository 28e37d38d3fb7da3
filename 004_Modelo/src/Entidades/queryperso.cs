/*
 * Entity mapped to the queryperso table, with each property tagged by the column it uses, and with
 * id and equality inherited from Entidad.
 */
namespace Modelo.Entidades {
    using System;

    [EntidadClaseAttribute("queryperso")]
    public class queryperso : Entidad {
        [EntidadCampoAttribute("frmname")]
        public string frmname { get; set; }

        [EntidadCampoAttribute("dbfield")]
        public string dbfield { get; set; }

        /// <summary>
        /// condicion is a plain int, so it defaults to 0 when unset, unlike the string columns,
        /// which default to null.
        /// </summary>
        [EntidadCampoAttribute("condicion")]
        public int condicion { get; set; }

        [EntidadCampoAttribute("query")]
        public string query { get; set; }

        [EntidadCampoAttribute("etiqueta")]
        public String etiqueta { get; set; }
    }
}
