/*
 * Holds one user combo-box value row with its table, field, value, lock flag, type and order. It
 * moves that row between a DataRow, the compact ElementoComprimido form and a new record written
 * through ServicioComun. CargarDesdeComprimido reads back exactly what ToElementoComprimido
 * writes: P joins Tabla and Campo, and V holds Valor, Bloqueado, Tipo and Orden in that order, so
 * the two methods must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Comun.ElmeRel.Elementos {
	using static Modelo.Factorias.Servicios;
	public class ElementoCombovaloresUsu : IElementoConfiguracion {

		#region Propiedades
		public string Tabla { get; set; }
		public string Campo { get; set; }
		public string Valor { get; set; }
		public short? Bloqueado {get; set; }
		public string Tipo { get; set; }
		public int Orden { get; set; }
		#endregion

		public ElementoCombovaloresUsu() { }

		public void CargarDesdeDataRow(DataRow fila) {
			this.Tabla = FactoriaConexionSqlServer.getNullableString(fila["tabla"]);
			this.Campo = FactoriaConexionSqlServer.getNullableString(fila["campo"]);
			this.Valor = FactoriaConexionSqlServer.getNullableString(fila["valor"]);
			this.Bloqueado = FactoriaConexionSqlServer.getNullableShort(fila["bloqueado"]);
			this.Tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
			// Prefixing "0" turns a DBNull or empty orden into "0", which parses as 0, while 5
			// becomes "05" and parses as 5.
			this.Orden = Int32.Parse("0" + fila["orden"]);
		}

		public void CargarDesdeComprimido(ElementoComprimido comprimido) {
			String[] d = ElementoComprimido.Separar(comprimido.P, 2);
			// The length checks leave Tabla or Campo unset when the split yields fewer than two
			// pieces.
			if(d.Length > 0) this.Tabla = d[0];
			if(d.Length > 1) this.Campo = d[1];
			this.Valor = FactoriaConexionSqlServer.getNullableString(comprimido.V[0]);
			this.Bloqueado = FactoriaConexionSqlServer.getNullableShort(comprimido.V[1]);
			this.Tipo = FactoriaConexionSqlServer.getNullableString(comprimido.V[2]);
			this.Orden = (int)comprimido.V[3];
		}

		public ElementoComprimido ToElementoComprimido() {
			var resultado = new ElementoComprimido();
			resultado.P = ElementoComprimido.Concatenar(this.Tabla, this.Campo);
			resultado.V = new List<object>() {
				this.Valor, this.Bloqueado, this.Tipo, this.Orden
			};
			return resultado;
		}

		public Boolean RestaurarElemento(String instancia, Int32 numEmpresa, Int32? codUsu = null) {
			var comboValor = new combovaloresusu();
			comboValor.tabla = this.Tabla;
			comboValor.campo = this.Campo;
			comboValor.valor = this.Valor;
			// The lifted comparison maps 1 to true, and 0 or null to false.
			comboValor.bloqueado = this.Bloqueado > 0;
			comboValor.tipo = this.Tipo;
			comboValor.orden = this.Orden;
			ServicioComun.crearComboValoresUsu(instancia, numEmpresa, comboValor);
			return true;
		}
	}
}
