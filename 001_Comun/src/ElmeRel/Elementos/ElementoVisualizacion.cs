/*
 * Holds one field-visibility setting for a panel and a client database type, with its order,
 * description and TipoOpor. It converts the setting between a DataRow, the compact form and a
 * visualizacion record inserted through ServicioVisualizacion. CargarDesdeComprimido reads P as
 * IdCampo and V positions 0 to 5 in the same order that ToElementoComprimido writes them, so the
 * two methods must change together.
 */
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.ElmeRel.Elementos {
	public class ElementoVisualizacion : IElementoConfiguracion {

		#region Propiedades
		public Int32 IdCampo { get; set; }
		public Int32 IdPanel { get; set; }
		public Int32 TipoBd { get; set; }
		public Boolean Visible { get; set; }
		public Int32 Orden { get; set; }
		public String Descripcion { get; set; }
		public String TipoOpor { get; set; }
		#endregion

		#region Constructores
		public ElementoVisualizacion() { }
		#endregion

		#region Métodos
		public void CargarDesdeDataRow(DataRow fila) {
			// The Convert calls in this method throw on a DBNull cell, so these five columns must
			// hold values.
			this.IdCampo = Convert.ToInt32(fila["idCampo"]);
			this.IdPanel = Convert.ToInt32(fila["idPanel"]);
			this.TipoBd = Convert.ToInt32(fila["tipoBd"]);
			this.Visible = Convert.ToBoolean(fila["visible"]);
			this.Orden = Convert.ToInt32(fila["orden"]);
			this.Descripcion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
			this.TipoOpor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipoOpor"]);
		}

		public void CargarDesdeComprimido(ElementoComprimido comprimido) {
			// Convert accepts numbers stored as other numeric types or as strings; for example, a
			// long 3 and the string "3" both give 3.
			this.IdCampo = Convert.ToInt32(comprimido.P);
			this.IdPanel = Convert.ToInt32(comprimido.V[0]);
			this.TipoBd = Convert.ToInt32(comprimido.V[1]);
			this.Visible = Convert.ToBoolean(comprimido.V[2]);
			this.Orden = Convert.ToInt32(comprimido.V[3]);
			this.Descripcion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(comprimido.V[4]);
			this.TipoOpor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(comprimido.V[5]);
		}

		public ElementoComprimido ToElementoComprimido() {
			var resultado = new ElementoComprimido();
			resultado.P = this.IdCampo.ToString();
			resultado.V = new List<Object>() {
				this.IdPanel,
				this.TipoBd,
				this.Visible,
				this.Orden,
				this.Descripcion,
				this.TipoOpor
			};
			return resultado;
		}

		public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null) {
			var visualizacion = new visualizacion();
			// Casting an int to an enum does not check that the value is a defined member, so any
			// stored number passes through unchanged.
			visualizacion.idCampo = (Modelo.Configuracion.Visualizacion.IdCampos)this.IdCampo;
			visualizacion.idPanel = (Modelo.Configuracion.Visualizacion.IdPaneles)this.IdPanel;
			visualizacion.tipobd = (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)this.TipoBd;
			visualizacion.visible = this.Visible;
			visualizacion.orden = this.Orden;
			visualizacion.descripcion = this.Descripcion;
			visualizacion.tipoOpor = this.TipoOpor;
			// Restoring always inserts; this method does not look for an existing row first.
			Modelo.Factorias.Servicios.ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, visualizacion);
			return true;
		}
		#endregion
	}
}
