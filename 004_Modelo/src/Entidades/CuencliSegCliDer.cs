/*
 * Record of a date and three integers that does not implement IGenericEntity. crearParametros
 * turns its simple-typed, read-write properties into Parametro objects through
 * GenericEntityHelper.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class CuencliSegCliDer
    {
        public DateTime dfechacuencli { get; set; }
        public int icodclicuencli { get; set; }
        public int idsegclider { get; set; }
        public int lineacuencli { get; set; }

        public static List<Parametro> crearParametros(CuencliSegCliDer entidad)
        {
            return GenericEntityHelper.CrearParametros(entidad);
        }
    }
}
