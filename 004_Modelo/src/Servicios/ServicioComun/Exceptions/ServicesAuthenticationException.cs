/*
 * Defines the exception types raised for an article with stock movements, a disabled or not yet
 * activated account, a disabled user, a password conflict, running out of licenses, wrong
 * permissions and a wrong password. Each one passes a fixed or login-based message to Exception.
 * Four of them also keep the login name in a read-only property, so a handler can read it without
 * parsing the message text.
 */
using System;
using Modelo.Configuracion;

namespace Modelo.Servicios.ServicioComun.Exceptions
{
    public class ArticuloConMovsException : Exception
    {
        public ArticuloConMovsException()
            : base("No se puede eliminar el artículo porque tiene movimientos de stock")
        {

        }
    }

    public class CuentaDeshabilitadaException : Exception
    {
        public CuentaDeshabilitadaException()
            : base("La cuenta ha sido deshabilitada")
        {
        }
    }

    public class CuentaNoActivadaException : Exception
    {
        public CuentaNoActivadaException()
            : base("La cuenta no ha sido activada todavía")
        {
        }
    }

    public class UsuarioDeshabilitadoException : Exception
    {
        /// <summary>
        /// The login name is built into the message and also stored in LoginName, which only the
        /// constructor can set.
        /// </summary>
        public UsuarioDeshabilitadoException(string loginName)
            : base("User disabled exception => loginName = " + loginName)
        {
            this.LoginName = loginName;
        }
        public String LoginName { get; private set; }
    }

    public class ConflictoContrasenasException : Exception
    {
        public ConflictoContrasenasException(string loginName)
            : base("Conflicto contraseñas exception => loginName = " + loginName)
        {
            this.LoginName = loginName;
        }
        public String LoginName { get; private set; }
    }

    public class NoMoreLicensesException : Exception
    {
        public NoMoreLicensesException()
            : base("No hay más licencias disponibles")
        {
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one calls Licencia.Clear() as soon as the
        /// object is created with new, before it is ever thrown.
        /// </summary>
        public NoMoreLicensesException(string mensaje)
            : base(mensaje)
        {
            Licencia.Clear();
        }
    }

    public class PermisosIncorrectosException : Exception
    {
        public PermisosIncorrectosException(string loginName)
            : base("Permisos incorrectos exception => loginName = " + loginName)
        {
            this.LoginName = loginName;
        }

        public String LoginName { get; private set; }
    }

    public class IncorrectPasswordException : Exception
    {
        public IncorrectPasswordException(string loginName)
            : base("Incorrect password exception => loginName = " + loginName)
        {
            this.LoginName = loginName;
        }

        public String LoginName { get; private set; }
    }
}
