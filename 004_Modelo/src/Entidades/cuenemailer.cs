/*
 * Plain settings record for one mailing account line of an operator. It holds incoming and SMTP
 * server, port, credential and SSL fields, copy options, a legacy SMTP switch and a delay between
 * sends, with no logic of its own.
 */
namespace Modelo.Entidades
{
    public class cuenemailer
    {
        public int icodope { get; set; }
        public int ilinea { get; set; }
        public string NombreMail { get; set; }
        public string CuentaMail { get; set; }
        public string UsuarioMail { get; set; }
        public string ClaveMail { get; set; }
        public string Pop3Mail { get; set; }
        public int? PuertoPopMail { get; set; }
        public int? PuertoSmtpMail { get; set; }
        public string SmtpMail { get; set; }
        public short? SmtpConClave { get; set; }
        public string UsuarioSmtp { get; set; }
        public short? Sincronizar { get; set; }
        public short? Predeterminada { get; set; }
        public short? MailCopia { get; set; }
        public short? MailCopiaDias { get; set; }
        public short? MailCopiaBorrar { get; set; }
        public short? MailCopiaQuitar { get; set; }
        public short? SmtpSSL { get; set; }
        public short? IMAPSSL { get; set; }
        public string claveSMTP { get; set; }
        /// <summary>
        /// This is a non-nullable int, so an unset value reads as 0.
        /// </summary>
        public int TpoEntreEnvio { get; set; }
        public bool smtpLegacy { get; set; }
    }
}
