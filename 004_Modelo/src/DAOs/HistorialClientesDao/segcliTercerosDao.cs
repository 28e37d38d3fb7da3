/*
 * Specializes the generic DAO base for segcliTerceros and adds no members of its own.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.HistorialClientesDao
{
    public class segcliTercerosDao : DAO<segcliTerceros>
	{


        public segcliTercerosDao()
		{
		}
	}
}
