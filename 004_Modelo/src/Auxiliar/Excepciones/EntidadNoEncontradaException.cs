/*
 * InvalidOperationException for an entity missing from the database. It holds the entity's Type
 * and optionally the entity itself. Message is built from the type name, or "entidad" when no type
 * is given. MessageUsuario uses the entity's own description with a definite article when the
 * entity implements IDescriptible, and otherwise falls back to Message.
 */
using System;
using Modelo.Auxiliar.Descripciones;

namespace Modelo.Auxiliar.Excepciones
{
    public class EntidadNoEncontradaException : InvalidOperationException, IMostrableAlUsuario
    {
        private readonly Type _tipoEntidad;
        private readonly object _entidad; 

        #region Constructor
        public EntidadNoEncontradaException(
            Type tipoEntidad)
        {
            _tipoEntidad = tipoEntidad;
        }

        public EntidadNoEncontradaException(
            Type tipoEntidad,
            object entidad) : this(tipoEntidad)
        {
            _entidad = entidad;
        }
        #endregion
 
        #region Propiedades
        public Type TipoEntidad
        {
            get { return _tipoEntidad; }
        }
        #endregion

        #region Overrides Excepcion
        public override string Message
        {
            get { return $"El {GetNombreEntidad()} no se encuentra en base de datos."; }
        }
        #endregion

        #region IMostrableAlUsuario
        public string MessageUsuario
        {
            get
            {
                //http://stackoverflow.com/questions/4503975/c-sharp-down-cast-to-interface
                var descriptible = _entidad as IDescriptible;
                if (descriptible != null)
                    return $"{descriptible.GetDescripcion(articulo:Articulo.Determinado)} no se encuentra en la base de datos";
                return Message;
            }
        }
        #endregion

        private string GetNombreEntidad()
        {
            // Example: a type named Cliente makes Message "El Cliente no se encuentra en base de
            // datos."
            return _tipoEntidad == null ? "entidad" : _tipoEntidad?.Name;
        }
    }
}
