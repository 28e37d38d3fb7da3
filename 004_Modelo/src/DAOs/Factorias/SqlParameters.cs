/*
 * Dictionary from parameter name to value, adding no members of its own.
 */
using System.Collections.Generic;

namespace Modelo.DAOs.Factorias
{
    public class SqlParameters : Dictionary<string, object>
    {
    }
}
