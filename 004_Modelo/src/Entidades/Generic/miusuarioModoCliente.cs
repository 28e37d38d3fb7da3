/*
 * Declares nothing beyond implementing IGenericEntity.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class miusuarioModoCliente : IGenericEntity
    {
    }
}
