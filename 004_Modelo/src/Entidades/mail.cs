using System;
namespace Modelo.Entidades
{
    public class mail
    {
        [Flags]
        public enum TiposMail { Recibido = 1, Enviado = 2, Propio = 15, Respondido = 16 }
        public enum TIPO : short { RECIBIDO = 1, ENVIADO = 2 }
        public enum LEIDO : short { NO_LEIDO = 0, LEIDO = 1 }
        public enum FORMATO : short { TEXTO = 0, HTML = 1 }
        public enum ORIGEN : short { SALIDA_PRINCIPAL = 0 }

        public int id { get; set; }
        public string remitente { get; set; }
        public string cc { get; set; }
        public string cco { get; set; }
        public string destinatario { get; set; }
        public Nullable<short> interno { get; set; }
        public string asunto { get; set; }
        public string texto { get; set; }
        public Nullable<System.DateTime> fecha { get; set; }
        public Nullable<int> tipo { get; set; }
        public Nullable<short> leido { get; set; }
        public Nullable<short> html { get; set; }
        public Nullable<short> bconfirm { get; set; }
        public Nullable<int> usuario { get; set; }
        public Nullable<int> origen { get; set; }
        public Nullable<int> dcto { get; set; }
        public Nullable<int> ano { get; set; }
        public Nullable<System.DateTime> fechaseg { get; set; }
        public Nullable<int> lineaseg { get; set; }
        public Nullable<int> operador { get; set; }
        public Nullable<int> Node { get; set; }
        public Nullable<System.DateTime> fechadescarga { get; set; }
        public string prioridad { get; set; }
        public string confirmar { get; set; }
        public string mensajeid { get; set; }
        public string SubChild { get; set; }
        public string msgUidl { get; set; }
        public Nullable<System.DateTime> caducidad { get; set; }
        public Nullable<int> iCodOpe { get; set; }
        public Nullable<int> iLinea { get; set; }
        public short marca { get; set; }
        public Nullable<int> idCampana { get; set; }
        public Nullable<System.DateTime> posponerEnvio { get; set; }

        /// <summary>
        /// Número de documentos adjuntos
        /// </summary>
        public int adjuntos { get; set; }

        /// <summary>
        /// Tamaño en bytes de los documentos adjuntos.
        /// </summary>
        public long tamañoAdjuntos { get; set; }

        public bool spam { get; set; }

        /// <summary>
        /// Indica el asunto
        /// </summary>
        public string sujetofirma { get; set; }

        /// <summary>
        /// Codigo operador que he manada el mensaje
        /// </summary>
        public Nullable<int> icodopor { get; set; }

        /// <summary>
        /// El presente mensaje es un recordatorio en repetición
        /// </summary>
        public Nullable<bool> recordatorio { get; set; }

        /// <summary>
        /// Si el mensaje tiene una reunión asociada, guarda aqui la ruta exacta del EML asociado en intranet. (EML del correo de invitación)
        /// </summary>
        public string rutamail
        {
            get;
            set;
        }

        /// <summary>
        /// Código de conversación que lo agrupa
        /// </summary>
        public Nullable<int> IdConversacion { get; set; }
        /// <summary>
        /// ID del mensaje padre si es una respuesta
        /// </summary>
        public string IdinReplyTo { get; set; }
        /// <summary>
        /// Si es una respuesta si no es nulo
        /// </summary>
        public Nullable<int> Respondido { get; set; }
        /// <summary>
        /// Agrupa los campos relacionados con el tipo de mensaje(Responder, inbox, outbox, oculto, etc)
        /// </summary>
        public int ConversorTipoMensaje
        {
            get
            {
                // Bitwise OR of two codes, with null read as 0; this only keeps both apart when
                // Respondido and tipo use different bits. With Respondido 4 and tipo 1 the result
                // is 5; with 1 and 1 it is 1.
                return (this.Respondido ?? 0) | (this.tipo ?? 0);
            }
        }

        public mail MensajePadre
        {
            get {
                // Returns null whenever IdinReplyTo is null or empty, even when a parent was
                // assigned, so the reply id must be set before the parent is read.
                return string.IsNullOrEmpty(IdinReplyTo) ? null : _mensajePadre;
            }
            set { _mensajePadre = value; }
        }

        /// <summary>
        /// Se asigna el correo padre si se conoce
        /// </summary>
        private mail _mensajePadre = null;

        /// <summary>
        /// True only when origen is 100; a null origen counts as 0 and gives false.
        /// </summary>
        public bool EsMensajeIntero { get { return (origen??0)==100; } }
    }
}
