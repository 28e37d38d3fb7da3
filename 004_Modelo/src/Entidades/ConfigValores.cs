/*
 * Plain data holder for a named setting that can carry an integer value, a string value, or both.
 */
namespace Modelo.Entidades
{
    using Modelo.DAOs.Factorias;
    using System;

    public class ConfigValores
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public Nullable<int> valor { get; set; }
        public string valorstring { get; set; }
    }
}
