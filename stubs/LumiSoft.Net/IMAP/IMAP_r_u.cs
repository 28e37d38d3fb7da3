// Stand-in for LumiSoft.Net.IMAP untagged responses (IMAP_r_u, IMAP_r_u_List, IMAP_r_u_Fetch and the
// FETCH data items) and IMAP_t_MsgFlags: plain holders of the values a server sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LumiSoft.Net.Mail;

namespace LumiSoft.Net.IMAP
{
    public abstract class IMAP_r_u
    {
    }

    public class IMAP_r_u_List : IMAP_r_u
    {
        public IMAP_r_u_List(string folder, char delimiter, string[] attributes)
        {
            FolderName = folder;
            HierarchyDelimiter = delimiter;
            FolderAttributes = attributes ?? new string[0];
        }

        public string FolderName { get; private set; }

        public char HierarchyDelimiter { get; private set; }

        public string[] FolderAttributes { get; private set; }
    }

    public class IMAP_t_MsgFlags
    {
        public static readonly string Seen = "\\Seen";
        public static readonly string Answered = "\\Answered";
        public static readonly string Flagged = "\\Flagged";
        public static readonly string Deleted = "\\Deleted";
        public static readonly string Draft = "\\Draft";
        public static readonly string Recent = "\\Recent";

        private List<string> m_pFlags;

        public IMAP_t_MsgFlags(params string[] flags)
        {
            m_pFlags = new List<string>(flags ?? new string[0]);
        }

        public int Count
        {
            get { return m_pFlags.Count; }
        }

        public bool Contains(string flag)
        {
            return m_pFlags.Any(x => string.Equals(x, flag, StringComparison.InvariantCultureIgnoreCase));
        }

        public string[] ToArray()
        {
            return m_pFlags.ToArray();
        }
    }

    public class IMAP_t_Fetch_r_i_Envelope
    {
        public DateTime Date { get; set; }
        public string Subject { get; set; }
        public Mail_t_Address[] From { get; set; }
        public Mail_t_Address[] Sender { get; set; }
        public Mail_t_Address[] ReplyTo { get; set; }
        public Mail_t_Address[] To { get; set; }
        public Mail_t_Address[] Cc { get; set; }
        public Mail_t_Address[] Bcc { get; set; }
        public string InReplyTo { get; set; }
        public string MessageID { get; set; }
    }

    public class IMAP_t_Fetch_r_i_Flags
    {
        public IMAP_t_Fetch_r_i_Flags(IMAP_t_MsgFlags flags)
        {
            Flags = flags;
        }

        public IMAP_t_MsgFlags Flags { get; private set; }
    }

    public class IMAP_t_Fetch_r_i_InternalDate
    {
        public IMAP_t_Fetch_r_i_InternalDate(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }
    }

    public class IMAP_t_Fetch_r_i_Rfc822Size
    {
        public IMAP_t_Fetch_r_i_Rfc822Size(int size)
        {
            Size = size;
        }

        public int Size { get; private set; }
    }

    public class IMAP_t_Fetch_r_i_Uid
    {
        public IMAP_t_Fetch_r_i_Uid(long uid)
        {
            UID = uid;
        }

        public long UID { get; private set; }
    }

    public class IMAP_t_Fetch_r_i_Rfc822Header
    {
        public IMAP_t_Fetch_r_i_Rfc822Header(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }

    public class IMAP_r_u_Fetch : IMAP_r_u
    {
        public IMAP_r_u_Fetch(int msgSeqNo)
        {
            SeqNo = msgSeqNo;
        }

        public int SeqNo { get; private set; }
        public IMAP_t_Fetch_r_i_Envelope Envelope { get; set; }
        public IMAP_t_Fetch_r_i_Flags Flags { get; set; }
        public IMAP_t_Fetch_r_i_InternalDate InternalDate { get; set; }
        public IMAP_t_Fetch_r_i_Rfc822Size Rfc822Size { get; set; }
        public IMAP_t_Fetch_r_i_Uid UID { get; set; }
        public IMAP_t_Fetch_r_i_Rfc822Header Rfc822Header { get; set; }
        public IMAP_t_Fetch_r_i_Rfc822 Rfc822 { get; set; }
    }
}
