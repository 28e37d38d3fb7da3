/*
 * Stores section/label/value settings in the shared etiquetasini table for an instancia, using the
 * same connection and factory calls as the other table DAOs. Insert returns the new identity
 * through an output parameter. actualizarEtiquetasini works as an upsert: it looks up the row by
 * seccion and etiqueta and then either updates that row's valor by id or inserts a new row.
 * actualizarListaEtiquetasini repeats that per item, and the read methods map rows through
 * getEtiquetasiniFromDataRow.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace Modelo.DAOs.EtiquetasIniDao
{
    public class EtiquetasIniDaoSqlServer 
    {
        private List<Parametro> crearParametrosEtiquetasini(etiquetasini etiquetasini)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", etiquetasini.id));
            listaParametros.Add(new Parametro(DbType.String, "seccion", etiquetasini.seccion));
            listaParametros.Add(new Parametro(DbType.String, "etiqueta", etiquetasini.etiqueta));
            listaParametros.Add(new Parametro(DbType.String, "valor", etiquetasini.valor));
            return listaParametros;
        }

        public int crearEtiquetasini(string instancia, etiquetasini etiquetasini)
        {
            // The id column is left to the database. SCOPE_IDENTITY() returns the identity created
            // by this INSERT in the same scope, and it is assigned to the output parameter.
            string sentencia = " INSERT INTO [etiquetasini]  " +
                                    "(" +
                                    "      seccion," +
                                    "      etiqueta," +
                                    "      valor" +
                                    "  )" +
                                    "  VALUES" +
                                    "  (" +
                                    "      @seccion," +
                                    "      @etiqueta," +
                                    "      @valor" +
                                    "  ) " +
                                    "  SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter sqlRetorno = new SqlParameter();
            sqlRetorno.DbType = DbType.Int32;
            sqlRetorno.ParameterName = "@idRetorno";
            sqlRetorno.Value = 0;
            // The output direction lets the factory return the value written by SET @idRetorno.
            // After execution, Value holds the new id, which is then converted to int.
            sqlRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, crearParametrosEtiquetasini(etiquetasini), sqlRetorno);

            return Convert.ToInt32(sqlRetorno.Value);
        }

        public void actualizarEtiquetasini(string instancia, etiquetasini etiquetasini)
        {
            // The lookup is by seccion and etiqueta, not by id, so the id on the incoming object
            // is ignored when deciding between update and insert.
            etiquetasini etiquetasAActualizar = buscarEtiquetasini(instancia, etiquetasini.seccion, etiquetasini.etiqueta);

            if (etiquetasAActualizar != null)
            {
                // Only valor is copied onto the stored row, so the UPDATE keeps that row's own id
                // and leaves seccion and etiqueta unchanged.
                etiquetasAActualizar.valor = etiquetasini.valor;
                string sentencia = " UPDATE [etiquetasini] " +
                                    "  SET " +
                                    "      valor = @valor" +
                                    "  WHERE" +
                                    "      id = @id";

                int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, crearParametrosEtiquetasini(etiquetasAActualizar));
            }
            else {
                // If no row exists for that section and label, a new row is inserted with the
                // incoming values.
                int nuevoId = crearEtiquetasini(instancia, etiquetasini);
            }
        }

        /// <summary>
        /// Each item is upserted in order with its own lookup and write. An exception stops the
        /// loop at that item, and the remaining items are not processed.
        /// </summary>
        public void actualizarListaEtiquetasini(string instancia, IEnumerable<etiquetasini> lista)
        {
            foreach (var aux in lista)
            {
                actualizarEtiquetasini(instancia, aux);
            }
        }

        public void eliminarEtiquetasini(string instancia, int id)
        {
            string sentencia = " DELETE [etiquetasini]  " +
                    "  WHERE" +
                    "      id = @id ";



            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);
        }

        /// <summary>
        /// Convert.ToInt32 throws on DBNull, so id must be present, while the three text columns go
        /// through the factory's nullable string helper.
        /// </summary>
        etiquetasini getEtiquetasiniFromDataRow(DataRow fila)
        {
            
                etiquetasini dato = new etiquetasini();
                dato.id = Convert.ToInt32(fila["id"]);
                dato.seccion = FactoriaConexionSqlServer.getNullableString(fila["seccion"]);
                dato.etiqueta = FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
                dato.valor = FactoriaConexionSqlServer.getNullableString(fila["valor"]);
                return dato;
        }

        public etiquetasini buscarEtiquetasini(string instancia, int id)
        {
            string sentencia = " SELECT * FROM [etiquetasini] " +
                    "  WHERE" +
                    "      id = @id ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getEtiquetasiniFromDataRow(fila);
            }
            else
                return null;
        }


        /// <summary>
        /// If the same section and label appear in more than one row, only the first row returned
        /// is used, and actualizarEtiquetasini then updates only that one.
        /// </summary>
        public etiquetasini buscarEtiquetasini(string instancia, string seccion, string etiqueta)
        {
            string sentencia = " SELECT * FROM [etiquetasini] " +
                    "  WHERE" +
                    "      seccion = @seccion AND " +
                    "      etiqueta = @etiqueta ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "seccion", seccion));
            parametros.Add(new Parametro(DbType.String, "etiqueta", etiqueta));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getEtiquetasiniFromDataRow(fila);
            }
            else
                return null;
        }


        public DataTable ObtenerListadoEtiquetasini(string instancia, string seccion = "")
        {
              DataTable tabla;
              string sentencia = " SELECT * FROM [etiquetasini] ";
            // A null or empty seccion skips both the WHERE clause and the parameter, so the whole
            // table is returned.
            if (!String.IsNullOrEmpty(seccion)) { 
                sentencia += " WHERE seccion = @seccion";



                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.String, "seccion", seccion)); 
                tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);
            }
            else
                tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia);
            
            return tabla;
        }
    
    }
}
