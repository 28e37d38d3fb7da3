/*
 * Plain holder of four string values, usuario, tabla, llave and valor, with no behaviour.
 */
namespace Modelo.Entidades
{
    public class odontconfig
    {
        public string usuario { get; set; }

        public string tabla { get; set; }

        public string llave { get; set; }

        public string valor { get; set; }
    }
}
