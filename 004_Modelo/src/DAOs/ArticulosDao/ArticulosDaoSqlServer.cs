using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;
using System.Management.Instrumentation;
using Modelo.Servicios;
using Modelo.Factorias;
using Modelo.Servicios.ServicioPropiedadesAdjun;

namespace Modelo.DAOs.ArticulosDao
{
    public class ArticulosDaoSqlServer
    {

        /// <summary>
        /// Rellenar los parámetros necesarios para la ejecución de las consultas SQL donde se usa la entidad "articulos"
        /// </summary>
        /// <param name="articulo">artículo del que queremos rellenar los parámetros</param>
        /// <returns>Lista de parámetros rellena con todos los datos de la entidad "articulos"</returns>
        private List<Parametro> crearParametros(articulos articulo)
        {
            // One Parametro per column, with names matching the @placeholders in Create and
            // Update. The DbType chosen here decides how each value is sent, for example Int16 for
            // descatalogado and Decimal for prices.
            List<Parametro> parametrosConsulta = new List<Parametro>();

            // id is included for the WHERE of Update; Create passes it too but does not use it.
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", articulo.id));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "indice", articulo.indice));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "orden", articulo.orden));
            parametrosConsulta.Add(new Parametro(DbType.String, "descripcion", articulo.descripcion));
            parametrosConsulta.Add(new Parametro(DbType.String, "codigo", articulo.codigo));
            parametrosConsulta.Add(new Parametro(DbType.String, "referencia", articulo.referencia));
            parametrosConsulta.Add(new Parametro(DbType.Int16, "descatalogado", articulo.descatalogado));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "codprove", articulo.codprove));
            parametrosConsulta.Add(new Parametro(DbType.Double, "margen", articulo.margen));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "preciovenSI", articulo.preciovenSI));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "preciovenI", articulo.preciovenI));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "preciocoste", articulo.preciocoste));
            parametrosConsulta.Add(new Parametro(DbType.String, "familia", articulo.familia));
            parametrosConsulta.Add(new Parametro(DbType.String, "unidad", articulo.unidad));
            parametrosConsulta.Add(new Parametro(DbType.String, "tipo", articulo.tipo));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctaArt", articulo.ctaArt));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctaiva", articulo.ctaiva));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctairpf", articulo.ctairpf));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", articulo.fecha));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "iva", articulo.iva));
            parametrosConsulta.Add(new Parametro(DbType.String, "notas", articulo.notas));
            parametrosConsulta.Add(new Parametro(DbType.String, "ubicacion", articulo.ubicacion));
            parametrosConsulta.Add(new Parametro(DbType.Double, "stockR", articulo.stockR));
            parametrosConsulta.Add(new Parametro(DbType.Double, "stockV", articulo.stockV));
            parametrosConsulta.Add(new Parametro(DbType.Double, "stockM", articulo.stockM));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "PUMP", articulo.PUMP));
            parametrosConsulta.Add(new Parametro(DbType.Double, "PedProv", articulo.PedProv));
            parametrosConsulta.Add(new Parametro(DbType.Double, "PedClie", articulo.PedClie));
            parametrosConsulta.Add(new Parametro(DbType.String, "talla", articulo.talla));
            parametrosConsulta.Add(new Parametro(DbType.String, "color", articulo.color));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo1", articulo.campo1));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo2", articulo.campo2));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo3", articulo.campo3));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo4", articulo.campo4));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo5", articulo.campo5));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo6", articulo.campo6));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo7", articulo.campo7));
            parametrosConsulta.Add(new Parametro(DbType.String, "campo8", articulo.campo8));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "campofecha1", articulo.campofecha1));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "campofecha2", articulo.campofecha2));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "campofecha3", articulo.campofecha3));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "campofecha4", articulo.campofecha4));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctafrArt", articulo.ctafrArt));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctafriva", articulo.ctafriva));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctafrirpf", articulo.ctafrirpf));
            parametrosConsulta.Add(new Parametro(DbType.Double, "stockMax", articulo.stockMax));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idalmacen", articulo.idalmacen));
            parametrosConsulta.Add(new Parametro(DbType.String, "tipounidad", articulo.tipounidad));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "tipomargen", articulo.tipomargen));
            parametrosConsulta.Add(new Parametro(DbType.Double, "pormargen", articulo.pormargen));
            parametrosConsulta.Add(new Parametro(DbType.Double, "stockkit", articulo.stockkit));
            parametrosConsulta.Add(new Parametro(DbType.String, "notas2", articulo.notas2));
            parametrosConsulta.Add(new Parametro(DbType.String, "notas3", articulo.notas3));
            parametrosConsulta.Add(new Parametro(DbType.String, "notas4", articulo.notas4));
            parametrosConsulta.Add(new Parametro(DbType.String, "notas5", articulo.notas5));
            parametrosConsulta.Add(new Parametro(DbType.String, "notas6", articulo.notas6));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "codificacion", articulo.codificacion));
            parametrosConsulta.Add(new Parametro(DbType.String, "codigobarras", articulo.codigobarras));
            parametrosConsulta.Add(new Parametro(DbType.String, "tipomedicacion", articulo.tipomedicacion));
            parametrosConsulta.Add(new Parametro(DbType.String, "tipoalmacen", articulo.tipoalmacen));
            parametrosConsulta.Add(new Parametro(DbType.String, "tipoenvase", articulo.tipoenvase));
            parametrosConsulta.Add(new Parametro(DbType.String, "notasmed", articulo.notasmed));
            parametrosConsulta.Add(new Parametro(DbType.String, "notasmed2", articulo.notasmed2));
            parametrosConsulta.Add(new Parametro(DbType.String, "notasmed3", articulo.notasmed3));
            parametrosConsulta.Add(new Parametro(DbType.String, "notasmed4", articulo.notasmed4));
            parametrosConsulta.Add(new Parametro(DbType.String, "notasmed5", articulo.notasmed5));
            parametrosConsulta.Add(new Parametro(DbType.String, "notasmed6", articulo.notasmed6));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idpactivos", articulo.idpactivos));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idPestana", articulo.idPestana));
            parametrosConsulta.Add(new Parametro(DbType.String, "propiedad1", articulo.propiedad1));
            parametrosConsulta.Add(new Parametro(DbType.String, "propiedad2", articulo.propiedad2));
            parametrosConsulta.Add(new Parametro(DbType.String, "propiedad3", articulo.propiedad3));
            parametrosConsulta.Add(new Parametro(DbType.String, "propiedad4", articulo.propiedad4));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "propfecha1", articulo.propfecha1));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "propfecha2", articulo.propfecha2));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "propfecha3", articulo.propfecha3));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "propfecha4", articulo.propfecha4));

            return parametrosConsulta;
        }

        /// <summary>
        /// Creación del registro en la tabla "articulos" con los datos del artículo recibido por parámetro
        /// </summary>
        /// <returns>1 si se ha introducido correctamente, 0 en caso contrario</returns>
        public int Create(string instancia, int numEmpresa, articulos articulo)
        {
            // The column list and the VALUES list must stay in the same order and length. Every
            // @name must have a matching entry in crearParametros, or the command fails for a
            // missing parameter.
            string sqlCmd = " INSERT INTO [articulos] " +
                " (" +
                "      indice," +
                "      orden," +
                "      descripcion," +
                "      codigo," +
                "      referencia," +
                "      descatalogado," +
                "      codprove," +
                "      margen," +
                "      preciovenSI," +
                "      preciovenI," +
                "      preciocoste," +
                "      familia," +
                "      unidad," +
                "      tipo," +
                "      ctaArt," +
                "      ctaiva," +
                "      ctairpf," +
                "      fecha," +
                "      iva," +
                "      notas," +
                "      ubicacion," +
                "      stockR," +
                "      stockV," +
                "      stockM," +
                "      PUMP," +
                "      PedProv," +
                "      PedClie," +
                "      talla," +
                "      color," +
                "      campo1," +
                "      campo2," +
                "      campo3," +
                "      campo4," +
                "      campo5," +
                "      campo6," +
                "      campo7," +
                "      campo8," +
                "      campofecha1," +
                "      campofecha2," +
                "      campofecha3," +
                "      campofecha4," +
                "      ctafrArt," +
                "      ctafriva," +
                "      ctafrirpf," +
                "      stockMax," +
                "      idalmacen," +
                "      tipounidad," +
                "      tipomargen," +
                "      pormargen," +
                "      stockkit," +
                "      notas2," +
                "      notas3," +
                "      notas4," +
                "      notas5," +
                "      notas6," +
                "      codificacion," +
                "      codigobarras," +
                "      tipomedicacion," +
                "      tipoalmacen," +
                "      tipoenvase," +
                "      notasmed," +
                "      notasmed2," +
                "      notasmed3," +
                "      notasmed4," +
                "      notasmed5," +
                "      notasmed6," +
                "      idpactivos," +
                "      idPestana," +
                "      propiedad1," +
                "      propiedad2," +
                "      propiedad3," +
                "      propiedad4," +
                "      propfecha1," +
                "      propfecha2," +
                "      propfecha3," +
                "      propfecha4" +
                "  )" +
                "  VALUES" +
                "  (" +
                "      @indice," +
                "      @orden," +
                "      @descripcion," +
                "      @codigo," +
                "      @referencia," +
                "      @descatalogado," +
                "      @codprove," +
                "      @margen," +
                "      @preciovenSI," +
                "      @preciovenI," +
                "      @preciocoste," +
                "      @familia," +
                "      @unidad," +
                "      @tipo," +
                "      @ctaArt," +
                "      @ctaiva," +
                "      @ctairpf," +
                "      @fecha," +
                "      @iva," +
                "      @notas," +
                "      @ubicacion," +
                "      @stockR," +
                "      @stockV," +
                "      @stockM," +
                "      @PUMP," +
                "      @PedProv," +
                "      @PedClie," +
                "      @talla," +
                "      @color," +
                "      @campo1," +
                "      @campo2," +
                "      @campo3," +
                "      @campo4," +
                "      @campo5," +
                "      @campo6," +
                "      @campo7," +
                "      @campo8," +
                "      @campofecha1," +
                "      @campofecha2," +
                "      @campofecha3," +
                "      @campofecha4," +
                "      @ctafrArt," +
                "      @ctafriva," +
                "      @ctafrirpf," +
                "      @stockMax," +
                "      @idalmacen," +
                "      @tipounidad," +
                "      @tipomargen," +
                "      @pormargen," +
                "      @stockkit," +
                "      @notas2," +
                "      @notas3," +
                "      @notas4," +
                "      @notas5," +
                "      @notas6," +
                "      @codificacion," +
                "      @codigobarras," +
                "      @tipomedicacion," +
                "      @tipoalmacen," +
                "      @tipoenvase," +
                "      @notasmed," +
                "      @notasmed2," +
                "      @notasmed3," +
                "      @notasmed4," +
                "      @notasmed5," +
                "      @notasmed6," +
                "      @idpactivos," +
                "      @idPestana," +
                "      @propiedad1," +
                "      @propiedad2," +
                "      @propiedad3," +
                "      @propiedad4," +
                "      @propfecha1," +
                "      @propfecha2," +
                "      @propfecha3," +
                "      @propfecha4" +
                "  ) " +
                "SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter parametroId = new SqlParameter();
            parametroId.DbType = DbType.Int32;
            parametroId.ParameterName = "@idRetorno";
            parametroId.Value = 0;
            parametroId.Direction = ParameterDirection.Output;

            // crearParametros also supplies @id, which the INSERT never references. The row's id
            // comes from the identity column and is copied back after execution.
            int filasInsertadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, crearParametros(articulo), parametroId);

            // SCOPE_IDENTITY only returns the identity generated in this batch's scope, so a
            // trigger inserting elsewhere does not change it. The caller's entity receives its new
            // id here. The cast expects a boxed int, so a DBNull output would throw.
            articulo.id = (int)parametroId.Value;

            return filasInsertadas;

        }

        /// <summary>
        /// Extrae los datos de la fila recibida y los mete en un objeto "articulos"
        /// </summary>
        /// <param name="fila">DataRow del que extraemos los datos y los metemos en el artículo</param>
        /// <returns>Entidad "articulos" con todos los datos de la fila</returns>
        private articulos getArticuloFromDataRow(DataRow fila)
        {
            articulos articuloRecuperado = new articulos();

            // id is converted without a null check, so every row passed in must have a non-null
            // id.
            articuloRecuperado.id = Convert.ToInt32(fila["id"]);
            articuloRecuperado.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
            articuloRecuperado.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
            articuloRecuperado.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            articuloRecuperado.codigo = FactoriaConexionSqlServer.getNullableString(fila["codigo"]);
            articuloRecuperado.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            articuloRecuperado.descatalogado = FactoriaConexionSqlServer.getNullableShort(fila["descatalogado"]);
            articuloRecuperado.codprove = FactoriaConexionSqlServer.getNullableInt(fila["codprove"]);
            articuloRecuperado.margen = FactoriaConexionSqlServer.getNullableDouble(fila["margen"]);
            articuloRecuperado.preciovenSI = FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenSI"]);
            articuloRecuperado.preciovenI = FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenI"]);
            articuloRecuperado.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(fila["preciocoste"]);
            articuloRecuperado.familia = FactoriaConexionSqlServer.getNullableString(fila["familia"]);
            articuloRecuperado.unidad = FactoriaConexionSqlServer.getNullableString(fila["unidad"]);
            articuloRecuperado.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            articuloRecuperado.ctaArt = FactoriaConexionSqlServer.getNullableString(fila["ctaArt"]);
            articuloRecuperado.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            articuloRecuperado.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            articuloRecuperado.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            articuloRecuperado.iva = FactoriaConexionSqlServer.getNullableDecimal(fila["iva"]);
            articuloRecuperado.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            articuloRecuperado.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
            articuloRecuperado.stockR = FactoriaConexionSqlServer.getNullableDouble(fila["stockR"]);
            articuloRecuperado.stockV = FactoriaConexionSqlServer.getNullableDouble(fila["stockV"]);
            articuloRecuperado.stockM = FactoriaConexionSqlServer.getNullableDouble(fila["stockM"]);
            articuloRecuperado.PUMP = FactoriaConexionSqlServer.getNullableDecimal(fila["PUMP"]);
            articuloRecuperado.PedProv = FactoriaConexionSqlServer.getNullableDouble(fila["PedProv"]);
            articuloRecuperado.PedClie = FactoriaConexionSqlServer.getNullableDouble(fila["PedClie"]);
            articuloRecuperado.talla = FactoriaConexionSqlServer.getNullableString(fila["talla"]);
            articuloRecuperado.color = FactoriaConexionSqlServer.getNullableString(fila["color"]);
            articuloRecuperado.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
            articuloRecuperado.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
            articuloRecuperado.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
            articuloRecuperado.campo4 = FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
            articuloRecuperado.campo5 = FactoriaConexionSqlServer.getNullableString(fila["campo5"]);
            articuloRecuperado.campo6 = FactoriaConexionSqlServer.getNullableString(fila["campo6"]);
            articuloRecuperado.campo7 = FactoriaConexionSqlServer.getNullableString(fila["campo7"]);
            articuloRecuperado.campo8 = FactoriaConexionSqlServer.getNullableString(fila["campo8"]);
            articuloRecuperado.campofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha1"]);
            articuloRecuperado.campofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha2"]);
            articuloRecuperado.campofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha3"]);
            articuloRecuperado.campofecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha4"]);
            articuloRecuperado.ctafrArt = FactoriaConexionSqlServer.getNullableString(fila["ctafrArt"]);
            articuloRecuperado.ctafriva = FactoriaConexionSqlServer.getNullableString(fila["ctafriva"]);
            articuloRecuperado.ctafrirpf = FactoriaConexionSqlServer.getNullableString(fila["ctafrirpf"]);
            articuloRecuperado.stockMax = FactoriaConexionSqlServer.getNullableDouble(fila["stockMax"]);
            articuloRecuperado.idalmacen = FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]);
            articuloRecuperado.tipounidad = FactoriaConexionSqlServer.getNullableString(fila["tipounidad"]);
            articuloRecuperado.tipomargen = FactoriaConexionSqlServer.getNullableInt(fila["tipomargen"]);
            articuloRecuperado.pormargen = FactoriaConexionSqlServer.getNullableDouble(fila["pormargen"]);
            articuloRecuperado.stockkit = FactoriaConexionSqlServer.getNullableDouble(fila["stockkit"]);
            articuloRecuperado.notas2 = FactoriaConexionSqlServer.getNullableString(fila["notas2"]);
            articuloRecuperado.notas3 = FactoriaConexionSqlServer.getNullableString(fila["notas3"]);
            articuloRecuperado.notas4 = FactoriaConexionSqlServer.getNullableString(fila["notas4"]);
            articuloRecuperado.notas5 = FactoriaConexionSqlServer.getNullableString(fila["notas5"]);
            articuloRecuperado.notas6 = FactoriaConexionSqlServer.getNullableString(fila["notas6"]);
            articuloRecuperado.codificacion = FactoriaConexionSqlServer.getNullableInt(fila["codificacion"]);
            articuloRecuperado.codigobarras = FactoriaConexionSqlServer.getNullableString(fila["codigobarras"]);
            articuloRecuperado.tipomedicacion = FactoriaConexionSqlServer.getNullableString(fila["tipomedicacion"]);
            articuloRecuperado.tipoalmacen = FactoriaConexionSqlServer.getNullableString(fila["tipoalmacen"]);
            articuloRecuperado.tipoenvase = FactoriaConexionSqlServer.getNullableString(fila["tipoenvase"]);
            articuloRecuperado.notasmed = FactoriaConexionSqlServer.getNullableString(fila["notasmed"]);
            articuloRecuperado.notasmed2 = FactoriaConexionSqlServer.getNullableString(fila["notasmed2"]);
            articuloRecuperado.notasmed3 = FactoriaConexionSqlServer.getNullableString(fila["notasmed3"]);
            articuloRecuperado.notasmed4 = FactoriaConexionSqlServer.getNullableString(fila["notasmed4"]);
            articuloRecuperado.notasmed5 = FactoriaConexionSqlServer.getNullableString(fila["notasmed5"]);
            articuloRecuperado.notasmed6 = FactoriaConexionSqlServer.getNullableString(fila["notasmed6"]);
            articuloRecuperado.idpactivos = FactoriaConexionSqlServer.getNullableInt(fila["idpactivos"]);
            articuloRecuperado.idPestana = FactoriaConexionSqlServer.getNullableInt(fila["idPestana"]);
            articuloRecuperado.propiedad1 = FactoriaConexionSqlServer.getNullableString(fila["propiedad1"]);
            articuloRecuperado.propiedad2 = FactoriaConexionSqlServer.getNullableString(fila["propiedad2"]);
            articuloRecuperado.propiedad3 = FactoriaConexionSqlServer.getNullableString(fila["propiedad3"]);
            articuloRecuperado.propiedad4 = FactoriaConexionSqlServer.getNullableString(fila["propiedad4"]);
            articuloRecuperado.propfecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["propfecha1"]);
            articuloRecuperado.propfecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["propfecha2"]);
            articuloRecuperado.propfecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["propfecha3"]);
            articuloRecuperado.propfecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["propfecha4"]);
            // tipodosis and vendidoen are read from the row, but crearParametros, Create and
            // Update do not write them. Values set on the entity for these two fields are not
            // persisted by this class.
            articuloRecuperado.tipodosis = FactoriaConexionSqlServer.getNullableString(fila["tipodosis"]);
            articuloRecuperado.vendidoen = FactoriaConexionSqlServer.getNullableString(fila["vendidoen"]);
            if (fila.Table.Columns.Contains("idfamilia"))
                articuloRecuperado.idfamilia = FactoriaConexionSqlServer.getNullableInt(fila["idfamilia"]);
            if (fila.Table.Columns.Contains("idsubfamilia"))
                articuloRecuperado.idsubfamilia = FactoriaConexionSqlServer.getNullableInt(fila["idsubfamilia"]);
            
            return articuloRecuperado;
        }

        /// <summary>
        /// Guarda la familia y la subfamilia del artículo (no van en Update).
        /// </summary>
        public void ActualizarFamiliaArticulo(string instancia, int numEmpresa, articulos articulo)
        {
            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", articulo.id));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idfamilia", articulo.idfamilia));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idsubfamilia", articulo.idsubfamilia));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "UPDATE articulos SET idfamilia = @idfamilia, idsubfamilia = @idsubfamilia WHERE id = @id", parametrosConsulta);
        }

        /// <summary>
        /// Buscar un artículo por su id único en la tabla "articulos"
        /// </summary>
        /// <param name="id">id del artículo que queremos buscar</param>
        /// <returns>Entidad "articulos" con todos los datos del artículo buscado. Si no se encuentra el artículo se devolverá NULL</returns>
        public articulos Find(string instancia, int numEmpresa, int id)
        {
            return buscarArticuloPorCampo(instancia, numEmpresa, DbType.Int32, "id", id);
        }

        /// <summary>
        /// Buscar un artículo por su código de barras de uso común en la tabla "articulos"
        /// </summary>
        /// <param name="codbarras">código de barras del artículo que queremos buscar</param>
        /// <returns>Entidad "articulos" con todos los datos del artículo buscado. Si no se encuentra el artículo se devolverá NULL</returns>
        public articulos FindwithCodBarras(string instancia, int numEmpresa, string codbarras)
        {
            return buscarArticuloPorCampo(instancia, numEmpresa, DbType.String, "codigobarras", codbarras);
        }

        /// <summary>
        /// Buscar un artículo por su referencia de uso común en la tabla "articulos"
        /// </summary>
        /// <param name="referencia">Referencia del artículo que queremos buscar</param>
        /// <returns>Entidad "articulos" con todos los datos del artículo buscado. Si no se encuentra el artículo se devolverá NULL</returns>
        public articulos FindwithReferencia(string instancia, int numEmpresa, string referencia)
        {
            return buscarArticuloPorCampo(instancia, numEmpresa, DbType.String, "referencia", referencia);
        }

        /// <summary>
        /// Buscar un artículo por uno de sus campos en la tabla "articulos"
        /// </summary>
        /// <param name="tipo">Tipo de dato del campo del artículo por el que queremos buscarlo</param>
        /// <param name="nomCampo">Nombre del campo del artículo por el que queremos buscarlo</param>
        /// <param name="valor">Valor del campo del artículo por el que queremos buscarlo</param>
        /// <returns>Entidad "articulos" con todos los datos del artículo buscado. Si no se encuentra el artículo se devolverá NULL</returns>
        public articulos buscarArticuloPorCampo(string instancia, int numEmpresa, DbType tipo, string nomCampo, object valor)
        {
            // nomCampo is placed into the SQL text, not bound as a parameter, so it must be an
            // actual column name of articulos chosen by code. Only the value travels as a
            // parameter.
            string sqlCmd = String.Format("SELECT * FROM articulos WHERE {0} = @valor",nomCampo);

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(tipo, "valor", valor));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            // When several rows share the value, for example a repeated barcode or reference, only
            // the first row returned is mapped. Which row that is is not fixed, because there is
            // no ORDER BY.
            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                return getArticuloFromDataRow(fila);
            }
            else return null;
        }

        /// <summary>
        /// Buscar un artículo por su id del de la tienda Prestashop en la tabla "articulos"
        /// </summary>
        /// <param name="idPrestashop">id único del artículo en Prestashop</param>
        /// <returns>Entidad "articulos" con todos los datos del artículo buscado. Si no se encuentra el artículo se devolverá NULL</returns>
        public articulos FindwithIdPrestashop(string instancia, int numEmpresa, long idPrestashop)
        {
            string sqlCmd = "SELECT * FROM articulos WHERE idPrestashop = @idPrestashop ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int64, "idPrestashop", idPrestashop));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            // Only the id is taken from this query, and the full article is then read again
            // through Find. That means two round trips, and Find can return null if the row
            // disappears in between. The cast requires id to be a non-null int column.
            if (tablaConsulta.Rows.Count > 0) return Find(instancia, numEmpresa, (int)tablaConsulta.Rows[0]["id"]);
            else return null;
        }

        /// <summary>
        /// Eliminar un registro en la tabla "articulos" buscado por respectivo.
        /// Si no se elimina ningún registro lanza InstanceNotFoundException
        /// </summary>
        /// <param name="id">id único del artículo que queremos eliminar</param>
        public void Remove(string instancia, int numEmpresa, int id)
        {
            string sqlCmd = "DELETE articulos WHERE id = @id ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            // A delete that matches no row is reported as an exception rather than a return value.
            // The message carries the id and the table name.
            if (numFilas == 0) throw new InstanceNotFoundException(id.ToString() + " articulos");
        }

        /// <summary>
        /// Actualizar los datos en la tabla "articulos" a partir de un artículo recibido por parámetro.
        /// Si no se actualiza ningún registro lanza InstanceNotFoundException
        /// </summary>
        /// <param name="articulo">Artículo con los datos a actualizar</param>
        public void Update(string instancia, int numEmpresa, articulos articulo)
        {
            // Every @name here must be produced by crearParametros. The same list also feeds
            // Create, so adding a column means touching both statements and the mapper.
            string sqlCmd = " UPDATE [articulos] SET" +
                "      indice = @indice," +
                "      orden = @orden," +
                "      descripcion = @descripcion," +
                "      codigo = @codigo," +
                "      referencia = @referencia," +
                "      descatalogado = @descatalogado," +
                "      codprove = @codprove," +
                "      margen = @margen," +
                "      preciovenSI = @preciovenSI," +
                "      preciovenI = @preciovenI," +
                "      preciocoste = @preciocoste," +
                "      familia = @familia," +
                "      unidad = @unidad," +
                "      tipo = @tipo," +
                "      ctaArt = @ctaArt," +
                "      ctaiva = @ctaiva," +
                "      ctairpf = @ctairpf," +
                "      fecha = @fecha," +
                "      iva = @iva," +
                "      notas = @notas," +
                "      ubicacion = @ubicacion," +
                "      stockR = @stockR," +
                "      stockV = @stockV," +
                "      stockM = @stockM," +
                "      PUMP = @PUMP," +
                "      PedProv = @PedProv," +
                "      PedClie = @PedClie," +
                "      talla = @talla," +
                "      color = @color," +
                "      campo1 = @campo1," +
                "      campo2 = @campo2," +
                "      campo3 = @campo3," +
                "      campo4 = @campo4," +
                "      campo5 = @campo5," +
                "      campo6 = @campo6," +
                "      campo7 = @campo7," +
                "      campo8 = @campo8," +
                "      campofecha1 = @campofecha1," +
                "      campofecha2 = @campofecha2," +
                "      campofecha3 = @campofecha3," +
                "      campofecha4 = @campofecha4," +
                "      ctafrArt = @ctafrArt," +
                "      ctafriva = @ctafriva," +
                "      ctafrirpf = @ctafrirpf," +
                "      stockMax = @stockMax," +
                "      idalmacen = @idalmacen," +
                "      tipounidad = @tipounidad," +
                "      tipomargen = @tipomargen," +
                "      pormargen = @pormargen," +
                "      stockkit = @stockkit," +
                "      notas2 = @notas2," +
                "      notas3 = @notas3," +
                "      notas4 = @notas4," +
                "      notas5 = @notas5," +
                "      notas6 = @notas6," +
                "      codificacion = @codificacion," +
                "      codigobarras = @codigobarras," +
                "      tipomedicacion = @tipomedicacion," +
                "      tipoalmacen = @tipoalmacen," +
                "      tipoenvase = @tipoenvase," +
                "      notasmed = @notasmed," +
                "      notasmed2 = @notasmed2," +
                "      notasmed3 = @notasmed3," +
                "      notasmed4 = @notasmed4," +
                "      notasmed5 = @notasmed5," +
                "      notasmed6 = @notasmed6," +
                "      idpactivos = @idpactivos," +
                "      idPestana = @idPestana," +
                "      propiedad1 = @propiedad1," +
                "      propiedad2 = @propiedad2," +
                "      propiedad3 = @propiedad3," +
                "      propiedad4 = @propiedad4," +
                "      propfecha1 = @propfecha1," +
                "      propfecha2 = @propfecha2," +
                "      propfecha3 = @propfecha3," +
                "      propfecha4 = @propfecha4" +
                "  WHERE" +
                "      id = @id ";

            List<Parametro> parametrosConsulta = crearParametros(articulo);

            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            // Zero updated rows, meaning no article with that id, raise InstanceNotFoundException.
            // Every column in the SET list is overwritten, so unset entity fields are written back
            // as their current values, including null.
            if (numFilas == 0) throw new InstanceNotFoundException(articulo.id.ToString() + " articulos");
        }

        /// <summary>
        /// Obtener todos los artículos con el nombre de su proveedor, su familia y la primera imagen adjunta.
        /// </summary>
        /// <returns>Tabla con todos los registros de la tabla "articulos"</returns>
        public DataTable obtenerArticulos(string instancia, int numEmpresa)
        {
            // For each article, the attachment row whose fechaFTP equals the earliest fechaFTP
            // among its image files (gif, png, jpg, jpeg, bmp) is joined. Articles with no such
            // attachment still appear, with null Adj columns, because of the LEFT JOIN. An article
            // can appear more than once if several attachments share that earliest fechaFTP.
            string sqlCmd = "SELECT Art.id, Art.indice, Art.orden, Art.descripcion, Art.codigo, Art.referencia, Art.descatalogado,Art.codigobarras,Art.tipo, Art.ctaart,Art.idalmacen, Art.codprove, Art.margen, Art.preciovenSI, Art.preciovenI, Art.preciocoste, Art.ctaiva, Art.ctairpf, Art.iva, Art.notas, Art.notas2, Art.notas3, Art.notas4, Art.notas5, Art.notas6, Art.tipounidad, Adj.fecha, Adj.linea, cli.snombrecli as nombreprove,F.nombre as nombrefamilia FROM articulos Art left join clientes cli on codprove = cli.icodcli left join familias F on art.idfamilia = F.id left join artadjun Adj on Art.id = Adj.id AND Adj.fechaFTP = (SELECT MIN(fechaFTP) FROM artadjun WHERE artadjun.id = Art.id AND (artadjun.imagen LIKE '%.gif' OR artadjun.imagen LIKE '%.png' OR artadjun.imagen LIKE '%.jpg' OR artadjun.imagen LIKE '%.jpeg' OR artadjun.imagen LIKE '%.bmp'))";
            // These column names are handed to the read helper together with the query; the same
            // list pattern is repeated in the listing methods below.
            List<string> camposCalculados = new List<string>();
            camposCalculados.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, null, camposCalculados);

        }

        public DataTable obtenerArticulos(string instancia, int numEmpresa, int indice)
        {
            // Only articles of the given index are listed. The supplier name comes from clientes
            // through codprove, and the family name comes from familias through idfamilia, not
            // through the text column familia.
            string sqlCmd = "SELECT art.id, art.indice, art.orden, art.descripcion, art.codigo, art.referencia, art.descatalogado, art.codigobarras, art.tipo,  art.codprove, art.margen, art.preciovenSI, art.preciovenI, art.preciocoste, art.ctaiva, art.ctairpf, art.iva, art.notas, art.notas2, art.notas3, art.notas4, art.notas5, art.notas6, art.ctafrArt,art.ctafriva,art.ctafrirpf,art.stockMax,art.idalmacen,art.tipounidad,art.stockR,cli.snombrecli as nombreprove,F.nombre as nombrefamilia FROM articulos art left join clientes cli on codprove = cli.icodcli left join familias F on art.idfamilia = F.id WHERE indice = @indice ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "indice", indice));
            List<string> camposCalculados = new List<string>();
            camposCalculados.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta,camposCalculados);

        }

       public DataTable obtenerArticulosCatalogados(string instancia, int numEmpresa, int indice)
        {
            // Catalogued means descatalogado is NULL or 0; any other value excludes the article.
            // The IS NOT NULL test is redundant, because descatalogado = 0 is already false for
            // NULL.
            string sqlCmd = "SELECT id, indice, orden, descripcion, codigo, referencia, descatalogado, codprove, margen, preciovenSI, preciovenI, preciocoste, ctaiva, ctairpf, iva, notas, notas2, notas3, notas4, notas5, notas6, ctafrArt,ctafriva,ctafrirpf,stockMax,idalmacen,tipounidad,stockR FROM articulos WHERE indice = @indice AND (descatalogado IS NULL OR (descatalogado IS NOT NULL AND descatalogado = 0))";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "indice", indice));
            List<string> camposCalculados = new List<string>();
            camposCalculados.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta, camposCalculados);
        }

        public DataTable obtenerTodosArticulos(string instancia, int numEmpresa)
        {
            // Unlike the filtered listings, this one has no index or catalogue condition and
            // returns every article.
            string sqlCmd = "SELECT id, indice, orden, descripcion, codigo, referencia, descatalogado, tipomargen, pormargen, codprove, margen, preciovenSI, preciovenI, preciocoste, ctaiva, ctairpf, iva, notas, notas2, notas3, notas4, notas5, notas6, ctafrArt,ctafriva,ctafrirpf,stockMax,idalmacen,tipounidad,stockR FROM articulos ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            List<string> camposCalculados = new List<string>();
            camposCalculados.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta, camposCalculados);
        }

        public DataTable obtenerArticulosPorPestaña(string instancia, int numEmpresa, int idPestana)
        {
            // SELECT * returns every column of articulos, so the shape of the returned table
            // follows the table's schema.
            string sqlCmd = "SELECT * FROM articulos WHERE idPestana = @idPestana "
                    ;

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idPestana", idPestana));
            List<string> camposCalculados = new List<string>();
            camposCalculados.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta, camposCalculados);
        }

        /// <summary>
        /// Mira en qué posición estaría el siguiente artículo a crear. 
        /// Primero buscamos el último artículo creado del indice pasado por parámetro y luego se le suma 1
        /// </summary>
        /// <param name="indice">código de índice del que queremos obtener su última posición</param>
        /// <returns>posición + 1 donde se colocaría el siguiente artículo introducido con ese índice</returns>
        public int siguienteOrden(string instancia, int numEmpresa, int indice)
        {
            try
            {
                List<Parametro> parametrosConsulta = new List<Parametro>();

                parametrosConsulta.Add(new Parametro(DbType.Int32, "indice", indice));

                string sqlCmd = "SELECT COALESCE(MAX(orden),-1) FROM articulos WHERE indice = @indice ";

                int siguienteOrden = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
                // COALESCE turns "no articles in this index" into -1, so the first position is 0.
                // For example, a maximum orden of 7 gives 8.
                return siguienteOrden + 1;
            }
            catch (Exception)
            {
                // Any failure, including a connection or cast error, is rethrown as
                // InstanceNotFoundException carrying only the index. The original exception is not
                // kept.
                throw new InstanceNotFoundException("siguiente orden de articulo no encontrado " + indice);
            }
        }

        /// <summary>
        /// Mira en qué posición estaría el siguiente artículo a crear. 
        /// Busca el último artículo creado cuya pestaña sea el idPestaña pasado por parámetro y luego se le suma 1
        /// </summary>
        /// <param name="idPestaña">código de la pestaña de la que queremos obtener su última posición</param>
        /// <returns>posición + 1 donde se colocaría el siguiente artículo introducido con ese idPestana</returns>
        public int siguienteOrdenPorPestaña(string instancia, int numEmpresa, int idPestaña)
        {
            List<Parametro> parametrosConsulta = new List<Parametro>();

            parametrosConsulta.Add(new Parametro(DbType.Int32, "idPestana", idPestaña));

            // Same rule as siguienteOrden, but keyed on the tab instead of the index. Errors here
            // are not wrapped and reach the caller unchanged.
            string sqlCmd = "SELECT COALESCE(MAX(orden),-1) FROM articulos WHERE idPestana = @idPestana ";

            int siguienteOrden = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            return siguienteOrden + 1;
        }

        /// <summary>
        /// Consultar la dirección de la carpeta de adjuntos en la tabla "artadjun" que tendrá el adjunto del artículo indicado por parámetro
        /// </summary>
        /// <param name="id">id único del artículo corespondiente al adjunto</param>
        /// <param name="fecha">fecha del adjunto</param>
        /// <param name="linea">linea donde está guardado el adjunto en la tabla "artadjun"</param>
        /// <returns>Dirección donde se encuentra la carpeta con el adjunto en el servidor FTP</returns>
        public string obtenerRutaAdjunto(string instancia, int numEmpresa, int id, DateTime fecha, int linea)
        {
            // An attachment is keyed by article id, date and line together; all three must match.
            string sqlCmd = "SELECT imagen FROM artadjun WHERE id = @id AND fecha = @fecha AND linea = @linea";

            List<Parametro> parametrosConsulta = new List<Parametro>();            
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id",id));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                return tablaConsulta.Rows[0]["imagen"].ToString();
            }
            else
            {
                // A missing attachment is an exception here, while buscarArticuloPorCampo returns
                // null for a missing article. The message holds the id, the short date and the
                // line.
                throw new InstanceNotFoundException(id.ToString() + " " + fecha.ToShortDateString() + " " + linea.ToString() + " artadjun");
            }

            
        }

        /// <summary>
        /// Consultar los nombres de los campos de grupo para los artículos a parte de los existentes. 
        /// Viene de la lectura del fichero "tabarticulos.dat"
        /// </summary>
        /// <returns>Lista con los nombres de los campos de grupo para artículos</returns>
        public List<string> obtenerListaGruposArticulos(string instancia)
        {
            // The trailing false arguments are passed through to the file reader unchanged.
            List<string> ficheroRecuperado = Parametr.obtenerContenidoFichero(instancia, "tabarticulos.dat", false, false);

            // An empty result, as when the file is missing, is replaced by fifteen default names,
            // Grupo1 through Grupo15; the loop runs for i from 1 to 15.
            if (ficheroRecuperado.Count == 0) //en el caso de no haber encontrado el archivo, recuperamos los nombres por defecto
            {
                ficheroRecuperado = new List<string>();
                for (int i = 1; i < 16; i++)
                {
                    ficheroRecuperado.Add("Grupo" + i.ToString());
                }
            }

            return ficheroRecuperado;
            
        }

        /// <summary>
        /// Consultar las opciones que se tendrán en el cuadro de lista de tipo de artículo. 
        /// Viene de la lectura del fichero "cboart.dat"
        /// </summary>
        /// <returns>Lista con los nombres de los tipos de artículos</returns>
        public List<string> obtenerListaTiposArticulos(string instancia)
        {
            // No default is supplied here, so an empty file or a missing file yields an empty
            // list.
            List<string> ficheroRecuperado = Parametr.obtenerContenidoFichero(instancia, "cboart.dat", false, false);

            return ficheroRecuperado;
        }

        /// <summary>
        /// Consultar las opciones que se tendrán en el cuadro de lista de Familia de artículo. 
        /// Viene de la lectura del fichero "cbofamart.dat"
        /// </summary>
        /// <returns>Lista con los nombres de las familias de artículos</returns>
        public List<string> obtenerListaFamiliasArticulos(string instancia)
        {
            List<string> ficheroRecuperado = Parametr.obtenerContenidoFichero(instancia, "cbofamart.dat", false, false);

            return ficheroRecuperado;
        }

        /// <summary>
        /// Consultar las opciones que se tendrán en el cuadro de lista de tallas los artículos. 
        /// Viene de la lectura del fichero "cbotalart.dat"
        /// </summary>
        /// <returns>Lista con los nombres de las tallas de los artículos</returns>
        public List<string> obtenerListaTallasArticulos(string instancia)
        {
            List<string> ficheroRecuperado = Parametr.obtenerContenidoFichero(instancia, "cbotalart.dat", false, false);

            return ficheroRecuperado;
        }

        /// <summary>
        /// Consultar las opciones que se tendrán en el cuadro de lista de los colores de los artículos. 
        /// Viene de la lectura del fichero "cbocolart.dat"
        /// </summary>
        /// <returns>Lista con los nombres de los colores de los artículos</returns>
        public List<string> obtenerListaColoresArticulos(string instancia)
        {
            List<string> ficheroRecuperado = Parametr.obtenerContenidoFichero(instancia, "cbocolart.dat", false, false);

            return ficheroRecuperado;
        }

        /// <summary>
        /// Consultar las opciones que se tendrán en el cuadro de lista de formato/unidades de los artículos. 
        /// Viene de la lectura del fichero "cbouniart.dat"
        /// </summary>
        /// <returns>Lista con los valores de los formatos/unidades de los artículos</returns>
        public List<string> obtenerListaFormatosArticulos(string instancia)
        {
            List<string> ficheroRecuperado = Parametr.obtenerContenidoFichero(instancia, "cbouniart.dat", false, false);

            return ficheroRecuperado;
        }

          public void borrarAdjunto(string instancia, int numEmpresa, int linea, int idarticulo, DateTime fecha)
        {
            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", idarticulo));

            // The number of rows deleted is not checked, so deleting an attachment that does not
            // exist completes silently.
            string sqlCmd = "DELETE FROM artadjun WHERE linea = @linea AND id = @id AND fecha = @fecha";
            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

        }

        public artadjun buscarAdjunto(string instancia, int numEmpresa, int id, int linea, DateTime fecha)
        {
            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));
            // The constant 'Adj.' marks the origin of the row; the columns are renamed to nombre
            // and titulo, and the mapping below reads them by those names.
            string sqlCmd = "select  imagen as nombre, descripcion as titulo, 'Adj.' as origen from artadjun WHERE id = @id AND linea = @linea AND fecha = @fecha ";

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                artadjun documento = new artadjun();

                // id, fecha and linea are copied from the arguments, not from the row, since the
                // WHERE has already fixed them.
                documento.id = id;
                documento.fecha = fecha;
                documento.linea = linea;
                documento.descripcion = FactoriaConexionSqlServer.getNullableString(fila["titulo"]);
                documento.imagen = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);

                return documento;


            }
            else throw new InstanceNotFoundException("adjunto no encontrado " + id + " " + linea + " " + fecha.ToShortDateString());
        }

        public void UpdateAdjunto(string instancia, int numEmpresa, artadjun documento)
        {
            // Only the description is changed; the key fields in the entity select the row. Zero
            // matching rows raises no error.
            string sqlCmd = "UPDATE artadjun SET descripcion = @descripcion WHERE id = @id AND linea = @linea AND fecha = @fecha ";

            List<Parametro> parametrosConsulta = new List<Parametro>();

            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", documento.id));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", documento.fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", documento.linea));
            parametrosConsulta.Add(new Parametro(DbType.String, "descripcion", documento.descripcion));

            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        public int CreateAdjunto(string instancia, int numEmpresa, artadjun artadjun)
        {
            string sqlCmd = "SELECT MAX(linea) as 'maxcodigo' FROM artadjun WHERE id = @id AND fecha = @fecha ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", artadjun.id));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", artadjun.fecha));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            // The next line is one more than the highest line already stored for the same article
            // and date; lines are numbered per (id, fecha), not globally. For example, existing
            // lines 1, 2 and 4 give 5. MAX over no rows is DBNull, which is taken as 0, so the
            // first attachment of that day gets 1.
            artadjun.linea = ((tablaConsulta.Rows[0]["maxcodigo"] is DBNull) ? 0 : (int)tablaConsulta.Rows[0]["maxcodigo"]) + 1;

            // The line number is computed by the previous query and inserted here as a separate
            // command, so both statements rely on nothing else writing artadjun for this article
            // and date in between.
            sqlCmd = "INSERT into artadjun (id, fecha, linea, imagen, descripcion, fechaFTP) VALUES (@id, @fecha, @linea, @imagen, @descripcion, @fechaFTP) SET @idRetorno = SCOPE_IDENTITY()";

            SqlParameter parametroId = new SqlParameter();
            parametroId.DbType = DbType.Int32;
            parametroId.ParameterName = "@idRetorno";
            parametroId.Value = 0;
            parametroId.Direction = ParameterDirection.Output;

            parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", artadjun.id));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", artadjun.fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", artadjun.linea));
            parametrosConsulta.Add(new Parametro(DbType.String, "imagen", artadjun.imagen));
            parametrosConsulta.Add(new Parametro(DbType.String, "descripcion", artadjun.descripcion));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fechaFTP", artadjun.fechaFTP));


            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta, parametroId);

            // idAdjun is the identity of the new artadjun row and is read from the output
            // parameter. It must be set before the properties record is created below, because
            // that record is linked through it.
            artadjun.idAdjun = Convert.ToInt32(parametroId.Value);
            // The origin table and route type are set on the entity only here, just before the
            // properties call that uses them; they are not written to artadjun by the INSERT
            // above.
            artadjun.idTablaOrigen = (short)TiposTabla.Articulos;
            artadjun.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
            // The properties record is created after the attachment row exists. If this call
            // fails, the artadjun row stays inserted.
            Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, artadjun);
            
            return artadjun.idAdjun;
        }

        public DataTable obtenerAdjuntosArticulos(string instancia, int numEmpresa, int id, bool tienePropAdj = false, bool estandarizarCampos=false)
        {
            List<IncluyeAdjuntosEnConsulta> queMasSelect = new List<IncluyeAdjuntosEnConsulta>() { IncluyeAdjuntosEnConsulta.AdjuntosArticulosCliente };
            string query = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(queMasSelect,estandarizarCampos:estandarizarCampos);

            // With properties included, the query is rebuilt around the properties join and
            // ordered by fechadcto. Otherwise it is ordered by the attachment date, newest first.
            if (tienePropAdj)
            {
                query = Entidades.propiedadesAdjun.SQLBuildPropAdj(query, true, "fechadcto", "idAdjunto");
                query += " ORDER BY fechadcto DESC";
            }
            else
                query += " ORDER BY fecha DESC";
                
            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));
            List<string> camposCalculados = new List<string>();
            camposCalculados.Add("id");
            camposCalculados.Add("fecha");
            camposCalculados.Add("Linea2");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametrosConsulta, camposCalculados);
        }

        public DataTable obtenerImagenesArticulos(string instancia, int numEmpresa, int id)
        {
            // Only file names ending in one of the listed image extensions are returned, newest
            // date first. The LIKE match follows the column's collation, so upper-case extensions
            // match only under a case-insensitive collation.
            string sqlCmd = "select id, fecha as fecha, linea as Linea2, imagen as nombre, descripcion as titulo, 'Adj.' as origen from artadjun where id = @id "
                        + " AND(imagen like '%.jpg' OR imagen like '%.jpe' OR imagen like '%.jfif' OR imagen like '%.jpeg'" 
                        + "OR imagen like '%.png' OR imagen like '%.gif' OR imagen like '%.ico' OR imagen like '%.bmp'" 
                        + "OR imagen like '%.dib' OR imagen like '%.tif' OR imagen like '%.tiff' OR imagen like '%.exif'" 
                        + "OR imagen like '%.wmf' OR imagen like '%.emf')" 
                        + "order by fecha desc"; 

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));
            List<string> camposCalculados = new List<string>();
            camposCalculados.Add("id");
            camposCalculados.Add("fecha");
            camposCalculados.Add("Linea2");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta, camposCalculados);
        }

        public DataTable obtenerListaAlmacenes(string instancia, int numEmpresa)
        {
            string sqlCmd = "SELECT id, nombre FROM almacen";
            
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, null);
        }

        public DataTable obtenerAlarmas(string instancia, int numEmpresa)
        {
            // Each flag is 1 when its condition holds. For example, stockR 3 with stockM 5 gives
            // alertamin 1. A comparison against a NULL stock value is never true in SQL, so an
            // article with null stocks raises no alert and is left out by the WHERE. notas is
            // selected twice, so the result carries two columns for it.
            string sqlCmd = @"select id, indice, orden, descripcion, codigo, referencia, descatalogado, 
                codprove, margen, preciovenSI, preciovenI, preciocoste, familia, 
                unidad, tipo as tipoart, ctaArt, ctaiva, ctairpf, fecha as fechaart, 
                iva, notas, notas, notas2, notas3, notas4, notas5, notas6, ubicacion, PUMP, talla, color, campo1, 
                campo2, campo3, campo4, campo5, campo6, campo7, campo8, 
                campofecha1, campofecha2, campofecha3, campofecha4, stockR, stockV, 
                stockM, PedProv, PedClie, ctafrArt, ctafriva, ctafrirpf, stockMax,
                CASE WHEN stockR < stockM THEN 1 ELSE 0 END AS alertamin,
                CASE WHEN stockR < stockV THEN 1 ELSE 0 END AS alertavirt,
                CASE WHEN stockR > stockMax THEN 1 ELSE 0 END AS alertamax
                from articulos
                where  stockR < stockM or stockR < stockV or stockR > stockMax ";
            
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, null);
        }


        public DataTable obtenerMejoresProveedores(string instancia, int numEmpresa, int id)
        {
            // Lists the three cheapest unit prices from incoming stock movements of the article,
            // with the supplier name. The same supplier can fill several of the three places if it
            // has several entries. Movements whose cliprov has no matching client are dropped by
            // the INNER JOIN.
            string sqlCmd = @"select top 3 C.snombrecli as nombreprov,M.precioUni as precio from movstock M
                                inner join clientes C on C.icodcli=M.cliprov
                                inner join articulos A on A.id=M.idarticulo
                                where M.tipo='Entrada' and M.idarticulo=@id
                                order by M.precioUni ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        public artadjun obtenerAdjPrincipalArticulo(string instancia, int numEmpresa, int id)
        {
            // The table type is formatted into the text as a number, and only the article id is
            // bound. The first row returned is the one mapped; there is no filter on a principal
            // flag and no ORDER BY, so any attachment of the article can come back.
            string sqlCmd = string.Format(@"SELECT * from artadjun A
								 LEFT JOIN PropiedadesAdjun P ON P.idadjunOrigen = A.idAdjun AND P.idTablaOrigen = {0}
								 WHERE id = @id", (int)TiposTabla.Articulos);

            List<Parametro> parametrosConsulta = new List<Parametro>();

            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                artadjun adjunto = artadjun.FromDataRow(fila);

                return adjunto;
            }
            else return null;
        }

        public DataTable obtenerAdjuntosPrincipalesArticulos(string instancia, int numEmpresa)
        {
            // One row per article among attachments flagged principal with a non-empty file name.
            // MIN picks the alphabetically smallest name when an article has several. The joined
            // properties are not selected, so the LEFT JOIN does not change the result.
            string sqlCmd = String.Format(@"SELECT C.id,MIN(C.imagen) as imagen
FROM artadjun C
left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {0}
WHERE C.principal = 1 AND ISNULL(C.Imagen,'') <> ''
GROUP BY C.id", (short)TiposTabla.Articulos);


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd);
        }

        internal void migrarArticulosAPestaña(string instancia, int numEmpresa, int indiceAntiguo, int idPestanaNueva)
        {
            // Moves every article of the old index to the new tab in one statement. orden is left
            // as it was, so positions are kept from the index and not renumbered within the tab.
            // No check is made on the number of rows affected.
            string sqlCmd = "UPDATE articulos " +
                " SET idPestana = @idPestana " +
                " WHERE indice = @indice ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "indice", indiceAntiguo));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idPestana", idPestanaNueva));

            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Resultado de la consulta que busca el máximo orden de artículos del índice pasado
        /// </summary>
        /// <param name="instancia">Empresa sobre la que se realiza</param>
        /// <param name="numEmpresa">Número de la empresa SPARTAN</param>
        /// <param name="indice">Índice de artículos por el que se filtran los datos</param>
        /// <returns>Máximo orden encontrado. Si no se ha encontrado ninguno devuelve -1</returns>
        public int maxOrden(string instancia, int numEmpresa, int indice)
        {
            string sqlCmd = "SELECT MAX(orden) FROM [articulos] WHERE indice = @indice ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "indice", indice));

            object numFilas = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            // MAX over no rows gives DBNull, which is mapped to -1. Callers that add 1 therefore
            // get 0 for an empty index, matching siguienteOrden.
            if (numFilas == DBNull.Value) return -1;
            else return (int)numFilas;
        }

        /// <summary>
        /// Resultado de la consulta que busca el último código numérico de artículos del índice pasado
        /// </summary>
        /// <param name="instancia">Empresa sobre la que se realiza</param>
        /// <param name="numEmpresa">Número de la empresa SPARTAN</param>
        /// <param name="indice">Índice de artículos por el que se filtran los datos</param>
        /// <returns>Último código numérico encontrado. Si no hay registros devuelve -1</returns>
        public int maxCodigo(string instancia, int numEmpresa, int indice)
        {
            string sqlCmd = "SELECT codigo FROM [articulos] WHERE indice = @indice";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "indice", indice));

            // codigomax starts at -1 so that an empty result keeps -1.
            DataTable codigos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta); int codigomax = -1;
            if (codigos != null)
            {
                // Walks the rows from last to first in the order the query returned them, and
                // keeps the first code that parses as an integer. The query has no ORDER BY, so
                // this is the last parsable code in returned order, not the numeric maximum. For
                // example, codes "7", "A1", "3" returned in that order give 3.
                for (int i = codigos.Rows.Count - 1; i > -1; i--)
                {
                    if (Int32.TryParse(codigos.Rows[i][0].ToString(), out codigomax))
                    {
                        break;
                    }
                }
                // If rows exist but none parse, the failed TryParse calls have left codigomax at
                // 0, so 0 comes back. -1 is returned only when the table is null or the loop never
                // runs because there are no rows.
                return codigomax;
            }else return -1;
            
        }

        /// <summary>
        /// Consultar los nombres y los ids de la tabla de ArtPActivos
        /// </summary>
        /// <returns>tabla con todos los p.activos para los artículos</returns>
        public DataTable ObtenerPrincipiosActivos(string instancia)
        {
            string sqlCmd = " select * from ArtPActivos ";

            // P. activos are read through the common-table connection for the instance, not the
            // per-company connection, so numEmpresa plays no part.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCmd);
        }

        /// <summary>
        /// Consultar los datos de la tabla de ArtPActivos con el id pasado por parámetro
        /// </summary>
        /// <param name="id">id del P.activo que queremos buscar</param>
        /// <returns>Descripción del P.activo buscado, cadena vacía si no se encuentra</returns>
        public string ObtenerPrincipiosActivos(string instancia, int id)
        {
            string sqlCmd = " SELECT * FROM [ArtPActivos] " +
                            " WHERE " +
                            "      id = @id ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                return fila["descripcion"].ToString();
            }
            else return "";


        }

        /// <summary>
        /// Rellenar los parámetros necesarios para la ejecución de las consultas de base de datos sobre la tabla "preciosart"
        /// </summary>
        /// <param name="preciosart">Precio del artículo del que queremos rellenar los parámetros</param>
        /// <returns>Lista de parámetros rellena con todos los datos de la entidad "preciosart"</returns>
        private List<Parametro> crearParametrosPreciosart(preciosart preciosart)
        {
            List<Parametro> parametrosConsulta = new List<Parametro>();

            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", preciosart.id));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idarticulo", preciosart.idarticulo));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "preciovenSI", preciosart.preciovenSI));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "preciovenI", preciosart.preciovenI));
            parametrosConsulta.Add(new Parametro(DbType.Decimal, "preciocoste", preciosart.preciocoste));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "tipomargen", preciosart.tipomargen));
            parametrosConsulta.Add(new Parametro(DbType.Double, "pormargen", preciosart.pormargen));
            parametrosConsulta.Add(new Parametro(DbType.Double, "margen", preciosart.margen));
            parametrosConsulta.Add(new Parametro(DbType.String, "descripcion", preciosart.descripcion));
            // principal is sent as Int16; buscarPreciosartPrincipal and hacerPrecioPrincipal treat
            // 1 as principal and 0 as not.
            parametrosConsulta.Add(new Parametro(DbType.Int16, "principal", preciosart.principal));
            parametrosConsulta.Add(new Parametro(DbType.String, "tipocliente", preciosart.tipocliente));
            parametrosConsulta.Add(new Parametro(DbType.String, "icodprov", preciosart.Icodprov));

            return parametrosConsulta;
        }

        /// <summary>
        /// Creación del registro en la tabla "preciosart" con los datos de precio_art recibido por parámetro
        /// </summary>
        /// <returns>id del precio creado</returns>
        public int crearPreciosart(string instancia, int numEmpresa, preciosart preciosart)
        {
            string sqlCmd = " INSERT INTO [preciosart] " +
                                           " (" +
                                           "      idarticulo," +
                                           "      preciovenSI," +
                                           "      preciovenI," +
                                           "      preciocoste," +
                                           "      tipomargen," +
                                           "      pormargen," +
                                           "      margen," +
                                           "      descripcion," +
                                           "      principal," +
                                           "      tipocliente," +
                                           "      icodprov" +
                                           "  )" +
                                           "  VALUES" +
                                           "  (" +
                                           "      @idarticulo," +
                                           "      @preciovenSI," +
                                           "      @preciovenI," +
                                           "      @preciocoste," +
                                           "      @tipomargen," +
                                           "      @pormargen," +
                                           "      @margen," +
                                           "      @descripcion," +
                                           "      @principal," +
                                           "      @tipocliente," +
                                           "      @icodprov" +
                                           "  ) " +
                "SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter parametroId = new SqlParameter();
            parametroId.DbType = DbType.Int32;
            parametroId.ParameterName = "@idRetorno";
            parametroId.Value = 0;
            parametroId.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, crearParametrosPreciosart(preciosart), parametroId);

            // Returns the identity of the new price row. The entity's own id is not updated.
            return Convert.ToInt32(parametroId.Value);
        }

        /// <summary>
        /// Actualización el registro en la tabla "preciosart" con los datos de precio_art recibido por parámetro
        /// </summary>
        public void actualizarPreciosart(string instancia, int numEmpresa, preciosart preciosart)
        {
            string sqlCmd = " UPDATE [preciosart] SET" +
                "      idarticulo = @idarticulo," +
                "      preciovenSI = @preciovenSI," +
                "      preciovenI = @preciovenI," +
                "      preciocoste = @preciocoste," +
                "      tipomargen = @tipomargen," +
                "      pormargen = @pormargen," +
                "      margen = @margen," +
                "      descripcion = @descripcion," +
                "      principal = @principal," +
                "      tipocliente = @tipocliente," +
                "      icodprov = @icodprov" +
                "  WHERE" +
                "      id = @id ";

            List<Parametro> parametrosConsulta = crearParametrosPreciosart(preciosart);
            // Zero updated rows raises no error, unlike Update for articulos.
            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Elimina de la tabla "preciosart" el registro que coincide con el id de
        /// precio_art recibido por parámetro
        /// </summary>
        /// <param name="id">id del precioart que se tiene que eliminar</param>
        public void eliminarPreciosart(string instancia, int numEmpresa, int id)
        {
            string sqlCmd = " DELETE [preciosart] " +
                "  WHERE" +
                "      id = @id ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            // Deleting an id that does not exist completes silently.
            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Extrae los datos de la fila recibida y los mete en un objeto "preciosart"
        /// </summary>
        /// <param name="fila">DataRow del que extraemos los datos y los metemos en el preciosart</param>
        /// <returns>Entidad "preciosart" con todos los datos de la fila</returns>
        private Entidades.preciosart getPreciosartFromDataRow(DataRow fila)
        {
            preciosart preciosart = new Entidades.preciosart();

            // id and idarticulo are converted without null checks and must be non-null in the row.
            preciosart.id = Convert.ToInt32(fila["id"]);
            preciosart.idarticulo = Convert.ToInt32(fila["idarticulo"]);
            preciosart.preciovenSI = FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenSI"]);
            preciosart.preciovenI = FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenI"]);
            preciosart.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(fila["preciocoste"]);
            preciosart.tipomargen = FactoriaConexionSqlServer.getNullableInt(fila["tipomargen"]);
            preciosart.pormargen = FactoriaConexionSqlServer.getNullableDouble(fila["pormargen"]);
            preciosart.margen = FactoriaConexionSqlServer.getNullableDouble(fila["margen"]);
            preciosart.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            preciosart.principal = FactoriaConexionSqlServer.getNullableShort(fila["principal"]);
            // ToString turns a DBNull tipocliente into an empty string, not null, unlike the other
            // text columns here.
            preciosart.tipocliente = fila["tipocliente"].ToString();
            preciosart.Icodprov = FactoriaConexionSqlServer.getNullableInt(fila["icodprov"]);
            
            return preciosart;
        }

        /// <summary>
        /// Buscar un Precio por su id único en la tabla "preciosart"
        /// </summary>
        /// <param name="id">id del precio que queremos buscar</param>
        /// <returns>Entidad "preciosart" con todos los datos del precio buscado. Null si no se ha encontrado</returns>
        public preciosart buscarPreciosart(string instancia, int numEmpresa, int id)
        {
            string sqlCmd = " SELECT * FROM [preciosart] " +
                            " WHERE " +
                            "      id = @id ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                return getPreciosartFromDataRow(fila);
            }
            else return null;
        }

        /// <summary>
        /// Buscar el Precio principal que tiene el artículo
        /// </summary>
        /// <param name="id">id del artículo del que queremos buscar el precio principal</param>
        /// <returns>Entidad "preciosart" con todos los datos del precio buscado. Null si no se ha encontrado precio principal</returns>
        public preciosart buscarPreciosartPrincipal(string instancia, int numEmpresa, int id)
        {
            // If more than one price is flagged principal, only the first row returned is used.
            string sqlCmd = " SELECT * FROM [preciosart] " +
                            " WHERE " +
                            "      idarticulo = @id and principal = 1 ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                return getPreciosartFromDataRow(fila);
            }
            else return null;
        }

        /// <summary>
        /// Buscar el Precio de un tipo de cliente pasado por parametro
        /// </summary>
        /// <param name="id">id del artículo</param>
        /// <param name="tipocliente">Tipo de cliente por el que se filtran los precios</param>
        /// <returns>Entidad "preciosart" con todos los datos del precio buscado. Null si no se ha encontrado</returns>
        public preciosart buscarPreciosartPorTipoCliente(string instancia, int numEmpresa, int id, string tipocliente)
        {
            // LIKE makes % and _ inside tipocliente act as wildcards. Without them the match
            // follows the column's collation, and only the first matching price is returned.
            string sqlCmd = " SELECT * FROM [preciosart] " +
                            " WHERE " +
                            "      idarticulo = @id AND tipocliente LIKE @tipocliente ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));
            parametrosConsulta.Add(new Parametro(DbType.String, "tipocliente", tipocliente));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                return getPreciosartFromDataRow(fila);
            }
            else return null;
        }

        /// <summary>
        /// Obtener la lista de precios del articulo pasado por parámetro
        /// </summary>
        /// <param name="id"> id del articulo con sus precios</param>
        /// <returns>Tabla con todos los precios del articulo pasado por parámetro</returns>
        public DataTable obtenerPreciosartArticulo(string instancia, int numEmpresa, int id)
        {
            string sqlCmd = "select id, descripcion, preciocoste, tipomargen, margen, pormargen, preciovenSI, preciovenI, principal, tipocliente FROM preciosart " +
                                "WHERE idarticulo=@id";


            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Hacer principal el precio pasado por parámetro y quitar el principal anterior del artículo
        /// </summary>
        /// <param name="idArticulo">id del articulo del que queremos hacer principal el precio</param>
        /// <param name="idPrecio">id del precio que queremos hacer principal</param>
        public void hacerPrecioPrincipal(string instancia, int numEmpresa, int idArticulo, int idPrecio)
        {

            // The old principal is cleared first and the new one set afterwards, so the new flag
            // is not reset by the clearing step. These are two separate writes.
            eliminarPrecioPrincipal(instancia, numEmpresa, idArticulo);

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idArticulo", idArticulo));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idPrecio", idPrecio));

            string sqlCmd = " UPDATE [preciosart] SET" +
                "      principal = 1 " +
                "  WHERE" +
                "      id = @idPrecio ";
            // Only the price id selects the row; idArticulo is added as a parameter but the
            // statement does not reference it.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Eliminar el precio principal del articulo pasado por parámetro
        /// </summary>
        /// <param name="idArticulo">id del articulo del que queremos eliminar el precio principal</param>
        public void eliminarPrecioPrincipal(string instancia, int numEmpresa, int idArticulo)
        {
            // Clears every price of the article currently flagged 1, so after hacerPrecioPrincipal
            // at most the chosen price remains principal, provided it belongs to that article.
            string sqlCmd = " UPDATE [preciosart] SET" +
                "      principal = 0 " +
                "  WHERE" +
                "      idarticulo = @idArticulo AND principal = 1";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idArticulo", idArticulo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Recalcular el precio con iva para todos los precios del artículo pasado por parámetro con el iva que se le pasa como argumento
        /// </summary>
        /// <param name="idArticulo">id del articulo del que queremos cambiar los precio-iva</param>
        /// <param name="IVA">porcentaje de iva a aplicar</param>
        public void cambiarPrecioConIva(string instancia, int numEmpresa, int idArticulo, double IVA)
        {
            // The price with tax is recomputed from the price without tax for every price of the
            // article. For example, 100 at 21 gives 121.00, and 10.99 at 21 gives 13.2979, rounded
            // to 13.30. A NULL preciovenSI gives a NULL preciovenI.
            string sqlCmd = " UPDATE [preciosart] SET" +
                "      preciovenI = ROUND(preciovenSI + ((preciovenSI * @IVA)/100), 2) " +
                "  WHERE" +
                "      idarticulo = @idArticulo";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idArticulo", idArticulo));
            parametrosConsulta.Add(new Parametro(DbType.Double, "IVA", IVA));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Cargar todos los precios del articulo pasado por parámetro junto con el nombre de su proveedor
        /// </summary>
        /// <param name="idArticulo">id del articulo del que queremos mirar los precios del proveedor</param>
        /// <returns>Tabla con todos los precios y el tipo de margen del articulo pasado</returns>
        public DataTable ObtenerPreciosArticulosProvedor(string instancia, int numEmpresa, int idArticulo)
        {
            string sqlCmd;

            // tipomargen 0 is shown as 'directo' and any other value, including NULL, as
            // 'indirecto'. The supplier name is null when icodprov has no matching client.
            sqlCmd = "select c.snombrecli, p.id,p.preciovenSI,p.preciovenI,p.preciocoste,p.pormargen,p.margen,p.descripcion,p.principal,p.tipocliente,p.icodprov, case p.tipomargen when 0 then 'directo' else 'indirecto' end as stipomargen from preciosart p left join clientes c on c.icodcli = p.icodprov where idarticulo =@idArticulo ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idArticulo", idArticulo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);


        }

        /// <summary>
        /// Rellenar los parámetros necesarios para la ejecución de las consultas SQL donde se usa la entidad "tarifasartcli"
        /// </summary>
        /// <param name="tarifasartcli">Clase de tarifas del artículo del que queremos rellenar los parámetros</param>
        /// <returns>Lista de parámetros rellena con todos los datos de la entidad "tarifasartcli"</returns>
        private List<Parametro> crearParametrosTarifasartcli(tarifasartcli tarifasartcli)
        {
            List<Parametro> parametrosConsulta = new List<Parametro>();

            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", tarifasartcli.id));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idart", tarifasartcli.idart));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "icodcli", tarifasartcli.icodcli));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", tarifasartcli.fecha));
            parametrosConsulta.Add(new Parametro(DbType.Double, "precioSI", tarifasartcli.precioSI));
            parametrosConsulta.Add(new Parametro(DbType.Double, "precioVE", tarifasartcli.precioVE));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctaiva", tarifasartcli.ctaiva));
            parametrosConsulta.Add(new Parametro(DbType.String, "ctairpf", tarifasartcli.ctairpf));

            return parametrosConsulta;
        }

        /// <summary>
        /// Creación del registro en la tabla "tarifasartcli" con los datos de tarifa_art recibido por parámetro
        /// </summary>
        /// <returns>id de la tarifa creada</returns>
        public int crearTarifasartcli(string instancia, int numEmpresa, tarifasartcli tarifasartcli)
        {
            string sqlCmd = " INSERT INTO [tarifasartcli] " +
                                           " (" +
                                           "      idart," +
                                           "      icodcli," +
                                           "      fecha," +
                                           "      precioSI," +
                                           "      precioVE," +
                                           "      ctaiva," +
                                           "      ctairpf" +
                                           "  )" +
                                           "  VALUES" +
                                           "  (" +
                                           "      @idart," +
                                           "      @icodcli," +
                                           "      @fecha," +
                                           "      @precioSI," +
                                           "      @precioVE," +
                                           "      @ctaiva," +
                                           "      @ctairpf" +
                                           "  ) " +
                "SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter parametroId = new SqlParameter();
            parametroId.DbType = DbType.Int32;
            parametroId.ParameterName = "@idRetorno";
            parametroId.Value = 0;
            parametroId.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, crearParametrosTarifasartcli(tarifasartcli), parametroId);

            // Returns the new identity; the entity's id is left unchanged.
            return Convert.ToInt32(parametroId.Value);
        }

        /// <summary>
        /// Actualización el registro en la tabla "tarifasartcli" con los datos de tarifa_art recibido por parámetro
        /// </summary>
        public void actualizarTarifasartcli(string instancia, int numEmpresa, tarifasartcli tarifasartcli)
        {
            string sqlCmd = " UPDATE [tarifasartcli] SET" +
                "      idart = @idart," +
                "      icodcli = @icodcli," +
                "      fecha = @fecha," +
                "      precioSI = @precioSI," +
                "      precioVE = @precioVE," +
                "      ctaiva = @ctaiva," +
                "      ctairpf = @ctairpf" +
                "  WHERE" +
                "      id = @id ";

            List<Parametro> parametrosConsulta = crearParametrosTarifasartcli(tarifasartcli);
            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Elimina de la tabla "tarifasartcli" el registro que coincide con el id de
        /// tarifa_art recibido por parámetro
        /// </summary>
        /// <param name="id">id de la tarifa de artículo que se tiene que eliminar</param>
        public void eliminarTarifasartcli(string instancia, int numEmpresa, int id)
        {
            string sqlCmd = " DELETE [tarifasartcli] " +
                "  WHERE" +
                "      id = @id ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Extrae los datos de la fila recibida y los mete en un objeto "tarifasartcli"
        /// </summary>
        /// <param name="fila">DataRow del que extraemos los datos y los metemos en tarifasartcli</param>
        /// <returns>Entidad "tarifasartcli" con todos los datos de la fila</returns>
        private Entidades.tarifasartcli getTarifasartcliFromDataRow(DataRow fila)
        {
            tarifasartcli tarifasartcli = new Entidades.tarifasartcli();

            // These columns are converted without null checks, so a NULL in id, idart, icodcli,
            // fecha, precioSI or precioVE throws. Only the two account columns may be null.
            tarifasartcli.id = Convert.ToInt32(fila["id"]);
            tarifasartcli.idart = Convert.ToInt32(fila["idart"]);
            tarifasartcli.icodcli = Convert.ToInt32(fila["icodcli"]);
            tarifasartcli.fecha = Convert.ToDateTime(fila["fecha"]);
            tarifasartcli.precioSI = Convert.ToDouble(fila["precioSI"]);
            tarifasartcli.precioVE = Convert.ToDouble(fila["precioVE"]);
            tarifasartcli.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            tarifasartcli.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);

            return tarifasartcli;
        }

        /// <summary>
        /// Buscar una tarifa de artículo por su id único en la tabla "tarifasartcli"
        /// </summary>
        /// <param name="id">id de la tarifa de artículo que queremos buscar</param>
        /// <returns>Entidad "tarifasartcli" con todos los datos de la tarifa de artículo buscada. Null si no se ha encontrado</returns>
        public Entidades.tarifasartcli buscarTarifasartcli(string instancia, int numEmpresa, int id)
        {
            string sqlCmd = " SELECT * FROM [tarifasartcli] " +
                            " WHERE " +
                            "      id = @id ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                return getTarifasartcliFromDataRow(fila);
            }
            else return null;
        }

        /// <summary>
        /// Buscar una tarifa por su idart, icodcli en la tabla "tarifasartcli"
        /// </summary>
        /// <param name="idart">id del artículo de la tarifa que queremos buscar</param>
        /// <param name="icodcli">código del cliente de la tarifa que queremos buscar</param>
        /// <returns>Entidad "tarifasartcli" con todos los datos de la tarifa de artículo buscada. Null si no se ha encontrado</returns>
        public Entidades.tarifasartcli buscarTarifasartcli(string instancia, int numEmpresa, int idart, int icodcli)
        {
            // If a client has several rates for the same article, only the first row returned is
            // used.
            string sqlCmd = " SELECT * FROM [tarifasartcli] " +
                            " WHERE " +
                            "      idart = @idart AND icodcli = @icodcli";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idart", idart));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                DataRow fila = tablaConsulta.Rows[0];

                return getTarifasartcliFromDataRow(fila);
            }
            else return null;
        }

        /// <summary>
        /// Obtener la lista de tarifas del articulo pasado por parámetro
        /// </summary>
        /// <param name="id"> id del articulo con sus tarifas</param>
        /// <returns>Tabla con todas las tarifas del articulo pasado por parámetro</returns>
        public DataTable obtenerTarifasartArticulo(string instancia, int numEmpresa, int id)
        {
            // A LEFT JOIN keeps rates whose client no longer exists, with a null snombrecli.
            string sqlCmd = "SELECT id, tarifasartcli.icodcli, fecha, precioSI, precioVE, tarifasartcli.ctaiva, tarifasartcli.ctairpf, clientes.snombrecli "
                            + " FROM tarifasartcli "
                            + " LEFT JOIN clientes ON tarifasartcli.icodcli = clientes.icodcli "
                            + " WHERE idart=@id ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Obtener la lista de tarifas del cliente pasado por parámetro
        /// </summary>
        /// <param name="icodcli">id del cliente con sus tarifas</param>
        /// <returns>Tabla con todas las tarifas del cliente pasado por parámetro</returns>
        public DataTable obtenerTarifasartCliente(string instancia, int numEmpresa, int icodcli)
        {
            string sqlCmd = "SELECT tarifasartcli.id, tarifasartcli.icodcli, tarifasartcli.fecha, tarifasartcli.precioSI, tarifasartcli.precioVE, tarifasartcli.ctaiva, tarifasartcli.ctairpf, articulos.descripcion "
                            + " FROM tarifasartcli "
                            + " LEFT JOIN articulos ON tarifasartcli.idart = articulos.id "
                            + " WHERE tarifasartcli.icodcli=@icodcli ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Recalcular el precio con iva para todas las tarifas del artículo pasado por parámetro con el iva que se le pasa como argumento
        /// </summary>
        /// <param name="idArticulo">id del articulo del que queremos cambiar los precio-iva en las tarifas</param>
        /// <param name="IVA">porcentaje de iva a aplicar</param>
        public void cambiarTarifaConIva(string instancia, int numEmpresa, int idArticulo, double IVA)
        {
            // Same rule as cambiarPrecioConIva, applied to client rates: for example, precioSI 50
            // at 10 gives 55.00.
            string sqlCmd = " UPDATE [tarifasartcli] SET" +
                "      precioVE = ROUND(precioSI + ((precioSI * @IVA)/100), 2) " +
                "  WHERE" +
                "      idart = @idArticulo";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "idArticulo", idArticulo));
            parametrosConsulta.Add(new Parametro(DbType.Double, "IVA", IVA));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Actualizar el id del artículo en la tabla de artículos para guardar el id único que se le ha dado al artículo en la tienda de Prestashop
        /// </summary>
        /// <param name="id">Id del artículo que queremos actualizar</param>
        /// <param name="idPrestashop">Id que le ha tocado al artículo en la tienda Prestashop</param>
        public void actualizarArticuloConIdPrestashop(string instancia, int numEmpresa, int id, long idPrestashop)
        {
            // isPrestashopCombination 0 marks the row as a plain product. FindwithIdPrestashop
            // looks rows up by this id without regard to the flag.
            string sqlCmd = " UPDATE [articulos] SET" +
                "      idPrestashop = @idPrestashop, isPrestashopCombination = 0 " +
                "  WHERE" +
                "      id = @id";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));
            parametrosConsulta.Add(new Parametro(DbType.Int64, "idPrestashop", idPrestashop));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Actualizar el id de la combinación en la tabla de artículos para guardar el id único que se le ha dado a la combinación en la tienda de Prestashop
        /// </summary>
        /// <param name="id">Id de la combinación que queremos actualizar</param>
        /// <param name="idPrestashop">Id que le ha tocado a la combinación en la tienda Prestashop</param>
        public void actualizarCombinacionConIdPrestashop(string instancia, int numEmpresa, int id, long idPrestashop)
        {
            // isPrestashopCombination 1 marks the row as a combination;
            // buscarCombinacionPorReferencia only returns rows carrying this flag.
            string sqlCmd = " UPDATE [articulos] SET" +
                "      idPrestashop = @idPrestashop, isPrestashopCombination = 1 " +
                "  WHERE" +
                "      id = @id";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "id", id));
            parametrosConsulta.Add(new Parametro(DbType.Int64, "idPrestashop", idPrestashop));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd, parametrosConsulta);
        }

        /// <summary>
        /// Buscar combinación por referencia en la BBDD de Spartan
        /// </summary>
        /// <param name="referencia">La referencia destra de las combinaciones es la referencia del artículo padre</param>
        /// <returns>Artículo con la combinación que coincide con la referencia pasada</returns>
        public articulos buscarCombinacionPorReferencia(string instancia, int numEmpresa, string referencia)
        {
            // Several combinations can share the parent's reference; only the first row returned
            // is mapped.
            string sqlCmd = "SELECT * FROM articulos WHERE referencia = @referencia AND isPrestashopCombination = 1";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.String, "referencia", referencia));

            DataTable tablaConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlCmd,parametrosConsulta);

            if (tablaConsulta.Rows.Count > 0)
            {
                articulos articuloRecuperado = new articulos();

                DataRow fila = tablaConsulta.Rows[0];

                // This mapping differs from getArticuloFromDataRow. The notas and notasmed fields
                // use ToString, so NULL becomes an empty string, and stockkit, the propiedad and
                // propfecha fields, idPestana, tipodosis and vendidoen are not read and keep their
                // defaults. The id is a direct cast, so it must be a non-null int.
                articuloRecuperado.id = (int)fila["id"];
                articuloRecuperado.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
                articuloRecuperado.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
                articuloRecuperado.descripcion = fila["descripcion"].ToString();
                articuloRecuperado.codigo = fila["codigo"].ToString();
                articuloRecuperado.referencia = fila["referencia"].ToString();
                articuloRecuperado.descatalogado = FactoriaConexionSqlServer.getNullableShort(fila["descatalogado"]);
                articuloRecuperado.codprove = FactoriaConexionSqlServer.getNullableInt(fila["codprove"]);
                articuloRecuperado.margen = FactoriaConexionSqlServer.getNullableDouble(fila["margen"]);
                articuloRecuperado.preciovenSI = FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenSI"]);
                articuloRecuperado.preciovenI = FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenI"]);
                articuloRecuperado.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(fila["preciocoste"]);
                articuloRecuperado.familia = FactoriaConexionSqlServer.getNullableString(fila["familia"]);
                articuloRecuperado.unidad = FactoriaConexionSqlServer.getNullableString(fila["unidad"]);
                articuloRecuperado.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
                articuloRecuperado.ctaArt = FactoriaConexionSqlServer.getNullableString(fila["ctaArt"]);
                articuloRecuperado.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
                articuloRecuperado.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
                articuloRecuperado.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
                articuloRecuperado.iva = FactoriaConexionSqlServer.getNullableDecimal(fila["iva"]);
                articuloRecuperado.notas = fila["notas"].ToString();
                articuloRecuperado.notas2 = fila["notas2"].ToString();
                articuloRecuperado.notas3 = fila["notas3"].ToString();
                articuloRecuperado.notas4 = fila["notas4"].ToString();
                articuloRecuperado.notas5 = fila["notas5"].ToString();
                articuloRecuperado.notas6 = fila["notas6"].ToString();
                articuloRecuperado.ubicacion = FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
                articuloRecuperado.stockR = FactoriaConexionSqlServer.getNullableDouble(fila["stockR"]);
                articuloRecuperado.stockV = FactoriaConexionSqlServer.getNullableDouble(fila["stockV"]);
                articuloRecuperado.stockM = FactoriaConexionSqlServer.getNullableDouble(fila["stockM"]);
                articuloRecuperado.PUMP = FactoriaConexionSqlServer.getNullableDecimal(fila["PUMP"]);
                articuloRecuperado.PedProv = FactoriaConexionSqlServer.getNullableDouble(fila["PedProv"]);
                articuloRecuperado.PedClie = FactoriaConexionSqlServer.getNullableDouble(fila["PedClie"]);
                articuloRecuperado.talla = FactoriaConexionSqlServer.getNullableString(fila["talla"]);
                articuloRecuperado.color = FactoriaConexionSqlServer.getNullableString(fila["color"]);
                articuloRecuperado.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
                articuloRecuperado.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
                articuloRecuperado.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
                articuloRecuperado.campo4 = FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
                articuloRecuperado.campo5 = FactoriaConexionSqlServer.getNullableString(fila["campo5"]);
                articuloRecuperado.campo6 = FactoriaConexionSqlServer.getNullableString(fila["campo6"]);
                articuloRecuperado.campo7 = FactoriaConexionSqlServer.getNullableString(fila["campo7"]);
                articuloRecuperado.campo8 = FactoriaConexionSqlServer.getNullableString(fila["campo8"]);
                articuloRecuperado.campofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha1"]);
                articuloRecuperado.campofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha2"]);
                articuloRecuperado.campofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha3"]);
                articuloRecuperado.campofecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha4"]);
                articuloRecuperado.ctafrArt = FactoriaConexionSqlServer.getNullableString(fila["ctafrArt"]);
                articuloRecuperado.ctafriva = FactoriaConexionSqlServer.getNullableString(fila["ctafriva"]);
                articuloRecuperado.ctafrirpf = FactoriaConexionSqlServer.getNullableString(fila["ctafrirpf"]);
                articuloRecuperado.stockMax = FactoriaConexionSqlServer.getNullableDouble(fila["stockMax"]);
                articuloRecuperado.idalmacen = FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]);
                articuloRecuperado.tipounidad = FactoriaConexionSqlServer.getNullableString(fila["tipounidad"]);
                articuloRecuperado.tipomargen = FactoriaConexionSqlServer.getNullableInt(fila["tipomargen"]);
                articuloRecuperado.pormargen = FactoriaConexionSqlServer.getNullableDouble(fila["pormargen"]);
                articuloRecuperado.codificacion = FactoriaConexionSqlServer.getNullableInt(fila["codificacion"]);
                articuloRecuperado.codigobarras = FactoriaConexionSqlServer.getNullableString(fila["codigobarras"]);
                articuloRecuperado.tipomedicacion = FactoriaConexionSqlServer.getNullableString(fila["tipomedicacion"]);
                articuloRecuperado.tipoalmacen = FactoriaConexionSqlServer.getNullableString(fila["tipoalmacen"]);
                articuloRecuperado.tipoenvase = FactoriaConexionSqlServer.getNullableString(fila["tipoenvase"]);
                articuloRecuperado.notasmed = fila["notasmed"].ToString();
                articuloRecuperado.notasmed2 = fila["notasmed2"].ToString();
                articuloRecuperado.notasmed3 = fila["notasmed3"].ToString();
                articuloRecuperado.notasmed4 = fila["notasmed4"].ToString();
                articuloRecuperado.notasmed5 = fila["notasmed5"].ToString();
                articuloRecuperado.notasmed6 = fila["notasmed6"].ToString();
                articuloRecuperado.idpactivos = FactoriaConexionSqlServer.getNullableInt(fila["idpactivos"]);

                return articuloRecuperado;
            }
            else return null;
        }

    }
}
