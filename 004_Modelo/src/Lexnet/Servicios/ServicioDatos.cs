/*
 * Reads and writes Lexnet subjects, message signers and intervinientes in a company database.
 * Every method opens its connection through ObtenerConfiguracion.getConexionEmpresa, using the
 * instance and company number carried in PropiedadesLexnet. Each method builds a list of Parametro
 * values whose names match the @ placeholders in its SQL, then hands both to a
 * FactoriaConexionSqlServer read or write helper. Subject insert and update share one parameter
 * builder, and so do interviniente insert and update. Both interviniente writes finish by calling
 * guardarRepresentantes, and the insert first stores the new identity on the entity. The parsing
 * helpers at the end turn stored country and street-type columns back into objects, or null when
 * both columns are empty.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Lexnet.Entidades;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Lexnet.Servicios
{
	public partial class ServicioDatos
	{
		/// <summary>
		/// Expediente query that takes client, lawyer, procurador, procedure, matter type and court
		/// from their own tables, plus the court's Lexnet fields. Every join is a LEFT JOIN, so an
		/// expediente with no court, client or other link still yields a row with nulls there. An
		/// expediente tied to several courts through expjuzga yields one row per court; DISTINCT
		/// drops only rows that are identical in every selected column. LexnetSujetos is joined on
		/// the court's idLexnet, but none of its columns are selected.
		/// </summary>
		private const string CONSULTA_EXPEDIENTES_AUTOASOCIAR =
			@"SELECT DISTINCT e.inumexp, e.iyear, j.codjuzga, e.expediente, e.descripcion, e.nig, e.snumasunto AS numAutos, 
					c.snombrecli AS cliente, a.snombreabo AS abogado, p.snombrepro AS procurador, pr.procedimiento, ta.tipoasunto,
					j.juzgado, j.idLexnet, j.comunidadLexnet, j.provinciaLexnet
				FROM expedien e LEFT JOIN clientes c 
					ON e.codcliente = c.icodcli 
					LEFT JOIN abogados a 
					ON e.codpropro = a.icodabo
					LEFT JOIN procurad p 
					ON e.codprocon = p.icodpro 
					LEFT JOIN procedi pr
					ON e.codproce = pr.codproce
					LEFT JOIN tipoasun ta
					ON e.itipoasunto = ta.codigo
					LEFT JOIN expjuzga xj 
					ON e.inumexp = xj.numexp and e.iyear = xj.iyear
					LEFT JOIN juzgado j
					ON xj.codjuzga = j.codjuzga
					LEFT JOIN LexnetSujetos ls
					ON j.idLexnet = ls.dn";

		/// <summary>
		/// Looks a subject up by its dn and reports whether it is stored.
		/// </summary>
		public bool existeSujeto(PropiedadesLexnet propiedades, string idSujeto)
		{
			string consulta = "SELECT dn FROM LexnetSujetos WHERE dn = @dn";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "dn", idSujeto));

			// The result is true only when exactly one row matches; zero rows, or more than one,
			// give false.
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, null).Rows.Count == 1;
		}

		/// <summary>
		/// Finds the dn of the subject with the given colegiado code within the given collective
		/// dn.
		/// </summary>
		public string buscarDnSujeto(PropiedadesLexnet propiedades, string codigoColegiado, string dnColectivo)
		{
			string consulta = "SELECT dn FROM LexnetSujetos WHERE codigoColegiado = @codigoColegiado AND dnColectivo = @dnColectivo";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "codigoColegiado", codigoColegiado));
			parametros.Add(new Parametro(DbType.String, "dnColectivo", dnColectivo));

			// string.Concat turns a null result into an empty string, so callers get an empty
			// string rather than null when no subject matches.
			return string.Concat(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros));
		}

		/// <summary>
		/// Builds the parameter set shared by crearSujeto and actualizarSujeto, with one entry per
		/// LexnetSujetos column. Each name must match a placeholder in both statements.
		/// </summary>
		private List<Parametro> crearParametrosSujeto(LexnetSujetos sujeto)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "dn", sujeto.dn));
			parametros.Add(new Parametro(DbType.String, "nombre", sujeto.nombre));
			parametros.Add(new Parametro(DbType.Int16, "tipoSujeto", sujeto.tipoSujeto));
			// esDestino is a nullable flag stored as 0 or 1. Only a value of true gives 1, so null
			// and false both give 0.
			parametros.Add(new Parametro(DbType.Int16, "esDestino", (sujeto.esDestino.HasValue && sujeto.esDestino.Value)?1:0));
			parametros.Add(new Parametro(DbType.String, "apellido1", sujeto.apellido1));
			parametros.Add(new Parametro(DbType.String, "apellido2", sujeto.apellido2));
			parametros.Add(new Parametro(DbType.String, "email", sujeto.email));
			parametros.Add(new Parametro(DbType.String, "codigoColegiado", sujeto.codigoColegiado));
			parametros.Add(new Parametro(DbType.String, "nif", sujeto.nif));
			parametros.Add(new Parametro(DbType.String, "codigo", sujeto.codigo));
			parametros.Add(new Parametro(DbType.String, "subtipo", sujeto.subtipo));
			parametros.Add(new Parametro(DbType.String, "partidoJudicial", sujeto.partidoJudicial));
			parametros.Add(new Parametro(DbType.String, "numeroOrgano", sujeto.numeroOrgano));
			parametros.Add(new Parametro(DbType.String, "dnColectivo", sujeto.dnColectivo));
			parametros.Add(new Parametro(DbType.Int16, "activo", sujeto.activo));
			parametros.Add(new Parametro(DbType.String, "codigoConsejo", sujeto.codigoConsejo));
			parametros.Add(new Parametro(DbType.String, "comunidad", sujeto.comunidad));
			parametros.Add(new Parametro(DbType.String, "provincia", sujeto.provincia));

			return parametros;
		}

		/// <summary>
		/// Inserts a new LexnetSujetos row with all eighteen columns, taking the values from
		/// crearParametrosSujeto.
		/// </summary>
		public void crearSujeto(PropiedadesLexnet propiedades, LexnetSujetos sujeto)
		{
			string consulta = "INSERT INTO LexnetSujetos (dn, nombre, tipoSujeto, esDestino, apellido1, apellido2, email, codigoColegiado, nif, codigo, subtipo, partidoJudicial, numeroOrgano, dnColectivo, activo, codigoConsejo, comunidad, provincia) VALUES (@dn, @nombre, @tipoSujeto, @esDestino, @apellido1, @apellido2, @email, @codigoColegiado, @nif, @codigo, @subtipo, @partidoJudicial, @numeroOrgano, @dnColectivo, @activo, @codigoConsejo, @comunidad, @provincia)";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, crearParametrosSujeto(sujeto));
		}

		/// <summary>
		/// Overwrites every column of the subject whose dn matches, except esDestino, which has its
		/// own rule. A null property on the entity writes a null into its column.
		/// </summary>
		public void actualizarSujeto(PropiedadesLexnet propiedades, LexnetSujetos sujeto)
		{
			// esDestino only takes the incoming value while the stored value is 0, so once a
			// subject is marked as a destination it stays marked. For example, a stored 1 with an
			// incoming false stays 1, while a stored 0 with an incoming true becomes 1.
			string consulta = "UPDATE LexnetSujetos SET nombre = @nombre, tipoSujeto = @tipoSujeto, esDestino = CASE WHEN (esDestino = 0) THEN @esDestino ELSE 1 END, apellido1 = @apellido1, apellido2 = @apellido2, email = @email, codigoColegiado = @codigoColegiado, nif = @nif, codigo = @codigo, subtipo = @subtipo, partidoJudicial = @partidoJudicial, numeroOrgano = @numeroOrgano, dnColectivo = @dnColectivo, activo = @activo, codigoConsejo = @codigoConsejo, comunidad = @comunidad, provincia = @provincia WHERE dn = @dn";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, crearParametrosSujeto(sujeto));
		}

		/// <summary>
		/// Loads one subject by dn. The first row is mapped through crearInstanciaSujeto with false
		/// as its second argument, and the method returns null when no row matches.
		/// </summary>
		public LexnetSujetos buscarSujeto(PropiedadesLexnet propiedades, string dn)
		{
			string consulta = "SELECT dn, nombre, tipoSujeto, esDestino, apellido1, apellido2, email, codigoColegiado, nif, codigo, subtipo, partidoJudicial, numeroOrgano, dnColectivo, activo, codigoConsejo, comunidad, provincia FROM LexnetSujetos WHERE dn = @dn";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "dn", dn));

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, null);

			if (resultado.Rows.Count > 0)
				return crearInstanciaSujeto(resultado.Rows[0], false);

			return null;
		}

		/// <summary>
		/// Returns the dn and name columns of the subjects that signed the given Lexnet message, as
		/// a raw DataTable.
		/// </summary>
		public DataTable obtenerFirmantes(PropiedadesLexnet propiedades, long idMensaje)
		{
			// The inner JOIN leaves out any signer whose dnFirmante has no matching LexnetSujetos
			// row.
			string consulta = "SELECT S.dn, S.nombre, S.apellido1, S.apellido2 FROM lexnetfirmantesmensaje F JOIN lexnetsujetos S ON F.dnFirmante = S.dn WHERE idLexnet = @idLexnet";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, null);
		}

		/// <summary>
		/// Flattens an interviniente and its nested country, nationality and address objects into
		/// one parameter per column, for both the insert and the update.
		/// </summary>
		private List<Parametro> crearParametrosLexnetintervinientes(LexnetIntervinientes LexnetIntervinientes)
		{
			intervinienteType interviniente = LexnetIntervinientes.interviniente;
			// A missing nested object is replaced by an empty instance so that the property reads
			// below do not throw. The columns for that object then receive null values.
			paisType paisNaci = interviniente.paisnacimiento ?? new paisType();
			paisType nacio = interviniente.nacionalidad ?? new paisType();
			domicilioType domicili = interviniente.domicilio ?? new domicilioType();
			// When the interviniente already has a domicilio, these two lines write empty pais and
			// tipovia objects into that same object, so the entity passed in is changed.
			domicili.pais = domicili.pais ?? new paisType();
			domicili.tipovia = domicili.tipovia ?? new tipoviaType();

			// fechanacimiento is sent as null unless fechanacimientoSpecified is true, so an unset
			// date does not store DateTime's default value.
			List<Parametro> sqlParams = new List<Parametro>
			{
				new Parametro(DbType.Int32, "id", LexnetIntervinientes.id),
				new Parametro(DbType.Int64, "idLexnetMensajes", LexnetIntervinientes.idLexnetMensajes),
				new Parametro(DbType.String, "tipoPersona", interviniente.tipoPersona),
				new Parametro(DbType.String, "tipoDocumento", interviniente.tipoDocumento),
				new Parametro(DbType.String, "idTipoDocumento", interviniente.idTipoDocumento),
				new Parametro(DbType.String, "idFuncion", interviniente.idFuncion),
				new Parametro(DbType.String, "nombreFuncion", interviniente.nombreFuncion),
				new Parametro(DbType.String, "nombre", interviniente.nombre),
				new Parametro(DbType.String, "apellido1", interviniente.apellido1),
				new Parametro(DbType.String, "apellido2", interviniente.apellido2),
				new Parametro(DbType.String, "razonSocial", interviniente.razonSocial),
				new Parametro(DbType.String, "sexo", interviniente.sexo),
				new Parametro(DbType.DateTime, "fechanacimiento", interviniente.fechanacimientoSpecified?interviniente.fechanacimiento:(DateTime?)null),
				new Parametro(DbType.String, "lugarnacimiento", interviniente.lugarnacimiento),
				new Parametro(DbType.String, "paisnacimientoCodigo", paisNaci.codigo),
				new Parametro(DbType.String, "paisnacimientoDescripcion", paisNaci.descripcion),
				new Parametro(DbType.String, "nacionalidadCodigo", nacio.codigo),
				new Parametro(DbType.String, "nacionalidadDescripcion", nacio.descripcion),
				new Parametro(DbType.String, "nombrepadre", interviniente.nombrepadre),
				new Parametro(DbType.String, "nombremadre", interviniente.nombremadre),
				new Parametro(DbType.String, "domicilioTipoviaCodigo", domicili.tipovia.codigo),
				new Parametro(DbType.String, "domicilioTipoviaDescripcion", domicili.tipovia.descripcion),
				new Parametro(DbType.String, "domicilioNombrevia", domicili.nombrevia),
				new Parametro(DbType.String, "domicilioNumerovia", domicili.numerovia),
				new Parametro(DbType.String, "domicilioBloque", domicili.bloque),
				new Parametro(DbType.String, "domicilioEscalera", domicili.escalera),
				new Parametro(DbType.String, "domicilioPiso", domicili.piso),
				new Parametro(DbType.String, "domicilioLetra", domicili.letra),
				new Parametro(DbType.String, "domicilioPaisCodigo", domicili.pais.codigo),
				new Parametro(DbType.String, "domicilioPaisDescripcion", domicili.pais.descripcion),
				new Parametro(DbType.String, "domicilioCodigoprovincia", domicili.codigoprovincia),
				new Parametro(DbType.String, "domicilioCodigopoblacion", domicili.codigoPoblacion),
				new Parametro(DbType.String, "domicilioCodigopostal", domicili.codigoPostal),
				new Parametro(DbType.String, "domicilioDireccionextranjero", domicili.direccionExtrangero),
				new Parametro(DbType.String, "infoComplementaria", interviniente.infoComplementaria)
			};

			return sqlParams;
		}

		/// <summary>
		/// Inserts an interviniente, copies the identity generated for it onto the entity, saves
		/// its representatives and returns that id.
		/// </summary>
		public int crearLexnetintervinientes(PropiedadesLexnet propiedades, LexnetIntervinientes LexnetIntervinientes)
		{
			// SET @idRetorno = SCOPE_IDENTITY() runs in the same batch as the INSERT, so it reads
			// the identity generated by this statement and not one from another scope.
			string consultaSQL = @" INSERT INTO [LexnetIntervinientes]  (      idLexnetMensajes,      tipoPersona,      tipoDocumento,      idTipoDocumento,      idFuncion,      nombreFuncion,      nombre,      apellido1,      apellido2,      razonSocial,      sexo,      fechanacimiento,      lugarnacimiento,      paisnacimientoCodigo,      paisnacimientoDescripcion,      nacionalidadCodigo,      nacionalidadDescripcion,      nombrepadre,      nombremadre,      domicilioTipoviaCodigo,      domicilioTipoviaDescripcion,      domicilioNombrevia,      domicilioNumerovia,      domicilioBloque,      domicilioEscalera,      domicilioPiso,      domicilioLetra,      domicilioPaisCodigo,      domicilioPaisDescripcion,      domicilioCodigoprovincia,      domicilioCodigopoblacion,      domicilioCodigopostal,      domicilioDireccionextranjero,      infoComplementaria  )  VALUES  (      @idLexnetMensajes,      @tipoPersona,      @tipoDocumento,      @idTipoDocumento,      @idFuncion,      @nombreFuncion,      @nombre,      @apellido1,      @apellido2,      @razonSocial,      @sexo,      @fechanacimiento,      @lugarnacimiento,      @paisnacimientoCodigo,      @paisnacimientoDescripcion,      @nacionalidadCodigo,      @nacionalidadDescripcion,      @nombrepadre,      @nombremadre,      @domicilioTipoviaCodigo,      @domicilioTipoviaDescripcion,      @domicilioNombrevia,      @domicilioNumerovia,      @domicilioBloque,      @domicilioEscalera,      @domicilioPiso,      @domicilioLetra,      @domicilioPaisCodigo,      @domicilioPaisDescripcion,      @domicilioCodigoprovincia,      @domicilioCodigopoblacion,      @domicilioCodigopostal,      @domicilioDireccionextranjero,      @infoComplementaria  )  SET @idRetorno = SCOPE_IDENTITY() ";

			// An output parameter is passed apart from the Parametro list, and its Value is read
			// after the write returns.
			System.Data.SqlClient.SqlParameter SPretorno = new System.Data.SqlClient.SqlParameter
			{
				DbType = DbType.Int32,
				ParameterName = "@idRetorno",
				Value = 0,
				Direction = System.Data.ParameterDirection.Output
			};

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consultaSQL, crearParametrosLexnetintervinientes(LexnetIntervinientes), SPretorno);
			// The id has to be stored on the entity before guardarRepresentantes runs, because
			// that call receives this same entity.
			LexnetIntervinientes.id = Convert.ToInt32(SPretorno.Value);
			guardarRepresentantes(propiedades, LexnetIntervinientes);
			return LexnetIntervinientes.id;
		}

		/// <summary>
		/// Rewrites every column of the interviniente row matched by its id, including the message
		/// it belongs to, and then saves its representatives again.
		/// </summary>
		public void actualizarLexnetintervinientes(PropiedadesLexnet propiedades, LexnetIntervinientes LexnetIntervinientes)
		{
			string consultaSQL = @" UPDATE [LexnetIntervinientes] SET      idLexnetMensajes = @idLexnetMensajes,      tipoPersona = @tipoPersona,      tipoDocumento = @tipoDocumento,      idTipoDocumento = @idTipoDocumento,      idFuncion = @idFuncion,      nombreFuncion = @nombreFuncion,      nombre = @nombre,      apellido1 = @apellido1,      apellido2 = @apellido2,      razonSocial = @razonSocial,      sexo = @sexo,      fechanacimiento = @fechanacimiento,      lugarnacimiento = @lugarnacimiento,      paisnacimientoCodigo = @paisnacimientoCodigo,      paisnacimientoDescripcion = @paisnacimientoDescripcion,      nacionalidadCodigo = @nacionalidadCodigo,      nacionalidadDescripcion = @nacionalidadDescripcion,      nombrepadre = @nombrepadre,      nombremadre = @nombremadre,      domicilioTipoviaCodigo = @domicilioTipoviaCodigo,      domicilioTipoviaDescripcion = @domicilioTipoviaDescripcion,      domicilioNombrevia = @domicilioNombrevia,      domicilioNumerovia = @domicilioNumerovia,      domicilioBloque = @domicilioBloque,      domicilioEscalera = @domicilioEscalera,      domicilioPiso = @domicilioPiso,      domicilioLetra = @domicilioLetra,      domicilioPaisCodigo = @domicilioPaisCodigo,      domicilioPaisDescripcion = @domicilioPaisDescripcion,      domicilioCodigoprovincia = @domicilioCodigoprovincia,      domicilioCodigopoblacion = @domicilioCodigopoblacion,      domicilioCodigopostal = @domicilioCodigopostal,      domicilioDireccionextranjero = @domicilioDireccionextranjero,      infoComplementaria = @infoComplementaria  WHERE      id = @id ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consultaSQL, crearParametrosLexnetintervinientes(LexnetIntervinientes));
			guardarRepresentantes(propiedades, LexnetIntervinientes);
		}

		/// <summary>
		/// Deletes every interviniente linked to the given Lexnet message. A message with none is
		/// left as it is.
		/// </summary>
		public void eliminarLexnetintervinientesMensaje(PropiedadesLexnet propiedades, long idLexnet)
		{
			string consultaSQL = @" DELETE [LexnetIntervinientes]  WHERE      idLexnetMensajes = @idLexnet ";
			List<Parametro> sqlParams = new List<Parametro>
			{
				new Parametro(DbType.Int64, "idLexnet", idLexnet)
			};

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consultaSQL, sqlParams);
		}

		/// <summary>
		/// Deletes a single interviniente by its identity id.
		/// </summary>
		public void eliminarLexnetintervinientes(PropiedadesLexnet propiedades, int id)
		{
			string consultaSQL = @" DELETE [LexnetIntervinientes]  WHERE      id = @id ";
			List<Parametro> sqlParams = new List<Parametro>
			{
				new Parametro(DbType.Int32, "id", id)
			};

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consultaSQL, sqlParams);
		}

		/// <summary>
		/// Rebuilds a paisType from two named columns, such as the birth-country, nationality or
		/// address-country pair written by crearParametrosLexnetintervinientes.
		/// </summary>
		private paisType parsearPaisInterviniente(DataRow fila, string campoCodigo, string campoDescripcion)
		{
			paisType pais = new paisType();
			pais.codigo = FactoriaConexionSqlServer.getNullableString(fila[campoCodigo]);
			pais.descripcion = FactoriaConexionSqlServer.getNullableString(fila[campoDescripcion]);
			// The object is kept when either part has text. A null code with a description of "X"
			// concatenates to "X" and is returned, while both parts null or empty give null. This
			// matches the write side, where a missing object was stored as nulls.
			if (!string.IsNullOrEmpty(pais.codigo + pais.descripcion))
				return pais;
			return null;
		}

		/// <summary>
		/// Rebuilds the address street type from its fixed code and description columns. It returns
		/// null when both are empty, as parsearPaisInterviniente does.
		/// </summary>
		private tipoviaType parsearTipoviaInterviniente(DataRow fila)
		{
			tipoviaType tipoVia = new tipoviaType();
			tipoVia.codigo = FactoriaConexionSqlServer.getNullableString(fila["domicilioTipoviaCodigo"]);
			tipoVia.descripcion = FactoriaConexionSqlServer.getNullableString(fila["domicilioTipoviaDescripcion"]);
			if (!string.IsNullOrEmpty(tipoVia.codigo + tipoVia.descripcion))
				return tipoVia;
			return null;
		}
	}
}
