// Stand-in for LumiSoft.Net.IMAP.Client.IMAP_Client: the session is handed on to MailKit's ImapClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Text;
using LumiSoft.Net.Mail;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using MimeKit;

namespace LumiSoft.Net.IMAP.Client
{
    public class IMAP_Client : IDisposable
    {
        private ImapClient m_pClient = new ImapClient();
        private string m_Host;
        private int m_Port;
        private bool m_Ssl;
        private bool m_Connected;
        private IMailFolder m_pFolder;

        public RemoteCertificateValidationCallback ValidateCertificateCallback
        {
            get { return m_pClient.ServerCertificateValidationCallback; }
            set { m_pClient.ServerCertificateValidationCallback = value; }
        }

        public bool IsConnected
        {
            get { return m_Connected; }
        }

        /// <summary>
        /// Only stores the settings: no socket is opened until StartTls or Login, so IsConnected
        /// turns true without a server, unlike LumiSoft, which connects and reads the greeting
        /// here.
        /// </summary>
        public void Connect(string host, int port, bool ssl)
        {
            m_Host = host;
            m_Port = port;
            m_Ssl = ssl;
            m_Connected = true;
        }

        public void StartTls()
        {
            if (!m_Connected) throw new InvalidOperationException("You must connect first.");
            // Opens a new connection with STARTTLS instead of upgrading an open one as LumiSoft
            // does; the ssl setting from Connect is not used.
            m_pClient.Connect(m_Host, m_Port, SecureSocketOptions.StartTls);
        }

        public void Login(string user, string password)
        {
            if (!m_Connected) throw new InvalidOperationException("You must connect first.");
            if (!m_pClient.IsConnected)
                m_pClient.Connect(m_Host, m_Port, m_Ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
            m_pClient.Authenticate(user, password);
        }

        public void Disconnect()
        {
            if (m_pClient.IsConnected) m_pClient.Disconnect(true);
            m_Connected = false;
            m_pFolder = null;
        }

        /// <summary>
        /// filter is ignored: every folder of the personal namespaces is returned, with INBOX added
        /// first when absent, where LumiSoft sends filter in a LIST command.
        /// </summary>
        public IMAP_r_u_List[] GetFolders(string filter)
        {
            List<IMailFolder> carpetas = new List<IMailFolder>();
            foreach (FolderNamespace ns in m_pClient.PersonalNamespaces)
                carpetas.AddRange(m_pClient.GetFolders(ns, false));
            if (!carpetas.Any(x => x.FullName.Equals("INBOX", StringComparison.OrdinalIgnoreCase)))
                carpetas.Insert(0, m_pClient.Inbox);

            return carpetas.Select(x => new IMAP_r_u_List(x.FullName, x.DirectorySeparator, Atributos(x.Attributes))).ToArray();
        }

        private static string[] Atributos(FolderAttributes atributos)
        {
            List<string> retVal = new List<string>();
            if ((atributos & FolderAttributes.NoSelect) != 0) retVal.Add("\\Noselect");
            if ((atributos & FolderAttributes.NonExistent) != 0) retVal.Add("\\NonExistent");
            if ((atributos & FolderAttributes.HasChildren) != 0) retVal.Add("\\HasChildren");
            if ((atributos & FolderAttributes.HasNoChildren) != 0) retVal.Add("\\HasNoChildren");
            if ((atributos & FolderAttributes.All) != 0) retVal.Add("\\All");
            if ((atributos & FolderAttributes.Archive) != 0) retVal.Add("\\Archive");
            if ((atributos & FolderAttributes.Drafts) != 0) retVal.Add("\\Drafts");
            if ((atributos & FolderAttributes.Flagged) != 0) retVal.Add("\\Flagged");
            if ((atributos & FolderAttributes.Junk) != 0) retVal.Add("\\Junk");
            if ((atributos & FolderAttributes.Sent) != 0) retVal.Add("\\Sent");
            if ((atributos & FolderAttributes.Trash) != 0) retVal.Add("\\Trash");
            return retVal.ToArray();
        }

        public void SelectFolder(string folder)
        {
            m_pFolder = m_pClient.GetFolder(folder);
            m_pFolder.Open(FolderAccess.ReadWrite);
        }

        private IMailFolder Carpeta
        {
            get
            {
                if (m_pFolder == null) throw new InvalidOperationException("Not selected state, you need to select some folder first.");
                return m_pFolder;
            }
        }

        public int[] Search(bool uid, Encoding charset, IMAP_Search_Key criteria)
        {
            // charset is ignored, and only Unseen, Flagged and Since keys are mapped; any other
            // key, compound ones included, matches every message, where LumiSoft sends the whole
            // key to the server.
            SearchQuery consulta = SearchQuery.All;
            if (criteria is IMAP_Search_Key_Unseen) consulta = SearchQuery.NotSeen;
            else if (criteria is IMAP_Search_Key_Flagged) consulta = SearchQuery.Flagged;
            else if (criteria is IMAP_Search_Key_Since) consulta = SearchQuery.DeliveredAfter(((IMAP_Search_Key_Since)criteria).Date);

            IList<UniqueId> uids = Carpeta.Search(consulta);
            if (uid) return uids.Select(x => (int)x.Id).ToArray();

            return Carpeta.Fetch(uids, MessageSummaryItems.UniqueId).Select(x => x.Index + 1).ToArray();
        }

        public void Fetch(bool uid, IMAP_t_SeqSet seqSet, IMAP_t_Fetch_i[] items, EventHandler<EventArgs<IMAP_r_u>> callback)
        {
            MessageSummaryItems pedidos = MessageSummaryItems.UniqueId;
            bool cabeceras = false, completo = false;
            // Fetch items not listed here, such as body parts or BODYSTRUCTURE, are ignored,
            // unlike LumiSoft, which requests all of them.
            foreach (IMAP_t_Fetch_i item in items)
            {
                if (item is IMAP_t_Fetch_i_Envelope) pedidos |= MessageSummaryItems.Envelope;
                else if (item is IMAP_t_Fetch_i_Flags) pedidos |= MessageSummaryItems.Flags;
                else if (item is IMAP_t_Fetch_i_InternalDate) pedidos |= MessageSummaryItems.InternalDate;
                else if (item is IMAP_t_Fetch_i_Rfc822Size) pedidos |= MessageSummaryItems.Size;
                else if (item is IMAP_t_Fetch_i_Rfc822Header) { pedidos |= MessageSummaryItems.Headers; cabeceras = true; }
                else if (item is IMAP_t_Fetch_i_Rfc822) completo = true;
            }

            List<IMessageSummary> resumenes = new List<IMessageSummary>();
            foreach (Tuple<long, long> rango in seqSet.Rangos)
            {
                if (uid)
                {
                    UniqueId inicio = new UniqueId((uint)Math.Min(rango.Item1, uint.MaxValue));
                    UniqueId fin = rango.Item2 >= uint.MaxValue ? UniqueId.MaxValue : new UniqueId((uint)rango.Item2);
                    resumenes.AddRange(Carpeta.Fetch(new UniqueIdRange(inicio, fin), pedidos));
                }
                else
                {
                    int inicio = (int)Math.Min(rango.Item1 - 1, int.MaxValue);
                    int fin = rango.Item2 >= int.MaxValue ? -1 : (int)rango.Item2 - 1;
                    resumenes.AddRange(Carpeta.Fetch(inicio, fin, pedidos));
                }
            }

            foreach (IMessageSummary resumen in resumenes)
            {
                IMAP_r_u_Fetch respuesta = new IMAP_r_u_Fetch(resumen.Index + 1);
                respuesta.UID = new IMAP_t_Fetch_r_i_Uid(resumen.UniqueId.Id);
                if (resumen.Envelope != null) respuesta.Envelope = Sobre(resumen.Envelope);
                if (resumen.Flags.HasValue) respuesta.Flags = new IMAP_t_Fetch_r_i_Flags(Marcas(resumen.Flags.Value, resumen.Keywords));
                if (resumen.InternalDate.HasValue) respuesta.InternalDate = new IMAP_t_Fetch_r_i_InternalDate(resumen.InternalDate.Value.LocalDateTime);
                if (resumen.Size.HasValue) respuesta.Rfc822Size = new IMAP_t_Fetch_r_i_Rfc822Size((int)resumen.Size.Value);
                if (cabeceras && resumen.Headers != null)
                {
                    MemoryStream ms = new MemoryStream();
                    resumen.Headers.WriteTo(ms);
                    ms.Position = 0;
                    respuesta.Rfc822Header = new IMAP_t_Fetch_r_i_Rfc822Header(ms);
                }
                if (completo)
                {
                    MemoryStream ms = new MemoryStream();
                    using (Stream s = Carpeta.GetStream(resumen.UniqueId))
                        s.CopyTo(ms);
                    ms.Position = 0;
                    respuesta.Rfc822 = new IMAP_t_Fetch_r_i_Rfc822(ms);
                }
                if (callback != null) callback(this, new EventArgs<IMAP_r_u>(respuesta));
            }
        }

        public void StoreMessageFlags(bool uid, IMAP_t_SeqSet seqSet, IMAP_Flags_SetType setType, IMAP_t_MsgFlags msgFlags)
        {
            MessageFlags flags = MessageFlags.None;
            // Only the five system flags are mapped; keywords and any other flag are dropped,
            // whereas LumiSoft stores every flag given.
            foreach (string flag in msgFlags.ToArray())
            {
                if (string.Equals(flag, IMAP_t_MsgFlags.Seen, StringComparison.OrdinalIgnoreCase)) flags |= MessageFlags.Seen;
                else if (string.Equals(flag, IMAP_t_MsgFlags.Answered, StringComparison.OrdinalIgnoreCase)) flags |= MessageFlags.Answered;
                else if (string.Equals(flag, IMAP_t_MsgFlags.Flagged, StringComparison.OrdinalIgnoreCase)) flags |= MessageFlags.Flagged;
                else if (string.Equals(flag, IMAP_t_MsgFlags.Deleted, StringComparison.OrdinalIgnoreCase)) flags |= MessageFlags.Deleted;
                else if (string.Equals(flag, IMAP_t_MsgFlags.Draft, StringComparison.OrdinalIgnoreCase)) flags |= MessageFlags.Draft;
            }
            foreach (Tuple<long, long> rango in seqSet.Rangos)
            {
                if (uid)
                {
                    UniqueIdRange uids = new UniqueIdRange(new UniqueId((uint)Math.Min(rango.Item1, uint.MaxValue)), rango.Item2 >= uint.MaxValue ? UniqueId.MaxValue : new UniqueId((uint)rango.Item2));
                    if (setType == IMAP_Flags_SetType.Add) Carpeta.AddFlags(uids, flags, true);
                    else if (setType == IMAP_Flags_SetType.Remove) Carpeta.RemoveFlags(uids, flags, true);
                    else Carpeta.SetFlags(uids, flags, true);
                }
                else
                {
                    List<int> indices = new List<int>();
                    long fin = Math.Min(rango.Item2, Carpeta.Count);
                    for (long i = rango.Item1; i <= fin; i++) indices.Add((int)i - 1);
                    if (setType == IMAP_Flags_SetType.Add) Carpeta.AddFlags(indices, flags, true);
                    else if (setType == IMAP_Flags_SetType.Remove) Carpeta.RemoveFlags(indices, flags, true);
                    else Carpeta.SetFlags(indices, flags, true);
                }
            }
        }

        public void CopyMessages(bool uid, IMAP_t_SeqSet seqSet, string targetFolder)
        {
            IMailFolder destino = m_pClient.GetFolder(targetFolder);
            foreach (Tuple<long, long> rango in seqSet.Rangos)
            {
                if (uid)
                    Carpeta.CopyTo(new UniqueIdRange(new UniqueId((uint)Math.Min(rango.Item1, uint.MaxValue)), rango.Item2 >= uint.MaxValue ? UniqueId.MaxValue : new UniqueId((uint)rango.Item2)), destino);
                else
                {
                    List<int> indices = new List<int>();
                    long fin = Math.Min(rango.Item2, Carpeta.Count);
                    for (long i = rango.Item1; i <= fin; i++) indices.Add((int)i - 1);
                    Carpeta.CopyTo(indices, destino);
                }
            }
        }

        public void Expunge()
        {
            Carpeta.Expunge();
        }

        private static IMAP_t_MsgFlags Marcas(MessageFlags flags, IEnumerable<string> claves)
        {
            List<string> retVal = new List<string>();
            if ((flags & MessageFlags.Seen) != 0) retVal.Add(IMAP_t_MsgFlags.Seen);
            if ((flags & MessageFlags.Answered) != 0) retVal.Add(IMAP_t_MsgFlags.Answered);
            if ((flags & MessageFlags.Flagged) != 0) retVal.Add(IMAP_t_MsgFlags.Flagged);
            if ((flags & MessageFlags.Deleted) != 0) retVal.Add(IMAP_t_MsgFlags.Deleted);
            if ((flags & MessageFlags.Draft) != 0) retVal.Add(IMAP_t_MsgFlags.Draft);
            if ((flags & MessageFlags.Recent) != 0) retVal.Add(IMAP_t_MsgFlags.Recent);
            if (claves != null) retVal.AddRange(claves);
            return new IMAP_t_MsgFlags(retVal.ToArray());
        }

        private static IMAP_t_Fetch_r_i_Envelope Sobre(Envelope sobre)
        {
            return new IMAP_t_Fetch_r_i_Envelope
            {
                Date = sobre.Date.HasValue ? sobre.Date.Value.LocalDateTime : DateTime.MinValue,
                Subject = sobre.Subject,
                From = Direcciones(sobre.From),
                Sender = Direcciones(sobre.Sender),
                ReplyTo = Direcciones(sobre.ReplyTo),
                To = Direcciones(sobre.To),
                Cc = Direcciones(sobre.Cc),
                Bcc = Direcciones(sobre.Bcc),
                InReplyTo = sobre.InReplyTo,
                MessageID = sobre.MessageId
            };
        }

        private static Mail_t_Address[] Direcciones(InternetAddressList lista)
        {
            if (lista == null || lista.Count == 0) return null;
            return lista.Select(Direccion).ToArray();
        }

        private static Mail_t_Address Direccion(InternetAddress direccion)
        {
            GroupAddress grupo = direccion as GroupAddress;
            if (grupo != null)
                return new Mail_t_Group(grupo.Name, grupo.Members.OfType<MailboxAddress>().Select(x => new Mail_t_Mailbox(x.Name, x.Address)).ToArray());
            MailboxAddress buzon = (MailboxAddress)direccion;
            return new Mail_t_Mailbox(buzon.Name, buzon.Address);
        }

        public void Dispose()
        {
            m_pClient.Dispose();
        }
    }
}
