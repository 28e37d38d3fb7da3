/*
 * Reflection helpers that read or write public properties and fields by name, test whether a value
 * is among a set, turn a value into a literal for DataTable filter expressions and fetch a custom
 * attribute.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace Modelo.Auxiliar.Extensiones
{
    public static class ObjectExt
    {
        public static bool AnyOf<T>(
            this T self,
            params T[] valores)
        {
            // Uses default equality. Example: 3.AnyOf(1, 2, 3) is true.
            return Array.IndexOf(valores, self) >= 0;
        }

        public static bool HasProp(
            this object self,
            string name)
        {
            return self.GetType().GetProperty(name) != null;
        }

        public static object GetProp(
            this object self,
            string name)
        {
            // GetProperty returns null for an unknown name, so this throws NullReferenceException.
            // Callers can check HasProp first.
            return self.GetType().GetProperty(name).GetValue(self, null);
        }

        public static T GetProp<T>(
            this object self,
            string name)
        {
            return (T)self.GetType().GetProperty(name).GetValue(self, null);
        }

        public static T GetField<T>(
            this object self,
            string name)
        {
            return (T)self.GetType().GetField(name).GetValue(self);
        }

        public static System.Type GetPropType(
            this object self,
            string name)
        {
            return self.GetType().GetProperty(name).PropertyType;
        }

        public static void SetProp(
            this object self,
            string name,
            object value)
        {
            self.GetType().GetProperty(name).SetValue(self, value, null);
        }

        public static string ToFilterString(
            this object self)
        {
            // Float, double and decimal use the invariant culture, so the decimal mark is always
            // '.'. Integer types use plain ToString.
            if (TypeExt.IsNumeric(self.GetType()))
            {
                if (TypeExt.IsFloatingPoint(self.GetType()))
                {
                    if (self is Single) return ((float)self).ToString(CultureInfo.InvariantCulture);
                    if (self is Double) return ((double)self).ToString(CultureInfo.InvariantCulture);
                    if (self is Decimal) return ((decimal)self).ToString(CultureInfo.InvariantCulture);
                    throw new InvalidOperationException($"El tipo no es un valor de punto flotante conocido: {self.GetType().Name}");
                }
                else
                {
                    return self.ToString();
                }
            }
            else if (self is DateTime)
            {
                // Dates are wrapped in # in invariant-culture format, as filter expressions
                // require.
                return $"#{((DateTime)self).ToString(CultureInfo.InvariantCulture)}#";
            }
            else if (self is String)
            {
                // Single quotes are doubled inside the quoted literal. Example: l'alta becomes
                // 'l''alta'.
                return $"'{self.ToString().Replace("'", "''")}'";
            }
            else
            {
                throw new InvalidOperationException($"El tipo no se puede transformar en un filtro: {self.GetType().Name}");
            }
        }

        // http://stackoverflow.com/questions/10287043/get-custom-attribute-for-a-c-sharp-enum
        public static T GetAttribute<T>(this object self) where T : class
        {
            // Attributes are read from the object's runtime type, including inherited ones. The
            // first one is returned, or null when there are none.
            var attributes = self
                .GetType()
                .GetCustomAttributes(typeof(T), true);
            if (attributes == null || attributes.Length < 1)
                return null;
            return (T)attributes[0];
        }
    }
}
