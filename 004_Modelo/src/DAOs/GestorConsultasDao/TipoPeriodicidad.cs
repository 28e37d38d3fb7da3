using Modelo.Entidades.Generic;

namespace Modelo.DAOs.GestorConsultasDao
{
    /// <summary>
    /// Valores de la periodicidad de los envíos del cuadro de mandos (los de gestorcuadroinformesfechas.TipoPeriodicidad).
    /// </summary>
    public enum TipoPeriodicidad : short
    {
        semanal = (short)gestorcuadroinformesfechas.TipoPeriodicidad.Semanal,
        mensual = (short)gestorcuadroinformesfechas.TipoPeriodicidad.Mensual
    }
}
