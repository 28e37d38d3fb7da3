/*
 * Classifies a Type by its TypeCode range and produces runtime default values.
 */
using System;

namespace Modelo.Auxiliar.Extensiones
{
    // http://stackoverflow.com/questions/8962523/how-do-you-check-if-a-type-is-a-floating-point-type
    public static class TypeExt
    {
        public static bool IsNumeric(this Type self)
        {
            TypeCode typeCode = Type.GetTypeCode(self);
            // Covers SByte through Decimal, so Boolean and Char are excluded. Nullable types
            // report TypeCode.Object and are not numeric.
            return typeCode >= TypeCode.SByte && typeCode <= TypeCode.Decimal;
        }

        public static bool IsFloatingPoint(this Type self)
        {
            TypeCode typeCode = Type.GetTypeCode(self);
            // True only for Single, Double and Decimal.
            return typeCode >= TypeCode.Single && typeCode <= TypeCode.Decimal;
        }

        // http://stackoverflow.com/questions/2490244/default-value-of-a-type-at-runtime
        public static object GetDefault(this Type self)
        {
            // Value types get a boxed zeroed instance, for example 0 for int. Reference types get
            // null.
            return self.IsValueType ? Activator.CreateInstance(self) : null;
        }
    }
}
