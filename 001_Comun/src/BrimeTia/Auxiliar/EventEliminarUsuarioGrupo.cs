/*
 * Event arguments that carry a single OperadorChat, taken by the constructor and exposed through a
 * settable property.
 */
using Modelo.FenbeNor.Entidades;

namespace Comun.BrimeTia.Auxiliar
{
    public class EventEliminarUsuarioGrupo
        : System.EventArgs
    {
        #region Propiedades

        public OperadorChat Usuario { get; set; }

        #endregion
        #region Constructores

        public EventEliminarUsuarioGrupo(OperadorChat usuario)
        {
            // The argument is stored as given, with no null check.
            Usuario = usuario;
        }


        #endregion
    }
}
