/*
 * Property-only record holding a string valor and descind for each codcli, idconsulta and linea,
 * plus an id and an update time; it has no logic.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class cubocacheindic
    {
        public int id { get; set; }
        public int codcli { get; set; }
        public int idconsulta { get; set; }
        public int linea { get; set; }
        public string valor { get; set; }
        public string descind { get; set; }
        public DateTime fechaact { get; set; }
    }
}
