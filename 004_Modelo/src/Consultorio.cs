/*
 * Manages the consultorios table. A private SELECT fills a DataTable that the public overload
 * binds to a GridView, and crear, actualizar and borrar each run one parameterized statement.
 * Every method creates its own ConexionBD, opens it, runs its SQL and then closes it with
 * CerrarConexion. Here the writes call ExecuteNonQuery directly and close afterward, rather than
 * going through EjecutarYCerrar, and each returns the affected row count.
 */
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls;

namespace Modelo
{
    public class Consultorio
    {
        /// <summary>
        /// Each method overwrites this with a new ConexionBD before use.
        /// </summary>
        ConexionBD conectar;
        private DataTable grid_Consultorios()
        {

            DataTable tabla = new DataTable();
            conectar = new ConexionBD();

            conectar.AbrirConexion();
            SqlDataAdapter sqldata = new SqlDataAdapter(string.Format("SELECT * FROM consultorios"), conectar.conectar);
            sqldata.Fill(tabla);
            conectar.CerrarConexion();
            return tabla;
        }

        //Funcion del grid Consultorios
        public void grid_Consultorios(GridView grid)
        {
            // Binds a freshly queried table, so each call re-reads the whole consultorios table
            // from the database.
            grid.DataSource = grid_Consultorios();
            grid.DataBind();
        }

        //Funcion crear
        public int crear(string nombre, string ubicacion, string descripcion, int activo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("INSERT INTO consultorios(nombre,ubicacion,descripcion,activo) VALUES (@nombre,@ubicacion,@descripcion,@activo);", conectar.conectar)
            { Connection = conectar.conectar };
            cmd.Parameters.AddWithValue("@nombre", nombre ?? "");
            cmd.Parameters.AddWithValue("@ubicacion", ubicacion ?? "");
            cmd.Parameters.AddWithValue("@descripcion", descripcion ?? "");
            // activo is an int passed straight through, and the column it fills decides which
            // values are accepted.
            cmd.Parameters.AddWithValue("@activo", activo);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
        public int actualizar(int id_consultorio, string nombre, string ubicacion, string descripcion,int activo)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("UPDATE consultorios set nombre=@nombre,ubicacion=@ubicacion,descripcion=@descripcion, activo=@activo where id_consultorio= @id_consultorio;", conectar.conectar)
            { Connection = conectar.conectar };
            // Parameters bind by name, so adding @id_consultorio first does not matter. An id with
            // no row updates nothing and returns 0.
            cmd.Parameters.AddWithValue("@id_consultorio", id_consultorio);
            cmd.Parameters.AddWithValue("@nombre", nombre ?? "");
            cmd.Parameters.AddWithValue("@ubicacion", ubicacion ?? "");
            cmd.Parameters.AddWithValue("@descripcion", descripcion ?? "");
            cmd.Parameters.AddWithValue("@activo", activo);
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
        public int borrar(int id_consultorio)
        {
            conectar = new ConexionBD();
            conectar.AbrirConexion();
            SqlCommand cmd = new SqlCommand("DELETE FROM consultorios where id_consultorio= @id_consultorio;", conectar.conectar)
            { Connection = conectar.conectar };
            cmd.Parameters.AddWithValue("@id_consultorio", id_consultorio);
            // Returns how many rows matched the id, for example 0 when none did.
            int ejecutar = cmd.ExecuteNonQuery();
            conectar.CerrarConexion();
            return ejecutar;
        }
    }
}
