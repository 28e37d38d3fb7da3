/*
 * Enums for web permission actions and for the field used as the criterion when creating cloud
 * users.
 */
using MySql.Data.MySqlClient;
using System.Xml.Serialization;

namespace Modelo.Entidades
{
    public enum AccionPermisoWeb { Acceso, Crear, Editar, Eliminar, Importes, Listados }
    /// <summary>
    /// Each member carries a Description attribute with its display label. The label for Nombre
    /// says only the first 20 letters are used.
    /// </summary>
    public enum CriterioCreacionUsuarioCloud { [System.ComponentModel.Description("DNI")] DNI, [System.ComponentModel.Description("DNI Cliente")] DNICliente, [System.ComponentModel.Description("Nombre (20 primeras letras)")] Nombre, [System.ComponentModel.Description("Teléfono 1")] Telefono, [System.ComponentModel.Description("Móvil")] Movil }
}
