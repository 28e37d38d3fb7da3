/*
 * Subtype of IExcliproalumpac that adds no members; FromDataRow just creates an instance and fills
 * it through the shared FillEntityWithDataRow.
 */
using System.Data;

using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class exppacientes : Modelo.Entidades.IExcliproalumpac
    {
      
        

        public static exppacientes FromDataRow(DataRow fila)
        {
            exppacientes entidad = new exppacientes();
            exppacientes.FillEntityWithDataRow(entidad, fila);

            return entidad;
        }
    }

}
