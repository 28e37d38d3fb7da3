/*
 * Collects a receipt that belongs to a remittance line. The line's idprevcobros locates the
 * payment forecast. Then cobrarPrevision is called with the date, concept, amount, counterpart,
 * document and notes carried by PrevcobrosCobrado. The esasientounico and actualizarEnBD flags are
 * passed through unchanged.
 */
using System;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        public class PrevcobrosCobrado
        {
            public DateTime fecha { get; set; }
            public string concepto { get; set; }
            public decimal importe { get; set; }
            public string contrapartida { get; set; }
            public string documento { get; set; }
            public string observaciones { get; set; }
        }

        public void cobrarReciboRemesado(ContextoUsu contexto, linereme linereme, PrevcobrosCobrado cobro, bool esasientounico, bool actualizarEnBD)
        {
            // The contexto supplies the instance and company for both the lookup and the
            // collection. idprevcobros is cast to int before the search.
            prevcobros prevision = buscarPrevisionCobro(contexto.instancia, contexto.numEmpresa, (int)linereme.idprevcobros);
            cobrarPrevision(contexto.instancia, contexto.numEmpresa, prevision, cobro.fecha, cobro.concepto, cobro.importe, cobro.contrapartida, cobro.documento, cobro.observaciones,
                actualizarEnBD: actualizarEnBD, esasientounico: esasientounico);
        }
    }
}
