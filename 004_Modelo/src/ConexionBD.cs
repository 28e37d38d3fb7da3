using System.Data.SqlClient;

namespace Modelo
{
   /// <summary>
   /// Wraps a single SqlConnection and fills in the connection string on each open.
   /// </summary>
   public class ConexionBD
    {
        string cadena = "Server=localhost,1433;Database=ClinicaSaludReproductiva;User Id=sa;Password=<password>;";
        public SqlConnection conectar = new SqlConnection();

        /// <summary>
        /// Errors are written to the console and then rethrown, so callers can tell that the open
        /// failed.
        /// </summary>
        public void AbrirConexion()
        {
            try
            {
                conectar.ConnectionString = cadena;
                conectar.Open();
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                throw;
            }
        }

        public void CerrarConexion()
        {
            try
            {
                // Closes only an Open connection, so calling this twice, or after a failed open,
                // does nothing.
                if (conectar.State == System.Data.ConnectionState.Open)
                {
                    conectar.Close();
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Runs the command and closes the connection, also when the command throws.
        /// </summary>
        public int EjecutarYCerrar(SqlCommand cmd)
        {
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                CerrarConexion();
            }
        }
    }
}
