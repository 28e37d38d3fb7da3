/*
 * Holds one row of general settings: on/off options, a currency symbol, a company logo,
 * switchboard and OneDrive data, a default attachment path type and labels for the opportunity
 * module.
 */
using Modelo.Auxiliar;

namespace Modelo.Entidades
{
	public class configgenerales
	{
		public int id { get; set; }
		/// <summary>
		/// Flags stored as short? have three states, null, zero and nonzero, so callers must handle
		/// null separately from zero.
		/// </summary>
		public short? bautomaticahis { get; set; }
		public short? bautomaticacuen { get; set; }
		public short? bverrecordatorios { get; set; }
		public bool bbloquearAcceso { get; set; }
		public bool bcontraseñasSeguras { get; set; }
		public bool validarDirectorioActivo { get; set; }

		public string simmoneda { get; set; }

		public short? bverparampestconta { get; set; }

		public short? bvermenulibregistro { get; set; }

		public int? recordatoriosiCodOpe { get; set; }

		public int? recordatoriosiLinea { get; set; }

		public short? bvercontrolAsistencia { get; set; }

		/// <summary>
		/// Segundos entre autoguardados de la actuación abierta (con bAutoGuardarActu).
		/// </summary>
		public int periodoAutoGuardarActu { get; set; }

		/// <summary>
		/// Despite the b prefix it shares with the flags, this is a string, and bvermodeloticket
		/// below is an int.
		/// </summary>
		public string bvertextotpv { get; set; }

		public int bvermodeloticket { get; set; }

		public short? bopcionespiaporempresa { get; set; }
		public string logoEmpresa { get; set; }
		public byte[] onedrivedata { get; set; }
		public string telefonoCentralita { get; set; }
		public string claveCentralita { get; set; }
		public string secretCentralita { get; set; }
		public bool bAdjunOneDrive { get; set; }

		/// <summary>
		/// When unset, this holds ETipoRuta value 0.
		/// </summary>
		public propiedadesAdjun.ETipoRuta tipoRutaDefecto { get; set; }

		public string nombreModuloOporSingular { get; set; }
		public string nombreModuloOporPlural { get; set; }
		public bool nombreModuloOporFem { get; set; }
		
	}

}
