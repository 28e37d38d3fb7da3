/*
 * Covers the Paciente_Nuevo table. A private query loads every row into a DataTable that the
 * public overload binds to a GridView, and crear, actualizar and borrar write single rows with
 * parameterized SQL. Every method opens its own ConexionBD. crear and actualizar call
 * ExecuteNonQuery and then CerrarConexion, while borrar goes through EjecutarYCerrar, which closes
 * the connection in a finally block. Each write returns the number of affected rows.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Nuevo_Paciente
    {
        /// <summary>
        /// Each method reassigns this at its start, so it never holds a connection from an earlier
        /// call.
        /// </summary>
        ConexionBD conectar;
        private DataTable grid_Paciente_Nuevo()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            // string.Format with no arguments leaves the text unchanged, so this is a plain SELECT
            // * FROM Paciente_Nuevo.
            SqlDataAdapter sqldata = new SqlDataAdapter(string.Format("SELECT * FROM Paciente_Nuevo"), conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        //Funcion del grid Paciente_Nuevo
        public void grid_Paciente_Nuevo(GridView grid)
        {
            grid.DataSource = grid_Paciente_Nuevo();
            grid.DataBind();
        }

        //Funcion crear
        public int crear(string Nombre, string Apellido_P, string Apellido_M, string Fecha_Nacimiento,string sexo, string telefono, string correo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Paciente_Nuevo(Nombre,Apellido_P,Apellido_M,Fecha_Nacimiento,sexo,telefono,correo) VALUES (@Nombre,@Apellido_P,@Apellido_M,@Fecha_Nacimiento,@sexo,@telefono,@correo);", conectar.conectar)
            { Connection = conectar.conectar };
            cmd.Parameters.AddWithValue("@Nombre", Nombre ?? "");
            cmd.Parameters.AddWithValue("@Apellido_P", Apellido_P ?? "");
            cmd.Parameters.AddWithValue("@Apellido_M", Apellido_M ?? "");
            // Fecha_Nacimiento travels as text, so its format is whatever the caller passes. A
            // null becomes an empty string, as for the other six text fields.
            cmd.Parameters.AddWithValue("@Fecha_Nacimiento", Fecha_Nacimiento ?? "");
            cmd.Parameters.AddWithValue("@sexo", sexo ?? "");
            cmd.Parameters.AddWithValue("@telefono", telefono ?? "");
            cmd.Parameters.AddWithValue("@correo", correo ?? "");
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        public int actualizar(int Id_Paciente, string Nombre, string Apellido_P, string Apellido_M, string Fecha_Nacimiento, string sexo, string telefono, string correo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Paciente_Nuevo set Nombre=@Nombre,Apellido_P=@Apellido_P,Apellido_M=@Apellido_M,Fecha_Nacimiento=@Fecha_Nacimiento,sexo=@sexo,telefono=@telefono,correo=@correo where Id_Paciente= @Id_Paciente;", conectar.conectar)
            { Connection = conectar.conectar };
            // The @Id_Paciente key is matched by name in the WHERE clause. An id with no row
            // leaves the table unchanged and returns 0.
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@Nombre", Nombre ?? "");
            cmd.Parameters.AddWithValue("@Apellido_P", Apellido_P ?? "");
            cmd.Parameters.AddWithValue("@Apellido_M", Apellido_M ?? "");
            cmd.Parameters.AddWithValue("@Fecha_Nacimiento", Fecha_Nacimiento ?? "");
            cmd.Parameters.AddWithValue("@sexo", sexo ?? "");
            cmd.Parameters.AddWithValue("@telefono", telefono ?? "");
            cmd.Parameters.AddWithValue("@correo", correo ?? "");
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }

        public int borrar(int Id_Paciente)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Paciente_Nuevo where Id_Paciente= @Id_Paciente;", conectar.conectar)
            { Connection = conectar.conectar };
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            // Returns the deleted row count. The finally block in EjecutarYCerrar closes the
            // connection even if the delete throws.
            return conectar.EjecutarYCerrar(cmd);
        }
    }
}
