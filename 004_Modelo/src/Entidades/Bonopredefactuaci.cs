/*
 * Holds one line of a predefined bono, tied to it by idBonosPredef, naming an actuación by index,
 * order string and description, with its unit count.
 */
using System.Data.SqlClient;
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class bonopredefactuaci
    {
        public int id { get; set; }
        public int idBonosPredef { get; set; }
        public int indiceActuaci { get; set; }
        public string ordenActuaci { get; set; }
        public string descripcionActuaci { get; set; }
        public int unidades { get; set; }
    }
}
