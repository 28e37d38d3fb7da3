// Stand-in for LumiSoft.Net.Mail.Mail_Message and the address/Received types it returns: the message
// is parsed and written by MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LumiSoft.Net.MIME;
using MimeKit;
using MimeKit.Utils;

namespace LumiSoft.Net.Mail
{
    public class Mail_Message : MIME_Entity
    {
        internal MimeMessage m_pMessage;

        internal Mail_Message(MimeMessage message) : base(message.Body ?? (message.Body = new TextPart("plain")))
        {
            m_pMessage = message;
        }

        public static Mail_Message ParseFromByte(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");
            MimeMessage mensaje;
            try
            {
                mensaje = MimeMessage.Load(new MemoryStream(data));
            }
            catch (FormatException)
            {
                mensaje = MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes("\r\n")));
            }
            return new Mail_Message(mensaje);
        }

        public override MIME_h_Collection Header
        {
            get { return new MIME_h_Collection(m_pMessage.Body, m_pMessage.Headers, m_pMessage.Body.Headers); }
        }

        private string Valor(HeaderId id)
        {
            string valor = m_pMessage.Headers[id];
            return valor == null ? null : valor.Trim();
        }

        public DateTime Date
        {
            get
            {
                DateTimeOffset fecha;
                string valor = m_pMessage.Headers[HeaderId.Date];
                if (valor != null && DateUtils.TryParse(valor, out fecha)) return fecha.LocalDateTime;
                return DateTime.MinValue;
            }
        }

        public string Subject
        {
            get { return m_pMessage.Headers.Contains(HeaderId.Subject) ? m_pMessage.Subject : null; }
        }

        public string MessageID
        {
            get { return Valor(HeaderId.MessageId); }
        }

        public string InReplyTo
        {
            get { return Valor(HeaderId.InReplyTo); }
        }

        public string Importance
        {
            get { return Valor(HeaderId.Importance); }
        }

        public Mail_t_MailboxList From
        {
            get { return m_pMessage.Headers.Contains(HeaderId.From) ? new Mail_t_MailboxList(m_pMessage.From) : null; }
        }

        public Mail_t_AddressList To
        {
            get { return m_pMessage.Headers.Contains(HeaderId.To) ? new Mail_t_AddressList(m_pMessage.To) : null; }
        }

        public Mail_t_AddressList Cc
        {
            get { return m_pMessage.Headers.Contains(HeaderId.Cc) ? new Mail_t_AddressList(m_pMessage.Cc) : null; }
        }

        public Mail_t_AddressList Bcc
        {
            get { return m_pMessage.Headers.Contains(HeaderId.Bcc) ? new Mail_t_AddressList(m_pMessage.Bcc) : null; }
        }

        public Mail_h_Received[] Received
        {
            get
            {
                List<Mail_h_Received> retVal = new List<Mail_h_Received>();
                foreach (Header h in m_pMessage.Headers.Where(x => x.Id == HeaderId.Received))
                {
                    retVal.Add(new Mail_h_Received(h.Value));
                }
                return retVal.Count == 0 ? null : retVal.ToArray();
            }
        }

        public string BodyText
        {
            get { return m_pMessage.TextBody; }
        }

        public string BodyHtmlText
        {
            get { return m_pMessage.HtmlBody; }
        }

        public MIME_Entity[] Attachments
        {
            get { return GetAttachments(true, true); }
        }

        public MIME_Entity[] GetAttachments(bool includeInline, bool includeEmbbedMessage)
        {
            List<MIME_Entity> retVal = new List<MIME_Entity>();
            foreach (MIME_Entity entidad in TodasLasEntidades())
            {
                MIME_h_ContentType tipo = entidad.ContentType;
                MIME_h_ContentDisposition disposicion = entidad.ContentDisposition;
                string mediaType = tipo == null ? "" : tipo.Type.ToLowerInvariant();

                if (disposicion != null && disposicion.DispositionType == MIME_DispositionTypes.Attachment)
                    retVal.Add(entidad);
                else if (disposicion != null && disposicion.DispositionType == MIME_DispositionTypes.Inline)
                {
                    if (includeInline) retVal.Add(entidad);
                }
                else if (mediaType == "application" || mediaType == "image" || mediaType == "video" || mediaType == "audio")
                    retVal.Add(entidad);
                else if (mediaType == "message")
                {
                    if (includeEmbbedMessage) retVal.Add(entidad);
                }
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Both arguments are ignored in this stub, so MimeKit writes the headers with its own
        /// encoding. In LumiSoft, the encoded-word encoder and the parameter charset passed here
        /// decide how non-ASCII header text and header parameters are written.
        /// </summary>
        public byte[] ToByte(MIME_Encoding_EncodedWord headerWordEncoder, Encoding headerParmetersCharset)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                m_pMessage.WriteTo(ms);
                return ms.ToArray();
            }
        }

        public override string ToString()
        {
            return m_pMessage.ToString();
        }
    }

    public class Mail_t_AddressList
    {
        internal InternetAddressList m_pList;

        internal Mail_t_AddressList(InternetAddressList list)
        {
            m_pList = list;
        }

        public int Count
        {
            get { return m_pList.Count; }
        }

        public override string ToString()
        {
            return string.Join(",", m_pList.Select(x => x.ToString()));
        }
    }

    public class Mail_t_MailboxList : Mail_t_AddressList
    {
        internal Mail_t_MailboxList(InternetAddressList list) : base(list)
        {
        }

        public Mail_t_Mailbox this[int index]
        {
            get
            {
                MailboxAddress mailbox = m_pList.Mailboxes.ElementAt(index);
                return new Mail_t_Mailbox(mailbox.Name, mailbox.Address);
            }
        }
    }

    public class Mail_h_Received
    {
        private DateTime m_Time = DateTime.MinValue;

        internal Mail_h_Received(string value)
        {
            int i = value == null ? -1 : value.LastIndexOf(';');
            DateTimeOffset fecha;
            if (i >= 0 && DateUtils.TryParse(value.Substring(i + 1).Trim(), out fecha)) m_Time = fecha.LocalDateTime;
        }

        public DateTime Time
        {
            get { return m_Time; }
        }
    }
}
