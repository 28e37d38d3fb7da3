/*
 * Form definition row with an identity id, a nombre, a template string, a fecha and a tipobd
 * number. visible and mostrarMN are required flags.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class formulariosclientes : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public string nombre { get; set; }
        public string template { get; set; }
        public DateTime fecha { get; set; }
        public int tipobd { get; set; }
        public bool visible { get; set; }
        public bool mostrarMN { get; set; }
        /// <summary>
        /// Nullable, so unset is different from false; the legal-notice text and URL sit in the
        /// next two properties.
        /// </summary>
        public bool? mostrarAvisoLegal { get; set; }
        public string textoAvisoLegal { get; set; }
        public string urlAvisoLegal { get; set; }
    }
}
