/*
 * Small conversion helpers: a nullable short flag to bool, euros to pesetas, correcting the state
 * id of actuations and events, and mapping CLR types to ADO.NET DbType through a static lookup
 * table.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;

namespace Modelo.Conversores
{
    public class Generales
    {
        /// <summary>
        /// si el valor del parámetro es nulo, devolverá el valor por defecto.
        /// </summary>
        public static bool getBoolFromShort(short? valor, bool defecto)
        {
            // Only the exact value 1 counts as true, so 2 or −1 give false.
            if (!valor.HasValue) return defecto;
            else return valor == 1;
        }
        /// <summary>
        ///convierte euros a pesetas.
        /// </summary>
        public static decimal pasarEurosAPesetas(decimal euros)
        {
            // Applies the fixed rate of 166.386 and rounds to whole pesetas. For example, 10 €
            // gives 1663.86, which rounds to 1664.
            return Math.Round(euros * 166.386M, 0);
        }
        public static void corregirEstadoActuacion(IActuacion actuacion)
        {
            actuacion.idEstadoActuacion = obtenerEstadoCorrectoActuacion(actuacion);
        }
        public static int obtenerEstadoCorrectoActuacion(IActuacion actuacion)
        {
            // Rules are checked in order: cancelled gives 3, acturealizada equal to 1 gives 5, an
            // unset state (0) gives 1, and any other state is kept.
            if (actuacion.cancelada) return 3;
            else if (actuacion.acturealizada == 1) return 5;
            else if (actuacion.idEstadoActuacion == 0) return 1;
            else return actuacion.idEstadoActuacion;
        }
        public static void corregirEstadoActuacion(events evento)
        {
            // Follows the same order as for actuaciones but has no cancelled check: realizado
            // gives 5, and 0 becomes 1.
            int idEstadoActuacion = evento.idEstadoActuacion;
            if (evento.eventrealizado == 1) idEstadoActuacion = 5;
            else if (idEstadoActuacion == 0) idEstadoActuacion = 1;
            evento.idEstadoActuacion = idEstadoActuacion;
        }
        public static DbType toDbType(Type t)
        {
            // Any type missing from typeMap, such as object, is mapped to DbType.String.
            return (DbType)(typeMap.ContainsKey(t) ? (int)typeMap[t] : (int)DbType.String);
        }
        /// <summary>
        /// Lookup uses the exact Type, so each nullable form needs its own entry next to its
        /// non-nullable one.
        /// </summary>
        private static Dictionary<Type, DbType> typeMap = new Dictionary<Type, DbType>
        {
            {typeof(byte), DbType.Byte},
            {typeof(short), DbType.Int16},
            {typeof(ushort), DbType.UInt16},
            {typeof(int), DbType.Int32},
            {typeof(uint), DbType.UInt32},
            {typeof(long), DbType.Int64},
            {typeof(ulong), DbType.UInt64},
            {typeof(float), DbType.Single},
            {typeof(decimal), DbType.Decimal},
            {typeof(double), DbType.Double},
            {typeof(bool), DbType.Boolean},
            {typeof(string), DbType.String},
            {typeof(char), DbType.StringFixedLength},
            {typeof(DateTime), DbType.DateTime},
            {typeof(DateTimeOffset), DbType.DateTimeOffset},
            {typeof(byte[]), DbType.Binary},
            {typeof(byte?), DbType.Byte},
            {typeof(sbyte?), DbType.SByte},
            {typeof(short?), DbType.Int16},
            {typeof(ushort?), DbType.UInt16},
            {typeof(int?), DbType.Int32},
            {typeof(uint?), DbType.UInt32},
            {typeof(long?), DbType.Int64},
            {typeof(ulong?), DbType.UInt64},
            {typeof(float?), DbType.Single},
            {typeof(double?), DbType.Double},
            {typeof(decimal?), DbType.Decimal},
            {typeof(bool?), DbType.Boolean},
            {typeof(char?), DbType.StringFixedLength},
            {typeof(Guid?), DbType.Guid},
            {typeof(DateTime?), DbType.DateTime},
            {typeof(DateTimeOffset?), DbType.DateTimeOffset}
        };
    }
}
