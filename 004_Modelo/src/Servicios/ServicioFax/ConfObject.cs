/*
 * Names a string-keyed dictionary of arbitrary values and adds no members of its own.
 */
using System.Collections.Generic;

namespace Modelo.Servicios.ServicioFax
{
    public class ConfObject : Dictionary<string, object>
    {
    }
}
