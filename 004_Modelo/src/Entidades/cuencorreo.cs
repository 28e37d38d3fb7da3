/*
 * Mail account settings for one operator line: incoming and SMTP servers, ports, credentials, SSL
 * switches, copy retention, Outlook filters, IMAP folder options and signature lines. Four folder
 * properties fall back to default text when their backing field is null or empty, so a caller
 * always reads a non-empty name. Two computed flags classify the account: esIMAP comes from
 * ServerType, and CopiarEnviadosPopAImap marks non-IMAP accounts that have a separate server for
 * sent copies.
 */
using System;

namespace Modelo.Entidades
{
    public class cuencorreo
    {
        /// <summary>
        /// This placeholder is returned by the sent, deleted and drafts folder getters when no
        /// folder name is stored.
        /// </summary>
        public const string VALOR_DEFECTO_CARPETAS = "<Detectar automáticamente>";
        public const string VALOR_DEFECTO_ENVIADOS = "Elementos Enviados";
        public const string VALOR_DEFECTO_ELIMINADOS = "Elementos Eliminados";
        public const string VALOR_DEFECTO_BORRADORES = "Borradores";

        /// <summary>
        /// These are the backing fields of the folder properties. An empty string stored here is
        /// read back as the default, never as empty.
        /// </summary>
        private string CarpetaEnviadosIMAP;
        private string CarpetaEliminadosIMAP;
        private string _carpetaBorradoresIMAP;
        private string CarpetaAsociadosIMAP;

        public int iCodOpe { get; set; }
        public int iLinea { get; set; }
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
        public string ClaveSmtp { get; set; }
        public short? Sincronizar { get; set; }
        public short? Preterminada { get; set; }
        public short? MailCopia { get; set; }
        public int? MailCopiaDias { get; set; }
        public short? MailCopiaBorrar { get; set; }
        public short? MailCopiaQuitar { get; set; }
        public string ServerType { get; set; }
        public short? SmtpSSL { get; set; }
        public short? IMAPSSL { get; set; }
        public short? usaroutlook { get; set; }
        public bool APOP { get; set; }
        public string carpetaOutlook { get; set; }
        public bool subcarpetasOutlook { get; set; }
        public bool filtrarOutlookFecha { get; set; }
        public DateTime? fechaFiltroOutlook { get; set; }
        public bool filtrarImapMeses { get; set; }
        public int? imapLimiteMeses { get; set; }
        public bool smtpLegacy { get; set; }
        public bool ignorarAntiguos { get; set; }
        public bool guardarEnviadosIMAP { get; set; }
        public string carpetaEnviadosIMAP
        {
            // Null and "" both fall back to VALOR_DEFECTO_CARPETAS, so assigning "" cannot be
            // distinguished from never assigning a value.
            get { return String.IsNullOrEmpty(this.CarpetaEnviadosIMAP) ? cuencorreo.VALOR_DEFECTO_CARPETAS : this.CarpetaEnviadosIMAP; }
            set { this.CarpetaEnviadosIMAP = value; }
        }
        public bool moverEliminadosIMAP { get; set; }
        public bool SubscribeOnlyImap { get; set; }
        public string carpetaEliminadosIMAP
        {
            get { return String.IsNullOrEmpty(this.CarpetaEliminadosIMAP) ? cuencorreo.VALOR_DEFECTO_CARPETAS : this.CarpetaEliminadosIMAP; }
            set { this.CarpetaEliminadosIMAP = value; }
        }
        public bool guardarBorradoresIMAP { get; set; }
        public string CarpetaBorradoresIMAP
        {
            get { return String.IsNullOrEmpty(this._carpetaBorradoresIMAP) ? cuencorreo.VALOR_DEFECTO_CARPETAS : this._carpetaBorradoresIMAP; }
            set { _carpetaBorradoresIMAP = value; }
        }
        public bool moverAsociadosIMAP { get; set; }
        public string carpetaAsociadosIMAP
        {
            // Unlike the other three folder getters, this one falls back to a fixed folder name
            // literal rather than the auto-detect placeholder.
            get { return String.IsNullOrEmpty(this.CarpetaAsociadosIMAP) ? "Asociados MN" : this.CarpetaAsociadosIMAP; }
            set { CarpetaAsociadosIMAP = value; }
        }
        public int? iLineaFirmaNuevo { get; set; }
        public int? iLineaFirmaReRv { get; set; }
        public string NombreCuentaMail
        {
            // A NombreMail of N and a CuentaMail of C give "N <C>". Null parts concatenate as
            // empty text, so two null parts give " <>".
            get { return this.NombreMail + " <" + this.CuentaMail + ">"; }
        }
        public string ServerSentToImap { get; set; }
        public short? ServerSentToImapSSL { get; set; }
        public int? ServerSentToImapPort { get; set; }
        public char? ImapSeparator { get; set; }
        public DateTime? fechaAsocImap { get; set; }

        public bool esIMAP
        {
            // Only the exact value "I" counts; lowercase or any other code is treated as non-IMAP.
            get { return ServerType == "I"; }
        }
        public bool CopiarEnviadosPopAImap
        {
            // This is true only for a non-IMAP account with a non-blank ServerSentToImap and a
            // port above zero. A null port compares false and turns the copy off. For example,
            // ServerType "P" with the server set and port 143 gives true, while the same settings
            // with "I" give false.
            get { return (!String.IsNullOrWhiteSpace(ServerSentToImap) && ServerSentToImapPort > 0 && this.esIMAP == false); }
        }
    }
}
