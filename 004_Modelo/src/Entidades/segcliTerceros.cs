/*
 * Maps table segcliterceros through the EntidadClase and EntidadCampo attributes. It links an
 * icodcli to an icodtercero with an update date, a line and a principal value, all nullable.
 */
using Modelo.DAOs;
using System;

namespace Modelo.Entidades
{
    [EntidadClase("segcliterceros")]
    public class segcliTerceros : Entidad
    {
        [EntidadCampo("icodcli")]
        public int? icodcli { get; set; }

        [EntidadCampo("dfechaact")]
        public DateTime? dfechaact { get; set; }

        [EntidadCampo("linea")]
        public int? linea { get; set; }

        [EntidadCampo("principal")]
        public int? principal { get; set; }

        [EntidadCampo("icodtercero")]
        public int? icodtercero { get; set; }
    }
}
