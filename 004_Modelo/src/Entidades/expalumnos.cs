using System.Collections.Generic;
using System.Data;

using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    /// <summary>
    /// Student linked to a case file; mapping and parameters come from the base class.
    /// </summary>
    public class expalumnos : Modelo.Entidades.IExcliproalumpac
    {
        /// <summary>
        /// Adds no parameters of its own and returns the base list as it is.
        /// </summary>
        public override List<Parametro> GetParametros()
        {

            var parametros = base.GetParametros();
            return parametros;
        }
        /// <summary>
        /// Creates an empty entity and lets the shared base routine fill it from the row.
        /// </summary>
        public static expalumnos FromDataRow(DataRow fila)
        {
            expalumnos entidad = new expalumnos();
            expalumnos.FillEntityWithDataRow(entidad, fila);

            return entidad;
        }
    }

}
