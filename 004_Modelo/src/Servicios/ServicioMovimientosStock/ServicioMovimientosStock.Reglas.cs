using System;
using System.Management.Instrumentation;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioMovimientosStock
{
    public partial class ServicioMovimientosStock
    {
        /// <summary>
        /// Como buscarMovimiento; si no existe el movimiento devuelve null, salvo que se pida la excepción.
        /// </summary>
        public movstock buscarMovimiento(string instancia, int numEmpresa, int idarticulo, DateTime fecha, int linea, bool lanzarExcepcion)
        {
            try
            {
                return buscarMovimiento(instancia, numEmpresa, idarticulo, fecha, linea);
            }
            catch (InstanceNotFoundException)
            {
                if (lanzarExcepcion) throw;
                return null;
            }
        }

        /// <summary>
        /// Un movimiento generado desde un documento (factura, actuación, concepto de oportunidad o
        /// línea de previsión de cobro) devuelve false y el mensaje que lo indica.
        /// </summary>
        public bool SePuedeModificarMovimientoStock(ContextoUsu contexto, movstock movimiento, out string mensaje)
        {
            mensaje = OrigenMovimientoStock(movimiento);
            return mensaje == null;
        }

        public bool SePuedeEliminarMovimientoStock(ContextoUsu contexto, movstock movimiento, out string mensaje)
        {
            mensaje = OrigenMovimientoStock(movimiento);
            return mensaje == null;
        }

        private string OrigenMovimientoStock(movstock movimiento)
        {
            if (!string.IsNullOrEmpty(movimiento.numfactura))
                return $"El movimiento procede de la factura {movimiento.serie}{movimiento.numfactura}/{movimiento.yearfact}.";
            if (movimiento.icodcliact.HasValue && movimiento.dfechaact.HasValue)
                return "El movimiento procede de una actuación.";
            if (movimiento.icodclioporcuen.HasValue && movimiento.dfechaoporcuen.HasValue)
                return "El movimiento procede de un concepto de oportunidad.";
            if (movimiento.idlineprevcobros.HasValue)
                return "El movimiento procede de una previsión de cobro.";
            return null;
        }
    }
}
