using System;
using Microsoft.Win32;

namespace Controles.Auxiliar
{
    public static class Registro
    {
        private const string AVISO = "Utilizar el método del mismo nombre en la clase Registro del Modelo. Se eliminará esta clase cuando no queden referencias.";

        #region Menú inferior

        /// <summary>
        /// Modifica el valor de la clave del registro. Si no existe, la crea.
        /// </summary>
        [Obsolete(AVISO)]
        public static void modificarClave(string ruta, string nombre, string valor)
        {
            //Utilizo el CreateSubkey en lugar del Openkey para que si no existe la clave la pueda crear
            if (String.IsNullOrEmpty(ruta) && String.IsNullOrEmpty(nombre)) throw new Exception("Ruta del registro incorrecta");
            // CreateSubKey creates any missing part of the path under
            // HKCU\Software\PlanJuridicoSQL, and the value is always stored as a string.
            RegistryKey registro = Registry.CurrentUser.CreateSubKey("Software\\PlanJuridicoSQL\\" + ruta);
            registro.SetValue(nombre, valor, RegistryValueKind.String);
        }



        /// <summary>
        /// Devuelve el valor de la clave del registro o una cadena vacía si no existe.
        /// </summary>
        [Obsolete(AVISO)]
        public static string leerClave(string ruta, string nombre)
        {
            // An empty path or name returns an empty string without touching the registry.
            if (String.IsNullOrEmpty(ruta) || String.IsNullOrEmpty(nombre)) return string.Empty;

            // OpenSubKey returns null when the key does not exist, so reading never creates it.
            RegistryKey registro = Registry.CurrentUser.OpenSubKey(@"Software\PlanJuridicoSQL\" + ruta);
            if (registro != null)
            {
                // A missing value yields the default empty string, which reads the same as a
                // stored empty value.
                var valor = registro.GetValue(nombre, "");
                if(valor == null) return string.Empty;
                return valor.ToString();
            }
            else
                return String.Empty;
        }

        #endregion Menú inferior
    }
}
