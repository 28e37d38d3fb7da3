/*
 * Manages the role-to-permission links in Rol_Permisos, where a row is identified only by its
 * (Id_Rol, Id_Permiso) pair. The grid shows those pairs together with role and permission names.
 * The two drop-down fillers give pages the ids to pass to agregar, actualizar and borrar. Each
 * method opens and closes its own ConexionBD.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Rol_Permiso
    {
        ConexionBD conectar;

        private DataTable tablaRolPermisos()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            // The inner joins keep only links whose role and permission both exist. The two Nombre
            // columns are aliased as NombreRol and NombrePermiso so they do not clash in the
            // DataTable.
            SqlDataAdapter adapter = new SqlDataAdapter(
                @"
                SELECT 
                    RP.Id_Rol, 
                    R.Nombre AS NombreRol,
                    RP.Id_Permiso, 
                    P.Nombre AS NombrePermiso
                FROM Rol_Permisos RP
                INNER JOIN Roles R ON RP.Id_Rol = R.Id_Rol
                INNER JOIN Permisos P ON RP.Id_Permiso = P.Id_Permiso", conectar.conectar);
            adapter.Fill(tabla);

            conectar.CerrarConexion();
            return tabla;
        }

        public void llenarGrid(GridView grid)
        {
            grid.DataSource = tablaRolPermisos();
            grid.DataBind();
        }

        /// <summary>
        /// Adds one link and returns the affected row count, normally 1.
        /// </summary>
        public int agregar(int idRol, int idPermiso)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("INSERT INTO Rol_Permisos (Id_Rol, Id_Permiso) VALUES (@Id_Rol, @Id_Permiso)", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Rol", idRol);
            cmd.Parameters.AddWithValue("@Id_Permiso", idPermiso);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// The old pair finds the row and the new pair replaces it. For example, (2, 5) to (3, 5)
        /// moves permission 5 from role 2 to role 3. If no row holds the old pair, the method
        /// returns 0.
        /// </summary>
        public int actualizar(int idRolAnterior, int idPermisoAnterior, int idRolNuevo, int idPermisoNuevo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand(
                @"
                UPDATE Rol_Permisos
                SET Id_Rol = @NuevoIdRol, Id_Permiso = @NuevoIdPermiso
                WHERE Id_Rol = @IdRolAnterior AND Id_Permiso = @IdPermisoAnterior", conectar.conectar);

            cmd.Parameters.AddWithValue("@NuevoIdRol", idRolNuevo);
            cmd.Parameters.AddWithValue("@NuevoIdPermiso", idPermisoNuevo);
            cmd.Parameters.AddWithValue("@IdRolAnterior", idRolAnterior);
            cmd.Parameters.AddWithValue("@IdPermisoAnterior", idPermisoAnterior);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// A row is removed only when both ids match, so deleting (2, 5) leaves (2, 6) and (3, 5)
        /// in place.
        /// </summary>
        public int borrar(int idRol, int idPermiso)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("DELETE FROM Rol_Permisos WHERE Id_Rol = @Id_Rol AND Id_Permiso = @Id_Permiso", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Rol", idRol);
            cmd.Parameters.AddWithValue("@Id_Permiso", idPermiso);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// Binds role names as the visible text and Id_Rol as each item's value, so SelectedValue
        /// gives the id as a string for agregar or actualizar.
        /// </summary>
        public void llenarDropDownRoles(DropDownList ddl)
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlDataAdapter adapter = new SqlDataAdapter("SELECT Id_Rol, Nombre FROM Roles", conectar.conectar);
            adapter.Fill(tabla);

            conectar.CerrarConexion();

            ddl.DataSource = tabla;
            ddl.DataTextField = "Nombre";
            ddl.DataValueField = "Id_Rol";
            ddl.DataBind();
        }

        /// <summary>
        /// Binds the same way as the role list, showing Permisos names and storing Id_Permiso as
        /// the value.
        /// </summary>
        public void llenarDropDownPermisos(DropDownList ddl)
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlDataAdapter adapter = new SqlDataAdapter("SELECT Id_Permiso, Nombre FROM Permisos", conectar.conectar);
            adapter.Fill(tabla);

            conectar.CerrarConexion();

            ddl.DataSource = tabla;
            ddl.DataTextField = "Nombre";
            ddl.DataValueField = "Id_Permiso";
            ddl.DataBind();
        }
    }
}
