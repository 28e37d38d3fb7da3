using System;

namespace Modelo.Entidades.Generic
{
    public class recetasMedicas : IGenericEntity
    {
        public int? icodusu { get; set; }
        public int id_recetaXML { get; set; }
        public Modelo.Entidades.Generic.recetasXML XML { get; set; }
    }
}
