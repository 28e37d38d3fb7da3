using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Adjuntos de la actuación del cliente; con tiposPermitidos solo quedan los que no tienen tipo o cuyo tipo está en la lista.
        /// </summary>
        public DataTable obtenerAdjuntosHistorialClientes(string instancia, int numEmpresa, int codCliente, DateTime fecha, int linea, bool propiedadesAdjun, bool estandarizarCampos, List<int> tiposPermitidos)
        {
            return FiltrarTiposPermitidos(obtenerAdjuntosHistorialClientes(instancia, numEmpresa, codCliente, fecha, linea, propiedadesAdjun, estandarizarCampos), tiposPermitidos);
        }
    }
}
