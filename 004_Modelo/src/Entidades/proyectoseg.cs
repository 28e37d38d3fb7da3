/*
 * Plain record of one entry tied to idproyecto, icodcli and lineaact, with dates, optional user
 * ids and two bool flags. It is declared in namespace Modelo, not Modelo.Entidades, so callers
 * need that namespace in scope.
 */
using System;

namespace Modelo
{
    public class proyectoseg
    {
        public int id { get; set; }
        public int idproyecto { get; set; }
        public DateTime fecha { get; set; }
        public string estado { get; set; }
        public int icodcli { get; set; }
        public int lineaact { get; set; }
        public DateTime fechaact { get; set; }
        public DateTime? horainiact { get; set; }
        public DateTime? horafinact { get; set; }
        public DateTime? fechaCreacion { get; set; }
        public int? subusu { get; set; }
        public int? modusu { get; set; }
        public int? respusu { get; set; }
        public bool automatica { get; set; }
        public string descripcion { get; set; }
        public bool realizada { get; set; }
    }
}
