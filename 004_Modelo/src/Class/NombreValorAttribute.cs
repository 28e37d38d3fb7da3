/*
 * Marks a field with a display name that code reads back through Nombre; it can only be applied to
 * fields.
 */
using System;

namespace Modelo.Class
{
    [AttributeUsage(AttributeTargets.Field)]
    public class NombreValorAttribute : Attribute
    {
        public string Nombre { get; private set; }

        public NombreValorAttribute(string nombre)
        {
            this.Nombre = nombre;
        }
    }
}
