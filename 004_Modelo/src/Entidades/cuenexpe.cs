/*
 * Serializable ICuenta keyed by file number and year, with an optional client code. vOrigen always
 * reports OrigenCuenta.Expediente.
 */
using System;

namespace Modelo.Entidades
{
    [Serializable()]
    public class cuenexpe : ICuenta
    {
        private OrigenCuenta _vOrigen = OrigenCuenta.Expediente;

        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int? icodcli { get; set; }
        public override OrigenCuenta vOrigen
        {
            get { return _vOrigen; }
        }
    }
}
