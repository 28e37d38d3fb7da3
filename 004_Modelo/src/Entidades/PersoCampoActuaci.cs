using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Actuación (idActuaci) ligada a un campo personalizado (idPersoCampo) de la empresa icodprocu.
    /// </summary>
    public class PersoCampoActuaci
    {
        public int id { get; set; }
        public int icodprocu { get; set; }
        public int idPersoCampo { get; set; }
        public int idActuaci { get; set; }

        public PersoCampoActuaci() { }

        public PersoCampoActuaci(int icodprocu, int idPersoCampo, int idActuaci)
        {
            this.icodprocu = icodprocu;
            this.idPersoCampo = idPersoCampo;
            this.idActuaci = idActuaci;
        }
    }
}
