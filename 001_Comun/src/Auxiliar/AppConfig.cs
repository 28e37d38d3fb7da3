/*
 * Keeps per-application settings under a registry key built from a fixed base path plus appName.
 * On top of that store it manages whether the machine may hibernate or suspend, and whether the
 * executable starts with Windows. Hibernation is both applied through the power options helper and
 * remembered in the PermitirHibernacion value, so evitarHibernacionPorDefecto can reapply it at
 * launch. Startup registration uses either a Startup folder shortcut or a registry run entry,
 * chosen by tipoInicio, which defaults to the folder and is read on every call to the generic
 * ponerEnInicio, quitarDeInicio and comprobarEnInicio.
 */
using System;

namespace Comun.Auxiliar
{
	public class AppConfig
	{
		string appName;
		string executablePath;

		/// <summary>
		/// Lugar desde donde se ejecutará el cliente al reiniciar el PC
		/// </summary>
		public TipoInicio tipoInicio = TipoInicio.DirectorioInicio;

		public enum TipoInicio
		{
			Registro,
			DirectorioInicio
		}

		/// <summary>
		/// Recomputed on every access, so every read and write helper addresses the same subkey
		/// named after appName.
		/// </summary>
		private string claveRegistro
		{
			get { return baseClaveRegistro + appName; }
		}

		private string baseClaveRegistro = @"Software\PlanJuridicoSQL\";

		public AppConfig(string appName, string executablePath)
		{
			this.appName = appName;
			this.executablePath = executablePath;
		}

		public string leerClave(string nombre)
		{
			return Modelo.Configuracion.Registro.readRegistry(claveRegistro, nombre);
		}

		public T leerClave<T>(string nombre, T valorDefecto)
		{
			return Modelo.Configuracion.Registro.readRegistry<T>(claveRegistro, nombre, valorDefecto);
		}

		public bool escribirClave(string nombre, object valor)
		{
			return Modelo.Configuracion.Registro.updateRegistry(claveRegistro, nombre, valor);
		}

		public bool existeClave(string nombre)
		{
			return Modelo.Configuracion.Registro.existsRegistry(claveRegistro, nombre);
		}

		public bool evitarHibernacion()
		{
			Modelo.Configuracion.OpcionesEnergia.EvitarHibernacionYSuspension();
			return escribirClave("PermitirHibernacion", false);
		}

		public bool permitirHibernacion()
		{
			Modelo.Configuracion.OpcionesEnergia.PermitirHibernacionYSuspension();
			return escribirClave("PermitirHibernacion", true);
		}

		public bool hibernacionPermitida()
		{
			// Defaults to true, so a machine where the value was never written reports hibernation
			// as allowed.
			return leerClave<bool>("PermitirHibernacion", true);
		}

		public void evitarHibernacionPorDefecto()
		{
			// With no stored value, blocking is both applied and persisted as false; a stored true
			// leaves the power settings untouched.
			if (!existeClave("PermitirHibernacion")) {
				// Si no existe la clave la creamos e impedimos hibernación
				evitarHibernacion();
			} else {
				if (!leerClave<bool>("PermitirHibernacion", false)) {
					// Evitamos hibernación porque hay que evitarlo expresamente 
					// en el lanzamiento de la aplicación si el cliente no quiere que hibernación
					Modelo.Configuracion.OpcionesEnergia.EvitarHibernacionYSuspension();
				}
			}
		}

		public bool ponerEnInicio()
		{
			return ponerEnInicio("");
		}
		public bool ponerEnInicio(string options)
		{
			// Any value other than DirectorioInicio falls to the registry run entry, and options
			// only reach the shortcut because the registry path does not take them.
			if (tipoInicio == TipoInicio.DirectorioInicio) return ponerEnCarpetaInicio(options);
			else return ponerEnRegistroInicio();
		}

		public bool quitarDeInicio()
		{
			if (tipoInicio == TipoInicio.DirectorioInicio) return quitarDeCarpetaInicio();
			else return quitarDeRegistroInicio();
		}

		public bool comprobarEnInicio()
		{
			if (tipoInicio == TipoInicio.DirectorioInicio) return comprobarEnCarpetaInicio();
			else return comprobarEnRegistroInicio();
		}

		public bool ponerEnCarpetaInicio(string options)
		{
			return ShellLinks.Link.Update(Environment.SpecialFolder.Startup, executablePath, options, appName, true);
		}

		public bool quitarDeCarpetaInicio()
		{
			// Passing false to Link.Update is the removal counterpart of the true used in
			// ponerEnCarpetaInicio.
			return ShellLinks.Link.Update(Environment.SpecialFolder.Startup, executablePath, appName, false);
		}

		public bool comprobarEnCarpetaInicio()
		{
			return ShellLinks.Link.Exists(Environment.SpecialFolder.Startup, executablePath, appName);
		}

		public bool ponerEnRegistroInicio()
		{
			return Modelo.Configuracion.Registro.ponerEnInicio(appName, executablePath);
		}

		public bool quitarDeRegistroInicio()
		{
			return Modelo.Configuracion.Registro.quitarDeInicio(appName);
		}

		public bool comprobarEnRegistroInicio()
		{
			return Modelo.Configuracion.Registro.comprobarEnInicio(appName);
		}
	}
}
