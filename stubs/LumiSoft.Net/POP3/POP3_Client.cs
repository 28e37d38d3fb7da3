// Stand-in for LumiSoft.Net.POP3.Client (POP3_Client, POP3_ClientMessage): the session is handed on to
// MailKit's Pop3Client.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using MailKit.Net.Pop3;
using MailKit.Security;

namespace LumiSoft.Net.POP3.Client
{
    /// <summary>
    /// Runs the POP3_Client calls on MailKit's Pop3Client. Connect only records the host, port and
    /// SSL flag and opens no socket, unlike LumiSoft, whose Connect connects and reads the server
    /// greeting. The real connection is made later by StartTLS or by Authenticate, so a bad host or
    /// port fails there and not in Connect. Messages needs one of those calls to have run first.
    /// </summary>
    public class POP3_Client : IDisposable
    {
        private Pop3Client m_pClient = new Pop3Client();
        private string m_Host;
        private int m_Port;
        private bool m_Ssl;
        private bool m_Connected;
        private POP3_ClientMessageCollection m_pMessages;

        public RemoteCertificateValidationCallback ValidateCertificateCallback
        {
            get { return m_pClient.ServerCertificateValidationCallback; }
            set { m_pClient.ServerCertificateValidationCallback = value; }
        }

        public bool IsConnected
        {
            get { return m_Connected; }
        }

        public void Connect(string host, int port, bool ssl)
        {
            m_Host = host;
            m_Port = port;
            m_Ssl = ssl;
            m_Connected = true;
        }

        public void StartTLS()
        {
            if (!m_Connected) throw new InvalidOperationException("You must connect first.");
            m_pClient.Connect(m_Host, m_Port, SecureSocketOptions.StartTls);
        }

        public void Authenticate(string userName, string password, bool tryApop)
        {
            if (!m_Connected) throw new InvalidOperationException("You must connect first.");
            if (!m_pClient.IsConnected)
                m_pClient.Connect(m_Host, m_Port, m_Ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
            m_pClient.Authenticate(userName, password);
        }

        public POP3_ClientMessageCollection Messages
        {
            get
            {
                if (m_pMessages == null)
                {
                    IList<string> uids = m_pClient.GetMessageUids();
                    m_pMessages = new POP3_ClientMessageCollection(uids.Select((uid, i) => new POP3_ClientMessage(m_pClient, i, uid)).ToList());
                }
                return m_pMessages;
            }
        }

        public void Disconnect()
        {
            if (m_pClient.IsConnected) m_pClient.Disconnect(true);
            m_Connected = false;
            m_pMessages = null;
        }

        public void Dispose()
        {
            m_pClient.Dispose();
        }
    }

    public class POP3_ClientMessageCollection : IEnumerable<POP3_ClientMessage>
    {
        private List<POP3_ClientMessage> m_pMessages;

        internal POP3_ClientMessageCollection(List<POP3_ClientMessage> messages)
        {
            m_pMessages = messages;
        }

        public int Count
        {
            get { return m_pMessages.Count; }
        }

        public POP3_ClientMessage this[int index]
        {
            get { return m_pMessages[index]; }
        }

        public POP3_ClientMessage this[string uid]
        {
            get { return m_pMessages.FirstOrDefault(x => x.UID == uid); }
        }

        public IEnumerator<POP3_ClientMessage> GetEnumerator()
        {
            return m_pMessages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class POP3_ClientMessage
    {
        private Pop3Client m_pClient;
        private int m_Index;
        private string m_UID;
        private bool m_MarkedForDeletion;

        internal POP3_ClientMessage(Pop3Client client, int index, string uid)
        {
            m_pClient = client;
            m_Index = index;
            m_UID = uid;
        }

        public int SequenceNumber
        {
            get { return m_Index + 1; }
        }

        public string UID
        {
            get { return m_UID; }
        }

        public bool IsMarkedForDeletion
        {
            get { return m_MarkedForDeletion; }
        }

        public void MarkForDeletion()
        {
            if (m_MarkedForDeletion) return;
            m_pClient.DeleteMessage(m_Index);
            m_MarkedForDeletion = true;
        }

        public byte[] HeaderToByte()
        {
            using (Stream s = m_pClient.GetStream(m_Index, true))
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public byte[] MessageToByte()
        {
            using (Stream s = m_pClient.GetStream(m_Index))
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
