/*
 * Two values, AlCrearAlumno 0 and AlAsociarClienteAlumno 1, each with Spanish display text in its
 * Description.
 */
using System.ComponentModel;

namespace Modelo.Entidades
{
    public enum MomentoCreacion
    {
        [Description("Al crear el alumno")]
        AlCrearAlumno,
        [Description("Al asociar un cliente al alumno")]
        AlAsociarClienteAlumno
    }
}
