/*
 * Reads and writes lawyer records in the abogados table of a per-company SQL Server database. It
 * also maintains the tables that link those codes to clients (cliabogados), to expedien rows
 * (expropro, exabocon, abosprocusenexpcont, abosprocusenexpcolitiga) and to email addresses
 * (diremail). Every public method first turns instancia and numEmpresa into a connection string
 * through ObtenerConfiguracion.getConexionEmpresa. It then passes SQL text and a list of Parametro
 * objects to FactoriaConexionSqlServer, which returns a DataTable for reads, an affected-row count
 * for writes or a single scalar. Entity writes use the private crearParametros builders, whose
 * names must match the @ placeholders in the SQL, and entity reads use the get*FromDataRow
 * mappers. New keys are computed in C# by reading MAX of the key column and adding one before the
 * INSERT, so every generated-key create takes two round trips.
 */
namespace Modelo.DAOs.AbogadosDao
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Modelo.DAOs.Factorias;
	using Modelo.Entidades;
	using Modelo.Factorias;
	using static Modelo.Factorias.Servicios;
	using System.Data.Common;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Holds no fields, so one instance can serve any instancia/numEmpresa pair and calls share no
	/// state. The only thing that varies between calls is the connection string looked up on each
	/// call.
	/// </summary>
	public class AbogadosDaoEntityFramework
	{
		
		#region Metodos Genericos
		
		/// <summary>
		/// Crea una lista de parametros a partir de una entidad.
		/// </summary>
		/// <param name="abogados">La entidad de la que se obtendrá los parametros.</param>
		/// <returns>La lista de parametros.</returns>
		private List<Parametro> crearParametrosAbogados(Modelo.abogados abogados)
		{
			// Builds one named parameter for each of the 48 abogados columns and is shared by the
			// INSERT in crearAbogados and the UPDATE in actualizarAbogados. Each name must equal a
			// placeholder in those statements without the @, so adding or renaming a column means
			// changing it here and in both SQL strings. The UPDATE uses icodabo only in its WHERE
			// clause.
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", abogados.icodabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"snombreabo", abogados.snombreabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"sdomicilioabo", abogados.sdomicilioabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"spoblacionabo", abogados.spoblacionabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"sprovinciaabo", abogados.sprovinciaabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"scodpostalabo", abogados.scodpostalabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"snifabo", abogados.snifabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"stelefonoabo", abogados.stelefonoabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"sfaxabo", abogados.sfaxabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"smovilabo", abogados.smovilabo));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"email", abogados.email));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"pagweb", abogados.pagweb));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"telefono2", abogados.telefono2));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"telefono3", abogados.telefono3));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"notas", abogados.notas));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Nacionalidad", abogados.Nacionalidad));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso1", abogados.Perso1));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso2", abogados.Perso2));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso3", abogados.Perso3));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso4", abogados.Perso4));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso5", abogados.Perso5));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso6", abogados.Perso6));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso7", abogados.Perso7));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso8", abogados.Perso8));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso9", abogados.Perso9));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"Perso10", abogados.Perso10));
			// PersoNum columns are sent as Double, PersoFecha as DateTime, and the PersoLogic,
			// sincronizar and balerta columns as Int16. getAbogadosFromDataRow reads them back
			// with the matching getNullableDouble, getNullableDateTime and getNullableShort
			// helpers, so a type change must be made in both places.
			listaParametros.Add(new Parametro(System.Data.DbType.Double,"PersoNum1", abogados.PersoNum1));
			listaParametros.Add(new Parametro(System.Data.DbType.Double,"PersoNum2", abogados.PersoNum2));
			listaParametros.Add(new Parametro(System.Data.DbType.Double,"PersoNum3", abogados.PersoNum3));
			listaParametros.Add(new Parametro(System.Data.DbType.Double,"PersoNum4", abogados.PersoNum4));
			listaParametros.Add(new Parametro(System.Data.DbType.Double,"PersoNum5", abogados.PersoNum5));
			listaParametros.Add(new Parametro(System.Data.DbType.DateTime,"PersoFecha1", abogados.PersoFecha1));
			listaParametros.Add(new Parametro(System.Data.DbType.DateTime,"PersoFecha2", abogados.PersoFecha2));
			listaParametros.Add(new Parametro(System.Data.DbType.DateTime,"PersoFecha3", abogados.PersoFecha3));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"PersoLogic1", abogados.PersoLogic1));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"PersoLogic2", abogados.PersoLogic2));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"PersoLogic3", abogados.PersoLogic3));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"PersoLogic4", abogados.PersoLogic4));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"PersoLogic5", abogados.PersoLogic5));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"PersoLogic6", abogados.PersoLogic6));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"cuentabanco", abogados.cuentabanco));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"sincronizar", abogados.sincronizar));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"numcolegiado", abogados.numcolegiado));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"snombreabodespacho", abogados.snombreabodespacho));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"sNombrePais", abogados.sNombrePais));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado", abogados.estado));
			listaParametros.Add(new Parametro(System.Data.DbType.Int16,"balerta", abogados.balerta));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"textoalerta", abogados.textoalerta));
			return listaParametros;
		}
		#endregion Metodos Genericos
		
		
		#region Operación Crear
		/// <summary>
		/// Crear un abogado en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="abogados">La entidad que se quiere crear</param>
		public int crearAbogados(string instancia, int numEmpresa, Modelo.abogados abogados)
		{
			
			// A code below 1 (zero or negative) asks for a generated code. A code of 1 or more is
			// inserted exactly as given, and the INSERT then depends on that code not already
			// being present in the table.
			if (abogados.icodabo<1)
			{
				// The highest existing code is read in a separate query before the INSERT.
				// Example: if the largest icodabo is 41, the new record gets 42.
				string sSqlMax = "SELECT MAX(icodabo) as 'maxcodigo' FROM abogados ";
                DataTable dtMax = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSqlMax, null, null);
                // On an empty table MAX returns NULL, which arrives as DBNull and is read as 0, so
                // the first record gets code 1. The code is written back into the caller's entity,
                // so the object passed in carries its key after the call.
                abogados.icodabo = (dtMax.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)dtMax.Rows[0]["maxcodigo"]) + 1;
			}
			
			// The column list and the VALUES list are kept in the same order. A new column needs
			// an entry in both lists and a parameter of the same name in crearParametrosAbogados.
			string sSql =   " INSERT INTO [abogados]  " + 
                            "  (  " + 
                            "      icodabo,  " + 
                            "      snombreabo,  " + 
                            "      sdomicilioabo,  " + 
                            "      spoblacionabo,  " + 
                            "      sprovinciaabo,  " + 
                            "      scodpostalabo,  " + 
                            "      snifabo,  " + 
                            "      stelefonoabo,  " + 
                            "      sfaxabo,  " + 
                            "      smovilabo,  " + 
                            "      email,  " + 
                            "      pagweb,  " + 
                            "      telefono2,  " + 
                            "      telefono3,  " + 
                            "      notas,  " + 
                            "      Nacionalidad,  " + 
                            "      Perso1,  " + 
                            "      Perso2,  " + 
                            "      Perso3,  " + 
                            "      Perso4,  " + 
                            "      Perso5,  " + 
                            "      Perso6,  " + 
                            "      Perso7,  " + 
                            "      Perso8,  " + 
                            "      Perso9,  " + 
                            "      Perso10,  " + 
                            "      PersoNum1,  " + 
                            "      PersoNum2,  " + 
                            "      PersoNum3,  " + 
                            "      PersoNum4,  " + 
                            "      PersoNum5,  " + 
                            "      PersoFecha1,  " + 
                            "      PersoFecha2,  " + 
                            "      PersoFecha3,  " + 
                            "      PersoLogic1,  " + 
                            "      PersoLogic2,  " + 
                            "      PersoLogic3,  " + 
                            "      PersoLogic4,  " + 
                            "      PersoLogic5,  " + 
                            "      PersoLogic6,  " + 
                            "      cuentabanco,  " + 
                            "      sincronizar,  " + 
                            "      numcolegiado,  " + 
                            "      snombreabodespacho,  " + 
                            "      sNombrePais, " + 
							"	   estado, " + 
							"	   balerta, " + 
							"	   textoalerta " + 
                            "  )  " + 
                            "  VALUES  " + 
                            "  (  " + 
                            "      @icodabo,  " + 
                            "      @snombreabo,  " + 
                            "      @sdomicilioabo,  " + 
                            "      @spoblacionabo,  " + 
                            "      @sprovinciaabo,  " + 
                            "      @scodpostalabo,  " + 
                            "      @snifabo,  " + 
                            "      @stelefonoabo,  " + 
                            "      @sfaxabo,  " + 
                            "      @smovilabo,  " + 
                            "      @email,  " + 
                            "      @pagweb,  " + 
                            "      @telefono2,  " + 
                            "      @telefono3,  " + 
                            "      @notas,  " + 
                            "      @Nacionalidad,  " + 
                            "      @Perso1,  " + 
                            "      @Perso2,  " + 
                            "      @Perso3,  " + 
                            "      @Perso4,  " + 
                            "      @Perso5,  " + 
                            "      @Perso6,  " + 
                            "      @Perso7,  " + 
                            "      @Perso8,  " + 
                            "      @Perso9,  " + 
                            "      @Perso10,  " + 
                            "      @PersoNum1,  " + 
                            "      @PersoNum2,  " + 
                            "      @PersoNum3,  " + 
                            "      @PersoNum4,  " + 
                            "      @PersoNum5,  " + 
                            "      @PersoFecha1,  " + 
                            "      @PersoFecha2,  " + 
                            "      @PersoFecha3,  " + 
                            "      @PersoLogic1,  " + 
                            "      @PersoLogic2,  " + 
                            "      @PersoLogic3,  " + 
                            "      @PersoLogic4,  " + 
                            "      @PersoLogic5,  " + 
                            "      @PersoLogic6,  " + 
                            "      @cuentabanco,  " + 
                            "      @sincronizar,  " + 
                            "      @numcolegiado,  " + 
                            "      @snombreabodespacho,  " + 
                            "      @sNombrePais, " + 
							"	   @estado, " + 
							"	   @balerta, " + 
							"	   @textoalerta " + 
                            "  ) ";

            // The parameter list is built only now, after the code has been assigned, so @icodabo
            // carries the generated value rather than the original zero or negative one.
            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosAbogados(abogados));
			// Returns the key that was actually stored, whether generated or supplied, so the
			// caller can reload the record through buscarAbogados.
			return abogados.icodabo;
		}
		#endregion Operación Crear
		
		
		#region Operación Actualizar
		/// <summary>
		/// Actualiza un abogado existente en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="abogados">La entidad que se quiere actualizar</param>
		public void actualizarAbogados(string instancia, int numEmpresa, Modelo.abogados abogados)
		{
            // Overwrites every column except icodabo with the entity's current values, including
            // properties the caller never set. To change one field, start from an entity loaded
            // through buscarAbogados. icodabo only selects the row and cannot be changed here.
            string sSql =   " UPDATE [abogados] SET  " + 
                            "  " + 
                            "      snombreabo = @snombreabo,  " + 
                            "      sdomicilioabo = @sdomicilioabo,  " + 
                            "      spoblacionabo = @spoblacionabo,  " + 
                            "      sprovinciaabo = @sprovinciaabo,  " + 
                            "      scodpostalabo = @scodpostalabo,  " + 
                            "      snifabo = @snifabo,  " + 
                            "      stelefonoabo = @stelefonoabo,  " + 
                            "      sfaxabo = @sfaxabo,  " + 
                            "      smovilabo = @smovilabo,  " + 
                            "      email = @email,  " + 
                            "      pagweb = @pagweb,  " + 
                            "      telefono2 = @telefono2,  " + 
                            "      telefono3 = @telefono3,  " + 
                            "      notas = @notas,  " + 
                            "      Nacionalidad = @Nacionalidad,  " + 
                            "      Perso1 = @Perso1,  " + 
                            "      Perso2 = @Perso2,  " + 
                            "      Perso3 = @Perso3,  " + 
                            "      Perso4 = @Perso4,  " + 
                            "      Perso5 = @Perso5,  " + 
                            "      Perso6 = @Perso6,  " + 
                            "      Perso7 = @Perso7,  " + 
                            "      Perso8 = @Perso8,  " + 
                            "      Perso9 = @Perso9,  " + 
                            "      Perso10 = @Perso10,  " + 
                            "      PersoNum1 = @PersoNum1,  " + 
                            "      PersoNum2 = @PersoNum2,  " + 
                            "      PersoNum3 = @PersoNum3,  " + 
                            "      PersoNum4 = @PersoNum4,  " + 
                            "      PersoNum5 = @PersoNum5,  " + 
                            "      PersoFecha1 = @PersoFecha1,  " + 
                            "      PersoFecha2 = @PersoFecha2,  " + 
                            "      PersoFecha3 = @PersoFecha3,  " + 
                            "      PersoLogic1 = @PersoLogic1,  " + 
                            "      PersoLogic2 = @PersoLogic2,  " + 
                            "      PersoLogic3 = @PersoLogic3,  " + 
                            "      PersoLogic4 = @PersoLogic4,  " + 
                            "      PersoLogic5 = @PersoLogic5,  " + 
                            "      PersoLogic6 = @PersoLogic6,  " + 
                            "      cuentabanco = @cuentabanco,  " + 
                            "      sincronizar = @sincronizar,  " + 
                            "      numcolegiado = @numcolegiado,  " + 
                            "      snombreabodespacho = @snombreabodespacho,  " + 
                            "      sNombrePais = @sNombrePais, " + 
							"	   estado = @estado,  " + 
							"      balerta = @balerta,  " + 
							"      textoalerta = @textoalerta " + 
							"  " + 
                            "  WHERE " + 
                            "      icodabo = @icodabo ";
	
		    // A code with no matching row updates nothing, and the method then returns normally
		    // without signalling it.
		    int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosAbogados(abogados));
		    if (iNumFilas == 0)
		    {
		    }
	
		}
		#endregion Operación Actualizar
		
		#region Operación Eliminar AboTercero
		/// <summary>
		/// Elimina un aboTercero existente en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">El codigo del abogado para el que queremos eliminar clitercero</param>
		/// <param name="icodcli">El codigo del cliente para el que queremos elminar clitercero</param>
		public void anhadirAboTercero(string instancia, int numEmpresa, int icodabo, int icodcli)
		{
			// Adds one cliabogados link between client icodcli and lawyer icodabo unless that
			// exact pair already exists. The connection string is resolved once and reused for
			// both the check and the insert.
			string conexion = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
			// One parameter list serves both statements. Note that the table column is icodabogado
			// while the parameter is named icodabo, and both SQL strings map one onto the other.
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "icodabo", icodabo));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
			DataTable existe = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexion, "SELECT icodcli FROM [cliabogados] WHERE icodabogado = @icodabo AND icodcli = @icodcli", listaParametros);
			// The INSERT runs only when the lookup returned no row, so calling this twice with the
			// same pair leaves a single link. Only icodcli and icodabogado are written; use the
			// Cliabogados overload to set numreferencia and the estado columns.
			if (existe.Rows.Count == 0)
				FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, " INSERT INTO [cliabogados] (icodcli, icodabogado) VALUES (@icodcli, @icodabo) ", listaParametros);
		}

		/// <summary>
		/// Deletes every cliabogados row for the client/lawyer pair. If the entity overload of
		/// anhadirAboTercero, which does not check for an existing pair, stored it twice, both rows
		/// are removed.
		/// </summary>
		public void eliminarAboTercero(string instancia, int numEmpresa, int icodabo, int icodcli)
		{
			string sSql = " DELETE [cliabogados]  WHERE      icodabogado = @icodabo and icodcli = @icodcli";
            
            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodcli", icodcli));
            
            // When no link exists the DELETE affects zero rows and the method returns normally.
            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (iNumFilas == 0)
			{
			}
		}
		
		#endregion  Operación Eliminar AboTercero
		
		#region Operación Eliminar
		/// <summary>
		/// Elimina un abogados existente en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">Propiedad PK icodabo  de la entidad abogados</param>
		public void eliminarAbogados(string instancia, int numEmpresa, int icodabo)
		{
			// Removes only the abogados row. Rows in cliabogados, expropro, exabocon, the
			// abosprocusenexp tables and diremail that hold this code are left as they are;
			// EliminarDiremailAbogados and the link-specific methods handle those separately.
			string sSql = " DELETE [abogados]  WHERE      icodabo = @icodabo ";
            
            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));
			
            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (iNumFilas == 0)
			{
			}
		}
		#endregion Operación Eliminar
		
		#region Operación Buscar

		#region método GetFromDataRow
        /// <summary>
        /// Obtiene una entidad <see cref="Modelo.abogados"/> a partir de una fila de resultados de la base de datos.
        /// </summary>
        /// <param name="fila">La fila de resultados de la base de datos.</param>
        private abogados getAbogadosFromDataRow(DataRow fila)
		{
			// Maps one row into a new abogados entity. The row must contain every column named
			// below, which the SELECT * in buscarAbogados supplies; a missing column makes the
			// DataRow indexer throw.
			abogados entidad = new abogados ();
			// icodabo is read with Convert.ToInt32, which throws on DBNull, so the key column must
			// not be NULL. snombreabo goes through Convert.ToString, which turns DBNull into an
			// empty string rather than null, unlike the getNullable helpers used for the other
			// columns.
			entidad.icodabo = System.Convert.ToInt32(fila["icodabo"]);
			entidad.snombreabo = System.Convert.ToString(fila["snombreabo"]);
			entidad.sdomicilioabo = FactoriaConexionSqlServer.getNullableString(fila["sdomicilioabo"]);
			entidad.spoblacionabo = FactoriaConexionSqlServer.getNullableString(fila["spoblacionabo"]);
			entidad.sprovinciaabo = FactoriaConexionSqlServer.getNullableString(fila["sprovinciaabo"]);
			entidad.scodpostalabo = FactoriaConexionSqlServer.getNullableString(fila["scodpostalabo"]);
			entidad.snifabo = FactoriaConexionSqlServer.getNullableString(fila["snifabo"]);
			entidad.stelefonoabo = FactoriaConexionSqlServer.getNullableString(fila["stelefonoabo"]);
			entidad.sfaxabo = FactoriaConexionSqlServer.getNullableString(fila["sfaxabo"]);
			entidad.smovilabo = FactoriaConexionSqlServer.getNullableString(fila["smovilabo"]);
			entidad.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
			entidad.pagweb = FactoriaConexionSqlServer.getNullableString(fila["pagweb"]);
			entidad.telefono2 = FactoriaConexionSqlServer.getNullableString(fila["telefono2"]);
			entidad.telefono3 = FactoriaConexionSqlServer.getNullableString(fila["telefono3"]);
			entidad.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			entidad.Nacionalidad = FactoriaConexionSqlServer.getNullableString(fila["Nacionalidad"]);
			entidad.Perso1 = FactoriaConexionSqlServer.getNullableString(fila["Perso1"]);
			entidad.Perso2 = FactoriaConexionSqlServer.getNullableString(fila["Perso2"]);
			entidad.Perso3 = FactoriaConexionSqlServer.getNullableString(fila["Perso3"]);
			entidad.Perso4 = FactoriaConexionSqlServer.getNullableString(fila["Perso4"]);
			entidad.Perso5 = FactoriaConexionSqlServer.getNullableString(fila["Perso5"]);
			entidad.Perso6 = FactoriaConexionSqlServer.getNullableString(fila["Perso6"]);
			entidad.Perso7 = FactoriaConexionSqlServer.getNullableString(fila["Perso7"]);
			entidad.Perso8 = FactoriaConexionSqlServer.getNullableString(fila["Perso8"]);
			entidad.Perso9 = FactoriaConexionSqlServer.getNullableString(fila["Perso9"]);
			entidad.Perso10 = FactoriaConexionSqlServer.getNullableString(fila["Perso10"]);
			entidad.PersoNum1 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum1"]);
			entidad.PersoNum2 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum2"]);
			entidad.PersoNum3 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum3"]);
			entidad.PersoNum4 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum4"]);
			entidad.PersoNum5 = FactoriaConexionSqlServer.getNullableDouble(fila["PersoNum5"]);
			entidad.PersoFecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha1"]);
			entidad.PersoFecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha2"]);
			entidad.PersoFecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["PersoFecha3"]);
			entidad.PersoLogic1 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic1"]);
			entidad.PersoLogic2 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic2"]);
			entidad.PersoLogic3 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic3"]);
			entidad.PersoLogic4 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic4"]);
			entidad.PersoLogic5 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic5"]);
			entidad.PersoLogic6 = FactoriaConexionSqlServer.getNullableShort(fila["PersoLogic6"]);
			entidad.cuentabanco = FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
			entidad.sincronizar = FactoriaConexionSqlServer.getNullableShort(fila["sincronizar"]);
			entidad.numcolegiado = FactoriaConexionSqlServer.getNullableString(fila["numcolegiado"]);
			entidad.snombreabodespacho = FactoriaConexionSqlServer.getNullableString(fila["snombreabodespacho"]);
			entidad.sNombrePais = FactoriaConexionSqlServer.getNullableString(fila["sNombrePais"]);
			entidad.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
			entidad.balerta = FactoriaConexionSqlServer.getNullableShort(fila["balerta"]);
			entidad.textoalerta = FactoriaConexionSqlServer.getNullableString(fila["textoalerta"]);
			return entidad;
		}
		#endregion método GetFromDataRow
	
		#region método Buscar
		/// <summary>
		/// Busca un(a) abogados concreto(a) en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">Propiedad PK icodabo  de la entidad abogados</param>
		public abogados buscarAbogados(string instancia, int numEmpresa, int icodabo)
		{
			// Looks up one record by icodabo and maps the first row through
			// getAbogadosFromDataRow. A code with no row returns null, so callers must check the
			// result before using it.
			string sSql = " SELECT * FROM [abogados]  WHERE      icodabo = @icodabo ";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));
			
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (dt.Rows.Count > 0)
			{
				DataRow fila = dt.Rows[0];
				return getAbogadosFromDataRow(fila);
			}
			else
			{
				return null;
			}			
		}
		
		/// <summary>
		/// Busca todos los registros de abogados que contenga el valor en el campo especificado.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="tipo">El tipo del parámetro que le paso a la consulta</param>
		/// <param name="campo">El nombre del campo por el que queremos filtrar</param>
		/// <param name="valor">El valor para el filtro en el campo</param>
		/// <returns>Un datatable con todas las filas encontradas</returns>
		public DataTable buscarPorCampo(string instancia, int numEmpresa, System.Data.DbType tipo, string campo, object valor)
		{			
			// campo is spliced into the SQL text, so it is checked first. It must be a letter or
			// underscore followed by letters, digits or underscores, optionally followed by one
			// dot and a second such name. Example: snifabo and abogados.email pass, while 1abc, a
			// name containing a space or '=', a bracketed name or null raise ArgumentException.
			if (campo == null || !Regex.IsMatch(campo, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
				throw new ArgumentException("Nombre de campo no válido", "campo");

			// Only the column name goes into the text; the compared value always travels as the
			// @valor parameter, typed with the caller's tipo. The raw rows are returned without
			// being mapped to entities.
			string sSql = String.Format("SELECT * FROM abogados WHERE {0} = @valor", campo);

			//Parametros
            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(tipo,"valor", valor));
			
			//La propia consulta
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);

			//Devolver el datatable
			return dt;
		}
		
		/// <summary>
		/// Busca un aboTercero concreto en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="abogado">Entidad cliabogados para mirar si existe</param>
		public int buscarAboTercero(string instancia, int numEmpresa, Modelo.Entidades.Cliabogados abogado)
		{
			// Counts cliabogados rows for the pair taken from the entity's icodabogado and
			// icodcli. 0 means there is no link, and a value above 1 means the pair is stored more
			// than once.
			string sSql = " SELECT COUNT(*) FROM [cliabogados]  WHERE      icodabogado = @icodabo and icodcli = @icodcli";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", abogado.icodabogado));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodcli", abogado.icodcli));
			
            // SQL Server returns COUNT(*) as int, so the direct cast of the scalar matches. COUNT
            // over no rows yields 0, not NULL.
            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);      
        }

		/// <summary>
		/// Obtiene la lista de direcciones principales a partir de un codigo de abogado.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">El código de abogado a consultar</param>
		/// <returns>La lista de direcciones de email principales</returns>
		public DataTable obtenerDireccionesCorreoPrincipales(string instancia, int numEmpresa, int icodabo)
		{
			// Returns diremail rows for the code with principal = 1 and origen = 1, the same
			// origen value every diremail query in this class uses for abogados codes. NOT LIKE ''
			// drops empty addresses, and NULL addresses are also excluded because a comparison
			// with NULL is never true.
			string sSql = "SELECT codigo, email, principal, id FROM diremail WHERE codigo = @codigo AND origen = 1 AND principal = 1 AND email NOT LIKE ''";
			
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"codigo", icodabo));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
		}
		
		/// <summary>
		/// Busca los terceros de un determinado abogado en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">Codigo del abogado para el que buscamos los terceros</param>
		public DataTable obtenerTercerosAbogado(string instancia, int numEmpresa, int icodabo)
		{
			// Lists the clients linked to the lawyer in cliabogados, with details from clientes
			// through a left join, so a link whose client row is missing still appears with NULL
			// client columns. The string has no line breaks, so the query relies on
			// IncluirConsultaPerso rewriting the --[camposperso] and --[leftjoinperso] markers;
			// otherwise the first marker turns the rest of the text into a comment.
			string sSql = "select cliabo.id, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.smovilcli, C.sfaxcli, C.email, C.tipofichero, cliabo.icodcli, cliabo.icodabogado " +
						  "--[camposperso] " +
						  "from cliabogados cliabo " +
						  "left join clientes C on C.icodcli = cliabo.icodcli " +
						  "--[leftjoinperso] " +
						  "where cliabo.icodabogado = @icodabo";
						  
			// Called with TipoPerso.CLIABOGADOS and two nulls. Its return value replaces sSql
			// entirely, so the text it produces is what actually runs.
			sSql = ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sSql, (int)Constantes.TipoPerso.CLIABOGADOS, null, null);
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));
			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			// An empty result returns null rather than an empty table, unlike most list methods
			// here, so callers must test for null.
			return dt.Rows.Count > 0 ? dt : null;
		}
		#endregion método Buscar
		#endregion Operación Buscar

        #region Búsqueda Lista

		#region método GetList de las páginas tipo Lista

        /// <summary>
        /// Obtiene el número total de abogados que existen en la BBDD, sería la misma lógica que obtenerListaAbogados, pero en este caso solo devuelve el número de registros.
        /// </summary>
        /// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
        /// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
        /// <param name="soloContSincronizacion">True para mostrar solo los contactos con el campo sincronizar = 1.</param>
        /// <returns></returns>
        public int obtenerNumeroAbogadosServicio(string instancia, int numEmpresa, bool soloContSincronizacion)
        {
            // COUNT(icodabo) counts rows whose code is not NULL. With soloContSincronizacion only
            // rows whose sincronizar equals 1 are counted, the same flag filter
            // obtenerListaAbogados applies; this count does not take a filtroAdicional.
            string sqlStringBuilder = "select COUNT(icodabo) from abogados ";

            if (soloContSincronizacion)
                sqlStringBuilder = "select COUNT(icodabo) from abogados where sincronizar = 1 ";

            List<string> parametrosCallback = new List<string>() { "icodabo" };
            // The query has no placeholders, so no parameter list is passed, and the scalar is
            // cast straight to int.
            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlStringBuilder, null);
        }

		/// <summary>
		/// Obtiene la lista de abogados a partir de los filtros y ordenaciones establecidos por el usuario
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="soloContSincronizacion">True para mostrar solo los contactos con el campo sincronizar = 1.</param>
		/// <param name="filtroAdicional">Cadena construida a partir de las condiciones elegidas en la parte del filtrado</param>
		/// <returns>Datatable con la entidad contacto y con los campos necesarios para rellenar la lista</returns>
		public DataTable obtenerListaAbogados(string instancia, int numEmpresa, bool soloContSincronizacion, string filtroAdicional = null)
        {
            // Unlike the other methods, builds its own connection, adapter and command from a
            // provider factory, fills a DataTable and closes the connection itself.
            DbConnection cn = null;            
            DbProviderFactory factoria = null;
            DbDataAdapter dataAdapter = null;
            DbCommandBuilder commandBuilder = null;            
            string stringSql = "";            
                  
            // The provider name is taken from ObtenerConfiguracion.dll, so this path uses whatever
            // ADO.NET provider is registered under that name rather than
            // FactoriaConexionSqlServer.
            factoria = DbProviderFactories.GetFactory(Modelo.Configuracion.ObtenerConfiguracion.dll);            
            cn = factoria.CreateConnection();
            dataAdapter = factoria.CreateDataAdapter();
            commandBuilder = factoria.CreateCommandBuilder();
                                              
            // A DbCommandBuilder attached to an adapter derives INSERT, UPDATE and DELETE commands
            // from the select when Update is called. The Fill below does not depend on it.
            commandBuilder.DataAdapter = dataAdapter;                      
            cn.ConnectionString = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
                       
            DbCommand selectCommand = factoria.CreateCommand();                       
            selectCommand.Connection = cn;
            DataTable dt = new DataTable();           
            
            //Se añade el campo pagweb a la consulta
            stringSql = "select abogados.icodabo, abogados.snombreabo, abogados.stelefonoabo, "
                        + "abogados.sdomicilioabo, abogados.snifabo, abogados.spoblacionabo, "
                        + "abogados.smovilabo, abogados.sfaxabo, abogados.email, abogados.scodpostalabo, "
                        + "abogados.sprovinciaabo, abogados.Nacionalidad, abogados.pagweb, abogados.telefono2, abogados.telefono3, abogados.notas, abogados.snombreabodespacho, abogados.numColegiado, abogados.cuentabanco, abogados.sNombrePais, abogados.estado "
                        + "from abogados where 1 = 1 " + (soloContSincronizacion ? "and sincronizar = 1 " : "") + (String.IsNullOrEmpty(filtroAdicional) ? "" : "and " + filtroAdicional) + " "
                        + "order by abogados.icodabo desc";

            // where 1 = 1 lets both optional conditions begin with 'and'. filtroAdicional is
            // appended verbatim, so it must be a complete SQL predicate, for example
            // abogados.spoblacionabo = 'X'. order by icodabo desc puts the highest codes first.
            selectCommand.CommandText = stringSql;
            // ejecutar La consulta
            try
            {
                // The connection is opened explicitly. DataAdapter.Fill leaves an already-open
                // connection open, which is why the finally block closes it, including when Fill
                // throws.
                if (cn.State == ConnectionState.Closed)
                    cn.Open();

                dataAdapter.SelectCommand = selectCommand;
                dataAdapter.Fill(dt);

                // Makes icodabo the table's primary key so callers can use Rows.Find by code and
                // Merge can match rows by it. Setting the key throws if the result ever holds two
                // rows with the same code.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = dt.Columns["icodabo"];
                dt.PrimaryKey = PrimaryKeyColumns;
            }
            finally
            {
                if (cn != null) cn.Close();
            }

            return dt;
		}

        /// <summary>
        /// Combines the three lists, each row tagged through tipoOrigen with a different TipoPerso
        /// value. The tables have no primary key, so Merge appends rows instead of matching them,
        /// and a code present in two lists appears once per list. principal_expediente exists only
        /// in the first two results; Merge adds missing columns, so the colitigantes rows leave it
        /// empty.
        /// </summary>
        public DataTable obtenerListaAbogadosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            // The propios table is the base, and the other two results are merged into it.
            DataTable dt = obtenerListaAbogadosPropiosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional);
            dt.Merge(obtenerListaAbogadosContrariosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional));
            dt.Merge(obtenerListaAbogadosColitigantesCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional));
            return dt;
        }

        public DataTable obtenerListaAbogadosPropiosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
			// With soloConCorreo the email is taken from each joined diremail row instead of
			// abogados.email, and principal and lineadiremail columns are added. A lawyer with
			// three origen = 1 addresses then yields three rows, one per address.
			string camposEmailSIsCorrer = soloConCorreo ? ",DA.principal as principal, DA.id as lineadiremail " : " ";
			string emailSiCampoEmail = soloConCorreo ? "DA.email" : "A.email";
            string stringSql = "select A.icodabo as id" +
                ",snombreabo as nombre" +
                ",stelefonoabo as telefono" +
                ",sdomicilioabo as domicilio" +
                ", snifabo as nifcif" +
                ",spoblacionabo as poblacion" +
                ",smovilabo as movil" +
                ", " + emailSiCampoEmail + " as email" +
                ", " + string.Format("sprovinciaabo as provincia, sNombrePais as pais, A.estado, nacionalidad, {0} as tipoOrigen, sfaxabo as fax ", (int)Constantes.TipoPerso.ABOGADOS) + camposEmailSIsCorrer;

			// principal_expediente is produced only when both inumexp and iyear are given. It is 1
			// when expedien.codpropro of that expediente holds this code and 0 otherwise,
			// including when the LEFT JOIN finds no expediente.
			if (inumexp.HasValue && iyear.HasValue)
				stringSql += " , CASE WHEN (E.codpropro = A.icodabo) THEN 1 ELSE 0 END AS principal_expediente ";

			stringSql += "FROM abogados A";

			if (soloConCorreo)
				stringSql += " inner join diremail DA on DA.codigo = A.icodabo and DA.origen = 1 ";

			// The numbers are formatted into the text rather than passed as parameters; since they
			// are ints they render as plain digits.
			if (inumexp.HasValue && iyear.HasValue)
				stringSql += string.Format(" LEFT JOIN expedien E ON E.codpropro = A.icodabo AND E.inumexp = {0} AND E.iyear = {1} ", inumexp, iyear);

			// WHERE 1=1 lets every later condition begin with AND. filtroAdicional is appended as
			// raw SQL and must be a complete predicate.
			stringSql += " WHERE 1=1 ";

			if (!string.IsNullOrEmpty(filtroAdicional))
				stringSql += " AND " + filtroAdicional;

			// The email condition applies to DA.email or A.email depending on soloConCorreo, and
			// drops NULL and empty addresses.
			if (soloConCorreo)
				stringSql += "AND "+emailSiCampoEmail + " is not null AND " + emailSiCampoEmail + " not like '' ";

			// There are three cases. With both numbers, only codes found in expropro for that
			// expediente are kept. With only inumexp, icodabo = -1 is added, which matches no code
			// stored through crearAbogados (those are at least 1), so an empty table with the full
			// schema comes back. With neither, all lawyers remain. iyear alone adds no
			// restriction.
			if (inumexp.HasValue && iyear.HasValue)
				stringSql += " AND A.icodabo in ( select icodpro as icodabo from expropro where inumexp=" + inumexp + " and iyear=" + iyear + ")";
			else if (inumexp.HasValue)			
				stringSql += " AND A.icodabo = -1 ";	
			
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), stringSql, null);
		}

		/// <summary>
		/// Same shape as obtenerListaAbogadosPropiosCorreo, but tagged TipoPerso.EXABOCON.
		/// principal_expediente compares against expedien.codprocon, and the expediente restriction
		/// reads codes from exabocon instead of expropro.
		/// </summary>
		public DataTable obtenerListaAbogadosContrariosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
			string camposEmailSIsCorrer = soloConCorreo ? ",DA.principal as principal, DA.id as lineadiremail " : " ";
			string emailSiCampoEmail = soloConCorreo ? "DA.email" : "A.email";
			string stringSql = "select A.icodabo as id" +
				",snombreabo as nombre" +
				",stelefonoabo as telefono" +
				",sdomicilioabo as domicilio" +
				", snifabo as nifcif" +
				",spoblacionabo as poblacion" +
				",smovilabo as movil" +
				", "+emailSiCampoEmail+" as email" +
				", " + string.Format("sprovinciaabo as provincia, sNombrePais as pais, A.estado, nacionalidad, {0} as tipoOrigen, sfaxabo as fax ", (int)Constantes.TipoPerso.EXABOCON) + camposEmailSIsCorrer;

			if (inumexp.HasValue && iyear.HasValue)
				stringSql += " , CASE WHEN (E.codprocon = A.icodabo) THEN 1 ELSE 0 END AS principal_expediente ";

			stringSql += "FROM abogados A";

			// Here the expedien LEFT JOIN comes before the diremail inner join. Each join
			// condition refers only to A and its own table, so the order does not change the rows
			// returned.
			if (inumexp.HasValue && iyear.HasValue)
				stringSql += string.Format(" LEFT JOIN expedien E ON E.codprocon = A.icodabo AND E.inumexp = {0} AND E.iyear = {1} ", inumexp, iyear);

			if (soloConCorreo)
				stringSql += " inner join diremail DA on DA.codigo = A.icodabo and DA.origen = 1 ";

			stringSql += " WHERE 1=1 ";

			if (!string.IsNullOrEmpty(filtroAdicional))
				stringSql += " AND " + filtroAdicional;

			if (soloConCorreo)
				stringSql += "AND " + emailSiCampoEmail + " is not null AND " + emailSiCampoEmail + " not like '' ";

			// The same three-way restriction as in the propios list, with codes read from exabocon
			// for the given expediente.
			if (inumexp.HasValue && iyear.HasValue)
				stringSql += " AND icodabo in ( select icodabo from exabocon where inumexp=" + inumexp + " and iyear=" + iyear + ")";
			else if(inumexp.HasValue)
				stringSql += " AND icodabo = -1 ";
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), stringSql, null);
        }

		/// <summary>
		/// Tagged TipoPerso.ABOSPROCUSEN and restricted through abosprocusenexpcolitiga; it never
		/// adds principal_expediente. Rows that eliminarRelacionAbogadosConColitigantes reset to
		/// icodabo = -1 no longer match the lawyer in the IN subquery, so once all of them are
		/// reset the lawyer drops out of this list for that expediente.
		/// </summary>
		public DataTable obtenerListaAbogadosColitigantesCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
		{
			string camposEmailSIsCorrer = soloConCorreo ? ",DA.principal as principal, DA.id as lineadiremail " : " ";
			string emailSiCampoEmail = soloConCorreo ? "DA.email" : "A.email";
			string stringSql = "select A.icodabo as id" +
				",snombreabo as nombre" +
				",stelefonoabo as telefono" +
				",sdomicilioabo as domicilio" +
				", snifabo as nifcif" +
				",spoblacionabo as poblacion" +
				",smovilabo as movil" +
				", "+ emailSiCampoEmail +" as email" +
				", " + string.Format("sprovinciaabo as provincia, sNombrePais as pais, A.estado, nacionalidad, {0} as tipoOrigen, sfaxabo as fax ", (int)Constantes.TipoPerso.ABOSPROCUSEN) + camposEmailSIsCorrer +
				"FROM abogados A";

			if (soloConCorreo)
				stringSql += " inner join diremail DA on DA.codigo = A.icodabo and DA.origen = 1 ";

			stringSql += " WHERE 1=1 ";

			if (!string.IsNullOrEmpty(filtroAdicional))
				stringSql += " AND " + filtroAdicional;

			if (soloConCorreo)
				stringSql += "AND " + emailSiCampoEmail + " is not null AND " + emailSiCampoEmail + " not like '' ";

			if (inumexp.HasValue && iyear.HasValue)
				stringSql += " AND icodabo in ( select icodabo from abosprocusenexpcolitiga where inumexp=" + inumexp + " and iyear=" + iyear + ")";
			else if (inumexp.HasValue)
				stringSql += " AND icodabo = -1 ";
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), stringSql, null);
		}

		/// <summary>
		/// Obtiene la lista de clientes del abogado especificado por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">El código del abogado a consultar</param>
		/// <returns>Datatable con la lista de clientes del abogado concreto</returns>
		public DataTable obtenerClientesAbogado(string instancia, int numEmpresa, int icodabo)
        {
			// A UNION of two halves: clients on expedientes where the code appears in exabocon,
			// and clients on expedientes where it appears in expropro as icodpro, both reached
			// through exclipro on the shared INumExp and IYear. Clients with a non-zero
			// clitrabajador, cliotro or clipoten are left out, and NULL counts as 0. UNION removes
			// duplicate rows, so a client reached through several expedientes is listed once.
			string sSql = "select C.iCodCli,C.snombrecli,C.smovilcli,C.snifcli,C.sfaxcli,C.stelefonocli from exclipro EX inner join clientes C on EX.icodcli=C.icodcli,exaboCon A " +
							"where icodAbo=@icodabo and EX.INumExp=A.INumExp and EX.IYear=A.IYear and (C.clitrabajador=0 or C.clitrabajador is null) and (C.cliotro=0 or C.cliotro is null) and (clipoten=0 or clipoten is null) " +
							"union select c.icodcli,c.snombrecli,C.smovilcli,c.snifcli,c.sfaxcli,c.stelefonocli from exclipro e inner join clientes c on e.icodcli=c.icodcli,expropro a where icodpro=@icodabo and e.inumexp=a.inumexp and e.iyear=a.iyear and (C.clitrabajador=0 or C.clitrabajador is null) and (C.cliotro=0 or C.cliotro is null) and (clipoten=0 or clipoten is null)";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);

        }

		/// <summary>
		/// Obtiene la lista de expedientes cuya posición del abogado es contrario dada por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">El código del abogado a consultar</param>
		/// <returns>Datatable con la lista de expedientes del abogado concreto</returns>
		public DataTable obtenerExpedientesAbogadoContrario(string instancia, int numEmpresa, int icodabo)
        {
			// Joins expedien to exabocon on INumExp and IYear, keeps the rows for this code and
			// excludes expedientes with a non-zero exppoten. Clients, tipoasun and tipoexp are
			// left joins, so a missing lookup gives NULL names instead of dropping the expediente.
			// A.linea is returned, so a lawyer on two lines of one expediente yields two rows.
			// Highest year and number come first.
			string sSql = "select E.INumExp,E.IYear,ITipoAsunto,fCuantia,SNUmAsunto,dFechaAlta,srefabogado,E.Perso1,descripcion,C.snombrecli,E.estado,T.tipoasunto as sTipoAsunto,TP.tipoexp as STIPOEXP,E.refsiniestro,E.expediente, A.linea " +
							"from expedien E left join clientes C on E.codcliente=C.icodcli left join tipoasun T on E.itipoasunto=T.codigo left join tipoexp TP on E.itipoexp=TP.codigo, exabocon A " +
							"where icodabo=@icodabo and E.INumExp=A.INumExp and E.IYear=A.IYear  and ((exppoten=0) or (exppoten is null)) order by E.iYear desc,E.iNumExp desc";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);

        }

		/// <summary>
		/// Obtiene la lista de expedientes cuya posición del abogado es propia dada por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="icodabo">El código del abogado a consultar</param>
		/// <returns>Datatable con la lista de expedientes del abogado concreto</returns>
		public DataTable obtenerExpedientesAbogadoPropio(string instancia, int numEmpresa, int icodabo)
        {
			// The same query as obtenerExpedientesAbogadoContrario, but joined through expropro
			// and filtered on its icodpro column.
			string sSql = "select E.INumExp,E.IYear,ITipoAsunto,fCuantia,SNUmAsunto,dFechaAlta,srefabogado,E.Perso1,descripcion,C.snombrecli,E.estado,T.tipoasunto as sTipoAsunto,TP.tipoexp as STIPOEXP,E.refsiniestro,E.expediente, A.linea " +
							"from expedien E left join clientes C on E.codcliente=C.icodcli left join tipoasun T on E.itipoasunto=T.codigo left join tipoexp TP on E.itipoexp=TP.codigo, expropro A " +
							"where icodpro=@icodabo and E.INumExp=A.INumExp and E.IYear=A.IYear  and ((exppoten=0) or (exppoten is null)) order by E.iYear desc,E.iNumExp desc";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
        }

		public DataTable obtenerExpedientesAbogado(string instancia, int numEmpresa, int icodabo)
		{

			// The parameter list goes to ExpedientesDAO together with a join and where fragment
			// that refers to the alias e and to @icodabo. The query the fragment is added to must
			// use alias e, and the parameter name must stay icodabo.
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "icodabo", icodabo));

			// Both link tables are LEFT JOINed, so an expediente qualifies when the code is in
			// exabocon, in expropro, or in both.
			string condicionWhereExpedientes = " left join exabocon on exabocon.inumexp=e.inumexp and exabocon.iyear=e.iyear " +
												" left join expropro on expropro.inumexp=e.inumexp and expropro.iyear=e.iyear " +
												" where exabocon.icodabo=@icodabo or expropro.icodpro=@icodabo " +
												"";

			return FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, condicionWhereExpedientes, listaParametros, false);
		}

		/// <summary>
		/// Obtiene la lista de abogados propios del expediente dado por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El código del expediente a consultar</param>
		/// <param name="anho">El año del expediente a consultar</param>
		/// <returns>Datatable con la lista de abogados del expediente</returns>
		public DataTable obtenerAbogadosPropiosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
		{
			// Returns every expropro row of the expediente with lawyer details from abogados. The
			// LEFT JOIN keeps a link row even when its icodpro has no abogados row, leaving those
			// details NULL.
			string sSql = "select E.*," +
							"C.snombreabo, C.stelefonoabo, C.sfaxabo, C.snifabo, C.email, C.smovilabo, C.sdomicilioabo, " +
							"E.numreferencia, C.scodpostalabo, C.spoblacionabo, C.sprovinciaabo, C.sNombrePais " +
							"from expropro E left join abogados C on E.icodpro=C.icodabo " +
							"where E.inumexp=@inumexp and E.iyear=@iyear ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", anho));

			List<string> parametrosCallback = new List<string>() { "inumexp", "iyear", "linea" };
			// The extra list names inumexp, iyear and linea, the three columns that identify an
			// expropro row, and is passed on to ejecutarConsultaLectura.
			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros, parametrosCallback);
			return dt;
		}

		/// <summary>
		/// Obtiene la lista de abogados contrarios del expediente dado por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El código del expediente a consultar</param>
		/// <param name="anho">El año del expediente a consultar</param>
		/// <returns>Datatable con la lista de abogados del expediente</returns>
		public DataTable obtenerAbogadosContrariosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
		{
			// Lists the exabocon rows of the expediente with lawyer details, plus a summary of the
			// cliecont entries tied to each lawyer through abosprocusenexpcont. The derived table
			// procenexpcont counts those rows per inumexp, iyear and icodabo as veces.
			string sSql = "select E.*," +
				"C.snombreabo, C.stelefonoabo,C.sfaxabo, C.snifabo, C.email, C.smovilabo, C.sdomicilioabo, " +
				"E.numreferencia, C.scodpostalabo, C.spoblacionabo, C.sNombrePais, C.estado, " +
				"(case isnull(veces, 0) when 1 then " +
				" (select cliecont.icodclicon " +
				"  from abosprocusenexpcont abosprocus " +
				"  inner join cliecont on abosprocus.icodclicon = cliecont.icodclicon " +
				"  where inumexp = E.inumexp and iyear = E.iyear and abosprocus.icodabo = c.icodabo) end) as icodclicon, " +
				"(case isnull(veces, 0) when 0 then '' when 1 then " +
				"  (select cliecont.snombreclicon " +
				"   from abosprocusenexpcont abosprocus " +
				"   inner join cliecont on abosprocus.icodclicon = cliecont.icodclicon " +
				"   where inumexp = E.inumexp and iyear = E.iyear and abosprocus.icodabo = c.icodabo) else 'VARIOS' end) as snombreclicon " +
				"from exabocon E left join abogados C on E.icodabo = C.icodabo " +
				"left join " +
				" (select count(*) as veces, inumexp, iyear, icodabo " +
				"  from abosprocusenexpcont abosprocus " +
				"  group by inumexp, iyear, abosprocus.icodabo) procenexpcont on procenexpcont.inumexp = E.inumexp and procenexpcont.iyear = E.iyear and procenexpcont.icodabo = c.icodabo " +
				"where E.inumexp = @inumexp and E.iyear = @iyear ";

			// veces drives the two computed columns. With 0 or no match, icodclicon is NULL and
			// snombreclicon is ''. With 1, they hold that single cliecont code and name. With 2 or
			// more, icodclicon is NULL because its CASE has no ELSE, and snombreclicon is
			// 'VARIOS'. Example: two abosprocusenexpcont rows for this lawyer on this expediente
			// give veces 2. Rows reset to -1 by eliminarRelacionAbogadosConContrarios no longer
			// count for the lawyer.
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", anho));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			return dt;
		}
		#endregion método GetList de las páginas tipo Lista

		#endregion Búsqueda Lista
		
		#region Metodos de clase REFERENCIA

		/// <summary>
		/// Does not delete anything in abosprocusenexpcont. It sets icodabo to -1, keeping each row
		/// and its other columns while detaching it from this lawyer. Every row matching the
		/// expediente and code is changed, and a code with no rows changes nothing.
		/// </summary>
		public void eliminarRelacionAbogadosConContrarios(string instancia, int numEmpresa, int inumexp, int iyear, int icodabo)
		{
			

            string sSql =   "UPDATE abosprocusenexpcont SET icodabo = -1 "  +
                            "WHERE inumexp = @inumexp AND iyear = @iyear AND icodabo = @icodabo";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));

            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
		}

		/// <summary>
		/// The same detach-by-minus-one on abosprocusenexpcolitiga. Once every row for the lawyer
		/// on that expediente is reset, the colitigantes email list stops returning the lawyer for
		/// it.
		/// </summary>
		public void eliminarRelacionAbogadosConColitigantes(string instancia, int numEmpresa, int inumexp, int iyear, int icodabo)
		{
			

            string sSql =   "UPDATE abosprocusenexpcolitiga SET icodabo = -1 " +
                            "WHERE inumexp = @inumexp AND iyear = @iyear AND icodabo = @icodabo";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", icodabo));

            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
		}

		/// <summary>
		/// Añade un abogado propio a un expediente determinado
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El código del expediente a consultar</param>
		/// <param name="anho">El año del expediente a consultar</param>
		/// <param name="icodpro">El código del abogado propio a añadir</param>
		/// <param name="numreferencia">El número de referencia del abogado</param>
		/// <param name="estado1">Variable de estado 1</param>
		/// <param name="estado2">Variable de estado 2</param>
		/// <param name="estado3">Variable de estado 3</param>
		public void anhadirAbogadoPropioAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodpro, 
			string numreferencia, string estado1, string estado2, string estado3)
		{
			// Wraps the arguments in an expropro entity. linea is not set here because the entity
			// overload always computes it.
			expropro ep = new expropro
			{
				inumexp = inumexp,
				iyear = anho,
				icodpro = icodpro,
				numreferencia = numreferencia,
				estado1 = estado1,
				estado2 = estado2,
				estado3 = estado3
			};
			anhadirAbogadoPropioAExpediente(instancia, numEmpresa, ep);
		}

		/// <summary>
		/// Añade un abogado propio a un expediente determinado
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="expropro">El expediente en el cual añadir el abogado propio</param>
		public void anhadirAbogadoPropioAExpediente(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
		{
			
			//Obtener el último código de la tabla
			string sSqlMax = "SELECT MAX(linea) as 'maxcodigo' FROM expropro where inumexp=@inumexp and iyear=@iyear";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", expropro.inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", expropro.iyear));
			
            DataTable dtMax = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSqlMax, listaParametros);
            // The computed linea is stored on the caller's entity, so after the call it identifies
            // the new row for buscarExpropro, actualizarExpropro or
            // borrarAbogadoPropioDeExpediente.
            expropro.linea = (dtMax.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)dtMax.Rows[0]["maxcodigo"]) + 1;

            string sSql = " INSERT INTO [expropro]  " +
                "  ( " +
				"      inumexp, " +
				"      iyear, " +
				"      linea, " +
                "      icodpro, " +
                "      numreferencia, " +
                "      estado1, " +
                "      estado2, " +
                "      estado3 " +
                "  )  " +
                "  VALUES  " +
                "  ( " +
                "      @inumexp, " +
                "      @iyear, " +
                "      @linea, " +
                "      @icodpro, " +
                "      @numreferencia, " +
                "      @estado1, " +
                "      @estado2, " +
                "      @estado3 " +
                "  ) ";

            // All eight values come from crearParametrosExpropro, including the linea just
            // computed.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosExpropro(expropro));
		}
		
		/// <summary>
		/// Añade un aboTercero a la tabla cliabogados
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="abogado">La entidad de cliabogados</param>
		public void anhadirAboTercero(string instancia, int numEmpresa, Modelo.Entidades.Cliabogados abogado)
		{
			
			// Unlike the overload that takes two codes, inserts without checking for an existing
			// pair and also writes numreferencia and the three estado values. Calling it twice
			// with the same pair stores two links, which buscarAboTercero then counts as 2.
			string sSql =   " INSERT INTO [cliabogados]  " +
                "  ( " +
				"      icodcli, " +
				"      icodabogado, " +
                "      numreferencia, " +
                "      estado1, " +
                "      estado2, " +
                "      estado3 " +
                "  )  " +
                "  VALUES  " +
                "  ( " +
                "      @icodcli, " +
				"      @icodabogado, " +
                "      @numreferencia, " +
                "      @estado1, " +
                "      @estado2, " +
                "      @estado3 " +
                "  ) ";

            // Parameter names come from crearParametrosCliaBogado, which uses icodabogado to match
            // this statement's placeholder.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosCliaBogado(abogado));
		}
		
		/// <summary>
		/// Elimina un abogado propio asociado a un expediente dado por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="expropro">El expropro que queremos eliminar</param>
		public void borrarAbogadoPropioDeExpediente(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
		{
			// Passes only the entity's inumexp, iyear and linea, so icodpro on the entity has no
			// effect on which row is removed.
			borrarAbogadoPropioDeExpediente(instancia, numEmpresa, expropro.inumexp, expropro.iyear, expropro.linea);
		}

		/// <summary>
		/// Elimina un abogado propio asociado a un expediente dado por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El número del expediente del abogado propio a eliminar</param>
		/// <param name="iyear">El año del expediente del abogado propio a eliminar</param>
		/// <param name="linea">El número de línea del abogado propio a eliminar</param>
		public void borrarAbogadoPropioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
		{
			

            // Removes the single row identified by expediente and line. Other lines keep their
            // numbers, so line numbers need not be contiguous afterwards.
            string sSql =   " DELETE [expropro]  " + 
                            "  WHERE " + 
                            "      inumexp = @inumexp AND  " + 
                            "      iyear = @iyear AND  " + 
                            "      linea = @linea ";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"linea", linea));

            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (iNumFilas == 0)
			{
			}
		}

        public DataTable obtenerListaAbogadosMovil(string instancia, int numEmpresa)
        {
            // Returns a compact contact list with renamed columns (clave, nombre, telefono, movil,
            // estadocli and the rest), sorted by name in ascending order. Consumers read these
            // aliases, so renaming one changes the result's shape.
            string sqlStringBuilder = "select icodabo as clave, snombreabo as nombre, stelefonoabo as telefono, smovilabo as movil, email as email, telefono2, telefono3, estado as estadocli from abogados order by snombreabo asc";

            List<string> parametrosCallback = new List<string>() { "icodabo" };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlStringBuilder, null, parametrosCallback);
        }

        #region Emailer
        public DataTable obtenerListaAbogadosEmailer(string instancia, int numEmpresa)
        {
            // Exposes lawyers under client-style column names (icodcli, snombrecli, stelefonocli,
            // snifcli, smovilcli) plus two constant NULL columns, min and max. No filter or
            // ordering is applied, so every lawyer is returned in whatever order the server
            // produces.
            string stringSql = "select  "
                               + "icodabo as icodcli"
                               + ",snombreabo as snombrecli"
                               + ",stelefonoabo as stelefonocli"
                               + ",snifabo as snifcli"
                               + ",smovilabo as smovilcli"
                               + ",email as email"
                               + ",null as min,null as max "
                               + "FROM abogados "
                               ;
            List<string> parametrosCallback = new List<string>() { "icodcli"};
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),stringSql, null, parametrosCallback);           
		}
        #endregion

        /// <summary>
        /// Elimina varias filas en la tabla diremail a partir de un codigo de pro
        /// </summary>
        /// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
        /// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
        /// <param name="codabo">El codigo de abogado a eliminar de tabla</param>
        public void EliminarDiremailAbogados(string instancia, int numEmpresa, int codabo)
        {
            // Deletes every diremail row with this codigo and origen = 1, the same origen used by
            // the address lookup and the email-list joins in this class. Afterwards the lawyer has
            // no addresses in those results; rows with the same codigo but another origen stay.
            string sSql = " DELETE [diremail]  WHERE      codigo = @codigo and origen = 1";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(System.Data.DbType.Int32, "codigo", codabo));

            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
            if (iNumFilas == 0)
            {
            }
        }

        #region clase EXPROPRO

        /// <summary>
        /// Crea una lista de parametros a partir de una entidad.
        /// </summary>
        /// <param name="expropro">La entidad de la que se obtendrá los parametros.</param>
        /// <returns>La lista de parametros.</returns>
        private List<Parametro> crearParametrosExpropro(Modelo.Entidades.expropro expropro)
		{
			// Shared by the INSERTs in anhadirAbogadoPropioAExpediente and crearExpropro and by
			// actualizarExpropro. The UPDATE uses inumexp, iyear and linea only in its WHERE
			// clause, and the names here must match the placeholders in all three statements.
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", expropro.inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", expropro.iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"linea", expropro.linea));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodpro", expropro.icodpro));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"numreferencia", expropro.numreferencia));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado1", expropro.estado1));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado2", expropro.estado2));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado3", expropro.estado3));
			return listaParametros;
		}

		/// <summary>
		/// Crea un expropro en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="expropro">La entidad que se quiere crear</param>
		public void crearExpropro(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
		{
            //Obtener el último código de la tabla
            string sSqlMax = "SELECT MAX(linea) as 'maxcodigo' FROM expropro WHERE iyear = @iyear AND inumexp = @inumexp";
            // Computes linea the same way as anhadirAbogadoPropioAExpediente, MAX per inumexp and
            // iyear plus one, and stores it on the entity. Both methods insert the same columns,
            // only listed in a different order.
            List<Parametro> listaParamtrosMax = new List<Parametro>();
			listaParamtrosMax.Add(new Parametro(System.Data.DbType.Int32,"iyear", expropro.iyear));
			listaParamtrosMax.Add(new Parametro(System.Data.DbType.Int32,"inumexp", expropro.inumexp));

            DataTable dtMax = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSqlMax, listaParamtrosMax);
			expropro.linea = (dtMax.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)dtMax.Rows[0]["maxcodigo"]) + 1;
			
			
			string sSql =   " INSERT INTO [expropro]  " + 
                            "  (  " + 
                            "      inumexp,  " + 
                            "      iyear,  " + 
                            "      linea,  " +                             
                            "      icodpro,  " +
                            "      estado1,  " + 
                            "      estado2,  " + 
                            "      estado3,  " + 
                            "      numreferencia  " + 
                            "  )  " + 
                            "  VALUES  " + 
                            "  (  " + 
                            "      @inumexp,  " + 
                            "      @iyear,  " + 
                            "      @linea,  " + 
                            "      @icodpro,  " + 
                            "      @estado1,  " + 
                            "      @estado2,  " + 
                            "      @estado3,  " + 
                            "      @numreferencia  " + 
                            "  ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosExpropro(expropro));
		}
		
		/// <summary>
		/// Actualiza un expropro existente en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="expropro">La entidad que se quiere actualizar</param>
		public void actualizarExpropro(string instancia, int numEmpresa, Modelo.Entidades.expropro expropro)
		{
            // inumexp, iyear and linea locate the row and cannot be changed here, but icodpro can,
            // so a line can be pointed at another lawyer while keeping its number. A key with no
            // row updates nothing.
            string sSql =   " UPDATE [expropro] SET  " + 
                            "  " + 
                            "      icodpro = @icodpro,  " +
                            "      estado1 = @estado1,  " + 
                            "      estado2 = @estado2,  " + 
                            "      estado3 = @estado3,  " + 
                            "      numreferencia = @numreferencia  " + 
                            "  WHERE " + 
                            "      inumexp = @inumexp AND  " + 
                            "      iyear = @iyear AND  " + 
                            "      linea = @linea ";
	
		    int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosExpropro(expropro));
		    if (iNumFilas == 0)
		    {
		    }
		}
		
		/// <summary>
		/// Elimina un expropro existente en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El número del expediente del abogado propio a eliminar</param>
		/// <param name="iyear">El año del expediente del abogado propio a eliminar</param>
		/// <param name="linea">El número de línea del abogado propio a eliminar</param>
		public void eliminarExpropro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
		{
			
            // Deletes the one expropro row for the expediente and line, the same statement
            // borrarAbogadoPropioDeExpediente runs.
            string sSql =   " DELETE [expropro]  " + 
                            "  WHERE " + 
                            "      inumexp = @inumexp AND  " + 
                            "      iyear = @iyear AND  " + 
                            "      linea = @linea ";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"linea", linea));

            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
		    if (iNumFilas == 0)
		    {
		    }
		}
		
        /// <summary>
        /// Obtiene una entidad <see cref="Modelo.Entidades.expropro"/> a partir de una fila de resultados de la base de datos.
        /// </summary>
        /// <param name="fila">La fila de resultados de la base de datos.</param>
        public Modelo.Entidades.expropro getExproproFromDataRow(DataRow fila)
		{
			// The four key columns use Convert.ToInt32 and must not be NULL; the text columns go
			// through getNullableString. The method is public, so any row carrying these eight
			// column names can be mapped with it.
			Modelo.Entidades.expropro entidad = new Modelo.Entidades.expropro ();
			entidad.inumexp = System.Convert.ToInt32(fila["inumexp"]);
			entidad.iyear = System.Convert.ToInt32(fila["iyear"]);
			entidad.linea = System.Convert.ToInt32(fila["linea"]);
			entidad.icodpro = System.Convert.ToInt32(fila["icodpro"]);
			entidad.numreferencia = FactoriaConexionSqlServer.getNullableString(fila["numreferencia"]);
			entidad.estado1 = FactoriaConexionSqlServer.getNullableString(fila["estado1"]);
			entidad.estado2 = FactoriaConexionSqlServer.getNullableString(fila["estado2"]);
			entidad.estado3 = FactoriaConexionSqlServer.getNullableString(fila["estado3"]);
			return entidad;
		}

		/// <summary>
		/// Busca un(a) expropro concreto(a) en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El número del expediente del abogado propio</param>
		/// <param name="iyear">El año del expediente del abogado propio</param>
		/// <param name="linea">El número de línea del abogado propio</param>
		public Modelo.Entidades.expropro buscarExpropro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
		{
			// Fetches by the full key and maps the first row, or returns null when that line does
			// not exist.
			string sSql = " SELECT * FROM [expropro]  " + 
                          "  WHERE " + 
                          "      inumexp = @inumexp AND  " + 
                          "      iyear = @iyear AND  " + 
                          "      linea = @linea ";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"linea", linea));
			
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (dt.Rows.Count > 0)
			{
				DataRow fila = dt.Rows[0];
				return getExproproFromDataRow(fila);
			}
			else
			{
				return null;
			}			
		}

		/// <summary>
		/// Busca un(a) expropro concreto(a) en la base de datos a partir del código de abogado
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El número del expediente del abogado propio</param>
		/// <param name="iyear">El año del expediente del abogado propio</param>
		/// <param name="codabo">El código del abogado a consultar</param>
		public Modelo.Entidades.expropro buscarExproproPorCodAbogado(string instancia, int numEmpresa, int inumexp, int iyear, int codabo)
		{
			// Matches by lawyer code instead of line. If the code sits on several lines of the
			// expediente, the first row returned is mapped, and with no ORDER BY the server
			// decides which one that is. Returns null when the lawyer is not on the expediente.
			string sSql = " SELECT * FROM [expropro]  " +
						  "  WHERE " +
						  "      inumexp = @inumexp AND  " +
						  "      iyear = @iyear AND  " +
						  "      icodpro = @codabo ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "codabo", codabo));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (dt.Rows.Count > 0)
			{
				DataRow fila = dt.Rows[0];
				return getExproproFromDataRow(fila);
			}
			else
			{
				return null;
			}
		}

		#endregion metodos clase EXPROPRO

		#region clase EXABOCON

		/// <summary>
		/// Used by the exabocon INSERT and UPDATE. linea must already be set, which
		/// anhadirAbogadoContrarioAExpediente ensures by computing it before building the list.
		/// </summary>
		private List<Parametro> crearParametrosExabocon(Modelo.Entidades.exabocon exabocon)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", exabocon.inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", exabocon.iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"linea", exabocon.linea));			
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabo", exabocon.icodabo));			
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado1", exabocon.estado1));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado2", exabocon.estado2));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado3", exabocon.estado3));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"numreferencia", exabocon.numreferencia));
			return listaParametros;
        }

		/// <summary>
		/// Builds the six values for the INSERT in the entity overload of anhadirAboTercero,
		/// sending the pair as icodcli and icodabogado.
		/// </summary>
		private List<Parametro> crearParametrosCliaBogado(Modelo.Entidades.Cliabogados abogado)
		{
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodcli", abogado.icodcli));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"icodabogado", abogado.icodabogado));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado1", abogado.estado1));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado2", abogado.estado2));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"estado3", abogado.estado3));
			listaParametros.Add(new Parametro(System.Data.DbType.String,"numreferencia", abogado.numreferencia));
			return listaParametros;
		}


		/// <summary>
		/// Añade un abogado a la tabla exabocon
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El código del expediente</param>
		/// <param name="anho">El año del expediente</param>
		/// <param name="icodabo">El código del abogado contrario a añadir</param>
		public void anhadirAbogadoContrarioAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodabo, 
			string numreferencia, string estado1, string estado2, string estado3)
		{
			// Mirrors the propio version: wraps the values in an exabocon entity and lets the
			// entity overload assign linea.
			exabocon ec = new exabocon
			{
				inumexp = inumexp,
				iyear = anho,
				icodabo = icodabo,
				numreferencia = numreferencia,
				estado1 = estado1,
				estado2 = estado2,
				estado3 = estado3
			};
			anhadirAbogadoContrarioAExpediente(instancia, numEmpresa, ec);
		}

		/// <summary>
		/// Añade un abogado a la tabla exabocon
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="exabocon">El expediente en el cual añadir el abogado contrario</param>
		public void anhadirAbogadoContrarioAExpediente(string instancia, int numEmpresa, Modelo.Entidades.exabocon exabocon)
		{
			
			//Obtener el último código de la tabla
			string sSqlMax = "SELECT MAX(linea) as 'maxcodigo' FROM exabocon where inumexp=@inumexp and iyear=@iyear";
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", exabocon.inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", exabocon.iyear));
			
            DataTable dtMax = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSqlMax, listaParametros);
            // The new linea is written back to the caller's entity before the insert, so the
            // entity identifies the stored row afterwards.
            exabocon.linea = (dtMax.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)dtMax.Rows[0]["maxcodigo"]) + 1;
			
            string sSql =   " INSERT INTO [exabocon]  " +  
                "  ( " + 
				"      inumexp, " + 
				"      iyear, " +
				"      linea, " +
                "      icodabo, " + 
                "      numreferencia, " + 
                "      estado1, " + 
                "      estado2, " + 
                "      estado3 " + 
                "  )  " + 
                "  VALUES  " + 
                "  ( " + 
                "      @inumexp, " + 
                "      @iyear, " + 
                "      @linea, " + 
                "      @icodabo, " + 
                "      @numreferencia, " + 
                "      @estado1, " + 
                "      @estado2, " + 
                "      @estado3 " + 
                "  ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosExabocon(exabocon));
		}
		
		/// <summary>
		/// Actualiza una fila de exabocon en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="exabocon">La entidad que se quiere actualizar</param>
		public void actualizarExabocon(string instancia, int numEmpresa, Modelo.Entidades.exabocon exabocon)
		{
            // Rewrites icodabo, the estado values and numreferencia of the line identified by
            // inumexp, iyear and linea; the key itself stays unchanged. A missing line updates
            // nothing.
            string sSql =   " UPDATE [exabocon] SET  " + 
                            "  " + 
                            "      icodabo = @icodabo,  " +
                            "      estado1 = @estado1,  " + 
                            "      estado2 = @estado2,  " + 
                            "      estado3 = @estado3,  " + 
                            "      numreferencia = @numreferencia  " + 
                            "  " + 
                            "  WHERE " + 
                            "      inumexp = @inumexp AND  " + 
                            "      iyear = @iyear AND  " + 
                            "      linea = @linea ";

		    int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, crearParametrosExabocon(exabocon));
		    if (iNumFilas == 0)
		    {
		    }
		}
		
        /// <summary>
        /// Obtiene una entidad <see cref="Modelo.Entidades.exabocon"/> a partir de una fila de resultados de la base de datos.
        /// </summary>
        /// <param name="fila">La fila de resultados de la base de datos.</param>
        public Modelo.Entidades.exabocon getExaboconFromDataRow(DataRow fila)
		{
			// Follows the same mapping rules as getExproproFromDataRow, with icodabo in place of
			// icodpro; the four integer columns must not be NULL.
			Modelo.Entidades.exabocon entidad = new Modelo.Entidades.exabocon ();
			entidad.inumexp = System.Convert.ToInt32(fila["inumexp"]);
			entidad.iyear = System.Convert.ToInt32(fila["iyear"]);
			entidad.linea = System.Convert.ToInt32(fila["linea"]);
			entidad.icodabo = System.Convert.ToInt32(fila["icodabo"]);
			entidad.numreferencia = FactoriaConexionSqlServer.getNullableString(fila["numreferencia"]);
			entidad.estado1 = FactoriaConexionSqlServer.getNullableString(fila["estado1"]);
			entidad.estado2 = FactoriaConexionSqlServer.getNullableString(fila["estado2"]);
			entidad.estado3 = FactoriaConexionSqlServer.getNullableString(fila["estado3"]);
			return entidad;
		}

		/// <summary>
		/// Busca un(a) exabocon concreto(a) en la base de datos.
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El número del expediente del abogado contrario</param>
		/// <param name="iyear">El año del expediente del abogado contrario</param>
		/// <param name="linea">El número de línea del abogado contrario</param>
		public Modelo.Entidades.exabocon buscarExabocon(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
		{
			// A full-key lookup on exabocon that maps the first row, or returns null when the line
			// is missing.
			string sSql = " SELECT * FROM [exabocon]  " + 
                          "  WHERE " + 
                          "      inumexp = @inumexp AND  " + 
                          "      iyear = @iyear AND  " + 
                          "      linea = @linea ";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"linea", linea));
			
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (dt.Rows.Count > 0)
			{
				DataRow fila = dt.Rows[0];
				return getExaboconFromDataRow(fila);
			}
			else
			{
				return null;
			}			
		}

		/// <summary>
		/// Busca un(a) exabocon concreto(a) en la base de datos a partir del código de abogado
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El número del expediente del abogado contrario</param>
		/// <param name="iyear">El año del expediente del abogado contrario</param>
		/// <param name="icodabo">El código de abogado a consultar</param>
		public Modelo.Entidades.exabocon buscarExaboconPorCodAbogado(string instancia, int numEmpresa, int inumexp, int iyear, int icodabo)
		{
			// As in the expropro version, when one lawyer holds several lines on the expediente,
			// the row mapped is whichever the server returns first.
			string sSql = " SELECT * FROM [exabocon]  " +
						  "  WHERE " +
						  "      inumexp = @inumexp AND  " +
						  "      iyear = @iyear AND  " +
						  "      icodabo = @icodabo ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32, "icodabo", icodabo));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
			if (dt.Rows.Count > 0)
			{
				DataRow fila = dt.Rows[0];
				return getExaboconFromDataRow(fila);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Elimina un abogado contrario asociado a un expediente dado por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="exabocon">El exabocon que queremos eliminar</param>
		public void borrarAbogadoContrarioDeExpediente(string instancia, int numEmpresa, Modelo.Entidades.exabocon exabocon)
		{
			// Only the entity's key parts choose the row, so its icodabo has no effect.
			borrarAbogadoContrarioDeExpediente(instancia, numEmpresa, exabocon.inumexp, exabocon.iyear, exabocon.linea);
		}

		/// <summary>
		/// Elimina un abogado contrario asociado a un expediente dado por parámetro
		/// </summary>
		/// <param name="instancia">El nombre de la instancia en el que está configurado el origen de datos</param>
		/// <param name="numEmpresa">El número de la empresa para el que se desea consultar</param>
		/// <param name="inumexp">El número del expediente del abogado contrario a eliminar</param>
		/// <param name="iyear">El año del expediente del abogado contrario a eliminar</param>
		/// <param name="linea">El número de línea del abogado contrario a eliminar</param>
		public void borrarAbogadoContrarioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
		{
			

            // Deletes one exabocon line. Rows in abosprocusenexpcont for the same lawyer and
            // expediente are not changed here; eliminarRelacionAbogadosConContrarios handles
            // those.
            string sSql =   " DELETE [exabocon]  " + 
                            "  WHERE " + 
                            "      inumexp = @inumexp AND  " + 
                            "      iyear = @iyear AND  " + 
                            "      linea = @linea ";

            List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"inumexp", inumexp));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"iyear", iyear));
			listaParametros.Add(new Parametro(System.Data.DbType.Int32,"linea", linea));

            int iNumFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sSql, listaParametros);
		    if (iNumFilas == 0)
		    {
		    }
		}
		#endregion 

		#endregion
	
	}
}
