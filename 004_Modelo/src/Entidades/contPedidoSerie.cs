using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Declares no members of its own; it only implements IGenericEntity.
    /// </summary>
    public class contPedidoSerie : IGenericEntity
    {
    }
}
