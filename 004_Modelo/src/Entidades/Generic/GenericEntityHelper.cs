/*
 * Maps between entity objects and data through reflection. FromDataRow copies DataRow columns into
 * same-named properties, converting each value with ConvertirValor. CrearParametros turns an
 * entity's simple-typed properties into a list of Parametro, each named after its property. Both
 * walk typeof(T).GetProperties() with the same filter: the property must be readable and writable,
 * not indexed, and not marked Campo Ignore. Typed views flagged Ignore are therefore never read
 * from or written to the data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Modelo.DAOs;
using Modelo.DAOs.Attributes;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades.Generic
{
    public static class GenericEntityHelper
    {
        /// <summary>
        /// This extension overload needs a parameterless constructor and always starts from a new
        /// default instance.
        /// </summary>
        public static T FromDataRow<T>(this DataRow fila) where T : new()
        {
            return FromDataRow(fila, new T());
        }

        /// <summary>
        /// Rellena entidad con las columnas de fila que tienen propiedad del mismo nombre.
        /// </summary>
        public static T FromDataRow<T>(DataRow fila, T entidad)
        {
            // typeof(T) is the static type argument, so an entity passed through a base-typed
            // variable has only that base type's properties mapped.
            foreach (PropertyInfo propiedad in typeof(T).GetProperties())
            {
                if (!propiedad.CanWrite || !propiedad.CanRead || propiedad.GetIndexParameters().Length > 0)
                    continue;
                var atts = propiedad.GetCustomAttributes(typeof(Campo), true);
                if (atts.Length > 0 && ((Campo)atts[0]).Ignore)
                    continue;
                // A property with no matching column keeps the value it already had, which lets
                // the two-argument overload top up an existing entity.
                if (!fila.Table.Columns.Contains(propiedad.Name))
                    continue;
                propiedad.SetValue(entidad, ConvertirValor(fila[propiedad.Name], propiedad.PropertyType), null);
            }
            return entidad;
        }

        public static List<Parametro> CrearParametros<T>(T entidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            foreach (PropertyInfo propiedad in typeof(T).GetProperties())
            {
                if (!propiedad.CanWrite || !propiedad.CanRead || propiedad.GetIndexParameters().Length > 0)
                    continue;
                var atts = propiedad.GetCustomAttributes(typeof(Campo), true);
                if (atts.Length > 0 && ((Campo)atts[0]).Ignore)
                    continue;
                Type tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                // Only scalar-like types become parameters: primitives, enums, string, decimal,
                // DateTime, Guid, byte[] and nullable forms of these. Any other property type is
                // skipped without error.
                if (!(tipo.IsPrimitive || tipo.IsEnum || tipo == typeof(string) || tipo == typeof(decimal) || tipo == typeof(DateTime) || tipo == typeof(Guid) || tipo == typeof(byte[])))
                    continue;
                // The value is passed as it is: an enum stays boxed as the enum and a null
                // nullable stays null.
                parametros.Add(new Parametro(propiedad.Name, propiedad.GetValue(entidad, null)));
            }
            return parametros;
        }

        /// <summary>
        /// Null or DBNull becomes the default for a non-nullable value type, such as 0, false or
        /// DateTime.MinValue, and null otherwise. Values already of the target type pass through,
        /// and enums are built from the raw value with Enum.ToObject. Everything else goes through
        /// Convert.ChangeType against the underlying type, so a long 5 read for an int? property
        /// becomes int 5. An incompatible value throws from ChangeType.
        /// </summary>
        private static object ConvertirValor(object valor, Type tipo)
        {
            Type tipoBase = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (valor == null || valor is DBNull)
                return tipo.IsValueType && Nullable.GetUnderlyingType(tipo) == null ? Activator.CreateInstance(tipo) : null;
            if (tipoBase.IsInstanceOfType(valor))
                return valor;
            if (tipoBase.IsEnum)
                return Enum.ToObject(tipoBase, valor);
            return Convert.ChangeType(valor, tipoBase);
        }
    }
}
