/*
 * Works like FaxHistorial but links the fax to a row identified by four _segexp columns taken
 * together: inumexp, iyear, dfechaact and linea; it shares the IFaxHistorial interface.
 */
using System;

namespace Modelo.Entidades.Fax
{
    [EntidadClase("FaxHistorialExpedientes")]
    public class FaxHistorialExpedientes : Entidad, IFaxHistorial
    {
        [EntidadCampo("id_fax")]
        public int id_fax { get; set; }

        [EntidadCampo("inumexp_segexp")]
        public int inumexp_segexp { get; set; }

        [EntidadCampo("iyear_segexp")]
        public int iyear_segexp { get; set; }

        [EntidadCampo("dfechaact_segexp")]
        public DateTime dfechaact_segexp { get; set; }

        [EntidadCampo("linea_segexp")]
        public int linea_segexp { get; set; }
    }
}
