using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Hueco de la agenda de un usuario: a la hora indicada admite totalcitas citas.
    /// </summary>
    public class disponibilidadUsuarios
    {
        public int id { get; set; }
        public int subusu { get; set; }
        public DateTime hora { get; set; }
        public int totalcitas { get; set; }
    }
}
