using Modelo.Servicios.ServicioComun;
using System;

namespace Modelo.Configuracion.ConfiguracionComun
{
    /// <summary>
    /// Las clases derivadas poseen propiedades publicas que obtienen y guardan
    /// las configuraciones.
    /// 
    /// Cada clase se asocia a una seccion. En dicha sección estarán las 
    /// claves correspondientes a cada una de las configuraciones.
    /// </summary>
    public abstract class ComunConfiguracion
    {
        protected string _instancia;
        protected string _seccion;
        protected bool _cachearProps;

        private ServicioComun SvcComun { get { return Factorias.Servicios.ServicioComun; } }

        private bool _inicializado = false;
        public ComunConfiguracion(string instancia, string seccion, bool cache = true)
        {
            _instancia = instancia;
            _seccion = seccion;
            _cachearProps = cache;

            _inicializado = true;
        }

        /// <summary>
        /// Excepcion en caso de no haber instanciado correctamente las clases
        /// </summary>
        protected void Comprobar()
        {
            if (!_inicializado) throw new Exception("Error al acceder a la configuración. Parámetros incorrectos.");
        }


        /// <summary>
        /// Writes go straight to the common service with no caching here; Comprobar runs first so
        /// an uninitialised instance throws before any store is touched.
        /// </summary>
        protected void SetProp<T>(string key, T value)
        {
            Comprobar();
            SvcComun.guardarConfiguracion<T>(_instancia, _seccion, key, value);
        }


        /// <summary>
        /// The nullable is passed by value, so the assignment below changes only the local copy and
        /// the caller's field keeps its old value.
        /// </summary>
        protected void SetValor<T>(T? property, string key, T value) where T : struct
        {
            // With caching on, the store is written only when the stored value differs from the
            // new one.
            if (!_cachearProps || !property.Equals(value))
            {
                SetProp(key, value);
                property = value;
            }
        }
        /// <summary>
        /// Falls back to defValue when the setting is absent (the service returns null for T?);
        /// caching skips the read once property holds a value.
        /// </summary>
        protected T GetValor<T>(T? property, string key, T defValue) where T : struct
        {
            if (!_cachearProps || property == null)
            {
                var setProp = GetProp<T?>(key);
                property = (setProp == null) ? defValue : setProp;
            }
            return property.Value;
        }

        protected T GetProp<T>(string key)
        {
            Comprobar();
            return SvcComun.obtenerConfiguracion<T>(_instancia, _seccion, key);
        }

        /// <summary>
        /// The stored integer is turned into the enum; defValue is used when the setting is missing
        /// or its text does not parse.
        /// </summary>
        protected T GetEnum<T>(int? property, string key, T defValue) where T : struct, IComparable, IFormattable, IConvertible
        {
            // The type constraints cannot limit T to enums, so the check has to be made at run
            // time.
            if (!typeof(T).IsEnum) throw new Exception("Valor no permitido");
            if (!_cachearProps || property == null)
            {
                T enumValue;
                var setProp = GetProp<int?>(key);
                // Enum.TryParse accepts any number that fits the enum type, even one with no named
                // member, so defValue is used only when the setting is missing or the text does not parse.
                if (setProp == null || !Enum.TryParse(setProp.ToString(), out enumValue)) property = (int)(object)defValue;
                else property = (int)(object)enumValue;
            }

            return (T)(object)property;
        }
        /// <summary>
        /// Enums are saved as their int value under the key; casting through object needs an enum
        /// whose underlying type is int.
        /// </summary>
        protected void SetEnum<T>(int? property, string key, T value) where T : struct, IComparable, IFormattable, IConvertible
        {
            if (!typeof(T).IsEnum) throw new Exception("Valor no permitido");
            if (!_cachearProps || property != (int)(object)value)
            {
                var intValue = (int)(object)value;
                SetProp(key, intValue);
                property = intValue;
            }

        }
    }
}
