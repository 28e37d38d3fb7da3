/*
 * Data contract carrying a user name and a password as the two serialized members of a request.
 */
using System.Runtime.Serialization;

namespace Modelo.CloudClienteServidor
{
    [DataContract]
    public class SolicitudIP
    {
        [DataMember]
        public string Usuario { get; set; }

        [DataMember]
        public string Contraseña { get; set; }

        public SolicitudIP(string Usuario, string Contraseña)
        {
            this.Usuario = Usuario;
            this.Contraseña = Contraseña;
        }
    }
}
