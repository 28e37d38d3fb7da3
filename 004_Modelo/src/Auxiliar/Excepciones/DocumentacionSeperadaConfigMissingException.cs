/*
 * Parameterless exception that carries only the default Exception message.
 */
using System;

namespace Modelo.Auxiliar.Excepciones
{
    public class DocumentacionSeperadaConfigMissingException: Exception
    {
        public DocumentacionSeperadaConfigMissingException()
            : base()
        { }
    }
}
