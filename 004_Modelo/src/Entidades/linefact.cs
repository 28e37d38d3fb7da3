using System;
namespace Modelo.Entidades
{
    /// <summary>
    /// Invoice line; serie is the only member it adds to ILinefact.
    /// </summary>
    public class linefact : ILinefact
    {
        /// <summary>
        /// Denominación de Serie para rectificativas
        /// </summary>
        public String serie { get; set; }
    }
}
