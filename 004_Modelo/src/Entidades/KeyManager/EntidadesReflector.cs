/*
 * Maps entity types to table names and back by reflection, lists a type's primary key properties
 * in order, and keeps a static registry of creation delegates per type. Key<T> relies on
 * ObtenerCamposClave to know its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.KeyManager
{
    public static class EntidadesReflector
    {
        /// <summary>
        /// Shared by all callers for the life of the process. It holds one delegate per type, and
        /// registering a type again replaces the old one.
        /// </summary>
        private static readonly Dictionary<Type, EntidadCreacion> delegadosCreacion = new Dictionary<Type, EntidadCreacion>();

        public static string ObtenerNombreTabla(Type tipo)
        {
            var atributo = (EntidadClaseAttribute)tipo.GetCustomAttributes(typeof(EntidadClaseAttribute), true).FirstOrDefault();
            // Uses EntidadClaseAttribute, inherited ones included, and otherwise falls back to the
            // bare type name. A class without the attribute therefore maps to a table of its own
            // name.
            return atributo != null ? atributo.Tabla : tipo.Name;
        }

        public static Type ObtenerTipoTabla(string tabla)
        {
            // Scans every type of the assembly on each call. Sub-namespaces such as
            // Modelo.Entidades.PersoX also qualify, the name match ignores case, and no match
            // gives null.
            return typeof(EntidadesReflector).Assembly.GetTypes()
                .FirstOrDefault(x => x.IsClass && !x.IsAbstract && x.Namespace != null && x.Namespace.StartsWith("Modelo.Entidades")
                                     && string.Equals(ObtenerNombreTabla(x), tabla, StringComparison.OrdinalIgnoreCase));
        }

        public static object ObtenerEntidadDefecto(Type tipo)
        {
            return Activator.CreateInstance(tipo);
        }

        public static EntidadCreacion ObtenerDelegadoCreacion(Type tipo)
        {
            EntidadCreacion delegado;
            // A null type or one never registered gives null, not an exception.
            return tipo != null && delegadosCreacion.TryGetValue(tipo, out delegado) ? delegado : null;
        }

        public static void RegistrarDelegadoCreacion(Type tipo, EntidadCreacion delegado)
        {
            delegadosCreacion[tipo] = delegado;
        }

        public static string[] ObtenerCamposClave(Type tipo)
        {
            // Keeps properties whose Campo attribute has PrimaryKey set and sorts them by
            // PrimaryKeyOrder; for example, PersXadj gives Codigo, linea, fecha.
            return tipo.GetProperties()
                .Select(x => new { Propiedad = x, Campo = (Campo)x.GetCustomAttributes(typeof(Campo), true).FirstOrDefault() })
                .Where(x => x.Campo != null && x.Campo.PrimaryKey)
                .OrderBy(x => x.Campo.PrimaryKeyOrder)
                .Select(x => x.Propiedad.Name)
                .ToArray();
        }
    }
}
