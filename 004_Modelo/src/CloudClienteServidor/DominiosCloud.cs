/*
 * Holds a web subdomain, a database subdomain and a database port as one value, with a fixed
 * default set and a set read from appSettings when the type loads. Static helpers turn a subdomain
 * into a full host under DominioBase and back, and read the domains for new sign-ups from the
 * ConfigCloud configuration. ejecutarEnDominios switches the process-wide domains in
 * AuxCloudClienteServidor to a given set, runs a delegate, and restores the earlier set in a
 * finally block, so the switch is undone even when the delegate throws.
 */
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Configuration;
using System.Linq;

namespace Modelo.CloudClienteServidor
{
    public class DominiosCloud
    {
        public const string DominioBase = ".welleto.net";

        public static readonly DominiosCloud Defecto = new DominiosCloud("cloud", "bdcloud", 1435);
        /// <summary>
        /// Static fields initialize in textual order, so Defecto already exists here; each blank or
        /// missing key takes the default value, and a non-numeric PuertoCloud makes Convert.ToInt32
        /// throw while the type initializes.
        /// </summary>
        public static readonly DominiosCloud AppSettings = new DominiosCloud(
                                                                GetAppSettings("SubdominioCloud", Defecto.Subdominio),
                                                                GetAppSettings("SubdominioBdcloud", Defecto.SubdominioBd),
                                                                Convert.ToInt32(GetAppSettings("PuertoCloud", Defecto.Puerto + "")));

        public DominiosCloud(string Subdominio, string SubdominioBd, int Puerto)
        {
            this.Subdominio = Subdominio;
            this.SubdominioBd = SubdominioBd;
            this.Puerto = Puerto;
        }

        /// <summary>
        /// Subdominio en el que está la página web
        /// </summary>
        public string Subdominio { get; private set; }

        /// <summary>
        /// Subdominio en el que está la Bd
        /// </summary>
        public string SubdominioBd { get; private set; }

        /// <summary>
        /// Puerto en el que se está la Bd
        /// </summary>
        public int Puerto { get; private set; }

        /// <summary>
        /// Plain concatenation with DominioBase: "bdcloud" gives "bdcloud.welleto.net".
        /// </summary>
        public static string CalcularDominioCompleto(string SubDominio) => $"{SubDominio}{DominiosCloud.DominioBase}";
        /// <summary>
        /// Returns an empty string when the input does not end in DominioBase, e.g.
        /// "x.welleto.net" gives "x".
        /// </summary>
        public static string CalcularSubdominio(string DominioCompleto)
        {
            if (string.IsNullOrWhiteSpace(DominioCompleto) || !DominioCompleto.EndsWith(DominioBase))
                return string.Empty;
            else
                return DominioCompleto.Substring(0, DominioCompleto.Length - DominioBase.Length);
        }

        public static DominiosCloud GetDominiosNuevasAltas(string instancia)
        {
            var Dominios = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracion(instancia, "ConfigCloud");
            var Subdominio = Dominios?.FirstOrDefault(x => x.identidad == "NuevasAltasSubdominio")?.valor;
            var SubdominioBd = Dominios?.FirstOrDefault(x => x.identidad == "NuevasAltasSubdominioBd")?.valor;
            var Puerto = Dominios?.FirstOrDefault(x => x.identidad == "NuevasAltasPuerto")?.valor;

            // Missing keys leave null subdomains and port 0; AuxCloudClienteServidor.SetDominios
            // replaces each of these with the Defecto value.
            if (string.IsNullOrEmpty(Puerto))
                Puerto = "0";

            return new DominiosCloud(Subdominio, SubdominioBd, Convert.ToInt32(Puerto));
        }


        private static string GetAppSettings(string clave, string valorDefecto)
        {
            var valor = ConfigurationManager.AppSettings[clave];
            return string.IsNullOrWhiteSpace(valor) ? valorDefecto : valor;
        }


        public static void ejecutarEnDominios(DominiosCloud dominios, Action ejecutar, DominiosCloud volverA = null)
        {
            // The action is wrapped as a Func returning true so both overloads share the
            // switch-and-restore logic.
            ejecutarEnDominios(dominios,
                () =>
                {
                    ejecutar();
                    return true;
                }, volverA);
        }

        public static T ejecutarEnDominios<T>(DominiosCloud dominios, Func<T> ejecutar, DominiosCloud volverA = null)
        {
            // Captured before the switch, so the finally block restores the domains that were
            // active when the call began.
            volverA = volverA ?? AuxCloudClienteServidor.DominiosActuales;

            try
            {
                AuxCloudClienteServidor.SetDominios(dominios);
                return ejecutar();
            }
            finally
            {
                AuxCloudClienteServidor.SetDominios(volverA);
            }
        }
    }
}
