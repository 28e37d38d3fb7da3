/*
 * Gives callers a per-instance view over the shared static labels. GetInstance returns a new
 * EtiquetasInstancia on every call, and that object's members forward to the static properties and
 * methods of EtiquetasIni, so every view reflects the current shared values.
 */
using System;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.Configuracion
{
    public static partial class EtiquetasIni
    {
        /// <summary>
        /// Filled by cargarTodo from the FormCliPral section.
        /// </summary>
        public static String CliUsuario { get; set; }
        public static String CliNombreComercial { get; set; }

        /// <summary>
        /// Etiquetas vistas desde una instancia. Las del fichero etiquetas.ini son comunes, de modo
        /// que todas las instancias ven las mismas.
        /// </summary>
        public static EtiquetasInstancia GetInstance(string instancia, bool usarCache = true)
        {
            return new EtiquetasInstancia(instancia);
        }

        public class EtiquetasInstancia
        {
            public string Instancia { get; }

            public EtiquetasInstancia(string instancia)
            {
                Instancia = instancia;
            }

            /// <summary>
            /// Read on every access, so a reload of the static values shows up in views that
            /// already exist.
            /// </summary>
            public string cliUsuario => CliUsuario;

            public string clinombrecomercial => CliNombreComercial;

            public string EtiqExpedientes(bool plural) => EtiquetasIni.EtiqExpedientes(plural);

            public string etiquetaPorTipoCliente(tipoCliente tipo, bool plural = false) => EtiquetasIni.etiquetaPorTipoCliente(tipo, plural);
        }
    }
}
