using System;

namespace Modelo.Entidades
{
    public class expModalidadesCobro
    {
    }
}
