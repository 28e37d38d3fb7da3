/*
 * Plain holder for one odontograma record keyed by id and idPaciente, with two computed read-only
 * properties beside its stored values.
 */
using System;

namespace Modelo.Entidades
{
    public class odontograma
    {
        public int id { get; set; }

        public int idPaciente { get; set; }

        public DateTime fecha { get; set; }

        public string descripcion { get; set; }

        public string configuracion { get; set; }

        public int tipo { get; set; }

        public int? codusu { get; set; }

        public int? yearpresu { get; set; }

        public int? inumpresu { get; set; }

        public int? codusupresu { get; set; }

        public int? plantratamiento { get; set; }

        /// <summary>
        /// Always returns 2 and has no setter, so it cannot differ between instances.
        /// </summary>
        public int tipoprofpresu { get { return 2; } }

        /// <summary>
        /// True exactly when yearpresu has a value. inumpresu and codusupresu are not checked, so a
        /// set yearpresu with a null inumpresu still gives true.
        /// </summary>
        public bool EsPresupuesto { get { return yearpresu.HasValue; } }
    }
}
