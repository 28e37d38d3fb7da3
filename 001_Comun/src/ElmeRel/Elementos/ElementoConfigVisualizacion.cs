/*
 * Holds one ConfigVisualizacion setting as a name and a short value, converts it to and from the
 * compact form, and restores it as an insert-or-update keyed by name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.ElmeRel.Elementos {
	using static Modelo.Factorias.Servicios;
	public class ElementoConfigVisualizacion : IElementoConfiguracion {

		#region Propiedades
		public String Propiedad { get; set; }
		public Int16 Valor { get; set; }
		#endregion

		public ElementoConfigVisualizacion() { }

		public void CargarDesdeDataRow(DataRow fila) {
			this.Propiedad = Convert.ToString(fila["nombre"]);
			this.Valor = Convert.ToInt16(fila["valor"]);
		}

		public void CargarDesdeComprimido(ElementoComprimido comprimido) {
			this.Propiedad = comprimido.P;
			// Convert.ToInt16 accepts any numeric or numeric-string entry, so the stored value
			// need not come back as a boxed Int16.
			this.Valor = Convert.ToInt16(comprimido.V[0]);
		}

		public ElementoComprimido ToElementoComprimido() {
			var resultado = new ElementoComprimido();
			resultado.P = this.Propiedad;
			resultado.V = new List<Object>() { this.Valor };
			return resultado;
		}

		public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null) {
			// The count check updates the existing row for this name, or inserts one when none
			// exists, so restoring twice does not add a second row.
			var sql = @"IF(SELECT count(*) FROM ConfigVisualizacion WHERE nombre = @nombre) > 0
									UPDATE ConfigVisualizacion SET valor = @valor WHERE nombre = @nombre
								ELSE
									INSERT INTO ConfigVisualizacion (nombre, valor) VALUES (@nombre, @valor)";
			var parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro("nombre", this.Propiedad));
			parametros.Add(new Modelo.DAOs.Factorias.Parametro("valor", this.Valor));
			ServicioConsultas.Ejecutar(instancia, numEmpresa, sql, parametros);
			return true;
		}
	}
}
