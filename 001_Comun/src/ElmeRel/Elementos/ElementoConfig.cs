/*
 * Holds one column of the config table as a name and a value, converted to and from the compact
 * form. Restoring writes the value straight into that column, except for the columns named in
 * COLUMNAS_CONFIG_DESCARTADAS, which are skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.ElmeRel.Elementos {
	using static Modelo.Factorias.Servicios;
	public class ElementoConfig : IElementoConfiguracion {

		#region Propiedades
		public String Propiedad { get; set; }
		public Object Valor { get; set; }
		#endregion

		#region Constructores
		public ElementoConfig() { }
		public ElementoConfig(String propiedad, Object valor) 
			: this() {
			this.Propiedad = propiedad;
			this.Valor = valor;
		}
		#endregion

		public void CargarDesdeDataRow(DataRow fila) {
			this.Propiedad = Convert.ToString(fila["nombre"]);
			// Loading from a row boxes the value as Int16, while CargarDesdeComprimido keeps
			// whatever type V carries.
			this.Valor = Convert.ToInt16(fila["valor"]);
		}

		public void CargarDesdeComprimido(ElementoComprimido elemento) {
			this.Propiedad = elemento.P;
			this.Valor = elemento.V?[0];
		}

		public ElementoComprimido ToElementoComprimido() {
			var resultado = new ElementoComprimido();
			resultado.P = this.Propiedad;
			// A null or DBNull value is stored as a null V, which CargarDesdeComprimido turns back
			// into a null Valor through V?[0].
			resultado.V = Valor != DBNull.Value && Valor != null ? new List<object>() { this.Valor } : null;
			return resultado;
		}

		private static readonly List<string> COLUMNAS_CONFIG_DESCARTADAS = new List<string>() {
			"ContadoresAuto","ContCli","contpotencial","conttrabajador","contotros","contproveedor","contpacientes","contalumnos","INumPoder",
			"contperso1","contmutuas","contmascotas","contcompanias","contvoluntarios","contterceraedad","contfinancieras","INumExp","ContExph",
			"ContExh","INumFactura","ContFactSerie","INumProforma","INumAlbaran","INumPedido","INumPresupuesto","INumParteTrab","INumFactComp","INumFRAlbaran",
			"INumFRPedido","INumFRPresupuesto","ContBI","HonoHora","HonoHora","HonoHora","costehora","costehora","costehora","contReceta",
			"ContNumMandato","ctacliente","ctaprovgast","ctaimpagados","ctaproveedor","ctaacreedor"
		};

		public Boolean RestaurarElemento(String instancia, Int32 numEmpresa, Int32? codUsu = null) {
			// Excluded columns report success without writing anything.
			if(!EsPropiedadRestaurable(this.Propiedad)) return true;
			// Doubling any closing bracket keeps the name a single bracketed identifier. The
			// statement has no WHERE clause, so it sets the column on every row of config.
			var sql = String.Format("UPDATE config SET [{0}] = @valor", this.Propiedad?.Replace("]", "]]"));
			var parametros = new List<Modelo.DAOs.Factorias.Parametro>();
			parametros.Add(new Modelo.DAOs.Factorias.Parametro("valor", this.Valor));
			ServicioConsultas.Ejecutar(instancia, numEmpresa, sql, parametros);
			return true;
		}

		public static Boolean EsPropiedadRestaurable(string nombre) {
			// List.Contains uses ordinal, case-sensitive string equality, so a name that differs
			// only in case counts as restorable.
			return !COLUMNAS_CONFIG_DESCARTADAS.Contains(nombre);
		}
	}
}
