/*
 * Service operations for attachments and documents linked to clients, to the activities in a
 * client's history and to case files, plus a check on whether an entity still has attachments
 * before it is removed. Most methods pass their arguments straight to a static DAO, log any
 * exception through LogManager under the given instance, and then either rethrow it unchanged or
 * replace it with a generic Spanish message. The create methods follow the same order: insert the
 * row through the DAO, stamp the entity with its origin table and the instance's default route
 * type, create its property record through ServicioPropiedadesAdjun, and finally record an
 * automatic activity on the client. docsMNactivado reads a company configuration flag that several
 * read methods pass down to the DAOs.
 */
using System;
using System.Data;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using System.Collections.Generic;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Auxiliar.HistorialCampos;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;
using System.Transactions;

namespace Modelo.Servicios.ServicioAdjuntos
{
	public partial class ServicioAdjuntos
	{
		private const int TIPO_COLABORADOR = 1;
		private const int TIPO_CONTACTO = 2;
		private const int TIPO_ORGANISMO = 4;
		private const int TIPO_INMOBILIARIA = 5;
		private const int TIPO_BANCO = 3;
		private const int TIPO_OPORPREDEF = 6;
		private const int TIPO_PROMOTORA = 8;


		/// <summary>
		/// Builds the Spanish message shown when an entity cannot be removed because it still holds
		/// content. objetoVerbo is set only for Notarías and switches the agreement endings from
		/// "e"/"o" to "a". For Contactos the result is "Este contacto tiene adjuntos. Para poder
		/// darlo de baja es necesario eliminarla"; for Notarías it is "Esta notaría tiene adjuntos.
		/// Para poder darla de baja …". Callers can replace the noun with contenido. Any type
		/// outside the eight listed cases throws, so a new TipoFichero value needs a case here.
		/// </summary>
		public static string GetMsgNoBorrarAdjunto( TipoFichero tipo, string contenido = "adjuntos")
        {
			string entidadGenero = null;
			var objetoVerbo = false;
			switch (tipo)
			{
				case TipoFichero.Contactos:
					entidadGenero = "contacto";
					break;
				case TipoFichero.Contrarios:
					entidadGenero = "contrario";
					break;
				case TipoFichero.Colaboradores:
					entidadGenero = "colaborador";
					break;
				case TipoFichero.Poderes:
					entidadGenero = "poder";
					break;
				case TipoFichero.Organismo:
					entidadGenero = "organismo";
					break;
				case TipoFichero.Notarías:
					objetoVerbo = true;
					entidadGenero = "notaría";
					break;
				case TipoFichero.Vehiculos:
					entidadGenero = "vehículo";
					break;
				case TipoFichero.Inmuebles:
					entidadGenero = "inmueble";
					break;
				default:
					throw new Exception("Opción no implementada");
			}

			// Both endings come from the same flag, so the demonstrative and the object pronoun
			// always agree with each other.
			var varGenero1 = objetoVerbo ? "a" : "e";
			var varGenero2 = objetoVerbo ? "a" : "o";

			return $"Est{varGenero1} {entidadGenero} tiene {contenido}. Para poder darl{varGenero2} de baja es necesario eliminarla";
		}


		/// <summary>
		/// Reports whether the entity with code icod in company numEmpresa has at least one
		/// attachment. Each supported type is sent to its own query method. Poderes goes through
		/// the poderes service from the factory, not through this class. Unlike
		/// GetMsgNoBorrarAdjunto, an unsupported type returns false here without running any query.
		/// </summary>
		public bool ContieneAdjuntos(string instancia, int numEmpresa, int icod, TipoFichero tipo)
		{
			try
			{
				DataTable adjuntos = null;
				switch(tipo)
				{
					case TipoFichero.Contactos:
						{
							adjuntos = obtenerAdjuntosContacto(instancia, numEmpresa, icod);
						}
						break;
					case TipoFichero.Contrarios:
						{
							adjuntos = obtenerAdjuntosContrario(instancia, numEmpresa, icod);
						}
						break;
					case TipoFichero.Colaboradores:
						{
							adjuntos = obtenerAdjuntosColaborador(instancia, numEmpresa, icod);
						}
						break;
					case TipoFichero.Poderes:
						{
							adjuntos = Modelo.Factorias.Servicios.ServicioPoderes.obtenerAdjuntosPoder(instancia, numEmpresa, icod);
						}
						break;
					case TipoFichero.Organismo:
						{
							adjuntos = obtenerAdjuntosOrganismo(instancia, numEmpresa, icod);
						}
						break;
					// Notarías, Vehiculos and Inmuebles share obtenerAdjuntosFicheroPersonal and
					// differ only in the numeric code passed: 2, 4 and 1 respectively. Keep these
					// in step with that method if a type is added.
					case TipoFichero.Notarías:
						{
							adjuntos = obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 2);
						}
						break;
					case TipoFichero.Vehiculos:
						{
							adjuntos = obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 4);
						}
						break;
					case TipoFichero.Inmuebles:
						{
							adjuntos = obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 1);
						}
						break;
					default:
						return false;
				}

				// True as soon as the returned table holds one row or more. An empty table means
				// the entity can be removed as far as attachments are concerned.
				return adjuntos.Rows.Count > 0;
			}
			catch (Exception ex)
			{
				// The original exception is only written to the log. Callers receive a new generic
				// exception, so they cannot tell which query failed.
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al comprobar si se puede borrar una entidad");
			}
		}

		/// <summary>
		/// Reads the company configuration on every call, with no caching, and returns its
		/// bVerDocsMnTodos flag. obtenerAdjuntosClientes and the case-file history reads pass this
		/// flag to their DAOs.
		/// </summary>
		bool docsMNactivado(string instancia, int numEmpresa)
		{

			var config = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
			return config.bVerDocsMnTodos;
		}

		/// <summary>
		/// Lists a client's attachments. The configuration flag is resolved inside the call, so
		/// callers never pass it. modoAccesoCliente and operador are forwarded so the DAO can
		/// restrict the result.
		/// </summary>
		public DataTable obtenerAdjuntosClientes(string instancia, int numEmpresa, int codCliente, bool propiedadesAdjun, bool modoAccesoCliente = false, Entidades.Operador operador = null)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosClientes(instancia, numEmpresa, codCliente, docsMNactivado(instancia, numEmpresa), propiedadesAdjun, modoAccesoCliente, operador);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				// A bare throw keeps the original exception and its stack trace for the caller
				// after logging.
				throw;
			}
		}

		/// <summary>
		/// The filter array is handed to the DAO unchanged, with no validation or copying here.
		/// </summary>
		public DataTable obtenerTodosLosAdjuntos(string instancia, int numEmpresa, string[] filtro)
		{

			try
			{
				return AdjuntosClientesDao.obtenerTodosLosAdjuntos(instancia, numEmpresa, filtro);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Convenience overload that asks for the list without attachment properties. Client access
		/// mode stays off and no operator is passed.
		/// </summary>
		public DataTable obtenerAdjuntosClientes(string instancia, int numEmpresa, int codCliente)
		{
			return obtenerAdjuntosClientes(instancia, numEmpresa, codCliente, false);
		}

		/// <summary>
		/// Returns the client's own attachments together with those from the client's history, as
		/// combined by the DAO.
		/// </summary>
		public DataTable obtenerAdjuntosClientesAndHistorial(string instancia, int numEmpresa, int codCliente)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosClientesAndHistorial(instancia, numEmpresa, codCliente);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public DataTable obtenerAdjuntosOdontograma(string instancia, int numEmpresa, int idOdontograma)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosOdontograma(instancia, numEmpresa, idOdontograma);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Like the methods below, this forwards propiedadesAdjun and estandarizarCampos, which
		/// both default to false, without interpreting them.
		/// </summary>
		public DataTable obtenerAdjuntosEmergentesClientes(string instancia, int numEmpresa, int codCliente, bool propiedadesAdjun = false, bool estandarizarCampos = false)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosEmergentesClientes(instancia, numEmpresa, codCliente, propiedadesAdjun, estandarizarCampos);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public DataTable obtenerFormulariosClientes(string instancia, int numEmpresa, int codCliente, bool propiedadesAdjun = false, bool estandarizarCampos = false)
		{

			try
			{
				return AdjuntosClientesDao.obtenerFormulariosClientes(instancia, numEmpresa, codCliente, propiedadesAdjun, estandarizarCampos);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Logs and rethrows in the same way as the other read methods in this class.
		/// </summary>
		public DataTable obtenerSoloAdjuntosCliente(string instancia, int numEmpresa, int codCliente)
		{

			try
			{
				return AdjuntosClientesDao.obtenerSoloAdjuntosCliente(instancia, numEmpresa, codCliente);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		public DataTable obtenerAdjuntosClientesMovil(string instancia, int numEmpresa, int codCliente)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosClientesMovil(instancia, numEmpresa, codCliente);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		public DataTable obtenerAdjuntosClientesSubidosCliente(string instancia, int numEmpresa, int codCliente, bool propiedadesAdjun = false, bool estandarizarCampos = false)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosClienteSubidosCliente(instancia, numEmpresa, codCliente, propiedadesAdjun, estandarizarCampos);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// The caller's role is forwarded so the DAO can choose which case-file attachments to
		/// include for this client.
		/// </summary>
		public DataTable obtenerAdjuntosClienteHistorialYExpedientes(string instancia, int numEmpresa, int codCliente, Servicios.ServicioComun.LoginResult.tipoRol rol, bool propiedadesAdjun = false, bool estandarizarCampos = false)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosClienteHistorialYExpedientes(instancia, numEmpresa, codCliente, rol, propiedadesAdjun, estandarizarCampos);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// The context argument is ignored. This overload only delegates to the three-argument
		/// version.
		/// </summary>
		public int crearAdjuntoClientes(string instancia, int numEmpresa, Entidades.cliadjun cliadjun, Contexto.ContextoUsu contexto)
		{
			return crearAdjuntoClientes(instancia, numEmpresa, cliadjun);
		}

		/// <summary>
		/// Inserts a client attachment and then builds the records that depend on it. The value
		/// returned is the affected-row count from the DAO insert. The later steps do not change
		/// it.
		/// </summary>
		public int crearAdjuntoClientes(string instancia, int numEmpresa, Entidades.cliadjun cliadjun)
		{

			try
			{
				// Null origen and principal are turned into 0 before the insert, so the DAO always
				// receives concrete values.
				cliadjun.origen = cliadjun.origen ?? 0;
				cliadjun.principal = cliadjun.principal ?? 0;
				int registrosafectados = 0;

				registrosafectados = AdjuntosClientesDao.Create(instancia, numEmpresa, cliadjun);

				// The origin table and route type are set after the insert and before
				// crearPropiedadesadjun, because the property record is built from these fields on
				// the same entity.
				cliadjun.idTablaOrigen = (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.OrigenAdjuntoIni.AdjuntosClientes;
				cliadjun.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);

				Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, cliadjun);

				// Logs an automatic "attachments created" activity on the client. A null
				// codsubusuor is recorded as user 0.
				var actHistorialAuxContacto = new ActuaciAutomaticaAux(instancia, numEmpresa, null, cliadjun.codsubusuor ?? 0, ActuaciAutomaticaAux.TipoActuaciAuto.CrearAdjuntos);
				actHistorialAuxContacto.CrearActuacionAutomatica(cliadjun.icodcli);
				return registrosafectados;

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Looks up a single attachment by its composite key of client code, line and date.
		/// </summary>
		public Entidades.cliadjun buscarAdjuntoCliente(string instancia, int numEmpresa, int codcliente, int linea, DateTime fecha)
		{

			try
			{
				return AdjuntosClientesDao.Find(instancia, numEmpresa, codcliente, linea, fecha);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		/// <summary>
		/// Looks up a single attachment by its numeric identifier instead of the composite key.
		/// </summary>
		public Entidades.cliadjun buscarAdjuntoCliente(string instancia, int numEmpresa, int idAdjun)
		{

			try
			{
				return AdjuntosClientesDao.Find(instancia, numEmpresa, idAdjun);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Changes only the stored route of the attachment identified by client, line and date.
		/// There is no try/catch here, so DAO exceptions reach the caller without being logged.
		/// </summary>
		public void actualizarAdjuntosClientes(string instancia, int numEmpresa, int codcliente, int linea, DateTime fecha, string ruta)
		{

			AdjuntosClientesDao.actualizarAdjuntosClientes(instancia, numEmpresa, codcliente, linea, fecha, ruta);

		}
		/// <summary>
		/// tabla is forwarded to the DAO along with the new name, location, description and the
		/// three extra title fields.
		/// </summary>
		public void actualizarAdjuntoClientes(string instancia, int numEmpresa, string tabla, int codcliente, int linea, DateTime fecha, string nombre, string ubicacion
												, string descripcion, string titulo2, string titulo3, string titulo4)
		{

			try
			{
				AdjuntosClientesDao.actualizarAdjuntoClientes(instancia, numEmpresa, tabla, codcliente, linea, fecha, nombre, ubicacion, descripcion,
														titulo2, titulo3, titulo4);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Removes the attachment row by its composite key. No property cleanup is called from this
		/// method.
		/// </summary>
		public void borrarAdjuntoClientes(string instancia, int numEmpresa, int codCliente, int linea, DateTime fecha)
		{

			try
			{
				AdjuntosClientesDao.Remove(instancia, numEmpresa, codCliente, linea, fecha);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}


		}

		/// <summary>
		/// Company-wide query for principal attachments, not limited to a single client.
		/// </summary>
		public DataTable obtenerAdjuntosPrincipalesCliente(string instancia, int numEmpresa)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosPrincipalesCliente(instancia, numEmpresa);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the principal image of the client as a pair of the stored value and its route
		/// type. The route type tells how to read that value.
		/// </summary>
		public Tuple<string, Entidades.propiedadesAdjun.ETipoRuta> obtenerAdjuntoImagenPrincipalCliente(string instancia, int numEmpresa, int codcliente)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntoImagenPrincipalCliente(instancia, numEmpresa, codcliente);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Clears the principal-image mark for the client. Any new principal image is set
		/// separately through actualizarImagenPrincipalCliente.
		/// </summary>
		public void desmarcarImagenPrincipalCliente(string instancia, int numEmpresa, int codcliente)
		{

			try
			{
				AdjuntosClientesDao.desmarcarImagenPrincipalCliente(instancia, numEmpresa, codcliente);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the client's image attachments, as selected by the DAO.
		/// </summary>
		public DataTable obtenerAdjuntosImagnesCliente(string instancia, int numEmpresa, int codcliente)
		{

			try
			{
				return AdjuntosClientesDao.obtenerAdjuntosImagnesCliente(instancia, numEmpresa, codcliente);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Marks the attachment identified by client, line and date as the principal image.
		/// </summary>
		public void actualizarImagenPrincipalCliente(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha)
		{

			try
			{
				AdjuntosClientesDao.actualizarImagenPrincipalCliente(instancia, numEmpresa, icodcli, linea, fecha);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Updates a client attachment and then its property record. nuevaFecha is forwarded to the
		/// DAO alongside the entity. Any failure is logged and replaced with a generic message.
		/// </summary>
		public void actualizarAdjuntosClientes(string instancia, int numEmpresa, Entidades.cliadjun documento, DateTime? nuevaFecha = null)
		{

			try
			{
				AdjuntosClientesDao.actualizarAdjuntosClientes(instancia, numEmpresa, documento, nuevaFecha);
				// Unlike the create path, an origin table already set on the entity is kept, and
				// AdjuntosClientes is used only when it is null.
				documento.idTablaOrigen = (short?)documento.idTablaOrigen ?? (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.OrigenAdjuntoIni.AdjuntosClientes;
				// When fechaHora is empty it takes the attachment date, so the property update
				// always receives a timestamp.
				documento.fechaHora = documento.fechaHora ?? documento.fecha;
				Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al actualizar un adjunto del cliente.");
			}
		
		}

		/// <summary>
		/// Lists the documents attached to one activity in the client's history, which is
		/// identified by client, date and line.
		/// </summary>
		public DataTable obtenerDocumentosHistorialClientes(string instancia, int numEmpresa, int codCliente, DateTime fecha, int linea, bool propiedadesAdjun = false, bool estandarizarCampos = false, Entidades.Operador operador = null)
		{

			try
			{
				return DocumentosHistorialClientesDao.obtenerDocumentosHistorialClientes(instancia, numEmpresa, codCliente, fecha, linea, propiedadesAdjun, estandarizarCampos, operador);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}


		/// <summary>
		/// Full form of the client history documentation query. mostrarDocs is passed in by the
		/// caller here rather than read from configuration.
		/// </summary>
		public DataTable obtenerDocumentacionHistorialClientes(string instancia, int numEmpresa, int codcli, DateTime fecha, int linea, bool mostrarDocs, bool propiedadesAdjun, bool modoAccesoCliente = false, bool estandarizarNombreCampos = false, Entidades.Operador operador = null)
		{

			try
			{
				return DocumentosHistorialClientesDao.obtenerDocumentacionHistorialCliente(instancia, numEmpresa, codcli, fecha, linea, mostrarDocs, propiedadesAdjun, modoAccesoCliente, estandarizarNombreCampos, operador);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Shorter overload that passes propiedadesAdjun as false and leaves the other options at
		/// their defaults.
		/// </summary>
		public DataTable obtenerDocumentacionHistorialClientes(string instancia, int numEmpresa, int codcli, DateTime fecha, int linea, bool mostrarDocs)
		{

			return obtenerDocumentacionHistorialClientes(instancia, numEmpresa, codcli, fecha, linea, mostrarDocs, false);
		}

		/// <summary>
		/// Documentation for an activity in a case file, identified by number, year, date and line.
		/// When mostrarDocs is null the company flag from docsMNactivado is used. For example, a
		/// null argument with bVerDocsMnTodos true sends true to the DAO. An explicit value always
		/// overrides the configuration.
		/// </summary>
		public DataTable obtenerDocumentacionHistorialExpedientes(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea, bool? mostrarDocs =null, bool propiedadesAdjun = false, bool estandarizarNombreCampos = false, Entidades.Operador operador = null)
		{
			try
			{
				mostrarDocs = mostrarDocs ?? docsMNactivado(instancia, numEmpresa);
				return DocumentosHistorialExpedientesDao.obtenerDocumentacionHistorialExpediente(instancia, numEmpresa, inumexp, iyear, fecha, linea, mostrarDocs.Value, propiedadesAdjun, estandarizarNombreCampos: estandarizarNombreCampos, operador: operador);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Client-facing variant of the case-file documentation query. The relation table is chosen
		/// from the caller's role, and the client code is passed with modoAccesoCliente set to true
		/// so the DAO can limit results to that client. Properties are never requested and no
		/// operator is passed.
		/// </summary>
		public DataTable obtenerDocumentacionHistorialExpedientesRelacionadoModoCliente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea, int icodcli, Servicios.ServicioComun.LoginResult.tipoRol tipoCli, bool estandarizarNombreCampos = false)
		{
			try
			{
				bool docsMNact = docsMNactivado(instancia, numEmpresa);
				string tablarelacionada = ServicioExpedientes.ServicioExpedientes.obtenerNombreTablaRelacionExpPorTipoRol(tipoCli);
				return DocumentosHistorialExpedientesDao.obtenerDocumentacionHistorialExpediente(instancia, numEmpresa, inumexp, iyear, fecha, linea, docsMNact, false, tablaRelExpCli: tablarelacionada, icodcli: icodcli, modoAccesoCliente: true, estandarizarNombreCampos: estandarizarNombreCampos);


			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Lists the attachments of one activity in the client's history, identified by client,
		/// date and line.
		/// </summary>
		public DataTable obtenerAdjuntosHistorialClientes(string instancia, int numEmpresa, int codCliente, DateTime fecha, int linea, bool propiedadesAdjun = false, bool estandarizarCampos = false)
		{

			try
			{
				return AdjuntosHistorialClientesDao.obtenerAdjuntosHistorialClientes(instancia, numEmpresa, codCliente, fecha, linea, propiedadesAdjun, estandarizarCampos);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the attachments and documents of one client activity together, as combined by
		/// the DAO.
		/// </summary>
		public DataTable obtenerAdjuntosYDocumentosActuacionCliente(string instancia, int numEmpresa, int codCliente, DateTime fecha, int linea)
		{

			try
			{
				return AdjuntosHistorialClientesDao.obtenerAdjuntosYDocumentosActuacion(instancia, numEmpresa, codCliente, fecha, linea);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Creates a document on a client history activity. It follows the same insert, stamp,
		/// properties and activity sequence as crearAdjuntoClientes, using the
		/// DocumentosHistorialClientes origin.
		/// </summary>
		public int crearDocumentoHistorialClientes(string instancia, int numEmpresa, Entidades.clidcto clidcto)
		{

			try
			{
				int registrosafectados = 0;

				registrosafectados = DocumentosHistorialClientesDao.Create(instancia, numEmpresa, clidcto);

				clidcto.idTablaOrigen = (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.OrigenAdjuntoIni.DocumentosHistorialClientes;
				clidcto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);

				Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, clidcto);

				// The cast to int? lets a null creator fall back to user 0 for the automatic
				// activity.
				var actHistorialAuxContacto = new ActuaciAutomaticaAux(instancia, numEmpresa, null, (int?)clidcto.creadoporcodsubusu ?? 0, ActuaciAutomaticaAux.TipoActuaciAuto.CrearAdjuntos);
				actHistorialAuxContacto.CrearActuacionAutomatica(clidcto.icodcli);

				return registrosafectados;

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Removes a history document by id and then deletes its property records filtered by the
		/// DocumentosHistorialClientes origin. Passing the origin keeps properties from other
		/// origins that may share the same id.
		/// </summary>
		public void borrarDocumentoHistorialClientes(string instancia, int numEmpresa, int idadjun)
		{

			try
			{
				DocumentosHistorialClientesDao.Remove(instancia, numEmpresa, idadjun);

				Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, idadjun, (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.OrigenAdjuntoIni.DocumentosHistorialClientes);
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Removes a history document by its full key of client, activity line and date, and
		/// document date and line. This overload makes no call to delete property records.
		/// </summary>
		public void borrarDocumentoHistorialClientes(string instancia, int numEmpresa, int codCliente, int lineaActuacion, DateTime fechaActuacion, DateTime fechaDcto, int lineaDcto)
		{

			try
			{
				DocumentosHistorialClientesDao.Remove(instancia, numEmpresa, codCliente, lineaActuacion, fechaActuacion, fechaDcto, lineaDcto);
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Note the parameter order: lineaDcto comes before fechaDcto here, the reverse of the
		/// Remove overload above. A not-found error is turned into "Documento no encontrado" and
		/// any other error into a generic message, so the original exception type is lost.
		/// </summary>
		public Entidades.clidcto buscarDocumentoHistorialClientes(string instancia, int numEmpresa, int codCliente, int lineaActuacion, DateTime fechaActuacion, int lineaDcto, DateTime fechaDcto)
		{
			try
			{
				return DocumentosHistorialClientesDao.Find(instancia, numEmpresa, codCliente, lineaActuacion, fechaActuacion, lineaDcto, fechaDcto);
			}
			catch (System.Management.Instrumentation.InstanceNotFoundException ex)
			{
				Logs.LogManager.RecordMessage(ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Documento no encontrado");
			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al buscar un documento de historial de clientes");
			}
		}

		/// <summary>
		/// Id-based lookup. Unlike the composite-key overload, the DAO exception is rethrown as it
		/// is.
		/// </summary>
		public Entidades.clidcto buscarDocumentoHistorialClientes(string instancia, int numEmpresa, int idAdjun)
		{
			try
			{
				return DocumentosHistorialClientesDao.buscarPorId(instancia, numEmpresa, idAdjun);
			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Updates a history document and then its properties. The origin is always overwritten
		/// with DocumentosHistorialClientes, whereas actualizarAdjuntosClientes keeps an existing
		/// origin.
		/// </summary>
		public void actualizarDocumentoHistorialClientes(string instancia, int numEmpresa, Entidades.clidcto documento, DateTime? nuevaFecha =null)
		{
			try
			{
				DocumentosHistorialClientesDao.Update(instancia, numEmpresa, documento, nuevaFecha);

				// An empty fechaHora takes the document date before the property update.
				documento.fechaHora = documento.fechaHora ?? documento.fecha;
				documento.idTablaOrigen = (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.OrigenAdjuntoIni.DocumentosHistorialClientes;

				Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al actualizar un documento del historial del cliente.");
			}

		}

		/// <summary>
		/// Creates an attachment on a client history activity, with the AdjuntosHistorialClientes
		/// origin, the default route type and an automatic activity. A null creator is recorded as
		/// 0.
		/// </summary>
		public int crearAdjuntoHistorialClientes(string instancia, int numEmpresa, Entidades.cliimage cliimage)
		{

			try
			{
				int registrosafectados = AdjuntosHistorialClientesDao.Create(instancia, numEmpresa, cliimage);

				cliimage.idTablaOrigen = (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.OrigenAdjuntoIni.AdjuntosHistorialClientes;
				cliimage.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);

				Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, cliimage);

				var actHistorialAuxContacto = new ActuaciAutomaticaAux(instancia, numEmpresa, null, (int?)cliimage.creadoporcodsubusu ?? 0, ActuaciAutomaticaAux.TipoActuaciAuto.CrearAdjuntos);
				actHistorialAuxContacto.CrearActuacionAutomatica(cliimage.icodcli);

				return registrosafectados;

			}
			catch (Exception ex)
			{
				Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
				// Any failure, including one in the property or activity steps after the insert,
				// reaches the caller only as "Fallo al importar archivo". The details are in the
				// log.
				throw new Exception("Fallo al importar archivo");
			}
		}
	}
}
