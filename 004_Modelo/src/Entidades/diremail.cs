/*
 * Email address row whose mapping helpers hand work to GenericEntityHelper, both to read a DataRow
 * and to build query parameters.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class diremail
    {
        public int codigo { get; set; }
        public string email { get; set; }
        public string estado { get; set; }
        public int id { get; set; }
        public int origen { get; set; }
        public short principal { get; set; }

        public static diremail FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<diremail>(fila);
        }

        /// <summary>
        /// Builds parameters from the entidad argument, not from this, so callers pass the object
        /// whose values they want.
        /// </summary>
        public List<Parametro> CrearParametros(diremail entidad)
        {
            return GenericEntityHelper.CrearParametros(entidad);
        }
    }
}
