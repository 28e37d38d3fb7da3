/*
 * Assigns roles to Recepcion records through the Usuario_Roles table. The (Id_Recepcion, Id_Rol)
 * pair identifies an assignment, and Fecha_Asignacion records when it was made. Each method opens
 * and closes its own ConexionBD, and the write methods return the affected row count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Usuario_Rol
    {
        ConexionBD conectar;

        /// <summary>
        /// Reads every Usuario_Roles row into a disconnected DataTable before the connection
        /// closes, so the grid binds after the database work is finished.
        /// </summary>
        private DataTable tablaUsuarioRoles()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM Usuario_Roles", conectar.conectar);
            adapter.Fill(tabla);

            conectar.CerrarConexion();
            return tabla;
        }

        public void grid_UsuarioRoles(GridView grid)
        {
            grid.DataSource = tablaUsuarioRoles();
            grid.DataBind();
        }

        /// <summary>
        /// Records one assignment dated fechaAsignacion, writing both ids exactly as given.
        /// </summary>
        public int crear(int idRecepcion, int idRol, DateTime fechaAsignacion)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("INSERT INTO Usuario_Roles (Id_Recepcion, Id_Rol, Fecha_Asignacion) VALUES (@Id_Recepcion, @Id_Rol, @Fecha_Asignacion)", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Recepcion", idRecepcion);
            cmd.Parameters.AddWithValue("@Id_Rol", idRol);
            cmd.Parameters.AddWithValue("@Fecha_Asignacion", fechaAsignacion);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// Only Fecha_Asignacion changes, because the pair is used solely to find the row. Moving a
        /// user to another role therefore needs borrar followed by crear. The method returns 0 when
        /// the pair is absent.
        /// </summary>
        public int actualizar(int idRecepcion, int idRol, DateTime fechaAsignacion)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("UPDATE Usuario_Roles SET Fecha_Asignacion = @Fecha_Asignacion WHERE Id_Recepcion = @Id_Recepcion AND Id_Rol = @Id_Rol", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Recepcion", idRecepcion);
            cmd.Parameters.AddWithValue("@Id_Rol", idRol);
            cmd.Parameters.AddWithValue("@Fecha_Asignacion", fechaAsignacion);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// Removes the one assignment that matches both ids and leaves the user's other roles
        /// untouched.
        /// </summary>
        public int borrar(int idRecepcion, int idRol)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("DELETE FROM Usuario_Roles WHERE Id_Recepcion = @Id_Recepcion AND Id_Rol = @Id_Rol", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Recepcion", idRecepcion);
            cmd.Parameters.AddWithValue("@Id_Rol", idRol);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }
    }
}
