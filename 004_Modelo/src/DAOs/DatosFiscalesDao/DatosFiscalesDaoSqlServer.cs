namespace Modelo.DAOs.DatosFiscalesDao
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Modelo.Configuracion;
    using Modelo.DAOs.Factorias;
    using Modelo.Entidades;

    /// <summary>
    /// Permite crear objetos de acceso a datos
    /// </summary>
    public class DatosFiscalesDaoSqlServer
    {
        #region Business
        /// <summary>
        /// Método que devuelve el identificador de la tabla de la que pertenecen los datos fiscales
        /// </summary>
        /// <param name="tipo">Según el tipo de dato fiscal</param>
        /// <param name="contrario">Si es del cliente o de la instancia externa</param>
        /// <returns>Array con la tabla y el campo de la tabla al que pertenecen los datos</returns>
        private string[] GetTablaCodigo(Tipo tipo, bool contrario)
        {
            // Every table name that reaches the formatted SQL in this class comes from this
            // switch. Callers never pass table or column names of their own.
            switch (tipo)
            {
                case Tipo.IAE:
                    // Element 0 is the table and element 1 is the code column. Every caller
                    // indexes the array this way.
                    return new string[] { contrario ? "contiae" : "cliiae", contrario ? "icodclicon" : "icodcli" };
                case Tipo.Resultados:
                    return new string[] { contrario ? "contresult" : "cliresult", contrario ? "icodclicon" : "icodcli" };
                case Tipo.ImpSoc:
                    return new string[] { contrario ? "contsocie" : "clisocie", contrario ? "icodclicon" : "icodcli" };
                case Tipo.IRPF:
                    return new string[] { contrario ? "contirpf" : "cliirpf", contrario ? "icodclicon" : "icodcli" };
                case Tipo.BaseImpComp:
                    return new string[] { contrario ? "contbase" : "clibase", contrario ? "icodclicon" : "icodcli" };
                case Tipo.IVA:
                    return new string[] { contrario ? "contiva" : "cliiva", contrario ? "icodclicon" : "icodcli" };
                case Tipo.IVAcomp:
                    return new string[] { contrario ? "contivaco" : "cliivaco", contrario ? "icodclicon" : "icodcli" };
                // Alquileres and any value not listed above fall through to the rental tables. A
                // new Tipo member needs its own case, or it will be treated as rentals.
                default:
                    return new string[] { contrario ? "contalquiler" : "clialquiler", contrario ? "icodclicon" : "icodcli" };
            }
        }

        /// <summary>
        /// Buscar la siguiente linea para un cliente
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="ntabla">Tabla en la que pertenece</param>
        /// <param name="campo">Campo con el icodcli</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <returns>Devuelve la línea siguiente</returns>
        private int GetLinea(string instancia, int numEmpresa, string ntabla, string campo, int icodcli)
        {
            // MAX over an empty set gives a single row holding NULL, not zero rows. That is why
            // Rows[0] can always be read here.
            string sql = "SELECT MAX(linea) as 'maxcodigo' "
                + string.Format("FROM {0} WHERE {1} = @icodcli", ntabla, campo);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            // A client with no lines yet gives DBNull, which is read as 0. For example, no rows
            // gives 0 + 1 = 1, and a highest line of 4 gives 5.
            int codigo = datos.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)datos.Rows[0]["maxcodigo"];
            // The next line is the highest existing one plus one, counted per client and table,
            // not per date. Lines freed by deletes are not reused unless they were the highest.
            return codigo + 1; 
        }

        /// <summary>
        /// Operación que permite borrar determinados datos fiscales
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenecen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli al que pertenecen</param>
        /// <param name="fecha">Fecha de los datos a eliminar</param>
        /// <param name="linea">Línea de los datos a eliminar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <param name="tipo">Según el tipo de dato fiscal a eliminar</param>
        public void borrarElemento(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario, Tipo tipo)
        {
            string[] tablaCampo = GetTablaCodigo(tipo, contrario);
            // All three keys must match. The same line under another date is left alone, and a
            // wrong date deletes nothing.
            string sql = string.Format("DELETE {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha ", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // When nothing was deleted it throws, so a delete with keys that do not exist is
            // reported to the caller and not ignored silently.
            if (filasAfectadas == 0)
            {
                // The message puts the table name right after the line with no space between them.
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + tablaCampo[0]);
            }
        }
        #endregion

        #region IAE
        /// <summary>
        /// Obtener parámetros para IAE
        /// </summary>
        /// <param name="iae">Iae</param>
        /// <returns>Devuelve la lista de parámetros para IAE</returns>
        public List<Parametro> crearParametrosIAE(cliiae iae)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", iae.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", iae.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", iae.fecha));
            // fechaBaja is sent even when the update sets only some columns. Parameters the SQL
            // does not name are simply not used.
            parametros.Add(new Parametro(DbType.DateTime, "fechaBaja", iae.fechaBaja));
            parametros.Add(new Parametro(DbType.String, "iae", iae.iae));
            parametros.Add(new Parametro(DbType.String, "tipo", iae.tipo));
            parametros.Add(new Parametro(DbType.String, "estado", iae.estado));
            return parametros;
        }

        /// <summary>
        /// Obtener el objeto IAE de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <returns>Devuelve el IAE obtenido del datatable</returns>
        private cliiae getCliiaeFromDataTable(DataTable data, int icodcli, int linea)
        {
            cliiae iae = new cliiae();
            // An empty result means the client, line and date did not match. This throws and never
            // returns an empty object.
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                // The value is read from the column named icodcli in the result row.
                iae.icodcli = Convert.ToInt32(reg["icodcli"]);
                iae.linea = Convert.ToInt32(reg["linea"]);
                iae.fecha = Convert.ToDateTime(reg["fecha"]);
                // The nullable helpers are used for columns that may be NULL. Code, line and date
                // are converted directly, so they are expected to be present.
                iae.fechaBaja = FactoriaConexionSqlServer.getNullableDateTime(reg["fechaBaja"]);
                iae.estado = FactoriaConexionSqlServer.getNullableString(reg["estado"]);
                iae.tipo = FactoriaConexionSqlServer.getNullableString(reg["tipo"]);
                iae.iae = FactoriaConexionSqlServer.getNullableString(reg["iae"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " cliiae");
            }

            return iae;
        }

        /// <summary>
        /// Crear un IAE
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="iae">Iae</param>
        /// <param name="contrario">IAE de la otra instancia</param>
        public void crearIAE(string instancia, int numEmpresa, cliiae iae, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IAE, contrario);
            // The line is fetched before the INSERT and written back into the caller's object.
            // After the call, the object carries the line the row was stored under.
            iae.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], iae.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, iae, tipo, estado, fechabaja) ", tablaCampo[1])
                + "VALUES (@icodcli, @linea, @fecha, @iae, @tipo, @estado, @fechabaja) ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIAE(iae));
            // Zero affected rows is raised as not found, the same way as in updates and deletes.
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(iae.icodcli.ToString() + " " + iae.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar un IAE
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha del IAE a buscar</param>
        /// <param name="linea">Línea del IAE a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve un IAE</returns>
        public cliiae buscarIAE(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IAE, contrario);
            string sql = string.Format("SELECT {0} AS icodcli,  fecha, linea, iae, tipo, estado, fechabaja ", tablaCampo[1])
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getCliiaeFromDataTable(data, icodcli, linea);
        }

        /// <summary>
        /// Actualizar un IAE
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="iae">IAE a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarIAE(string instancia, int numEmpresa, cliiae iae, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IAE, contrario);
            // The key columns are left out of SET, so an IAE cannot be moved to another date or
            // line through this method.
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "iae = @iae, tipo = @tipo, estado = @estado, fechabaja = @fechabaja "
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIAE(iae));
            // The update throws when no row matched the client, line and date held in the object.
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(iae.icodcli.ToString() + " " + iae.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todos los IAEs
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger los IAEs</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve los IAEs</returns>
        public DataTable obtenerIAE(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IAE, contrario);
            string sql = string.Format("select {0}, fecha, linea, iae, tipo, estado, fechabaja ", tablaCampo[1])
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        #region Resultado
        /// <summary>
        /// Obtener parámetros para resultado
        /// </summary>
        /// <param name="resultado">Resultado</param>
        /// <returns>Devuelve la lista de parámetros para resultado</returns>
        public List<Parametro> crearParametrosResultado(cliresult resultado)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", resultado.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", resultado.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", resultado.fecha));
            parametros.Add(new Parametro(DbType.Double, "resultado", resultado.resultado));
            return parametros;
        }

        /// <summary>
        /// Obtener el objeto Resultado de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <returns>Devuelve el resultado obtenido del datatable</returns>
        private cliresult getCliresultFromDataTable(DataTable data, int icodcli, int linea)
        {
            cliresult resultado = new cliresult();
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                resultado.icodcli = Convert.ToInt32(reg["icodcli"]);
                resultado.linea = Convert.ToInt32(reg["linea"]);
                resultado.fecha = Convert.ToDateTime(reg["fecha"]);
                // The amount may be NULL in the table, so it is read through the nullable helper.
                resultado.resultado = FactoriaConexionSqlServer.getNullableDouble(reg["resultado"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " cliresult");
            }

            return resultado;
        }

        /// <summary>
        /// Crear un resultado
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="resultado">Resultado</param>
        /// <param name="contrario">Resultado de la instancia externa</param>
        public void crearResultado(string instancia, int numEmpresa, cliresult resultado, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Resultados, contrario);
            // The line is assigned before the INSERT and stays on the passed object, so the caller
            // can find the new row by client, date and line.
            resultado.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], resultado.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, resultado) ", tablaCampo[1])
                + "VALUES (@icodcli, @linea, @fecha, @resultado) ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosResultado(resultado));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(resultado.icodcli.ToString() + " " + resultado.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar un resultado
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha del resultado a buscar</param>
        /// <param name="linea">Línea del resultado a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve un resultado</returns>
        public cliresult buscarResultado(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Resultados, contrario);
            string sql = string.Format("SELECT {0} AS icodcli, fecha, linea, resultado ", tablaCampo[1])
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getCliresultFromDataTable(data, icodcli, linea);
        }

        /// <summary>
        /// Actualizar un resultado
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="resultado">Resultado a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarResultado(string instancia, int numEmpresa, cliresult resultado, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Resultados, contrario);
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "resultado = @resultado "
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosResultado(resultado));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(resultado.icodcli.ToString() + " " + resultado.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todos los resultados
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger los resultados</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve los resultados</returns>
        public DataTable obtenerResultados(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Resultados, contrario);
            string sql = string.Format("select {0}, fecha, linea, resultado ", tablaCampo[1])
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        #region Impsociedades
        /// <summary>
        /// Obtener parámetros para impsocie
        /// </summary>
        /// <param name="impsocie">Impsocie</param>
        /// <returns>Devuelve la lista de parámetros para impsocie</returns>
        public List<Parametro> crearParametrosImpSociedades(clisocie impsocie)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", impsocie.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", impsocie.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", impsocie.fecha));
            parametros.Add(new Parametro(DbType.Double, "impsocie", impsocie.impsocie));
            parametros.Add(new Parametro(DbType.String, "tipo", impsocie.tipo));
            return parametros;
        }

        /// <summary>
        /// Obtener el objeto Impsocie de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <returns>Devuelve el impsocie obtenido del datatable</returns>
        private clisocie getClisocieFromDataTable(DataTable data, int icodcli, int linea)
        {
            clisocie impsocie = new clisocie();
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                impsocie.icodcli = Convert.ToInt32(reg["icodcli"]);
                impsocie.linea = Convert.ToInt32(reg["linea"]);
                impsocie.fecha = Convert.ToDateTime(reg["fecha"]);
                impsocie.tipo = FactoriaConexionSqlServer.getNullableString(reg["tipo"]);
                impsocie.impsocie = FactoriaConexionSqlServer.getNullableDouble(reg["impsocie"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " clisocie");
            }

            return impsocie;
        }

        /// <summary>
        /// Crear un impsocie
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="impsociedades">Impsocie</param>
        /// <param name="contrario">Impsocie de la instancia externa</param>
        public void crearImpSociedades(string instancia, int numEmpresa, clisocie impsociedades, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.ImpSoc, contrario);
            // The new line is written into the passed object before building the parameters, which
            // read it from there.
            impsociedades.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], impsociedades.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, impsocie, tipo) ", tablaCampo[1])
                + "VALUES (@icodcli, @linea, @fecha, @impsocie, @tipo) ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosImpSociedades(impsociedades));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(impsociedades.icodcli.ToString() + " " + impsociedades.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar un impsocie
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha del impsocie a buscar</param>
        /// <param name="linea">Línea del impsocie a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve un impsocie</returns>
        public clisocie buscarImpSociedades(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.ImpSoc, contrario);
            string sql = string.Format("SELECT {0} AS icodcli,  fecha, linea, impsocie, tipo ", tablaCampo[1])
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getClisocieFromDataTable(data, icodcli, linea);
        }

        /// <summary>
        /// Actualizar un impsocie
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="impsociedades">Impsocie a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarImpSociedades(string instancia, int numEmpresa, clisocie impsociedades, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.ImpSoc, contrario);
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "impsocie = @impsocie, tipo = @tipo "
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosImpSociedades(impsociedades));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(impsociedades.icodcli.ToString() + " " + impsociedades.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todos los impsocie
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger los impsocie</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve los impsocie</returns>
        public DataTable obtenerImpSociedades(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.ImpSoc, contrario);
            string sql = string.Format("select {0}, fecha, linea, impsocie, tipo ", tablaCampo[1])
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        #region IRPF
        /// <summary>
        /// Obtener parámetros para IRPF
        /// </summary>
        /// <param name="irpf">IRPF</param>
        /// <returns>Devuelve la lista de parámetros para IRPF</returns>
        public List<Parametro> crearParametrosIRPF(cliirpf irpf)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", irpf.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", irpf.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", irpf.fecha));
            // This name must match "@Irfp" in the insert and the update, and the column read in
            // getCliirpfFromDataTable.
            parametros.Add(new Parametro(DbType.Double, "Irfp", irpf.Irfp));
            parametros.Add(new Parametro(DbType.String, "tipo", irpf.tipo));
            return parametros;
        }

        /// <summary>
        /// Obtener el objeto IRPF de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <returns>Devuelve el IRPF obtenido del datatable</returns>
        private cliirpf getCliirpfFromDataTable(DataTable data, int icodcli, int linea)
        {
            cliirpf irpf = new cliirpf();
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                irpf.icodcli = Convert.ToInt32(reg["icodcli"]);
                irpf.linea = Convert.ToInt32(reg["linea"]);
                irpf.fecha = Convert.ToDateTime(reg["fecha"]);
                irpf.tipo = FactoriaConexionSqlServer.getNullableString(reg["tipo"]);
                irpf.Irfp = FactoriaConexionSqlServer.getNullableDouble(reg["Irfp"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " cliirpf");
            }

            return irpf;
        }

        /// <summary>
        /// Crear un IRPF
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="irpf">IRPF</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void crearIRPF(string instancia, int numEmpresa, cliirpf irpf, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IRPF, contrario);
            // The line is set on the object first, because crearParametrosIRPF reads irpf.linea
            // for @linea.
            irpf.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], irpf.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, Irfp, tipo) ", tablaCampo[1])
                + "VALUES (@icodcli, @linea, @fecha, @Irfp, @tipo) ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIRPF(irpf));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(irpf.icodcli.ToString() + " " + irpf.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar un IRPF
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha del IRPF a buscar</param>
        /// <param name="linea">Línea del IRPF a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve un IRPF</returns>
        public cliirpf buscarIRPF(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IRPF, contrario);
            string sql = string.Format("SELECT {0} AS icodcli,  fecha, linea, Irfp, tipo ", tablaCampo[1])
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getCliirpfFromDataTable(data, icodcli, linea);
        }

        /// <summary>
        /// Actualizar un IRPF
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="irpf">IRPF a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarIRPF(string instancia, int numEmpresa, cliirpf irpf, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IRPF, contrario);
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "Irfp = @Irfp, tipo = @tipo "
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIRPF(irpf));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(irpf.icodcli.ToString() + " " + irpf.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todos los IRPF
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger los IRPF</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve los IRPF</returns>
        public DataTable obtenerIRPF(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IRPF, contrario);
            string sql = string.Format("select {0}, fecha, linea, irfp, tipo ", tablaCampo[1])
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        #region BaseImp
        /// <summary>
        /// Obtener parámetros para BaseImponible
        /// </summary>
        /// <param name="baseimp">BaseImponible</param>
        /// <returns>Devuelve la lista de parámetros para BaseImponible</returns>
        public List<Parametro> crearParametrosBaseImp(clibase baseimp)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", baseimp.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", baseimp.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", baseimp.fecha));
            parametros.Add(new Parametro(DbType.Double, "baseimp", baseimp.baseimp));
            return parametros;
        }

        /// <summary>
        /// Obtener el objeto BaseImp de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <returns>Devuelve el BaseImp obtenido del datatable</returns>
        private clibase getClibaseFromDataTable(DataTable data, int icodcli, int linea)
        {
            clibase baseimp = new clibase();
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                baseimp.icodcli = Convert.ToInt32(reg["icodcli"]);
                baseimp.linea = Convert.ToInt32(reg["linea"]);
                baseimp.fecha = Convert.ToDateTime(reg["fecha"]);
                baseimp.baseimp = FactoriaConexionSqlServer.getNullableDouble(reg["baseimp"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " clibase");
            }

            return baseimp;
        }

        /// <summary>
        /// Crear un BaseImp
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="baseimp">BaseImp</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void crearBaseImp(string instancia, int numEmpresa, clibase baseimp, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.BaseImpComp, contrario);
            // The line is taken from GetLinea and stored on the object before the parameters are
            // built from it.
            baseimp.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], baseimp.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, baseimp) ", tablaCampo[1])
                + "VALUES (@icodcli, @linea, @fecha, @baseimp) ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosBaseImp(baseimp));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(baseimp.icodcli.ToString() + " " + baseimp.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar una BaseImp
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha de la BaseImp a buscar</param>
        /// <param name="linea">Línea de la BaseImp a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve una BaseImp</returns>
        public clibase buscarBaseImp(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.BaseImpComp, contrario);
            string sql = string.Format("SELECT {0} AS icodcli, fecha, linea, baseimp ", tablaCampo[1])
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getClibaseFromDataTable(data, icodcli, linea);
        }

        /// <summary>
        /// Actualizar una BaseImp
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="baseimp">BaseImp a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarBaseImp(string instancia, int numEmpresa, clibase baseimp, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.BaseImpComp, contrario);
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "baseimp = @baseimp "
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosBaseImp(baseimp));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(baseimp.icodcli.ToString() + " " + baseimp.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todas las bases imponibles
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger las bases imponibles</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve las bases imponibles</returns>
        public DataTable obtenerBasesImp(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.BaseImpComp, contrario);
            string sql = string.Format("select {0}, fecha, linea, baseimp ", tablaCampo[1])
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        #region IVA
        /// <summary>
        /// Obtener parámetros para IVA
        /// </summary>
        /// <param name="iva">IVA</param>
        /// <returns>Devuelve la lista de parámetros para IVA</returns>
        public List<Parametro> crearParametrosIVA(cliiva iva)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", iva.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", iva.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", iva.fecha));
            parametros.Add(new Parametro(DbType.Double, "iva", iva.iva));
            parametros.Add(new Parametro(DbType.String, "tipo", iva.tipo));
            return parametros;
        }

        /// <summary>
        /// Obtener el objeto IVA de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <returns>Devuelve el IVA obtenido del datatable</returns>
        private cliiva getCliivaFromDataTable(DataTable data, int icodcli, int linea)
        {
            cliiva iva = new cliiva();
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                iva.icodcli = Convert.ToInt32(reg["icodcli"]);
                iva.linea = Convert.ToInt32(reg["linea"]);
                iva.fecha = Convert.ToDateTime(reg["fecha"]);
                iva.tipo = FactoriaConexionSqlServer.getNullableString(reg["tipo"]);
                iva.iva = FactoriaConexionSqlServer.getNullableDouble(reg["iva"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " cliiva");
            }

            return iva;
        }

        /// <summary>
        /// Crear un IVA
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="iva">IVA</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void crearIVA(string instancia, int numEmpresa, cliiva iva, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVA, contrario);
            // As in the other creators, the line is set on the object before its parameters are
            // built.
            iva.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], iva.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, iva, tipo) ", tablaCampo[1])
                + "VALUES (@icodcli, @linea, @fecha, @iva, @tipo) ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIVA(iva));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(iva.icodcli.ToString() + " " + iva.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar un IVA
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha del IVA a buscar</param>
        /// <param name="linea">Línea del IVA a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve un IVA</returns>
        public cliiva buscarIVA(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVA, contrario);
            string sql = string.Format("SELECT {0} AS icodcli,  fecha, linea, iva, tipo ", tablaCampo[1])
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getCliivaFromDataTable(data, icodcli, linea);
        }

        /// <summary>
        /// Actualizar un IVA
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="iva">IVA a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarIVA(string instancia, int numEmpresa, cliiva iva, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVA, contrario);
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "iva = @iva, tipo = @tipo "
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIVA(iva));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(iva.icodcli.ToString() + " " + iva.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todos los IVA
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger los IVAs</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve los IVAs</returns>
        public DataTable obtenerIVAs(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVA, contrario);
            string sql = string.Format("select {0}, fecha, linea, iva, tipo ", tablaCampo[1])
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        #region IVAcomp
        /// <summary>
        /// Obtener parámetros para IVAcomp
        /// </summary>
        /// <param name="ivaco">IVAcomp</param>
        /// <returns>Devuelve la lista de parámetros para IVAcomp</returns>
        public List<Parametro> crearParametrosIVAComp(cliivaco ivaco)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", ivaco.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", ivaco.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", ivaco.fecha));
            parametros.Add(new Parametro(DbType.Double, "iva", ivaco.iva));
            return parametros;
        }

        /// <summary>
        /// Obtener el objeto IVAcomp de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <returns>Devuelve el IVAcomp obtenido del datatable</returns>
        private cliivaco getCliivacoFromDataTable(DataTable data, int icodcli, int linea)
        {
            cliivaco ivaco = new cliivaco();
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                ivaco.icodcli = Convert.ToInt32(reg["icodcli"]);
                ivaco.linea = Convert.ToInt32(reg["linea"]);
                ivaco.fecha = Convert.ToDateTime(reg["fecha"]);
                ivaco.iva = FactoriaConexionSqlServer.getNullableDouble(reg["iva"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " cliivaco");
            }

            return ivaco;
        }

        /// <summary>
        /// Crear un IVAcomp
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="ivaco">IVAcomp</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void crearIVAComp(string instancia, int numEmpresa, cliivaco ivaco, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVAcomp, contrario);
            // The line is assigned on the object first, since crearParametrosIVAComp reads it for
            // @linea.
            ivaco.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], ivaco.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, iva) ", tablaCampo[1])
                + "VALUES (@icodcli, @linea, @fecha, @iva) ";
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIVAComp(ivaco));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(ivaco.icodcli.ToString() + " " + ivaco.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar un IVAcomp
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha del IVAcomp a buscar</param>
        /// <param name="linea">Línea del IVAcomp a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve un IVAcomp</returns>
        public cliivaco buscarIVAComp(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVAcomp, contrario);
            string sql = string.Format("SELECT {0} AS icodcli,  fecha, linea, iva ", tablaCampo[1])
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getCliivacoFromDataTable(data, icodcli, linea);
        }

        /// <summary>
        /// Actualizar un IVAcomp
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="ivaco">IVAcomp a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarIVAComp(string instancia, int numEmpresa, cliivaco ivaco, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVAcomp, contrario);
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "iva = @iva "
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosIVAComp(ivaco));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(ivaco.icodcli.ToString() + " " + ivaco.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todos los IVAcomp
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger los IVAcomp</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve los IVAcomp</returns>
        public DataTable obtenerIVAComp(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.IVAcomp, contrario);
            string sql = string.Format("select {0}, fecha, linea, iva ", tablaCampo[1])
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        #region Alquiler
        /// <summary>
        /// Obtener parámetros para alquiler
        /// </summary>
        /// <param name="alquiler">Alquiler</param>
        /// <param name="contrario">Alquiler de la instancia externa</param>
        /// <returns>Devuelve la lista de parámetros para alquiler</returns>
        public List<Parametro> crearParametrosAlquiler(clialquiler alquiler, bool contrario)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", alquiler.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", alquiler.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", alquiler.fecha));
            parametros.Add(new Parametro(DbType.String, "nomdue", alquiler.nomdue));
            parametros.Add(new Parametro(DbType.String, "dnidue", alquiler.dnidue));
            parametros.Add(new Parametro(DbType.String, "nomadm", alquiler.nomadm));
            parametros.Add(new Parametro(DbType.String, "tlfadm", alquiler.tlfadm));
            // The retention is sent as a 16-bit integer, and it is read back with
            // getNullableShort.
            parametros.Add(new Parametro(DbType.Int16, "retencion", alquiler.retencion));
            // The fourteen extra fields are added only for the client. The SQL built with
            // contrario set names none of them, so the two branches must stay in step with the
            // column tails in crearAlquiler and actualizarAlquiler.
            if (!contrario)
            {
                parametros.Add(new Parametro(DbType.String, "duracion", alquiler.duracion));
                parametros.Add(new Parametro(DbType.Double, "fianza", alquiler.fianza));
                parametros.Add(new Parametro(DbType.String, "dirLocal", alquiler.dirLocal));
                parametros.Add(new Parametro(DbType.String, "refCatastral", alquiler.refCatastral));
                parametros.Add(new Parametro(DbType.String, "telefonoLocal", alquiler.telefonoLocal));
                parametros.Add(new Parametro(DbType.String, "telefonoProp", alquiler.telefonoProp));
                parametros.Add(new Parametro(DbType.String, "superficie", alquiler.superficie));
                parametros.Add(new Parametro(DbType.String, "direccion", alquiler.direccion));
                parametros.Add(new Parametro(DbType.String, "poblacion", alquiler.poblacion));
                parametros.Add(new Parametro(DbType.String, "provincia", alquiler.provincia));
                parametros.Add(new Parametro(DbType.String, "codpostal", alquiler.codpostal));
                parametros.Add(new Parametro(DbType.String, "emailProp", alquiler.emailProp));
                parametros.Add(new Parametro(DbType.String, "emailAdmin", alquiler.emailAdmin));
                parametros.Add(new Parametro(DbType.String, "dniAdmin", alquiler.dniAdmin));
            }

            return parametros;
        }

        /// <summary>
        /// Obtener el objeto alquiler de un datatable
        /// </summary>
        /// <param name="data">Datatable</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="linea">Línea a buscar</param>
        /// <param name="contrario">Si el alquiler es de la instancia externa</param>
        /// <returns>Devuelve el alquiler obtenido del datatable</returns>
        private clialquiler getClialquilerFromDataTable(DataTable data, int icodcli, int linea, bool contrario)
        {
            clialquiler alquiler = new clialquiler();
            if (data.Rows.Count > 0)
            {
                DataRow reg = data.Rows[0];
                alquiler.icodcli = Convert.ToInt32(reg["icodcli"]);
                alquiler.linea = Convert.ToInt32(reg["linea"]);
                alquiler.fecha = Convert.ToDateTime(reg["fecha"]);
                alquiler.nomdue = FactoriaConexionSqlServer.getNullableString(reg["nomdue"]);
                alquiler.dnidue = FactoriaConexionSqlServer.getNullableString(reg["dnidue"]);
                alquiler.nomadm = FactoriaConexionSqlServer.getNullableString(reg["nomadm"]);
                alquiler.tlfadm = FactoriaConexionSqlServer.getNullableString(reg["tlfadm"]);
                alquiler.retencion = FactoriaConexionSqlServer.getNullableShort(reg["retencion"]);
                // The extra columns are read only for the client. The SELECT for the opposing
                // party leaves them out, so reading them there would fail on a missing column. For
                // contrario they keep the defaults of a new clialquiler.
                if (!contrario)
                {
                    alquiler.refCatastral = FactoriaConexionSqlServer.getNullableString(reg["refCatastral"]);
                    alquiler.telefonoLocal = FactoriaConexionSqlServer.getNullableString(reg["telefonoLocal"]);
                    alquiler.telefonoProp = FactoriaConexionSqlServer.getNullableString(reg["telefonoProp"]);
                    alquiler.superficie = FactoriaConexionSqlServer.getNullableString(reg["superficie"]);
                    alquiler.direccion = FactoriaConexionSqlServer.getNullableString(reg["direccion"]);
                    alquiler.poblacion = FactoriaConexionSqlServer.getNullableString(reg["poblacion"]);
                    alquiler.provincia = FactoriaConexionSqlServer.getNullableString(reg["provincia"]);
                    alquiler.codpostal = FactoriaConexionSqlServer.getNullableString(reg["codpostal"]);
                    alquiler.emailProp = FactoriaConexionSqlServer.getNullableString(reg["emailProp"]);
                    alquiler.emailAdmin = FactoriaConexionSqlServer.getNullableString(reg["emailAdmin"]);
                    alquiler.dniAdmin = FactoriaConexionSqlServer.getNullableString(reg["dniAdmin"]);
                    alquiler.duracion = FactoriaConexionSqlServer.getNullableString(reg["duracion"]);
                    alquiler.dirLocal = FactoriaConexionSqlServer.getNullableString(reg["dirLocal"]);
                    alquiler.fianza = FactoriaConexionSqlServer.getNullableDouble(reg["fianza"]);
                }
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli.ToString() + " " + linea.ToString() + " clialquiler");
            }

            return alquiler;
        }

        /// <summary>
        /// Crear un alquiler
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="alquiler">Alquiler</param>
        /// <param name="contrario">Alquiler de la instancia externa</param>
        public void crearAlquiler(string instancia, int numEmpresa, clialquiler alquiler, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Alquileres, contrario);
            // The line is counted over the table chosen by contrario, so client and opposing-party
            // rentals are numbered apart.
            alquiler.linea = GetLinea(instancia, numEmpresa, tablaCampo[0], tablaCampo[1], alquiler.icodcli);
            string sql = string.Format("INSERT INTO {0} ", tablaCampo[0])
                + string.Format("({0}, linea, fecha, nomdue, dnidue, nomadm, tlfadm, retencion {1}) ", tablaCampo[1], contrario ? string.Empty : ", duracion, fianza, dirLocal, refCatastral, telefonolocal, superficie, direccion, poblacion, provincia, codpostal, emailprop, telefonoProp, emailAdmin, dniAdmin ")
                + "VALUES "
                + string.Format("(@icodcli, @linea, @fecha, @nomdue, @dnidue, @nomadm, @tlfadm, @retencion {0}) ", contrario ? string.Empty : ", @duracion, @fianza, @dirLocal, @refCatastral, @telefonolocal, @superficie, @direccion, @poblacion, @provincia, @codpostal, @emailprop, @telefonoProp, @emailAdmin, @dniAdmin ");
            // The parameter list is also built from the same flag. With contrario set it holds
            // only the eight common values, which match the shorter column list above.
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosAlquiler(alquiler, contrario));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(alquiler.icodcli.ToString() + " " + alquiler.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Buscar un alquiler
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli a buscar</param>
        /// <param name="fecha">Fecha del alquiler a buscar</param>
        /// <param name="linea">Línea del alquiler a buscar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve un alquiler</returns>
        public clialquiler buscarAlquiler(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Alquileres, contrario);
            // This is the same column list as the insert and the listing. All three tails must
            // name the same columns for the client.
            string datosResto = ", duracion, fianza, dirLocal, refCatastral, telefonolocal, superficie, direccion, poblacion, provincia, codpostal, emailprop, telefonoProp, emailAdmin, dniAdmin ";
            // The SELECT tail is added only for the client. It is what makes the columns read in
            // getClialquilerFromDataTable present in the row.
            string sql = string.Format("SELECT {0} AS icodcli,  fecha, linea, nomdue, dnidue, nomadm, tlfadm, retencion {1} ", tablaCampo[1], contrario ? string.Empty : datosResto)
                + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return this.getClialquilerFromDataTable(data, icodcli, linea, contrario);
        }

        /// <summary>
        /// Actualizar un alquiler
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="alquiler">Alquiler a actualizar</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        public void actualizarAlquiler(string instancia, int numEmpresa, clialquiler alquiler, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Alquileres, contrario);
            // The tail opens with a comma so it follows "retencion = @retencion" directly. Its
            // trailing space keeps it apart from the WHERE that comes next.
            string datosResto = ", duracion = @duracion, fianza = @fianza, dirLocal = @dirLocal, refCatastral = @refCatastral, telefonolocal = @telefonolocal, superficie = @superficie, direccion = @direccion, poblacion = @poblacion, provincia = @provincia, codpostal = @codpostal, emailprop = @emailprop, telefonoProp = @telefonoProp, emailAdmin = @emailAdmin, dniAdmin = @dniAdmin ";
            string sql = string.Format("UPDATE {0} SET ", tablaCampo[0])
                + "nomdue = @nomdue, dnidue = @dnidue, nomadm = @nomadm, tlfadm = @tlfadm, "
                + string.Format("retencion = @retencion {0}", contrario ? string.Empty : datosResto)
                + string.Format("WHERE {0} = @icodcli AND linea = @linea AND fecha = @fecha", tablaCampo[1]);
            // The parameter list is built from the same flag as the SET clause, so both name the
            // same fields.
            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosAlquiler(alquiler, contrario));
            if (filasAfectadas == 0)
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(alquiler.icodcli.ToString() + " " + alquiler.linea.ToString() + " " + tablaCampo[0]);
            }
        }

        /// <summary>
        /// Obtener todos los alquileres
        /// </summary>
        /// <param name="instancia">Instancia a la que pertenece</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Icodcli del que coger los alquileres</param>
        /// <param name="contrario">Si es de la instancia externa</param>
        /// <returns>Devuelve los alquileres</returns>
        public DataTable obtenerAlquileres(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] tablaCampo = GetTablaCodigo(Tipo.Alquileres, contrario);
            string datosResto = ", duracion, fianza, dirLocal, refCatastral, telefonolocal, superficie, direccion, poblacion, provincia, codpostal, emailprop, telefonoProp, emailAdmin, dniAdmin ";
            // The tail after "retencion" is empty for the opposing party, so its list returns only
            // the common columns. Callers reading the extra columns from this table must check the
            // same flag.
            string sql = string.Format("select {0}, fecha,linea,nomdue,dnidue,nomadm,tlfadm, ", tablaCampo[1])
                + string.Format("retencion {0} ", contrario ? string.Empty : datosResto)
                + string.Format("from {0} where {1} = @icodcli", tablaCampo[0], tablaCampo[1]);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable data = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            return data;
        }
        #endregion

        /// <summary>
        /// Selects the table pair in GetTablaCodigo. The numeric values are explicit, so the
        /// members can be reordered without changing any stored value of a member.
        /// </summary>
        public enum Tipo : int
        {
            IAE = 0,
            Resultados = 1,
            ImpSoc = 2,
            IRPF = 3,
            BaseImpComp = 4,
            IVA = 5,
            IVAcomp = 6,
            /// <summary>
            /// This is also the case reached through the default branch of GetTablaCodigo.
            /// </summary>
            Alquileres = 7
        }
    }
}
