/*
 * Extends LexnetSujetos with denominacionSimple, which title-cases nombre and returns the fifth
 * regex group: the text after an optional "Ilustre", then "Colegio De", one of three professions
 * and "De" or "Del". TipoColegio maps the three college kinds to lowercase description strings.
 */
using BDGestores;
using Modelo.Conversores;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Modelo.Lexnet.Entidades
{
	public class LexnetColegioProfesional : LexnetSujetos
	{
		private static Regex regex = new Regex("^(Ilustre |)(Colegio De )(Abogados |Procuradores |Graduados Sociales )(De |Del )(.+)$");
		public string denominacionSimple
		{
			get
			{
				Match m = regex.Match(nombre.ToTitleCase());
				return m.Groups.Count == 6 ? m.Groups[5].Value : nombre.ToTitleCase();
			}
		}
		public enum TipoColegio
		{
			Desconocido = 0,
			[Description("abogados")]
			Abogados = 1,
			[Description("procuradores")]
			Procuradores = 2,
			[Description("graduadosocial")]
			GraduadosSociales = 3
		}
	}
}
