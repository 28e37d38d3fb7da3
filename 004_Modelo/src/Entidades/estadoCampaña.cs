/*
 * Short-backed states, 0 to 3. Only creada has no Description, and error displays as "Con
 * Errores".
 */
using System.ComponentModel;

namespace Modelo.Entidades
{
    public enum estadoCampaña : short
    {
        creada = 0,
        [Description("Completada")] completada = 1,
        [Description("Cancelada")] cancelada = 2,
        [Description("Con Errores")] error = 3
    }
}
