/*
 * Implements ISegexpClientes with a single nullable icodpac code.
 */
using System;

namespace Modelo.Entidades
{
    public class segexpPacientes : ISegexpClientes
    {
        public Nullable<int> icodpac { get; set; }
    }
}
