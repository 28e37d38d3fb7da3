/*
 * Turns a key string into an Imagen value. A few fixed inputs return preset results. Any other
 * input may start with a date prefix ending in "AA". The rest is split into two strings by
 * character position, and the numeric part is divided by 7919. The first character kept on the
 * left side chooses final or temporal; only temporal results get dates, counted in days from
 * 1899-12-30.
 */
using System;
using System.Linq;

namespace Modelo.Entidades
{
	public static class imagenes
	{
		public const string BYTES_NOVERIFICAR = "NOVERIFICAR";

		/// <summary>
		/// Names the plan types by licence kind: a final plan carries no dates and is the
		/// permanent licence.
		/// </summary>
		public static class TIPO_AVATAR
		{
			public const Imagen.tipoImagen LICENCIA_PERMANENTE = Imagen.tipoImagen.final;
		}
		/// <summary>
		/// Holds the decoded result. fechaInicio and fechaFin are only set for the temporal type;
		/// for final they stay at default(DateTime).
		/// </summary>
		public struct Imagen
		{
			public string bytes { get; set; }
			public int tamano { get; set; }
			public tipoImagen tipo { get; set; }
			public DateTime fechaInicio { get; set; }
			public DateTime fechaFin { get; set; }

			public enum tipoImagen
			{
				final,
				temporal
			}

			/// <summary>
			/// Final gives bytes, tamano and "F" joined by dashes, for example "ABC-12-F". Temporal
			/// adds "L" and both dates in the current culture's short date form.
			/// </summary>
			public override string ToString()
			{
				if (tipo == tipoImagen.final)
					return bytes + "-" + tamano + "-F";
				else
					return bytes + "-" + tamano + "-L-" + fechaInicio.ToShortDateString() + "-" + fechaFin.ToShortDateString();
			}
		}

		/// <summary>
		/// bytes must not be null: the fixed checks pass a null through, but bytes.IndexOf below
		/// would then throw.
		/// </summary>
		public static Imagen cambiarAvatar(string bytes)
		{
			if (bytes == "922e40a289c7deafaf8cabf7a2ec10ef")
				return new Imagen { bytes = BYTES_NOVERIFICAR, tamano = Int32.MaxValue, tipo = Imagen.tipoImagen.final };
			else
			{
				switch (bytes)
				{
					case "fe01ce2a7fbac8fafaed7c982a04e229":
					case "uu01ce2a7fbac8fafaed7c982a04e229":
					case "ba01ce2a7fbac8fafaed7c982a04":
						return new Imagen { bytes = "", tamano = 0, tipo = Imagen.tipoImagen.final };
					case "xe01ce2a7fbac8fafaed7c982a04e224":
						return new Imagen { bytes = "", tamano = 3, tipo = Imagen.tipoImagen.final };
				}

				string BytesOrdenados = "";
				string tamano = "";
				string fechaIni13 = "";
				string fechaFin = "";
				int pos;
				// A prefix is only taken when "AA" occurs after position 0. The digits before "EE"
				// are the start day count, and those after it are reversed to give the end count;
				// for example "44000EE00544" gives 44000 and 44500.
				if ((pos = bytes.IndexOf("AA")) > 0)
				{
					string fechaFinal = bytes.Substring(0, pos);
					int posfechaini = fechaFinal.IndexOf("EE");
					fechaIni13 = fechaFinal.Substring(0, posfechaini);
					string fechaFin13 = fechaFinal.Substring(posfechaini + 2, fechaFinal.Length - (posfechaini + 2));
					for (int i = fechaFin13.Length - 1; i >= 0; i--)
						fechaFin += fechaFin13[i];
					bytes = bytes.Substring(pos + 2, bytes.Length - (pos + 2));
				}
				// Before the first '-', positions 0, 2, 3, 5, 6 … go to BytesOrdenados and
				// positions 1, 4, 7 … go to tamano.
				int[] porderIz = { 0, 2, 3, 5, 6, 8, 9, 11, 12, 14, 15, 17, 18, 20, 21, 23, 24, 26, 27, 29, 30 }; //Array que define que caracteres van a ser los de la izquierda
				int posG = bytes.IndexOf('-');
				for (int i = 0; i < posG; i++)
				{
					if (porderIz.Contains(i))
						BytesOrdenados += bytes[i].ToString();
					else
						tamano += bytes[i].ToString();
				}
				tamano += bytes.Substring(posG + 1);

				// Replace swaps every occurrence of that character, not just index i, so one pass
				// clears repeats too.
				for (int i = 0; i < tamano.Length; i++)
					if (!Char.IsNumber(tamano[i]))
						tamano = tamano.Replace(tamano[i], '0');

				// Integer division truncates: "79190" gives 10 and "79199" also gives 10.
				int nTamano = Convert.ToInt32(Convert.ToInt64(tamano) / 7919);
				// Exactly "F" means final; any other first character means temporal, and the
				// remainder becomes bytes.
				var tipo = BytesOrdenados.Substring(0, 1);
				BytesOrdenados = BytesOrdenados.Substring(1);
				var imagen = new Imagen();
				imagen.bytes = BytesOrdenados;
				imagen.tamano = nTamano;
				imagen.tipo = tipo == "F" ? Imagen.tipoImagen.final : Imagen.tipoImagen.temporal;
				if (tipo != "F")
				{
					// Day 1 is 1899-12-31, so counts run from 1899-12-30.
					imagen.fechaInicio = new DateTime(1899, 12, 30).AddDays(Convert.ToInt32(fechaIni13));
					imagen.fechaFin = new DateTime(1899, 12, 30).AddDays(Convert.ToInt32(fechaFin));
					// A Saturday end moves +2 and a Sunday end moves +1, so weekend end dates land
					// on Monday.
					if (imagen.fechaFin.DayOfWeek == DayOfWeek.Saturday)
						imagen.fechaFin = imagen.fechaFin.AddDays(2);
					else if (imagen.fechaFin.DayOfWeek == DayOfWeek.Sunday)
						imagen.fechaFin = imagen.fechaFin.AddDays(1);
				}
				return imagen;
			}
		}
	}
}
