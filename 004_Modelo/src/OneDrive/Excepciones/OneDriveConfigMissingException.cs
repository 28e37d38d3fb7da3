/*
 * Parameterless exception type carrying no message, inner exception or data.
 */
using System;

namespace Modelo.OneDrive.Excepciones
{
    public class OneDriveConfigMissingException : Exception
    {
        public OneDriveConfigMissingException()
            : base()
        { }
    }
}
