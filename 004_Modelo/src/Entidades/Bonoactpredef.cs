/*
 * Holds one row linking an integer codigo to a bono through idBono, with its own id.
 */
using System.Data.SqlClient;
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class bonoactpredef
    {
        public int id { get; set; }
        public int codigo { get; set; }
        public int idBono { get; set; }
    }
}
