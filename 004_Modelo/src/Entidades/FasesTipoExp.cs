/*
 * Property-only pairing of an idfase with an idexp value; it holds no logic.
 */
using System.Data.Common;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class FasesTipoExp
    {
        public int idfase { get; set; }
        public int idexp { get; set; }

    }

}
