// Stand-in for the cloud server library's ProductoContratable (a module a client can contract).
using System;

namespace ModeloCloudClienteServidor.ProductosContratados
{
    public class ProductoContratable
    {
        public string Descripcion { get; set; }
        public bool Activado { get; set; }
        public DateTime? FechaModificacion { get; set; }
    }
}
