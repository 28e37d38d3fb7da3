/*
 * Notice with a date, title and text; a new instance's fecha is DateTime.MinValue.
 */
using System;

namespace Modelo.Lexnet
{
	public class avisoType
	{
		public DateTime fecha { get; set; }
		public string titulo { get; set; }
		public string texto { get; set; }
	}
}
