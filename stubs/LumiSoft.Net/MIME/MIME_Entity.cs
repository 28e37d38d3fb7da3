// Stand-in for LumiSoft.Net.MIME.MIME_Entity and its body types (MIME_b ...): they wrap MimeKit's
// entities, which do the parsing and decoding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;

namespace LumiSoft.Net.MIME
{
    public class MIME_Entity
    {
        internal MimeEntity m_pEntity;
        private MIME_b m_pBody;

        internal MIME_Entity(MimeEntity entity)
        {
            m_pEntity = entity;
        }

        public virtual MIME_h_Collection Header
        {
            get { return new MIME_h_Collection(m_pEntity, m_pEntity.Headers); }
        }

        public MIME_h_ContentType ContentType
        {
            get
            {
                if (!m_pEntity.Headers.Contains(HeaderId.ContentType)) return null;
                return new MIME_h_ContentType(m_pEntity.ContentType);
            }
            set
            {
                if (value == null) m_pEntity.Headers.Remove(HeaderId.ContentType);
                else m_pEntity.Headers[HeaderId.ContentType] = value.ValueToString();
            }
        }

        public MIME_h_ContentDisposition ContentDisposition
        {
            get
            {
                if (m_pEntity.ContentDisposition == null) return null;
                return new MIME_h_ContentDisposition(m_pEntity.ContentDisposition);
            }
        }

        public string ContentID
        {
            get
            {
                string id = m_pEntity.Headers[HeaderId.ContentId];
                return id == null ? null : id.Trim();
            }
        }

        public MIME_b Body
        {
            get
            {
                if (m_pBody == null) m_pBody = MIME_b.Crear(this);
                return m_pBody;
            }
        }

        internal IEnumerable<MIME_Entity> TodasLasEntidades()
        {
            yield return this;
            if (Body is MIME_b_Multipart)
            {
                foreach (MIME_Entity hija in ((MIME_b_Multipart)Body).BodyParts)
                {
                    foreach (MIME_Entity e in hija.TodasLasEntidades()) yield return e;
                }
            }
        }
    }

    public abstract class MIME_b
    {
        private MIME_Entity m_pEntity;

        protected MIME_b(MIME_Entity entity)
        {
            m_pEntity = entity;
        }

        public MIME_Entity Entity
        {
            get { return m_pEntity; }
        }

        internal static MIME_b Crear(MIME_Entity entity)
        {
            MimeEntity e = entity.m_pEntity;
            if (e is MultipartAlternative) return new MIME_b_MultipartAlternative(entity);
            if (e is Multipart) return new MIME_b_Multipart(entity);
            if (e is MessagePart) return new MIME_b_MessageRfc822(entity);
            if (e is MessageDeliveryStatus) return new MIME_b_MessageDeliveryStatus(entity);
            if (e is TextPart) return new MIME_b_Text(entity);
            return new MIME_b_SinglepartBase(entity);
        }
    }

    public class MIME_b_SinglepartBase : MIME_b
    {
        internal MIME_b_SinglepartBase(MIME_Entity entity) : base(entity)
        {
        }

        public byte[] Data
        {
            get
            {
                MimePart parte = Entity.m_pEntity as MimePart;
                if (parte == null || parte.Content == null) return new byte[0];
                using (MemoryStream ms = new MemoryStream())
                {
                    parte.Content.DecodeTo(ms);
                    return ms.ToArray();
                }
            }
        }
    }

    public class MIME_b_Text : MIME_b_SinglepartBase
    {
        internal MIME_b_Text(MIME_Entity entity) : base(entity)
        {
        }

        public string Text
        {
            get { return ((TextPart)Entity.m_pEntity).Text; }
        }
    }

    public class MIME_b_Multipart : MIME_b
    {
        internal MIME_b_Multipart(MIME_Entity entity) : base(entity)
        {
        }

        public MIME_Entity[] BodyParts
        {
            get { return ((Multipart)Entity.m_pEntity).Select(x => new MIME_Entity(x)).ToArray(); }
        }
    }

    public class MIME_b_MultipartAlternative : MIME_b_Multipart
    {
        internal MIME_b_MultipartAlternative(MIME_Entity entity) : base(entity)
        {
        }
    }

    public class MIME_b_MessageRfc822 : MIME_b
    {
        internal MIME_b_MessageRfc822(MIME_Entity entity) : base(entity)
        {
        }

        public LumiSoft.Net.Mail.Mail_Message Message
        {
            get
            {
                MimeMessage mensaje = ((MessagePart)Entity.m_pEntity).Message;
                return mensaje == null ? null : new LumiSoft.Net.Mail.Mail_Message(mensaje);
            }
        }
    }

    public class MIME_b_MessageDeliveryStatus : MIME_b_SinglepartBase
    {
        internal MIME_b_MessageDeliveryStatus(MIME_Entity entity) : base(entity)
        {
        }

        private List<HeaderList> Grupos
        {
            get { return ((MessageDeliveryStatus)Entity.m_pEntity).StatusGroups.ToList(); }
        }

        public MIME_h_Collection MessageFields
        {
            get
            {
                List<HeaderList> grupos = Grupos;
                return new MIME_h_Collection(null, grupos.Count > 0 ? grupos[0] : new HeaderList());
            }
        }

        public List<MIME_h_Collection> RecipientBlocks
        {
            get { return Grupos.Skip(1).Select(x => new MIME_h_Collection(null, x)).ToList(); }
        }
    }
}
