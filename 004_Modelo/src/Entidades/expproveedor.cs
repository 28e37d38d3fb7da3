/*
 * Empty class that only marks its instances as IExclipro, adding no members.
 */
using System;

namespace Modelo.Entidades
{
    public class expproveedor : IExclipro
    {
    }
}
