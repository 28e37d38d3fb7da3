using System;

namespace Comun
{
    /// <summary>
    /// La actuación no se puede guardar tal como está; el mensaje se muestra al usuario como aviso
    /// </summary>
    public class ActuacionInvalidaException : Exception
    {
        public ActuacionInvalidaException(string mensaje) : base(mensaje)
        {
        }
    }
}
