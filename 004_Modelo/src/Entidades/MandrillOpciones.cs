namespace Modelo.Entidades
{
	/// <summary>
	///     Opciones de configuración que se utilizarán en el envío con el servicio de Mandrill
	/// </summary>
	public class mandrillOpciones
	{
		/// <summary>
		/// Both constants are counts in the units noted beside them, five minutes and ninety days;
		/// they are not TimeSpan values.
		/// </summary>
		public const int MINUTOS_INDEXADO_MANDRILL = 5; // en Minutos
		public const int MAX_DIAS_MANDRILL_MENSAJES = 90; // en Dias

		public int CodOpe { get; set; }
		public string apiKey { get; set; } //Código de acceso al mandrill oferado por el remitente
		public int? idMandrillSenders { get; set; } //Remitente por defecto
	}
}
