/*
 * Pairs an address string with a name string as a copyable value type.
 */
namespace Modelo
{
    namespace Correo
    {
        public struct email
        {
            public string direccion { get; set; }
            public string nombre { get; set; }
            /// <summary>
            /// this() zeroes both backing fields first, so the auto-properties can be assigned
            /// here.
            /// </summary>
            public email(string direccion, string nombre) : this()
            {
                this.direccion = direccion;
                this.nombre = nombre;
            }
        }
   }
}
