using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Reflection;

namespace Modelo.Correo
{
    /// <summary> Solución alternativa para la generación del correo sin que el nombre del
    ///           equipo venga la versión distribuída con el nombre hardcodeado en el
    ///           código fuente de la versión del framework .NET
    /// </summary>
    public class SmtpClientEx : System.Net.Mail.SmtpClient
    {
        // Source of localHostName
        // http://referencesource.microsoft.com/#System/net/System/Net/Mail/SmtpTransport.cs,419

        /// <summary> Nombre del host local con el que se presenta en el mensaje de correo
        /// </summary>
        protected FieldInfo localHostName = GetLocalHostNameField();


        public SmtpClientEx(string host, int port) : base(host, port)
        {
            Initialize();
        }


        public SmtpClientEx(string host) : base(host)
        {
            Initialize();
        }


        public SmtpClientEx()
        {
            Initialize();
        }


        /// <summary>
        /// Looks up the SmtpClient private field that holds the host name sent in the greeting; the
        /// field name differs between runtimes, so both known names are tried in turn.
        /// </summary>
        private static FieldInfo GetLocalHostNameField()
        {
            // mono, old .NETs
            FieldInfo field = typeof(System.Net.Mail.SmtpClient).GetField("clientDomain", BindingFlags.NonPublic | BindingFlags.Instance);

            // If neither name exists (Mono's SmtpClient has neither) the result is null, and
            // Initialize then keeps the base class value.
            if (null == field)
            {
                // .NET 4.5 with new localhostname field
                field = typeof(System.Net.Mail.SmtpClient).GetField("localHostName", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            return field;
        }


        private void Initialize()
        {
            // The name is only replaced when both host and domain are known, so it becomes a fully
            // qualified name; otherwise the base class value is kept.
            IPGlobalProperties fixedHostname = IPGlobalProperties.GetIPGlobalProperties();

            if (!string.IsNullOrEmpty(fixedHostname.HostName) &&
                !string.IsNullOrEmpty(fixedHostname.DomainName))
            {
                // This writes the private field through reflection, so it must run after the base
                // constructor has set its own value.
                localHostName?.SetValue(this, fixedHostname.HostName + "." + fixedHostname.DomainName);
            }
        }
    }
}
