// Stand-in for LumiSoft.Net.IMAP request types: IMAP_t_SeqSet, the FETCH data items (IMAP_t_Fetch_i_*)
// and the SEARCH keys (IMAP_Search_Key_*), plus the full-message FETCH response item.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LumiSoft.Net.IMAP
{
    public class IMAP_t_SeqSet
    {
        internal readonly List<Tuple<long, long>> Rangos = new List<Tuple<long, long>>();

        private IMAP_t_SeqSet()
        {
        }

        public static IMAP_t_SeqSet Parse(string value)
        {
            IMAP_t_SeqSet retVal = new IMAP_t_SeqSet();
            foreach (string parte in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] extremos = parte.Split(':');
                long inicio = extremos[0] == "*" ? long.MaxValue : Convert.ToInt64(extremos[0]);
                long fin = extremos.Length == 1 ? inicio : (extremos[1] == "*" ? long.MaxValue : Convert.ToInt64(extremos[1]));
                retVal.Rangos.Add(Tuple.Create(Math.Min(inicio, fin), Math.Max(inicio, fin)));
            }
            return retVal;
        }

        public override string ToString()
        {
            return string.Join(",", Rangos.Select(x => x.Item1 == x.Item2 ? Texto(x.Item1) : Texto(x.Item1) + ":" + Texto(x.Item2)));
        }

        private static string Texto(long valor)
        {
            return valor == long.MaxValue ? "*" : valor.ToString();
        }
    }

    public abstract class IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_i_Envelope : IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_i_Flags : IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_i_InternalDate : IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_i_Rfc822Size : IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_i_Uid : IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_i_Rfc822Header : IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_i_Rfc822 : IMAP_t_Fetch_i
    {
    }

    public class IMAP_t_Fetch_r_i_Rfc822
    {
        public IMAP_t_Fetch_r_i_Rfc822(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }

    public enum IMAP_Flags_SetType
    {
        Replace,
        Add,
        Remove
    }

    public abstract class IMAP_Search_Key
    {
    }

    public class IMAP_Search_Key_All : IMAP_Search_Key
    {
    }

    public class IMAP_Search_Key_Unseen : IMAP_Search_Key
    {
    }

    public class IMAP_Search_Key_Flagged : IMAP_Search_Key
    {
    }

    public class IMAP_Search_Key_Since : IMAP_Search_Key
    {
        public IMAP_Search_Key_Since(DateTime value)
        {
            Date = value;
        }

        public DateTime Date { get; private set; }
    }
}
