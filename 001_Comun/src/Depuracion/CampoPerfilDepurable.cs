/*
 * Wraps a profile field definition (campoPerfil) so it can be handled through the same
 * ICampoDepurable members as reflected entity properties. It takes its name and label from the
 * profile field and has an empty format.
 */
using System;
using Comun.AppContext;
using Modelo.Entidades;
using Modelo.Clases;
using Comun.Auxiliar;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class CampoPerfilDepurable : ICampoDepurable
    {
        #region PROPIEDADES

        Type tipoObjeto;
        public string Nombre
        {
            get;
            private set;
        }

        public string Etiqueta
        {
            get;
            private set;
        }
        public string Formato
        {
            get;
        }

        public string Tag
        {
            get
            {
                return Etiqueta;
            }
        }

        public campoPerfil CampoPerfil
        {
            get;
            private set;
        }

        public CampoPerfilDepurable(campoPerfil campoPerfil)
        {
            this.CampoPerfil = campoPerfil;
            Nombre = campoPerfil.nombre;
            Etiqueta = campoPerfil.etiqueta;
            Formato = "";
            // Fields that ServicioPerfil.esCampoFecha accepts are typed DateTime, and every other
            // profile field is typed string.
            tipoObjeto = ServicioPerfil.esCampoFecha(campoPerfil) ? typeof(DateTime) : typeof(string);
        }

        /// <summary>
        /// Profile fields are never reported as nullable, whatever their type.
        /// </summary>
        public bool IsNullable()
        {
            return false;
        }

        public Type GetUnderlyningType()
        {
            return tipoObjeto;
        }

        #endregion
    }
}
