/*
 * Per-user layout of one query column: visibility, order and width, keyed by idcolumna, idconsulta
 * and guidConsulta. Unset ints read 0.
 */
using Modelo.Auxiliar;

namespace Modelo.Entidades
{
    public class columnaconfig
    {
        public int idcolumna
        {
            get;
            set;
        }

        public string guidConsulta
        {
            get;
            set;
        }

        public int idconsulta {
            get;
            set;
        }

        /// <summary>
        /// vercolumna is an int, not a bool, so zero, negative and any other value are possible.
        /// </summary>
        public int vercolumna
        {
            get;
            set;
        }

        public int orden
        {
            get;
            set;
        }

        public int ancho
        {
            get;
            set;
        }

        public int codusu
        {
            get;
            set;
        }
    }
}
