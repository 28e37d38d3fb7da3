using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Operador con el que se ha iniciado la sesión.
    /// </summary>
    [Serializable]
    public class OperadorLogin : Operador
    {
        public Modelo.Gestor.Etiquetas.IdIdioma idioma { get; set; }
    }
}
