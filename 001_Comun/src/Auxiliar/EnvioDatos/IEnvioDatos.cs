using System;
using Modelo.Entidades;

namespace Comun.Auxiliar.EnvioDatos
{
    /// <summary> Datos que un módulo envía a otro (se pasan comprimidos) </summary>
    public interface IEnvioDatos
    {
        Operador Operador { get; set; }
        String SubnodoPlantillas { get; set; }
        Object Datos { get; }
        Byte[] ConvertToComppressByteArray();
    }
}
