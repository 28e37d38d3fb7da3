/*
 * Wraps a LexnetError in an exception: every constructor ends in the (error, inner) one, which
 * passes the error's text to the base and stores the error. Message adds the inner exception's
 * message after a blank line, and ToString either defers to a nested exception of this type or
 * prints the error, stack trace, request and response.
 */
#region usings 
using System;
using System.Net.Http;
using System.Linq.Expressions;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Schema;
using System.Web.Services.Protocols;
using Modelo.Lexnet.AccesoServicios;
#endregion

namespace Modelo.Lexnet.AccesoServicios {
    public class AccesoServiciosException : Exception {
        public LexnetError error { get; set; }

        public AccesoServiciosException(string mensaje) : this(new LexnetError(mensaje)) { }
        public AccesoServiciosException(string mensaje, Exception inner) : this(new LexnetError(mensaje), inner) { }
        public AccesoServiciosException(LexnetError error) : this(error, null) { }
        public AccesoServiciosException(string mensaje, string solicitud, string respuesta) : this(new LexnetError(mensaje, solicitud, respuesta)) { }
        /// <summary>
        /// The error must not be null, since error.ToString() runs before the body.
        /// </summary>
        public AccesoServiciosException(LexnetError error, Exception inner) : base(error.ToString(), inner) {
			this.error = error;
        }

        public override string Message {
			get {
				if (InnerException == null) return error.ToString();
				else return string.Format("{0}:{1}{2}", error.ToString(), Environment.NewLine + Environment.NewLine, InnerException.Message);
			}
		}
        public override string ToString() {
			// When the inner exception is of this type, its message and its ToString are returned,
			// so this level's stack trace, request and response are left out.
			if (InnerException != null && (InnerException) is AccesoServiciosException) {
				AccesoServiciosException ex = (AccesoServiciosException)InnerException;
				return ex.Message + Environment.NewLine + ex.ToString();
			}
            return error.ToString() + Environment.NewLine + StackTrace + Environment.NewLine + Environment.NewLine + error.solicitud + Environment.NewLine + Environment.NewLine + error.respuesta;
		}
    }
}
