/*
 * Wraps the "AccesoCliente" configuration section of one instance. The constructor loads its rows
 * into a dictionary keyed by identidad, and the typed properties read and write through that
 * dictionary, with booleans stored as "1" or "0". The comma-separated comSActTipos value is split
 * into comSActTiposL on load. saveConfig rebuilds that value from the list, writes every row back
 * and stores the e-mail template. The template comes from email.html in the instance's directory,
 * or from the embedded resource when that file is absent, and getCorreoUsuarioAC fills in its
 * placeholders. The static helpers build a new wrapper on each call, so each call queries the
 * configuration again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Properties;
using System.IO;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Configuracion;

namespace Modelo.AccesoCliente {
	public class configACWrp {
		private string instancia;
		/// <summary>
		/// Holds both the loaded rows and any set later, keyed by item name, so saveConfig writes
		/// new and changed items alike.
		/// </summary>
		private Dictionary<string, configuracion> dicConfigItems;
		
		public List<string> comSActTiposL { get; private set; }
		
		public string correoUsuarioServidor {
			get { return GetConfigValue("correoUsuarioServidor"); }
			set { SetConfigValue("correoUsuarioServidor", value); }
		}
		
		public string correoUsuarioEmpresa {
			get { return GetConfigValue("correoUsuarioEmpresa"); }
			set { SetConfigValue("correoUsuarioEmpresa", value); }
		}
		
		public string correoUsuarioTlf {
			get { return GetConfigValue("correoUsuarioTlf"); }
			set { SetConfigValue("correoUsuarioTlf", value); }
		}
		
		public string correoUsuarioEmail {
			get { return GetConfigValue("correoUsuarioEmail"); }
			set { SetConfigValue("correoUsuarioEmail", value); }
		}
		
		static string paramCorreoUsuarioServidor = "%SERVIDOR%";
		static string paramCorreoUsuarioEmpresa = "%EMPRESA%";
		static string paramCorreoUsuarioTlf = "%TELEFONO%";		
		static string paramCorreoUsuarioEmail = "%EMAIL%";
		static string paramCorreoUsuarioUsuario = "%USUARIO%";
		static string paramCorreoUsuarioClave = "%CLAVE%";
		
		private string _correoUsuarioContenido;
		static string seccionAC = "AccesoCliente";
		static string paramEmailFileName = "email.html";
		
		/// <summary>
		/// The cached text is reused only when non-empty, so an empty template is read again on
		/// each get; the setter changes memory only, and saveConfig writes it to disk.
		/// </summary>
		public string correoUsuarioContenido {
			get {
				if (!string.IsNullOrEmpty(_correoUsuarioContenido)) return _correoUsuarioContenido;
				
				string dir = ObtenerConfiguracion.directorioAccesoCliente(instancia);
				string fileName = Path.Combine(dir, paramEmailFileName);
				
				if (File.Exists(fileName)) _correoUsuarioContenido = File.ReadAllText(fileName);
				else _correoUsuarioContenido = Modelo.Properties.Resources.email;
				
				return _correoUsuarioContenido;
			}
			set { _correoUsuarioContenido = value; }
		}
		
		public string comSActTipos {
			get { return GetConfigValue("comSActTipos"); }
			set { SetConfigValue("comSActTipos", value); }
		}
		
		/// <summary>
		/// For "A, B,,A" the list becomes ["A","B"]: items are trimmed, blanks are skipped and
		/// repeats are dropped by addComSTipoAct.
		/// </summary>
		private void setComSActTiposL(string valor) {
			comSActTiposL = new List<string>();
			if (!string.IsNullOrEmpty(valor)) {
				string item;
				foreach(string name in valor.Split(',')) {
					item = name.Trim();
					if (!string.IsNullOrEmpty(item)) addComSTipoAct(item);
				}
			}
		}
		
		public void clearComSActTiposL() {
			comSActTiposL = new List<string>();
		}
		
		/// <summary>
		/// Each item is prefixed with a comma, giving ",A,B", and the outer commas are trimmed to
		/// "A,B"; an empty list gives null, which clears the stored value.
		/// </summary>
		private string getComSActTiposL() {
			if (comSActTiposL == null || comSActTiposL.Count==0) return null;
			string retorno = null;
			comSActTiposL.ForEach(n => { retorno = retorno + "," + n;	});
			if (!string.IsNullOrEmpty(retorno)) retorno = retorno.Trim(',');
			return retorno;
		}
		
		public string comCActPred {
			get { return GetConfigValue("comCActPred"); }
			set { SetConfigValue("comCActPred", value); }
		}
		
		public bool comSActWeb {
			get { return GetConfigValueB("comSActWeb"); }
			set { SetConfigValueB("comSActWeb", value); }
		}
		
		public bool comSActPrio {
			get { return GetConfigValueB("comSActPrio"); }
			set { SetConfigValueB("comSActPrio", value); }
		}
		
		public bool comSCorreosEnv {
			get { return GetConfigValueB("comSCorreosEnv"); }
			set { SetConfigValueB("comSCorreosEnv", value); }
		}
		
		public bool comSCorreosRec {
			get { return GetConfigValueB("comSCorreosRec"); }
			set { SetConfigValueB("comSCorreosRec", value); }
		}
				
		public static string getCorreoUsuarioAC(string instancia, string usuario, string clave) {
			configACWrp config = new configACWrp(instancia);
			return config.getCorreoUsuarioAC(usuario, clave);
		}
		
		public string getCorreoUsuarioAC(string usuario, string clave) {
			string _correoUsuario = correoUsuarioContenido;
			if (string.IsNullOrEmpty(_correoUsuario)) return null;
			// Placeholders absent from the template are left as they are; a null replacement, such
			// as an unset server value, removes the placeholder text.
			return _correoUsuario.Replace(paramCorreoUsuarioServidor, correoUsuarioServidor)
				.Replace(paramCorreoUsuarioEmpresa, correoUsuarioEmpresa)
				.Replace(paramCorreoUsuarioTlf, correoUsuarioTlf)
				.Replace(paramCorreoUsuarioEmail, correoUsuarioEmail)
				.Replace(paramCorreoUsuarioUsuario, usuario)
				.Replace(paramCorreoUsuarioClave, clave);
		}
		
		public static string getAsuntoCorreoUsuarioAC() {
			if (ObtenerConfiguracion.ALOHA) return "ALOHA ACCESO ZONA DE DESCARGAS";
			else return "Usuario y contraseña para el acceso cloud";
		}
		
		
		
		private string GetConfigValue(string nombre) {
			// A name that was never loaded or set reads as null rather than throwing.
			return dicConfigItems.ContainsKey(nombre) ? dicConfigItems[nombre].valor : null;
		}
		private bool GetConfigValueB(string nombre) {
			string valor = GetConfigValue(nombre);
			// Only null, "" and "0" read as false, so any other text, even "false", reads as true.
			if (string.IsNullOrEmpty(valor) || valor.Equals("0")) return false;
			return true;
		}
		private void SetConfigValue(string nombre, string valor) {
			// New items get the "AccesoCliente" section, so saveConfig writes them next to the
			// loaded ones.
			if (dicConfigItems.ContainsKey(nombre)) dicConfigItems[nombre].valor = valor;
			else {
				configuracion item = new configuracion(seccionAC, nombre, valor);
				dicConfigItems.Add(nombre, item);
			}
		}
		private void SetConfigValueB(string nombre, bool valor) {
			SetConfigValue(nombre, valor ? "1" : "0");
		}
		
		
		/*
		 * Añade o borra un tipo de actuación al listado para controlar el check
		 */
		public void addComSTipoAct(string name) { if (!comSActTiposL.Contains(name)) comSActTiposL.Add(name); }
		public void removeComSTipoAct(string name) { comSActTiposL.Remove(name); }
		
		
		/*
		 * Recupero configuracion de base de datos
		 */
		private void loadConfig() {
			// Clearing first leaves the list non-null even when the query returns null;
			// addComSTipoAct, saveConfig and generaComunicacion use it without a null check.
			clearComSActTiposL();
			List<configuracion> lista = ServicioComun.obtenerConfiguracion(instancia, seccionAC);
			if (lista == null) return;
			// Dictionary.Add throws if two rows share an identidad.
			lista.ForEach(n => dicConfigItems.Add(n.identidad, n));
			// This must run after the dictionary is filled, because comSActTipos reads from it.
			setComSActTiposL(comSActTipos);
		}
		
		/*
		 * Guarda cambios en base de datos
		 */
		public void saveConfig() {
			// With nothing loaded, ticked or set, nothing is saved, the e-mail template included.
			if (dicConfigItems.Count() == 0 && comSActTiposL.Count == 0 && _correoUsuarioContenido == null) return;
			// The list is folded back into the comSActTipos item before the write loop, so that
			// item is saved too and is created if it was never loaded.
			comSActTipos = getComSActTiposL();
			dicConfigItems.Values.ToList().ForEach(n => ServicioComun.actualizarConfiguracion(instancia, n));
			// Reading the property loads the template if it was not set, so the file-or-resource
			// text is written to disk even when it was never edited.
			if (!string.IsNullOrEmpty(correoUsuarioContenido)) saveEmail();
		}
		
		private void saveEmail() {
			string dir = ObtenerConfiguracion.directorioAccesoCliente(instancia);
			string fileName = Path.Combine(dir, paramEmailFileName);
			
			// Creates the instance directory on first save so that WriteAllText does not fail.
			if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(fileName, _correoUsuarioContenido);
		}

		public configACWrp(string instancia) {
			this.instancia = instancia;
			this.dicConfigItems = new Dictionary<string, configuracion>();
			loadConfig();
		}
		
		public static bool generaComunicacion(string instancia, string tipo) {
			configACWrp config = new configACWrp(instancia);
			List<string> lista = config.comSActTiposL;
			// The match is exact and case-sensitive against the trimmed items loaded from
			// comSActTipos.
			if (lista.Count>0 && lista.Any(x => x==tipo)) return true;
			return false;
		}
	}
}
