// Stand-in for EASendMail's SmtpServer and SmtpClient. The library's licence code can't be checked here, so sending is refused.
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
            // The library sends only under a valid licence code, which this stand-in cannot check: it always refuses.
            throw new InvalidOperationException("EASendMail: the license code is not valid.");
        }
    }
}
