/*
 * Data contracts for API replies: RespuestaAPI carries a result code and a message, and
 * InfoUsuarioDTO adds three more serialized members, SD, SDB and P.
 */
using System.Runtime.Serialization;

namespace Modelo.CloudClienteServidor
{
    /// <summary>
    /// KnownType lets the data contract serializer accept an InfoUsuarioDTO wherever a RespuestaAPI
    /// is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(InfoUsuarioDTO))]
    public class RespuestaAPI
    {
        [DataMember]
        public EResultado resultado { get; set; }

        [DataMember]
        public string mensaje { get; set; }

        public RespuestaAPI(EResultado resultado, string mensaje)
        {
            this.resultado = resultado;
            this.mensaje = mensaje;
        }
    }

    [DataContract]
    public class InfoUsuarioDTO : RespuestaAPI
    {
        public InfoUsuarioDTO(EResultado resultado, string mensaje) : base(resultado, mensaje) { }

        [DataMember]
        public string SD { get; set; }

        [DataMember]
        public string SDB { get; set; }

        [DataMember]
        public int P { get; set; }
    }
}
