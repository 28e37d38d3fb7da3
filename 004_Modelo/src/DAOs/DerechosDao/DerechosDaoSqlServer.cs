using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;

namespace Modelo.DAOs.DerechosDao
{
    /// <summary>
    /// Clase que realiza las operaciones de acceso a los datos de la tabla de derechos sobre una base de datos SQL SERVER.
    /// </summary>
    public class DerechosDaoSqlServer
    {
        #region Constantes

        /// <summary>
        /// Column list shared by the read queries. The trailing space lets callers append "FROM
        /// ..." directly. It does not include bmodifimporte, so tables read through it lack that
        /// column.
        /// </summary>
        internal const string CONSULTA_DERECHOS = "SELECT indice, orden, descripcion, importe, origenimporte, campo, notas, ctapreser, ctaiva, ctairpf, fecha, referencia, tipo, tipounidad, idPestana ";
        
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Recoger campos de entrada de datos de la entidad derechos.
        /// </summary>
        /// <param name="derecho">objeto de entrada</param>
        /// <returns>lista de parámetros con datos</returns>
        private List<Parametro> recogerCampos(derechos derecho)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", derecho.indice));
            parametros.Add(new Parametro(DbType.Int32, "orden", derecho.orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", derecho.descripcion));
            parametros.Add(new Parametro(DbType.Decimal, "importe", derecho.importe));
            // origenimporte and bmodifimporte travel as Int16, matching the short values read back
            // in buscarDerecho.
            parametros.Add(new Parametro(DbType.Int16, "origenimporte", derecho.origenimporte));
            parametros.Add(new Parametro(DbType.String, "campo", derecho.campo));
            parametros.Add(new Parametro(DbType.String, "notas", derecho.notas));
            parametros.Add(new Parametro(DbType.String, "ctapreser", derecho.ctapreser));
            parametros.Add(new Parametro(DbType.String, "ctaiva", derecho.ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", derecho.ctairpf));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", derecho.fecha));
            parametros.Add(new Parametro(DbType.String, "referencia", derecho.referencia));
            parametros.Add(new Parametro(DbType.String, "tipo", derecho.tipo));
            parametros.Add(new Parametro(DbType.String, "tipounidad", derecho.tipounidad));
            parametros.Add(new Parametro(DbType.Int32, "idPestana", derecho.idPestana));
            parametros.Add(new Parametro(DbType.Int16, "bmodifimporte", derecho.bmodifimporte));

            return parametros;
        }
        
        #endregion

        #region Metodos Públicos

        /// <summary>
        /// Crear un derecho.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="derecho">objeto de entrada</param>
        public void crear (string instancia, int numEmpresa, derechos derecho)
        {
            string sqlConsulta = "INSERT INTO derechos (indice, orden, descripcion, importe, origenimporte, campo, notas, ctapreser, ctaiva, ctairpf, fecha, referencia, tipo, tipounidad, idPestana, bmodifimporte) " +
                                 "VALUES (@indice, @orden, @descripcion, @importe, @origenimporte, @campo, @notas, @ctapreser, @ctaiva, @ctairpf, @fecha, @referencia, @tipo, @tipounidad, @idPestana, @bmodifimporte)";

            List<Parametro> parametros = recogerCampos(derecho);

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);
        }

        /// <summary>
        /// Actualizar un derecho.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="indiceAntiguo">indice antiguo del derecho.</param>
        /// <param name="derecho">objeto de entrada</param>
        public void actualizar(string instancia, int numEmpresa, int indiceAntiguo, int ordenAntiguo, string descripcionAntigua, derechos derecho)
        {
            string sqlConsulta = "UPDATE derechos SET indice = @indice, descripcion = @descripcion, orden = @orden, importe = @importe, origenimporte = @origenimporte, campo = @campo, notas = @notas, ctapreser = @ctapreser, ctaiva = @ctaiva, " +
                                 "ctairpf = @ctairpf, fecha = @fecha, referencia = @referencia, tipo = @tipo, tipounidad = @tipounidad, idPestana = @idPestana, bmodifimporte = @bmodifimporte WHERE indice = @indiceAntiguo AND orden = @ordenAntiguo " +
                                 "AND descripcion = @descripcionAntigua ";

            // The old-key parameters are added after the field parameters, so their names must
            // stay distinct from the column names used in recogerCampos.
            List<Parametro> parametros = recogerCampos(derecho);
            parametros.Add(new Parametro(DbType.Int32, "indiceAntiguo", indiceAntiguo));
            parametros.Add(new Parametro(DbType.Int32, "ordenAntiguo", ordenAntiguo));
            parametros.Add(new Parametro(DbType.String, "descripcionAntigua", descripcionAntigua));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);
        }

        /// <summary>
        /// Eliminar un derecho.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="indice">índice del derecho</param>
        /// <param name="orden">orden del derecho</param>
        /// <param name="descripcion">descripción del derecho</param>
        public void eliminar(string instancia, int numEmpresa, int indice, int orden, string descripcion)
        {
            string sqlConsulta = "DELETE [derechos]  WHERE descripcion = @descripcion AND indice = @indice AND orden = @orden ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);

            if (resultado == 0) throw new InstanceNotFoundException(descripcion + " derechos");
        }

        /// <summary>
        /// Método que obtiene una derecho en función de su índice.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuari</param>
        /// <param name="indice">Indice de la derecho a buscar.</param>
        /// <returns>Una tabla con el resultado de la consulta.</returns>
        public DataTable obtenerDerechos(string instancia, int numEmpresa, int indice)
        {
            string sqlConsulta = CONSULTA_DERECHOS + "FROM [derechos] WHERE indice = @indice ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);
        }

        /// <summary>
        /// Método que obtiene todos los derechos.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuari</param>
        /// <returns>Una tabla con el resultado de la consulta.</returns>
        public DataTable obtenerTodosLosDerechos (string instancia, int numEmpresa)
        {
            string sqlConsulta = CONSULTA_DERECHOS + "FROM [derechos] ";

            List<Parametro> parametros = new List<Parametro>();

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);
        }

        /// <summary>
        /// Método que obtiene los derechos de una pestaña.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuari</param>
        /// <param name="idPestaña">Id de la pestaña de los derechos a buscar.</param>
        /// <returns>Una tabla con el resultado de la consulta.</returns>
        public DataTable obtenerDerechosPorPestaña(string instancia, int numEmpresa, int idPestaña)
        {
            string sqlConsulta = "SELECT indice, orden, descripcion, importe, origenimporte, campo, notas, ctapreser, ctaiva, ctairpf, fecha, referencia, tipo, tipounidad, idPestana, bmodifimporte " +
                                 "FROM [derechos] WHERE idPestana = @idPestana ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPestana", idPestaña));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);
        }

        /// <summary>
        /// Método que obtiene un derecho en función de su índice.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuari</param>
        /// <param name="indice">Índice del derecho de pago a buscar.</param>
        /// <returns>Una tabla con el resultado de la consulta.</returns>
        public DataTable ObtenerDerechosPorIndice(string instancia, int numEmpresa, int indice)
        {
            string sqlConsulta = CONSULTA_DERECHOS + "FROM [derechos] WHERE indice = @indice";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "indice", indice));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, listaParametros);
        }

        /// <summary>
        /// Actualizar todos los indices desde uno.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="indice">indice a partir del que actualizar</param>
        public void ActualizarDesdeIndice (string instancia, int numEmpresa, int indice)
        {
            // Rows whose indice equals @indice are not touched. Removing them before this runs
            // keeps them from merging with the rows that move down onto that value.
            string sqlConsulta = "UPDATE derechos SET indice = indice - 1 WHERE indice > @indice";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "indice", indice));


            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros, null);
        }

        /// <summary>
        /// Buscar un derecho por la descripción.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuario</param>
        /// <param name="indice">Indice de la derecho a buscar.</param>
        /// <param name="orden">Orden de la derecho a buscar.</param>
        /// <param name="descripcion">Descripción de la derecho a buscar.</param>
        /// <returns>El derecho encontrado o null si no existe.</returns>
        public derechos buscarDerecho(string instancia, int numEmpresa, int indice, int orden, string descripcion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

            string sqlConsulta = "SELECT " +
                "importe, origenimporte, campo, notas, ctapreser, ctaiva, ctairpf, fecha, referencia, tipo, tipounidad, idPestana, bmodifimporte " +
                "FROM derechos WHERE descripcion = @descripcion AND indice = @indice AND orden = @orden";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);

            // If several rows share the key, only the first returned is used.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];

                derechos d = new derechos();
                d.indice = indice;
                d.orden = orden;
                d.descripcion = descripcion;
                // The getNullable helpers turn DBNull into null, so empty columns come back as
                // null fields.
                d.campo = FactoriaConexionSqlServer.getNullableString(fila["campo"]);
                d.importe = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
                d.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
                d.origenimporte = FactoriaConexionSqlServer.getNullableShort(fila["origenimporte"]);
                d.ctapreser = FactoriaConexionSqlServer.getNullableString(fila["ctapreser"]);
                d.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
                d.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
                d.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
                d.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
                d.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
                d.tipounidad = FactoriaConexionSqlServer.getNullableString(fila["tipounidad"]);
                d.idPestana = FactoriaConexionSqlServer.getNullableInt(fila["idPestana"]);
                d.bmodifimporte = FactoriaConexionSqlServer.getNullableShort(fila["bmodifimporte"]);

                return d;

            }

            return null;
        }

        /// <summary>
        /// Método que obtiene el código del siguiente derecho a insertar en función del máximo valor.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuari</param>
        /// <param name="indice">Indice de la derecho a averiguar.</param>
        /// <returns>El orden de la siguiente derecho</returns>
        public int siguienteOrden(string instancia, int numEmpresa, int indice)
        {
            // Any failure, whether connection, conversion or query, is rethrown as
            // InstanceNotFoundException naming the indice. The original exception is not kept.
            try
            {
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "indice", indice));

                string selectQuery = "SELECT COALESCE(MAX(orden),-1) FROM derechos WHERE indice = @indice ";
                int num = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros));
                return num + 1;
            }
            catch (Exception)
            {
                throw new InstanceNotFoundException("siguiente orden de derecho no encontrado " + indice);
            }
        }

        /// <summary>
        /// Método que obtiene el código del siguiente derecho a insertar en función del máximo valor.
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">número de empresa del usuari</param>
        /// <param name="idPestana">Id de la pestaña del derecho a averiguar.</param>
        /// <returns>El orden de la siguiente derecho</returns>
        public int siguienteOrdenPorPestaña(string instancia, int numEmpresa, int? idPestana)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPestana", idPestana));

            string selectQuery = "SELECT COALESCE(MAX(orden),-1) FROM derechos WHERE idPestana = @idPestana ";
            int num = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros));

            return num + 1;
        }

        #region Métodos para los tabs del antiguo derechos

        /// <summary>
        /// Método para tomar la configuración de la antigua pestaña honorarios.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <returns>lista con los nombres de los grupos de honorarios</returns>
        public List<string> obtenerListaTiposHonorarios(string instancia)
        {
            List<string> listaTiposHonorarios = Parametr.obtenerContenidoFichero(instancia, "tabsDerechos.dat");

            // A new list replaces the empty one, so the defaults never touch the list returned by
            // obtenerContenidoFichero.
            if (listaTiposHonorarios.Count == 0)
            {
                listaTiposHonorarios = new List<string>();

                for (int i = 1; i < 16; i++)
                {
                    listaTiposHonorarios.Add("Grupo" + i);
                }
            }
            else
            {
                // Position i in the file list is paired with the key Hono{i}, counting from 0. A
                // stored name replaces the file entry, while a missing or empty value leaves the
                // file entry in place. The list length always follows the file.
                for (int i = 0; i < listaTiposHonorarios.Count; i++)
                {
                    //  Sacamos el nombre específico de cada Tab.
                    string nombreGrupo = GestJuri.leerValor(instancia, "Honorarios", string.Format("Hono{0}", i));

                    if (!string.IsNullOrEmpty(nombreGrupo))
                        listaTiposHonorarios[i] = nombreGrupo;
                }
            }

            return listaTiposHonorarios;
        }

        /// <summary>
        /// Método para tomar la configuración de la antigua pestaña servicios.
        /// </summary>
        /// <param name="instancia">base de datos del despacho</param>
        /// <returns>lista con los tipos de servicios</returns>
        public List<string> obtenerListaTiposServicios(string instancia)
        {
            return Parametr.obtenerContenidoFichero(instancia, "cbotipserv.dat");
        }

        #endregion


        /// <summary>
        /// Método para migrar los Honorarios de la pestaña antigua a las nuevas
        /// </summary>
        /// <param name="instancia">script relacionado con la base de datos a conectarse.</param>
        /// <param name="numEmpresa">número de la empresa en la que se está trabajando.</param>
        /// <param name="indiceAntiguo">número del índice antiguo donde se aplicaba la tabla del antiguo derechos.</param>
        /// <param name="idPestanaNueva">nuevo General.id donde será aplicado.</param>
        internal void migrarHonorariosAPestaña(string instancia, int numEmpresa, int indiceAntiguo, int idPestanaNueva)
        {
            string sqlConsulta = "UPDATE derechos " +
                                 " SET idPestana = @idPestana " +
                                 " WHERE indice = @indice ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indiceAntiguo));
            parametros.Add(new Parametro(DbType.Int32, "idPestana", idPestanaNueva));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlConsulta, parametros);
        }
        #endregion
    }
}
