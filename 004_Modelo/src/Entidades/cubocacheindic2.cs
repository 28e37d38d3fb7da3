/*
 * Property-only record holding an id, codcli, idconsulta, a string valor and an update time, with
 * no linea member.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class cubocacheindic2
    {
        public int id { get; set; }
        public int codcli { get; set; }
        public int idconsulta { get; set; }
        public string valor { get; set; }
        public DateTime fechaact { get; set; }
    }
}
