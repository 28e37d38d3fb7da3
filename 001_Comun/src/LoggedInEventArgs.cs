/*
 * Event data that holds the ContextoUsu passed to its constructor and exposes it as a read-only
 * property.
 */
using Modelo.Contexto;
using System;

namespace Comun
{
    public class LoggedInEventArgs : EventArgs
    {
        private ContextoUsu _ContextoUsu;
        public LoggedInEventArgs(ContextoUsu Contexto)
        {
            this._ContextoUsu = Contexto;

        }
        public ContextoUsu ContextoUsu
        {
            get { return _ContextoUsu; }
        }
    }
}
