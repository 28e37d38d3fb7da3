/*
 * Links a fax, through id_fax, to a row identified by the icodcli_segcli, dfechaact_segcli and
 * linea_segcli columns taken together; it implements IFaxHistorial like FaxHistorialExpedientes.
 */
using System;

namespace Modelo.Entidades.Fax
{
    [EntidadClase("FaxHistorial")]
    public class FaxHistorial : Entidad, IFaxHistorial
    {
        [EntidadCampo("id_fax")]
        public int id_fax { get; set; }

        [EntidadCampo("icodcli_segcli")]
        public int icodcli_segcli { get; set; }

        [EntidadCampo("dfechaact_segcli")]
        public DateTime dfechaact_segcli { get; set; }

        [EntidadCampo("linea_segcli")]
        public int linea_segcli { get; set; }
    }
}
