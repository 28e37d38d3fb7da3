/*
 * Only defines TipoPeriodicidad, numbered from 1: Semanal is 1 and Mensual is 2, so the default
 * value 0 matches neither.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class gestorcuadroinformesfechas : IGenericEntity
    {
        public enum TipoPeriodicidad
        {
            Semanal = 1,
            Mensual = 2
        }
    }
}
