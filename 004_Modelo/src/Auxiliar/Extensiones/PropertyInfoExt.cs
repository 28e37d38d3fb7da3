/*
 * Gives a property's type with Nullable<T> unwrapped. An int? property reports int, and any other
 * property reports its declared type.
 */
using System;
using System.Reflection;

namespace Modelo.Auxiliar.Extensiones
{
    // http://stackoverflow.com/questions/4964999/c-sharp-type-of-object
    // http://stackoverflow.com/questions/5959759/c-sharp-determine-if-datatype-is-nullable-generic-type
    public static class PropertyInfoExt
    {
        public static Type GetPropertyType(this PropertyInfo self)
        {
            Type propType = self.PropertyType;

            if (propType.IsGenericType && propType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return Nullable.GetUnderlyingType(propType);
            }
            else
            {
                return propType;
            }
        }
    }
}
