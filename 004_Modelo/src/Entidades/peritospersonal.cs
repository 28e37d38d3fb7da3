/*
 * Holds one perito's record: two integer codes plus text fields for identity, address, several
 * phone lines, fax, mobile, email, web page, nationality, bank account, specialty, state and
 * notes. The text fields are plain strings with no checking, and the empty constructor leaves all
 * of them null.
 */
namespace Modelo.Entidades
{
    public class peritospersonal
    {
        public int codigo { get; set; }
        public int codper { get; set; }
        public string nombre { get; set; }
        public string domicilio { get; set; }
        public string poblacion { get; set; }

        public string provincia { get; set; }

        public string codpostal { get; set; }

        public string nif { get; set; }

        public string telefono1 { get; set; }

        public string fax { get; set; }

        public string movil { get; set; }

        public string email { get; set; }

        public string pagweb { get; set; }

        public string telefono2 { get; set; }

        public string telefono3 { get; set; }

        public string notas { get; set; }

        public string nacionalidad { get; set; }

        public string cuentabanco { get; set; }

        public string especialidad { get; set; }

        public string estado { get; set; }

        public peritospersonal()
        {
        }
    }
}
