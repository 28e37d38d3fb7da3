using System;

namespace Modelo.Servicios.ServicioMovimientosStock
{
    public partial class ServicioMovimientosStock
    {
        /// <summary>
        /// Borra el movimiento y recalcula el precio medio (PUMP) del artículo con los movimientos
        /// que quedan. Las unidades en stock no se tocan: el alta manual de movimientos
        /// (crearMovimientoStock) tampoco las cambia.
        /// </summary>
        public void borrarMovimientoActuStock(string instancia, int numEmpresa, int idarticulo, DateTime fecha, int linea)
        {
            borrarMovimiento(instancia, numEmpresa, idarticulo, fecha, linea);
            reducirStock(instancia, numEmpresa, idarticulo, 0);
        }
    }
}
