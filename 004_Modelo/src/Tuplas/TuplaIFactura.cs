using System;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Tuplas {
	/// <summary>
	/// The tipo is OFICIAL for official invoices; for drafts and quotes it comes from tipoprof.
	/// </summary>
	public class TuplaIFactura {

		public ClaseCuenta tipo  {get;private set; }
		public Int32 inumfactura  {get;private set; }
		public Int32 yearfact  {get;private set; }
		public Int32 codsubusu  {get;private set; }
		public string serie  {get;private set; }
		public Int32 tipoprof  {get;private set; }
		/*
		 * Permite agrupar la parte del constructor con los parametros comunes
		 */
		private void auxConstructor(int inumfactura, int yearfact, int codsubusu, 
		                            ClaseCuenta tipo) {
			this.inumfactura = inumfactura;
            this.yearfact = yearfact;
            this.codsubusu = codsubusu;
            this.tipo = tipo;
		}
		/// <summary>
		/// El constructor para la factura oficial
		/// </summary>
		/// <param name="inumfactura"></param>
		/// <param name="yearfact"></param>
		/// <param name="codsubusu"></param>
		/// <param name="serie"></param>
		public TuplaIFactura (int inumfactura, int yearfact, int codsubusu, string serie) {
			this.serie = serie;
			auxConstructor(inumfactura, yearfact, codsubusu, ClaseCuenta.OFICIAL);
		}
		/// <summary>
		/// Constructor para un anteproyecto o presupuesto
		/// </summary>
		/// <param name="inumfactura"></param>
		/// <param name="yearfact"></param>
		/// <param name="codsubusu"></param>
		/// <param name="tipoprof"></param>
		public TuplaIFactura(Int32 inumfactura, Int32 yearfact, Int32 codsubusu, Int32 tipoprof) 
			: this(inumfactura, yearfact, codsubusu, (string) null) {
			this.tipoprof = tipoprof;
			// Casts tipoprof straight to ClaseCuenta, so its numeric values must match the enum's
			// values.
			auxConstructor(inumfactura, yearfact, codsubusu, (ClaseCuenta) tipoprof);
		}
	}
}
