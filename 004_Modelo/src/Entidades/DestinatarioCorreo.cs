/*
 * Lists nineteen DestinatarioCorreo values, numbered 0 to 18 in declaration order. Each carries a
 * Description holding its display text, which adds spaces and accents where the member name has
 * none.
 */
using System.ComponentModel;

namespace Modelo.Entidades
{
    public enum DestinatarioCorreo {
        [Description("Alumno")]
        Alumno,
        [Description("Cliente del Alumno")]
        ClienteDeAlumno,
        [Description("Cliente")]
        Cliente,
        [Description("Paciente")]
        Paciente,
        [Description("Cliente del Paciente")]
        ClienteDePaciente,
        [Description("Potencial")]
        Potencial,
        [Description("Tercero")]
        Tercero,
        /// <summary>
        /// Companhia is 7, but its Description spells the text "Compañía", so code that matches on
        /// the display text must use that spelling rather than the member name.
        /// </summary>
        [Description("Compañía")]
        Companhia,
        [Description("Mutua")]
        Mutua,
        [Description("Proveedor")]
        Proveedor,
        [Description("Voluntario")]
        Voluntario,
        [Description("Financiador")]
        Financiador,
        [Description("Tercera edad")]
        TerceraEdad,
        [Description("Cliente contrario")]
        ClienteContrario,
        [Description("Abogado contrario")]
        AbogadoContrario,
        [Description("Procurador propio")]
        ProcuradorPropio,
        [Description("Procurador contrario")]
        ProcuradorContrario,
        [Description("Colaborador")]
        Colaborador,
        [Description("Organismo")]
        Organismo
    }
}
