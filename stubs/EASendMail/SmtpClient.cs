// Stand-in for EASendMail's SmtpServer and SmtpClient: the message is sent with System.Net.Mail.
using System;
using System.Collections.Generic;
using System.Net;

namespace EASendMail
{
    public enum SmtpConnectType
    {
        ConnectSSLAuto = 0,
        ConnectSTARTTLS = 1,
        ConnectDirectSSL = 2,
        ConnectTryTLS = 3,
        ConnectNormal = 4
    }

    public class SmtpServer
    {
        public SmtpServer(string server)
        {
            Server = server;
            Port = 25;
            User = "";
            Password = "";
            ConnectType = SmtpConnectType.ConnectSSLAuto;
        }

        public string Server { get; set; }

        public int Port { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public SmtpConnectType ConnectType { get; set; }
    }

    public delegate void OnRcptToErrorEventHandler(object sender, string error, string rcpt, ref bool sendnext, ref bool cancel);

    public class SmtpClient
    {
        private List<MailAddress> m_pRecipientsFailed = new List<MailAddress>();

        public bool RcptToErrorContinue { get; set; }

        public event OnRcptToErrorEventHandler OnRcptToError;

        public List<MailAddress> RecipientsFailed
        {
            get { return m_pRecipientsFailed; }
        }

        public void SendMail(SmtpServer server, SmtpMail mail)
        {
            if (mail.From != null && mail.From.Certificate.Cert != null)
                throw new NotSupportedException("S/MIME signing is not available.");

            m_pRecipientsFailed.Clear();
            using (System.Net.Mail.MailMessage mensaje = mail.ToNet())
            using (System.Net.Mail.SmtpClient cliente = new System.Net.Mail.SmtpClient(server.Server, server.Port))
            {
                if (!string.IsNullOrEmpty(server.User))
                    cliente.Credentials = new NetworkCredential(server.User, server.Password);
                cliente.EnableSsl = server.ConnectType != SmtpConnectType.ConnectNormal && (server.ConnectType != SmtpConnectType.ConnectSSLAuto || server.Port != 25);
                try
                {
                    cliente.Send(mensaje);
                }
                catch (System.Net.Mail.SmtpFailedRecipientsException ex)
                {
                    foreach (System.Net.Mail.SmtpFailedRecipientException fallo in ex.InnerExceptions)
                        Fallo(fallo);
                    if (!RcptToErrorContinue) throw;
                }
                catch (System.Net.Mail.SmtpFailedRecipientException ex)
                {
                    Fallo(ex);
                    if (!RcptToErrorContinue) throw;
                }
            }
        }

        private void Fallo(System.Net.Mail.SmtpFailedRecipientException fallo)
        {
            string rcpt = (fallo.FailedRecipient ?? "").Trim('<', '>');
            m_pRecipientsFailed.Add(new MailAddress(rcpt));
            bool sendnext = true, cancel = false;
            if (OnRcptToError != null) OnRcptToError(this, fallo.Message, rcpt, ref sendnext, ref cancel);
        }
    }
}
