/*
 * Marks an incoming mail as spam in two stages. First the sender address is checked against a
 * blacklist. Then, if filtering is on and the sender is not whitelisted, the raw message is scored
 * by an external SpamAssassin executable. pasarFiltro flags the mail by setting spam and Node to
 * 1. obtenerPuntuacion runs the process and reads the score from its X-Spam-Status output.
 */
using System;
using System.Diagnostics;
using System.IO;
using LumiSoft.Net.Mail;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Logs;

namespace Modelo.Correo
{
	/// <summary>
	/// Clase para llamar a spamassassin
	/// </summary>
    public class SpamAssassin
    {
        public static void pasarFiltro(mail mensaje, Mail_Message correoOriginal, RecepcionCorreosPop3.filtroSpam filtro)
        {
            string email = Cadenas.extraerEmail(mensaje.remitente);
            if (!String.IsNullOrEmpty(email)) {
                if(filtro.listaNegra != null) {
                    foreach(System.Data.DataRow fila in filtro.listaNegra.Rows) {
                        String correo = fila["correo"].ToString();
                        // An entry starting with "*" matches by suffix: "*@ejemplo.es" matches any
                        // address ending in "@ejemplo.es". Other entries must equal the address,
                        // ignoring case.
                        if ((correo.StartsWith("*") && email.EndsWith(correo.Substring(1), StringComparison.CurrentCultureIgnoreCase))
                            || correo.Equals(email, StringComparison.CurrentCultureIgnoreCase)) {
                            mensaje.spam = true;
                            mensaje.Node = 1;
                            return;
                        }
                    }
                }
            }
            // The blacklist above applies even when filtering is off. The whitelist below only
            // accepts exact matches, with no wildcards.
            if (filtro.activado) {
                bool incluido = false;
                if (!String.IsNullOrEmpty(email) && filtro.listaBlanca != null) {
                    foreach(System.Data.DataRow fila in filtro.listaBlanca.Rows) {
                        if (fila["correo"].ToString().Equals(email, StringComparison.CurrentCultureIgnoreCase)) {
                            incluido = true;
                            break;
                        }
                    }
                }
                if (!incluido) {
                    try { 
                        var puntuacion = obtenerPuntuacion(correoOriginal);
                        // The comparison is strict, so a score equal to the threshold does not
                        // mark the mail as spam.
                        if (puntuacion > filtro.puntuacion) {
                            mensaje.spam = true;
                            mensaje.Node = 1;
                        }
                    }
                    catch(Exception ex) {
                        // Any scoring failure is only logged as a warning and leaves the mail
                        // unmarked: a missing executable, a non-zero exit or an unreadable score.
                        LogManager.RecordMessage(ex.Message, LogManager.MessageType.WARNING);
                    }
                }
            }
        }

        private static decimal obtenerPuntuacion(Mail_Message msg){
            string mensaje = msg.ToString();
            using (Process proceso = new Process()) {
                //start info process
                string ruta = Path.Combine(ObtenerConfiguracion.directorioLocalCorreo, "SpamAssassin", "spamassassin.exe");
                // Thrown before starting the process, so the caller's catch logs it and the mail
                // passes unfiltered.
                if (!File.Exists(ruta)) throw new Exception("Ejecutable SpamAssassin.exe no encontrado");
                proceso.StartInfo.FileName = ruta;
                proceso.StartInfo.WorkingDirectory = Path.GetDirectoryName(ruta);

                proceso.StartInfo.UseShellExecute = false;
                proceso.StartInfo.Arguments = "";

                proceso.StartInfo.CreateNoWindow = true;
                proceso.StartInfo.RedirectStandardInput = true;
                proceso.StartInfo.RedirectStandardOutput = true;
                proceso.StartInfo.RedirectStandardError = true;


                proceso.Start();

                string salida = "";
                string salidaError = "";

                proceso.InputAndOutputToEnd(mensaje, ref salida, ref salidaError);

                proceso.WaitForExit();

                // A non-zero exit code is turned into an exception that carries the error output
                // text.
                if (proceso.ExitCode != 0) { //algún problema de spamassassin
                    throw new Exception(
                        String.Format("SpamAssassin.exe ha terminado con errores ({0}): {1}", proceso.ExitCode.ToString(), salidaError));
                }
                var linea = Cadenas.buscarCadena(salida, "X-Spam-Status:", 30);
                if(linea != null) {
                    var cadena = Cadenas.buscarCadena(linea, "score=", " ");
                    // The '.' separator is forced so that "score=5.3" parses as 5.3 whatever the
                    // current culture is.
                    if (cadena != null) return decimal.Parse(cadena, new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "." });
                }

                // Reached when the output lacks either the status header or a score value.
                throw new Exception("No se ha encontrado la puntuación de SpamAssassin");
            }
        }

    }
}
