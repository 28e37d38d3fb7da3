/*
 * Reads and writes contrarios in the cliecont table of one company database, their links to
 * expedientes in exclicon, and the abogado and procurador assignments in abosprocusenexpcont.
 * Every public method takes an instancia and a numEmpresa and resolves them to a connection string
 * through ObtenerConfiguracion.getConexionEmpresa. Most methods then run their SQL through
 * FactoriaConexionSqlServer; two list methods build their own ADO.NET objects from a
 * DbProviderFactory instead. Private helpers map entities to parameter lists and rows back to
 * entities, so insert and update share one list whose names must match the @ placeholders in each
 * statement. The class holds no fields, so calls share no state and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using System.Data.Common;
using System.Data.SqlClient;
using Modelo.Configuracion;

namespace Modelo.DAOs.ContrariosDao
{
    /// <summary>
    /// Works only from method arguments and the configuration lookup, so one instance can serve any
    /// instancia and company number.
    /// </summary>
    public class ContrariosDaoEntityFramework
    {
        /// <summary>
        /// Builds one parameter per cliecont column, named without the @ that appears in the SQL
        /// text. crearCliecont and actualizarCliecont both send this list. A column added to either
        /// statement must also be added here, with a DbType that matches how getCliecontFromDataRow
        /// reads it back: text as String, dates as DateTime, amounts as Double and the flag columns
        /// as Int16.
        /// </summary>
        private List<Parametro> crearParametrosCliecont(cliecont cliecont)
        {
            List<Parametro> parametros = new List<Parametro>();
            // icodclicon stays in the list even for the update, which does not set it, because
            // actualizarCliecont uses it in its WHERE clause and crearCliecont inserts it as the
            // row's code.
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", cliecont.icodclicon));
            parametros.Add(new Parametro(DbType.String, "snombreclicon", cliecont.snombreclicon));
            parametros.Add(new Parametro(DbType.String, "poblacion", cliecont.poblacion));
            parametros.Add(new Parametro(DbType.String, "domicilio", cliecont.domicilio));
            parametros.Add(new Parametro(DbType.String, "codpostal", cliecont.codpostal));
            parametros.Add(new Parametro(DbType.String, "provincia", cliecont.provincia));
            parametros.Add(new Parametro(DbType.String, "nifclicon", cliecont.nifclicon));
            parametros.Add(new Parametro(DbType.String, "email", cliecont.email));
            parametros.Add(new Parametro(DbType.String, "telefono", cliecont.telefono));
            parametros.Add(new Parametro(DbType.String, "fax", cliecont.fax));
            parametros.Add(new Parametro(DbType.String, "movil", cliecont.movil));
            parametros.Add(new Parametro(DbType.String, "telefono2", cliecont.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", cliecont.telefono3));
            parametros.Add(new Parametro(DbType.String, "pagweb", cliecont.pagweb));
            parametros.Add(new Parametro(DbType.String, "notas", cliecont.notas));
            parametros.Add(new Parametro(DbType.String, "Nacionalidad", cliecont.Nacionalidad));
            parametros.Add(new Parametro(DbType.String, "CuentaBanco", cliecont.CuentaBanco));
            parametros.Add(new Parametro(DbType.String, "perso1", cliecont.perso1));
            parametros.Add(new Parametro(DbType.String, "perso2", cliecont.perso2));
            parametros.Add(new Parametro(DbType.String, "perso3", cliecont.perso3));
            parametros.Add(new Parametro(DbType.String, "perso4", cliecont.perso4));
            parametros.Add(new Parametro(DbType.String, "perso5", cliecont.perso5));
            parametros.Add(new Parametro(DbType.String, "perso6", cliecont.perso6));
            parametros.Add(new Parametro(DbType.String, "perso7", cliecont.perso7));
            parametros.Add(new Parametro(DbType.String, "perso8", cliecont.perso8));
            parametros.Add(new Parametro(DbType.String, "perso9", cliecont.perso9));
            parametros.Add(new Parametro(DbType.String, "perso10", cliecont.perso10));
            // persofecha1 to persofecha3 are bound as DateTime and read back with
            // getNullableDateTime. persofecha4 and persofecha5 at the end of the list use the same
            // pairing.
            parametros.Add(new Parametro(DbType.DateTime, "persofecha1", cliecont.persofecha1));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha2", cliecont.persofecha2));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha3", cliecont.persofecha3));
            // The personum columns, like capital, acciones and valoracc further down, travel as
            // Double and are read back with getNullableDouble.
            parametros.Add(new Parametro(DbType.Double, "personum1", cliecont.personum1));
            parametros.Add(new Parametro(DbType.Double, "personum2", cliecont.personum2));
            parametros.Add(new Parametro(DbType.Double, "personum3", cliecont.personum3));
            parametros.Add(new Parametro(DbType.Double, "personum4", cliecont.personum4));
            parametros.Add(new Parametro(DbType.Double, "personum5", cliecont.personum5));
            // The persologic flags are sent as Int16, not Boolean, and read back with
            // getNullableShort, so they carry numeric values on both sides.
            parametros.Add(new Parametro(DbType.Int16, "persologic1", cliecont.persologic1));
            parametros.Add(new Parametro(DbType.Int16, "persologic2", cliecont.persologic2));
            parametros.Add(new Parametro(DbType.Int16, "persologic3", cliecont.persologic3));
            parametros.Add(new Parametro(DbType.Int16, "persologic4", cliecont.persologic4));
            parametros.Add(new Parametro(DbType.Int16, "persologic5", cliecont.persologic5));
            parametros.Add(new Parametro(DbType.Int16, "persologic6", cliecont.persologic6));
            parametros.Add(new Parametro(DbType.String, "perso11", cliecont.perso11));
            parametros.Add(new Parametro(DbType.String, "perso12", cliecont.perso12));
            parametros.Add(new Parametro(DbType.String, "perso13", cliecont.perso13));
            parametros.Add(new Parametro(DbType.String, "perso14", cliecont.perso14));
            parametros.Add(new Parametro(DbType.String, "perso15", cliecont.perso15));
            parametros.Add(new Parametro(DbType.String, "perso16", cliecont.perso16));
            parametros.Add(new Parametro(DbType.String, "perso17", cliecont.perso17));
            parametros.Add(new Parametro(DbType.String, "perso18", cliecont.perso18));
            parametros.Add(new Parametro(DbType.String, "perso19", cliecont.perso19));
            parametros.Add(new Parametro(DbType.String, "perso20", cliecont.perso20));
            parametros.Add(new Parametro(DbType.String, "sociedad", cliecont.sociedad));
            parametros.Add(new Parametro(DbType.String, "objetosocial", cliecont.objetosocial));
            parametros.Add(new Parametro(DbType.Double, "capital", cliecont.capital));
            parametros.Add(new Parametro(DbType.Double, "acciones", cliecont.acciones));
            parametros.Add(new Parametro(DbType.Double, "valoracc", cliecont.valoracc));
            parametros.Add(new Parametro(DbType.String, "formaorgadm", cliecont.formaorgadm));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconsti", cliecont.fechaconsti));
            // fechacaducidad is bound as String, unlike the other fecha columns.
            // getCliecontFromDataRow also reads it as text, and the two sides agree only while
            // both keep that type.
            parametros.Add(new Parametro(DbType.String, "fechacaducidad", cliecont.fechacaducidad));
            parametros.Add(new Parametro(DbType.String, "socienotas", cliecont.socienotas));
            parametros.Add(new Parametro(DbType.String, "librosoficiales", cliecont.librosoficiales));
            parametros.Add(new Parametro(DbType.String, "regimenfiscal", cliecont.regimenfiscal));
            parametros.Add(new Parametro(DbType.String, "contingenciafiscal", cliecont.contingenciafiscal));
            parametros.Add(new Parametro(DbType.DateTime, "fechaorgadm", cliecont.fechaorgadm));
            parametros.Add(new Parametro(DbType.String, "datosescrituras", cliecont.datosescrituras));
            parametros.Add(new Parametro(DbType.String, "socinscripcion", cliecont.socinscripcion));
            parametros.Add(new Parametro(DbType.String, "sochoja", cliecont.sochoja));
            parametros.Add(new Parametro(DbType.String, "socfolio", cliecont.socfolio));
            parametros.Add(new Parametro(DbType.String, "soctomo", cliecont.soctomo));
            parametros.Add(new Parametro(DbType.String, "socarchivo", cliecont.socarchivo));
            parametros.Add(new Parametro(DbType.String, "socregistro", cliecont.socregistro));
            parametros.Add(new Parametro(DbType.String, "riesgofiscal", cliecont.riesgofiscal));
            parametros.Add(new Parametro(DbType.String, "quiebra", cliecont.quiebra));
            parametros.Add(new Parametro(DbType.DateTime, "fechanacimiento", cliecont.fechanacimiento));
            parametros.Add(new Parametro(DbType.DateTime, "fechapermiso", cliecont.fechapermiso));
            // sincronizar, like balerta below and the persologic flags, is written and read as
            // Int16.
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", cliecont.sincronizar));
            parametros.Add(new Parametro(DbType.String, "numproto", cliecont.numproto));
            parametros.Add(new Parametro(DbType.String, "diario", cliecont.diario));
            parametros.Add(new Parametro(DbType.String, "asiento", cliecont.asiento));
            parametros.Add(new Parametro(DbType.String, "hacienda", cliecont.hacienda));
            parametros.Add(new Parametro(DbType.String, "segsoc", cliecont.segsoc));
            parametros.Add(new Parametro(DbType.String, "inem", cliecont.inem));
            parametros.Add(new Parametro(DbType.String, "sNombrePais", cliecont.sNombrePais));
            parametros.Add(new Parametro(DbType.String, "estado", cliecont.estado));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha4", cliecont.persofecha4));
            parametros.Add(new Parametro(DbType.DateTime, "persofecha5", cliecont.persofecha5));
            parametros.Add(new Parametro(DbType.Int16, "balerta", cliecont.balerta));
            parametros.Add(new Parametro(DbType.String, "textoalerta", cliecont.textoalerta));

            return parametros;
        } 
        
        /// <summary>
        /// Inserts a contrario and returns its code. When icodclicon is below 1, as on a new
        /// object, the code becomes the highest stored icodclicon plus one. A positive code set by
        /// the caller is inserted as given. In both cases the code ends up on the passed object, so
        /// the caller's instance matches the stored row.
        /// </summary>
        public int crearCliecont(string instancia, int numEmpresa, cliecont cliecont)
        {
            string sql;

            if (cliecont.icodclicon < 1)
            {                
                // MAX over an empty table still returns one row holding NULL rather than no rows,
                // which is why Rows[0] is read below without a count check.
                sql = "SELECT MAX(icodclicon) as 'maxcodigo' FROM cliecont ";
                DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

                // Example: with codes 3, 17 and 41 stored, MAX is 41 and the new code is 42. With
                // no rows the value is DBNull, treated as 0, which gives 1.
                cliecont.icodclicon = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;   
            }


            // The column list and the VALUES list follow the same order. Every @name must have an
            // entry of the same name in crearParametrosCliecont, because the statement is sent
            // with that list.
            sql = " INSERT INTO [cliecont]  " +
               "(   " +
               "   icodclicon,   " +
               "   snombreclicon,   " +
               "   poblacion,   " +
               "   domicilio,   " +
               "   codpostal,   " +
               "   provincia,   " +
               "   nifclicon,   " +
               "   email,   " +
               "   telefono,   " +
               "   fax,   " +
               "   movil,   " +
               "   telefono2,   " +
               "   telefono3,   " +
               "   pagweb,   " +
               "   notas,   " +
               "   Nacionalidad,   " +
               "   CuentaBanco,   " +
               "   perso1,   " +
               "   perso2,   " +
               "   perso3,   " +
               "   perso4,   " +
               "   perso5,   " +
               "   perso6,   " +
               "   perso7,   " +
               "   perso8,   " +
               "   perso9,   " +
               "   perso10,   " +
               "   persofecha1,   " +
               "   persofecha2,   " +
               "   persofecha3,   " +
               "   personum1,   " +
               "   personum2,   " +
               "   personum3,   " +
               "   personum4,   " +
               "   personum5,   " +
               "   persologic1,   " +
               "   persologic2,   " +
               "   persologic3,   " +
               "   persologic4,   " +
               "   persologic5,   " +
               "   persologic6,   " +
               "   perso11,   " +
               "   perso12,   " +
               "   perso13,   " +
               "   perso14,   " +
               "   perso15,   " +
               "   perso16,   " +
               "   perso17,   " +
               "   perso18,   " +
               "   perso19,   " +
               "   perso20,   " +
               "   sociedad,   " +
               "   objetosocial,   " +
               "   capital,   " +
               "   acciones,   " +
               "   valoracc,   " +
               "   formaorgadm,   " +
               "   fechaconsti,   " +
               "   fechacaducidad,   " +
               "   socienotas,   " +
               "   librosoficiales,   " +
               "   regimenfiscal,   " +
               "   contingenciafiscal,   " +
               "   fechaorgadm,   " +
               "   datosescrituras,   " +
               "   socinscripcion,   " +
               "   sochoja,   " +
               "   socfolio,   " +
               "   soctomo,   " +
               "   socarchivo,   " +
               "   socregistro,   " +
               "   riesgofiscal,   " +
               "   quiebra,   " +
               "   fechanacimiento,   " +
               "   fechapermiso,   " +
               "   sincronizar,   " +
               "   numproto,   " +
               "   diario,   " +
               "   asiento,   " +
               "   hacienda,   " +
               "   segsoc,   " +
               "   inem,   " +
               "   sNombrePais, " +
               "	   estado, " +
               "	   persofecha4, " +
               "	   persofecha5, " +
               "	   balerta, " +
               "	   textoalerta " +
               ")  " +
               "VALUES  " +
               "(   " +
               "   @icodclicon,   " +
               "   @snombreclicon,   " +
               "   @poblacion,   " +
               "   @domicilio,   " +
               "   @codpostal,   " +
               "   @provincia,   " +
               "   @nifclicon,   " +
               "   @email,   " +
               "   @telefono,   " +
               "   @fax,   " +
               "   @movil,   " +
               "   @telefono2,   " +
               "   @telefono3,   " +
               "   @pagweb,   " +
               "   @notas,   " +
               "   @Nacionalidad,   " +
               "   @CuentaBanco,   " +
               "   @perso1,   " +
               "   @perso2,   " +
               "   @perso3,   " +
               "   @perso4,   " +
               "   @perso5,   " +
               "   @perso6,   " +
               "   @perso7,   " +
               "   @perso8,   " +
               "   @perso9,   " +
               "   @perso10,   " +
               "   @persofecha1,   " +
               "   @persofecha2,   " +
               "   @persofecha3,   " +
               "   @personum1,   " +
               "   @personum2,   " +
               "   @personum3,   " +
               "   @personum4,   " +
               "   @personum5,   " +
               "   @persologic1,   " +
               "   @persologic2,   " +
               "   @persologic3,   " +
               "   @persologic4,   " +
               "   @persologic5,   " +
               "   @persologic6,   " +
               "   @perso11,   " +
               "   @perso12,   " +
               "   @perso13,   " +
               "   @perso14,   " +
               "   @perso15,   " +
               "   @perso16,   " +
               "   @perso17,   " +
               "   @perso18,   " +
               "   @perso19,   " +
               "   @perso20,   " +
               "   @sociedad,   " +
               "   @objetosocial,   " +
               "   @capital,   " +
               "   @acciones,   " +
               "   @valoracc,   " +
               "   @formaorgadm,   " +
               "   @fechaconsti,   " +
               "   @fechacaducidad,   " +
               "   @socienotas,   " +
               "   @librosoficiales,   " +
               "   @regimenfiscal,   " +
               "   @contingenciafiscal,   " +
               "   @fechaorgadm,   " +
               "   @datosescrituras,   " +
               "   @socinscripcion,   " +
               "   @sochoja,   " +
               "   @socfolio,   " +
               "   @soctomo,   " +
               "   @socarchivo,   " +
               "   @socregistro,   " +
               "   @riesgofiscal,   " +
               "   @quiebra,   " +
               "   @fechanacimiento,   " +
               "   @fechapermiso,   " +
               "   @sincronizar,   " +
               "   @numproto,   " +
               "   @diario,   " +
               "   @asiento,   " +
               "   @hacienda,   " +
               "   @segsoc,   " +
               "   @inem,   " +
               "   @sNombrePais, " +
               "	   @estado, " +
               "	   @persofecha4, " +
               "	   @persofecha5, " +
               "	   @balerta, " +
               "	   @textoalerta " +
               ")  " +
               "";

            // The write result is not inspected. The method returns the code that went into the
            // insert, whether it was computed above or supplied by the caller.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCliecont(cliecont));
            return cliecont.icodclicon;
        }


        /// <summary>
        /// Overwrites every column of the row whose icodclicon equals the object's code with the
        /// object's values. Fields left null on the object replace whatever was stored. The code
        /// itself appears only in the WHERE clause, so this method never changes a contrario's
        /// code.
        /// </summary>
        public void actualizarCliecont(string instancia, int numEmpresa, cliecont cliecont)
        {
            string sql = " UPDATE [cliecont] SET " +
               "   snombreclicon = @snombreclicon,   " +
               "   poblacion = @poblacion,   " +
               "   domicilio = @domicilio,   " +
               "   codpostal = @codpostal,   " +
               "   provincia = @provincia,   " +
               "   nifclicon = @nifclicon,   " +
               "   email = @email,   " +
               "   telefono = @telefono,   " +
               "   fax = @fax,   " +
               "   movil = @movil,   " +
               "   telefono2 = @telefono2,   " +
               "   telefono3 = @telefono3,   " +
               "   pagweb = @pagweb,   " +
               "   notas = @notas,   " +
               "   Nacionalidad = @Nacionalidad,   " +
               "   CuentaBanco = @CuentaBanco,   " +
               "   perso1 = @perso1,   " +
               "   perso2 = @perso2,   " +
               "   perso3 = @perso3,   " +
               "   perso4 = @perso4,   " +
               "   perso5 = @perso5,   " +
               "   perso6 = @perso6,   " +
               "   perso7 = @perso7,   " +
               "   perso8 = @perso8,   " +
               "   perso9 = @perso9,   " +
               "   perso10 = @perso10,   " +
               "   persofecha1 = @persofecha1,   " +
               "   persofecha2 = @persofecha2,   " +
               "   persofecha3 = @persofecha3,   " +
               "   personum1 = @personum1,   " +
               "   personum2 = @personum2,   " +
               "   personum3 = @personum3,   " +
               "   personum4 = @personum4,   " +
               "   personum5 = @personum5,   " +
               "   persologic1 = @persologic1,   " +
               "   persologic2 = @persologic2,   " +
               "   persologic3 = @persologic3,   " +
               "   persologic4 = @persologic4,   " +
               "   persologic5 = @persologic5,   " +
               "   persologic6 = @persologic6,   " +
               "   perso11 = @perso11,   " +
               "   perso12 = @perso12,   " +
               "   perso13 = @perso13,   " +
               "   perso14 = @perso14,   " +
               "   perso15 = @perso15,   " +
               "   perso16 = @perso16,   " +
               "   perso17 = @perso17,   " +
               "   perso18 = @perso18,   " +
               "   perso19 = @perso19,   " +
               "   perso20 = @perso20,   " +
               "   sociedad = @sociedad,   " +
               "   objetosocial = @objetosocial,   " +
               "   capital = @capital,   " +
               "   acciones = @acciones,   " +
               "   valoracc = @valoracc,   " +
               "   formaorgadm = @formaorgadm,   " +
               "   fechaconsti = @fechaconsti,   " +
               "   fechacaducidad = @fechacaducidad,   " +
               "   socienotas = @socienotas,   " +
               "   librosoficiales = @librosoficiales,   " +
               "   regimenfiscal = @regimenfiscal,   " +
               "   contingenciafiscal = @contingenciafiscal,   " +
               "   fechaorgadm = @fechaorgadm,   " +
               "   datosescrituras = @datosescrituras,   " +
               "   socinscripcion = @socinscripcion,   " +
               "   sochoja = @sochoja,   " +
               "   socfolio = @socfolio,   " +
               "   soctomo = @soctomo,   " +
               "   socarchivo = @socarchivo,   " +
               "   socregistro = @socregistro,   " +
               "   riesgofiscal = @riesgofiscal,   " +
               "   quiebra = @quiebra,   " +
               "   fechanacimiento = @fechanacimiento,   " +
               "   fechapermiso = @fechapermiso,   " +
               "   sincronizar = @sincronizar,   " +
               "   numproto = @numproto,   " +
               "   diario = @diario,   " +
               "   asiento = @asiento,   " +
               "   hacienda = @hacienda,   " +
               "   segsoc = @segsoc,   " +
               "   inem = @inem,   " +
               "   sNombrePais = @sNombrePais, " +
               "	   estado = @estado,   " +
               "   persofecha4 = @persofecha4,   " +
               "   persofecha5 = @persofecha5,   " +
               "   balerta = @balerta,   " +
               "   textoalerta = @textoalerta " +
               " WHERE   " +
               "   icodclicon = @icodclicon   " +
               "";

            // Same parameter list as the insert. Its icodclicon entry feeds the WHERE clause, and
            // every other entry feeds a SET assignment.
            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCliecont(cliecont));
            
            if (iCount == 0)
            {
            }
        }
        
        /// <summary>
        /// Removes a contrario by code in two separate writes. First come the diremail rows whose
        /// codigo is this code and whose origen is 4, then the cliecont row itself. Each goes
        /// through its own ejecutarConsultaEscritura call.
        /// </summary>
        public void eliminarCliecont(string instancia, int numEmpresa, int icodclicon)
        {    
            string sql = " DELETE [diremail]" +
               " WHERE   " +
               "   codigo = @icodclicon AND origen = 4   " +
               "";
            // The single-entry list serves both DELETE statements, since both refer only to
            // @icodclicon.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));

            // The diremail rows go first. If this call throws, the second delete never runs and
            // the cliecont row stays.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            sql = " DELETE [cliecont]  " +
               " WHERE   " +
               "   icodclicon = @icodclicon   " +
               "";

            // The second delete runs even when the first removed no diremail rows.
            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            
            if (iCount == 0)
            {
            }
        }
        
        /// <summary>
        /// Maps a row from SELECT * on cliecont into a new entity. Each column is read by name, so
        /// the row must contain every listed column or the DataRow indexer throws. icodclicon goes
        /// straight through Convert.ToInt32 and needs a value. Every other column passes through
        /// the FactoriaConexionSqlServer getNullable helper that matches the DbType used for it in
        /// crearParametrosCliecont.
        /// </summary>
        private cliecont getCliecontFromDataRow(DataRow fila)
        {
            cliecont cliecont = new cliecont();
            // The code is the only column read without a getNullable helper.
            cliecont.icodclicon = Convert.ToInt32(fila["icodclicon"]);
            cliecont.snombreclicon = FactoriaConexionSqlServer.getNullableString(fila["snombreclicon"]);
            cliecont.poblacion = FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            cliecont.domicilio = FactoriaConexionSqlServer.getNullableString(fila["domicilio"]);
            cliecont.codpostal = FactoriaConexionSqlServer.getNullableString(fila["codpostal"]);
            cliecont.provincia = FactoriaConexionSqlServer.getNullableString(fila["provincia"]);
            cliecont.nifclicon = FactoriaConexionSqlServer.getNullableString(fila["nifclicon"]);
            cliecont.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
            cliecont.telefono = FactoriaConexionSqlServer.getNullableString(fila["telefono"]);
            cliecont.fax = FactoriaConexionSqlServer.getNullableString(fila["fax"]);
            cliecont.movil = FactoriaConexionSqlServer.getNullableString(fila["movil"]);
            cliecont.telefono2 = FactoriaConexionSqlServer.getNullableString(fila["telefono2"]);
            cliecont.telefono3 = FactoriaConexionSqlServer.getNullableString(fila["telefono3"]);
            cliecont.pagweb = FactoriaConexionSqlServer.getNullableString(fila["pagweb"]);
            cliecont.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            cliecont.Nacionalidad = FactoriaConexionSqlServer.getNullableString(fila["Nacionalidad"]);
            cliecont.CuentaBanco = FactoriaConexionSqlServer.getNullableString(fila["CuentaBanco"]);
            cliecont.perso1 = FactoriaConexionSqlServer.getNullableString(fila["perso1"]);
            cliecont.perso2 = FactoriaConexionSqlServer.getNullableString(fila["perso2"]);
            cliecont.perso3 = FactoriaConexionSqlServer.getNullableString(fila["perso3"]);
            cliecont.perso4 = FactoriaConexionSqlServer.getNullableString(fila["perso4"]);
            cliecont.perso5 = FactoriaConexionSqlServer.getNullableString(fila["perso5"]);
            cliecont.perso6 = FactoriaConexionSqlServer.getNullableString(fila["perso6"]);
            cliecont.perso7 = FactoriaConexionSqlServer.getNullableString(fila["perso7"]);
            cliecont.perso8 = FactoriaConexionSqlServer.getNullableString(fila["perso8"]);
            cliecont.perso9 = FactoriaConexionSqlServer.getNullableString(fila["perso9"]);
            cliecont.perso10 = FactoriaConexionSqlServer.getNullableString(fila["perso10"]);
            cliecont.persofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha1"]);
            cliecont.persofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha2"]);
            cliecont.persofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha3"]);
            cliecont.personum1 = FactoriaConexionSqlServer.getNullableDouble(fila["personum1"]);
            cliecont.personum2 = FactoriaConexionSqlServer.getNullableDouble(fila["personum2"]);
            cliecont.personum3 = FactoriaConexionSqlServer.getNullableDouble(fila["personum3"]);
            cliecont.personum4 = FactoriaConexionSqlServer.getNullableDouble(fila["personum4"]);
            cliecont.personum5 = FactoriaConexionSqlServer.getNullableDouble(fila["personum5"]);
            cliecont.persologic1 = FactoriaConexionSqlServer.getNullableShort(fila["persologic1"]);
            cliecont.persologic2 = FactoriaConexionSqlServer.getNullableShort(fila["persologic2"]);
            cliecont.persologic3 = FactoriaConexionSqlServer.getNullableShort(fila["persologic3"]);
            cliecont.persologic4 = FactoriaConexionSqlServer.getNullableShort(fila["persologic4"]);
            cliecont.persologic5 = FactoriaConexionSqlServer.getNullableShort(fila["persologic5"]);
            cliecont.persologic6 = FactoriaConexionSqlServer.getNullableShort(fila["persologic6"]);
            cliecont.perso11 = FactoriaConexionSqlServer.getNullableString(fila["perso11"]);
            cliecont.perso12 = FactoriaConexionSqlServer.getNullableString(fila["perso12"]);
            cliecont.perso13 = FactoriaConexionSqlServer.getNullableString(fila["perso13"]);
            cliecont.perso14 = FactoriaConexionSqlServer.getNullableString(fila["perso14"]);
            cliecont.perso15 = FactoriaConexionSqlServer.getNullableString(fila["perso15"]);
            cliecont.perso16 = FactoriaConexionSqlServer.getNullableString(fila["perso16"]);
            cliecont.perso17 = FactoriaConexionSqlServer.getNullableString(fila["perso17"]);
            cliecont.perso18 = FactoriaConexionSqlServer.getNullableString(fila["perso18"]);
            cliecont.perso19 = FactoriaConexionSqlServer.getNullableString(fila["perso19"]);
            cliecont.perso20 = FactoriaConexionSqlServer.getNullableString(fila["perso20"]);
            cliecont.sociedad = FactoriaConexionSqlServer.getNullableString(fila["sociedad"]);
            cliecont.objetosocial = FactoriaConexionSqlServer.getNullableString(fila["objetosocial"]);
            cliecont.capital = FactoriaConexionSqlServer.getNullableDouble(fila["capital"]);
            cliecont.acciones = FactoriaConexionSqlServer.getNullableDouble(fila["acciones"]);
            cliecont.valoracc = FactoriaConexionSqlServer.getNullableDouble(fila["valoracc"]);
            cliecont.formaorgadm = FactoriaConexionSqlServer.getNullableString(fila["formaorgadm"]);
            cliecont.fechaconsti = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaconsti"]);
            cliecont.fechacaducidad = FactoriaConexionSqlServer.getNullableString(fila["fechacaducidad"]);
            cliecont.socienotas = FactoriaConexionSqlServer.getNullableString(fila["socienotas"]);
            cliecont.librosoficiales = FactoriaConexionSqlServer.getNullableString(fila["librosoficiales"]);
            cliecont.regimenfiscal = FactoriaConexionSqlServer.getNullableString(fila["regimenfiscal"]);
            cliecont.contingenciafiscal = FactoriaConexionSqlServer.getNullableString(fila["contingenciafiscal"]);
            cliecont.fechaorgadm = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaorgadm"]);
            cliecont.datosescrituras = FactoriaConexionSqlServer.getNullableString(fila["datosescrituras"]);
            cliecont.socinscripcion = FactoriaConexionSqlServer.getNullableString(fila["socinscripcion"]);
            cliecont.sochoja = FactoriaConexionSqlServer.getNullableString(fila["sochoja"]);
            cliecont.socfolio = FactoriaConexionSqlServer.getNullableString(fila["socfolio"]);
            cliecont.soctomo = FactoriaConexionSqlServer.getNullableString(fila["soctomo"]);
            cliecont.socarchivo = FactoriaConexionSqlServer.getNullableString(fila["socarchivo"]);
            cliecont.socregistro = FactoriaConexionSqlServer.getNullableString(fila["socregistro"]);
            cliecont.riesgofiscal = FactoriaConexionSqlServer.getNullableString(fila["riesgofiscal"]);
            cliecont.quiebra = FactoriaConexionSqlServer.getNullableString(fila["quiebra"]);
            cliecont.fechanacimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechanacimiento"]);
            cliecont.fechapermiso = FactoriaConexionSqlServer.getNullableDateTime(fila["fechapermiso"]);
            cliecont.sincronizar = FactoriaConexionSqlServer.getNullableShort(fila["sincronizar"]);
            cliecont.numproto = FactoriaConexionSqlServer.getNullableString(fila["numproto"]);
            cliecont.diario = FactoriaConexionSqlServer.getNullableString(fila["diario"]);
            cliecont.asiento = FactoriaConexionSqlServer.getNullableString(fila["asiento"]);
            cliecont.hacienda = FactoriaConexionSqlServer.getNullableString(fila["hacienda"]);
            cliecont.segsoc = FactoriaConexionSqlServer.getNullableString(fila["segsoc"]);
            cliecont.inem = FactoriaConexionSqlServer.getNullableString(fila["inem"]);
            cliecont.sNombrePais = FactoriaConexionSqlServer.getNullableString(fila["sNombrePais"]);
            cliecont.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            cliecont.persofecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha4"]);
            cliecont.persofecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha5"]);
            cliecont.balerta = FactoriaConexionSqlServer.getNullableShort(fila["balerta"]);
            cliecont.textoalerta =FactoriaConexionSqlServer.getNullableString(fila["textoalerta"]);

            return cliecont;
        }        
        
        /// <summary>
        /// Looks up a contrario by code. Returns the mapped entity, or null when no row matches, so
        /// callers must check for null before use.
        /// </summary>
        public cliecont buscarCliecont(string instancia, int numEmpresa, int icodclicon)
        {
            string sql = " SELECT * FROM [cliecont]  " +
               " WHERE   " +
               "   icodclicon = @icodclicon   " +
               "";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            
            //Comprobamos si existe el registro
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dtClave.Rows.Count > 0)
            {
                // Only the first row is mapped. Any further rows with the same code are ignored.
                DataRow fila = dtClave.Rows[0];
                return getCliecontFromDataRow(fila);                     
            }

            return null;
        }

        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            string sql = string.Format("SELECT * FROM cliecont WHERE {0} = @valor", campo);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valor));

            // All columns come back untyped in a DataTable; nothing is mapped to cliecont entities
            // here.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Uses the same column-and-value filter as buscarPorCampo but asks only for COUNT(*).
        /// Returns true when the count is at least one.
        /// </summary>
        public bool ExisteContrarioPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            string sql = string.Format("SELECT count(*) FROM cliecont WHERE {0} = @valor", campo);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valor));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Convert.ToInt32 turns the scalar from ejecutarConsultaValorUnico into a number. A
            // count of 0 gives false and 1 or more gives true.
            return Convert.ToInt32(resultado) > 0;
        }

        /// <summary>
        /// Returns a summary of contrarios (code, name, contact and address columns, pais and
        /// estado), ordered from the highest code to the lowest. filtroAdicional, when not null or
        /// empty, is appended as raw SQL after "and", so it must be a valid condition on cliecont
        /// columns. The returned table has icodclicon as its primary key, so callers can use
        /// Rows.Find with a code.
        /// </summary>
        public DataTable obtenerListaContrarios(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            DbConnection cnn = null;
            DbProviderFactory factory = null;
            DbDataAdapter da = null;
            DbCommandBuilder cb = null;
            string sql = "";
            
            // The provider is chosen by the invariant name held in ObtenerConfiguracion.dll, so
            // the connection, adapter, command builder and command all come from the same
            // provider.
            factory = DbProviderFactories.GetFactory(ObtenerConfiguracion.dll);
            cnn = factory.CreateConnection();
            da = factory.CreateDataAdapter();
            cb = factory.CreateCommandBuilder();
            cb.DataAdapter = da;
            // The connection string is the same per-company one that the FactoriaConexionSqlServer
            // calls in this class receive.
            cnn.ConnectionString = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DbCommand dCmd = factory.CreateCommand();
            dCmd.Connection = cnn;
            DataTable Tabla = new DataTable();
           
           


                   // "where 1=1" lets the optional filter always begin with " and " without
                   // checking whether a condition already exists.
                   sql =  "select " +
                           "	cliecont.icodclicon, " +
                           "	cliecont.snombreclicon, " +
                           "	cliecont.telefono, " +
                           "	cliecont.domicilio, " +
                           "	cliecont.nifclicon, " +
                           "	cliecont.poblacion, " +
                           "	cliecont.movil, " +
                           "	cliecont.fax, " +
                           "	cliecont.email, " +
                           "	cliecont.codpostal, " +
                           "	cliecont.provincia, " +
                           "	cliecont.Nacionalidad, " +
                           "	cliecont.pagweb, " +
                           "	cliecont.telefono2, " +
                           "	cliecont.telefono3, " +
                           " cliecont.notas, " +
                           " cliecont.CuentaBanco, " +
                           " cliecont.sNombrePais, " +
                           " cliecont.estado " +
                           "from " +
                           "	cliecont " +
                           "where " +
                           "	1=1 " +
                           (string.IsNullOrEmpty(filtroAdicional) ? "" : " and " + filtroAdicional) +
                           " order by cliecont.icodclicon desc";



             // No parameters are attached; everything the query needs is in the text.
             dCmd.CommandText = sql;

          

            try
            {
                // The connection was just created, so it is Closed here and gets opened before
                // Fill. The finally block closes it even when Fill throws.
                if (cnn.State == ConnectionState.Closed) cnn.Open();

                da.SelectCommand = dCmd;

                // Fill loads every selected row into Tabla and creates its columns from the result
                // set.
                da.Fill(Tabla);

          
                // Assigning the key after Fill requires icodclicon values in the result to be
                // unique and non-null. A duplicate or null code would make the PrimaryKey
                // assignment throw.
                DataColumn[] dcPrimaryKey = new DataColumn[1];
                dcPrimaryKey[0] = Tabla.Columns["icodclicon"];
                Tabla.PrimaryKey = dcPrimaryKey;
            }
            finally
            {
                //Uso de FINALLY que ejecutará siempre el close excepto en caso de error fatal.
                if (cnn != null) cnn.Close();
            }
            return Tabla;
        }


          /// <summary>
          /// Returns contrarios under the column names id, nombre, telefono, domicilio, nifcif,
          /// poblacion, movil, email, provincia, pais, estado, nacionalidad, tipoOrigen and fax.
          /// tipoOrigen holds the same integer on every row: the value of
          /// DireccionesEmailDaoEntityFramework.OrigenDirEmail.Contrarios, written into the text by
          /// string.Format.
          /// </summary>
          public DataTable obtenerListaContrariosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
            {
			    string sql = "select C.icodclicon as id,C.snombreclicon as nombre, C.telefono as telefono, C.domicilio as domicilio, C.nifclicon as nifcif, C.poblacion as poblacion, C.movil as movil, C.email as email, " +
                    string.Format("C.provincia as provincia, C.sNombrePais as pais, C.estado, C.nacionalidad, {0} as tipoOrigen, C.fax as fax ", (int)DireccionesEmailDaoEntityFramework.OrigenDirEmail.Contrarios) +
                    "FROM cliecont C WHERE 1=1 ";

                // soloConCorreo keeps only rows whose email is neither NULL nor empty.
                if (soloConCorreo)
                    sql += " AND email is not null AND email not like '' ";

                // filtroAdicional is appended as raw SQL and can refer to columns of cliecont
                // through the alias C or by bare name.
                if (!string.IsNullOrEmpty(filtroAdicional))
                    sql += " AND " + filtroAdicional;

                // With both inumexp and iyear, only contrarios linked to that expediente through
                // exclicon are kept, and the two int? values are written into the text as digits.
                // With only inumexp, the condition icodclicon = -1 is added instead. With neither,
                // no expediente condition is added.
                if (inumexp != null && iyear != null)
                    sql += " AND icodclicon in (select icodclicon from exclicon where inumexp=" + inumexp + " and iyear=" + iyear + ")";
                else if (inumexp != null)
                    sql += " AND icodclicon = -1 ";
                
                // The statement is sent without a parameter list, since every value is already in
                // the text.
                return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            }

            /// <summary>
            /// Returns the colaboradores of one expediente: every expcolab column for the given
            /// number and year, joined to colabora for name, phone, fax, NIF, email, mobile and
            /// address. The left join keeps expcolab rows whose codcolab has no colabora match,
            /// with those columns null. Connection handling follows obtenerListaContrarios,
            /// including the close in finally.
            /// </summary>
            public DataTable obtenerColaboradoresExpediente(string instancia, int numEmpresa, int inumexp, int anho)
            {
              DbConnection cnn = null;
            DbProviderFactory factory = null;
            DbDataAdapter da = null;
            DbCommandBuilder cb = null;
            string sql = "";
            
            factory = DbProviderFactories.GetFactory(ObtenerConfiguracion.dll);
            cnn = factory.CreateConnection();
            da = factory.CreateDataAdapter();
            cb = factory.CreateCommandBuilder();
            cb.DataAdapter = da;
            cnn.ConnectionString = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DbCommand dCmd = factory.CreateCommand();
            dCmd.Connection = cnn;
            DataTable Tabla = new DataTable();
           
           


                   // expcolab is filtered on E.numexp and E.iyear. Those column names, together
                   // with linea, are the ones the primary key below expects.
                   sql = "select E.*,C.snombrecol, C.stelefonocol, C.sfaxcol, C.snifcol, C.email, C.smovilcol, C.sdomiciliocol from expcolab E left join colabora C on E.codcolab=C.codcolab where E.numexp=@inumexp and E.iyear=@iyear ";


             dCmd.CommandText = sql;

            // These parameters are created from the command, so they belong to the configured
            // provider. Their names include the @ that appears in the SQL text.
            DbParameter paramCmd = dCmd.CreateParameter();
            paramCmd.ParameterName = "@inumexp";
            paramCmd.Value = inumexp;
            dCmd.Parameters.Add(paramCmd);

            paramCmd = dCmd.CreateParameter();
            paramCmd.ParameterName = "@iyear";
            paramCmd.Value = anho;
            dCmd.Parameters.Add(paramCmd);

            try
            {
                if (cnn.State == ConnectionState.Closed) cnn.Open();

                da.SelectCommand = dCmd;

                // After Fill, Tabla holds every E.* column followed by the listed colabora
                // columns.
                da.Fill(Tabla);

          
                // The three-part key numexp, iyear, linea is set on the filled table. Rows.Find on
                // this table needs all three values in that order, and the assignment throws if
                // the result holds duplicate or null key values.
                DataColumn[] dcPrimaryKey = new DataColumn[3];
                dcPrimaryKey[0] = Tabla.Columns["numexp"];
                dcPrimaryKey[1] = Tabla.Columns["iyear"];
                dcPrimaryKey[2] = Tabla.Columns["linea"];
                Tabla.PrimaryKey = dcPrimaryKey;
            }
            finally
            {
                //Uso de FINALLY que ejecutará siempre el close excepto en caso de error fatal.
                if (cnn != null) cnn.Close();
            }
            return Tabla;




            }

            /// <summary>
            /// Lists the expedientes a contrario is linked to. It hands
            /// ExpedientesDAO.obtenerListaExpedientes a join-and-where fragment together with its
            /// single parameter. The fragment matches exclicon to alias e on number and year, so
            /// the query it is placed into must name the expedientes table e. camposAdicionales is
            /// passed through unchanged.
            /// </summary>
            public DataTable obtenerExpedientesContrario(string instancia, int numEmpresa, int icodclicon, string camposAdicionales = "")
            {
              List<Parametro> parametros = new List<Parametro>();
              parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
              string filtroJoin = " join exclicon on exclicon.inumexp = e.inumexp and exclicon.iyear = e.iyear " +
                " where exclicon.icodclicon = @icodclicon ";



              // The parameter list belongs to the fragment, since @icodclicon appears only there.
              return Modelo.Factorias.FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, filtroJoin, parametros, camposAdicionales);
            }


    #region exclicon

        /// <summary>
        /// Builds the parameter list for exclicon rows, shared by crearExclicon and
        /// actualizarExclicon. It covers the key inumexp, iyear and linea plus the data columns.
        /// principal is the one Boolean entry.
        /// </summary>
        private List<Parametro> crearParametrosExclicon(exclicon exclicon)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exclicon.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", exclicon.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", exclicon.linea));
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", exclicon.icodclicon));
            parametros.Add(new Parametro(DbType.String, "estado1", exclicon.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", exclicon.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", exclicon.estado3));
            parametros.Add(new Parametro(DbType.String, "estado4", exclicon.estado4));
            parametros.Add(new Parametro(DbType.String, "estado5", exclicon.estado5));
            parametros.Add(new Parametro(DbType.String, "estado6", exclicon.estado6));
            parametros.Add(new Parametro(DbType.Int32, "icodcliconpers7", exclicon.icodcliconpers7));
            parametros.Add(new Parametro(DbType.String, "posicion", exclicon.posicion));
            parametros.Add(new Parametro(DbType.String, "numreferencia", exclicon.numreferencia));
            parametros.Add(new Parametro(DbType.String, "idExpJuzga", exclicon.idExpJuzga));
            parametros.Add(new Parametro(DbType.Boolean, "principal", exclicon.principal));

            return parametros;
        } 
        
        public void crearExclicon(string instancia, int numEmpresa, exclicon exclicon)
        {
           // Lines are numbered per expediente, so the MAX is limited to rows with the same year
           // and number.
           string sql = "SELECT MAX(linea) as 'maxcodigo' FROM exclicon WHERE iyear = @iyear AND inumexp = @inumexp";

           List<Parametro> parametrosMax = new List<Parametro>();
           parametrosMax.Add(new Parametro(DbType.Int32, "iyear", exclicon.iyear));
           parametrosMax.Add(new Parametro(DbType.Int32, "inumexp", exclicon.inumexp));

           DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosMax);

            // DBNull here comes from MAX over no matching rows, not from an empty result, so
            // Rows[0] is present.
            exclicon.linea = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;   
         
            // The full parameter list is sent. Its names must match each @ placeholder in this
            // statement.
            sql = " INSERT INTO [exclicon]  " +
               "(   " +
               "   inumexp,   " + 
               "   iyear,   " + 
               "   linea,   " +
               "   icodclicon,   " +
               "   estado1,   " +
               "   estado2,   " +
               "   estado3,   " +
               "   estado4,   " +
               "   estado5,   " +
               "   estado6,   " +
               "   icodcliconpers7,   " +
               "   posicion,   " +
               "   numreferencia,   " +
               "   idExpJuzga,   " +
               "   principal " +
               ")  " +
               "VALUES  " +
               "(   " +
               "   @inumexp,   " +
               "   @iyear,   " +
               "   @linea,   " +
               "   @icodclicon,   " +
               "   @estado1,   " +
               "   @estado2,   " +
               "   @estado3,   " +
               "   @estado4,   " +
               "   @estado5,   " +
               "   @estado6,   " +
               "   @icodcliconpers7,   " +
               "   @posicion,   " +
               "   @numreferencia,   " +
               "   @idExpJuzga,   " +
               "   @principal "+
               ")  " +
               "";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosExclicon(exclicon));
        }


        /// <summary>
        /// Updates the exclicon line identified by inumexp, iyear and linea, replacing every other
        /// column, icodclicon included, with the object's values. The key columns appear only in
        /// the WHERE clause, so a line cannot be moved to another expediente through this method.
        /// </summary>
        public void actualizarExclicon(string instancia, int numEmpresa, exclicon exclicon)
        {
            string sql = " UPDATE [exclicon] SET " +
               "   icodclicon = @icodclicon,   " +
               "   estado1 = @estado1,   " +
               "   estado2 = @estado2,   " +
               "   estado3 = @estado3,   " +
               "   estado4 = @estado4,   " +
               "   estado5 = @estado5,   " +
               "   estado6 = @estado6,   " +
               "   icodcliconpers7 = @icodcliconpers7,   " +
               "   posicion = @posicion,   " +
               "   numreferencia = @numreferencia,   " +
               "   idExpJuzga = @idExpJuzga,   " +
               "   principal = @principal " +
               " WHERE   " +
               "   inumexp = @inumexp AND    " + 
               "   iyear = @iyear AND    " + 
               "   linea = @linea   " +
               ""; 

            // Reuses the insert's parameter list; the key entries feed the WHERE clause.
            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosExclicon(exclicon));
            
            if (iCount == 0)
            {
            }
        }

        public void eliminarExclicon(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int? idExpJuzga = null)
        {  
            string sql = " DELETE [exclicon] " +
               " WHERE   " +
               "   inumexp = @inumexp AND    " + 
               "   iyear = @iyear AND " +
               string.Format("     linea = @linea AND idExpJuzga {0}", idExpJuzga != null ? "= @idExpJuzga"  : "IS NULL") +
               "";

             List<Parametro> parametros = new List<Parametro>();
             parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
             parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
             parametros.Add(new Parametro(DbType.Int32, "linea", linea));
             // @idExpJuzga is added only when the text refers to it, that is when a value was
             // given.
             if (idExpJuzga != null)
                 parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", idExpJuzga));

             int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            
            if (iCount == 0)
            {
            }
        }

      
        
        /// <summary>
        /// Finds one exclicon line by key and fase, applying the same IS NULL or equality rule as
        /// eliminarExclicon. Returns null when nothing matches.
        /// </summary>
        public exclicon buscarExclicon(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int? idExpJuzga = null)
        {
            string sql = " SELECT * FROM [exclicon]  " +
               " WHERE   " +
               "   inumexp = @inumexp AND    " + 
               "   iyear = @iyear AND " +
               string.Format("     linea = @linea AND idExpJuzga {0}", idExpJuzga == null ? "IS NULL" : "= @idExpJuzga") +
               "";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            if (idExpJuzga != null)
                parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", idExpJuzga));

            //Comprobamos si existe el registro
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dtClave.Rows.Count > 0)
            {
                DataRow fila = dtClave.Rows[0];
                // Mapping is left to exclicon.FromDataRow, and only the first matching row is
                // used.
                return exclicon.FromDataRow(fila);                     
            }

            return null;
        }

        /// <summary>
        /// Works like buscarExclicon but identifies the line by contrario code instead of linea.
        /// When the contrario appears on several lines of the same expediente and fase, only the
        /// first row returned is mapped.
        /// </summary>
        public exclicon buscarExcliconPorCodContrario(string instancia, int numEmpresa, int inumexp, int iyear, int icodclicon, int? idExpJuzga = null)
        {
            string sql = " SELECT * FROM [exclicon]  " +
               " WHERE   " +
               "   inumexp = @inumexp AND    " + 
               "   iyear = @iyear AND " +
               string.Format("     icodclicon = @icodclicon AND idExpJuzga {0}", idExpJuzga == null ? "IS NULL" : "=@idExpJuzga") +
               "";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            if (idExpJuzga != null)
                parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", idExpJuzga));

            //Comprobamos si existe el registro
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dtClave.Rows.Count > 0)
                return exclicon.FromDataRow(dtClave.Rows[0]);                     

            return null;
        }

        /// <summary>
        /// Lists the contrarios of an expediente with their contact data, the abogado and
        /// procurador names from abosprocusenexpcont, and the juzgado of the fase. Which lines are
        /// included depends on idExpJuzga and incluirExp, through the whereFase condition built
        /// first. The key column names inumexp, iyear and linea are passed along to
        /// ejecutarConsultaLectura.
        /// </summary>
        public DataTable obtenerContrariosExpediente(string instancia, int numEmpresa, int inumexp, int anho, int? idExpJuzga = null, bool incluirExp = false)
        { 
            string whereFase = "";
            string and = "";
            // idExpJuzga null gives " AND (E.idExpJuzga IS NULL)", which keeps lines with no fase.
            // idExpJuzga 5 with incluirExp false gives " AND ( E.idExpJuzga = @idExpJuzga)", which
            // keeps that fase only. idExpJuzga 5 with incluirExp true gives " AND (E.idExpJuzga IS
            // NULL OR  E.idExpJuzga = @idExpJuzga)", which keeps both.
            if (idExpJuzga == null || incluirExp)
            {
                whereFase = "E.idExpJuzga IS NULL";
                // The OR joiner is set only when the IS NULL term exists, so a fase-only condition
                // starts without it.
                and = " OR ";
            }
            // A comparison between a null int? and 0 is false in C#, so this branch never runs
            // when idExpJuzga is null.
            if (idExpJuzga > 0)
                whereFase += string.Format("{0} E.idExpJuzga = @idExpJuzga", and);
            whereFase = string.Format(" AND ({0})", whereFase);

            // Every join is a left join, so each exclicon line is returned even when its
            // contrario, abogado, procurador, fase or juzgado rows are missing, with those columns
            // null. The CASE turns principal into 'Si' or 'No', treating NULL as 0.
            string sql = 
                "select E.inumexp, E.iyear, E.linea, E.icodclicon, E.estado1, E.estado2, E.estado3, E.estado4, E.estado5," +
                "E.estado6, E.icodcliconpers7, E.numreferencia, E.posicion, E.otrosnum1, E.otrosnum2, E.otrosnum3, E.otrosnum4, E.otrosnum5," +
                "E.otrosnum6, E.otrosnum7, E.otrostexto1, E.otrostexto2, E.otrostexto3, E.otrostexto4, E.otrostexto5, E.otrostexto6, E.otrostexto7," +
                "E.otrosfecha1, E.otrosfecha2, E.otrosfecha3, E.otrosfecha4, E.otrosfecha5, E.otrosfecha6, E.otrosfecha7, E.idExpJuzga,CASE ISNULL(E.principal,0) WHEN 0 THEN 'No' ELSE 'Si' END as marcaPrincipal, ISNULL(E.principal,0) as principal, " +
                "C.snombreclicon, C.telefono, CASE ISNULL(E.principal,0) WHEN 0 THEN 'No' ELSE 'Si' END as principal," +
                   "C.fax, C.nifclicon, C.email, C.movil, C.domicilio, C.codpostal, C.poblacion, C.sNombrePais, C.provincia, C.domicilio, E.posicion, A.snombreabo, P.snombrepro, j.juzgado as juzgado " +
                "from " +
                   "exclicon E left join cliecont C on E.icodclicon=C.icodclicon " +
                   "left join abosprocusenexpcont abosprocus on abosprocus.inumexp = E.inumexp and " +
                   "abosprocus.iyear = E.iyear and abosprocus.icodclicon = C.icodclicon " +
                   "left join abogados A on A.icodabo = abosprocus.icodabo " +
                   "left join procurad P on P.icodpro = abosprocus.icodpro " +
                   "left join expjuzga exj on E.idExpJuzga = exj.idExpJuzga " +
                   "left join juzgado j on j.codjuzga = exj.codjuzga " +
                string.Format("where E.inumexp=@inumexp and E.iyear=@iyear {0}", whereFase);

            // inumexp and iyear are always bound; @idExpJuzga is bound only for a non-null
            // idExpJuzga.
            List<Parametro> paramsSql = new List<Parametro>();
            paramsSql.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            paramsSql.Add(new Parametro(DbType.Int32, "iyear", anho));
            if (idExpJuzga != null)
                paramsSql.Add(new Parametro(DbType.Int32, "idExpJuzga", idExpJuzga));

            // These names must match columns the SELECT actually returns, since the read call
            // receives them as the table's key.
            List<string> primaryKey = new List<string>() { "inumexp","iyear","linea" };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, paramsSql,primaryKey);
        }

        /// <summary>
        /// Detaches every exclicon line from the fase idExpjuzga by setting its idExpJuzga to NULL,
        /// which leaves the lines attached to the expediente itself. Returns the result of
        /// ejecutarConsultaEscritura, which other methods here store as a count of affected rows.
        /// </summary>
        public int desvincularContrariosDeFase(string instancia, int numEmpresa,int idExpjuzga)
        {
            string sql = " UPDATE [exclicon] " +
               " SET idExpJuzga = NULL " +
               " WHERE idExpJuzga = @idExpJuzga";
            List<Parametro> parametros = new List<Parametro>() { new Parametro(DbType.Int32, "idExpJuzga", idExpjuzga)};


            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

    #endregion
        #region relaciones exclicon

        public bool contrarioTieneAbogado(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear)
        {
            return existeElemento(instancia, numEmpresa, icodclicon, inumexp, iyear);
        }

        public bool contrarioTieneProcurador(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear)
        {
            return existeElemento(instancia, numEmpresa, icodclicon, inumexp, iyear);
        }

        /// <summary>
        /// Returns true when abosprocusenexpcont has at least one row for this contrario,
        /// expediente number and year, whichever of icodabo or icodpro that row has set.
        /// </summary>
        private bool existeElemento(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear)
        {
            string sql = " SELECT COUNT(*) AS cuenta FROM [abosprocusenexpcont] " +
                " WHERE icodclicon = @icodclicon " +
                " AND inumexp = @inumexp " +
                " AND iyear = @iyear ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            // COUNT(*) always returns exactly one row, so Rows[0] is present. The DBNull test
            // guards the conversion that follows.
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return ! (dtClave.Rows[0]["cuenta"] is DBNull) && Convert.ToInt32(dtClave.Rows[0]["cuenta"]) > 0;
        }

        /// <summary>
        /// For each abosprocusenexpcont row of this contrario in the expediente, passes the stored
        /// procurador and abogado codes, together with the exclicon linea, to ServicioProcuradores
        /// and ServicioAbogados. The method issues no delete of its own; any removal happens in
        /// those service calls.
        /// </summary>
        public void eliminarRelacionesContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int linea)
        {
            // primero obtenemos los que tengan algo
            string sql = " SELECT icodabo, icodpro " +
                " FROM [abosprocusenexpcont] " +
                " WHERE icodclicon = @icodclicon " +
                " AND inumexp = @inumexp " +
                " AND iyear = @iyear ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            // Rows are read first and processed afterwards, so the service calls work from this
            // snapshot rather than from rows they may change.
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            foreach (DataRow rowAboProcu in dtClave.Rows)
            {
                // Each code is handled only when its column is not DBNull. The (int) cast then
                // requires the column to arrive as an Int32, otherwise it throws
                // InvalidCastException.
                if (rowAboProcu["icodpro"] is System.DBNull == false && rowAboProcu["icodpro"] != null)
                {
                    Modelo.Factorias.Servicios.ServicioProcuradores.borrarProcuradorContrarioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, (int)rowAboProcu["icodpro"]);
                }                    

                if (rowAboProcu["icodabo"] is System.DBNull == false && rowAboProcu["icodabo"] != null)
                {
                    Modelo.Factorias.Servicios.ServicioAbogados.borrarAbogadoContrarioDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, (int)rowAboProcu["icodabo"]);
                }
            }
        }

        /// <summary>
        /// The abogado and procurador methods share insertarElemento and actualizarElemento,
        /// passing null for whichever code they do not set.
        /// </summary>
        public int anhadirAbogadoAContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodabo)
        {
            return insertarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, icodabo, null);
        }

        public int actualizarAbogadoDeContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodabo)
        {
            return actualizarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, icodabo, null);
        }

        public int anhadirProcuradorAContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodpro)
        {
            return insertarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, null, icodpro);
        }

        public int actualizarProcuradorDeContrario(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodpro)
        {
            return actualizarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, null, icodpro);
        }

        /// <summary>
        /// Adds one abosprocusenexpcont row for the contrario in the expediente. The public
        /// wrappers fill either icodabo or icodpro and pass null for the other. Returns the result
        /// of ejecutarConsultaEscritura.
        /// </summary>
        private int insertarElemento(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int? icodabo, int? icodpro)
        {
            string sql = " INSERT INTO [abosprocusenexpcont] " +
               " ( icodclicon, inumexp, iyear, icodabo, icodpro) " +
               " VALUES " +
               " ( @icodclicon, @inumexp, @iyear, @icodabo, @icodpro) " +
               "";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodabo", icodabo));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);            
        }

        private int actualizarElemento(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int? icodabo, int? icodpro)
        {
            string sql = " UPDATE [abosprocusenexpcont] " +
               " SET {0}" +
               " WHERE icodclicon = @icodclicon " +
               " AND inumexp = @inumexp " +
               " AND iyear = @iyear " +
               "";

            if (icodabo != null && icodpro != null)
            {
                sql = string.Format(sql, "icodabo = @icodabo, icodpro = @icodpro");
            }
            else if (icodabo != null)
            {
                sql = string.Format(sql, "icodabo = @icodabo");
            }
            else if (icodpro != null)
            {
                sql = string.Format(sql, "icodpro = @icodpro");
            }
            else
                return -1;
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Both code parameters are added in every case, even though the text refers only to
            // those chosen above.
            parametros.Add(new Parametro(DbType.Int32, "icodabo", icodabo));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);     
        }

        /// <summary>
        /// Deletes every abosprocusenexpcont row for the contrario in that expediente number and
        /// year, which clears abogado and procurador together.
        /// </summary>
        public void eliminarRelacionContrariosConAboProcu(string instancia, int numEmpresa, int inumexp, int iyear, int icodclicon)
        {
            // The match ignores linea and fase, so every row of this contrario in the expediente
            // is removed.
            string sql = " DELETE from abosprocusenexpcont WHERE icodclicon = @icodclicon " +
               "  AND inumexp = @inumexp " +
               "  AND iyear = @iyear";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodclicon", icodclicon));

            int iCount = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            
            if (iCount == 0)
            {
            }
        }

      

        #endregion relaciones exclicon


    }
}
