using Modelo.Configuracion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.ElmeRel.Elementos {
	public class ElementoRegistro : IElementoConfiguracion {

		#region Constructores
		public ElementoRegistro() { }
		public ElementoRegistro(String ruta, String nombre, String valor)
			: this() {
			this.Ruta = ruta;
			this.Nombre = nombre;
			this.Valor = valor;
		}
		#endregion

		#region Métodos
		public void CargarDesdeComprimido(ElementoComprimido elemento) {
			var p = ElementoComprimido.Separar(elemento.P, 2);
			this.Ruta = p[0];
			this.Nombre = p[1];
			this.Valor = elemento.V[0]?.ToString();
		}

		public void CargarDesdeDataRow(DataRow fila) {
		}

		private static readonly List<string> DESCARTAR_CLAVES_REGISTRO = new List<string>() { "rutasPersonalizadasAdjuntos",
			"DocSinServicio", "ConfigDoc", "OneDrive", "Actualizador", "ConfiguracionesDefecto" };

		public Boolean RestaurarElemento(String instancia, Int32 numEmpresa, Int32? codUsu = null) {
			// Example: "\App\X" splits to ["", "App", "X"], and the key checked is "App";
			// "OneDrive\Sync" gives "OneDrive".
			var valorPropiedad = this.Ruta.Split('\\');
			var clave = valorPropiedad.Length > 0 ? valorPropiedad[0] : null;
			// The second segment is used only when the first is empty and a second one exists, as
			// with a leading backslash.
			clave = !(!string.IsNullOrEmpty(clave) || valorPropiedad.Length <= 1) ? valorPropiedad[1] : clave;
			// The key is compared case-sensitively against the list.
			if(!string.IsNullOrEmpty(clave) && DESCARTAR_CLAVES_REGISTRO.Contains(clave))
				return true;
			
			// Valor must be non-null, since ToString is called on it.
			Registro.modificarClave(this.Ruta, this.Nombre, this.Valor.ToString());
			return true;
		}

		public ElementoComprimido ToElementoComprimido() {
			var elementoComprimido = new ElementoComprimido();
			elementoComprimido.P = ElementoComprimido.Concatenar(this.Ruta, this.Nombre);
			elementoComprimido.V = new List<Object>() { this.Valor };
			return elementoComprimido;
		}

		/// <summary>
		/// Checks a single key name against the same list used in RestaurarElemento.
		/// </summary>
		public static Boolean EsClavePersistible(String clave) {
			return !DESCARTAR_CLAVES_REGISTRO.Contains(clave);
		}
		#endregion

		#region Propiedades
		public String Ruta { get; set; }
		public String Nombre { get; set; }
		public String Valor { get; set; }
		#endregion
	}
}
