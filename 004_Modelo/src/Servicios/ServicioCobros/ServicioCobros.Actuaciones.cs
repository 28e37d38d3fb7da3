using System;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// Con bCrearActuAlCobrar, deja en el historial de la ficha de la previsión una actuación del
        /// cobro realizado en la fecha dada, marcada como realizada si lo pide bCrearActuaAlCobrarRzda.
        /// </summary>
        public int generarActuAlCobrar(string instancia, int numEmpresa, config configuracion, prevcobros prevision, DateTime fecha)
        {
            if (prevision == null || prevision.inumexp == null || prevision.inumexp <= 0) return -1;

            IActuacion actuacion;
            if (prevision.iyear != null && prevision.iyear > 0)
                actuacion = new segexp() { inumexp = prevision.inumexp.Value, iyear = prevision.iyear.Value };
            else
                actuacion = new segcli() { icodcli = prevision.inumexp.Value };

            actuacion.subusu = prevision.codsubusu ?? 0;
            actuacion.dfechaact = fecha.Date;
            actuacion.sactuacion = string.Format("Cobro {0}: {1:N2}", prevision.concepto, prevision.total ?? 0);
            actuacion.realizada = configuracion != null && configuracion.bCrearActuaAlCobrarRzda ? (short)1 : (short)0;
            actuacion.created_on = DateTime.Now;
            return Factorias.Servicios.ServicioHistorial.crearActuacion(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Una previsión de cobro se puede facturar mientras no esté ya en una factura.
        /// </summary>
        public bool EsPrevisionCobroFacturable(prevcobros prevision, out string mensaje)
        {
            mensaje = "";
            if (prevision == null)
            {
                mensaje = "No se encuentra la previsión de cobro";
                return false;
            }
            if (prevision.factura == 1)
            {
                mensaje = "La previsión de cobro ya está facturada";
                return false;
            }
            return true;
        }

        public bool EsPrevisionCobroFacturable(string instancia, int numEmpresa, int idprevcobros, out string mensaje)
        {
            return EsPrevisionCobroFacturable(buscarPrevisionCobro(instancia, numEmpresa, idprevcobros), out mensaje);
        }
    }
}
