/*
 * Reads, inserts, updates and deletes rows of the Recepcion table, and binds the whole table to a
 * GridView. Every method opens its own ConexionBD, runs one fill or statement on it, and closes it
 * before returning, so callers need no setup and no call order. The write methods return the
 * affected row count, and pages can test it for 0 to see that nothing matched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Recepcion
    {
        /// <summary>
        /// Each method replaces this field with a new ConexionBD, so nothing carries over from one
        /// call to the next.
        /// </summary>
        ConexionBD conectar;

        /// <summary>
        /// Fills a disconnected DataTable with every column and row of Recepcion. The table keeps
        /// its own copy of the data, so the connection can close before the grid binds to it.
        /// </summary>
        private DataTable tablaRecepcion()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM Recepcion", conectar.conectar);
            adapter.Fill(tabla);

            conectar.CerrarConexion();
            return tabla;
        }

        /// <summary>
        /// DataBind must follow the DataSource assignment, or the grid keeps showing its earlier
        /// rows. An empty table binds as an empty grid.
        /// </summary>
        public void grid_Recepcion(GridView grid)
        {
            grid.DataSource = tablaRecepcion();
            grid.DataBind();
        }

        /// <summary>
        /// AddWithValue infers each SQL type from the .NET value, so fecha_registro is sent as a
        /// date-time and ultimo_acceso, a TimeSpan, as a time. For this single-row insert,
        /// ExecuteNonQuery normally returns 1.
        /// </summary>
        public int crear(string nombre_usuario, string contrasena_hash, DateTime fecha_registro, TimeSpan ultimo_acceso, int activo, int Id_Paciente, int Id_Cita, int Id_Paciente_Existe, int Id_Expediente)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("INSERT INTO Recepcion (nombre_usuario, contrasena_hash, fecha_registro, ultimo_acceso, activo, Id_Paciente, Id_Cita, Id_Paciente_Existe, Id_Expediente) VALUES (@nombre_usuario, @contrasena_hash, @fecha_registro, @ultimo_acceso, @activo, @Id_Paciente, @Id_Cita, @Id_Paciente_Existe, @Id_Expediente)", conectar.conectar);
            cmd.Parameters.AddWithValue("@nombre_usuario", nombre_usuario);
            cmd.Parameters.AddWithValue("@contrasena_hash", contrasena_hash);
            cmd.Parameters.AddWithValue("@fecha_registro", fecha_registro);
            cmd.Parameters.AddWithValue("@ultimo_acceso", ultimo_acceso);
            cmd.Parameters.AddWithValue("@activo", activo);
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@Id_Cita", Id_Cita);
            cmd.Parameters.AddWithValue("@Id_Paciente_Existe", Id_Paciente_Existe);
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        /// <summary>
        /// Id_Recepcion only selects the row, and every other column is overwritten. Callers must
        /// therefore pass the current values of fields they do not mean to change. The method
        /// returns 0 when no row has that id.
        /// </summary>
        public int actualizar(int Id_Recepcion, string nombre_usuario, string contrasena_hash, DateTime fecha_registro, TimeSpan ultimo_acceso, int activo, int Id_Paciente, int Id_Cita, int Id_Paciente_Existe, int Id_Expediente)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("UPDATE Recepcion SET nombre_usuario = @nombre_usuario, contrasena_hash = @contrasena_hash, fecha_registro = @fecha_registro, ultimo_acceso = @ultimo_acceso, activo = @activo, Id_Paciente = @Id_Paciente, Id_Cita = @Id_Cita, Id_Paciente_Existe = @Id_Paciente_Existe, Id_Expediente = @Id_Expediente WHERE Id_Recepcion = @Id_Recepcion", conectar.conectar);
            // SqlClient binds parameters by name, so these Add calls need not follow the order of
            // the placeholders in the SQL.
            cmd.Parameters.AddWithValue("@Id_Recepcion", Id_Recepcion);
            cmd.Parameters.AddWithValue("@nombre_usuario", nombre_usuario);
            cmd.Parameters.AddWithValue("@contrasena_hash", contrasena_hash);
            cmd.Parameters.AddWithValue("@fecha_registro", fecha_registro);
            cmd.Parameters.AddWithValue("@ultimo_acceso", ultimo_acceso);
            cmd.Parameters.AddWithValue("@activo", activo);
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@Id_Cita", Id_Cita);
            cmd.Parameters.AddWithValue("@Id_Paciente_Existe", Id_Paciente_Existe);
            cmd.Parameters.AddWithValue("@Id_Expediente", Id_Expediente);

            int resultado = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();

            return resultado;
        }

        public int borrar(int Id_Recepcion)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();

            SqlCommand cmd = new SqlCommand("DELETE FROM Recepcion WHERE Id_Recepcion = @Id_Recepcion", conectar.conectar);
            cmd.Parameters.AddWithValue("@Id_Recepcion", Id_Recepcion);

            // Unlike crear and actualizar, this method hands execution to
            // ConexionBD.EjecutarYCerrar and returns its integer result unchanged.
            return conectar.EjecutarYCerrar(cmd);
        }
    }
}
