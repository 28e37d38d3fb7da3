/*
 * Sends a mail with one attachment, once as HTML and once as plain text, to a minimal SMTP server
 * run in-process on a loopback port. It then parses the captured DATA with MimeKit to check the
 * subject, the bodies and the attachment name. The listener is started and its receive task begun
 * before the send, so the client's connection is accepted while enviarCorreo runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MimeKit;
using Modelo.Correo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioComun;
using Xunit;

namespace Modelo.Tests
{
    public class EnvioCorreosTests
    {
        [Theory]
        [InlineData((short)1)]
        [InlineData((short)0)]
        public async Task CorreoConAdjuntoLlegaAlServidorSmtpConAsuntoCuerpoYNombreDelFichero(short html)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the account.
            var servidor = new TcpListener(IPAddress.Loopback, 0);
            servidor.Start();
            Task<string> recibido = RecibirUnCorreo(servidor);

            // An account with "Sistema antiguo" ticked (smtpLegacy false), as frmModificarCuenta saves it.
            var cuenta = new cuencorreo { NombreMail = "Despacho", CuentaMail = "despacho@ejemplo.es", SmtpMail = "127.0.0.1", PuertoSmtpMail = ((IPEndPoint)servidor.LocalEndpoint).Port };
            // As InterAplicacion.EnviarCorreo sends it, with the attachment as AuxDocSign adds one.
            var envio = new EnvioCorreos(cuenta);
            var correo = new mail { asunto = "Citacion del juzgado", destinatario = "cliente@ejemplo.es", fecha = DateTime.Now, texto = html == 1 ? "<p>Adjuntamos la citacion</p>" : "Adjuntamos la citacion", html = html };
            var adjuntos = new List<adjuntoCorreo> { new adjuntoCorreo { ContentID = "citacion.pdf", nombre = "citacion.pdf", contenido = Encoding.ASCII.GetBytes("%PDF-1.4") } };
            await envio.enviarCorreo(correo, adjuntos);

            string datos = await recibido;
            servidor.Stop();
            // Read as a mail reader reads it: the text (and the HTML) as the body, the attachment by its name.
            MimeMessage leido = MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(datos)));
            Assert.Equal("Citacion del juzgado", leido.Subject);
            // Both cases expect the same plain-text body. With html = 1 an HTML body must also be
            // present, and with 0 there must be none.
            Assert.Equal("Adjuntamos la citacion", leido.TextBody?.Trim());
            Assert.Equal(html == 1 ? "<p>Adjuntamos la citacion</p>" : null, leido.HtmlBody?.Trim());
            Assert.Equal("citacion.pdf", leido.Attachments.OfType<MimePart>().Single().FileName);
        }

        /// <summary>
        /// Plays the server side of one SMTP session: it greets with 220 and answers 250 to every
        /// command. After DATA it replies 354 and collects lines up to the lone "." line. It
        /// returns the collected message text once the client sends QUIT or closes the stream.
        /// </summary>
        private static async Task<string> RecibirUnCorreo(TcpListener servidor)
        {
            using (TcpClient cliente = await servidor.AcceptTcpClientAsync())
            using (var lector = new StreamReader(cliente.GetStream(), Encoding.ASCII))
            using (var escritor = new StreamWriter(cliente.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var datos = new StringBuilder();
                await escritor.WriteLineAsync("220 127.0.0.1");
                for (string linea; (linea = await lector.ReadLineAsync()) != null && !linea.StartsWith("QUIT");)
                {
                    if (linea.StartsWith("DATA"))
                    {
                        await escritor.WriteLineAsync("354 fin con .");
                        while ((linea = await lector.ReadLineAsync()) != null && linea != ".") datos.AppendLine(linea);
                    }
                    // This 250 also acknowledges the end of the message data, not only ordinary
                    // commands.
                    await escritor.WriteLineAsync("250 OK");
                }
                await escritor.WriteLineAsync("221 adios");
                return datos.ToString();
            }
        }
    }
}
