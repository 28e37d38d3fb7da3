/*
 * Reads and writes rows of the bancos table, and of the expbanco table that links a banco id to an
 * (inumexp, iyear) pair, in one company database. Each call picks that database through
 * getConexionEmpresa from the instance name and company number it is given. Writes go through
 * FactoriaConexionSqlServer.ejecutarConsultaEscritura with named Parametro lists.
 * crearParametrosBancos builds the single list that both the insert and the update bind, so the
 * entity fields, that list and both SQL texts must change together. Reads either use
 * ejecutarConsultaLectura or open a provider connection directly so that the filled DataTable can
 * get a primary key. New banco ids and new expbanco line numbers are computed as the current
 * maximum plus one, read by a query that runs before the insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Data.Common;

namespace Modelo.DAOs.BancosDao
{
    /// <summary>
    /// The class has no fields, so every method works only from its arguments and the connection
    /// string it resolves on each call.
    /// </summary>
    public class BancosDaoSqlServer
    {

        /// <summary>
        /// The parameter names match the SQL placeholders minus the @ prefix, and the entity is
        /// read but not changed here. Adding a column means adding it in this list, in both SQL
        /// texts and in getBancosFromDataRow.
        /// </summary>
        private List<Modelo.DAOs.Factorias.Parametro> crearParametrosBancos(Modelo.Entidades.bancos bancos)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();

            // id is in the shared list so that the insert can fill the id column and the update
            // can use it in its WHERE clause.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", bancos.id));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "banco", bancos.banco));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "cuenta", bancos.cuenta));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sufijo19", bancos.sufijo19));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sufijo58", bancos.sufijo58));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "empresa", bancos.empresa));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "nifcif", bancos.nifcif));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso1", bancos.perso1));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso2", bancos.perso2));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso3", bancos.perso3));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso4", bancos.perso4));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso5", bancos.perso5));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso6", bancos.perso6));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso7", bancos.perso7));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso8", bancos.perso8));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso9", bancos.perso9));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "perso10", bancos.perso10));
            // The three date columns are typed DateTime, and getNullableDateTime reads them back.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "persofecha1", bancos.persofecha1));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "persofecha2", bancos.persofecha2));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "persofecha3", bancos.persofecha3));
            // The numeric custom columns are bound as Double, and getNullableDouble reads them
            // back.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Double, "personum1", bancos.personum1));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Double, "personum2", bancos.personum2));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Double, "personum3", bancos.personum3));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Double, "personum4", bancos.personum4));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Double, "personum5", bancos.personum5));
            // The persologic columns are bound as Int16, as sincronizar is below, and
            // getNullableShort reads them back.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "persologic1", bancos.persologic1));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "persologic2", bancos.persologic2));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "persologic3", bancos.persologic3));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "persologic4", bancos.persologic4));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "persologic5", bancos.persologic5));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "direccion", bancos.direccion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "poblacion", bancos.poblacion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "codpostal", bancos.codpostal));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "provincia", bancos.provincia));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "nacionalidad", bancos.nacionalidad));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "email", bancos.email));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "pagweb", bancos.pagweb));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "telefono1", bancos.telefono1));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "telefono2", bancos.telefono2));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "telefono3", bancos.telefono3));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "fax", bancos.fax));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "notas", bancos.notas));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sufvenord", bancos.sufvenord));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sufdescord", bancos.sufdescord));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "sincronizar", bancos.sincronizar));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sepapre", bancos.sepapre));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sepaacr", bancos.sepaacr));
            // BicSwift and IBAN are added before sepadtopre and sepadtoacr, the reverse of their
            // order in the insert and update texts. Only the names tie a value to its placeholder.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "BicSwift", bancos.BicSwift));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "IBAN", bancos.IBAN));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sepadtopre", bancos.sepadtopre));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sepadtoacr", bancos.sepadtoacr));

            return parametros;
        }

        /// <summary>
        /// Assigns the new id itself rather than taking it from the caller, writes it into the
        /// passed entity, and also returns it. Any id already on the entity is overwritten.
        /// </summary>
        public int crearBancos(string instancia,int numEmpresa, Modelo.Entidades.bancos bancos)
        {
            String consulta;
            // MAX over an empty table still returns one row, holding NULL, so Rows[0] below exists
            // even when there are no banks.
            consulta = "SELECT MAX(id) as 'maxcodigo' FROM bancos";
            DataTable tablaNuevaClave = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null, null);
            // If the table is empty, the result is DBNull, so 0 + 1 gives id 1. If the highest id
            // is 7, the new id is 8. The (int) unboxing needs the column to come back as a 32-bit
            // integer and throws InvalidCastException for any other type.
            bancos.id = (Convert.IsDBNull(tablaNuevaClave.Rows[0]["maxcodigo"]) ? 0 : (int)tablaNuevaClave.Rows[0]["maxcodigo"]) + 1;

            // The column list and the VALUES list pair up by position, so they must keep the same
            // order. The values themselves are bound by the parameter names from
            // crearParametrosBancos.
            consulta = " INSERT INTO [bancos] " +
" (" +
"      id," +
"      banco," +
"      cuenta," +
"      sufijo19," +
"      sufijo58," +
"      empresa," +
"      nifcif," +
"      perso1," +
"      perso2," +
"      perso3," +
"      perso4," +
"      perso5," +
"      perso6," +
"      perso7," +
"      perso8," +
"      perso9," +
"      perso10," +
"      persofecha1," +
"      persofecha2," +
"      persofecha3," +
"      personum1," +
"      personum2," +
"      personum3," +
"      personum4," +
"      personum5," +
"      persologic1," +
"      persologic2," +
"      persologic3," +
"      persologic4," +
"      persologic5," +
"      direccion," +
"      poblacion," +
"      codpostal," +
"      provincia," +
"      nacionalidad," +
"      email," +
"      pagweb," +
"      telefono1," +
"      telefono2," +
"      telefono3," +
"      fax," +
"      notas," +
"      sufvenord," +
"      sufdescord," +
"      sincronizar," +
"      sepapre," +
"      sepaacr," +
"      sepadtopre," +
"      sepadtoacr," +
"      BicSwift," +
"      IBAN" +
" )" +
" VALUES" +
" (" +
"      @id," +
"      @banco," +
"      @cuenta," +
"      @sufijo19," +
"      @sufijo58," +
"      @empresa," +
"      @nifcif," +
"      @perso1," +
"      @perso2," +
"      @perso3," +
"      @perso4," +
"      @perso5," +
"      @perso6," +
"      @perso7," +
"      @perso8," +
"      @perso9," +
"      @perso10," +
"      @persofecha1," +
"      @persofecha2," +
"      @persofecha3," +
"      @personum1," +
"      @personum2," +
"      @personum3," +
"      @personum4," +
"      @personum5," +
"      @persologic1," +
"      @persologic2," +
"      @persologic3," +
"      @persologic4," +
"      @persologic5," +
"      @direccion," +
"      @poblacion," +
"      @codpostal," +
"      @provincia," +
"      @nacionalidad," +
"      @email," +
"      @pagweb," +
"      @telefono1," +
"      @telefono2," +
"      @telefono3," +
"      @fax," +
"      @notas," +
"      @sufvenord," +
"      @sufdescord," +
"      @sincronizar," +
"      @sepapre," +
"      @sepaacr," +
"      @sepadtopre," +
"      @sepadtoacr," +
"      @BicSwift," +
"      @IBAN" +
" ) ";

            // The insert reuses the parameter list built from the entity, which now carries the
            // new id set above.
            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosBancos(bancos));

            return bancos.id;
        }

        /// <summary>
        /// Overwrites every column except id in the row whose id equals bancos.id, including
        /// columns the caller left unset on the entity. An id that matches no row changes nothing.
        /// </summary>
        public void actualizarBancos(string instancia,int numEmpresa,  Modelo.Entidades.bancos bancos)
        {
            // id appears only in the WHERE clause, so this method never changes a bank's key.
            String consulta = " UPDATE [bancos] SET" +
"      banco = @banco," +
"      cuenta = @cuenta," +
"      sufijo19 = @sufijo19," +
"      sufijo58 = @sufijo58," +
"      empresa = @empresa," +
"      nifcif = @nifcif," +
"      perso1 = @perso1," +
"      perso2 = @perso2," +
"      perso3 = @perso3," +
"      perso4 = @perso4," +
"      perso5 = @perso5," +
"      perso6 = @perso6," +
"      perso7 = @perso7," +
"      perso8 = @perso8," +
"      perso9 = @perso9," +
"      perso10 = @perso10," +
"      persofecha1 = @persofecha1," +
"      persofecha2 = @persofecha2," +
"      persofecha3 = @persofecha3," +
"      personum1 = @personum1," +
"      personum2 = @personum2," +
"      personum3 = @personum3," +
"      personum4 = @personum4," +
"      personum5 = @personum5," +
"      persologic1 = @persologic1," +
"      persologic2 = @persologic2," +
"      persologic3 = @persologic3," +
"      persologic4 = @persologic4," +
"      persologic5 = @persologic5," +
"      direccion = @direccion," +
"      poblacion = @poblacion," +
"      codpostal = @codpostal," +
"      provincia = @provincia," +
"      nacionalidad = @nacionalidad," +
"      email = @email," +
"      pagweb = @pagweb," +
"      telefono1 = @telefono1," +
"      telefono2 = @telefono2," +
"      telefono3 = @telefono3," +
"      fax = @fax," +
"      notas = @notas," +
"      sufvenord = @sufvenord," +
"      sufdescord = @sufdescord," +
"      sincronizar = @sincronizar," +
"      sepapre = @sepapre," +
"      sepaacr = @sepaacr," +
"      sepadtopre = @sepadtopre," +
"      sepadtoacr = @sepadtoacr," +
"      BicSwift = @BicSwift," +
"      IBAN = @IBAN" +
" WHERE " +
"      id = @id ";

            int resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosBancos(bancos));
        }

        /// <summary>
        /// Deletes only the bancos row. Any expbanco rows that still point at this id are left
        /// alone here; eliminarExpedientesDeBanco removes them.
        /// </summary>
        public void eliminarBancos(string instancia,int numEmpresa,  int id)
        {
            // DELETE without FROM is valid T-SQL and means the same as DELETE FROM [bancos].
            String consulta = " DELETE [bancos] " +
" WHERE " +
"      id = @id ";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));
            int resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Builds one entity from a row that must contain every column read below, because the
        /// DataRow indexer throws ArgumentException for a missing column name. The row comes from
        /// buscarBancos, whose SELECT * supplies them all.
        /// </summary>
        private Modelo.Entidades.bancos getBancosFromDataRow(System.Data.DataRow fila)
        {
            Modelo.Entidades.bancos bancos = new Modelo.Entidades.bancos();
            // Convert.ToInt32 throws on DBNull, so this requires id to be non-null.
            bancos.id = Convert.ToInt32(fila["id"]);
            // Convert.ToString turns a NULL banco into an empty string rather than null, unlike
            // the columns read through getNullableString.
            bancos.banco = Convert.ToString(fila["banco"]);
            bancos.cuenta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["cuenta"]);
            bancos.sufijo19 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sufijo19"]);
            bancos.sufijo58 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sufijo58"]);
            bancos.empresa = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["empresa"]);
            bancos.nifcif = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["nifcif"]);
            bancos.perso1 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso1"]);
            bancos.perso2 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso2"]);
            bancos.perso3 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso3"]);
            bancos.perso4 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso4"]);
            bancos.perso5 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso5"]);
            bancos.perso6 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso6"]);
            bancos.perso7 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso7"]);
            bancos.perso8 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso8"]);
            bancos.perso9 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso9"]);
            bancos.perso10 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["perso10"]);
            bancos.persofecha1 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha1"]);
            bancos.persofecha2 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha2"]);
            bancos.persofecha3 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["persofecha3"]);
            bancos.personum1 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble (fila["personum1"]);
            bancos.personum2 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble (fila["personum2"]);
            bancos.personum3 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble (fila["personum3"]);
            bancos.personum4 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble (fila["personum4"]);
            bancos.personum5 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble (fila["personum5"]);
            bancos.persologic1 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["persologic1"]);
            bancos.persologic2 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["persologic2"]);
            bancos.persologic3 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["persologic3"]);
            bancos.persologic4 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["persologic4"]);
            bancos.persologic5 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["persologic5"]);
            bancos.direccion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["direccion"]);
            bancos.poblacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["poblacion"]);
            bancos.codpostal = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["codpostal"]);
            bancos.provincia = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["provincia"]);
            bancos.nacionalidad = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["nacionalidad"]);
            bancos.email = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["email"]);
            bancos.pagweb = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["pagweb"]);
            bancos.telefono1 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["telefono1"]);
            bancos.telefono2 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["telefono2"]);
            bancos.telefono3 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["telefono3"]);
            bancos.fax = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["fax"]);
            bancos.notas = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["notas"]);
            bancos.sufvenord = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sufvenord"]);
            bancos.sufdescord = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sufdescord"]);
            bancos.sincronizar = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["sincronizar"]);
            bancos.sepapre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sepapre"]);
            bancos.sepaacr = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sepaacr"]);
            bancos.BicSwift = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["BicSwift"]);
            bancos.IBAN = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["IBAN"]);
            bancos.sepadtopre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sepadtopre"]);
            bancos.sepadtoacr = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString (fila["sepadtoacr"]);
            return bancos;
        }

        /// <summary>
        /// Returns null when no row has this id. Otherwise it returns the first row returned.
        /// </summary>
        public Modelo.Entidades.bancos buscarBancos(string instancia, int numEmpresa,int id)
        {
            string consulta = " SELECT * FROM [bancos] " +
" WHERE " +
"      id = @id ";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

            DataTable tabla = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // An empty result is the only case that produces null; callers must check for it
            // before using the entity.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getBancosFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Lists every bank, highest id first, so the most recently created banks come first under
        /// crearBancos's numbering. It opens its own connection from the provider that
        /// ObtenerConfiguracion.dll names, so it can set a primary key on the filled table.
        /// </summary>
        public System.Data.DataTable obtenerListaBancos(string instancia, int numEmpresa)
        {
            DbConnection conexion = null;
            DbProviderFactory factoria = null;
            DbDataAdapter adaptador = null;
            DbCommandBuilder constructor = null;
            String cadena = "";

            // GetFactory throws ArgumentException when that provider name is not registered.
            factoria = DbProviderFactories.GetFactory(Modelo.Configuracion.ObtenerConfiguracion.dll);
            conexion = factoria.CreateConnection();
            adaptador = factoria.CreateDataAdapter();
            constructor = factoria.CreateCommandBuilder();
            constructor.DataAdapter = adaptador;
            conexion.ConnectionString = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DbCommand comando = factoria.CreateCommand();
            comando.Connection = conexion;

            System.Data.DataTable tabla = new System.Data.DataTable();

            cadena = "select bancos.* from bancos order by bancos.id desc";

            comando.CommandText = cadena;
            try
            {
                // The connection is opened here and closed in the finally block, so it is closed
                // again whether Fill succeeds or throws.
                if (conexion.State == ConnectionState.Closed)
                    conexion.Open();
                adaptador.SelectCommand = comando;
                adaptador.Fill(tabla);
                // Making id the primary key lets callers use tabla.Rows.Find(id). Setting the key
                // throws if two rows share an id or an id is null.
                System.Data.DataColumn[] pk1 = new System.Data.DataColumn[1];
                pk1[0] = tabla.Columns["id"];
                tabla.PrimaryKey = pk1;
            }
            finally
            {
                // The filled DataTable is disconnected, so it stays usable after the connection
                // closes.
                if (conexion != null) conexion.Close();
            }
            return tabla;
        }

        /// <summary>
        /// Returns banks as mail-recipient rows with fixed aliases (nombre, telefono, movil,
        /// domicilio and so on), an empty pais, and tipoOrigen set to the Banco origin value. The
        /// optional filters choose which banks appear.
        /// </summary>
        public System.Data.DataTable obtenerListaBancosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            // The principal column exists only when soloConCorreo is true, where it is 1 on every
            // row. Otherwise the result has no principal column at all.
            string campoPrincipal = soloConCorreo ? ", CAST(1 as smallint) as principal " : " ";
            // String.Format inserts the integer value of TiposOrigen.Banco as a literal, so every
            // row carries the same tipoOrigen.
            string cadena = "select banco as nombre, telefono1 as telefono, telefono2 as movil, nifcif, " +
                            String.Format("email, direccion as domicilio, poblacion, provincia, '' as pais, nacionalidad, {0} as tipoOrigen ", (int)Modelo.Clases.DestinatarioCorreo.TiposOrigen.Banco) +
                            campoPrincipal + "from bancos WHERE 1=1 ";
            // This keeps only banks with a non-null, non-empty email. A NULL email would already
            // fail NOT LIKE, and the explicit IS NOT NULL states that case directly.
            if (soloConCorreo)
                cadena += "AND email is not null AND email not like '' ";
            // With inumexp 12 and iyear 3, the query gains " AND id in ( select id from expbanco
            // where inumexp=12 and iyear=3 )" and returns only the banks linked to that file. With
            // inumexp alone, id = -1 is added, which returns no rows as long as no bank has id -1;
            // crearBancos starts numbering at 1. With iyear alone, or with neither value, no link
            // filter is applied.
            if (inumexp != null && iyear != null)
            {
                cadena += " AND id in ( select id  from expbanco where inumexp="
                                + inumexp + " and iyear=" + iyear + " )";
            }
            else if (inumexp != null)
                cadena += " AND id = -1 ";
            // The order matches obtenerListaBancos: highest id first.
            cadena += " order by bancos.id desc";
            // Passes null for both trailing arguments, in the same way as the MAX query in
            // crearBancos.
            return Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), cadena, null, null);
        }

        /// <summary>
        /// Returns the expbanco lines of one file and year, each joined with its bank's columns.
        /// The left join keeps a line even when its id has no bancos row, and the bank columns of
        /// that line are then null.
        /// </summary>
        public System.Data.DataTable obtenerBancosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            DbConnection conexion = null;
            DbProviderFactory factoria = null;
            DbDataAdapter adaptador = null;
            DbCommandBuilder constructor = null;
            String cadena = "";

            factoria = DbProviderFactories.GetFactory(Modelo.Configuracion.ObtenerConfiguracion.dll);
            conexion = factoria.CreateConnection();
            adaptador = factoria.CreateDataAdapter();
            constructor = factoria.CreateCommandBuilder();
            constructor.DataAdapter = adaptador;
            conexion.ConnectionString = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DbCommand comando = factoria.CreateCommand();
            comando.Connection = conexion;

            System.Data.DataTable tabla = new System.Data.DataTable();

            // E and C both supply an id column. The DataTable keeps the first as id and gives the
            // duplicate a numbered name, so the bank columns from C.* come after every expbanco
            // column.
            cadena = "select E.*, C.* from expbanco E left join bancos C on E.id=C.id " +
                "where E.inumexp=@inumexp and E.iyear=@iyear ";

            comando.CommandText = cadena;

            // These parameters are created on the command directly, with the @ included in their
            // names. No DbType is set, so the provider infers it from the int values.
            System.Data.Common.DbParameter parametroinumexp = comando.CreateParameter();
            parametroinumexp.ParameterName = "@inumexp";
            parametroinumexp.Value = inumexp;
            comando.Parameters.Add(parametroinumexp);

            // The same variable is reused for the second parameter, and each parameter object is
            // added before the variable is reassigned.
            parametroinumexp = comando.CreateParameter();
            parametroinumexp.ParameterName = "@iyear";
            parametroinumexp.Value = anho;
            comando.Parameters.Add(parametroinumexp);
            try
            {
                if (conexion.State == ConnectionState.Closed)
                    conexion.Open();
                adaptador.SelectCommand = comando;
                adaptador.Fill(tabla);
                // The key (inumexp, iyear, linea) is the same one borrarBancoDeExpediente uses, so
                // Rows.Find with those three values locates the line that method would delete.
                System.Data.DataColumn[] pk1 = new System.Data.DataColumn[3];
                pk1[0] = tabla.Columns["inumexp"];
                pk1[1] = tabla.Columns["iyear"];
                pk1[2] = tabla.Columns["linea"];
                tabla.PrimaryKey = pk1;
            }
            finally
            {
                if (conexion != null) conexion.Close();
            }
            return tabla;
        }

        /// <summary>
        /// Appends a link line for the bank in the given file and year. Line numbers are counted
        /// separately for each (inumexp, iyear) pair. This method does not look for an existing
        /// line with the same id, so repeated calls add repeated lines.
        /// </summary>
        public void anhadirBancoAExpediente(string instancia, int numEmpresa, int inumexp, int anho,  int id)
        {
            String consulta;
            int linea;
            // One list serves both statements. It starts with the two parameters the MAX query
            // needs, and linea and id are appended after the read.
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", anho));
            consulta = "SELECT MAX(linea) as 'maxlinea'  FROM expbanco " +
                        "WHERE " +
                        "inumexp = @inumexp AND " +
                        "iyear = @iyear ";
            // As with MAX(id), this query always returns one row, which is NULL when the file has
            // no lines yet.
            DataTable tablaNuevaLinea = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            linea = (Convert.IsDBNull(tablaNuevaLinea.Rows[0]["maxlinea"])? 0 : (int)tablaNuevaLinea.Rows[0]["maxlinea"]) +1;
            
            // The new line number is known only after the read, so these two parameters must be
            // added after it and before the insert runs.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

            consulta = " INSERT INTO [expbanco] " +
" (" +
"      inumexp," +
"      iyear," +
"      linea," +
"      id" +
" )" +
" VALUES" +
" (" +
"      @inumexp," +
"      @iyear," +
"      @linea," +
"      @id" +
" ) ";

            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void borrarBancoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            String consulta = " DELETE [expbanco] " +
" WHERE " +
"      inumexp = @inumexp AND " +
"      iyear = @iyear AND " +
"      linea = @linea ";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
            int resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Matches on the bank id instead of the line number, so every line in this file and year
        /// that points at the bank is removed.
        /// </summary>
        public void eliminarBancoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear,   int id)
        {
            String consulta = " DELETE [expbanco] " +
" WHERE " +
"      inumexp = @inumexp AND " +
"      iyear = @iyear AND " +
"      id = @id ";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));
            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Removes the bank's links in every file and year. Run together with eliminarBancos, it
        /// leaves no expbanco line pointing at the deleted id.
        /// </summary>
        public void eliminarExpedientesDeBanco(string instancia,int numEmpresa,  int id)
        {
            String consulta = " DELETE [expbanco] " +
" WHERE id = @id ";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));
            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Lists the files linked to one bank by passing a SQL fragment and its id parameter to
        /// ExpedientesDAO.obtenerListaExpedientes.
        /// </summary>
        public System.Data.DataTable obtenerExpedientesBanco(string instancia, int numEmpresa, int id)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", id));

            // The fragment refers to e.inumexp and e.iyear, so it only works inside a query whose
            // file table has the alias e. A file with several lines for the same bank matches once
            // per line.
            string cadenaSql = " join expbanco on expbanco.inumexp = e.inumexp and expbanco.iyear = e.iyear " +
                " where expbanco.id = @id ";
            return Modelo.Factorias.FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, cadenaSql, parametros, false);
        }

    }
}
