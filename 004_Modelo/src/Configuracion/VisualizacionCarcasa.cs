/*
 * Reads the shell shortcuts of an instance and the stored settings for them, creating any missing
 * setting the first time it is read. Each of the three Obtener methods fetches its stored list and
 * compares it with the full shortcut list by idAcceso. For every shortcut not yet covered, the
 * method persists a hidden setting and appends it, so the returned list always covers every
 * shortcut.
 */
using Modelo.Entidades;
using Modelo.Entidades.Generic.Comun.Carcasa;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Configuracion
{
    /// <summary>
    /// Accesos de la carcasa y la configuración que de ellos tiene la empresa o el operador: cada acceso
    /// sin configuración guardada se guarda como no visible la primera vez que se pide.
    /// </summary>
    public static class VisualizacionCarcasa
    {
        /// <summary>
        /// Returns the instance's full shortcut list from ServicioCarcasa, and the other methods
        /// use it as the reference set for filling gaps.
        /// </summary>
        public static List<accesosCarcasa> ObtenerAccesosCarcasa(string instancia, int numEmpresa, Operador operador)
        {
            return Factorias.Servicios.ServicioCarcasa.ObtenerAccesosCarcasa(instancia);
        }

        public static List<configAccesosCarcasa> ObtenerAccesosDirectosOperador(string instancia, int numEmpresa, Operador operador)
        {
            var servicio = Factorias.Servicios.ServicioCarcasa;
            var configs = servicio.ObtenerConfigAccesosCarcasa(instancia, numEmpresa, operador.CodOpe);
            // Matching is by idAcceso only. Each new setting is written through the service before
            // it is added to the list, so a later call finds it stored and creates nothing more.
            foreach (var acceso in ObtenerAccesosCarcasa(instancia, numEmpresa, operador).Where(a => !configs.Exists(c => c.idAcceso == a.id)))
            {
                // New operator settings start hidden with orden 0, so they show up only after the
                // operator's configuration changes them.
                var config = new configAccesosCarcasa() { idAcceso = acceso.id, codOpe = operador.CodOpe, numEmpresa = numEmpresa, visible = 0, orden = 0 };
                servicio.CrearConfigAccesosCarcasa(instancia, config);
                configs.Add(config);
            }
            return configs;
        }

        public static List<configGruposCarcasa> ObtenerGruposCarcasa(string instancia, int numEmpresa, Operador operador)
        {
            var servicio = Factorias.Servicios.ServicioCarcasa;
            // Group settings are read per company with no operator, so the rows created here carry
            // no codOpe and a null idGrupo.
            var configs = servicio.ObtenerConfigGruposCarcasa(instancia, numEmpresa);
            foreach (var acceso in ObtenerAccesosCarcasa(instancia, numEmpresa, operador).Where(a => !configs.Exists(c => c.idAcceso == a.id)))
            {
                var config = new configGruposCarcasa() { idAcceso = acceso.id, numEmpresa = numEmpresa, idGrupo = null, visible = 0, orden = 0 };
                servicio.CrearConfigGruposCarcasa(instancia, config);
                configs.Add(config);
            }
            return configs;
        }

        public static List<configInicioModulos> ObtenerInicioModulos(string instancia, int numEmpresa, Operador operador)
        {
            var servicio = Factorias.Servicios.ServicioCarcasa;
            var configs = servicio.ObtenerConfigInicioModulos(instancia, numEmpresa, operador.CodOpe);
            foreach (var acceso in ObtenerAccesosCarcasa(instancia, numEmpresa, operador).Where(a => !configs.Exists(c => c.idAcceso == a.id)))
            {
                // Module start settings have no orden; new ones are created per operator and
                // hidden.
                var config = new configInicioModulos() { idAcceso = acceso.id, codOpe = operador.CodOpe, numEmpresa = numEmpresa, visible = 0 };
                servicio.CrearConfigInicioModulos(instancia, config);
                configs.Add(config);
            }
            return configs;
        }

        public static string ObtenerEtiqueta(string instancia, int numEmpresa, accesosCarcasa acceso, string etiquetaDefecto = null)
        {
            // Falls back from the shortcut's own etiqueta to etiquetaDefecto and then to an empty
            // string, so a null acceso with a null default still gives a non-null result.
            return acceso?.etiqueta ?? etiquetaDefecto ?? string.Empty;
        }
    }
}
