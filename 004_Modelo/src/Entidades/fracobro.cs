using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
	/// <summary>
	/// Nombre: fracobro
	/// Nombre para clases asociadas: AdeAdmin, AudPgoLiquidacionDx, BancoConsulta, CobroComunicable, CobroDXAnalisisPendiente, CobroDXGraficosGenericos, CobroDXListadoEficiencia, CobroDXListadoPendientes, ExpAdmin, ExplotacionVenta, ExpstUsuarios, ExpstVentas, GestFisComDXFactToma, GestionGeneralDocumental, GestionGeneralDocumentalGenerico, ListadoLibro347, LlamadasGraficos, ProyCobroDX, VtoDxGenerico
	/// Descripción: Clase que representa una tupla de la tabla fracobro
	/// </summary>

	public class fracobro
	{

		/// <summary>
		/// Propiedad que representa al campo yearfact
		/// </summary>
		public int yearfact { get; set; }

		/// <summary>
		/// Propiedad que representa al campo inumfactura
		/// </summary>
		public int inumfactura { get; set; }

		/// <summary>
		/// Propiedad que representa al campo codsubusu
		/// </summary>
		public int codsubusu { get; set; }

		/// <summary>
		/// Propiedad que representa al campo fecha
		/// </summary>
		public System.DateTime fecha { get; set; }

		/// <summary>
		/// Propiedad que representa al campo asiento
		/// </summary>
		public int asiento { get; set; }

		/// <summary>
		/// Propiedad que representa al campo importecobro
		/// </summary>
		public decimal? importecobro { get; set; }

		/// <summary>
		/// Propiedad que representa al campo nrecibo
		/// </summary>
		public string nrecibo { get; set; }

		/// <summary>
		/// Propiedad que representa al campo flibramiento
		/// </summary>
		public System.DateTime? flibramiento { get; set; }

		/// <summary>
		/// Propiedad que representa al campo fvencimiento
		/// </summary>
		public System.DateTime? fvencimiento { get; set; }

		/// <summary>
		/// Propiedad que representa al campo fremesa
		/// </summary>
		public System.DateTime? fremesa { get; set; }

		/// <summary>
		/// Propiedad que representa al campo cuentabanco
		/// </summary>
		public string cuentabanco { get; set; }

		/// <summary>
		/// Propiedad que representa al campo impagado
		/// </summary>
		public short? impagado { get; set; }

		/// <summary>
		/// Propiedad que representa al campo asientoimpagado
		/// </summary>
		public int? asientoimpagado { get; set; }

		/// <summary>
		/// Propiedad que representa al campo fcambio
		/// </summary>
		public decimal? fcambio { get; set; }

		/// <summary>
		/// Propiedad que representa al campo importecobroext
		/// </summary>
		public decimal? importecobroext { get; set; }

		/// <summary>
		/// Propiedad que representa al campo diario
		/// </summary>
		public char? diario { get; set; }

		/// <summary>
		/// Propiedad que representa al campo concepto
		/// </summary>
		public string concepto { get; set; }

		/// <summary>
		/// Propiedad que representa al campo contpar1
		/// </summary>
		public string contpar1 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo yearconta
		/// </summary>
		public int? yearconta { get; set; }

		/// <summary>
		/// Propiedad que representa al campo linea
		/// </summary>
		public int linea { get; set; }

		/// <summary>
		/// Propiedad que representa al campo serie
		/// </summary>
		public string serie 
		{ 
			// Reads return the backing field, which starts as an empty string and is never set to
			// null, so callers can use serie without a null check.
			get 
			{ 
				return _serie;
			}
			// Assigning null stores an empty string instead. A payment read back with a null
			// series therefore compares equal to one with an empty series, and code that needs to
			// tell a missing series apart from an empty one cannot do so through this property.
			// All other string fields in this class keep null as given.
			set  
			{ 
				if (value == null) this._serie =  "";
				else this._serie = value;
			}
		}

		/// <summary>
		/// Propiedad que representa al campo observaciones
		/// </summary>
		public string observaciones { get; set; }

		/// <summary>
		/// Propiedad que representa al campo documento
		/// </summary>
		public string documento { get; set; }

		/// <summary>
		/// Propiedad que representa al campo bproformarel
		/// </summary>
		public Int16? bproformarel { get; set; }

		/// <summary>
		/// Propiedad que representa al campo inumproformarel
		/// </summary>
		public int? inumproformarel { get; set; }

		/// <summary>
		/// Propiedad que representa al campo yearproformarel
		/// </summary>
		public int? yearproformarel { get; set; }

		/// <summary>
		/// Propiedad que representa al campo codsubusuproformarel
		/// </summary>
		public int? codsubusuproformarel { get; set; }

		/// <summary>
		/// Propiedad que representa al campo tipoproformarel
		/// </summary>
		public int? tipoproformarel { get; set; }

		/// <summary>
		/// Campo Temporal 
		/// </summary>
		private string _serie = "";
	}
}
