/*
 * Reads and writes rows of the productos table in a SQL Server database picked per call by
 * instance name and company number. Each public method builds a SQL string with named parameters,
 * gets the connection through getConexionEmpresa, and passes both to the write, read or
 * single-value helper of FactoriaConexionSqlServer; the class keeps no state between calls. crear
 * and actualizar share the column-to-parameter mapping in CrearParametros, and crear writes the
 * new key back onto the product it was given. indice groups products and orden sequences them
 * within a group, and most queries are also scoped by tipooportunidad. A missing row or a failed
 * lookup is raised as InstanceNotFoundException.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.DAOs.ProductosDao
{
    public partial class ProductosDaoSqlServer
    {
        /// <summary>
        /// Inserts the product, sets its icodproducto to the generated key, and returns the
        /// affected row count from the write helper. On success that count is 1.
        /// </summary>
        public int crear(string instancia, int numEmpresa, productos producto)
        {
            // SCOPE_IDENTITY() is read in the same batch, so it returns the id created by this
            // INSERT and not one created by a trigger. notas2 to notas6 are written from the
            // values CrearParametros supplies.
            string sql = "INSERT INTO " + "productos" + " (fechaalta, referencia, nombre, precio, notas, notas2, notas3, notas4, notas5, notas6, deshabilitado, gama, familia, categoria, caracteristicas, ubicacion, precioventa, fechacompra, tipo, codigo, fuente, indice, orden, subcategoria, fpreciotarifa, subusu, tipooportunidad, etapa, puntos) " + "VALUES (@fechaalta, @referencia, @nombre, @precio, @notas, @notas2, @notas3, @notas4, @notas5, @notas6, @deshabilitado, @gama, @familia, @categoria, @caracteristicas, @ubicacion, @precioventa, @fechacompra, @tipo, @codigo, @fuente, @indice, @orden, @subcategoria, @fpreciotarifa, @subusu, @tipooportunidad, @etapa, @puntos )" + "SET @id = SCOPE_IDENTITY()";

            // This is the same parameter list actualizar uses, so every name it holds must have a
            // matching placeholder in the INSERT text.
            List<Parametro> parametros = CrearParametros(producto);

            // The key comes back through an output parameter. It is passed apart from the input
            // list so that its Value can be read after the batch has run.
            System.Data.SqlClient.SqlParameter parametroId = new System.Data.SqlClient.SqlParameter();
            parametroId.DbType = System.Data.DbType.Int32;
            parametroId.ParameterName = "@id";
            // 0 is only the starting value. SET @id in the batch overwrites it when the command
            // executes.
            parametroId.Value = 0;
            parametroId.Direction = System.Data.ParameterDirection.Output;

            int filasAgregadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, parametroId);

            // The product passed in is changed in place. After this call the caller's object
            // carries its new database id, and that id is what later actualizar and eliminar calls
            // on the same object use.
            producto.icodproducto = Convert.ToInt32(parametroId.Value);

            return filasAgregadas;
        }


        /// <summary>
        /// Overwrites every column in the SET list for the row with the product's icodproducto.
        /// tipooportunidad is not in that list, so it keeps the value it had after creation. The
        /// row count is not checked, so an id that matches no row changes nothing and raises no
        /// error.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, productos producto)
        {
            string sql = "UPDATE " + "productos" + " SET fechaalta = @fechaalta, referencia = @referencia, nombre = @nombre, precio = @precio, deshabilitado = @deshabilitado, notas = @notas, notas2 = @notas2, notas3 = @notas3, notas4 = @notas4, notas5 = @notas5, notas6 = @notas6, gama = @gama, familia = @familia, categoria = @categoria, caracteristicas = @caracteristicas, ubicacion = @ubicacion, precioventa = @precioventa, fechacompra = @fechacompra, tipo = @tipo, codigo = @codigo, fuente = @fuente, etapa = @etapa, indice = @indice, orden = @orden, subcategoria = @subcategoria, fpreciotarifa = @fpreciotarifa, subusu = @subusu, puntos = @puntos WHERE " + "icodproducto = @icodproducto";
            List<Parametro> parametros = CrearParametros(producto);
            // The key parameter is added after the shared list so CrearParametros stays usable for
            // the INSERT, which has no icodproducto placeholder.
            parametros.Add(new Parametro(DbType.Int32, "icodproducto", producto.icodproducto));
                       

            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Builds one parameter per writable column, named like the column and typed to match it
        /// (DateTime, String, Decimal, Boolean or Int32). Both the INSERT and the UPDATE bind from
        /// this list. To add a column, add it here and to both SQL strings. tipooportunidad is
        /// included here, but only the INSERT refers to it.
        /// </summary>
        private static List<Parametro> CrearParametros(productos producto)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaalta", producto.fechaalta));
            parametros.Add(new Parametro(DbType.String, "referencia", producto.referencia));
            parametros.Add(new Parametro(DbType.String, "nombre", producto.nombre));
            parametros.Add(new Parametro(DbType.Decimal, "precio", producto.precio));
            parametros.Add(new Parametro(DbType.String, "notas", producto.notas));
            // Boolean column. When reading, obtenerProductosHabilitados treats both NULL and 0 in
            // this column as enabled.
            parametros.Add(new Parametro(DbType.Boolean, "deshabilitado", producto.deshabilitado));
            parametros.Add(new Parametro(DbType.String, "gama", producto.gama));
            parametros.Add(new Parametro(DbType.String, "familia", producto.familia));
            parametros.Add(new Parametro(DbType.String, "categoria", producto.categoria));
            parametros.Add(new Parametro(DbType.String, "caracteristicas", producto.caracteristicas));
            parametros.Add(new Parametro(DbType.String, "ubicacion", producto.ubicacion));
            parametros.Add(new Parametro(DbType.Decimal, "precioventa", producto.precioventa));
            parametros.Add(new Parametro(DbType.Decimal, "fpreciotarifa", producto.fpreciotarifa));
            parametros.Add(new Parametro(DbType.DateTime, "fechacompra", producto.fechacompra));
            parametros.Add(new Parametro(DbType.String, "tipo", producto.tipo));
            parametros.Add(new Parametro(DbType.String, "codigo", producto.codigo));
            parametros.Add(new Parametro(DbType.String, "fuente", producto.fuente));
            // indice and orden are the grouping and sequence values that ReducirIndiceProductos
            // and siguienteOrden work on.
            parametros.Add(new Parametro(DbType.Int32, "indice", producto.indice));
            parametros.Add(new Parametro(DbType.Int32, "orden", producto.orden));
            parametros.Add(new Parametro(DbType.String, "subcategoria", producto.subcategoria));
            parametros.Add(new Parametro(DbType.Int32, "subusu", producto.subusu));
            parametros.Add(new Parametro(DbType.Int32, "tipooportunidad", producto.tipooportunidad));
            parametros.Add(new Parametro(DbType.String, "etapa", producto.etapa));
            parametros.Add(new Parametro(DbType.String, "notas2", producto.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", producto.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", producto.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", producto.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", producto.notas6));            
            parametros.Add(new Parametro(DbType.Decimal, "puntos", producto.puntos));            
            return parametros;
        }

        /// <summary>
        /// Deletes one product by key. It does not shift the indice of other rows;
        /// ReducirIndiceProductos does that and is called separately.
        /// </summary>
        public void eliminar(string instancia, int numEmpresa, int icodproducto)
        {
            string sql = "DELETE " + "[productos] " +" WHERE icodproducto = @icodproducto";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodproducto", icodproducto));

            int filasEliminadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Zero affected rows means no product had that key, and the caller gets
            // InstanceNotFoundException instead of a silent no-op. The message holds the id
            // followed by the table name.
            if (filasEliminadas == 0)
                throw new InstanceNotFoundException(icodproducto + " " + "productos");
        }

        /// <summary>
        /// Returns one DataTable with every product in a tipooportunidad scope, optionally filtered
        /// by enabled state. Each row also gets a display name for the subusu value.
        /// </summary>
        public DataTable obtenerTodosLosProductos(string instancia, int numEmpresa, int? tipooportunidad, bool? habilitados = null)
        {

            // The LEFT JOIN keeps products whose subusu has no matching subusu row. nombreusu is
            // 'Despacho' when subusu is 0, s.nombre when a match exists, and NULL otherwise.
            string sql = "SELECT p.icodproducto, p.fechaalta, p.referencia, p.nombre, p.precio, p.notas, p.notas2, p.notas3, p.notas4, p.notas5, p.notas6, p.deshabilitado, p.gama, p.familia, p.categoria, p.caracteristicas, p.ubicacion, p.precioventa, p.fechacompra, p.tipo, p.codigo, p.fuente, p.etapa, p.indice, p.orden, p.subcategoria, p.fpreciotarifa, p.subusu, case when p.subusu = 0 then 'Despacho' else s.nombre end as nombreusu, p.puntos FROM " + "[productos]" +" p LEFT JOIN subusu s on p.subusu = s.icodsubusu";
            List<Parametro> parametros = new List<Parametro>();


            // A positive value filters on that exact type. null, 0 or a negative number such as -1
            // all go to the else branch and select rows whose tipooportunidad is NULL or 0.
            if (tipooportunidad != null && tipooportunidad.Value>0)
            {
                sql += " WHERE p.tipooportunidad = @tipooportunidad";
                parametros.Add(new Parametro(DbType.Int32, "tipooportunidad", tipooportunidad));
            }
            else
                sql += " WHERE ISNULL(p.tipooportunidad,0)=0 "; //Cuando llega NUll carga los productos que no tiene tipo de oportunidad asignado
           
            // Appended with "and" because both branches above have already started the WHERE
            // clause.
            if (habilitados != null)
            {
                sql += " and p.deshabilitado = @deshabilitado ";
                // Inside this block habilitados is never null, so the value is its negation.
                // habilitados = true binds deshabilitado = false and returns enabled rows; false
                // returns disabled ones. Under SQL equality, rows whose deshabilitado is NULL
                // match neither value.
                parametros.Add(new Parametro(DbType.Boolean, "deshabilitado", habilitados == null ? null : !habilitados));
            }        


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
        }
        /// <summary>
        /// Decrements indice by one for every row whose indice is greater than index, within one
        /// tipooportunidad scope. With index 3 and rows at 2, 4 and 5, the rows become 2, 3 and 4,
        /// which closes the gap at 3. Rows at or below index are left alone.
        /// </summary>
        public void ReducirIndiceProductos(string instancia, int numEmpresa, int index, int? tipoOportunidad)
        {
            string sql = "update productos set indice = indice - 1 where indice > @indice";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", index));

            // A positive type limits the shift to that type. Otherwise only rows whose
            // tipoOportunidad IS NULL are shifted; unlike obtenerTodosLosProductos, rows stored
            // with 0 are not included.
            if (tipoOportunidad != null && tipoOportunidad > 0)
            {
                sql += " and tipoOportunidad = @tipoOpor";
                parametros.Add(new Parametro(DbType.Int32, "tipoOpor", tipoOportunidad));
            }
            else
                sql += " and tipoOportunidad is NULL ";

            // The affected row count is not used. Zero rows shifted is normal when index is the
            // highest in its scope.
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        /// <summary>
        /// Returns all products at one indice in one tipooportunidad scope, including the campo,
        /// campoNum and campoFecha columns. A positive type matches exactly; anything else matches
        /// only NULL tipooportunidad.
        /// </summary>
        public DataTable obtenerProductos(string instancia, int numEmpresa, int indice, int? tipooportunidad)
        {
            string sql = "SELECT icodproducto, fechaalta, referencia, nombre, precio, notas, notas2, notas3, notas4, notas5, notas6, deshabilitado, gama, familia, categoria, caracteristicas, ubicacion, precioventa, fechacompra, tipo, codigo, fuente, etapa, indice, orden, campo1,campo2,campo3,campo4,campo5,campo6,campo7,campo8,campo9,campo10,campo11,campo12,campo13,campo14,campo15,campo16,campo17,campo18,campo19,campo20,campo21,campo22,campoNum1,campoNum2,campoNum3,campoNum4,campoNum5,campoFecha1,campoFecha2,campoFecha3,campoFecha4,campoFecha5,campoFecha6,campoFecha7,campoFecha8, subcategoria, fpreciotarifa, subusu, notas2, notas3, notas4, notas5, notas6, puntos FROM " + "[productos]" +" WHERE indice = @indice";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            if (tipooportunidad != null && tipooportunidad.Value>0)
            {
                sql += " and tipooportunidad = @tipooportunidad";
                parametros.Add(new Parametro(DbType.Int32, "tipooportunidad", tipooportunidad));
            }
            else
                sql += " and tipooportunidad is null ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
        }
        /// <summary>
        /// Returns products at one indice that are enabled, meaning deshabilitado is NULL or 0.
        /// Unlike the other indice query, it applies no tipooportunidad filter and does not select
        /// the extra campo columns.
        /// </summary>
        public DataTable obtenerProductosHabilitados(string instancia, int numEmpresa, int indice)
        {
            string sql = "SELECT icodproducto, fechaalta, referencia, nombre, precio, notas, notas2, notas3, notas4, notas5, notas6, deshabilitado, gama, familia, categoria, caracteristicas, ubicacion, precioventa, fechacompra, tipo, codigo, fuente, etapa, indice, orden, subcategoria, fpreciotarifa, subusu FROM " + "[productos]" + " WHERE indice = @indice" + " AND" + " (deshabilitado IS NULL OR (deshabilitado IS NOT NULL AND deshabilitado = 0)) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
        }

        /// <summary>
        /// Returns the orden value that comes after the highest orden at this indice.
        /// tipooportunidad is not part of the filter.
        /// </summary>
        public int siguienteOrden(string instancia, int numEmpresa, int indice)
        {
            try
            {
                // With no rows, or only NULL orden values, MAX is NULL and COALESCE turns it into
                // -1, so the first orden is 0. With a maximum of 4 the result is 5.
                string sql = "SELECT COALESCE(MAX(orden), -1) FROM " + "[productos]" + " WHERE indice = @indice";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "indice", indice));
                // The direct (int) cast requires the scalar helper to return a boxed Int32. Any
                // other type throws here and ends up in the catch below.
                int ordenMaximo = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
                return ordenMaximo + 1;
            }
            catch (Exception e)
            {
                // Every failure inside the try, whether connection, query or cast, becomes this
                // exception with the indice in its message. The caught exception is not attached,
                // so its details are lost.
                throw new InstanceNotFoundException("siguiente orden de producto no encontrado " + indice);
            }
        }
        /// <summary>
        /// Loads one product by key into a productos object, including the extra campo, campoNum
        /// and campoFecha values, tipooportunidad, unidades, dcto, estado and comision that the
        /// list queries leave out. It throws InstanceNotFoundException when no row matches.
        /// </summary>
        public productos buscarProducto(string instancia, int numEmpresa, int icodproducto)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodproducto", icodproducto));
            string sql = "SELECT " +
                         " icodproducto, " +
                         " fechaalta, " +
                         " referencia, " +
                         " nombre, " +
                         " precio, " +
                         " notas, " +
                         " notas2, " +
                         " notas3, " +
                         " notas4, " +
                         " notas5, " +
                         " notas6, " +
                         " deshabilitado, " +
                         " gama, " +
                         " familia, " +
                         " categoria, " +
                         " caracteristicas, " +
                         " ubicacion, " +
                         " precioventa, " +
                         " fechacompra, " +
                         " tipo, " +
                         " codigo, " +
                         " fuente, " +
                         " etapa, " +
                         " indice, " +
                         " orden, " +
                         " tipooportunidad, " +
                         " unidades, " +
                         " campoNum1, " +
                         " campoNum2, " +
                         " campoNum3, " +
                         " campoNum4, " +
                         " campoNum5, " +
                         " campo1, " +
                         " campo2, " +
                         " campo3, " +
                         " campo4, " +
                         " campo5, " +
                         " campo6, " +
                         " campo7, " +
                         " campo8, " +
                         " campo9, " +
                         " campo10, " +
                         " campo11, " +
                         " campo12, " +
                         " campo13, " +
                         " campo14, " +
                         " campo15, " +
                         " campo16, " +
                         " campo17, " +
                         " campo18, " +
                         " campo19, " +
                         " campo20, " +
                         " campo21, " +
                         " campo22, " +
                         " campoFecha1, " +
                         " campoFecha2, " +
                         " campoFecha3, " +
                         " campoFecha4, " +
                         " campoFecha5, " +
                         " campoFecha6, " +
                         " campoFecha7, " +
                         " campoFecha8, " +
                         " fpreciotarifa, " +
                         " subcategoria, " +
                         " dcto, " +
                         " estado, " +
                         " comision, " +
                         " subusu, " +
                         " notas2, " +
                         " notas3, " +
                         " notas4, " +
                         " notas5, " +
                         " notas6, " +
                         " puntos " +
                         " FROM " +
                           "productos" +
                         "  WHERE " +
                         "icodproducto = @icodproducto";


            // Each value goes through a getNullable helper for its type, so columns that allow
            // NULL map to the entity's nullable members instead of throwing when cast.
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, null);
            if (datos.Rows.Count > 0)
            {
                // Only the first row is read. icodproducto is the key in the WHERE clause, so at
                // most one row is expected.
                DataRow fila = datos.Rows[0];
                productos producto = new productos();
                // The id is taken from the argument, not from the row. It is equal to the row's
                // value because the WHERE clause matched on it.
                producto.icodproducto = icodproducto;
                producto.fechaalta = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaalta"]);
                producto.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
                producto.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
                producto.precio = FactoriaConexionSqlServer.getNullableDecimal(fila["precio"]);
                producto.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
                producto.deshabilitado = FactoriaConexionSqlServer.getNullableBool(fila["deshabilitado"]);
                producto.gama = FactoriaConexionSqlServer.getNullableString(fila["gama"]);
                producto.familia = FactoriaConexionSqlServer.getNullableString(fila["familia"]);
                producto.categoria = FactoriaConexionSqlServer.getNullableString(fila["categoria"]);
                producto.caracteristicas = FactoriaConexionSqlServer.getNullableString(fila["caracteristicas"]);
                producto.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
                producto.precioventa = FactoriaConexionSqlServer.getNullableDecimal(fila["precioventa"]);
                producto.fechacompra = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacompra"]);
                producto.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
                producto.codigo = FactoriaConexionSqlServer.getNullableString(fila["codigo"]);
                producto.fuente = FactoriaConexionSqlServer.getNullableString(fila["fuente"]);
                producto.etapa = FactoriaConexionSqlServer.getNullableString(fila["etapa"]);
                producto.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
                producto.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
                producto.puntos = FactoriaConexionSqlServer.getNullableDecimal(fila["puntos"]);
                
                producto.tipooportunidad = FactoriaConexionSqlServer.getNullableInt(fila["tipooportunidad"]);
                producto.unidades = FactoriaConexionSqlServer.getNullableInt(fila["unidades"]);
                // The campoNum values are read as double, while precio, puntos, dcto and comision
                // are read as decimal. Keep each helper matched to the entity member's type.
                producto.campoNum1 = FactoriaConexionSqlServer.getNullableDouble(fila["campoNum1"]);
                producto.campoNum2 = FactoriaConexionSqlServer.getNullableDouble(fila["campoNum2"]);
                producto.campoNum3 = FactoriaConexionSqlServer.getNullableDouble(fila["campoNum3"]);
                producto.campoNum4 = FactoriaConexionSqlServer.getNullableDouble(fila["campoNum4"]);
                producto.campoNum5 = FactoriaConexionSqlServer.getNullableDouble(fila["campoNum5"]);
                producto.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
                producto.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
                producto.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
                producto.campo4 = FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
                producto.campo5 = FactoriaConexionSqlServer.getNullableString(fila["campo5"]);
                producto.campo6 = FactoriaConexionSqlServer.getNullableString(fila["campo6"]);
                producto.campo7 = FactoriaConexionSqlServer.getNullableString(fila["campo7"]);
                producto.campo8 = FactoriaConexionSqlServer.getNullableString(fila["campo8"]);
                producto.campo9 = FactoriaConexionSqlServer.getNullableString(fila["campo9"]);
                producto.campo10 = FactoriaConexionSqlServer.getNullableString(fila["campo10"]);
                producto.campo11 = FactoriaConexionSqlServer.getNullableString(fila["campo11"]);
                producto.campo12 = FactoriaConexionSqlServer.getNullableString(fila["campo12"]);
                producto.campo13 = FactoriaConexionSqlServer.getNullableString(fila["campo13"]);
                producto.campo14 = FactoriaConexionSqlServer.getNullableString(fila["campo14"]);
                producto.campo15 = FactoriaConexionSqlServer.getNullableString(fila["campo15"]);
                producto.campo16 = FactoriaConexionSqlServer.getNullableString(fila["campo16"]);
                producto.campo17 = FactoriaConexionSqlServer.getNullableString(fila["campo17"]);
                producto.campo18 = FactoriaConexionSqlServer.getNullableString(fila["campo18"]);
                producto.campo19 = FactoriaConexionSqlServer.getNullableString(fila["campo19"]);
                producto.campo20 = FactoriaConexionSqlServer.getNullableString(fila["campo20"]);
                producto.campo21 = FactoriaConexionSqlServer.getNullableString(fila["campo21"]);
                producto.campo22 = FactoriaConexionSqlServer.getNullableString(fila["campo22"]);
                producto.campoFecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha1"]);
                producto.campoFecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha2"]);
                producto.campoFecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha3"]);
                producto.campoFecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha4"]);
                producto.campoFecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha5"]);
                producto.campoFecha6 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha6"]);
                producto.campoFecha7 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha7"]);
                producto.campoFecha8 = FactoriaConexionSqlServer.getNullableDateTime(fila["campoFecha8"]);
                producto.fpreciotarifa = FactoriaConexionSqlServer.getNullableDecimal(fila["fpreciotarifa"]);
                producto.subcategoria = FactoriaConexionSqlServer.getNullableString(fila["subcategoria"]);
                producto.subusu = FactoriaConexionSqlServer.getNullableInt(fila["subusu"]);
                producto.dcto = FactoriaConexionSqlServer.getNullableDecimal(fila["dcto"]);
                producto.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
                producto.comision = FactoriaConexionSqlServer.getNullableDecimal(fila["comision"]);
                producto.notas2 = FactoriaConexionSqlServer.getNullableString(fila["notas2"]);
                producto.notas3 = FactoriaConexionSqlServer.getNullableString(fila["notas3"]);
                producto.notas4 = FactoriaConexionSqlServer.getNullableString(fila["notas4"]);
                producto.notas5 = FactoriaConexionSqlServer.getNullableString(fila["notas5"]);
                producto.notas6 = FactoriaConexionSqlServer.getNullableString(fila["notas6"]);
                
                return producto;
            }
            else
                throw new InstanceNotFoundException("Producto no encontrado " + icodproducto);
        }
    }

}
