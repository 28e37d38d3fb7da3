/*
 * Stores Lexnet messages and their catalogue data in the company SQL Server database, and files a
 * downloaded message into a case by linking it to an activity line and copying its attachments
 * into the case's attachment folder. Both transferirMensaje overloads go through asociarMensaje,
 * which completes the activity's court, writes the association, marks the message as associated
 * and then calls copiarAdjuntosActuacion; the resulting flag comes back to the caller as the out
 * parameter enviarCorreo. Every query resolves its connection through
 * ObtenerConfiguracion.getConexionEmpresa, using the instance and company number carried by
 * PropiedadesLexnet. The remaining methods are parameterised reads and writes for procedure types,
 * sender activation, destinations, signers and attachment checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Linq;
using System.IO;
using Modelo.Lexnet.Entidades;
using Modelo.DAOs.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Entidades;
using Modelo.Entidades.Interfaces;
using Modelo.Lexnet.Datos;
using Modelo.Conversores;
using Modelo.Configuracion;
using Modelo.Documentos.PDF;
using Modelo.Logs;

namespace Modelo.Lexnet.Servicios
{
	public partial class ServicioDatos
	{

		/// <summary>
		/// Inserts one message row and returns its id. The message object is changed in place: it
		/// may get a new idLexnet and a default asociado, so the caller's instance matches what was
		/// written.
		/// </summary>
		public long crearMensaje(PropiedadesLexnet propiedades, LexnetMensajes mensaje)
		{
			// Zero means no id has been assigned yet, so crearId supplies one; a nonzero id is
			// inserted as given.
			if (mensaje.idLexnet == 0)
			{
				mensaje.idLexnet = crearId();
            }

            // A null asociado is stored as 0. asociarMensaje later compares it with 1 through
            // GetValueOrDefault and rewrites the message only when it differs.
            if (!mensaje.asociado.HasValue) mensaje.asociado = 0;

			// The column list and the VALUES list must keep the same order and count, and each
			// @name must match a parameter built by crearParametrosMensaje. Adding a column means
			// editing all three places.
			string consulta = " INSERT INTO [LexnetMensajes] " 
                +" (" 
                +"     idLexnet," 
                +"     inumexp," 
                +"     iyear," 
                +"     dfechaact," 
                +"     linea," 
                +"     subusu," 
                +"     idCarpeta," 
                +"     fechaDescarga," 
                +"     dnOrigen," 
                +"     asunto," 
                +"     numeroProcedimiento," 
                +"     codigoTipoProcedimiento," 
                +"     referencia," 
                +"     idExterno," 
                +"     nombreSistema," 
                +"     fechaEnvio," 
                +"     tipoMensaje," 
                +"     leido," 
                +"     idCarpetaMN," 
                +"     estado," 
                +"     asociado," 
                +"     idAcuse," 
                +"     nig," 
                +"     idOrden," 
                +"     codigoMateria," 
                +"     descripMateria," 
                +"     tipoCuantia," 
                +"     importeCuantia," 
                +"     reconvencion," 
                +"     gastoPropuesto," 
                +"     intereses," 
                +"     total," 
                +"     esViolenciaGenero," 
                +"     esViolenciaDomestica," 
                +"     localidad," 
                +"     fechaDelito," 
                +"     horaDelito," 
                +"     esDetenido," 
                +"     esPreso," 
                +"     expedienteAnyos," 
                +"     expedienteNumero," 
                +"     organismo," 
                +"     objetoRecurso," 
                +"     fechaAcuerdo," 
                +"     aceptado," 
                +"     fechaAceptado," 
                +"     descripcionRechazo," 
                +"     esPieza," 
                +"     numeroPieza," 
                +"     numeroProcedimientoOrigen," 
                +"     idMensajeCorreccion," 
                +"     idOrdenEjecucion," 
                +"     urgente," 
                +"     documentacionIncompleta," 
                +"     NIF," 
                +"     nombreOrden," 
                +"     juzgadoGuardia," 
                +"     pendienteImprimir," 
                +"     codigoTipoProcedimientoOrigen," 
                +"     dnOrigenEjecucion," 
                +"     codigoResolucion," 
                +"     descripcionResolucion," 
                +"     fechaResolucion," 
                +"     numeroResolucion," 
                +"     resolucionBis," 
                +"     codigoTipoProcedimientoOrganoOrigen," 
                +"     numeroProcedimientoOrganoOrigen," 
                +"     articulo882," 
                +"     articulo883," 
                +"     idLexnetReal," 
                +"     idTipoMarca," 
                +"     idAvantius," 
                +"     idVereda," 
                +"     idJustiziaSIP " 
                +" ) " 
                +" VALUES " 
                +" (" 
                +"     @idLexnet," 
                +"     @inumexp," 
                +"     @iyear," 
                +"     @dfechaact," 
                +"     @linea," 
                +"     @subusu," 
                +"     @idCarpeta," 
                +"     @fechaDescarga," 
                +"     @dnOrigen," 
                +"     @asunto," 
                +"     @numeroProcedimiento," 
                +"     @codigoTipoProcedimiento," 
                +"     @referencia," 
                +"     @idExterno," 
                +"     @nombreSistema," 
                +"     @fechaEnvio," 
                +"     @tipoMensaje," 
                +"     @leido," 
                +"     @idCarpetaMN," 
                +"     @estado," 
                +"     @asociado," 
                +"     @idAcuse," 
                +"     @nig," 
                +"     @idOrden," 
                +"     @codigoMateria," 
                +"     @descripMateria," 
                +"     @tipoCuantia," 
                +"     @importeCuantia," 
                +"     @reconvencion," 
                +"     @gastoPropuesto," 
                +"     @intereses," 
                +"     @total," 
                +"     @esViolenciaGenero," 
                +"     @esViolenciaDomestica," 
                +"     @localidad," 
                +"     @fechaDelito," 
                +"     @horaDelito," 
                +"     @esDetenido," 
                +"     @esPreso," 
                +"     @expedienteAnyos," 
                +"     @expedienteNumero," 
                +"     @organismo," 
                +"     @objetoRecurso," 
                +"     @fechaAcuerdo," 
                +"     @aceptado," 
                +"     @fechaAceptado," 
                +"     @descripcionRechazo," 
                +"     @esPieza," 
                +"     @numeroPieza," 
                +"     @numeroProcedimientoOrigen," 
                +"     @idMensajeCorreccion," 
                +"     @idOrdenEjecucion," 
                +"     @urgente," 
                +"     @documentacionIncompleta," 
                +"     @NIF," 
                +"     @nombreOrden," 
                +"     @juzgadoGuardia," 
                +"     @pendienteImprimir," 
                +"     @codigoTipoProcedimientoOrigen," 
                +"     @dnOrigenEjecucion," 
                +"     @codigoResolucion," 
                +"     @descripcionResolucion," 
                +"     @fechaResolucion," 
                +"     @numeroResolucion," 
                +"     @resolucionBis," 
                +"     @codigoTipoProcedimientoOrganoOrigen," 
                +"     @numeroProcedimientoOrganoOrigen," 
                +"     @articulo882," 
                +"     @articulo883," 
                +"     @idLexnetReal," 
                +"     @idTipoMarca," 
                +"     @idAvantius," 
                +"     @idVereda," 
                +"     @idJustiziaSIP " 
                +" ) ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, crearParametrosMensaje(mensaje));

			return mensaje.idLexnet;
		}
		
		/// <summary>
		/// Removes only the LexnetMensajes row with this id; the statement touches no other table.
		/// </summary>
		public void borrarMensaje(PropiedadesLexnet propiedades, long idLexnet)
		{
			string consulta = "DELETE LexnetMensajes WHERE idLexnet = @idLexnet";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idLexnet));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Returns the addresses flagged principal with origen 1 whose codigo is the given lawyer
		/// code, in the order the database returns them, or an empty list when nothing matches.
		/// </summary>
		public List<string> obtenerDiremailsAbogado(PropiedadesLexnet propiedades, int icodabo)
		{
			string consulta = " SELECT email FROM diremail WHERE origen = 1 AND principal = 1 AND codigo = @icodabo ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "icodabo", icodabo));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
			List<string> emails = new List<string>();

			foreach (DataRow fila in tabla.Rows)
			{
				// A DBNull email becomes an empty string, because DBNull.ToString() returns "".
				emails.Add(fila[0].ToString());
			}

			return emails;
		}

		/// <summary>
		/// Builds the activity description, always cut to 255 characters. Examples: Notificacion
		/// gives PrefijoActuacion + asunto; Avantius gives "Escrito Avantius: " + asunto; Acuse
		/// gives "Escrito Enviado Lexnet: " + asunto; Personacion with estado Recibido gives its
		/// description + " Recibida Lexnet: " + asunto.
		/// </summary>
		public string obtenerPrefijoDescripcion(PropiedadesLexnet propiedades, LexnetMensajes mensaje)
		{
			string descripcion = "";
			// Holds the gender ending appended to "Recibid"/"Enviad". Only Itineracion and
			// Personacion switch it to "a"; every other type keeps "o".
			string texto = "o";

			// A tipoMensaje text that matches no enum description maps to Nulo. Nulo falls through
			// the switch and is labelled like any other type.
			CatalogosLexnet.TipoMensaje tipo = mensaje.tipoMensaje.EnumFromDescription(CatalogosLexnet.TipoMensaje.Nulo);
			if (tipo == CatalogosLexnet.TipoMensaje.Notificacion)
			{
				descripcion = propiedades.PrefijoActuacion;
			}
			else
			{
				switch (tipo)
				{
					case CatalogosLexnet.TipoMensaje.Avantius:
						// These three types return straight away, so they never get the
						// received/sent suffix or " Lexnet: ".
						return ("Escrito Avantius: " + mensaje.asunto).truncar(255);
					case CatalogosLexnet.TipoMensaje.Vereda:
						return ("Escrito Vereda: " + mensaje.asunto).truncar(255);
					case CatalogosLexnet.TipoMensaje.JustiziaSIP:
						return ("Escrito JustiziaSIP: " + mensaje.asunto).truncar(255);
					case CatalogosLexnet.TipoMensaje.Acuse:
						descripcion = "Escrito Enviado";
						break;
					case CatalogosLexnet.TipoMensaje.Itineracion:
					case CatalogosLexnet.TipoMensaje.Personacion:
						texto = "a";
						break;
				}
				// Acuse keeps its fixed "Escrito Enviado". Every other type replaces descripcion
				// with its enum description.
				if (tipo != CatalogosLexnet.TipoMensaje.Acuse)
				{
					descripcion = tipo.ToDescription();
					// Only estado Recibido counts as received; any other value, including unknown
					// ones, is labelled as sent.
					estadoMensaje estado = (estadoMensaje)mensaje.estado;
					if (estado == estadoMensaje.Recibido)
						descripcion = descripcion + " Recibid" + texto;
					else
						descripcion = descripcion + " Enviad" + texto;
				}

				// Reached by every non-notification type except the three early returns, Acuse
				// included.
				descripcion += " Lexnet: ";
			}

			return (descripcion + mensaje.asunto).truncar(255);
		}

		/// <summary>
		/// Creates a new activity line in the case, stamped with the current date and time, and
		/// links the message to it. The follow-up date is the send date, or the download date when
		/// there is no send date. Returns the new line number.
		/// </summary>
		public int transferirMensaje(PropiedadesLexnet propiedades, LexnetMensajes mensaje, int inumexp, int iyear, bool agenda, bool diashabiles, AsociacionAdjuntos tipoAsociacion, out bool enviarCorreo)
		{
			string descripcion = obtenerPrefijoDescripcion(propiedades, mensaje);
			DateTime ahora = DateTime.Now;
			DateTime fecha = ahora.Date;
			DateTime hora = Fechas.obtenerHoraEnDateTime(ahora);
			// When fechaEnvio is null, fechaDescarga must have a value, or .Value throws
			// InvalidOperationException.
			DateTime fechaSeguimiento = mensaje.fechaEnvio?.Date ?? mensaje.fechaDescarga.Value.Date;
			// Only notifications are moved forward by one working day, and only when SumarDiaHabil
			// is on; the calculation is done by CalcularProximaFechaLaborable for this case.
			if (propiedades.SumarDiaHabil && mensaje.tipoMensaje == CatalogosLexnet.TipoMensaje.Notificacion.ToDescription())
				fechaSeguimiento = ServicioExpedientes.CalcularProximaFechaLaborable(propiedades.instancia, propiedades.numEmpresa, inumexp, iyear, fechaSeguimiento, 1, true, true);
			// The line number returned here identifies the activity for the association and for
			// the attachment records.
			int linea = GlobalesLexnet.servicioLexnet.crearActuacion(propiedades, inumexp, iyear, descripcion, fecha, hora, fechaSeguimiento, agenda, diashabiles);

			enviarCorreo = asociarMensaje(propiedades, mensaje, inumexp, iyear, linea, fecha, fecha, tipoAsociacion);

			// The out flag is also true whenever CORREO_AUTOMATICO is on, whatever asociarMensaje
			// returned.
			enviarCorreo = enviarCorreo || propiedades.CORREO_AUTOMATICO;

			return linea;
		}

		/// <summary>
		/// Links the message to an activity line that already exists, using the caller's activity
		/// and document dates. This overload always associates every attachment.
		/// </summary>
		public int transferirMensaje(PropiedadesLexnet propiedades, LexnetMensajes mensaje, int inumexp, int iyear, int linea, DateTime dfechaact, DateTime dfechaDocumento, out bool enviarCorreo)
		{
			enviarCorreo = asociarMensaje(propiedades, mensaje, inumexp, iyear, linea, dfechaact, dfechaDocumento, AsociacionAdjuntos.Todos);

			enviarCorreo = enviarCorreo || propiedades.CORREO_AUTOMATICO;

			return linea;
		}

		/// <summary>
		/// Links the message to the activity at dfechaact/linea and copies attachments. The order
		/// matters: the court is completed and the association written before copying, so the copy
		/// step sees the new association.
		/// </summary>
		private bool asociarMensaje(PropiedadesLexnet propiedades, LexnetMensajes mensaje, int inumexp, int iyear, int linea, DateTime dfechaact, DateTime dfechaDocumento, AsociacionAdjuntos tipoAsociacion)
		{
			segexp actuacion = ServicioHistorial.buscarActuacionExpediente(propiedades.instancia, propiedades.numEmpresa, inumexp, iyear, dfechaact, linea);
			// When the activity has no court, it takes the case court marked principal. If there
			// is none, FirstOrDefault returns null and the activity is left as it was.
			if (actuacion.codjuzga == null)
			{
				DataTable juzgados = ServicioJuzgados.obtenerJuzgadosExpediente(propiedades.instancia, propiedades.numEmpresa, inumexp, iyear);
				DataRow fila = juzgados.AsEnumerable().Where(myRow => myRow.Field<bool>("principal")).FirstOrDefault();
				if (fila != null)
				{
					// These unboxing casts need both columns to hold int values; a DBNull or
					// another numeric type would throw InvalidCastException.
					actuacion.lineajuzga = (int?)fila["linea"];
					actuacion.codjuzga = (int?)fila["codjuzga"];
					ServicioHistorial.actualizarActuacionExpediente(propiedades.instancia, propiedades.numEmpresa, actuacion);
				}
			}

			// The association row stores the case as dcto/ano and the activity as
			// fechaseg/lineaseg.
			LexnetAsociacion asociacion = new LexnetAsociacion();
			asociacion.idLexnet = mensaje.idLexnet;
			asociacion.dcto = inumexp;
			asociacion.ano = iyear;
			asociacion.fechaseg = dfechaact;
			asociacion.lineaseg = linea;

			GlobalesLexnet.servicioLexnet.asociarMensaje(propiedades, asociacion);

			// The message is rewritten only when asociado is not already 1, which avoids a
			// redundant update on repeat transfers.
			if (mensaje.asociado.GetValueOrDefault() != 1)
			{
				mensaje.asociado = 1;
				GlobalesLexnet.servicioLexnet.actualizarMensaje(propiedades, mensaje);
			}

			config configuracion = ServicioComun.obtenerConfiguracionEmpresa(propiedades.instancia, propiedades.numEmpresa);
			// The result is true only when the copy step returned true and CORREO_AUTOMATICO is
			// on.
			return copiarAdjuntosActuacion(propiedades, mensaje, actuacion, false, configuracion, dfechaDocumento, tipoAsociacion) && propiedades.CORREO_AUTOMATICO;
		}

		/// <summary>
		/// Copies the message's attachments into the case folder and records each new copy on the
		/// activity. Returns false when the case is not found. Otherwise it returns true unless an
		/// existing association already links this message to the same case number and year.
		/// </summary>
		public bool copiarAdjuntosActuacion(PropiedadesLexnet propiedades, LexnetMensajes mensaje, segexp actuacion, bool sobrescribirAdjuntos, config configuracion, DateTime? dfechaDocumento = null, AsociacionAdjuntos tipoAsociacion = AsociacionAdjuntos.Todos)
		{
			expedien expediente = ServicioExpedientes.buscarExpediente(propiedades.instancia, propiedades.numEmpresa, actuacion.inumexp, actuacion.iyear, true);
			if (expediente == null) return false;

			List<LexnetAsociacion> asociaciones = GlobalesLexnet.servicioLexnet.obtenerAsociacionesExpediente(propiedades, mensaje.idLexnet);

			bool enviarCorreo = true;
			foreach (LexnetAsociacion asociacion in asociaciones)
			{
				if (asociacion.dcto == actuacion.inumexp && asociacion.ano == actuacion.iyear)
				{
					enviarCorreo = false;
					break;
				}
			}
			
			// For an accepted message with COPIAR_SOLO_ACUSE on, the caller's choice is overridden
			// and only the 1111 attachment is processed.
			if (mensaje.aceptado == aceptadoMensaje.Aceptado && propiedades.COPIAR_SOLO_ACUSE)
				tipoAsociacion = AsociacionAdjuntos.SoloJustificante;

			string carpetacliente = "";
			if ((expediente.codcliente ?? 0) > 0)
			{
				clientes cliente = ServicioClientes.buscarCliente(propiedades.instancia, propiedades.numEmpresa, expediente.codcliente.Value, true);
				if (cliente != null)
					carpetacliente = cliente.snombrecli.corregirNombreFichero();
			}
			// Without a client name, the folder is the current year followed by the current
			// culture's short month name. With a name, it is "<client>\Exp<expediente><iyear>";
			// for example, client "Perez" and expediente 15 give "Perez\Exp15" followed by the
			// year.
			string carpetaExpediente = (string.IsNullOrEmpty(carpetacliente)) ? System.DateTime.Now.Year + System.DateTime.Now.ToString("MMM") : carpetacliente + "\\" + "Exp" + expediente.expediente + expediente.iyear;
			// The trailing backslash lets later code append file names to dirExpediente by plain
			// concatenation.
			carpetaExpediente = carpetaExpediente + "\\";

			propiedadesAdjun.ETipoRuta tipoRutaDefecto = ObtenerConfiguracion.TipoRutaDefecto(propiedades.instancia);
			string dirExpediente = Path.Combine(ObtenerConfiguracion.directorio(propiedades.instancia, propiedades.numEmpresa, ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, tipoRutaDefecto), carpetaExpediente);
			// CreateDirectory also creates any missing parent folders, such as the client folder.
			if (!Directory.Exists(dirExpediente))
				Directory.CreateDirectory(dirExpediente);

			// This directory is joined to the file names without a separator, so the value is
			// expected to end with one.
			string directorio = ConfiguracionLexnet.getDirectorioAdjuntos(propiedades, mensaje.idLexnet);
			DataTable adjuntos = GlobalesLexnet.servicioLexnet.obtenerAdjuntos(propiedades, mensaje.idLexnet);

			// When no attachment rows exist yet, they are fetched once and read again. If the
			// table is still empty, the loop does nothing.
			if (adjuntos.Rows.Count == 0)
			{
				GlobalesLexnet.servicioLexnet.recuperarAdjuntos(propiedades, mensaje.idLexnet);
				adjuntos = GlobalesLexnet.servicioLexnet.obtenerAdjuntos(propiedades, mensaje.idLexnet);
			}

			// Rows are processed from the last one to the first.
			for (int posicion = adjuntos.Rows.Count - 1; posicion >= 0; posicion--)
			{
				DataRow adjunto = adjuntos.Rows[posicion];

				int idAdjunto = Convert.ToInt32(adjunto["idAdjunto"]);
				// In SoloJustificante mode every attachment except idAdjunto 1111 is skipped.
				if (tipoAsociacion == AsociacionAdjuntos.SoloJustificante && idAdjunto != 1111)
					continue;
				int i = 1;

				string nombreArchivoOrigen = adjunto["nombreAdjunto"].ToString();
				// Destination names always get a numeric suffix that starts at 1. For example,
				// "auto.pdf" becomes "auto(1).pdf", or "auto(2).pdf" when that file already
				// exists; "nota" with no extension becomes "nota(1)".
				string nombreArchivoDestino = Path.GetFileNameWithoutExtension(nombreArchivoOrigen) + "(" + i + ")" + (Path.HasExtension(nombreArchivoOrigen) ? Path.GetExtension(nombreArchivoOrigen) : "");
				string ficheroDestino = dirExpediente + nombreArchivoDestino;
				// In overwrite mode the name stays at suffix (1) and is never advanced.
				while (!sobrescribirAdjuntos && File.Exists(ficheroDestino))
				{
					i++;
					nombreArchivoDestino = Path.GetFileNameWithoutExtension(nombreArchivoOrigen) + "(" + i + ")" + (Path.HasExtension(nombreArchivoOrigen) ? Path.GetExtension(nombreArchivoOrigen) : "");
					ficheroDestino = dirExpediente + nombreArchivoDestino;
				}

				// When the source file is missing, nothing is copied or recorded, but the header
				// step below still runs against ficheroDestino.
				if (File.Exists(directorio + nombreArchivoOrigen))
				{
					// Overwrite mode replaces only an existing .PDF destination and adds no new
					// attachment record. Any other case skips the rest of the iteration, header
					// step included.
					if (sobrescribirAdjuntos)
					{
						if (File.Exists(ficheroDestino) && Path.GetExtension(ficheroDestino).ToUpper() == ".PDF")
							File.Copy(directorio + nombreArchivoOrigen, ficheroDestino, true);
						else
							continue;
					}
					else
					{
						// Because of the loop above the destination does not exist here, so Copy
						// without overwrite succeeds. dfechaDocumento.Value throws if the caller
						// left the optional date null; asociarMensaje always supplies it.
						File.Copy(directorio + nombreArchivoOrigen, ficheroDestino);
						// The recorded path is relative to the attachment root: the case folder
						// plus the file name.
						GlobalesLexnet.servicioLexnet.crearAdjuntoActuacion(propiedades, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact, actuacion.linea, dfechaDocumento.Value, nombreArchivoDestino, carpetaExpediente + nombreArchivoDestino);
					}
				}

				// Either configuration flag turns on the header step. A failure is logged as a
				// warning and does not stop the other attachments.
				if (configuracion != null
					&& (configuracion.bInsertCabeceraExpDocsLexnet || configuracion.bInsertarCaratulaEnDocumentosPDF)
				)
				{
					try
					{
						DateTime? fechaFichero = null;
						// InsertarFechaActuacionEnCabeceraPDF chooses between the activity date
						// and the notification date; a null result falls back to dfechaact.
						if (propiedades.InsertarFechaActuacionEnCabeceraPDF) fechaFichero = actuacion?.dfechaact;
						else fechaFichero = actuacion?.dfechanotificacion;

						PDFAux.anhadirEncabezadoExpedienteAPDF(propiedades.instancia, propiedades.numEmpresa, ficheroDestino, actuacion.inumexp, actuacion.iyear, fechaFichero ?? actuacion.dfechaact, mensaje.idLexnetReal, mensaje.idLexnet, configuracion, propiedades, actuacion?.id);
					}
					catch (Exception ex)
					{
						LogManager.RecordMessage(string.Format("Error al añadir el encabezado del expediente al fichero '{0}' (idMensaje {1}): {2}", ficheroDestino, mensaje.idLexnet, ex.ToString()), LogManager.MessageType.WARNING);
					}
				}
			}

			// The message's NIG is copied to the case only when the case has none and the message
			// has one, so an existing NIG is never overwritten.
			if (string.IsNullOrEmpty(expediente.NIG) && !string.IsNullOrEmpty(mensaje.nig))
			{
				GlobalesLexnet.servicioLexnet.actualizarNigExpediente(propiedades, expediente, mensaje.nig);
			}

			return enviarCorreo;
		}

		/// <summary>
		/// True only when exactly one row matches; zero rows, or several rows, give false.
		/// </summary>
		public bool existeTipoProcedimiento(PropiedadesLexnet propiedades, string codigo)
		{
			string consulta = "SELECT codigo FROM LexnetTiposProcedimiento WHERE codigo = @codigo";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "codigo", codigo));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
			return (tabla.Rows.Count == 1);
		}

		public void crearTipoProcedimiento(PropiedadesLexnet propiedades, string codigo, string texto, bool leyAntigua)
		{
			string consulta = "INSERT INTO LexnetTiposProcedimiento (codigo, texto, leyAntigua) VALUES (@codigo, @texto, @leyAntigua)";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "codigo", codigo));
			parametros.Add(new Parametro(DbType.String, "texto", texto));
			// leyAntigua is stored as 1 or 0; getLexnettiposprocedimientoFromDataRow reads it back
			// as true only for 1.
			parametros.Add(new Parametro(DbType.Int16, "leyAntigua", leyAntigua ? 1 : 0));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Marks the dn/codigo pair as active: if exactly one row exists it is set to activo = 1,
		/// and any other count leads to an insert. The same parameter list serves the read and both
		/// writes.
		/// </summary>
		public void activarSujetoProcedimiento(PropiedadesLexnet propiedades, string dn, string codigo)
		{
			//comprobar si ya existe
			string consulta = "SELECT dn, codigo FROM LexnetSujetosTipos WHERE dn = @dn and codigo = @codigo";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "dn", dn));
			parametros.Add(new Parametro(DbType.String, "codigo", codigo));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
			bool repetido = tabla.Rows.Count == 1;

			if (repetido)
			{
				consulta = "UPDATE LexnetSujetosTipos SET activo = 1 WHERE dn = @dn and codigo = @codigo";
				FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
			}
			else
			{
				consulta = "INSERT INTO LexnetSujetosTipos (dn, codigo, activo) VALUES (@dn, @codigo, 1)";
				FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
			}
		}

		/// <summary>
		/// Maps one row to a procedure type. A null leyAntigua reads as false, because null is not
		/// equal to 1.
		/// </summary>
		private LexnetTipoProcedimiento getLexnettiposprocedimientoFromDataRow(DataRow fila)
		{
			LexnetTipoProcedimiento LexnetTipoProcedimientoElem = new LexnetTipoProcedimiento();
			LexnetTipoProcedimientoElem.codigo = Convert.ToString(fila["codigo"]);
			LexnetTipoProcedimientoElem.texto = FactoriaConexionSqlServer.getNullableString(fila["texto"]);
			LexnetTipoProcedimientoElem.leyAntigua = FactoriaConexionSqlServer.getNullableShort(fila["leyAntigua"]) == 1;

			return LexnetTipoProcedimientoElem;
		}

		/// <summary>
		/// Returns null when no row matches. When several rows match, the first one returned is
		/// used.
		/// </summary>
		public LexnetTipoProcedimiento buscarTipoProcedimiento(PropiedadesLexnet propiedades, string codigo)
		{
			string consulta = "SELECT * FROM LexnetTiposProcedimiento WHERE codigo = @codigo";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "codigo", codigo));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
			if (tabla.Rows.Count == 0) return null;

			return getLexnettiposprocedimientoFromDataRow(tabla.Rows[0]);
		}

		/// <summary>
		/// Lists the procedure types linked to the sender dn that also exist in the catalogue,
		/// ordered by code. The query does not filter on activo, so inactive links are returned as
		/// well.
		/// </summary>
		public List<LexnetTipoProcedimiento> obtenerTiposProcedimiento(PropiedadesLexnet propiedades, string dn)
		{
			List<LexnetTipoProcedimiento> tipos = new List<LexnetTipoProcedimiento>();
			string consulta = "SELECT LexnetSujetosTipos.codigo, texto, leyAntigua FROM LexnetSujetosTipos "
							+ "inner join LexnetTiposProcedimiento on LexnetSujetosTipos.codigo = LexnetTiposProcedimiento.codigo "
							+ "Where dn = @dn order by LexnetSujetosTipos.codigo ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "dn", dn));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);

			foreach (DataRow fila in tabla.Rows)
			{
				tipos.Add(getLexnettiposprocedimientoFromDataRow(fila));
			}

			return tipos;
		}

		public void asociarDestinoAMensaje(PropiedadesLexnet propiedades, string dnDestino, long idMensaje, bool esCopia)
		{
			// Repeat calls for the same message and destination insert nothing, and the esCopia
			// value of an existing row is left unchanged.
			string consulta = "IF NOT EXISTS (SELECT * FROM LexnetDestinosMensaje WHERE idLexnet = @idLexnet AND dnDestino = @dnDestino) "
							+ "INSERT INTO LexnetDestinosMensaje (idLexnet, dnDestino, esCopia) VALUES (@idLexnet, @dnDestino, @esCopia)";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));
			parametros.Add(new Parametro(DbType.String, "dnDestino", dnDestino));
			parametros.Add(new Parametro(DbType.Int16, "esCopia", esCopia ? 1 : 0));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
		}

		public void asociarFirmanteAMensaje(PropiedadesLexnet propiedades, string dnFirmante, long idMensaje)
		{
			// Repeat calls for the same message and signer insert nothing.
			string consulta = "IF NOT EXISTS (SELECT * FROM LexnetFirmantesMensaje WHERE idLexnet = @idLexnet AND dnFirmante = @dnFirmante) "
							+ "INSERT INTO LexnetFirmantesMensaje (idLexnet, dnFirmante) VALUES (@idLexnet, @dnFirmante)";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));
			parametros.Add(new Parametro(DbType.String, "dnFirmante", dnFirmante));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros);
		}

		public bool existeAdjuntoLexnet(PropiedadesLexnet propiedades, int idAdjunto, long idMensaje)
		{
			string consulta = "SELECT COUNT(*) FROM LexnetAdjuntos WHERE idAdjunto = @idAdjunto AND idLexnet = @idLexnet";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idAdjunto", idAdjunto));
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));

			// The last argument, 0, is passed to ejecutarConsultaValorUnico as a default value;
			// the method returns true when the count is above zero.
			int cantidad = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, parametros, 0);
			return (cantidad > 0);
		}
	}
}
