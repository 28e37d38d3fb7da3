namespace Modelo.Entidades
{
    /// <summary>
    /// Default ledger account codes, held as strings. Nothing here checks a format, so an empty or
    /// null value reaches the posting code as is.
    /// </summary>
    public class cueconta
    {
        public cueconta()
        {

        }

        public string irpf { get; set; }

        public string iva { get; set; }

        public string provsupl { get; set; }

        public string derechos { get; set; }

        public string contprsu { get; set; }

        public string contvar1 { get; set; }

        public string contvar2 { get; set; }
        
        public string contfact { get; set; }

        public string Articulos { get; set; }

        public string Impagados { get; set; }
        
        /// <summary>
        /// cuenta de Gasto por defecto para la tabla de factura de proveedor
        /// </summary>
        public string frgasto {get;set;}
        
        
        /// <summary>
        /// cuenta de ingreso/gastos por defecto para la tabla artículos de factura de proveedor
        /// </summary>
        public string frarticulo{get;set;}
        
        /// <summary>
        /// cuenta de IVA soportado por defecto para la tabla de iva de factura de proveedor
        /// </summary>
        public string friva{get;set;}
        
        /// <summary>
        /// cuenta de proveedor por defecto para la pestaña de proveedores de factura de proveedor
        /// </summary>
        public string frproveedor{get;set;}
        
        /// <summary>
        /// cuenta banco/caja por defecto para la pestaña cobros de factura de proveedor
        /// </summary>
        public string frpago{get;set;}
        
        
    }
}
