/*
 * Reads and writes rows of the Cita table in SQL Server through a ConexionBD, opening a fresh
 * connection for each call. The private query fills a DataTable that the public grid overload
 * binds to a GridView. crear, actualizar and borrar each build one parameterized command and hand
 * it to EjecutarYCerrar, which runs it and closes the connection even on error. Each write returns
 * the number of rows its statement affected.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Citas
    {
        /// <summary>
        /// Every method replaces this with a new ConexionBD first, so it only holds the connection
        /// of the latest call.
        /// </summary>
        ConexionBD conectar;
        private DataTable grid_Cita()
        {
            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            // SELECT * brings back every column, so the DataTable takes whatever columns the Cita
            // table has.
            SqlDataAdapter sqldata = new SqlDataAdapter(string.Format("SELECT * FROM Cita"), conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        //Funcion del grid Cita
        public void grid_Cita(GridView grid)
        {
            // This calls the private parameterless overload of the same name, chosen by its empty
            // argument list.
            grid.DataSource = grid_Cita();
            grid.DataBind();
        }

        //Funcion crear
        public int crear(string Fecha, string Hora, string Motivo, int Id_Medico, int Id_Paciente, int id_consultorio)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO Cita(Fecha,Hora,Motivo,Id_Medico,Id_Paciente,id_consultorio) VALUES (@Fecha,@Hora,@Motivo,@Id_Medico,@Id_Paciente,@id_consultorio);", conectar.conectar)
            { Connection = conectar.conectar };
            // Null strings are sent as empty strings. The three integer ids are sent as given, and
            // nothing here checks that they exist.
            cmd.Parameters.AddWithValue("@Fecha", Fecha ?? "");
            cmd.Parameters.AddWithValue("@Hora", Hora ?? "");
            cmd.Parameters.AddWithValue("@Motivo", Motivo ?? "");
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@id_consultorio", id_consultorio);
            return conectar.EjecutarYCerrar(cmd);
        }

        public int actualizar(int Id_Cita, string Fecha, string Hora, string Motivo, int Id_Medico, int Id_Paciente, int id_consultorio)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE Cita set Fecha=@Fecha,Hora=@Hora,Motivo=@Motivo,Id_Medico=@Id_Medico,Id_Paciente=@Id_Paciente,id_consultorio=@id_consultorio where Id_Cita= @Id_Cita;", conectar.conectar)
            { Connection = conectar.conectar };
            // @Id_Cita is added before the SET values, but SqlClient binds named parameters by
            // name, so the order does not matter. If no row has that id, the result is 0.
            cmd.Parameters.AddWithValue("@Id_Cita", Id_Cita);
            cmd.Parameters.AddWithValue("@Fecha", Fecha ?? "");
            cmd.Parameters.AddWithValue("@Hora", Hora ?? "");
            cmd.Parameters.AddWithValue("@Motivo", Motivo ?? "");
            cmd.Parameters.AddWithValue("@Id_Medico", Id_Medico);
            cmd.Parameters.AddWithValue("@Id_Paciente", Id_Paciente);
            cmd.Parameters.AddWithValue("@id_consultorio", id_consultorio);
            return conectar.EjecutarYCerrar(cmd);
        }

        /// <summary>
        /// Returns 0 when Id_Cita matches no row. A foreign-key failure throws after the close
        /// runs.
        /// </summary>
        public int borrar(int Id_Cita)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM Cita where Id_Cita= @Id_Cita;", conectar.conectar)
            { Connection = conectar.conectar };
            cmd.Parameters.AddWithValue("@Id_Cita", Id_Cita);
            return conectar.EjecutarYCerrar(cmd);
        }
    }
}
