/*
 * Holds a set of data entities, most with a static FromDataRow that maps a DataRow column by
 * column, and several with a method that turns properties back into named, typed Parametro
 * objects. Subclasses such as cliadjun and actuPredefServicios call their base
 * FillEntityWithDataRow first and then read their own columns, and actuPredefServicios extends the
 * base parameter list rather than rebuilding it. propiedadesAdjun also builds SQL. SQLBuildPropAdj
 * wraps a caller's query as a derived table named adjuntos and joins a property table onto it.
 * SQLBuildPropAdjSelect then assembles the final SELECT, using placeholder columns when no join is
 * wanted.
 */
using System;
using System.Collections.Generic;
using System.Web;
using MySql.Data.MySqlClient;
using System.Data.Common;
using System.Xml.Xsl;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    /// <summary>
    /// Attachment entity whose ruta and titulo overrides are aliases over imagen and descripcion,
    /// so code working through IAdjunto reads and writes the same two stored values.
    /// </summary>
    public class cliadjun : IAdjunto
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public string imagen { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// Backed by fechaFTP, which is not declared in this class; FromDataRow never assigns
        /// fechaftp directly.
        /// </summary>
        public DateTime? fechaftp { get { return fechaFTP; } set { fechaFTP = value; } }
        public bool subidocli { get; set; }
        public bool? revisado { get; set; }
        public Int32? origen { get; set; }
        public Int16? principal { get; set; }
        public int? yearfactor { get; set; }
        public int? numfacturaor { get; set; }
        public int? codsubusuor { get; set; }
        public string serieor { get; set; }
        public int? idprevcobro { get; set; }
        public override DateTime fecha { get; set; }
        public string ubicacion { get; set; }

        public int? lineaorigen { get; set; }
        public DateTime? fechaorigen { get; set; }

        public override string ruta
        {
            get
            {
                return imagen;
            }
            set
            {
                imagen = value;
            }
        }
        public override string titulo
        {
            get
            {
                return descripcion;
            }
            set
            {
                descripcion = value;
            }
        }
        /// <summary>
        /// Fixed for every instance, unlike ruta, so every cliadjun resolves under the Adjuntos
        /// directory type whatever its data.
        /// </summary>
        public override Configuracion.ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento
        {
            get
            {
                return Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos;
            }
        }

        /// <summary>
        /// Every column read here must exist in the row or the indexer throws, and icodcli, linea,
        /// subidocli and fecha must be non-null because the Convert calls reject DBNull.
        /// </summary>
        public static cliadjun FromDataRow(DataRow fila)
        {
            cliadjun cliadjun = new cliadjun();

            // The base fill runs first, so if it sets a member that is also assigned below, the
            // assignment below wins.
            IAdjunto.FillEntityWithDataRow(cliadjun, fila);

            cliadjun.icodcli = Convert.ToInt32(fila["icodcli"]);
            cliadjun.linea = Convert.ToInt32(fila["linea"]);
            // string.Concat turns DBNull into an empty string, so imagen and descripcion are never
            // null after loading.
            cliadjun.imagen = string.Concat(fila["imagen"]);
            cliadjun.descripcion = string.Concat(fila["descripcion"]);
            cliadjun.subidocli = Convert.ToBoolean(fila["subidocli"]);
            cliadjun.revisado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila["revisado"]);
            cliadjun.origen = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["origen"]);
            cliadjun.principal = DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["principal"]);
            cliadjun.yearfactor = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["yearfactor"]);
            cliadjun.numfacturaor = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["numfacturaor"]);
            cliadjun.codsubusuor = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["codsubusuor"]);
            cliadjun.serieor = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["serieor"]);
            cliadjun.idprevcobro = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idprevcobro"]);
            cliadjun.fecha = Convert.ToDateTime(fila["fecha"]);
            cliadjun.ubicacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);

            cliadjun.lineaorigen = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["lineaorigen"]);
            cliadjun.fechaorigen = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaorigen"]);

            return cliadjun;
        }
    }

    /// <summary>
    /// Row for an icodcli and icodpaciente pair with six free-text estado values and an optional
    /// facturar value.
    /// </summary>
    public  class clipacientes
    {
        public int icodcli { get; set; }
        public int icodpaciente { get; set; }
        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string estado3 { get; set; }
        public string estado4 { get; set; }
        public string estado5 { get; set; }
        public string estado6 { get; set; }
        public Int16? facturar { get; set; }

        /// <summary>
        /// Both codes are required integers; the six estado columns go through string.Concat, so a
        /// NULL estado loads as an empty string rather than null.
        /// </summary>
        public static clipacientes FromDataRow(DataRow fila)
        {
            clipacientes clipacientes = new clipacientes();

            clipacientes.icodcli = Convert.ToInt32(fila["icodcli"]);
            clipacientes.icodpaciente = Convert.ToInt32(fila["icodpaciente"]);
            clipacientes.estado1 = string.Concat(fila["estado1"]);
            clipacientes.estado2 = string.Concat(fila["estado2"]);
            clipacientes.estado3 = string.Concat(fila["estado3"]);
            clipacientes.estado4 = string.Concat(fila["estado4"]);
            clipacientes.estado5 = string.Concat(fila["estado5"]);
            clipacientes.estado6 = string.Concat(fila["estado6"]);
            clipacientes.facturar = DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["facturar"]);

            return clipacientes;
        }
    }

    /// <summary>
    /// Has no mapping or parameter code of its own; icodcli and both dates are nullable while
    /// codsubusu is a plain int, so an unset codsubusu reads as 0.
    /// </summary>
    public class diagnosticoPac
    {
        public int id { get; set; }
        public int? icodcli { get; set; }
        public string diagnostico { get; set; }
        public string tipo { get; set; }
        public Int16? principal { get; set; }
        public DateTime? dfecha { get; set; }
        public int codsubusu { get; set; }
        public string estado { get; set; }
        public string codigocie9 { get; set; }
        public DateTime? dfecharesolucion { get; set; }
    }

    /// <summary>
    /// Four string fields with no mapping code.
    /// </summary>
    public class accesorapido
    {
        public string nombre { get; set; }
        public string texto { get; set; }
        public string ruta { get; set; }
        public string icono { get; set; }
    }

    /// <summary>
    /// Search criteria in which each filter value has a bool flag beside it, prefixed with b.
    /// Setting a value never sets its flag, so a reader must check the flag before trusting the
    /// value.
    /// </summary>
    public class actbusc
    {
        /// <summary>
        /// These are public fields rather than properties. Each one pairs with a Desde/Hasta range
        /// below: bFechaAlta with fechaAlta, bFechaAct with fechaActu and bCampoFechaN with
        /// campoFechaN.
        /// </summary>
        public bool bFechaAlta, bFechaAct;
        public bool bCampoFecha1, bCampoFecha2, bCampoFecha3, bCampoFecha4, bCampoFecha5, bCampoFecha6, bCampoFecha7, bCampoFecha8, bCampoFecha9, bCampoFecha10, bCampoFecha11, bCampoFecha12; 
        #region Propiedades
        public bool bsactuacion { get; set; }
        public string sactuacion { get; set; }
        public bool bicodcli { get; set; }
        public int icodcli { get; set; }
        public bool bicodsubusu { get; set; }
        public int icodsubusu { get; set; }
        public bool btipoactuacion { get; set; }
        public string tipoactuacion { get; set; }
        public bool btipoplazo { get; set; }
        public string tipoplazo { get; set; }
        /// <summary>
        /// Each range has two independently nullable ends, so either bound can be left null.
        /// </summary>
        public DateTime? fechaAltaDesde { get; set; }
        public DateTime? fechaAltaHasta { get; set; }
        public DateTime? fechaActuDesde { get; set; }
        public DateTime? fechaActuHasta { get; set; }
        public bool bEstado { get; set; }
        public Int16 estado { get; set; }
        public bool bCampo1 { get; set; }
        public string campo1 { get; set; }
        public bool bCampo2 { get; set; }
        public string campo2 { get; set; }
        public bool bCampo3 { get; set; }
        public string campo3 { get; set; }
        public bool bCampo4 { get; set; }
        public string campo4 { get; set; }
        public bool bCampo5 { get; set; }
        public string campo5 { get; set; }
        public bool bCampo6 { get; set; }
        public string campo6 { get; set; }
        public bool bCampo7 { get; set; }
        public string campo7 { get; set; }
        public bool bCampo8 { get; set; }
        public string campo8 { get; set; }
        public bool bCampo9 { get; set; }
        public string campo9 { get; set; }
        public bool bCampo10 { get; set; }
        public string campo10 { get; set; }
        public bool bCampo11 { get; set; }
        public string campo11 { get; set; }
        public bool bCampo12 { get; set; }
        public string campo12 { get; set; }
        public bool bCampo13 { get; set; }
        public string campo13 { get; set; }
        public bool bCampo14 { get; set; }
        public string campo14 { get; set; }
        public bool bCampo15 { get; set; }
        public string campo15 { get; set; }
        public bool bCampo16 { get; set; }
        public string campo16 { get; set; }
        public bool bCampo17 { get; set; }
        public string campo17 { get; set; }
        public bool bCampo18 { get; set; }
        public string campo18 { get; set; }
        public DateTime? campoFecha1Desde { get; set; }
        public DateTime? campoFecha1Hasta { get; set; }
        public DateTime? campoFecha2Desde { get; set; }
        public DateTime? campoFecha2Hasta { get; set; }
        public DateTime? campoFecha3Desde { get; set; }
        public DateTime? campoFecha3Hasta { get; set; }
        public DateTime? campoFecha4Desde { get; set; }
        public DateTime? campoFecha4Hasta { get; set; }
        public DateTime? campoFecha5Desde { get; set; }
        public DateTime? campoFecha5Hasta { get; set; }
        public DateTime? campoFecha6Desde { get; set; }
        public DateTime? campoFecha6Hasta { get; set; }
        public DateTime? campoFecha7Desde { get; set; }
        public DateTime? campoFecha7Hasta { get; set; }
        public DateTime? campoFecha8Desde { get; set; }
        public DateTime? campoFecha8Hasta { get; set; }
        public DateTime? campoFecha9Desde { get; set; }
        public DateTime? campoFecha9Hasta { get; set; }
        public DateTime? campoFecha10Desde { get; set; }
        public DateTime? campoFecha10Hasta { get; set; }
        public DateTime? campoFecha11Desde { get; set; }
        public DateTime? campoFecha11Hasta { get; set; }
        public DateTime? campoFecha12Desde { get; set; }
        public DateTime? campoFecha12Hasta { get; set; }
        public bool gastosTR { get; set; }
        public bool tiemposTR { get; set; }
        #endregion
    }

    public class actuPredefServicios : IActuServicios
    {
        public int? icodActu { get; set; }

        /// <summary>
        /// Starts from the base list and appends icodActu last, so the base parameters keep their
        /// positions; the parameter is added even when icodActu is null.
        /// </summary>
        public override List<DAOs.Factorias.Parametro> crearParametros()
        {
            List<DAOs.Factorias.Parametro> parametros = base.crearParametros();

            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int32, "icodActu", icodActu));

            return parametros;
        }

        /// <summary>
        /// Same two-step pattern as cliadjun: base columns first, then the nullable icodActu.
        /// </summary>
        public static actuPredefServicios FromDataRow(DataRow fila)
        {
            actuPredefServicios actuPredefServicios = new actuPredefServicios();

            IActuServicios.FillEntityWithDataRow(actuPredefServicios, fila);

            actuPredefServicios.icodActu = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodActu"]);

            return actuPredefServicios;
        }
    }

    /// <summary>
    /// Properties kept in a separate table and matched to an attachment by idAdjunOrigen and
    /// idTablaOrigen, as the join in SQLBuildPropAdj shows; the class both maps those rows and
    /// generates the SQL that joins them onto attachment queries.
    /// </summary>
    public class propiedadesAdjun
    {
        /// <summary>
        /// Corta takes the implicit value 1 and sinConfiguracion is -1, while a missing value is
        /// read as Clásica (0) by the tipoRuta readers below.
        /// </summary>
        public enum ETipoRuta { Clásica = 0, Corta, sinConfiguracion = -1 }
        public enum ETipoOrigen { Email = 15 }
        /// <summary>
        /// Select-list fragment that expects the property table aliased as P; it renames idadjun to
        /// idPropAdjun and wraps seleccionado and publicarweb in COALESCE with bit 0 so neither
        /// comes back NULL.
        /// </summary>
        public const string CAMPOSPROPADJUN = "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ";
        public int idPropAdjun { get; set; }
        public int idAdjun { get; set; }
        public Int16? idTablaOrigen { get; set; }
        public DateTime? fechaHora { get; set; }
        public bool seleccionado { get; set; }
        public int? color { get; set; }
        public string enlace { get; set; }
        public bool? publicarweb { get; set; }
        public int? creadoporcodsubusu { get; set; }
        public int? creadoporicodcli { get; set; }
        public string guid { get; set; }
        public string estadoFirma { get; set; }
        public DateTime? fechaFirma { get; set; }
        public ETipoRuta tipoRuta { get; set; }
        public int? tipoAdjun { get; set; }

        /// <summary>
        /// Builds the named, typed parameters in a fixed order from the current values; being
        /// virtual, a subclass can extend the list.
        /// </summary>
        public virtual List<DAOs.Factorias.Parametro> crearParametros()
        {
            List<DAOs.Factorias.Parametro> parametros = new List<DAOs.Factorias.Parametro>();

            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int32, "idPropAdjun", idPropAdjun));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int32, "idAdjun", idAdjun));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int16, "idTablaOrigen", idTablaOrigen));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.Boolean, "seleccionado", seleccionado));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.DateTime, "fechaHora", fechaHora));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int32, "color", color));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.String, "enlace", enlace));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.String, "publicarweb", publicarweb));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.String, "creadoporcodsubusu", creadoporcodsubusu));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.String, "creadoporicodcli", creadoporicodcli));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.String, "guid", guid));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.String, "estadoFirma", estadoFirma));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.DateTime, "fechaFirma", fechaFirma));
            // tipoRuta is passed as the enum value itself, typed Int16.
            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int16, "tipoRuta", tipoRuta));

            return parametros;
        }

        /// <summary>
        /// Protected so subclasses reuse it. idPropAdjun falls back to -1 and seleccionado to false
        /// when the helper returns null, as happens for an attachment whose LEFT JOIN found no
        /// property row.
        /// </summary>
        protected static void FillEntityWithDataRow(propiedadesAdjun propiedadesAdjun, DataRow fila)
        {
            propiedadesAdjun.idPropAdjun = FactoriaConexionSqlServer.getNullableInt(fila["idPropAdjun"]) ?? -1;
            // idAdjun uses Convert.ToInt32, so a NULL here throws instead of defaulting.
            propiedadesAdjun.idAdjun = Convert.ToInt32(fila["idAdjun"]);
            propiedadesAdjun.idTablaOrigen = FactoriaConexionSqlServer.getNullableShort(fila["idTablaOrigen"]);
            propiedadesAdjun.fechaHora = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaHora"]);
            propiedadesAdjun.seleccionado = FactoriaConexionSqlServer.getNullableBool(fila["seleccionado"]) ?? false;
            propiedadesAdjun.color = FactoriaConexionSqlServer.getNullableInt(fila["color"]);
            propiedadesAdjun.publicarweb = FactoriaConexionSqlServer.getNullableBool(fila["publicarweb"]);
            propiedadesAdjun.creadoporcodsubusu = FactoriaConexionSqlServer.getNullableInt(fila["creadoporcodsubusu"]);
            propiedadesAdjun.creadoporicodcli = FactoriaConexionSqlServer.getNullableInt(fila["creadoporicodcli"]);
            propiedadesAdjun.guid = FactoriaConexionSqlServer.getNullableString(fila["guid"]);
            propiedadesAdjun.estadoFirma = FactoriaConexionSqlServer.getNullableString(fila["estadoFirma"]);
            propiedadesAdjun.fechaFirma = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaFirma"]);
            propiedadesAdjun.tipoRuta = tipoRutaFromDataRow(fila);
        }

        /// <summary>
        /// Plain instance filled by the shared routine; only the base columns are read.
        /// </summary>
        public static propiedadesAdjun FromDataRow(DataRow fila)
        {
            propiedadesAdjun adjuntoPropiedades = new propiedadesAdjun();

            FillEntityWithDataRow(adjuntoPropiedades, fila);

            return adjuntoPropiedades;
        }

        /// <summary>
        /// With no alias the column is a constant false. With alias P it yields " COALESCE(
        /// P.publicarweb, CONVERT(bit,0)) as publicarweb ", so a missing property row also reads as
        /// false.
        /// </summary>
        public static string BuildPublicarWeb(string alias = null)
        {
            if (String.IsNullOrEmpty(alias))
                return " CONVERT(bit,0) as publicarweb ";
            else
                return String.Format(" COALESCE( {0}.publicarweb, CONVERT(bit,0)) as publicarweb ", alias);
        }

        /// <summary>
        /// A null row or a NULL tipoRuta gives 0, which is Clásica; other values are cast
        /// unchecked, so -1 becomes sinConfiguracion and 5 an unnamed value. Field&lt;short?&gt;
        /// needs a tipoRuta column holding Int16 values.
        /// </summary>
        public static propiedadesAdjun.ETipoRuta tipoRutaFromDataRow(DataRow fila)
        {
            short? tipo = fila?.Field<short?>("tipoRuta");

            return (propiedadesAdjun.ETipoRuta)tipo.GetValueOrDefault(0);
        }

        /// <summary>
        /// Same mapping as tipoRutaFromDataRow, but for a raw value already taken from a row or
        /// reader, converted through getNullableShort instead of DataRow.Field.
        /// </summary>
        public static propiedadesAdjun.ETipoRuta tipoRutaFromObject(object tipoRuta)
        {
            short? tipo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(tipoRuta);

            return (propiedadesAdjun.ETipoRuta)tipo.GetValueOrDefault(0);
        }

        /// <summary>
        /// The table name also serves as the column qualifier. With camposSTD true the custom date
        /// and id names are ignored and fechadcto and idAdjunto are used. consulta must therefore
        /// expose idTabla plus the chosen id and date columns.
        /// </summary>
        public static string SQLBuildPropAdj(string consulta, bool camposSTD, string fechaCustom = "fechadcto", string idAdjunCustom = "idAdjunto", string tabla = "propiedadesAdjun",
            bool esLeftJoin = true, string creadoPorCli = "@icodcli")
        {
            // fechaHora falls back to the attachment's own date column when no property row
            // matches; publicarweb comes last through BuildPublicarWeb so it too defaults to
            // false.
            string columnasPropiedades = String.Format(@"
					ISNULL ({0}.fechaHora, adjuntos.{1}) AS fechaHora,
					{2}.idAdjun, 
					{3}.idAdjunOrigen, 
					{4}.idTablaOrigen, 
					{5}.seleccionado,
					{6}.color, 
					{7}.enlace, 
					{8}.creadoporcodsubusu, 
					{9}.creadoporicodcli, 
					{10}.guid, 
					{11}.estadoFirma,
					{12}.tipoRuta,
					{13} ",
                tabla,
                camposSTD ? "fechadcto" : fechaCustom,
                tabla,
                tabla,
                tabla,
                tabla,
                tabla,
                tabla,
                tabla,
                tabla,
                tabla,
                tabla,
                tabla,
                BuildPublicarWeb(tabla)
                );

            // Example: tabla P, camposSTD false, idAdjunCustom linea and esLeftJoin true give "
            // LEFT JOIN P ON adjuntos.linea = P.idAdjunOrigen AND adjuntos.idTabla =
            // P.idTablaOrigen ".
            string consultaJoin = String.Format(" {0} JOIN {1} ON adjuntos.{2} = {3}.idAdjunOrigen AND adjuntos.idTabla = {4}.idTablaOrigen ",
                esLeftJoin ? "LEFT" : "INNER",
                tabla,
                camposSTD ? "idAdjunto" : idAdjunCustom,
                tabla,
                tabla
                );

            //Añado condiciones sólo para el inner join
            if (!esLeftJoin)
                consultaJoin += String.Format(" AND (ISNULL({0}.creadoporicodcli, -1) = {1} OR {2}.publicarweb = 1) ", tabla, creadoPorCli, tabla);

            // The INNER variant keeps only property rows created by creadoPorCli, with a NULL
            // creator compared as -1, or rows marked publicarweb. creadoPorCli is pasted in as SQL
            // text, so with the default @icodcli the executing command must supply that parameter.
            return SQLBuildPropAdjSelect(consulta, columnasPropiedades, consultaJoin);
        }

        /// <summary>
        /// Produces " SELECT adjuntos.*, cols FROM ( consulta ) adjuntos join ". Without columns it
        /// substitutes placeholders: NULLs, false for seleccionado and publicarweb, and 0 for
        /// tipoRuta. Without a join it appends nothing, so no property table is read.
        /// </summary>
        public static string SQLBuildPropAdjSelect(string consulta, string columnasPropiedades = null, string consultaJoin = null)
        {
            if (String.IsNullOrEmpty(columnasPropiedades))
                columnasPropiedades = String.Format(" null as fechaHora, null as idAdjun, null as idAdjunOrigen, null as idTablaOrigen, CONVERT(bit,0) as seleccionado, null as color, null  as enlace, {0}, null as creadoporcodsubusu, null as creadoporicodcli, 0 as tipoRuta ", propiedadesAdjun.BuildPublicarWeb());

            if (String.IsNullOrEmpty(consultaJoin))
                consultaJoin = String.Empty;

            return String.Format(" SELECT adjuntos.*, {0} FROM ( {1} ) adjuntos {2} ", columnasPropiedades, consulta, consultaJoin);
        }
    }

    /// <summary>
    /// Links two nullable icodalum codes under a required id; FromDataRow and CrearParametros use
    /// the same three column names, so a loaded row can be sent back as parameters unchanged.
    /// </summary>
    public class AlumRelAlum
    {
        public int id { get; set; }
        public int? icodalumprincipal { get; set; }
        public int? icodalumrelacionado { get; set; }
        public static AlumRelAlum FromDataRow(DataRow fila)
        {
            AlumRelAlum AlumRelAlum = new AlumRelAlum();
            AlumRelAlum.id = Convert.ToInt32(fila["id"]);
            AlumRelAlum.icodalumprincipal = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodalumprincipal"]);
            AlumRelAlum.icodalumrelacionado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodalumrelacionado"]);
            return AlumRelAlum;
        }
        public List<DAOs.Factorias.Parametro> CrearParametros()
        {
            List<DAOs.Factorias.Parametro> parametros = new List<DAOs.Factorias.Parametro>() {
                    new DAOs.Factorias.Parametro(DbType.Int32,"id", id)
                    , new DAOs.Factorias.Parametro(DbType.Int32,"icodalumprincipal", icodalumprincipal)
                    , new DAOs.Factorias.Parametro(DbType.Int32,"icodalumrelacionado", icodalumrelacionado)

            };
            return parametros;

        }

    }

    /// <summary>
    /// Row keyed by id and the required idBienEmbargo, with a letra and three optional dates.
    /// </summary>
    public class BienEmbargosProrrogas
    {
        public int id { get; set; }
        public int idBienEmbargo { get; set; }
        public string letra { get; set; }
        public DateTime? fechaAnotacion { get; set; }
        public DateTime? fechaCaducidad { get; set; }
        public DateTime? fechaPeticion { get; set; }
        /// <summary>
        /// Parameter names match the columns read by GetFromDataRow, in a different order, with
        /// letra added last.
        /// </summary>
        public List<DAOs.Factorias.Parametro> CrearParametrosBienesembargos()
        {
            List<DAOs.Factorias.Parametro> parametros = new List<DAOs.Factorias.Parametro>();

            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int32, "id", id));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.Int32, "idBienEmbargo", idBienEmbargo));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.DateTime, "fechaAnotacion", fechaAnotacion));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.DateTime, "fechaCaducidad", fechaCaducidad));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.DateTime, "fechaPeticion", fechaPeticion));
            parametros.Add(new DAOs.Factorias.Parametro(DbType.String, "letra", letra));

            return parametros;
        }
        /// <summary>
        /// id and idBienEmbargo throw on NULL through Convert.ToInt32; the dates and letra go
        /// through the nullable helpers.
        /// </summary>
        public static BienEmbargosProrrogas GetFromDataRow(DataRow fila)
        {
            BienEmbargosProrrogas be = new BienEmbargosProrrogas();

            be.id = Convert.ToInt32(fila["id"]);
            be.idBienEmbargo = Convert.ToInt32(fila["idBienEmbargo"]);
            be.fechaAnotacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAnotacion"]);
            be.fechaCaducidad = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCaducidad"]);
            be.fechaPeticion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaPeticion"]);
            be.letra = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["letra"]);
            return be;

        }
    }
}
