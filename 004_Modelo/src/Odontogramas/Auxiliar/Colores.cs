/*
 * Color helpers for drawing teeth and for maintaining stored treatment colors. Two colors can be
 * compared exactly on all four ARGB channels, or blended linearly by a percentage.
 * NormalizarColoresTratamiento opens the company database for an instance and runs one UPDATE on
 * segodont for each palette entry, adding up the affected rows. GetColorDibujadoPieza darkens
 * bright colors and keeps its results in a static cache shared by every caller.
 */
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using Modelo.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;
using ColorPaletaEscritorio = Modelo.Conversores.Colores.ColorPaletaEscritorio;
namespace Modelo.Odontogramas.Auxiliar {
	public static class Colores {
		public static bool compararColor(Color color1, Color color2) {
			return color1.R == color2.R && color1.G == color2.G && color1.B == color2.B && color1.A == color2.A;
		}
		/// <summary>
		/// porciento is the weight of color2 and the rest goes to color1. For example, 25 gives
		/// 0.75·color1 + 0.25·color2, so red channels of 200 and 100 give 175.
		/// </summary>
		public static Color combinarColor(Color color1, Color color2, int porciento) {
			float num = (float)porciento;
			num /= 100f;
			float num2 = 1f - num;
			Color result = Color.FromArgb((int)((float)color1.A * num2 + (float)color2.A * num), (int)((float)color1.R * num2 + (float)color2.R * num), (int)((float)color1.G * num2 + (float)color2.G * num), (int)((float)color1.B * num2 + (float)color2.B * num));
			return result;
		}
		public static int NormalizarColoresTratamiento(string instancia, int numEmpresa) {
			Dictionary<ColorPaletaEscritorio, string> dictionary = new Dictionary<ColorPaletaEscritorio, string>
			{
				{
					ColorPaletaEscritorio.Azul,
					"('-16744193', '-16744256', '-16776961')"
				},
				{
					ColorPaletaEscritorio.Rojo,
					"('-65536', '-32640', '-8388608')"
				},
				{
					ColorPaletaEscritorio.Verde,
					"('-16744448', '-16744320', '-16744384', '-16760832', '-16760768')"
				},
				{
					ColorPaletaEscritorio.Naranja,
					"('-32704', '-32768')"
				},
				{
					ColorPaletaEscritorio.Amarillo,
					"('-128', '-256')"
				},
				{
					ColorPaletaEscritorio.Morado,
					"('-32576', '-32513', '-65281', '-8388353', '-12582784')"
				},
				{
					ColorPaletaEscritorio.Cian,
					"('-8323073', '-16711681')"
				},
				{
					ColorPaletaEscritorio.Mostaza,
					"('-8372160', '-12582912', '-8372224')"
				}
			};
			int num = 0;
			string conexionEmpresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
			foreach (KeyValuePair<ColorPaletaEscritorio, string> keyValuePair in dictionary) {
				// The palette key's integer value is converted to a Color and then written as its
				// signed ARGB decimal string, which is the same form as the values in the IN
				// lists.
				string text = Modelo.Conversores.Colores.DelphiIntColorToColor((int)keyValuePair.Key, false, true).ToArgb().ToString();
				string cmdText = string.Format("UPDATE segodont SET color = '{0}' WHERE color IN {1}", text, keyValuePair.Value);
				try {
					// Each palette entry runs as its own statement, so rows changed by earlier
					// entries stay changed if a later one throws and the error is rethrown.
					int num2 = FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexionEmpresa, cmdText, (List<Parametro>)null, (SqlParameter)null);
					num += num2;
					LogManager.RecordMessage(string.Format("Se han sustituido el color de {0} tratamientos por {1}", num2, keyValuePair.Key.ToDescription()));
				} catch (Exception ex) {
					LogManager.RecordError(string.Format("Error al normalizar colores: {0}", ex.ToString()));
					throw;
				}
			}
			return num;
		}
		public static Color GetColorDibujadoPieza(int valorColor) {
			if (_cacheColoresPieza.TryGetValue(valorColor, out Color _color))
				return _color;
			HSLColor hsLColor = new HSLColor(Color.FromArgb(valorColor));
			// Luminosity above 121 is scaled to 55%, so 200 becomes 110. Darker colors come back
			// unchanged.
			if (hsLColor.Luminosity > 121.0) hsLColor.Luminosity *= 0.55f;
			Color color = (Color)hsLColor;
			_cacheColoresPieza.Add(valorColor, color);
			return color;
		}
		/// <summary>
		/// Keyed by the raw ARGB integer. Entries are added and never removed.
		/// </summary>
		static Dictionary<int, Color> _cacheColoresPieza = new Dictionary<int, Color>();
	}
}
