using System;

namespace Modelo.OneDrive.Excepciones
{
    /// <summary>
    /// No hay un token válido de la cuenta de Microsoft: hay que volver a iniciar sesión.
    /// </summary>
    public class InvalidTokenException : Exception
    {
        public InvalidTokenException()
            : base("No se ha iniciado sesión en la cuenta de Microsoft")
        { }
    }
}
