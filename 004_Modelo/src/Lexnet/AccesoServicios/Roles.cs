using System;
using System.Linq;

namespace Modelo.Lexnet.AccesoServicios
{
    /// <summary>
    /// Roles con los que el certificado de la sesión puede actuar en LexNET (propiedades.roles, por su cadena "rol+dn+entityDn").
    /// </summary>
    public static class Roles
    {
        /// <summary>
        /// Rol elegido por defecto para el certificado de la sesión; si no hay ninguno guardado, el primero de los roles.
        /// </summary>
        public static rolType getRolPorDefecto(PropiedadesLexnet propiedades)
        {
            if (propiedades.roles == null || propiedades.roles.Count == 0)
                return null;

            string clave = ConfiguracionLexnet.getConfig(propiedades, "UserRolDefecto_" + propiedades.certificadoSesion_NIF);
            if (!String.IsNullOrEmpty(clave) && propiedades.roles.ContainsKey(clave))
                return propiedades.roles[clave];

            return propiedades.roles.Values.First();
        }

        public static ConfiguracionLexnet.TiposRol getRolReal(rolType rol)
        {
            if (rol == null)
                return ConfiguracionLexnet.TiposRol.NO_ESPECIFICADO;
            return (ConfiguracionLexnet.TiposRol)rol.idRol;
        }

        public static string getRolFullString(rolType rol)
        {
            if (rol == null)
                return null;
            return String.Format("{0}+{1}+{2}", rol.idRol, rol.dn, rol.entityDn);
        }
    }
}
