/*
 * Plain data holder with no logic: iva, irpf and dcto value groups, each paired with a bool flag,
 * plus subusu.
 */
using Modelo.Entidades;

namespace Comun.Facturas.Paneles
{
    public class PropiedadesFactura
    {
        /// <summary>
        /// No code here sets this flag when the values below change, so callers must set it.
        /// </summary>
        public bool IvaCambiado { get; set; }
        public string ctaiva { get; set; }
        public decimal iva { get; set; }
        public decimal poriva { get; set; }
        public decimal porrecargo { get; set; }

        public bool IrpfCambiado { get; set; }
        public string ctairpf { get; set; }
        public decimal irpf { get; set; }

        public bool DctoCambiado { get; set; }
        public decimal dcto { get; set; }

        public int subusu { get; set; }
      
    }
}
