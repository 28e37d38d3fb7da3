/*
 * Builds the links and HTML a customer uses to rate an actuación, for a given instance, company,
 * client of the actuación, actuación id, kind of valuation and score. On construction it looks up
 * a client id for the instance through the OneToOne DAO; that id, with company, client, actuación
 * and score, is joined as name=value pairs separated by '&', passed through Cadenas.Base64_Encode
 * and sent as a single id argument to the voting or reviews page. The email text is a one-row
 * table with five cells from Excelente to Malo, whose marker strings are turned into anchor tags
 * or stripped for a preview. Static helpers map each TipoPuntuacionDeCliente to its number, label
 * and image file.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Entidades
{
    public class valoracionActuacionClienteAuxiliar
    {
        /// <summary>
        /// Numeric scores from 5 down to 1; -1 stands for a score not given and is what lookups
        /// return when no mapping exists.
        /// </summary>
        public const int VALOR_PUNTUACION_EXCELENTE = 5;
        public const int VALOR_PUNTUACION_MUY_BUENO = 4;
        public const int VALOR_PUNTUACION_BUENO = 3;
        public const int VALOR_PUNTUACION_REGULAR = 2;
        public const int VALOR_PUNTUACION_MALO = 1;
        public const int VALOR_PUNTUACION_PENDIENTEVALORACION = -1;

        /// <summary>
        /// Service names; getRutaCompletaServicioWeb joins any name such as these after the host
        /// and web service path.
        /// </summary>
        public const string ENPOINT_LISTADO_VALORACIONES_EMPRESA = "listadoValoracionesEmpresa";
        public const string ENPOINT_SINCRONIZACION_VALORACIONES = "sincronizacionValoraciones";
        public const string ENPOINT_DATOS_CLIENTE_MN = "actualizarDatosClienteMNEmpresa";

        /// <summary>
        /// Roots used for the web service path, the rating images, the voting page that receives a
        /// score, and the reviews page used for previews.
        /// </summary>
        private const string URL_RAIZ_HOST = "http://valoraciones.example";
        private const string RUTA_WEB_SERVICES = "WebServices/WSValoracionesCliente.asmx";
        private const string URL_RAIZ_IMAGENES = "http://valoraciones.example/images/valoraciones";
        private const string URL_RAIZ_VOTACION_CLIENTE = "http://valoraciones.example/icodcli/ident.aspx";
        public const string URL_RAIZ_VALORACIONES_CLIENTE = "http://valoraciones.example/icodcli/Valoraciones.aspx";
        /// <summary>
        /// Short keys used inside the argument string before it is encoded into the single id query
        /// value.
        /// </summary>
        public const string NOMBRE_PARAMETRO_URL_CLIENTEMN = "c";
        public const string NOMBRE_PARAMETRO_URL_EMPRESA = "e";
        public const string NOMBRE_PARAMETRO_URL_IDCLIENTEACTUACION = "ca";
        public const string NOMBRE_PARAMETRO_URL_ACTUACION = "a";
        public const string NOMBRE_PARAMETRO_URL_VALORACION = "v";
        public const string NOMBRE_PARAMETRO_URL_COMENTARIO = "co";
        public const string NOMBRE_PARAMETRO_URL_DESTINATARIOS = "des";
        public const string NOMBRE_PARAMETRO_URL_ID_EXTERNO = "ide";
        public const string NOMBRE_PARAMETRO_URL_FECHA_RESPUESTA = "fre";
        public const string NOMBRE_PARAMETRO_URL_TITULO_RESPUESTA = "tre";
        public const string NOMBRE_PARAMETRO_URL_TEXTO_RESPUESTA = "txre";
        /// <summary>
        /// Its text equals the name of the textoSolicitudValoracionEnEmail property.
        /// </summary>
        public const string NOMBRE_PARAMETRO_PLANTILLA_PREDEFINIDA = "textoSolicitudValoracionEnEmail";

        /// <summary>
        /// Placed around the content of each table cell; the opening marker is replaced one
        /// occurrence at a time with a link, and the closing one with &lt;/a&gt;, or both are
        /// removed for the preview.
        /// </summary>
        private const string CADENA_URL_ENLACE_APERTURA = "*CADENA_URL_ENLACE_APERTURA*";
        private const string CADENA_URL_ENLACE_CIERRE = "*CADENA_URL_ENLACE_CIERRE*";

        /// <summary>
        /// Static map of the five real scores to 5..1; PendientePuntuacion has no entry, which is
        /// what drives the fallback paths in both conversion methods.
        /// </summary>
        private static Dictionary<TipoPuntuacionDeCliente, int> diccionarioConversionesTipoValoracionDeCliente = new Dictionary<TipoPuntuacionDeCliente, int>()
        {
            {TipoPuntuacionDeCliente.Excelente,VALOR_PUNTUACION_EXCELENTE},
            {TipoPuntuacionDeCliente.MuyBueno,VALOR_PUNTUACION_MUY_BUENO},
            {TipoPuntuacionDeCliente.Bueno,VALOR_PUNTUACION_BUENO},
            {TipoPuntuacionDeCliente.Regular,VALOR_PUNTUACION_REGULAR},
            {TipoPuntuacionDeCliente.Malo,VALOR_PUNTUACION_MALO},
        };

        /// <summary>
        /// _identificadorClienteMN is not passed in; the constructors fill it from the DAO lookup,
        /// and it stays null when the lookup fails.
        /// </summary>
        private string _instancia;
        private int? _identificadorClienteMN;
        private int _numEmpresa;
        private int? _identificadorClienteActuacion;
        private int _idActuacion;
        private TipoValoracionActuacionCliente _tipoValoracionActuacion;
        private TipoPuntuacionDeCliente _puntuacion;
        private string _destinatarios;

        /// <summary>
        /// Only one of esValoracionCliente and esValoracionExpediente can be true; any other kind
        /// leaves both false.
        /// </summary>
        public bool esValoracionCliente
        {
            get
            {
                return _tipoValoracionActuacion == TipoValoracionActuacionCliente.Cliente;
            }
        }

        public bool esValoracionExpediente
        {
            get
            {
                return _tipoValoracionActuacion == TipoValoracionActuacionCliente.Expediente;
            }
        }

        /// <summary>
        /// Rebuilds the whole HTML on every read, with a link per score that carries this
        /// instance's identifiers and _destinatarios.
        /// </summary>
        public string textoSolicitudValoracionEnEmail
        {
            get
            {
                return ObtenerTextoSolicitudValoracionEnEmail();
            }
        }

        /// <summary>
        /// Static, so a preview of the same table can be shown without any identifiers; the links
        /// are removed rather than filled.
        /// </summary>
        public static string textoVistaPreviaSolicitudValoracionEnEmail
        {
            get
            {
                return ObtenerTextoSolicitudValoracionEnEmailSinURL();
            }
        }

        /// <summary>
        /// Appended after the actuación id in the "a" argument: 5 for a client valuation, 1 for an
        /// expediente and -1 otherwise, so actuación 42 of client kind gives a=42-5.
        /// </summary>
        private int tipoActuacionValorURL
        {
            get
            {
                return esValoracionCliente ? 5 : esValoracionExpediente ? 1 : -1;
            }
        }

        /// <summary>
        /// Numeric score of this instance, e.g. MuyBueno gives 4 and PendientePuntuacion gives -1.
        /// </summary>
        public int valorValoracionPorTipo
        {
            get
            {
                return obtenerValorValoracionPortipo(_puntuacion);
            }
        }

        public string descripcionValoracionPorTipo
        {
            get
            {
                return obtenerDescripcionPUntuacionPortipo(_puntuacion);
            }
        }

        public bool pendienteDeValoracion
        {
            get
            {
                return _puntuacion == TipoPuntuacionDeCliente.PendientePuntuacion;
            }
        }

        public bool estaValorada
        {
            get
            {
                return !pendienteDeValoracion;
            }
        }

        /// <summary>
        /// True only when the lookup found a record with a positive icodcli; a missing record or a
        /// failed lookup leaves the id null and this false.
        /// </summary>
        public bool datosCorrectos
        {
            get
            {
                return _identificadorClienteMN.HasValue && _identificadorClienteMN.Value > 0;
            }
        }

        public TipoErrorValoracionActuacionCliente errorValoracion
        {
            get
            {
                return obtenerError();
            }
        }

        /// <summary>
        /// _instancia must be assigned before obtenerIdentificadorClienteMN runs, since the lookup
        /// reads it; with this constructor _destinatarios stays null, which later renders as an
        /// empty "des=" value.
        /// </summary>
        public valoracionActuacionClienteAuxiliar(string instancia, int numEmpresa, int? codigoClienteActuacion, int idActuacion, TipoValoracionActuacionCliente tipoValoracionActuacion, TipoPuntuacionDeCliente puntuacion)
        {
            _instancia = instancia;
            _identificadorClienteMN = obtenerIdentificadorClienteMN();
            _identificadorClienteActuacion = codigoClienteActuacion;
            _numEmpresa = numEmpresa;
            _idActuacion = idActuacion;
            _tipoValoracionActuacion = tipoValoracionActuacion;
            _puntuacion = puntuacion;
        }

        /// <summary>
        /// Same as the other constructor, also keeping the recipients string that goes into each
        /// voting link.
        /// </summary>
        public valoracionActuacionClienteAuxiliar(string instancia, int numEmpresa, int? codigoClienteActuacion, int idActuacion, TipoValoracionActuacionCliente tipoValoracionActuacion, TipoPuntuacionDeCliente puntuacion, string destinatarios)
        {
            _instancia = instancia;
            _identificadorClienteMN = obtenerIdentificadorClienteMN();
            _identificadorClienteActuacion = codigoClienteActuacion;
            _numEmpresa = numEmpresa;
            _idActuacion = idActuacion;
            _tipoValoracionActuacion = tipoValoracionActuacion;
            _puntuacion = puntuacion;
            _destinatarios = destinatarios;
        }

        /// <summary>
        /// Returns the icodcli of the OneToOne record for the instance, or null when there is no
        /// record or any exception is raised, so building an object never fails because of the
        /// lookup.
        /// </summary>
        private int? obtenerIdentificadorClienteMN()
        {
            try
            {
                OneToOne registroOneToOne = Factorias.FactoriaDAOs.OneToOneDaoSqlServer.buscarOneToOneInstalacion(_instancia);
                if (registroOneToOne != null) return registroOneToOne.icodcli;
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// Regex.Escape is needed because the marker contains '*'; each Replace with count 1 swaps
        /// only the first remaining opening marker, so the five calls fill the cells in the order
        /// Excelente, MuyBueno, Bueno, Regular, Malo, which must match the cell order built by
        /// ObtenerTextoSolicitudValoracionConPlantillaURL or scores land on the wrong images. All
        /// closing markers are identical, so a plain Replace handles them at once.
        /// </summary>
        private string ObtenerTextoSolicitudValoracionEnEmail()
        {
            System.Text.RegularExpressions.Regex regexApertura = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(CADENA_URL_ENLACE_APERTURA));

            string textoPlantilla = ObtenerTextoSolicitudValoracionConPlantillaURL();
            textoPlantilla = regexApertura.Replace(textoPlantilla, string.Format("<a href=\"{0}\" target=\"_blank\">", obtenerURLVotacionCliente(TipoPuntuacionDeCliente.Excelente, _destinatarios)), 1);
            textoPlantilla = regexApertura.Replace(textoPlantilla, string.Format("<a href=\"{0}\" target=\"_blank\">", obtenerURLVotacionCliente(TipoPuntuacionDeCliente.MuyBueno, _destinatarios)), 1);
            textoPlantilla = regexApertura.Replace(textoPlantilla, string.Format("<a href=\"{0}\" target=\"_blank\">", obtenerURLVotacionCliente(TipoPuntuacionDeCliente.Bueno, _destinatarios)), 1);
            textoPlantilla = regexApertura.Replace(textoPlantilla, string.Format("<a href=\"{0}\" target=\"_blank\">", obtenerURLVotacionCliente(TipoPuntuacionDeCliente.Regular, _destinatarios)), 1);
            textoPlantilla = regexApertura.Replace(textoPlantilla, string.Format("<a href=\"{0}\" target=\"_blank\">", obtenerURLVotacionCliente(TipoPuntuacionDeCliente.Malo, _destinatarios)), 1);
            textoPlantilla = textoPlantilla.Replace(CADENA_URL_ENLACE_CIERRE, "</a>");

            return textoPlantilla;
        }

        /// <summary>
        /// string.Replace with a null replacement removes every occurrence, leaving images and
        /// labels without links.
        /// </summary>
        private static string ObtenerTextoSolicitudValoracionEnEmailSinURL()
        {
            string textoPlantilla = ObtenerTextoSolicitudValoracionConPlantillaURL();
            textoPlantilla = textoPlantilla.Replace(CADENA_URL_ENLACE_APERTURA, null);
            textoPlantilla = textoPlantilla.Replace(CADENA_URL_ENLACE_CIERRE, null);

            return textoPlantilla;
        }

        /// <summary>
        /// Builds a 500-wide table with one row of five cells; the cell order here fixes which link
        /// each cell receives.
        /// </summary>
        private static string ObtenerTextoSolicitudValoracionConPlantillaURL()
        {
            string textoPlantilla = "<table border=\"0\" cellspacing=\"1\" cellpadding=\"0\" width =\"500\">";
            textoPlantilla += "<tr>";
            textoPlantilla += ObtenerBloqueTextoValoracion(TipoPuntuacionDeCliente.Excelente);
            textoPlantilla += ObtenerBloqueTextoValoracion(TipoPuntuacionDeCliente.MuyBueno);
            textoPlantilla += ObtenerBloqueTextoValoracion(TipoPuntuacionDeCliente.Bueno);
            textoPlantilla += ObtenerBloqueTextoValoracion(TipoPuntuacionDeCliente.Regular);
            textoPlantilla += ObtenerBloqueTextoValoracion(TipoPuntuacionDeCliente.Malo);
            textoPlantilla += "</tr>";
            textoPlantilla += "</table>";

            return textoPlantilla;
        }

        /// <summary>
        /// The opening and closing markers wrap both the image and the label, so once replaced a
        /// single link covers the whole cell content for that score.
        /// </summary>
        private static string ObtenerBloqueTextoValoracion(TipoPuntuacionDeCliente puntuacion)
        {
            string textoPlantilla = "<td style=\"width:20%;padding:0.75pt 0.75pt 0.75pt 0.75pt;border-top:none;border-right:none;border-bottom:none;border-left:none;\" valign=\"top\" width=\"20%\">";
            textoPlantilla += "<p style=\"text-align:center;text-indent:0pt;margin:0pt 0pt 0pt 0pt;mso-margin-top-alt:auto;mso-margin-bottom-alt:auto;\">";
            textoPlantilla += cadenaPlantillaSpan("000000");
            textoPlantilla += CADENA_URL_ENLACE_APERTURA;
            textoPlantilla += "<span>";
            textoPlantilla += obtenerURLImagenValoracion(puntuacion);
            textoPlantilla += "</span>";
            textoPlantilla += cadenaPlantillaSpan("666666");
            textoPlantilla += "<br>";
            textoPlantilla += "</span>";
            textoPlantilla += cadenaPlantillaSpan("666666");
            textoPlantilla += obtenerDescripcionPUntuacionPortipo(puntuacion);
            textoPlantilla += "</span>";
            textoPlantilla += CADENA_URL_ENLACE_CIERRE;
            textoPlantilla += "</span>";
            textoPlantilla += cadenaPlantillaSpan("000000");
            textoPlantilla += "</span>";
            textoPlantilla += "</p>";
            textoPlantilla += "</td>";

            return textoPlantilla;
        }

        /// <summary>
        /// color is a hex value without '#', which the format adds.
        /// </summary>
        private static string cadenaPlantillaSpan(string color)
        {
            return string.Format("<span style=\"color:#{0};background-color:transparent;font-family:Times New Roman; font-size:12pt; font-weight:normal; font-style:normal;\">", color);
        }

        /// <summary>
        /// Produces the voting page address followed by ?id= and the encoded arguments for the
        /// given score and recipients.
        /// </summary>
        public string obtenerURLVotacionCliente(TipoPuntuacionDeCliente puntuacion, string destinatarios)
        {
            return string.Format("{0}?{1}", URL_RAIZ_VOTACION_CLIENTE, obtenerArgumentosURLValoracionCliente(puntuacion, destinatarios));
        }

        public string obtenerURLVistaPrevia(ValoracionActuacionCliente valoracionTemp)
        {
            return string.Format("{0}?{1}", URL_RAIZ_VALORACIONES_CLIENTE, obtenerArgumentosURLVistaPrevia(valoracionTemp));
        }

        /// <summary>
        /// Example before encoding: lookup id 123, company 7, client 15, client-kind actuación 42,
        /// Excelente, no recipients gives c=123&amp;e=7&amp;ca=15&amp;a=42-5&amp;v=5&amp;des= .
        /// </summary>
        private string obtenerArgumentosURLValoracionCliente(TipoPuntuacionDeCliente puntuacion, string destinatarios)
        {
            string argumentosCadena = string.Format("{0}&{1}&{2}&{3}&{4}&{5}",
                obtenerParametroURLClienteMN(),
                obtenerParametroURLEmpresa(),
                obtenerParametroClienteActuacion(),
                obtenerParametroURLActuacion(),
                obtenerParametroURLPuntuacion(puntuacion),
                obtenerParametroURLDestinatarios(destinatarios));

            return string.Format("id={0}", Modelo.Conversores.Cadenas.Base64_Encode(argumentosCadena));
        }

        /// <summary>
        /// valoracionTemp.puntuacion must have a value, or .Value throws InvalidOperationException;
        /// when idExterno is null its part is empty and the string starts with '&amp;'. The fourth
        /// placeholder is followed by a space that becomes part of the encoded text.
        /// </summary>
        private string obtenerArgumentosURLVistaPrevia(ValoracionActuacionCliente valoracionTemp)
        {
            string argumentosCadena = string.Format("{0}&{1}&{2}&{3} ",
                obtenerParametroURLIdExterno(valoracionTemp.idExterno),
                obtenerParametroURLClienteMN(),
                obtenerParametroURLEmpresa(),
                obtenerParametroClienteActuacion());

            argumentosCadena += string.Format("&{0}&{1}",
                obtenerParametroURLPuntuacion((TipoPuntuacionDeCliente)valoracionTemp.puntuacion.Value),
                obtenerParametroURLComentario(valoracionTemp.comentario));

            argumentosCadena += string.Format("&{0}&{1}&{2}",
                obtenerParametroURLFechaRespuesta(valoracionTemp.fechaRespuesta),
                obtenerParametroURLTituloRespuesta(valoracionTemp.tituloRespuesta),
                obtenerParametroURLTextoRespuesta(valoracionTemp.respuesta));

            return string.Format("id={0}", Modelo.Conversores.Cadenas.Base64_Encode(argumentosCadena));
        }

        /// <summary>
        /// Only client and company, e.g. c=123&amp;e=7, for listing a client's valuations.
        /// </summary>
        public string obtenerArgumentosURLValoracionesCliente()
        {
            string argumentosCadena = string.Format("{0}&{1}",
                obtenerParametroURLClienteMN(),
                obtenerParametroURLEmpresa());

            return string.Format("id={0}", Modelo.Conversores.Cadenas.Base64_Encode(argumentosCadena));
        }

        /// <summary>
        /// A null lookup id formats as an empty value, giving "c=".
        /// </summary>
        private string obtenerParametroURLClienteMN()
        {
            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_CLIENTEMN, _identificadorClienteMN);
        }

        private string obtenerParametroURLEmpresa()
        {
            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_EMPRESA, _numEmpresa);
        }

        /// <summary>
        /// Null, zero or negative client codes are sent as -1, e.g. ca=-1.
        /// </summary>
        private string obtenerParametroClienteActuacion()
        {
            int codigoClienteActuacionResuelto = -1;

            if (_identificadorClienteActuacion.HasValue && _identificadorClienteActuacion.Value > 0) codigoClienteActuacionResuelto = _identificadorClienteActuacion.Value;

            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_IDCLIENTEACTUACION, codigoClienteActuacionResuelto);
        }

        private string obtenerParametroURLActuacion()
        {
            return string.Format("{0}={1}-{2}", NOMBRE_PARAMETRO_URL_ACTUACION, _idActuacion, tipoActuacionValorURL);
        }

        private string obtenerParametroURLPuntuacion(TipoPuntuacionDeCliente puntuacion)
        {
            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_VALORACION, obtenerValorValoracionPortipo(puntuacion));
        }

        private string obtenerParametroURLComentario(string comentario)
        {
            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_COMENTARIO, comentario);
        }

        /// <summary>
        /// Returns an empty string for a null id, so no "ide" pair is written.
        /// </summary>
        private string obtenerParametroURLIdExterno(int? idExterno)
        {
            if (idExterno.HasValue)
                return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_ID_EXTERNO, idExterno.ToString());
            else
                return "";
        }

        private string obtenerParametroURLDestinatarios(string destinatarios)
        {
            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_DESTINATARIOS, destinatarios);
        }

        public string obtenerParametroURLValoracion()
        {
            return obtenerParametroURLPuntuacion(_puntuacion);
        }

        /// <summary>
        /// When no date is given, the current local time is sent; both branches use the
        /// culture-dependent default DateTime format.
        /// </summary>
        private string obtenerParametroURLFechaRespuesta(DateTime? fechaRespuesta)
        {
            if (fechaRespuesta.HasValue)
                return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_FECHA_RESPUESTA, fechaRespuesta.ToString());
            else
                return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_FECHA_RESPUESTA, DateTime.Now.ToString());
        }

        private string obtenerParametroURLTituloRespuesta(string titulo)
        {
            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_TITULO_RESPUESTA, titulo);
        }

        private string obtenerParametroURLTextoRespuesta(string respuesta)
        {
            return string.Format("{0}={1}", NOMBRE_PARAMETRO_URL_TEXTO_RESPUESTA, respuesta);
        }

        /// <summary>
        /// Image tag at 50 by 50 with the score label as alternative text.
        /// </summary>
        private static string obtenerURLImagenValoracion(TipoPuntuacionDeCliente puntuacion)
        {
            return string.Format("<img src=\"{0}\" width=\"50\" height =\"50\" alt=\"{1}\" style=\"border-width:0px;\">", urlImagen(puntuacion), obtenerDescripcionPUntuacionPortipo(puntuacion));
        }

        private static string urlImagen(TipoPuntuacionDeCliente puntuacion)
        {
            return string.Format("{0}/{1}", URL_RAIZ_IMAGENES, obtenerImagen(puntuacion));
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for PendientePuntuacion or any
        /// unmapped value, which is turned into -1.
        /// </summary>
        public static int obtenerValorValoracionPortipo(TipoPuntuacionDeCliente puntuacion)
        {
            try
            {
                return diccionarioConversionesTipoValoracionDeCliente[puntuacion];
            }
            catch (Exception ex)
            {
                return VALOR_PUNTUACION_PENDIENTEVALORACION;
            }
        }

        /// <summary>
        /// Reverse lookup, e.g. 3 gives Bueno; First throws InvalidOperationException when no entry
        /// matches, such as 0 or -1, and that becomes PendientePuntuacion.
        /// </summary>
        public static TipoPuntuacionDeCliente obtenerTipoValoracionDeClientePorPuntuacion(int puntuacion)
        {
            try
            {
                var valoracionSeleccionada = diccionarioConversionesTipoValoracionDeCliente.First(valoracion => valoracion.Value == puntuacion);
                return valoracionSeleccionada.Key;
            }
            catch (Exception ex)
            {
                return TipoPuntuacionDeCliente.PendientePuntuacion;
            }
        }

        /// <summary>
        /// Any value other than the five scores, PendientePuntuacion included, gets the pending
        /// label.
        /// </summary>
        public static string obtenerDescripcionPUntuacionPortipo(TipoPuntuacionDeCliente puntuacion)
        {
            switch (puntuacion)
            {
                case TipoPuntuacionDeCliente.Excelente:
                    return "Excelente";

                case TipoPuntuacionDeCliente.MuyBueno:
                    return "Muy Bueno";

                case TipoPuntuacionDeCliente.Bueno:
                    return "Bueno";

                case TipoPuntuacionDeCliente.Regular:
                    return "Regular";

                case TipoPuntuacionDeCliente.Malo:
                    return "Malo";

                default:
                    return "Pendiente de valoración";
            }
        }

        /// <summary>
        /// Unmapped values return an empty file name, so urlImagen yields just the image root
        /// followed by '/'.
        /// </summary>
        public static string obtenerImagen(TipoPuntuacionDeCliente puntuacion)
        {
            switch (puntuacion)
            {
                case TipoPuntuacionDeCliente.Excelente:
                    return "excelente.gif";

                case TipoPuntuacionDeCliente.MuyBueno:
                    return "muy_bueno.gif";

                case TipoPuntuacionDeCliente.Bueno:
                    return "bueno.gif";

                case TipoPuntuacionDeCliente.Regular:
                    return "regular.gif";

                case TipoPuntuacionDeCliente.Malo:
                    return "malo.gif";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The only error reported is a missing or non-positive client id from the lookup.
        /// </summary>
        private TipoErrorValoracionActuacionCliente obtenerError()
        {
            return datosCorrectos ? TipoErrorValoracionActuacionCliente.SinError : TipoErrorValoracionActuacionCliente.ERROR_IDENTIFICADOR_CLIENTEMN_NEGATIVO;
        }

        /// <summary>
        /// Joins host, the asmx path and the service name with '/', e.g.
        /// ENPOINT_LISTADO_VALORACIONES_EMPRESA ends the path with listadoValoracionesEmpresa.
        /// </summary>
        public static string getRutaCompletaServicioWeb(string servicio)
        {
            return string.Format("{0}/{1}/{2}", URL_RAIZ_HOST, RUTA_WEB_SERVICES, servicio);
        }

    }
}
