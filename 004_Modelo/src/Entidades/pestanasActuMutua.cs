/*
 * Links an idpestana to an icodmutua code and an optional padre; all three are nullable.
 */
namespace Modelo.Entidades
{
    public class pestanasActuMutua
    {
        public int id { get; set; }

        public int? idpestana { get; set; }

        public int? icodmutua { get; set; }

        public int? padre { get; set; }

        public pestanasActuMutua()
        {
        }
    }
}
