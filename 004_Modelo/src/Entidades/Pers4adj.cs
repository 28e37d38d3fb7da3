/*
 * Adds nothing to PersXadj; it has the same columns and three-part key under its own type name.
 */
using System;

namespace Modelo.Entidades
{
    public class Pers4adj : PersXadj
    {
    }
}
