// Stand-in for OpaqueMail.Net.TnefEncoding and OpaqueMail.Net.MimePart: reads the attachments of a
// TNEF (winmail.dat) stream with MimeKit's TNEF reader.
using System;
using System.Collections.Generic;
using System.IO;

namespace OpaqueMail.Net
{
    /// <summary>
    /// Keeps only a name, a content type and the decoded body bytes, whereas OpaqueMail's MimePart
    /// also carries headers, a charset and a transfer encoding.
    /// </summary>
    public class MimePart
    {
        public string Name { get; set; }

        public string ContentType { get; set; }

        public byte[] BodyBytes { get; set; }
    }

    public class TnefEncoding
    {
        public List<MimePart> MimeAttachments = new List<MimePart>();

        public TnefEncoding(byte[] tnefEncodedBytes)
        {
            MimeKit.Tnef.TnefPart tnef = new MimeKit.Tnef.TnefPart();
            tnef.Content = new MimeKit.MimeContent(new MemoryStream(tnefEncodedBytes));

            foreach (MimeKit.MimeEntity entidad in tnef.ExtractAttachments())
            {
                MimeKit.MimePart parte = entidad as MimeKit.MimePart;
                if (parte == null || !parte.IsAttachment) continue;

                using (MemoryStream ms = new MemoryStream())
                {
                    if (parte.Content != null) parte.Content.DecodeTo(ms);
                    MimeAttachments.Add(new MimePart { Name = parte.FileName, ContentType = parte.ContentType.MimeType, BodyBytes = ms.ToArray() });
                }
            }
        }
    }
}
