// Stand-in for LumiSoft.Net.MIME header types (MIME_h, MIME_h_ContentType, MIME_h_ContentDisposition,
// MIME_h_Collection): they wrap MimeKit's headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MimeKit;

namespace LumiSoft.Net.MIME
{
    public class MIME_h
    {
        internal Header m_pHeader;

        internal MIME_h(Header header)
        {
            m_pHeader = header;
        }

        public virtual string Name
        {
            get { return m_pHeader.Field; }
        }

        public virtual string ValueToString()
        {
            return m_pHeader.Value == null ? "" : m_pHeader.Value.Trim();
        }

        public override string ToString()
        {
            return Name + ": " + ValueToString() + "\r\n";
        }
    }

    public class MIME_h_ContentType : MIME_h
    {
        internal ContentType m_pContentType;

        public MIME_h_ContentType(string mediaType) : base(null)
        {
            m_pContentType = ContentType.Parse(mediaType);
        }

        internal MIME_h_ContentType(ContentType contentType) : base(null)
        {
            m_pContentType = contentType;
        }

        public override string Name
        {
            get { return "Content-Type"; }
        }

        public string Type
        {
            get { return m_pContentType.MediaType; }
        }

        public string SubType
        {
            get { return m_pContentType.MediaSubtype; }
        }

        public string TypeWithSubtype
        {
            get { return m_pContentType.MimeType.ToLowerInvariant(); }
        }

        public string Param_Charset
        {
            get { return m_pContentType.Charset; }
            set { m_pContentType.Charset = value; }
        }

        public string Param_Name
        {
            get { return m_pContentType.Name; }
            set { m_pContentType.Name = value; }
        }

        public override string ValueToString()
        {
            return m_pContentType.ToString().Substring("Content-Type: ".Length).Trim();
        }
    }

    public class MIME_h_ContentDisposition : MIME_h
    {
        internal ContentDisposition m_pDisposition;

        internal MIME_h_ContentDisposition(ContentDisposition disposition) : base(null)
        {
            m_pDisposition = disposition;
        }

        public override string Name
        {
            get { return "Content-Disposition"; }
        }

        public string DispositionType
        {
            get { return m_pDisposition.Disposition == null ? null : m_pDisposition.Disposition.ToLowerInvariant(); }
        }

        public string Param_FileName
        {
            get { return m_pDisposition.FileName; }
        }

        public override string ValueToString()
        {
            return m_pDisposition.ToString().Substring("Content-Disposition: ".Length).Trim();
        }
    }

    public class MIME_h_Collection : IEnumerable<MIME_h>
    {
        private readonly HeaderList[] m_pLists;
        private readonly MimeEntity m_pEntity;

        internal MIME_h_Collection(MimeEntity entity, params HeaderList[] lists)
        {
            m_pEntity = entity;
            m_pLists = lists.Where(x => x != null).ToArray();
        }

        private IEnumerable<MIME_h> Todos()
        {
            foreach (HeaderList lista in m_pLists)
            {
                foreach (Header header in lista.ToList())
                {
                    yield return Crear(header);
                }
            }
        }

        private MIME_h Crear(Header header)
        {
            if (m_pEntity != null && header.Id == HeaderId.ContentType)
                return new MIME_h_ContentType(m_pEntity.ContentType) { m_pHeader = header };
            if (m_pEntity != null && header.Id == HeaderId.ContentDisposition && m_pEntity.ContentDisposition != null)
                return new MIME_h_ContentDisposition(m_pEntity.ContentDisposition) { m_pHeader = header };
            return new MIME_h(header);
        }

        public int Count
        {
            get { return m_pLists.Sum(x => x.Count); }
        }

        public bool Contains(string name)
        {
            return m_pLists.Any(x => x.Contains(name));
        }

        public MIME_h[] this[string name]
        {
            get { return Todos().Where(x => string.Equals(x.Name, name, StringComparison.InvariantCultureIgnoreCase)).ToArray(); }
        }

        public MIME_h GetFirst(string name)
        {
            return this[name].FirstOrDefault();
        }

        public void Remove(MIME_h field)
        {
            foreach (HeaderList lista in m_pLists)
            {
                Header header = field.m_pHeader ?? lista.FirstOrDefault(x => string.Equals(x.Field, field.Name, StringComparison.InvariantCultureIgnoreCase));
                if (header != null && lista.Remove(header)) return;
            }
        }

        public IEnumerator<MIME_h> GetEnumerator()
        {
            return Todos().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            foreach (MIME_h h in Todos())
            {
                retVal.Append(h.ToString());
            }
            return retVal.ToString();
        }
    }

    public static class MIME_MediaTypes
    {
        public static class Text
        {
            public static readonly string plain = "text/plain";
            public static readonly string html = "text/html";
        }
    }

    public static class MIME_DispositionTypes
    {
        public static readonly string Inline = "inline";
        public static readonly string Attachment = "attachment";
    }

    public enum MIME_EncodedWordEncoding
    {
        Q,
        B
    }

    public class MIME_Encoding_EncodedWord
    {
        public MIME_Encoding_EncodedWord(MIME_EncodedWordEncoding encoding, Encoding charset)
        {
            Encoding = encoding;
            Charset = charset;
        }

        public MIME_EncodedWordEncoding Encoding { get; private set; }

        public Encoding Charset { get; private set; }
    }
}
