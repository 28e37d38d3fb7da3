/*
 * Runs a fixed sequence of data-protection compliance checks for one instance and company and
 * returns their outcomes as Resultado objects. RealizarComprobaciones first resets the shared
 * state and reads the retention period in years, then calls each Comprobar method in array order.
 * Each check queries configuration, services or SQL Server and starts from a default outcome that
 * it overrides when the data says otherwise. Some results carry a deferred query that builds an
 * exportable listing. ComprobarAccesosBloqueados reads a flag set by ComprobarSistemaLogs earlier
 * in the same run, so that order must be kept. Listeners of ResultadoAñadido receive each result
 * as soon as its check finishes.
 */
using System;
using System.Collections.Generic;
using Modelo.Servicios;
using Modelo.Entidades.Personalizados;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Exportacion;
using System.ComponentModel;
using Modelo.Entidades.Generic;
using Modelo.Conversores;
using System.Linq;
using Modelo.Repositorios.Personalizado;
using Modelo.Servicios.Mensajeria;
using Modelo.Bases;

namespace Modelo.LOPD {
	public class ComprobacionesLopd {
		/// <summary>
		/// Opciones de configuración guardadas en la tabla ConfigValores
		/// </summary>
		public enum EConfiguracion {
			/// <summary>
			/// Each Description is the fallback value ObtenerValorConfig returns when no stored
			/// text exists for that key.
			/// </summary>
			[Description("Firma contrato de tratamiento y confidencialidad")]
			AceptacionTratamientoDatos,
			[Description("Nombramiento Delegado de Protección")]
			EncargadoTratamiento,
			[Description("Revisión periódica cumplimiento")]
			RevisionesPeriodicas,
			/// <summary>
			/// ObtenerValorConfigInt parses this description as the default integer, so it must
			/// stay numeric. With no stored value, the retention period becomes 5 years.
			/// </summary>
			[Description("5")]
			AntiguedadMaximaFichasBaja
		}

		public delegate void ResultadoAñadidoHandler(Resultado resultado);
		/// <summary>
		/// Raised synchronously inside RealizarComprobaciones for every result, right after that
		/// check's results are appended to the returned list.
		/// </summary>
		public event ResultadoAñadidoHandler ResultadoAñadido;

		private string instancia;
		/// <summary>
		/// Used to pick the company database. EjecutarCount replaces it with 0 when the common
		/// database is requested.
		/// </summary>
		private int numEmpresa;
		/// <summary>
		/// Set only by ComprobarSistemaLogs and read by ComprobarAccesosBloqueados.
		/// RealizarComprobaciones resets it to false so a previous run cannot leak into the next.
		/// </summary>
		private bool SistemaLogsActivado = false;
		/// <summary>
		/// Supplies bLogsPersonalizados for the logs message and the list of activated client
		/// types.
		/// </summary>
		private config configuracion;

		/// <summary>
		/// Retention period in years. It is loaded at the start of RealizarComprobaciones, so the
		/// age checks only see a meaningful value when run through that method.
		/// </summary>
		private int AÑOS_RGPD;
		private const string AVISO_ANTIGUEDAD = "La normativa vigente recomienda almacenar datos solamente durante el tiempo estrictamente necesario";

		public ComprobacionesLopd(string instancia, int numEmpresa, config configuracion) {
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.configuracion = configuracion;
		}

		/// <summary>
		/// Each helper returns a new single-item list, so callers can append more parameters with
		/// AddRange without affecting other queries.
		/// </summary>
		private List<Parametro> CrearParametroFecha(DateTime fecha, string nombreParametro = "fecha") {
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.DateTime, nombreParametro, fecha));
			return parametros;
		}
		private List<Parametro> CrearParametroEntero(string nombre, int valor) {
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, nombre, valor));
			return parametros;
		}
		private List<Parametro> CrearParametroTexto(string nombre, string valor) {
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, nombre, valor));
			return parametros;
		}

		/// <summary>
		/// Runs a scalar count query. bdcomun selects the common database (company number 0)
		/// instead of the current company's database. The first column is returned as an int.
		/// </summary>
		private int EjecutarCount(string consulta, List<Parametro> parametros = null, bool bdcomun = false) {
			string cadenaConexion = Configuracion.ObtenerConfiguracion.getCadenaConexion(instancia, bdcomun ? 0 : numEmpresa);
			return FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(cadenaConexion, consulta, parametros);
		}

		/// <summary>
		/// Wraps one Resultado in a list so that single-result checks match the Comprobacion
		/// delegate signature.
		/// </summary>
		private List<Resultado> CrearResultado(Resultado.EResultado resultado, Resultado.ECategoria categoria, string descripcion, string detalle, Resultado.EAccion accion = Resultado.EAccion.Ninguna, Resultado.getDatosAdicionalesDelegate datosAdicionales = null) {
			return new List<Resultado> { new Resultado(resultado, categoria, descripcion, detalle, accion, datosAdicionales) };
		}

		/// <summary>
		/// Starts as Error and is upgraded only if cloud backup is enabled and both access
		/// credentials are non-empty. Both copy flags give Éxito. Only one of them gives Aviso and
		/// keeps the navigation action. Neither flag, or a missing config, leaves Error.
		/// </summary>
		private List<Resultado> ComprobarBackupActivado() {
			Resultado.EResultado estado = Resultado.EResultado.Error;
			string detalle = "MNBackup Cloud no activado. Si no dispones de otro sistema de copias de seguridad externas y encriptadas te recomendamos que te pongas en contacto con nosotros en el teléfono 900000000.";
			Resultado.EAccion accion = Resultado.EAccion.IrAMNBackupCloud;

			backupcloudconfig backupcloudconfig = Factorias.Servicios.ServicioBackupCloud.buscarBackupcloudconfig(instancia);
			if(backupcloudconfig!=null && backupcloudconfig.cloud == true && !string.IsNullOrEmpty(backupcloudconfig.accesskey) && !string.IsNullOrEmpty(backupcloudconfig.secretkey)) {
				if(backupcloudconfig.copiabd == true && backupcloudconfig.copiadir == true) {
					estado = Resultado.EResultado.Éxito;
					detalle = "MNBackup Cloud activado correctamente";
					accion = Resultado.EAccion.Ninguna;
				}else if(backupcloudconfig.copiabd == true || backupcloudconfig.copiadir == true) {
					estado = Resultado.EResultado.Aviso;
					detalle = "El Backup Cloud está activado pero no se están realizando copias de la Documentación/Bases de Datos. Accede al módulo Backup Cloud y revisa la configuración";
				}
			}

			return CrearResultado(estado, Resultado.ECategoria.Backup, "Copia de Seguridad externa activada", detalle, accion);
		}

		/// <summary>
		/// Grades the newest external backup by its age. A missing listing row leaves ultimofecha
		/// null.
		/// </summary>
		private List<Resultado> ComprobarUltimoBackup() {
			Resultado.EResultado estado = Resultado.EResultado.Error;
			int diasMaximo = 15;
			string detalle = "No existen Copias de Seguridad externas realizadas en los últimos " + diasMaximo + " días. "
				+ "Te recomendamos que realices copias más frecuentes. Revisa la configuración de MNBackup Cloud.";
			Resultado.EAccion accion = Resultado.EAccion.IrAMNBackupCloud;

			DataTable backups = Factorias.Servicios.ServicioBackupCloud.obtenerListadoBackupsCloud(instancia);
			DateTime? ultimofecha = null;
			if(backups.Rows.Count > 0) {
				//El listado está ordenado, el primero es el último backup
				ultimofecha = backups.Rows[0].Field<DateTime?>("fecha");
			}
			// A null date makes this lifted comparison false, so no backups keeps the Error
			// outcome. Example: diasMaximo is 15, so a backup dated 14 days before today passes
			// this test.
			if(ultimofecha > DateTime.Today.AddDays(-diasMaximo)) {
				//Hay algún backup en el rango especificado
				detalle = string.Format("Última Copia de Seguridad realizada el día {0} a las {1} horas.", ultimofecha.Value.ToString("dd/MM"), ultimofecha.Value.ToString("HH:mm"));

				//Si el último backup se ha hecho hace más de 3 días avisamos
				if(ultimofecha < DateTime.Today.AddDays(-3)) {
					detalle += " Aconsejamos realizar copias más frecuentes.";
					estado = Resultado.EResultado.Aviso;
				} else {
					estado = Resultado.EResultado.Éxito;
					accion = Resultado.EAccion.Ninguna;
				}
			}

			return CrearResultado(estado, Resultado.ECategoria.Backup, "Copias de Seguridad externas en los últimos " + diasMaximo + " días", detalle, accion);
		}

		/// <summary>
		/// Besides producing its own result, records in SistemaLogsActivado whether logging is
		/// active, for ComprobarAccesosBloqueados later in the run.
		/// </summary>
		private List<Resultado> ComprobarSistemaLogs() {
			Resultado.EResultado estado = Resultado.EResultado.Error;
			string detalle = "Sistema de logs no activado. No está realizando el control de accesos a los ficheros requerido por la normativa vigente";
			Resultado.EAccion accion = Resultado.EAccion.ContactarMNParaActivacion;

			if(Factorias.Servicios.ServicioAuditoria.GestionDeLogsActivada(instancia, numEmpresa)) {
				SistemaLogsActivado = true;
				estado = Resultado.EResultado.Éxito;
				detalle = string.Format("Sistema de logs activado en configuración {0}. Se está realizando un control de accesos automatizado.", configuracion.bLogsPersonalizados ? "personalizada" : "básica");
				accion = Resultado.EAccion.Ninguna;
			}

			return CrearResultado(estado, Resultado.ECategoria.AccesoDatos, "Sistema de Logs Activado", detalle, accion);
		}

		/// <summary>
		/// Keeps the operator names of rows that satisfy the filter, dropping any listed in
		/// OPERADORES_DEFECTO. The resulting array holds only names, in table order.
		/// </summary>
		private string[] FiltrarOperadores(DataTable tabla, Func<DataRow, bool> filtro) {
			return tabla.AsEnumerable().Where(x => filtro(x) && !Servicios.ServicioOperador.ServicioOperador.OPERADORES_DEFECTO.Contains(x.Field<string>("Operador"))).Select(x => x.Field<string>("Operador")).ToArray();
		}

		/// <summary>
		/// Builds the one-column table returned by the export delegates. An empty array yields a
		/// table with the column and no rows.
		/// </summary>
		private DataTable CrearTablaOperadores(string[] operadores) {
			DataTable tabla = new DataTable();
			tabla.Columns.Add("Operador", typeof(string));

			foreach(string operador in operadores) {
				DataRow fila = tabla.NewRow();
				fila["Operador"] = operador;
				tabla.Rows.Add(fila);
			}

			return tabla;
		}

		/// <summary>
		/// Flags operators whose stored Clave equals a fixed value. The export delegate captures
		/// the resulting array, so the listing matches the count reported here.
		/// </summary>
		private List<Resultado> ComprobarContraseñas() {
			Resultado.EResultado estado = Resultado.EResultado.Éxito;
			string detalle = "Todos los operadores tienen una contraseña configurada";
			Resultado.EAccion accion = Resultado.EAccion.Ninguna;

			DataTable operadores = Factorias.Servicios.ServicioOperador.obtenerOperadores(instancia);
			string[] sincontraseña = FiltrarOperadores(operadores, x => x.Field<string>("Clave") == "d41d8cd98f00b204e9800998ecf8427e");

			if (sincontraseña.Length > 0) {
				estado = Resultado.EResultado.Error;
				detalle = string.Format("Hay {0} operadores sin contraseña configurada", sincontraseña.Length);
				accion = Resultado.EAccion.ExportarListado;
			}
			return CrearResultado(estado, Resultado.ECategoria.AccesoDatos, "Contraseña acceso Operadores", detalle, accion, () => CrearTablaOperadores(sincontraseña));
		}

		/// <summary>
		/// SQL preselects operators whose password was never changed or was changed before the
		/// 30-day cutoff, limited to operator 1 or operators linked to a worker. The in-memory
		/// filter then keeps only those with at least one active linked worker.
		/// </summary>
		private List<Resultado> ComprobarAntiguedadContraseñas() {
			Resultado.EResultado estado = Resultado.EResultado.Éxito;
			int diasMaximo = 30;
			string detalle = string.Format("Las contraseñas de todos los operadores tienen una antigüedad inferior a {0} días", diasMaximo);
			Resultado.EAccion accion = Resultado.EAccion.Ninguna;

			string sqlOperadores = "SELECT operador, CodOpe FROM operador WHERE (fechaCambioClave IS NULL OR fechaCambioClave < @fecha) AND (CodOpe = 1 OR CodOpe IN (SELECT icodope FROM trabajadorOperador))";
			string cadenaConexion = Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia);
			// Reads the operator table through the common connection, not the company one.
			DataTable operadores = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, sqlOperadores, CrearParametroFecha(DateTime.Today.AddDays(-diasMaximo)));
			string[] caducada = FiltrarOperadores(operadores, x => OperadorConTrabajadoresDeAlta(x));

			if (caducada.Length > 0) {
				estado = Resultado.EResultado.Error;
				detalle = string.Format("Hay {0} operadores con la contraseña caducada. La normativa vigente aconseja modificar las contraseñas de acceso periódicamente. Te recomendamos que lo hagas, al menos, cada {1} días.", caducada.Length, diasMaximo);
				accion = Resultado.EAccion.ExportarListado;
			}
			return CrearResultado(estado, Resultado.ECategoria.AccesoDatos, "Antigüedad Contraseñas Operadores", detalle, accion, () => CrearTablaOperadores(caducada));
		}

		/// <summary>
		/// Runs one query per operator and then one client lookup per linked worker. It stops at
		/// the first linked client that exists and whose state is not "Baja". A link to a missing
		/// client or one in "Baja" does not count.
		/// </summary>
		private bool OperadorConTrabajadoresDeAlta(DataRow fila) {
			int codope = Convert.ToInt32(fila["CodOpe"]);

			//El operador '1' es el programador, no comprobamos si está asociado a un trabajador
			if(codope == 1) {
				return true;
			} else {
				string sqlTrabajadoresOperador = "SELECT iempresa, icodcli FROM trabajadorOperador WHERE icodope = @icodope";
				string cadenaConexion = Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia);
				DataTable trabajadoresOperador = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, sqlTrabajadoresOperador, CrearParametroEntero("icodope", codope));
				foreach(DataRow fTrabajador in trabajadoresOperador.Rows) {
					int empresa = Convert.ToInt32(fTrabajador["iempresa"]);
					int icodcli = Convert.ToInt32(fTrabajador["icodcli"]);

					// Looks up the client in the company stored on the link row, not the current
					// numEmpresa, so links across companies are checked in their own company.
					clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, empresa, icodcli, false);
					if(cliente != null && cliente.estadoCli != "Baja") {
						//Si hay algún trabajador asociado a este operador y este está de alta devolvemos true
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Loads every operator and scores each stored password through Contraseñas.
		/// </summary>
		private List<Resultado> ComprobarNivelSeguridadContraseñas() {
			Resultado.EResultado estado = Resultado.EResultado.Éxito;
			string detalle = string.Format("Las contraseñas de todos los operadores son seguras");
			Resultado.EAccion accion = Resultado.EAccion.Ninguna;
			
			string sqlOperadores = "SELECT operador, clave, nivelCambioClave FROM operador";
			string cadenaConexion = Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia);
			DataTable operadores = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, sqlOperadores);
			string[] nivelbajo = FiltrarOperadores(
				operadores, 
				x => {
					Contraseñas.PasswordScore score;
					// A null nivelCambioClave is treated as 0 before checksum validation.
					int nivelCambioClave = x.Field<int?>("nivelCambioClave") ?? 0;
					// An operator is flagged either when the checksum does not validate or when
					// the validated score is below Strong. On a failed checksum the score is not
					// consulted.
					return !Contraseñas.ValidarCheckSum(nivelCambioClave, x.Field<string>("clave"), out score) || score < Contraseñas.PasswordScore.Strong;
				}
			);

			if (nivelbajo.Length > 0) {
				estado = Resultado.EResultado.Error;
				detalle = string.Format("Hay {0} operadores con contraseñas inseguras. La normativa vigente aconseja contraseñas de acceso seguras. Te recomendamos que las restablezcas", nivelbajo.Length);
				accion = Resultado.EAccion.ExportarListado;
			}
			return CrearResultado(estado, Resultado.ECategoria.AccesoDatos, "Seguridad Contraseñas Operadores", detalle, accion, () => CrearTablaOperadores(nivelbajo));
		}

		/// <summary>
		/// Produces one result per activated client type instead of a single result. Each one
		/// counts clients of that type lacking a realized history entry whose action name matches
		/// the configured text.
		/// </summary>
		private List<Resultado> ComprobarAceptacionTratamientoDatos() {
			string actuacion = ObtenerValorConfig(instancia, numEmpresa, EConfiguracion.AceptacionTratamientoDatos);
			// The NIF/CIF label becomes a quoted SQL column alias in the export query, so single
			// quotes are doubled. A null label stays null.
			string campoDocumentoIdentidad = Configuracion.EtiquetasIni.NifCif(instancia, numEmpresa)?.Replace("'", "''");
			List<Parametro> parametrosActuacion = CrearParametroTexto("actuacion", actuacion);

			List<Resultado> resultados = new List<Resultado>();
			foreach(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente in Factorias.Servicios.ServicioClientes.obtenerTiposClienteActivados(configuracion, false)) {
				Resultado.EResultado estado = Resultado.EResultado.Éxito;
				string etiqueta = Configuracion.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, true);
				string detalle = string.Format("Todas las fichas de {0} tienen realizada la actuación '{1}'", etiqueta, actuacion);
				Resultado.EAccion accion = Resultado.EAccion.Ninguna;

				// Shared by the count query and the deferred export query, so both select the same
				// clients. Only the client type is formatted into the text. The action name goes
				// in as the @actuacion parameter.
				string consultaWhere = string.Format(@"WHERE NOT EXISTS (SELECT S.icodcli FROM segcli S WHERE S.icodcli = C.icodcli 
									AND S.acturealizada = 1 
									AND S.sactuacion = @actuacion)
									AND C.tipobd = {0}", (int)tipoCliente
				);

				int total = EjecutarCount(string.Format("SELECT COUNT(*) as numero FROM clientes C {0}", consultaWhere), parametrosActuacion);
				if(total > 0) {
					estado = Resultado.EResultado.Error;
					// Both suffixes are "n" for plural counts. Example: total 1 gives "Existe 1
					// ... que no tiene", and total 3 gives "Existen 3 ... que no tienen", with the
					// plural label.
					string pluralPersona = total > 1 ? "n" : string.Empty;
					string pluralTiene = total > 1 ? "n" : string.Empty;
					detalle = string.Format("Existe{0} {1} {2} que no tiene{3} la actuación '{4}' realizada en su historial", pluralPersona, total, Configuracion.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, total > 1), pluralTiene, actuacion);
					accion = Resultado.EAccion.ExportarListado;
				}
				// The export delegate runs only when a consumer calls getDatosAdicionales. It
				// reuses this iteration's consultaWhere and the shared parameter list at that
				// time.
				resultados.Add(new Resultado(estado, Resultado.ECategoria.TratamientoDatos, string.Format("Aceptación tratamiento de datos {0}", etiqueta), detalle, accion, () => {
					string sql = string.Format(@"SELECT snombrecli as nombre, snifcli AS '{0}'
								FROM clientes C
								{1}
								ORDER BY C.snombrecli ASC", campoDocumentoIdentidad, consultaWhere
					);

					string cadenaConexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
					return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, sql, parametrosActuacion);
				}));
			}
			return resultados;
		}

		/// <summary>
		/// Counts client cards in state "Baja" whose fechaBaja is on or before today minus
		/// AÑOS_RGPD years. With AÑOS_RGPD at 5, a card dropped exactly five years ago today is
		/// included because of the &lt;= comparison.
		/// </summary>
		private List<Resultado> ComprobarFichasAntiguasClientesBaja() {
			string actuacion = string.Format("Fichas de baja con antigüedad igual o superior a {0} años", AÑOS_RGPD);
			Resultado.EResultado estado = Resultado.EResultado.Éxito;
			string detalle = string.Format("No existen fichas de baja con antigüedad igual o mayor a {0} años. {1}", AÑOS_RGPD, AVISO_ANTIGUEDAD);
			Resultado.EAccion accion = Resultado.EAccion.Ninguna;

			List<Parametro> fecha = CrearParametroFecha(DateTime.Today.AddYears(-AÑOS_RGPD));
			string consultaWhere = " WHERE estadocli = 'Baja' AND fechaBaja <= @fecha ";
			int total = EjecutarCount(string.Format("SELECT COUNT(*) FROM clientes {0}", consultaWhere), fecha);

			if (total > 0) {
				estado = Resultado.EResultado.Error;
				detalle = string.Format("Existen {0} fichas de baja desde hace {1} años o más. {2}", total, AÑOS_RGPD, AVISO_ANTIGUEDAD);
				accion = Resultado.EAccion.ExportarListado;
			}
			// Same filter and same parameter list as the count, so the exported names match the
			// reported total unless data changes in between.
			return CrearResultado(estado, Resultado.ECategoria.TratamientoDatos, actuacion, detalle, accion, () => {
				string sql = string.Format(@"SELECT snombrecli as nombre, snifcli AS '{0}'
								FROM clientes
								{1}
								ORDER BY snombrecli ASC", Configuracion.EtiquetasIni.NifCif(instancia, numEmpresa)?.Replace("'", "''"), consultaWhere
				);

				string cadenaConexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
				return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, sql, fecha);
			});
		}

		/// <summary>
		/// Same pattern as the client check, applied to closed case files with dfechacierre on or
		/// before the cutoff. The export lists number, year and description, sorted by year then
		/// number.
		/// </summary>
		private List<Resultado> ComprobarFichasAntiguasExpedientesBaja() {
			string actuacion = string.Format("Expedientes cerrados con antigüedad igual o superior a {0} años", AÑOS_RGPD);
			Resultado.EResultado estado = Resultado.EResultado.Éxito;
			string detalle = string.Format("No existen expedientes cerrados con antigüedad igual o mayor a {0} años. {1}", AÑOS_RGPD, AVISO_ANTIGUEDAD);
			Resultado.EAccion accion = Resultado.EAccion.Ninguna;

			List<Parametro> fecha = CrearParametroFecha(DateTime.Today.AddYears(-AÑOS_RGPD));
			string consultaWhere = " WHERE estado = 'Cerrado' AND dfechacierre <= @fecha  ";
			int total = EjecutarCount(string.Format("SELECT COUNT(*) FROM expedien {0} ", consultaWhere), fecha);

			if (total > 0) {
				estado = Resultado.EResultado.Error;
				detalle = string.Format("Existen {0} expedientes cerrados desde hace {1} años o más. {2}", total, AÑOS_RGPD, AVISO_ANTIGUEDAD);
				accion = Resultado.EAccion.ExportarListado;
			}
			return CrearResultado(estado, Resultado.ECategoria.TratamientoDatos, actuacion, detalle, accion, () => {
				string sql = string.Format(@"SELECT expediente as Número, iyear as Año, descripcion as Descripción
								FROM expedien
								{0}
								ORDER BY iyear ASC, expediente ASC", consultaWhere
				);

				string cadenaConexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
				return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, sql, fecha);
			});
		}

		/// <summary>
		/// Counts mail rows in the common database whose fechaDescarga is on or before the
		/// retention cutoff. It offers navigation to mail instead of an export listing.
		/// </summary>
		private List<Resultado> ComprobarCorreosAntiguos() {
			string actuacion = string.Format("Correos recibidos o enviados desde hace {0} años o más", AÑOS_RGPD);
			Resultado.EResultado estado = Resultado.EResultado.Éxito;
			string detalle = string.Format("No existen correos con antigüedad con antigüedad igual o mayor a {0} años. {1}", AÑOS_RGPD, AVISO_ANTIGUEDAD);
			Resultado.EAccion accion = Resultado.EAccion.Ninguna;

			int total = EjecutarCount(@"SELECT COUNT(*) FROM mail
				WHERE fechaDescarga <= @fecha ",
				CrearParametroFecha(DateTime.Today.AddYears(-AÑOS_RGPD)), true);

			if (total > 0) {
				estado = Resultado.EResultado.Error;
				detalle = string.Format("Existen {0} correos con antigüedad igual o superior a {1} años. Comprueba que no contengan datos de carácter personal. {2}", total, AÑOS_RGPD, AVISO_ANTIGUEDAD);
				accion = Resultado.EAccion.IrACorreo;
			}
			return CrearResultado(estado, Resultado.ECategoria.TratamientoDatos, actuacion, detalle, accion);
		}

		/// <summary>
		/// The 30-day window is fixed here, both in the texts and in the cutoff date.
		/// </summary>
		private List<Resultado> ComprobarAccesosBloqueados() {
			string actuacion = string.Format("Accesos bloqueados en los últimos {0} días", 30);
			Resultado.EResultado estado = Resultado.EResultado.Éxito;
			string detalle = string.Format("No hay accesos bloqueados en los últimos {0} días", 30);
			Resultado.EAccion accion = Resultado.EAccion.Ninguna;

			// Depends on ComprobarSistemaLogs having run earlier in the same
			// RealizarComprobaciones call. If that check threw or logging is off, this reports
			// Error without querying.
			if(!SistemaLogsActivado) {
				estado = Resultado.EResultado.Error;
				detalle = "Para realizar esta comprobación debe activarse el sistema de logs";
			} else {
				List<Parametro> fecha = CrearParametroFecha(DateTime.Today.AddDays(-30));
				// Audit keys are matched by the numeric ELogKey value followed by '@'. Blocked
				// software logins are counted in the company database.
				int totalAccesoSoftware = EjecutarCount(string.Format(@"select COUNT(*) from AuditLog 
				WHERE timestamp >= @fecha
					AND (clave LIKE '{0}@%' 
						OR clave LIKE '{1}@%') ", (int)ELogKey.accesoBloquePass, (int)ELogKey.accesoContraBDPass), fecha
				);
				// Blocked card accesses are counted in the common database, because bdcomun is
				// true here. Any non-zero count in either query yields Error.
				int totalAccesoFicha = EjecutarCount(string.Format(@"select COUNT(*) from AuditLog 
				WHERE timestamp >= @fecha
					AND clave LIKE '{0}@%'", (int)ELogKey.fichaCerrada), fecha, true
				);

				if (totalAccesoSoftware > 0 || totalAccesoFicha > 0) {
					estado = Resultado.EResultado.Error;
					detalle = string.Format("{0} accesos bloqueados al software y {1} accesos bloqueados a fichas en los últimos {2} días. Consulta los logs para más información", totalAccesoSoftware, totalAccesoFicha, 30);
					accion = Resultado.EAccion.IrALogs;
				}
			}
			return CrearResultado(estado, Resultado.ECategoria.AccesoDatos, actuacion, detalle, accion);
		}

		/// <summary>
		/// Starts as Error and succeeds if any worker has the configured appointment action
		/// realized. When several do, the name from the most recent fecharealizacion is reported.
		/// </summary>
		private List<Resultado> ComprobarEncargadoTratamiento() {
			string actuacion = ObtenerValorConfig(instancia, numEmpresa, EConfiguracion.EncargadoTratamiento);
			Resultado.EResultado estado = Resultado.EResultado.Error;
			string detalle = string.Format("Debe nombrar un Delegado de Protección. Cree la actuación '{0}' en el historial del trabajador elegido. La normativa vigente recomienda y, en ciertos casos, obliga al nombramiento de un Delegado de Protección de Datos", actuacion);
			Resultado.EAccion accion = Resultado.EAccion.IrATrabajadores;

			string sql = string.Format(@"SELECT TOP 1 C.snombrecli 
								FROM segcli S JOIN clientes C ON S.icodcli = C.icodcli
								WHERE C.tipobd = {0} AND S.acturealizada = 1 AND S.sactuacion = @actuacion
								ORDER BY S.fecharealizacion DESC", (int)Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
			string cadenaConexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
			DataTable dtResultadoEncargado =  FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, sql, CrearParametroTexto("actuacion", actuacion));
			if(dtResultadoEncargado.Rows.Count > 0){
				estado = Resultado.EResultado.Éxito;
				detalle = string.Format("{0} es el Delegado de Protección", dtResultadoEncargado.Rows[0].Field<string>("snombrecli"));
				accion = Resultado.EAccion.Ninguna;
			}

			return CrearResultado(estado, Resultado.ECategoria.TratamientoDatos, "Nombramiento encargado de tratamiento", detalle, accion);
		}

		/// <summary>
		/// Unlike most checks, the default outcome is Aviso. It stays Aviso when no data-protection
		/// case file is found or no qualifying action exists.
		/// </summary>
		private List<Resultado> ComprobarRevisionesPeriodicas() {
			Resultado.EResultado estado = Resultado.EResultado.Aviso;
			string actuacion = ObtenerValorConfig(instancia, numEmpresa, EConfiguracion.RevisionesPeriodicas);
			string detalle = string.Format("No existe una actuación realizada de '{0}' en el expediente de Protección de Datos en los últimos 12 meses. Recuerda que la normativa vigente recomienda realizar revisiones periódicas.", actuacion);
			Resultado.EAccion accion = Resultado.EAccion.IrAExpedienteLOPD;

			expedien expedienteLOPD = Factorias.Servicios.ServicioExpedientes.BuscarExpedienteLOPD(instancia, numEmpresa);
			if(expedienteLOPD != null) {
				// The date parameter is created first and the action text is appended. Only
				// actions with dfechaact strictly after one year ago count.
				List<Parametro> parametros = CrearParametroFecha(DateTime.Today.AddYears(-1));
				parametros.AddRange(CrearParametroTexto("actuacion", actuacion));
				int totalActuacion = EjecutarCount(string.Format(@"SELECT COUNT(*) 
				FROM segexp S 
				WHERE S.inumexp = {0} AND S.iyear = {1} AND S.acturealizada = 1 AND S.sactuacion = @actuacion AND S.dfechaact > @fecha", 
				expedienteLOPD.inumexp, expedienteLOPD.iyear), 
				parametros);
				if(totalActuacion > 0) {
					estado = Resultado.EResultado.Éxito;
					detalle = string.Format("Existe una actuación realizada de '{0}' en el expediente de Protección de Datos en los últimos 12 meses. La normativa vigente recomienda realizar revisiones periódicas", actuacion);
					accion = Resultado.EAccion.Ninguna;
				}
			}

			return CrearResultado(estado, Resultado.ECategoria.TratamientoDatos, actuacion, detalle, accion);
		}

		#region Configuración
		/// <summary>
		/// Returns the stored text for the key. If no row exists or its text is null or empty, it
		/// falls back to the enum's Description.
		/// </summary>
		public static string ObtenerValorConfig(string instancia, int numEmpresa, EConfiguracion configuracion){
			ConfigValores configValores = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, configuracion.ToString());
			if(string.IsNullOrEmpty(configValores?.valorstring))
				return configuracion.ToDescription();
			else
				return configValores.valorstring;
		}
		/// <summary>
		/// Returns the stored integer when present. Otherwise it parses the Description, which
		/// yields 0 when the description is not a number, as with the text-valued keys.
		/// </summary>
		public static int ObtenerValorConfigInt(string instancia, int numEmpresa, EConfiguracion configuracion){
			ConfigValores configValores = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, configuracion.ToString());
			if(configValores?.valor != null)
				return configValores.valor.Value;
			else {
				int numero = 0;
				int.TryParse(configuracion.ToDescription(), out numero);
				return numero;
			}
		}
		/// <summary>
		/// With no stored row, a row is created unless valorstring equals the default description,
		/// so saving the default text creates nothing. Saving only an integer passes null text,
		/// which differs from the description, so a row is created. Existing rows are updated only
		/// when the text or the integer changes.
		/// </summary>
		public static void GuardarValorConfig(string instancia, int numEmpresa, EConfiguracion configuracion, string valorstring = null, int? valorint = null){
			ConfigValores configValores = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, configuracion.ToString());
			if(configValores == null) {
				if(valorstring != configuracion.ToDescription())
					Factorias.Servicios.ServicioConfigValores.crearConfigValores(instancia, numEmpresa, new ConfigValores() { nombre = configuracion.ToString(), valorstring = valorstring, valor = valorint });
			}
			else if(valorstring != configValores.valorstring || valorint != configValores.valor) {
				configValores.valorstring = valorstring;
				configValores.valor = valorint;
				Factorias.Servicios.ServicioConfigValores.actualizarConfigValores(instancia, numEmpresa, configValores);
			}
		}
		#endregion

		/// <summary>
		/// Common signature for all checks, which lets them be called uniformly from the array
		/// below.
		/// </summary>
		private delegate List<Resultado> Comprobacion();
		public List<Resultado> RealizarComprobaciones() {
			// Both pieces of shared state are set before any check runs. The age checks and the
			// blocked-access check read them.
			SistemaLogsActivado = false;
			AÑOS_RGPD = ObtenerValorConfigInt(instancia, numEmpresa, EConfiguracion.AntiguedadMaximaFichasBaja);

			List<Resultado> resultados = new List<Resultado>();
			// Array order is the execution order. ComprobarSistemaLogs must stay before
			// ComprobarAccesosBloqueados.
			foreach(Comprobacion comprobacion in new Comprobacion[] {
				ComprobarBackupActivado,
				ComprobarUltimoBackup,
				ComprobarSistemaLogs,
				ComprobarContraseñas,
				ComprobarAntiguedadContraseñas,
				ComprobarNivelSeguridadContraseñas,
				ComprobarAceptacionTratamientoDatos,
				ComprobarFichasAntiguasClientesBaja,
				ComprobarFichasAntiguasExpedientesBaja,
				ComprobarCorreosAntiguos,
				ComprobarAccesosBloqueados,
				ComprobarEncargadoTratamiento,
				ComprobarRevisionesPeriodicas
			}) {
				List<Resultado> comprobaciones;
				try {
					comprobaciones = comprobacion();
				} catch(Exception ex) {
					string nombreMetodo = comprobacion.Method.Name;
					Logs.LogManager.RecordMessage(string.Format("Error en {0}: {1}", nombreMetodo, ex.ToString()), Logs.LogManager.MessageType.APPLICATION_ERROR);

					comprobaciones = new List<Resultado>() { 
						new Resultado(Resultado.EResultado.Error, Resultado.ECategoria.Ninguna, nombreMetodo, string.Format("Error durante la comprobación: {0}", ex.Message))
					};
				}
				// A null or empty list is skipped, so no event fires for it.
				if(comprobaciones != null && comprobaciones.Count > 0) {
					resultados.AddRange(comprobaciones);
					if(ResultadoAñadido != null) {
						foreach(var detalle in comprobaciones) {
							ResultadoAñadido(detalle);
						}
					}
				}
			}
			return resultados;
		}

		/// <summary>
		/// One check outcome: severity, category, title, message text and a suggested action that
		/// the consumer interprets.
		/// </summary>
		public class Resultado{
			public enum EResultado {
				Éxito,
				Aviso,
				Error
			}
			public enum ECategoria {
				/// <summary>
				/// Used on the synthetic results created when a check throws.
				/// </summary>
				[Description("ERROR")]
				Ninguna,
				[Description("Copia de Seguridad")]
				Backup,
				[Description("Acceso a Datos")]
				AccesoDatos,
				[Description("Tratamiento de Datos")]
				TratamientoDatos
			}
			public enum EAccion {
				Ninguna,
				[Description("Ir a SELBENOR Backup Cloud")]
				IrAMNBackupCloud,
				[Description("Contacta con nosotros para activarlo")]
				ContactarMNParaActivacion,
				[Description("Ir a Trabajadores")]
				IrATrabajadores,
				[Description("Exportar listado")]
				ExportarListado,
				[Description("Ir a Correo")]
				IrACorreo,
				[Description("Ir a Logs")]
				IrALogs,
				[Description("Ir al Expediente de Protección de Datos")]
				IrAExpedienteLOPD
			}
			public EResultado resultado { get; set; }
			public ECategoria categoria { get; set; }
			public string descripcion { get; set; }
			public string detalle { get; set; }
			public EAccion accion { get; set; }

			public delegate object getDatosAdicionalesDelegate();
			/// <summary>
			/// Optional deferred data source, null when the result has nothing to export. Checks
			/// use it to return a DataTable built only on demand.
			/// </summary>
			public getDatosAdicionalesDelegate getDatosAdicionales;
			public Resultado(EResultado resultado, ECategoria categoria, string descripcion, string detalle, EAccion accion = EAccion.Ninguna, getDatosAdicionalesDelegate datosAdicionales = null) {
				this.resultado = resultado;
				this.categoria = categoria;
				this.descripcion = descripcion;
				this.detalle = detalle;
				this.accion = accion;
				this.getDatosAdicionales = datosAdicionales;
			}
		}
	}
}
