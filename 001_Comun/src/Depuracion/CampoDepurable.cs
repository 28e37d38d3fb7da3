/*
 * Describes one property of an entity type for the debugging pass, pairing the property name with
 * a display label, a format and the reflected PropertyInfo. Instances come only from Create, which
 * returns null for fields whose type or property can't be resolved, so the nullability helpers can
 * rely on PropiedadClase being set. IsNullable combines the mandatory flag with whether the
 * property type is Nullable<T>, and GetUnderlyningType strips that wrapper.
 */
using System;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using Comun.AppContext;
using Modelo.Entidades;
using Modelo.Clases;
using Comun.Auxiliar;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class CampoDepurable : ICampoDepurable
    {
        #region PROPIEDADES

        public string Nombre
        {
            get;
            private set;
        }

        public string Etiqueta
        {
            get
            {
                 return EtiquetaEtiExcel;
            }
        }
        public string Formato
        {
            get
            {
                return FormatoEtiExcel;
            }

        }

        public string EtiquetaEtiExcel
        {
            get;
            private set;
        }

        public string FormatoEtiExcel
        {
            get;
            private set;
        }

        public Type TipoObjeto
        {
            get;
            private set;
        }

        public PropertyInfo PropiedadClase
        {
            get;
            private set;
        }
        
        public bool DatoObligatorio
        {
            get;
            private set;
        }

        /// <summary>
        /// Combines the label and the property name; for example, label "Fecha alta" and name
        /// "fechaalta" give "Fecha alta (fechaalta)".
        /// </summary>
        public string Tag
        {
            get
            {
                return EtiquetaEtiExcel + " (" + Nombre + ")";
            }
        }
        #endregion
        #region CONSTRUCTORES

        private CampoDepurable(string nombre, string etiqueta, string tipo, Type tipoObjeto)
        {
            Nombre = nombre;
            EtiquetaEtiExcel = etiqueta;
            FormatoEtiExcel = tipo;
            TipoObjeto = tipoObjeto;
            // GetProperty looks for a public property with exactly this name; a null type leaves
            // PropiedadClase null so that Create can reject the field.
            PropiedadClase = tipoObjeto== null ? null : tipoObjeto.GetProperty(Nombre);
        }


        /// <summary>
        /// Returns null instead of an instance when tipoObjeto is null or has no public property
        /// named nombre, so callers must check the result.
        /// </summary>
        public static CampoDepurable Create(string nombre, string etiqueta, string tipo, Type tipoObjeto, bool DatoObligatorio = false)
        {
            var campo = new CampoDepurable(nombre, etiqueta, tipo, tipoObjeto);

            if (campo.TipoObjeto == null || campo.PropiedadClase == null)
                return null;

            campo.DatoObligatorio = DatoObligatorio;

            return campo;
        }

        #endregion
        #region METODOS
        /// <summary>
        /// A mandatory field is never reported as nullable. Otherwise only a Nullable&lt;T&gt;
        /// property counts, so an int? gives true and a string property gives false.
        /// </summary>
        public bool IsNullable()
        {
            if (DatoObligatorio)
                return false;

            return IsNullableType();
        }
        //Comprueba si la propiedad es de tipo Nullable
        private bool IsNullableType()
        {
            Type typeACheck = PropiedadClase.PropertyType;

            if (!typeACheck.IsGenericType)
                return false;

            return (typeACheck.GetGenericTypeDefinition() == typeof(Nullable<>));
        }

        //Retorna el tipo sobre el que se construye el nullable, en caso de ser nullable
        public Type GetUnderlyningType()
        {
            // An int? property yields int, while a DateTime or string property is returned
            // unchanged.
            if (!IsNullableType())
                return PropiedadClase.PropertyType;

            return Nullable.GetUnderlyingType(PropiedadClase.PropertyType);
        }


        #endregion
    }
}
