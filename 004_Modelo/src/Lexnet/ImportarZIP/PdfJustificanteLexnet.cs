/*
 * Parses a LexNET receipt PDF into a message, its parties and its attachment list, and all of the
 * parsing runs inside the constructor. Inicializar first pulls every non-empty text string from
 * the page content streams into cadenas, then each reader finds a label string and reads the
 * strings after it, mostly through buscarSiguiente. This relies on the PDF emitting each label and
 * each value as separate, consecutive strings, and text split across several strings is rejoined
 * by hand in the readers. InicializarMensaje must run first, because the parties and attachments
 * steps set urgente and documentacionIncompleta on the Mensaje it creates. Reading the destination
 * procedure may also create a procedure type through GlobalesLexnet.servicioLexnet.
 */
using DevExpress.Spreadsheet;
using iTextSharp.text.pdf;
using Modelo.Conversores;
using Newtonsoft.Json.Linq;
using PlantillasPDF.Leyes;
using PlantillasPDF.Plantillas;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Modelo.Lexnet.Datos.CatalogosLexnet;
using static Modelo.Lexnet.ImportarZIP.PdfJustificanteLexnet.PdfSujeto;

namespace Modelo.Lexnet.ImportarZIP
{
	public class PdfJustificanteLexnet
	{
		/// <summary>
		/// Labels are compared by exact, case-sensitive equality (or a prefix, where noted) against
		/// whole extracted strings, so a change in the PDF's wording or accents stops the matching
		/// reader from finding anything.
		/// </summary>
		private const string IDLEXNET_TOKEN = "IdLexNet";
		private const string ASUNTO_TOKEN = "Asunto";
		private const string FECHAHORAENVIO_TOKEN = "Fecha-hora envío";
		private const string PROCEDIMIENTODESTINO_TOKEN = "Procedimiento destino";
		/// <summary>
		/// Used only to split the origin-number string that follows a piece line in
		/// leerProcedimientoDestino.
		/// </summary>
		private const string SEPARADORPROCEDIMIENTODESTINO_TOKEN_CON = " Nº: ";
		private const string SEPARADORPROCEDIMIENTODESTINOEXTRA_TOKEN = "(";
		/// <summary>
		/// Separators between the procedure type and its number. Every entry is tested, and the
		/// last one in list order that the text contains wins, so " Nº: " beats " Nº " when both
		/// appear.
		/// </summary>
		private static readonly List<string> LISTASEPARADORPROCEDIMIENTODESTINO = new List<string>(new string[] { " Nº ", " Nº: ", " N ", " N: " });
		/// <summary>
		/// nombreArchivo is split on this character, and its third part is read as the procedure
		/// type code.
		/// </summary>
		private const char SEPARADORNOMBREARCHIVO_TOKEN = '_';
		/// <summary>
		/// Markers that put a piece number after the procedure number on the same line.
		/// </summary>
		private static readonly List<string> LISTASEPARADORNUMEROPIEZA_TOKEN = new List<string>(new string[] { "Nº Pieza:", "N Pieza:" });
		private const string NIG_TOKEN = "NIG";
		private const string TIPOPROCEDIMIENTOORIGEN_TOKEN = "Tipo procedimiento origen";
		private const string NUMPROCEDIMIENTOORIGEN_TOKEN = "Nº procedimiento origen";
		private const string TIPONOTIFICACION_TOKEN = "Mensaje LexNET - Notificación";
		private const string TIPOACUSE_TOKEN = "Mensaje LexNET - Acuse";
		private const string TIPOESCRITO_TOKEN = "Mensaje LexNET - Escrito";
		private const string TIPOEJECUCION_TOKEN = "Mensaje LexNET - Iniciador Ejecución";
		private const string TIPOPERSONACION_TOKEN = "Mensaje LexNET - Personacion";
		private const string REMITENTE_TOKEN = "Remitente";
		private const string DESTINATARIOS_TOKEN = "Destinatarios";
		private const string TRASLADOCOPIAS_TOKEN = "Traslados de copias";
		private const string URGENTE_TOKEN = "Urgente";
		private const string ADJUNTOS_TOKEN = "Documentos";
		private const string DOCUMENTACIONINCOMPLETA_TOKEN = "Documentación incompleta por tamaño";
		private const string ORGANO_TOKEN = "Órgano";
		private const string TIPOORGANO_TOKEN = "Tipo de órgano";
		private const string COLEGIOPROCURADORES_TOKEN = "Colegio de Procuradores";
		private const string COLEGIOABOGADOS_TOKEN = "Colegio de Abogados";
		private const string GRADUADOSSOCIALES_TOKEN = "Graduados Sociales";
		private const string INTERVINIENTES_TOKEN = "Intervinientes";
		private const string DATOSMENSAJE_TOKEN = "Datos del mensaje";
		private const string ESTADO_TOKEN = "Estado";
		private const string OBSERVACIONES_TOKEN = "Observaciones";

		private string nombreArchivo;
		/// <summary>
		/// Always 16 characters, the size of a "dd/MM/yyyy HH:mm" stamp, which getFecha cuts out of
		/// the state text.
		/// </summary>
		private readonly int FECHAS_LENGTH = "01/01/2000 00:00".Length;

		HashSet<string> LEXNET_TOKENS =
			new HashSet<string>()
			{
				"Mensaje LexNET - Notificación",
				"Mensaje LexNET - Acuse",
				"Mensaje LexNET - Escrito",
				"Mensaje LexNET - Iniciador Ejecución",
				"Mensaje LexNET - Personacion",
				"Mensaje",
				"IdLexNet",
				"IdLexnet Del Mensaje Enviado",
				"Asunto",
				"Remitente",
				"Destinatarios",
				"Órgano",
				"Tipo de órgano",
				"Oficina de registro",
				"Urgente",
				"Traslados de copias",
				"Colegio de Procuradores",
				"Colegio de Abogados",
				"Graduados Sociales",
				"Fecha-hora envío" ,
				"Documentos",
				"Documentación incompleta por tamaño",
				"Datos del mensaje",
				"Procedimiento destino",
				"NIG",
				"Tipo procedimiento origen",
				"Nº procedimiento origen",
				"Detalle de acontecimiento",
				"Intervinientes",
				"Representantes",
				"Estado",
				"Observaciones",
				"Historia del mensaje",
				"Fecha-hora",
				"Emisor de acción",
				"Acción",
				"Destinatario de acción",
				"(*) Todas las horas referidas por LexNET son de ámbito Peninsular."
			};
		

		public Modelo.Lexnet.Entidades.LexnetMensajes Mensaje { get; private set; }
		public List<PdfSujeto> Sujetos { get; private set; }
		public List < Modelo.Lexnet.Entidades.LexnetIntervinientes > Intervinientes { get; private set; }
		public List<PdfAdjunto> Adjuntos { get; private set; }
		/// <summary>
		/// One party read from the sender or recipients block; only parties that pass esValido are
		/// kept in Sujetos.
		/// </summary>
		public class PdfSujeto
		{
			public enum ESujeto
			{
				Indeterminado,
				Organo_Judicial,
				Procurador,
				Abogado,
				Graduado_Social
			}

			public enum ERol
			{
				Indeterminado,
				Remitente,
				Destinatario,
				Traslado_Copias
			}

			public ESujeto tipoSujeto { get; set; }
			public ERol tipoRol { get; set; }
			public string codigo { get; set; }
			public string nombre { get; set; }
			/// <summary>
			/// A court party always gets its kind, but other parties get one only if the string
			/// right after the name is a college label, so any other name stays Indeterminado and
			/// is dropped.
			/// </summary>
			public bool esValido { get { return !string.IsNullOrEmpty(codigo) && tipoSujeto != ESujeto.Indeterminado; } }
		}

		/// <summary>
		/// One entry of the documents block, committed to Adjuntos when its hash line is read.
		/// </summary>
		public class PdfAdjunto
		{
			public bool principal { get; set; }
			public string nombre { get; set; }
			public string nombreAlternativo { get; set; }
			public string hash { get; set; }
			public string catalogacion { get; set; }
		}

		/// <summary>
		/// Shared parsing state: datos is read once, and cadenas, filled by Inicializar, is the
		/// only input every reader searches.
		/// </summary>
		System.IO.MemoryStream datos = null;
		List<string> cadenas = null;
		PropiedadesLexnet propiedades = null;

		/// <summary>
		/// All parsing happens here, so an exception from a reader, for example a missing idLexnet,
		/// escapes the constructor and no object is returned.
		/// </summary>
		public PdfJustificanteLexnet(System.IO.MemoryStream datos, string nombreArchivo, PropiedadesLexnet propiedades)
		{
			this.datos = datos;
			this.nombreArchivo = nombreArchivo;
			this.propiedades = propiedades;
			Inicializar();
		}
		/// <summary>
		/// Walks pages 1 to NumberOfPages in order. A page is read only when CONTENTS is an
		/// indirect reference to a single stream, and its tokens are scanned for string operands,
		/// so the list follows content-stream order rather than visual layout.
		/// </summary>
		private List<string> ExtraerStringsPdf(System.IO.MemoryStream datos)
		{
			// Abrimos el PDF
			List<string> lista = new List<string>();
			PdfReader PdfLeer = new PdfReader(datos);

			try
			{
				for (int pageNum = 1; pageNum <= PdfLeer.NumberOfPages; pageNum++)
				{
					PdfDictionary pdfSrcPage = PdfLeer.GetPageN(pageNum);
					// A direct value such as an array of content streams is not a
					// PRIndirectReference, so the cast yields null and the page is skipped.
					PRIndirectReference resourceRef = pdfSrcPage.Get(PdfName.CONTENTS) as PRIndirectReference;
					if (resourceRef == null)
						continue;

					PdfObject contentObj = PdfLeer.GetPdfObject(resourceRef.Number);
					if (!contentObj.IsStream())
						continue;

					PRStream contentStream = (PRStream)contentObj;
					byte[] streamBytes = PdfReader.GetStreamBytes(contentStream);

					// Tokenizador nuevo por página
					PRTokeniser tok = new PRTokeniser(new RandomAccessFileOrArray(streamBytes));
					try
					{
						while (tok.NextToken())
						{
							if (tok.TokenType == PRTokeniser.TK_STRING)
							{
								// Trimming before the empty check drops strings made only of
								// whitespace.
								var s = (tok.StringValue ?? "").Trim();
								if (!string.IsNullOrEmpty(s))
									lista.Add(s);
							}
						}
					}
					finally
					{
						tok.Close();
					}
				}
			}
			finally
			{
				// The reader is closed even when a page throws, and the exception still
				// propagates.
				PdfLeer.Close();
			}

			return lista;
		}


		/// <summary>
		/// Returns the first exact, case-sensitive match, or -1 if there is none.
		/// </summary>
		private int buscarIndice(string texto)
		{
			for (int i = 0; i < cadenas.Count; i++)
			{
				if (cadenas[i] == texto)
					return i;
			}
			return -1;
		}
		/// <summary>
		/// Returns an empty string, not null, when the label is missing or is the last string,
		/// which is why callers test with IsNullOrEmpty.
		/// </summary>
		private string buscarSiguiente(string texto)
		{
			int indice = buscarIndice(texto);
			if (indice == -1 || !(indice + 1 < cadenas.Count))
				return string.Empty;
			
			return cadenas[indice + 1];
		}
		/// <summary>
		/// Cuts FECHAS_LENGTH characters starting at posicion and parses them with
		/// Convert.ToDateTime under the current culture. It returns null when the text is too
		/// short, e.g. after "Aceptado el " (12 characters) the text needs at least 28, and a
		/// malformed date throws.
		/// </summary>
		private DateTime? getFecha(string cadena, int posicion) =>
			cadena.Length >= posicion + FECHAS_LENGTH ? (DateTime?)Convert.ToDateTime(cadena.Substring(posicion, FECHAS_LENGTH)) : null;

		private void leerIdLexnet()
		{
			string texto = buscarSiguiente(IDLEXNET_TOKEN);
			// A missing token, an unparsable id or -1 throws.
			long id;
			if (!long.TryParse(texto, out id) || id == -1)
				throw new Exception("No se ha encontrado el idLexnet del mensaje");

			// NIF comes from the configured properties, not from the PDF.
			this.Mensaje.idLexnetReal = id;
			this.Mensaje.NIF = this.propiedades.USER_ROL_FULLSTRING;
		}
		/// <summary>
		/// Checks run in a fixed order and the first match wins. Acuse is matched by prefix, the
		/// others by whole string. The folder is RAIZ.ENV only for Acuse and RAIZ.REC otherwise,
		/// including when no type matches and tipoMensaje stays unset.
		/// </summary>
		private void leerTipoMensaje()
		{
			string carpeta = "RAIZ.REC";
			if (cadenas.Contains(TIPONOTIFICACION_TOKEN))
			{
				this.Mensaje.tipoMensaje = TipoMensaje.Notificacion.ToDescription();
			}
			else if (cadenas.FirstOrDefault(x => x.StartsWith(TIPOACUSE_TOKEN)) != null)
			{
				this.Mensaje.tipoMensaje = TipoMensaje.Acuse.ToDescription();
				carpeta = "RAIZ.ENV";
			}
			else if (cadenas.Contains(TIPOESCRITO_TOKEN))
			{
				this.Mensaje.tipoMensaje = TipoMensaje.Escrito.ToDescription();
			}
			else if (cadenas.Contains(TIPOEJECUCION_TOKEN))
			{
				this.Mensaje.tipoMensaje = TipoMensaje.Ejecucion.ToDescription();
			}
			else if (cadenas.Contains(TIPOPERSONACION_TOKEN))
			{
				this.Mensaje.tipoMensaje = TipoMensaje.Personacion.ToDescription();
			}
			this.Mensaje.idCarpeta = carpeta;
		}
		/// <summary>
		/// If the subject ends with "(descripcion)" of an entry in TiposOrden, the first such entry
		/// sets idOrden and the suffix is removed, e.g. "Demanda (D)" gives asunto "Demanda" when D
		/// is a listed descripcion.
		/// </summary>
		private void leerAsuntoYOrden()
		{
			string texto = buscarSiguiente(ASUNTO_TOKEN);
			if (string.IsNullOrEmpty(texto))
				return;

			// Buscamos el orden es un tipo de catálogo estático
			foreach (var orden in Modelo.Lexnet.Datos.CatalogosLexnet.TiposOrden)
			{
				string terminacion = $"({orden.descripcion})";
				if (texto.EndsWith(terminacion))
				{
					this.Mensaje.idOrden = orden.codigo;
					// Replace removes every occurrence of the suffix text, not only the trailing
					// one.
					texto = texto.Replace(terminacion, "");
					break;
				}
			}
			this.Mensaje.asunto = texto.Trim();
		}
		private void leerFechaEnvio()
		{
			string texto = buscarSiguiente(FECHAHORAENVIO_TOKEN);
			if (string.IsNullOrEmpty(texto))
				return;

			// Convert.ToDateTime throws on text it cannot parse, which aborts the constructor.
			this.Mensaje.fechaEnvio = Convert.ToDateTime(texto);
		}
		/// <summary>
		/// Reads "TYPE&lt;separator&gt;NUMBER", e.g. "TIPO Nº: 123/45" gives type "TIPO" and number
		/// "123/45". Layout variants where the number or the piece sits in the next string are
		/// realigned first, and the filename then supplies the procedure type code.
		/// </summary>
		private void leerProcedimientoDestino()
		{
			string texto = buscarSiguiente(PROCEDIMIENTODESTINO_TOKEN);
			if (string.IsNullOrEmpty(texto))
				return;

			// buscarSiguiente matches by value, so this is the string after the first occurrence
			// of texto anywhere in cadenas.
			string numero = buscarSiguiente(texto);

			string tokenFound = null;
			string tokenFoundAlternativo = null;
			foreach (var token in LISTASEPARADORPROCEDIMIENTODESTINO)
			{
				if (texto.Contains(token))
					tokenFound = token;

				if (numero.Contains(token))
					tokenFoundAlternativo = token;
			}
			if (tokenFound == null && tokenFoundAlternativo == null)
				return; // No se ha podido realizar correctamente la separación de cadenas

			// If only the next string holds a separator, that string becomes the type-and-number
			// line, and the string after it becomes numero.
			texto = tokenFound != null ? texto : numero;

			if (tokenFound == null)
			{
				tokenFound = tokenFoundAlternativo;
				numero = buscarSiguiente(texto);
			}

			string tokenFoundPieza = null;
			foreach (var token in LISTASEPARADORNUMEROPIEZA_TOKEN)
			{
				if (texto.Contains(token))
					tokenFoundPieza = token;
			}

			// Cuando existe una pieza separada el nº de procedimiento tiembién está separado
			if (tokenFoundPieza != null && texto.Contains(tokenFoundPieza) && !numero.Contains(tokenFound))
			{
				texto = texto + " " + numero;
				numero = buscarSiguiente(numero);
			}

			var datos = texto.Split(new string[] { tokenFound }, StringSplitOptions.None);
			// datos[1] exists because tokenFound was found in texto, and with several matches the
			// extra parts are ignored.
			string procedimiento = datos[1];
			if (tokenFoundPieza != null && texto.Contains(tokenFoundPieza))
			{
				this.Mensaje.esPieza = true;

				// E.g. "123/45 Nº Pieza: 2" splits into "123/45 " and " 2". The procedure keeps
				// its trailing space, and int.TryParse accepts the padded " 2".
				var datosPieza = datos[1].Split(new string[] { tokenFoundPieza }, StringSplitOptions.None);
				procedimiento = datosPieza[0];

				int numPieza = -1;
				int.TryParse(datosPieza[1], out numPieza);
				if (numPieza != -1)
					this.Mensaje.numeroPieza = numPieza;

				var datosProcedimientoOrigen = numero.Split(new string[] { SEPARADORPROCEDIMIENTODESTINO_TOKEN_CON }, StringSplitOptions.None);
				// InicializarMensaje later assigns numeroProcedimientoOrigen again from the "Nº
				// procedimiento origen" label, replacing this value.
				if (datosProcedimientoOrigen.Length > 1)
					this.Mensaje.numeroProcedimientoOrigen = datosProcedimientoOrigen[1];
			}
			this.Mensaje.numeroProcedimiento = procedimiento;


			if (!nombreArchivo.Contains(SEPARADORNOMBREARCHIVO_TOKEN))
				return;
			var datosArchivo = nombreArchivo.Split(SEPARADORNOMBREARCHIVO_TOKEN);
			// The type text before any "(" becomes the description used only when a new procedure
			// type has to be created.
			string codTipoPROCEDIMIENTOdestino = datos[0];
			if (codTipoPROCEDIMIENTOdestino.Contains(SEPARADORPROCEDIMIENTODESTINOEXTRA_TOKEN))
			{
				int pos = codTipoPROCEDIMIENTOdestino.IndexOf(SEPARADORPROCEDIMIENTODESTINOEXTRA_TOKEN);
				codTipoPROCEDIMIENTOdestino = codTipoPROCEDIMIENTOdestino.Substring(0, pos);
				codTipoPROCEDIMIENTOdestino = codTipoPROCEDIMIENTOdestino.Trim();
			}
			// Requires at least three '_'-separated parts in nombreArchivo, or this index throws.
			string codigoTipoProcedimiento = datosArchivo[2];
			// Creates the type when it is missing and then reads it back, so codigo and texto
			// always come from the service's stored record.
			if (!GlobalesLexnet.servicioLexnet.existeTipoProcedimiento(this.propiedades, codigoTipoProcedimiento))
			{
				GlobalesLexnet.servicioLexnet.crearTipoProcedimiento(this.propiedades, codigoTipoProcedimiento, codTipoPROCEDIMIENTOdestino, false);
			}
			var datosTipoProcedimiento = GlobalesLexnet.servicioLexnet.buscarTipoProcedimiento(this.propiedades, codigoTipoProcedimiento);
			this.Mensaje.codigoTipoProcedimiento = datosTipoProcedimiento.codigo;
			this.Mensaje.descTipoProcedimiento = datosTipoProcedimiento.texto;
		}
		/// <summary>
		/// E.g. "Ordinario [ORD]" gives the code between the brackets and the description
		/// "Ordinario".
		/// </summary>
		private void leerTipoProcedimientoOrigen()
		{
			string texto = buscarSiguiente(TIPOPROCEDIMIENTOORIGEN_TOKEN);
			if (string.IsNullOrEmpty(texto))
				return;
			this.Mensaje.codigoTipoProcedimientoOrigen = getCodigo(texto);
			this.Mensaje.descTipoProcedimientoOrigen = getDescripcion(texto);
		}
		/// <summary>
		/// The state line starts with one of three prefixes and is matched in order; any other text
		/// leaves aceptado unset.
		/// </summary>
		private void leerAceptadoRechazado()
		{
			string texto = buscarSiguiente(ESTADO_TOKEN);
			if (string.IsNullOrEmpty(texto))
				return;

			if (texto.StartsWith("Aceptado el "))
			{
				this.Mensaje.aceptado = Modelo.Lexnet.Entidades.aceptadoMensaje.Aceptado;
				this.Mensaje.fechaAceptado = getFecha(texto, "Aceptado el ".Length);
			}
			else if (texto.StartsWith("Rechazado el "))
			{
				this.Mensaje.aceptado = Modelo.Lexnet.Entidades.aceptadoMensaje.Rechazado;
				this.Mensaje.fechaAceptado = getFecha(texto, "Rechazado el ".Length);
				// "Repartido al " and "Rechazado el " are both 13 characters, so pos is 13 + 16 +
				// 1 = 30: it skips the prefix, the date and one separator, and any rejection
				// reason starts there.
				int pos = "Repartido al ".Length + FECHAS_LENGTH + 1;
				if (texto.Length > pos)  // Puede tener motivo de rechazo separado con un -
					this.Mensaje.descripcionRechazo = texto.Substring(pos).Trim();
			}
			else if (texto.StartsWith("Repartido al "))
			{
                this.Mensaje.aceptado = Modelo.Lexnet.Entidades.aceptadoMensaje.Repartido;
				// The date follows the first " el " in the line, wherever the recipient text ends.
				int pos = texto.IndexOf(" el ");
				if (pos != -1)
					this.Mensaje.fechaAceptado = getFecha(texto, pos + " el ".Length);
			}
		}
		/// <summary>
		/// Sets the defaults and then runs the readers. leerIdLexnet is the only reader here that
		/// throws on absence, while the others leave fields unset or empty.
		/// </summary>
		private void InicializarMensaje()
		{
			this.Mensaje = new Entidades.LexnetMensajes();
			this.Mensaje.fechaDescarga = System.DateTime.Now;
			this.Mensaje.leido = false;
			this.Mensaje.asociado = 0;
			this.Mensaje.pendienteImprimir = false;
			this.Mensaje.estado = 0;
			this.Mensaje.subusu = propiedades.subusu;

			leerAceptadoRechazado();
			leerIdLexnet();
			leerTipoMensaje();
			leerAsuntoYOrden();
			leerFechaEnvio();
			leerProcedimientoDestino();
			this.Mensaje.nig = buscarSiguiente(NIG_TOKEN);
			leerTipoProcedimientoOrigen();
			this.Mensaje.numeroProcedimientoOrigen = buscarSiguiente(NUMPROCEDIMIENTOORIGEN_TOKEN);
			this.Mensaje.referencia = buscarSiguiente(OBSERVACIONES_TOKEN);
		}
		/// <summary>
		/// Takes the text between "[" and "]" through Conversores.Cadenas.buscarCadena, starting at
		/// position 0.
		/// </summary>
		private string getCodigo(string cadena)
		{
			return Conversores.Cadenas.buscarCadena(cadena, "[", "]", 0);
		}
		private string getDescripcion(string cadena)
		{
			if (string.IsNullOrEmpty(cadena))
				return null;

            // Cuts at the first "(" or "[", so any code or qualifier after the description is
            // dropped.
            int posParent = cadena.IndexOfAny(new[] { '(', '[' });
            if (posParent != -1)
			    cadena = cadena.Substring(0, posParent);

			return cadena.Trim();
		}
		/// <summary>
		/// Builds a party from the string at indice. A court spans several strings up to "Tipo de
		/// órgano", and that label must appear later, or the loop runs past the list and throws. A
		/// court gets a code but no nombre.
		/// </summary>
		private PdfSujeto getSujeto(int indice)
		{
			PdfSujeto sujeto = new PdfSujeto();
			if (cadenas[indice] == ORGANO_TOKEN)
			{
				sujeto.tipoSujeto = PdfSujeto.ESujeto.Organo_Judicial;
                string textoOrgano = "";
				// El órgano judicial funciona muchas líneas según el caso
				indice++;
				while (cadenas[indice] != TIPOORGANO_TOKEN)
				{
                    textoOrgano += cadenas[indice];
					indice++;
				}
                sujeto.codigo = getCodigo(textoOrgano);
			}
			else
			{
                // For a person, the whole string is the name, and the bracketed part of it is the
                // code.
                sujeto.codigo = getCodigo(cadenas[indice]);
				sujeto.nombre = cadenas[indice];
				switch (cadenas[indice + 1])
				{
					case COLEGIOPROCURADORES_TOKEN:
						sujeto.tipoSujeto = PdfSujeto.ESujeto.Procurador;
						break;
					case COLEGIOABOGADOS_TOKEN:
						sujeto.tipoSujeto = PdfSujeto.ESujeto.Abogado;
						break;
					case GRADUADOSSOCIALES_TOKEN:
						sujeto.tipoSujeto = PdfSujeto.ESujeto.Graduado_Social;
						break;
				}
			}
			return sujeto;
		}
		/// <summary>
		/// The sender is the single party whose string comes right after "Remitente".
		/// </summary>
		private void leerRemitente()
		{
			int indice = buscarIndice(REMITENTE_TOKEN);
			if (indice == -1)
				return;

			indice++;
			PdfSujeto pdfSujeto = getSujeto(indice);
			if (pdfSujeto.esValido)
			{
				pdfSujeto.tipoRol = PdfSujeto.ERol.Remitente;
				this.Sujetos.Add(pdfSujeto);
			}
		}
		/// <summary>
		/// Walks from the label up to "Fecha-hora envío", which must follow, or the index runs past
		/// the list and throws. "Urgente" sets the urgent flag, and "Traslados de copias" switches
		/// the role for every party after it.
		/// </summary>
		private void leerDestinatarios()
		{
			int indice = buscarIndice(DESTINATARIOS_TOKEN);
			if (indice == -1)
				return;

			indice++;
			PdfSujeto.ERol rolActual = PdfSujeto.ERol.Destinatario;
			while (cadenas[indice] != FECHAHORAENVIO_TOKEN)
			{
				if (cadenas[indice] == URGENTE_TOKEN)
				{
					this.Mensaje.urgente = true;
					indice++;
				}
				if (cadenas[indice] == TRASLADOCOPIAS_TOKEN)
				{
					rolActual = PdfSujeto.ERol.Traslado_Copias;
					indice++;
				}
				// Every remaining string, including a college label after a name, is tried as a
				// party. Strings that fail esValido are skipped.
				PdfSujeto pdfSujeto = getSujeto(indice);
				if (pdfSujeto.esValido)
				{
					pdfSujeto.tipoRol = rolActual;
					this.Sujetos.Add(pdfSujeto);
				}
				indice++;
			}
		}
		private void InicializarSujetos()
		{
			this.Sujetos = new List<PdfSujeto>();
			leerRemitente();
			leerDestinatarios();
		}
		private void InicializarIntervinientes()
		{
			int indice = buscarIndice(INTERVINIENTES_TOKEN);
			if (indice == -1)
				return;
		}
		/// <summary>
		/// Adjuntos stays null when the documents label is missing. The walk stops at "Datos del
		/// mensaje", which must follow. Each attachment collects a name, then a catalogue line, and
		/// is committed on its hash line.
		/// </summary>
		private void InicializarAdjuntos()
		{
			int indice = buscarIndice(ADJUNTOS_TOKEN);
			if (indice == -1)
				return;

			this.Adjuntos = new List<PdfAdjunto>();
			PdfAdjunto actual = new PdfAdjunto();
			string cadena = cadenas[++indice];
			string cadenaTemp = "";
			string cadenaTotal = "";
			string cadenaNombreTotal = "";
			bool posibleCadenaSinExtension = false;
			bool posibleNombreSinExtension = false;
			while(cadena != DATOSMENSAJE_TOKEN)
			{
               	// This test runs before the name logic, so description lines never join a name.
               	if (cadena.StartsWith("Descripción:"))
				{  /* Lo ignoramos */   }
				else if (cadena == DOCUMENTACIONINCOMPLETA_TOKEN) {
					this.Mensaje.documentacionIncompleta = true;
				}
				else if (cadena.StartsWith("Catalogación:"))
					actual.catalogacion = cadena.Substring("Catalogación:".Length).Trim();
				else if (cadena.StartsWith("Hash del Documento:"))
				{
					actual.hash = cadena.Substring("Hash del Documento:".Length).Trim();
					// Se termina de añadir el adjunto
					this.Adjuntos.Add(actual);
					actual = new PdfAdjunto();
				}
				else if (string.IsNullOrEmpty(actual.nombre))
				{
					bool adjuntoEncontrado = false;
					// Rebuilds a name split across strings. If ".pdf" is a listed extension,
					// "informe" then "final.pdf (Principal)" give nombre "informe final.pdf" and
					// nombreAlternativo "informefinal.pdf". The space is added only when the
					// buffered piece has no dot.
					if (posibleNombreSinExtension)
					{
						cadenaNombreTotal = cadenaTemp + cadena;
						cadena = cadenaTotal + (cadenaTotal.Contains(".") ? string.Empty : " ") + cadena;
					}
					else if (posibleCadenaSinExtension)
					{
						cadenaNombreTotal += cadena;
						cadena = cadenaTotal + cadena;
					}
					// The extension test is a lowercase substring check against
					// GlobalesLexnet.EXTENSIONES_VALIDAS, so a piece without one is buffered and
					// joined with the next string.
					if (!GlobalesLexnet.EXTENSIONES_VALIDAS.Any(x => cadena.ToLower().Contains(x)))
					{
						if (string.IsNullOrEmpty(cadenaTemp))
							cadenaTemp = cadena;
						else
							cadenaTemp = cadenaNombreTotal;
						cadenaTotal = cadena;
						posibleNombreSinExtension = true;
					}
					else
					{
						posibleNombreSinExtension = false;
						int lastPoint = cadena.LastIndexOf('.');
						int lastPar1 = cadena.LastIndexOf('(');
						int lastPar2 = cadena.LastIndexOf(')');
						// Validación de cadenas partidas (por ,. ó . - 123456_28015.pdf)
						if (!(lastPar1 != -1 && lastPar2 != -1 && lastPar2 >= lastPar1) || lastPoint > lastPar1)
						{
							cadenaTotal = cadena;
							posibleCadenaSinExtension = true;
						}
						else
						{
							posibleCadenaSinExtension = false;
							if (cadena.EndsWith("(Principal)"))
							{
								actual.principal = true;
								cadena = cadena.Replace("(Principal)", "").Trim();
								cadenaNombreTotal = cadenaNombreTotal.Replace("(Principal)", "").Trim();
								adjuntoEncontrado = true;
							}
							else if (cadena.EndsWith("(Anexo)"))
							{
								cadena = cadena.Replace("(Anexo)", "").Trim();
								cadenaNombreTotal = cadenaNombreTotal.Replace("(Anexo)", "").Trim();
								adjuntoEncontrado = true;
							}
							if (adjuntoEncontrado)
							{
								actual.nombre = cadena;
								actual.nombreAlternativo = cadenaNombreTotal;
								cadenaTemp = "";
							}
						}
					}
				}
				// Advances before the loop test, so the string after the last handled one decides
				// whether the walk stops.
				cadena = cadenas[++indice];
			}
		}
		/// <summary>
		/// The order is fixed: strings are extracted first, and Mensaje must exist before the
		/// parties and attachments steps set flags on it.
		/// </summary>
		private void Inicializar()
		{
			cadenas = ExtraerStringsPdf(datos);
			InicializarMensaje();
			InicializarSujetos();
			InicializarIntervinientes();
			InicializarAdjuntos();
		}
	}
}
