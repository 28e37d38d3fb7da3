/*
 * Holds a contact's email address with a short principal flag, which the parameterless constructor
 * sets to zero.
 */
namespace Comun.Contactos
{
    public class CorreoContactos
    {
        public string email { get; set; }
        public short principal { get; set; }

        public CorreoContactos()
        {
            principal = 0;
        }

        public CorreoContactos(string email, short principal)
        {
            this.email = email;
            this.principal = principal;
        }
    }
}
