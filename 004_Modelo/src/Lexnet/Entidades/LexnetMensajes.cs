/*
 * Plain data holder for one LexNET message, with no behaviour of its own. Optional values are
 * nullable, so a new instance leaves them null. Only idLexnet, estado and esPieza are non-nullable
 * value types, starting at 0 or false. Procedure, origin, amount, offence and resolution data sit
 * side by side as flat properties, and the two article flag sets hang off the message as separate
 * objects.
 */
using System;

namespace Modelo.Lexnet.Entidades
{
	public class LexnetMensajes
	{
		public long idLexnet { get; set; }
		public long? idLexnetReal { get; set; }
		public int? inumexp { get; set; }
		public int? iyear { get; set; }
		public DateTime? dfechaact { get; set; }
		public int? linea { get; set; }
		public int? subusu { get; set; }
		public string idCarpeta { get; set; }
		public int? idCarpetaMN { get; set; }
		public DateTime? fechaDescarga { get; set; }
		public string dnOrigen { get; set; }
		public string asunto { get; set; }
		public string codigoTipoProcedimiento { get; set; }
		public string descTipoProcedimiento { get; set; }
		public string numeroProcedimiento { get; set; }
		public string referencia { get; set; }
		public string idExterno { get; set; }
		public string nombreSistema { get; set; }
		public DateTime? fechaEnvio { get; set; }
		public string tipoMensaje { get; set; }
		public bool? leido { get; set; }
		/// <summary>
		/// Non-nullable, so a message whose state was never set reads as 0.
		/// </summary>
		public int estado { get; set; }
		public int? asociado { get; set; }
		public long? idAcuse { get; set; }
		public string nig { get; set; }
		public string codigoMateria { get; set; }
		public string descripMateria { get; set; }
		public string tipoCuantia { get; set; }
		public decimal? importeCuantia { get; set; }
		public decimal? reconvencion { get; set; }
		public decimal? gastoPropuesto { get; set; }
		public decimal? intereses { get; set; }
		/// <summary>
		/// Stored as given; the class does not add up the other amounts into total.
		/// </summary>
		public decimal? total { get; set; }
		public bool? esViolenciaGenero { get; set; }
		public bool? esViolenciaDomestica { get; set; }
		public string localidad { get; set; }
		public DateTime? fechaDelito { get; set; }
		/// <summary>
		/// The offence hour is a string, kept apart from the fechaDelito date.
		/// </summary>
		public string horaDelito { get; set; }
		public bool? esDetenido { get; set; }
		public bool? esPreso { get; set; }
		public string expedienteAnyos { get; set; }
		public string expedienteNumero { get; set; }
		public string organismo { get; set; }
		public string objetoRecurso { get; set; }
		public DateTime? fechaAcuerdo { get; set; }
		public string idOrden { get; set; }
		public string nombreOrden { get; set; }
		/// <summary>
		/// Nullable, so null is distinct from every aceptadoMensaje member.
		/// </summary>
		public aceptadoMensaje? aceptado { get; set; }
		public DateTime? fechaAceptado { get; set; }
		public string descripcionRechazo { get; set; }
		public bool esPieza { get; set; }
		public int? numeroPieza { get; set; }
		public string numeroProcedimientoOrigen { get; set; }
		public string codigoTipoProcedimientoOrigen { get; set; }
		public string descTipoProcedimientoOrigen { get; set; }
		public string numeroProcedimientoOrganoOrigen { get; set; }
		public string codigoTipoProcedimientoOrganoOrigen { get; set; }
		public long? idMensajeCorreccion { get; set; }
		public bool? urgente { get; set; }
		public bool? juzgadoGuardia { get; set; }
		public bool? documentacionIncompleta { get; set; }
		public string dnOrigenEjecucion { get; set; }
		public short? idOrdenEjecucion { get; set; }
		public string NIF { get; set; }
		public bool? pendienteImprimir { get; set; }
		public string codigoResolucion { get; set; }
		public string descripcionResolucion { get; set; }
		public DateTime? fechaResolucion { get; set; }
		public string numeroResolucion { get; set; }
		public bool? resolucionBis { get; set; }
		/// <summary>
		/// Both article objects are null on a new message until assigned, so callers must check for
		/// null before reading a flag.
		/// </summary>
		public Articulo882 articulo882 { get; set; }
		public Articulo883 articulo883 { get; set; }
		public int? idTipoMarca { get; set; }
		public string idAvantius { get; set; }
		public string idVereda { get; set; }
		public string idJustiziaSIP { get; set; }
	}
}
