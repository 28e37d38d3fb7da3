using System;
using System.Data;
using Modelo.Entidades;
using System.Collections.Generic;
using Comun.Auxiliar;
using Modelo.Logs;

namespace Comun.Oportunidades.Paneles
{
	using static Modelo.Factorias.Servicios;
	public class OporIndicadoresAutomaticos
	{
		private const int IDBASE = 1000000;
		// Comprueba y crea/actualiza gestorresumen automáticos para un campo tipo combo y una lista de valores
		public static void ComprobarValoresCombo(string instancia, int idtipogestor, string campo, List<string> valores)
		{
			var resumenesExistentes = ObtenerResumenesExistentes(instancia, idtipogestor, campo);
			var valoresUsados = new List<int>(resumenesExistentes.Keys);
			foreach (var valor in valores)
			{
				bool encontrado = false;
				string caseSql = $"case when {campo} like '{LiteralSql(valor)}' then 1 else 0 end";
				foreach (var idRes in resumenesExistentes.Keys)
				{
					// Stored ids below IDBASE are also matched loosely on the quoted value.
					if (MismoString(caseSql, resumenesExistentes[idRes]) || (idRes > 0 && idRes < IDBASE && MismoValor(valor, resumenesExistentes[idRes])))
					{
						encontrado = true;
						valoresUsados.Remove(idRes);
						break;
					}
				}
				if (!encontrado)
				{
					CrearGestorResumen(instancia, idtipogestor, campo, valor, caseSql);
					// The placeholder key is zero or negative and never enters valoresUsados. A
					// repeated value in the list matches it instead of being created twice.
					resumenesExistentes.Add(-1 * resumenesExistentes.Count, caseSql);
				}
			}
			// Only ids at or above IDBASE are automatic. Lower ids are matched but never deleted.
			foreach (var idToDelete in valoresUsados)//elimino todos los que no tengan los valores existentes
				if (idToDelete >= IDBASE)
					ServicioGestorConsultas.borrarResumen(instancia, idToDelete);
		}

		// Devuelve un diccionario de id -> caseSql de gestorresumen existentes relacionados con el campo
		private static Dictionary<int, string> ObtenerResumenesExistentes(string instancia, int idtipogestor, string campo)
		{
			var result = new Dictionary<int, string>();
			try
			{
				var dt = ServicioGestorConsultas.obtenerResumenes(instancia, idtipogestor);
				foreach (DataRow row in dt.Rows)
				{
					int id = Convert.ToInt32(row["id"]);
					string caseSql = Convert.ToString(row["caseSql"]);
					if (id < IDBASE ? caseSql.Contains(campo) : caseSql.ToLowerInvariant().Replace(" ", "").Contains("when" + campo.ToLowerInvariant().Replace(" ", "") + "like"))
						result.Add(id, caseSql);
				}
			}
			catch (Exception ex)
			{
				// On failure nothing matches, so every value is created and nothing deleted.
				LogManager.RecordError("Error al obtener gestorresumen: " + ex.ToString());
			}
			return result;
		}

		// Duplica las comillas simples para usar el valor dentro de un literal SQL
		private static string LiteralSql(string valor)
		{
			return (valor ?? "").Replace("'", "''");
		}

		// Compara dos expresiones case when, normaliza espacios y formato
		private static bool MismoString(string case1, string case2)
		{
			// Lower-casing and dropping spaces and '%' make like '%x%' equal like 'x'.
			string c1 = (case1 ?? "").ToLowerInvariant().Replace(" ", "").Replace("%", "");
			string c2 = (case2 ?? "").ToLowerInvariant().Replace(" ", "").Replace("%", "");
			return c1 == c2;
		}

		// Extrae el valor de la expresión y lo compara con el valor actual
		private static bool MismoValor(string valor, string caseSql)
		{
			// case when campo like '%valor%' then 1 else 0 end
			var parts = (caseSql ?? "").Split('\'');
			if (parts.Length < 3) return false;
			string valorSql = parts[1].Replace("%", "");
			// The value "Alta urgente" matches a stored 'Alta'.
			return MismoString(valor, valorSql) || valor.Contains(valorSql);
		}

		// Crea un nuevo gestorresumen para el valor indicado
		public static void CrearGestorResumen(string instancia, int tipogestor, string campo, string valor, string caseSql)
		{
			try
			{
				int newId = ServicioConsultas.ObtenerValorUnico<int>(instancia, 0, "SELECT ISNULL(MAX(id), 1) FROM gestorresumen");
                // Automatic ids always start above IDBASE: a table maximum of 5 gives 1000001, and
                // a maximum of 1000004 gives 1000005. Both ordenForm values then follow the same
                // rule, so 1000005 sorts at 1005.
                newId = Math.Max(newId, IDBASE) + 1;
				gestorresumen g = new gestorresumen
				{
					id = newId,
					nombre = campo.Substring(0, 1).ToUpper() + campo.Substring(1) + " " + valor,
					texto = campo.Substring(0, 1).ToUpper() + campo.Substring(1) + " " + valor,
					campo = "",
					campoVisualizacion = "",
					tipoFormato = (int?)2,
					filtroWhere = $"{campo} like '{LiteralSql(valor)}'",
					crearFormula = 0,
					idtipogestor = tipogestor,
					calculado = 0,
					expresion = "count(linea)",
					visiblePanel = (int?)0,
					visibleForm = (int?)1,
					controlPadre = "Resumen",
					ordenForm = (int?)1000 + (newId - IDBASE),
					expresionUnBound = "",
					caseSql = caseSql,
					kpi = true
				};
				ServicioGestorConsultas.crearResumen(instancia, g, true);
			}
			catch (Exception ex)
			{
				// Not rethrown, so the caller carries on with the next value.
				LogManager.RecordError("Error al crear gestorresumen: " + ex.ToString());
				MessageBoxHelper.ShowError("Error al crear resumen automático.");
			}
		}
	}
}
