namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	/// <summary>
	///     Clase que representa un registro de la tabla mandrillDestinatarios
	/// </summary>
	public class mandrillDestinatarios
	{
		#region Propiedades

		/// <summary>
		///     Identificador interno
		/// </summary>
		public int id { get; set; }

		/// <summary>
		///     Id mandrill del mensaje enviado al destinatario
		/// </summary>
		public string idServicio { get; set; }

		/// <summary>
		///     Codigo cliente asociado: icodcliorigen
		/// </summary>
		public int icodcli { get; set; }

		/// <summary>
		///     Id del envío mandrillEnvio asociado
		/// </summary>
		public int idMandrillEnvio { get; set; }

		/// <summary>
		///     Correo electrónico del destinatario
		/// </summary>
		public string email { get; set; }

		/// <summary>
		///     Estado del envío
		/// </summary>
		public estadoEnvio estado { get; set; }

		/// <summary>
		///     Motivo del rechazo del envío
		/// </summary>
		public string motivoRechazo { get; set; }

		/// <summary>
		///     Detalles del rechazo del envío
		/// </summary>
		public string detallesRechazo { get; set; }

		/// <summary>
		///     Fecha de envío del mensaje
		/// </summary>
		public DateTime? fechaEnvio { get; set; }

		#endregion

		#region Metodos publicos

		/// <summary>
		///     Convierte un estado de cadena a estadoEnvio
		/// </summary>
		/// <param name="sestado"></param>
		/// <returns></returns>
		public static estadoEnvio getEstado(string sestado)
		{
			// Several service spellings collapse to one state; for example "send" and "sent" both
			// give Sent, and "rule" gives Rejected.
			switch (sestado)
			{
				case "send":
				case "sent":
					return estadoEnvio.Sent;
				case "hard-bounce":
				case "bounced":
					return estadoEnvio.Hard_Bounced;
				case "soft-bounce":
				case "soft-bounced":
					return estadoEnvio.Soft_bounced;
				case "reject":
				case "rejected":
				case "custom":
				case "invalid-sender":
				case "test-mode-limit":
				case "rule":
					return estadoEnvio.Rejected;

				case "deferred":
					return estadoEnvio.Deferred;

				// Other strings are matched to estadoEnvio member names ignoring case, so "opened"
				// matches a member named Opened if one exists.
				default:
					try
					{
						return (estadoEnvio)Enum.Parse(typeof(estadoEnvio), sestado, true);
					}
					catch (ArgumentException)
					{
						throw new Exception(string.Format("{0} no es un estado válido", sestado));
					}
			}
		}

		#endregion
	}
}
