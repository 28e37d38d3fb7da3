/*
 * Holds two plain record shapes. vacunas is one entry tied to a client by icodcli, with a
 * realizada flag and optional planned and done dates. vacunasPredefinidas is a predefined entry
 * with an optional indice and the same descripcion, meses, dosis and notas fields.
 */
using System;

namespace Modelo.Entidades
{
    public class vacunas
    {
        public vacunas()
        {

        }

        public int id { get; set; }

        public int icodcli { get; set; }

        public string descripcion { get; set; }

        public Nullable<int> meses { get; set; }

        public string dosis { get; set; }

        public string notas { get; set; }

        public Nullable<System.DateTime> fechaVacuna { get; set; }

        /// <summary>
        /// realizada and fechaRealizacion are set separately; nothing in this class keeps them
        /// consistent.
        /// </summary>
        public bool realizada { get; set; }

        public Nullable<System.DateTime> fechaRealizacion { get; set; }

        public Nullable<int> icodsubusu { get; set; }
    }

    public class vacunasPredefinidas
    {
        public vacunasPredefinidas()
        {

        }

        public int id { get; set; }

        public Nullable<int> indice { get; set; }

        public string descripcion { get; set; }

        public Nullable<int> meses { get; set; }

        public string dosis { get; set; }

        public string notas { get; set; }
    }
}
