/*
 * Adapts a custom field definition to ICampoDepurable, exposing its name and label and deriving a
 * format and a value type from the field's kind.
 */
using Modelo.Entidades;
using System;

namespace Comun.Depuracion
{
    public class PersoCampoDepurable : ICampoDepurable
    {
        private Type tipoObjeto;

        public string Nombre { get; private set; }
        public string Etiqueta { get; private set; }
        public string Formato { get; }
        public string Tag
        {
            get { return Etiqueta;  }
        }
        public persoCampos PersoCampo { get; private set; }

        public PersoCampoDepurable(persoCampos persoCampo)
        {
            PersoCampo = persoCampo;
            Nombre = persoCampo.Nombre;
            Etiqueta = persoCampo.etiqueta;

            // Date fields get the format "fecha" and the type DateTime; every other kind is
            // treated as text with an empty format.
            if (persoCampo.Tipo == Modelo.Servicios.ServicioPerso.ServicioPerso.TipoPersoCampo.Fecha)
            {
                Formato = "fecha";
                tipoObjeto = typeof(DateTime);
            }
            else
            {
                Formato = string.Empty;
                tipoObjeto = typeof(String);
            }
        }

        /// <summary>
        /// Always reports the field as non-nullable, whatever its kind.
        /// </summary>
        public bool IsNullable()
        {
            return false;
        }

        public Type GetUnderlyningType()
        {
            return tipoObjeto;
        }
    }
}
