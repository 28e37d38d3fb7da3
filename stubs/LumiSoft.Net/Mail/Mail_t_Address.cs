// Stand-in for LumiSoft.Net.Mail address types (Mail_t_Address, Mail_t_Mailbox, Mail_t_Group).
using System;
using System.Linq;

namespace LumiSoft.Net.Mail
{
    public abstract class Mail_t_Address
    {
    }

    public class Mail_t_Mailbox : Mail_t_Address
    {
        public Mail_t_Mailbox(string displayName, string address)
        {
            DisplayName = displayName;
            Address = address;
        }

        public string DisplayName { get; private set; }

        public string Address { get; private set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(DisplayName) ? Address : "\"" + DisplayName + "\" <" + Address + ">";
        }
    }

    public class Mail_t_Group : Mail_t_Address
    {
        public Mail_t_Group(string displayName, Mail_t_Mailbox[] members)
        {
            DisplayName = displayName;
            Members = members ?? new Mail_t_Mailbox[0];
        }

        public string DisplayName { get; private set; }

        public Mail_t_Mailbox[] Members { get; private set; }

        public override string ToString()
        {
            return DisplayName + ":" + string.Join(",", Members.Select(x => x.ToString())) + ";";
        }
    }
}
