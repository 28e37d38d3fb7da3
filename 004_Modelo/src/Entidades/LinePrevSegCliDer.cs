/*
 * Holds two ids, idlineprevcobros and idsegclider. crearParametros builds the parameter list
 * through GenericEntityHelper.CrearParametros instead of listing the fields by hand.
 */
using System;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class LinePrevSegCliDer
    {
        public int idlineprevcobros { get; set; }
        public int idsegclider { get; set; }

        public static List<Parametro> crearParametros(LinePrevSegCliDer entidad)
        {
            return GenericEntityHelper.CrearParametros(entidad);
        }
    }
}
