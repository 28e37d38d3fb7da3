/*
 * Nine values with explicit numbers 0 to 8, each with a Description giving its display text. These
 * numbers coincide with the same-named Tplantilla members, from ClientePropio/CLIENTE_PROPIO at 0
 * to Alumno/ALUMNO at 8, so an integer cast from one enum to the other lands on the matching name.
 */
using System.ComponentModel;

namespace Modelo.Entidades
{

    public enum TipoUsuarioCloud
    {
        [Description("Cliente propio")]
        ClientePropio = 0,
        [Description("Cliente contrario")]
        ClienteContrario = 1,
        [Description("Abogado contrario")]
        AbogadoContrario = 2,
        [Description("Procurador propio")]
        ProcuradorPropio = 3,
        [Description("Procurador contrario")]
        ProcuradorContrario = 4,
        [Description("Colaborador")]
        Colaborador = 5,
        [Description("Organismo")]
        Organismo = 6,
        [Description("Paciente")]
        Paciente = 7,
        [Description("Alumno")]
        Alumno = 8
    }
}
