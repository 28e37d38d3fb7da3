/*
 * Decides whether the application must ask for a licence key for an instance. PedirClave does
 * nothing in cloud client-server mode. When a client code is given, it first checks it against a
 * remote endpoint and erases the instance's stored info if access is refused. It then reads the
 * stored version: the no-key marker, or a licence check that throws nothing, means no prompt.
 * Temporal versions store their info again before that check. Request failures are tolerated until
 * a per-instance counter reaches its limit.
 */
using Modelo.CloudClienteServidor;
using Modelo.Configuracion;
using Modelo.Requests;
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Comun.Carcasa.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class AuxValidarAccesoCarcasa
    {
        /// <summary>
        /// Constant concatenation is resolved at compile time, so declaring URL_BASE later is fine.
        /// </summary>
        private const string URL_API = URL_BASE + "/API/Verificar.ashx?i=";
        private const string URL_BASE = "https://actualizaciones.example";
        /// <summary>
        /// These are compared to the stored version string by exact equality only.
        /// </summary>
        private const string VERSION_NO_CLAVE = "922e40a289c7deafaf8cabf7a2ec10ef";
        private const string VERSION_TEMPORAL_60_DIAS = "fe01ce2a7fbac8fafaed7c982a04e229";
        private const string VERSION_TEMPORAL_280_DIAS = "uu01ce2a7fbac8fafaed7c982a04e229";
        private const string VERSION_BAJA = "ba01ce2a7fbac8fafaed7c982a04";

        #region Métodos públicos

        /// <summary>
        /// Returns true when the key must be requested.
        /// </summary>
        public static bool PedirClave(string instancia, int? icodcli)
        {
            if (Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor) return false;

            if(icodcli != null)
            {
                // This runs before the stored info is read, so a refusal that erases it affects
                // this same call.
                bool acceso = ValidarAccesoAPI(icodcli.Value, instancia);
                if (!acceso) ServicioComun.EliminarInfo(instancia);
            }

            bool pedirclave = true;
            string version = ServicioComun.ObtenerInfo(instancia, false);
            // With no stored info, pedirclave stays true.
            if (version != null)
            {
                if (version == VERSION_NO_CLAVE) pedirclave = false;

                if (pedirclave)
                {
                    CrearClavesCasosEspeciales(instancia, version);
                    try
                    {
                        // Other exception types propagate to the caller rather than forcing a
                        // prompt.
                        Licencia.comprobarLicenciaPrograma();
                        pedirclave = false;
                    }
                    catch (Modelo.Servicios.ServicioComun.Exceptions.NoMoreLicensesException) { pedirclave = true; }
                }
            }
            return pedirclave;
        }

        public static bool EsVersionBaja(string version)
        {
            return version == VERSION_BAJA;
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Grants access when no internet is detected.
        /// </summary>
        private static bool ValidarAccesoAPI(int icodcli, string instancia)
        {
            if (TieneInternet())
            {
                try
                {
                    string url = $"{URL_API}{icodcli}";
                    var response = RequestHandler.GetRequest<RespuestaAPI>(url, true);
                    return response.resultado == EResultado.correcto;
                }
                catch (Exception)
                {
                    // A null counter makes the comparison false, so the counter is incremented and
                    // access granted. Once the counter reaches 5, it is reset and access is
                    // refused once.
                    int? contador = ServicioComun.obtenerContadorInfo(instancia);
                    int limite = 5;
                    if (contador >= limite)
                    {
                        ServicioComun.restablecerContadorInfo(instancia);
                        return false;
                    }
                    else
                    {
                        ServicioComun.actualizarContadorInfo(instancia);
                        return true;
                    }
                }
            }
            else return true;
        }

        private static void CrearClavesCasosEspeciales(string instancia, string version)
        {
            int? diasTemporal = null;
            switch (version)
            {
                case VERSION_TEMPORAL_60_DIAS:
                    diasTemporal = 60;
                    break;
                case VERSION_TEMPORAL_280_DIAS:
                    diasTemporal = 280;
                    break;
            }
            if(diasTemporal != null)
            {
                string id = ServicioComun.obtenerNumerosSerie(false)[0];
                string clave = Licencia.ClaveTemporal(id, diasTemporal.Value);
                // Stores the same version string again for the instance.
                ServicioComun.CrearInfo(instancia, version);
            }
        }

        private static bool TieneInternet()
        {
            Ping myPing = new Ping();

            try
            {
                // Removes the scheme so that Ping receives a bare host name.
                string host = URL_BASE.Contains("https://") ? URL_BASE.Replace("https://", "") : URL_BASE.Replace("http://", "");

                // Waits up to 3000 ms, and any exception, such as an unresolvable host, counts as
                // no connection.
                PingReply reply = myPing.Send(host, 3000);
                if (reply.Status == IPStatus.Success) return true;
                else return false;
            }
            catch { return false; }
        }

        #endregion
    }
}
