/*
 * Places an outbound call through the Zadarma service for one instance and company, and returns a
 * message for the user. The constructor loads the virtual switchboard credentials and then builds
 * the API client from the two keys, so the credentials must be loaded first. RealizarLlamada
 * checks that the configuration is complete, then checks the balance, and only then requests the
 * callback. Every outcome, including exceptions, comes back as the returned string rather than as
 * a thrown error.
 */
using Modelo.CentralitaVirtual.Zadarma;
using Modelo.CentralitaVirtual.Zadarma.Modelo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioComun;
using System;
using System.Net;

namespace Modelo.CentralitaVirtual
{
    /// <summary>
    /// Its only shared state is the credential record and the API client, both set once in the
    /// constructor.
    /// </summary>
    public class CentralitaZadarma :IServicioCentralita
    {
        private ZadarmaAPI zadarma;
        private ConfigCentralitaVirtual Credenciales;
        private string Instancia { get; set; }
        private int NumEmpresa { get; set; }

        public CentralitaZadarma(string instancia, int numEmpresa)
        {
            Instancia = instancia;
            NumEmpresa = numEmpresa;

            // Must run before the API client is built, because the client takes ApiKey and
            // SecretKey from Credenciales.
            CargarCredencialesDesdeConfiguracion();
            zadarma = new ZadarmaAPI(Credenciales.ApiKey, Credenciales.SecretKey);
        }

        public string RealizarLlamada(string llamado)
        {
            var mensajeError = string.Empty;
            try
            {
                if (HayDatosDeConfiguracion())
                {
                    if (HaySaldo(out mensajeError))
                    {
                        // The balance can be above the threshold while Balance still reports an
                        // error text; in that case no call is made and that text is returned.
                        if (string.IsNullOrEmpty(mensajeError))
                        {
                            var peticionRealizarLlamada = new CallbackPeticion
                            {
                                From = Credenciales.TelefonoCentralita,
                                To = llamado,
                                Predicted = true,
                                Sip = "100"
                            };
                            // The callback result replaces the message, so whatever Callback
                            // returns is what the caller receives.
                            mensajeError = zadarma.Callback(peticionRealizarLlamada);
                        }
                    }
                    else
                    {
                        // This fixed text replaces any message the balance query put in
                        // mensajeError.
                        mensajeError = "No hay saldo suficiente en su cuenta para realizar la llamada. " +
                            "Acuda a la web de Zadarma y haga una recarga.";
                    }
                }
                else
                {
                    mensajeError = $"No se han especificado las credenciales para usar la Centralita Virtual.{Environment.NewLine}" + 
                        "Por favor, introduzcalos en la opción de Configuración, en la pestaña 'Centralita Virtual'";
                }
            }
            catch(WebException webException)
            {
                // A failed DNS lookup is treated as having no Internet connection; every other web
                // failure passes its own message through.
                if(webException.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    mensajeError = $"Compruebe que tiene conexión a Internet y vuelva a probar a realizar la llamada.";
                }
                else
                {
                    mensajeError = webException.Message;
                }
            }
            catch(Exception ex)
            {
                mensajeError = ex.Message;
            }
            return mensajeError;
        }

        private bool HayDatosDeConfiguracion()
        {
            // All three values must be non-empty; a missing phone number alone is enough to refuse
            // the call.
            return !string.IsNullOrEmpty(Credenciales.TelefonoCentralita) && !string.IsNullOrEmpty(Credenciales.ApiKey)
                && !string.IsNullOrEmpty(Credenciales.SecretKey);
        }

        private bool HaySaldo(out string mensajeDeError)
        {
            var balancePositivo = false;
            var balance = zadarma.Balance(out mensajeDeError);
            // The threshold is strict: a balance of 0.5 counts as no balance, while 0.51 is
            // enough.
            balancePositivo = balance > 0.5m;
            return balancePositivo;
        }

        private void CargarCredencialesDesdeConfiguracion()
        {
            Credenciales = new ServicioComun().ObtenerCentralitaVirtual(Instancia, NumEmpresa);
        }
    }
}
