/*
 * Exception for a deletion that is not allowed, shown to the user. MessageUsuario and ToString
 * both return only Message, so ToString leaves out the type name, the stack trace and any inner
 * exception.
 */
using System;
using System.Runtime.Serialization;

namespace Modelo.Auxiliar.Excepciones
{
    [Serializable]
    public class BorradoNoPermitidoException : Exception, IMostrableAlUsuario
    {
        public BorradoNoPermitidoException() { }
        public BorradoNoPermitidoException(string message) : base(message) { }
        public BorradoNoPermitidoException(string message, Exception inner) : base(message, inner) { }

        protected BorradoNoPermitidoException(
            SerializationInfo info,
            StreamingContext context)
        {
        }

        #region IMostrableAlUsuario
        public string MessageUsuario
        {
            get { return Message; }
        }
        #endregion

        public override string ToString()
        {
            return Message; 
        }
    }
}
