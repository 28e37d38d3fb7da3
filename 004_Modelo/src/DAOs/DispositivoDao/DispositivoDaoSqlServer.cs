/*
 * Reads and writes rows of the shared Dispositivo table for the given instancia, always opening
 * the connection through getConexionTablaComun(instancia) and running SQL through
 * FactoriaConexionSqlServer. The write methods send the statement with parameters:
 * crearDispositivo and actualizarDispositivo get theirs from crearParametrosDispositivo, and
 * eliminarDispositivo builds its own single one. The read methods get back a DataTable and map
 * each row to a Dispositivo through getDispositivoFromDataRow, or read the user codes straight
 * from the first column. Lookups by key return null when nothing matches, while the list methods
 * return an empty list.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace Modelo.DAOs.DispositivoDao
{
    public class DispositivoDaoSqlServer 
    {
        private List<Parametro> crearParametrosDispositivo(Dispositivo Dispositivo)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.String,"IdDispositivo", Dispositivo.IdDispositivo));
            listaParametros.Add(new Parametro(DbType.Int32,"CodigoUsuario", Dispositivo.CodigoUsuario));
            listaParametros.Add(new Parametro(DbType.String,"Token", Dispositivo.Token));
            listaParametros.Add(new Parametro(DbType.DateTime,"Creado", Dispositivo.Creado));
            listaParametros.Add(new Parametro(DbType.DateTime,"Modificado", Dispositivo.Modificado));
            listaParametros.Add(new Parametro(DbType.Boolean,"EsOperador", Dispositivo.EsOperador));
            listaParametros.Add(new Parametro(DbType.Int32,"Tipo", Dispositivo.Tipo));
            listaParametros.Add(new Parametro(DbType.Int32,"NumEmpresa", Dispositivo.NumEmpresa));
            return listaParametros;
        }

        /// <summary>
        /// Inserts all eight columns exactly as the caller set them. Unlike actualizarDispositivo,
        /// this method does not touch Modificado.
        /// </summary>
        public void crearDispositivo(string instancia, Dispositivo Dispositivo)
        {
            string sentencia = " INSERT INTO [Dispositivo]  " +
                                    "(" +
                                    "      IdDispositivo," +
                                    "      CodigoUsuario," +
                                    "      Token," +
                                    "      Creado," +
                                    "      Modificado," +
                                    "      EsOperador," +
                                    "      Tipo," +
                                    "      NumEmpresa" +
                                    "  )" +
                                    "  VALUES" +
                                    "  (" +
                                    "      @IdDispositivo," +
                                    "      @CodigoUsuario," +
                                    "      @Token," +
                                    "      @Creado," +
                                    "      @Modificado," +
                                    "      @EsOperador," +
                                    "      @Tipo," +
                                    "      @NumEmpresa" +
                                    "  ) ";



            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, crearParametrosDispositivo(Dispositivo));

        }

        public void actualizarDispositivo(string instancia, Dispositivo Dispositivo)
        {
            // Stamps the caller's own object before the parameters are built, so the new time is
            // written to the row and is also left visible on the Dispositivo that was passed in.
            Dispositivo.Modificado = DateTime.Now;
            
            // Overwrites every column but the key, including Creado, with the values in the
            // object, so the object should first be loaded with buscarDispositivo or fully filled.
            string sentencia = " UPDATE [Dispositivo] " +
                                "  SET " +
                                "      CodigoUsuario = @CodigoUsuario," +
                                "      Token = @Token," +
                                "      Creado = @Creado," +
                                "      NumEmpresa = @NumEmpresa," +
                                "      Tipo = @Tipo," +
                                "      Modificado = @Modificado," +
                                "      EsOperador = @EsOperador" +
                                "  WHERE" +
                                "      IdDispositivo = @IdDispositivo ";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, crearParametrosDispositivo(Dispositivo));
        }

        public void eliminarDispositivo(string instancia, string IdDispositivo)
        {
            // Removes every row whose IdDispositivo equals the argument.
            string sentencia = " DELETE [Dispositivo]  " +
                                "  WHERE" +
                                "      IdDispositivo = @IdDispositivo ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String,"IdDispositivo", IdDispositivo));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);
        }

        /// <summary>
        /// Maps one result row to a Dispositivo by column name, so it relies on the SELECT *
        /// queries returning these columns. Convert.ToInt32, Convert.ToDateTime and
        /// Convert.ToBoolean throw on DBNull, so CodigoUsuario, Creado, EsOperador and NumEmpresa
        /// must hold values.
        /// </summary>
        Dispositivo getDispositivoFromDataRow(DataRow fila)
        {
            
                Dispositivo dato = new Dispositivo();
                dato.IdDispositivo = Convert.ToString(fila["IdDispositivo"]);
                dato.CodigoUsuario = Convert.ToInt32(fila["CodigoUsuario"]);
                dato.Token = Convert.ToString(fila["Token"]);
                dato.Creado = Convert.ToDateTime(fila["Creado"]);
                // Unlike Creado, Modificado goes through the factory's nullable helper instead of
                // Convert.ToDateTime.
                dato.Modificado = FactoriaConexionSqlServer.getNullableDateTime(fila["Modificado"]);
                dato.EsOperador = Convert.ToBoolean(fila["EsOperador"]);
                dato.NumEmpresa = Convert.ToInt32(fila["NumEmpresa"]);
                // This is an unboxing cast rather than a conversion, so it works only if the
                // column's boxed value matches the enum's underlying type.
                dato.Tipo = (DeviceType)fila["Tipo"];
                return dato;
        }

        public Dispositivo buscarDispositivo(string instancia, string IdDispositivo)
        {
            string sentencia = " SELECT * FROM [Dispositivo] " +
                                " WHERE" +
                                "      IdDispositivo = @IdDispositivo ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "IdDispositivo", IdDispositivo));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            // If several rows share the id, only the first one returned is used.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getDispositivoFromDataRow(fila);
            }
            else
                return null;
        }

        public ICollection<Dispositivo> buscarDispositivosPorUsuario(string instancia, int codOperador, bool? esOperador = null)
        {
            string sentencia = " SELECT * FROM [Dispositivo] " +
                                " WHERE" +
                                "      CodigoUsuario = @CodigoUsuario ";

            if (esOperador != null)
                sentencia += " AND EsOperador= @EsOperador ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodigoUsuario", codOperador));
            if (esOperador != null)
                parametros.Add(new Parametro(DbType.Int32, "EsOperador", esOperador));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);
            List<Dispositivo> listaRetorno = new List<Dispositivo>();
            if (tabla.Rows.Count > 0)
            {
                listaRetorno.AddRange(tabla.Rows.Cast<DataRow>().Select(fila => getDispositivoFromDataRow(fila)));
            }
            return listaRetorno;
        }

        public ICollection<Dispositivo> buscarDispositivosPorToken(string instancia, string token)
        {
            // The token goes into LIKE as given, so it acts as a pattern: a plain value matches
            // whole tokens equal to it, and any % or _ inside it matches as a wildcard.
            string sentencia = " SELECT * FROM [Dispositivo] " +
                                " WHERE" +
                                "      Token like @Token ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "Token", token));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            List<Dispositivo> listaRtorno = new List<Dispositivo>();
            if (tabla.Rows.Count > 0)
            {

                foreach (DataRow fila in tabla.Rows)
                {
                    listaRtorno.Add(getDispositivoFromDataRow(fila));
                }
            }
            return listaRtorno;
        }

        public ICollection<Dispositivo> buscarDispositivosHabilitados(string instancia)
        {
            // A device counts as enabled only when its Tipo column is above zero.
            string sentencia = " SELECT * FROM [Dispositivo]  WHERE tipo > 0 ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia);
            List<Dispositivo> listaRetorno = new List<Dispositivo>();
            if (tabla.Rows.Count > 0)
            {
                listaRetorno.AddRange(tabla.Rows.Cast<DataRow>().Select(fila => getDispositivoFromDataRow(fila)));
            }
            return listaRetorno;
        }

        public List<int> buscarOperadoresConDispositivos(string instancia)
        {
            // The join keeps only codes that also appear as Codope in Operador, and DISTINCT gives
            // each operator once, however many devices it has.
            string sentencia = "SELECT distinct[CodigoUsuario] FROM [Dispositivo] join [Operador] on Dispositivo.CodigoUsuario = Operador.Codope WHERE EsOperador = 1";

            List<int> listaRetorno = new List<int>();
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia);
            if (tabla.Rows.Count > 0)
            {
                foreach (DataRow fila in tabla.Rows)
                {
                    // The first column is read as text and then parsed, so a NULL or non-numeric
                    // value there makes Int32.Parse throw.
                    listaRetorno.Add(Int32.Parse(fila[0].ToString()));
                }
            }
            return listaRetorno;
        }

        public List<int> BuscarClientesConDispositivos(string instancia, int numEmpresa)
        {
            // Picks the distinct non-operator user codes (EsOperador = 0) for one company number.
            string sentencia = "SELECT distinct[CodigoUsuario] FROM [Dispositivo] WHERE NumEmpresa = @NumEmpresa AND EsOperador = 0";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "NumEmpresa", numEmpresa));
            List<int> listaRetorno = new List<int>();
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);
            if (tabla.Rows.Count > 0)
            {
                foreach (DataRow fila in tabla.Rows)
                {
                    listaRetorno.Add(Int32.Parse(fila[0].ToString()));
                }
            }
            return listaRetorno;
        }

        public bool ContieneAlgunDispositivo(string instancia)
        {
            // Loads every row of the table only to test whether the count is above zero.
            string sentencia = " SELECT * FROM [Dispositivo] ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia);
            return tabla.Rows.Count > 0;
        }

        public List<int> UsuariosConDispositivo(string instancia)
        {
            string sentencia = " SELECT Distinct(CodigoUsuario) FROM [Dispositivo] ";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia);
            // The direct (int) cast needs CodigoUsuario to come back as a boxed int, and any other
            // type throws InvalidCastException.
            return tabla.Rows.Cast<DataRow>().Select(fila => (int)fila["CodigoUsuario"]).ToList();
        }

        /// <summary>
        /// Runs the same full-table read as ContieneAlgunDispositivo but catches any exception. A
        /// missing table, a connection failure and an empty table therefore all return false.
        /// </summary>
        public bool TieneTablaDispositivos(string instancia)
        {
            try
            {

                string sentencia = "SELECT * FROM [Dispositivo] ";

                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia);
                return tabla.Rows.Count > 0;
            }
            catch(Exception) {
                return false;
            }
        }
    }
}
