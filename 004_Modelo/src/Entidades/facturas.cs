using System;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Entidades
{
	/// <summary>
	/// Marked serializable together with ICloneable so invoice objects can be copied; every field
	/// type here is a value type or a string, so serialization needs nothing further.
	/// </summary>
	[Serializable]
	public class facturas : IFactura, ICloneable
	{
		public enum _Fields { codsubusu, inumfactura, serie, yearfact }

		/// <summary>
		/// Every invoice of this class reports the official account class; the value is fixed and
		/// cannot be set, so a different account class needs a different IFactura type rather than
		/// a property change.
		/// </summary>
		public override ClaseCuenta ClaseCuenta
		{
			get { return ClaseCuenta.OFICIAL; }
		} 

		/// <summary>
		/// MemberwiseClone gives a shallow copy. That is enough here because all members are
		/// strings, which cannot be changed in place, or nullable value types, so the copy and the
		/// original can be edited independently.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Nombre: facturas
		/// Nombre para clases asociadas: CabfComunicable, CabfGestionDocumentalDX, FacturaDxDTO, FacturaFDE, FacturaFDEDx
		/// Descripción: Clase que representa una tupla de la tabla facturas
		/// </summary>

		//
		// Propiedades de mapeo de la tabla facturas en la clase facturas
		//

		/// <summary>
		/// Propiedad que representa al campo serie
		/// </summary>
		public string serie { get; set; }

		/// <summary>
		/// Propiedad que representa al campo inumexp
		/// </summary>
		public int? inumexp { get; set; }

		/// <summary>
		/// Propiedad que representa al campo iyear
		/// </summary>
		public int? iyear { get; set; }

		/// <summary>
		/// Propiedad que representa al campo asiefact
		/// </summary>
		public int? asiefact { get; set; }

		/// <summary>
		/// Propiedad que representa al campo yearcontafac
		/// </summary>
		public int? yearcontafac { get; set; }

		/// <summary>
		/// Propiedad que representa al campo fechaconta
		/// </summary>
		public DateTime? fechaconta { get; set; }

		/// <summary>
		/// Propiedad que representa al campo totalcobros
		/// </summary>
		public decimal? totalcobros { get; set; }

		/// <summary>
		/// Propiedad que representa al campo totaldevolucion
		/// </summary>
		public double? totaldevolucion { get; set; }

		/// <summary>
		/// Propiedad que representa al campo documento
		/// </summary>
		public string documento { get; set; }

		/// <summary>
		/// Propiedad que representa al campo observaciones
		/// </summary>
		public string observaciones { get; set; }

		/// <summary>
		/// Propiedad que representa al campo diario
		/// </summary>
		public string diario { get; set; }

		/// <summary>
		/// Propiedad que representa al campo berapresupuesto
		/// </summary>
		public Int16? berapresupuesto { get; set; }

		/// <summary>
		/// Propiedad que representa al campo inumprof
		/// </summary>
		public int? inumprof { get; set; }

		/// <summary>
		/// Propiedad que representa al campo yearprof
		/// </summary>
		public int? yearprof { get; set; }

		/// <summary>
		/// Propiedad que representa al campo codsubprof
		/// </summary>
		public int? codsubprof { get; set; }

		/// <summary>
		/// Propiedad que representa al campo tipproforma
		/// </summary>
		public int? tipproforma { get; set; }

		/// <summary>
		/// Propiedad que representa al campo inumfactabonada
		/// </summary>
		public int? inumfactabonada { get; set; }

		/// <summary>
		/// Propiedad que representa al campo yearfactabonada
		/// </summary>
		public int? yearfactabonada { get; set; }

		/// <summary>
		/// Propiedad que representa al campo codsubusuabonada
		/// </summary>
		public int? codsubusuabonada { get; set; }

		/// <summary>
		/// Propiedad que representa al campo serieabonada
		/// </summary>
		public string serieabonada { get; set; }

		/// <summary>
		/// Propiedad que representa al campo fechaabonada
		/// </summary>
		public DateTime? fechaabonada { get; set; }

		/// <summary>
		/// Propiedad que representa al campo refabonada
		/// </summary>
		public string refabonada { get; set; }

		/// <summary>
		/// Propiedad que representa al campo ccaja
		/// </summary>
		public int? ccaja { get; set; }

		/// <summary>
		/// Propiedad que representa al campo icodEmisor
		/// </summary>
		public int? icodEmisor { get; set; }

		/// <summary>
		/// Propiedad que representa al campo idtipofact
		/// </summary>
		public int? idtipofact { get; set; }

		/// <summary>
		/// Propiedad que representa al campo idtiporect
		/// </summary>
		public int? idtiporect { get; set; }
	}
}
