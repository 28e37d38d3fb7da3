// Stand-in for EASendMail's message types (SmtpMail, MailAddress, Certificate, Attachment, MimePart,
// HeaderItem and their enums): the message is built as a System.Net.Mail.MailMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace EASendMail
{
    public enum MailPriority
    {
        Normal = 0,
        High = 1,
        Low = 2
    }

    public enum DeliveryNotificationOptions
    {
        None = 0,
        OnSuccess = 1,
        OnFailure = 2,
        Delay = 4,
        Never = 8
    }

    public enum TransferEncodingType
    {
        EncodingAuto = 0,
        Encoding7bit,
        Encoding8bit,
        EncodingBinary,
        EncodingBase64,
        EncodingQuotedPrintable
    }

    public class HeaderItem
    {
        public HeaderItem(string headerKey, string headerValue)
        {
            HeaderKey = headerKey;
            HeaderValue = headerValue;
        }

        public string HeaderKey { get; set; }

        public string HeaderValue { get; set; }
    }

    public class HeaderCollection : List<HeaderItem>
    {
        public void Add(string headerKey, string headerValue)
        {
            Add(new HeaderItem(headerKey, headerValue));
        }

        public void RemoveKey(string headerKey)
        {
            RemoveAll(x => string.Equals(x.HeaderKey, headerKey, StringComparison.OrdinalIgnoreCase));
        }

        public string GetValueOfKey(string headerKey)
        {
            HeaderItem item = this.LastOrDefault(x => string.Equals(x.HeaderKey, headerKey, StringComparison.OrdinalIgnoreCase));
            return item == null ? null : item.HeaderValue;
        }
    }

    public class Certificate
    {
        public enum CertificateStoreLocation
        {
            CERT_SYSTEM_STORE_CURRENT_USER = 0x10000,
            CERT_SYSTEM_STORE_LOCAL_MACHINE = 0x20000
        }

        public X509Certificate2 Cert { get; set; }

        public bool FindSubject(string subject, CertificateStoreLocation storeLocation, string storeName)
        {
            X509Store almacen = new X509Store(storeName, storeLocation == CertificateStoreLocation.CERT_SYSTEM_STORE_LOCAL_MACHINE ? StoreLocation.LocalMachine : StoreLocation.CurrentUser);
            almacen.Open(OpenFlags.ReadOnly);
            try
            {
                X509Certificate2Collection encontrados = almacen.Certificates.Find(X509FindType.FindBySubjectName, subject, false);
                if (encontrados.Count == 0) throw new Exception("Certificate not found: " + subject);
                Cert = encontrados[0];
                return true;
            }
            finally
            {
                almacen.Close();
            }
        }
    }

    public class MailAddress
    {
        public MailAddress(string name, string address)
        {
            Name = name;
            Address = address;
            Certificate = new Certificate();
        }

        public MailAddress(string address) : this("", address)
        {
        }

        public string Name { get; set; }

        public string Address { get; set; }

        public Certificate Certificate { get; private set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? Address : "\"" + Name + "\" <" + Address + ">";
        }

        internal System.Net.Mail.MailAddress ToNet()
        {
            return new System.Net.Mail.MailAddress(Address, Name ?? "");
        }
    }

    public class AddressCollection : List<MailAddress>
    {
    }

    public class Attachment
    {
        public Attachment()
        {
            Headers = new HeaderCollection();
        }

        public string Name { get; set; }

        public byte[] Content { get; set; }

        public string ContentID { get; set; }

        public HeaderCollection Headers { get; private set; }
    }

    public class MimePart
    {
        public MimePart()
        {
            Headers = new HeaderCollection();
        }

        /// <summary>
        /// This stub never reads TransferEncoding. A part's bytes are encoded as System.Net.Mail
        /// chooses, except that message/ types get 7bit. EASendMail encodes the part with the
        /// transfer encoding set here.
        /// </summary>
        public TransferEncodingType TransferEncoding { get; set; }

        public byte[] UnencodeContent { get; set; }

        public HeaderCollection Headers { get; private set; }
    }

    public class SmtpMail
    {
        private string m_MessageID;

        public SmtpMail(string licenseCode)
        {
            From = new MailAddress("", "");
            To = new AddressCollection();
            Cc = new AddressCollection();
            Bcc = new AddressCollection();
            Headers = new HeaderCollection();
            MimeParts = new List<MimePart>();
            Attachments = new List<Attachment>();
            Priority = MailPriority.Normal;
            Date = DateTime.Now;
        }

        public MailAddress From { get; set; }

        public AddressCollection To { get; private set; }

        public AddressCollection Cc { get; private set; }

        public AddressCollection Bcc { get; private set; }

        public string Subject { get; set; }

        public string TextBody { get; set; }

        public string HtmlBody { get; set; }

        public MailPriority Priority { get; set; }

        public HeaderCollection Headers { get; private set; }

        public List<MimePart> MimeParts { get; private set; }

        public List<Attachment> Attachments { get; private set; }

        /// <summary>
        /// This stub never reads this setting. In EASendMail it lets sending go on when the server
        /// does not support delivery notifications.
        /// </summary>
        public bool IgnoreDeliveryNotificationError { get; set; }

        public DeliveryNotificationOptions DeliveryNotification { get; set; }

        public DateTime Date { get; set; }

        public string MessageID
        {
            get
            {
                if (m_MessageID == null)
                {
                    string dominio = From != null && From.Address != null && From.Address.Contains("@") ? From.Address.Substring(From.Address.IndexOf('@') + 1) : Environment.MachineName;
                    m_MessageID = string.Format("<{0}@{1}>", Guid.NewGuid().ToString("N"), dominio);
                }
                return m_MessageID;
            }
        }

        public Attachment AddAttachment(string fileName)
        {
            return AddAttachment(Path.GetFileName(fileName), File.ReadAllBytes(fileName));
        }

        public Attachment AddAttachment(string fileName, byte[] content)
        {
            Attachment adjunto = new Attachment { Name = Path.GetFileName(fileName), Content = content };
            adjunto.Headers.Add("Content-Disposition", "attachment");
            Attachments.Add(adjunto);
            return adjunto;
        }

        internal System.Net.Mail.MailMessage ToNet()
        {
            System.Net.Mail.MailMessage mensaje = new System.Net.Mail.MailMessage();
            mensaje.From = From.ToNet();
            foreach (MailAddress a in To) mensaje.To.Add(a.ToNet());
            foreach (MailAddress a in Cc) mensaje.CC.Add(a.ToNet());
            foreach (MailAddress a in Bcc) mensaje.Bcc.Add(a.ToNet());
            mensaje.Subject = Subject ?? "";
            mensaje.SubjectEncoding = Encoding.UTF8;
            mensaje.BodyEncoding = Encoding.UTF8;
            mensaje.HeadersEncoding = Encoding.UTF8;

            if (HtmlBody != null)
            {
                if (TextBody != null)
                    mensaje.AlternateViews.Add(System.Net.Mail.AlternateView.CreateAlternateViewFromString(TextBody, Encoding.UTF8, MediaTypeNames.Text.Plain));
                mensaje.AlternateViews.Add(System.Net.Mail.AlternateView.CreateAlternateViewFromString(HtmlBody, Encoding.UTF8, MediaTypeNames.Text.Html));
            }
            else
            {
                mensaje.Body = TextBody ?? "";
                mensaje.IsBodyHtml = false;
            }

            switch (Priority)
            {
                case MailPriority.High: mensaje.Priority = System.Net.Mail.MailPriority.High; break;
                case MailPriority.Low: mensaje.Priority = System.Net.Mail.MailPriority.Low; break;
                default: mensaje.Priority = System.Net.Mail.MailPriority.Normal; break;
            }

            // This stub maps no flag for DeliveryNotificationOptions.Never, so that value is
            // dropped and no notification request is set. EASendMail asks the server never to send
            // notifications.
            if ((DeliveryNotification & DeliveryNotificationOptions.OnFailure) != 0)
                mensaje.DeliveryNotificationOptions |= System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            if ((DeliveryNotification & DeliveryNotificationOptions.OnSuccess) != 0)
                mensaje.DeliveryNotificationOptions |= System.Net.Mail.DeliveryNotificationOptions.OnSuccess;
            if ((DeliveryNotification & DeliveryNotificationOptions.Delay) != 0)
                mensaje.DeliveryNotificationOptions |= System.Net.Mail.DeliveryNotificationOptions.Delay;

            mensaje.Headers.Add("Message-ID", MessageID);
            foreach (HeaderItem h in Headers)
                mensaje.Headers.Add(h.HeaderKey, h.HeaderValue);

            foreach (Attachment adj in Attachments)
            {
                // Of an attachment's own headers, this stub reads only Content-ID and
                // Content-Disposition, and uses Content-Disposition only to decide whether the
                // part is inline. The others are dropped. EASendMail writes an attachment's
                // headers into its MIME part.
                System.Net.Mail.Attachment a = new System.Net.Mail.Attachment(new MemoryStream(adj.Content ?? new byte[0]), adj.Name);
                string contentId = adj.ContentID ?? adj.Headers.GetValueOfKey("Content-ID");
                if (!string.IsNullOrEmpty(contentId))
                {
                    a.ContentId = contentId.Trim('<', '>');
                    if (adj.Headers.GetValueOfKey("Content-Disposition") == null || adj.ContentID != null)
                        a.ContentDisposition.Inline = true;
                }
                mensaje.Attachments.Add(a);
            }

            foreach (MimePart parte in MimeParts)
            {
                string tipo = parte.Headers.GetValueOfKey("Content-Type") ?? MediaTypeNames.Application.Octet;
                System.Net.Mail.Attachment a = new System.Net.Mail.Attachment(new MemoryStream(parte.UnencodeContent ?? new byte[0]), new ContentType(tipo));
                if (tipo.StartsWith("message/", StringComparison.OrdinalIgnoreCase))
                    a.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;
                mensaje.Attachments.Add(a);
            }

            return mensaje;
        }

        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName)) throw new IOException("The file already exists: " + fileName);
            using (System.Net.Mail.MailMessage mensaje = ToNet())
            {
                MimeKit.MimeMessage mime = MimeKit.MimeMessage.CreateFromMailMessage(mensaje);
                mime.Date = Date;
                mime.MessageId = MessageID.Trim('<', '>');
                using (FileStream fs = File.Create(fileName))
                {
                    mime.WriteTo(fs);
                }
            }
        }
    }
}
