using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Relación entre un registro de ficheros personales 1 (codigo) y un cliente tercero
    /// (icodcli); GenericDao la busca y la borra por (codigo, icodcli).
    /// </summary>
    public class clipersod1 : IGenericEntity
    {
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0)]
        public int codigo { get; set; }
        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 1)]
        public int icodcli { get; set; }
        public int linea { get; set; }
    }
}
