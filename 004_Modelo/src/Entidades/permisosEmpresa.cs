using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Permiso codpermiso (ServicioPermisosEmpresa.TipoPermisoEmpresa) del operador icodope en la empresa.
    /// </summary>
    public class permisosEmpresa : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        public int icodope { get; set; }
        public int codpermiso { get; set; }
    }
}
