/*
 * Holds one entry of the general configuration as a section, an identity and a value. It converts
 * the entry to and from the compact form and restores it through
 * ServicioComun.guardarConfiguracion. Sections listed in SECCIONES_DESCARTADAS are skipped on
 * restore.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.ElmeRel.Elementos {
	using static Modelo.Factorias.Servicios;
	public class ElementoConfiguracion : IElementoConfiguracion {
		#region Campos
		public static readonly string[] SECCIONES_DESCARTADAS = new string[] { "ONEDRIVE", "ONEDRIVE_SYNC", "DocCloud", "ConfigDoc", "SinServicio", "RutaAdjuntosPersonalizada", "MNActualizacion" };

		#endregion

		#region Propiedades
		public String Seccion { get; set; }
		public String Identidad { get; set; }
		public String Valor { get; set; }
		#endregion

		#region Constructores
		public ElementoConfiguracion() { }
		#endregion

		public void CargarDesdeComprimido(ElementoComprimido elemento) {
			var p = ElementoComprimido.Separar(elemento.P, 2);
			// Both pieces are indexed without a length check, so P is expected to hold the two
			// pieces that ToElementoComprimido joins.
			this.Seccion = p[0];
			this.Identidad = p[1];
			// A null first value stays null rather than becoming an empty string.
			this.Valor = elemento.V[0]?.ToString();
		}

		public void CargarDesdeDataRow(DataRow fila) {
			this.Seccion = FactoriaConexionSqlServer.getNullableString(fila["seccion"]);
			this.Identidad = FactoriaConexionSqlServer.getNullableString(fila["identidad"]);
			this.Valor = FactoriaConexionSqlServer.getNullableString(fila["valor"]);
		}

		public Boolean RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null) {
			// Lower-casing both sides makes the match case-insensitive, so "onedrive" is skipped
			// just like "ONEDRIVE", and the method still reports success.
			if(SECCIONES_DESCARTADAS.Any(s => s.ToLower() == Seccion.ToLower()))
				return true;

			ServicioComun.guardarConfiguracion(instancia, Seccion, Identidad, Valor, false);
			return true;
		}

		public ElementoComprimido ToElementoComprimido() {
			var elementoComprimido = new ElementoComprimido();
			elementoComprimido.P = ElementoComprimido.Concatenar(this.Seccion, this.Identidad);
			elementoComprimido.V = new List<object>() { this.Valor };
			return elementoComprimido;
		}
	}
}
