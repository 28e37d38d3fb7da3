using Modelo.Servicios.ServicioFacturacion;
using System;

namespace Modelo.Entidades
{
	/// <summary>
	/// Entidad de la tabla proforma
	/// </summary>
    [Serializable]
	public class proforma : IFactura
    {
        /// <summary>
        /// tipoprof
        /// </summary>
        public int tipoprof { get; set; }

        /// <summary>
        /// inumexp
        /// </summary>
        public int inumexp { get; set; }

        /// <summary>
        /// iyear
        /// </summary>
        public int iyear { get; set; }

        /// <summary>
        /// totacuenta
        /// </summary>
        public Nullable<decimal> totacuenta { get; set; }

        /// <summary>
        /// estado
        /// </summary>
        public string estado { get; set; }

        /// <summary>
        /// facturada
        /// </summary>
        public Nullable<short> facturada { get; set; }

        /// <summary>
        /// inumproformarel
        /// </summary>
        public Nullable<int> inumproformarel { get; set; }

        /// <summary>
        /// yearproformarel
        /// </summary>
        public Nullable<int> yearproformarel { get; set; }

        /// <summary>
        /// codsubusuproformarel
        /// </summary>
        public Nullable<int> codsubusuproformarel { get; set; }

        /// <summary>
        /// tipoproformarel
        /// </summary>
        public Nullable<int> tipoproformarel { get; set; }

        /// <summary>
        /// tipofactfacturada
        /// </summary>
        public Nullable<int> tipofactfacturada { get; set; }

        /// <summary>
        /// inumfacturada
        /// </summary>
        public Nullable<int> inumfacturada { get; set; }

        /// <summary>
        /// yearfacturada
        /// </summary>
        public Nullable<int> yearfacturada { get; set; }

        /// <summary>
        /// codsubusufacturada
        /// </summary>
        public Nullable<int> codsubusufacturada { get; set; }

        /// <summary>
        /// serie factura generada
        /// </summary>
        public string seriefacturada { get; set; }

        /// <summary>
        /// rutaimgodont
        /// </summary>
        public string rutaimgodont { get; set; }

        /// <summary>
        /// numsiniestro
        /// </summary>
        public string numsiniestro { get; set; }

        /// <summary>
        /// numpoliza
        /// </summary>
        public string numpoliza { get; set; }

        /// <summary>
        /// comaseguradora
        /// </summary>
        public string comaseguradora { get; set; }

        /// <summary>
        /// campolibre1
        /// </summary>
        public string campolibre1 { get; set; }

        /// <summary>
        /// campolibre2
        /// </summary>
        public string campolibre2 { get; set; }

        /// <summary>
        /// campolibre3
        /// </summary>
        public string campolibre3 { get; set; }

        /// <summary>
        /// campolibre4
        /// </summary>
        public string campolibre4 { get; set; }

        /// <summary>
        /// campolibre5
        /// </summary>
        public string campolibre5 { get; set; }

        /// <summary>
        /// Plain field with no mapping to the IFactura members.
        /// </summary>
        public string sdescripcionorden { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public proforma(ClaseCuenta claseCuenta = ClaseCuenta.COBRO_DESCUENTO)
		{
            // With the default argument, tipoprof is not assigned and keeps the int default of 0.
            // Any other class is stored as its integer code.
            if(claseCuenta != ClaseCuenta.COBRO_DESCUENTO)
    			this.tipoprof = ( int ) claseCuenta;
		}

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Reads tipoprof back as the enum. Any stored integer is cast as is, so an unknown code
        /// gives an undefined ClaseCuenta value, not an error.
        /// </summary>
        public override ClaseCuenta ClaseCuenta
        {
            get { return (ClaseCuenta)this.tipoprof; }
        }
    }
}
