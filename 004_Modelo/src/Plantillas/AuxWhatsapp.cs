/*
 * Builds a WhatsApp Web send link from a stored message template. The template text has its macros
 * replaced by property values of a client, procurador or abogado and, when a date and line are
 * given, of a matching actuación; a Spanish mobile number is picked from the contact's phones, and
 * the text is URL-escaped into the link. ComunicarWhatsapp runs these steps in order and can log
 * the send as a new actuación, while obtenerURL wraps it for the default template and returns
 * JSON. The template object is changed in place throughout, so a template reused after a call no
 * longer holds its macros.
 */
using Modelo.Conversores;
using Modelo.DocSign;
using Modelo.Documentos.Plantillas;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using static Modelo.Factorias.Servicios;
using Modelo.Generic;
using Modelo.XMLConstants;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace Modelo.Plantillas
{
    public static partial class AuxWhatsapp
    {
        /// <summary>
        /// Macro catalogue grouped by the entity each entry reads from; labels such as "Nombre"
        /// repeat across groups, but SustituirMacros only takes the entries of one group at a time.
        /// Only the "notas" and "subusu" entries pass true as the last argument, and they are the
        /// fields SustituirMacros converts specially instead of printing the raw value.
        /// </summary>
        private static List<MacroWhatsapp> MacrosDisponibles = new List<MacroWhatsapp>
        {
             new MacroWhatsapp("Nombre", "snombrecli", MacroWhatsapp.tablaOrigen.clientes,null, false),
             new MacroWhatsapp("Nombre Comercial", "snombreclicomercial", MacroWhatsapp.tablaOrigen.clientes,null, false),
             new MacroWhatsapp("Actuacion", "sactuacion", MacroWhatsapp.tablaOrigen.actuacion,null, false),
             new MacroWhatsapp("Fecha", "dfechaact", MacroWhatsapp.tablaOrigen.actuacion,"dd/MM/yyyy", false),
             new MacroWhatsapp("Hora", "horainiact", MacroWhatsapp.tablaOrigen.actuacion,"HH:mm:ss", false),
             new MacroWhatsapp("Notas", "notas", MacroWhatsapp.tablaOrigen.actuacion,null, true),
             new MacroWhatsapp("Usuario", "subusu", MacroWhatsapp.tablaOrigen.actuacion,null, true),
             new MacroWhatsapp("Nombre", "snombreabo", MacroWhatsapp.tablaOrigen.abogado,null, false),
             new MacroWhatsapp("Nombre", "snombrepro", MacroWhatsapp.tablaOrigen.procurador,null, false),



        };

        #region Constantes
        public const String ERROR_NUMERO = "No se ha podido obtener un número de móvil válido";
        #endregion

        /// <summary>
        /// Replaces every occurrence of the macro's placeholder in the template text; an empty dato
        /// simply deletes the placeholder.
        /// </summary>
        public static void SustituirMacro(plantillasmailagenda plantilla, MacroWhatsapp macro, string dato)
        {
            plantilla.texto = plantilla.texto.Replace(macro.valor, dato);
        }

        /// <summary>
        /// The entity's type selects the macro group, with clientes checked first. It must be one
        /// of the four handled types and must expose a public property for each macro's campo,
        /// because the value is read by reflection.
        /// </summary>
        public static void SustituirMacros(string instancia, int numEmpresa, plantillasmailagenda plantilla, object entidad)
        {

            List<MacroWhatsapp> macros = null;

            if (entidad is clientes)
            {
                macros = obtenerMacros(MacroWhatsapp.tablaOrigen.clientes);
            }
            else if (entidad is IActuacion)
            {
                macros = obtenerMacros(MacroWhatsapp.tablaOrigen.actuacion);
            }else if(entidad is procurad)
            {
                macros = obtenerMacros(MacroWhatsapp.tablaOrigen.procurador);
            }
            else if (entidad is abogados)
            {
                macros = obtenerMacros(MacroWhatsapp.tablaOrigen.abogado);
            }

            foreach (MacroWhatsapp macro in macros)
            {
                // A null property value ends up as an empty string through the last branch, since
                // null is not a DateTime.
                object o = entidad.GetType().GetProperty(macro.campo).GetValue(entidad, null);
                string valorAReemplazar = "";
                // Special fields: subusu on an actuación holds a user number turned into that
                // user's name, and notas holds RTF converted to plain text. A flagged field with
                // any other name is replaced by an empty string.
                if (macro.personalizado && o!=null)
                {
                    if (macro.campo == "subusu" && macro.tipoEntidad == MacroWhatsapp.tablaOrigen.actuacion)
                    {
                        valorAReemplazar = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, Convert.ToInt32(o));
                    }
                    else if (macro.campo == "notas")
                    {
                        valorAReemplazar = RtfToText.convertirRtfToText(o + "");
                    }
                }
                else if (o is DateTime)
                {

                    // Dates use the macro's own format, so the Hora macro with HH:mm:ss yields
                    // something like 09:30:00; without a format both date and time are printed.
                    if (!String.IsNullOrEmpty(macro.formato))
                        valorAReemplazar = ((DateTime)o).ToString(macro.formato) ?? "";
                    else
                    valorAReemplazar = ((DateTime)o).ToString("dd/MM/yyyy HH:mm:ss") ?? "";
                }
                else
                    valorAReemplazar = o + "";
                SustituirMacro(plantilla, macro, valorAReemplazar);

            }

        }

        public static List<MacroWhatsapp> obtenerMacros()
        {
            return MacrosDisponibles;
        }

        public static List<MacroWhatsapp> obtenerMacros(MacroWhatsapp.tablaOrigen origen)
        {
            return MacrosDisponibles.Where(x => x.tipoEntidad == origen).ToList();
        }

        /// <summary>
        /// Only one contact's macros are applied, with cliente taking priority over procurador,
        /// then abogado; with none of them the method returns null and the template is untouched.
        /// On success the same, already modified template object is returned.
        /// </summary>
        public static plantillasmailagenda FormatearPlantillaWhatsapp(string instancia, int numEmpresa, clientes cliente, DateTime? dfechaact, int? linea, plantillasmailagenda plantilla, int? inumExp, int? iyear,procurad procurador=null, abogados abogado=null)
        {
            if (cliente != null)
            {
                SustituirMacros(instancia, numEmpresa, plantilla, cliente);
            }
            else if (procurador != null)
            {
                SustituirMacros(instancia, numEmpresa, plantilla, procurador);
            }
            else if (abogado != null)
            {
                SustituirMacros(instancia, numEmpresa, plantilla, abogado);
            }
            else
            {
                return null;
            }

            // Datos de la actuacion
            if (linea != null && dfechaact!=null)
            {
                IActuacion actuacion;
                if (inumExp != null && iyear != null)
                {
                    actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa,inumExp.Value,iyear.Value, dfechaact.Value, linea.Value, true, false);
                }
                else
                {
                    actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa,cliente.icodcli, dfechaact.Value, linea.Value, true, false);
                }

                // When no actuación matches, the actuación macros stay in the text as they were.
                if (actuacion != null)
                {
                   SustituirMacros(instancia, numEmpresa, plantilla, actuacion);

                }
            }

            return plantilla;
        }

        /// <summary>
        /// Accepts a Spanish mobile in digits only: nine digits starting with 6 or 7, or eleven
        /// digits with the 34 prefix followed by 6 or 7. A number starting with 9 fails either way.
        /// </summary>
        private static bool esMovilValido(string movil)
        {
            return (movil.Length == 9 && (movil.StartsWith("6") || movil.StartsWith("7"))) ||
                (movil.Length == 11 && (movil.StartsWith("346") || movil.StartsWith("347")));
        }

        /// <summary>
        /// The second phone is tried only when the first yields no valid mobile.
        /// </summary>
        private static string FormatearTelefono(string tlf1, string tlf2)
        {
            string numero = FormatearTelefono(tlf1);
            if (string.IsNullOrEmpty(numero))
                numero = FormatearTelefono(tlf2);
            return numero;
        }

        /// <summary>
        /// Strips every non-digit before checking, so "+34 6xx xx xx xx" becomes eleven digits
        /// starting with 346 and passes. Returns the digit string or null, never an empty string.
        /// </summary>
        public static string FormatearTelefono(string tlf)
        {
            string res = "";

            Regex rgx = new Regex(@"[^\d]");
            if (!String.IsNullOrEmpty(tlf) && esMovilValido(rgx.Replace(tlf, "")))
                res = rgx.Replace(tlf, "");

            if (String.IsNullOrEmpty(res))
                return null;
            else
                return res;
        }

        /// <summary>
        /// The country prefix 34 is added to a 9-digit number; one that FormatearTelefono accepted with its 34 (11 digits)
        /// keeps it as it is.
        /// </summary>
        public static string GenerarURLAPIWhatsapp(plantillasmailagenda plantilla, clientes cliente, string telf)
        {
            // With no number there is no link, and ComunicarWhatsapp then skips logging the
            // actuación.
            if (telf == null)
                return null;
            string res="https://web.whatsapp.com/send?phone=" + (telf.Length == 11 ? telf : "34" + telf);
            // The ampersand is escaped in plantilla.texto itself, not in a copy, so afterwards the
            // caller's template, including the notes ComunicarWhatsapp later saves, holds %26
            // instead of &. A raw & would start a new query parameter and cut the message short.
            if (plantilla.texto.Contains("&"))
            {
                plantilla.texto = plantilla.texto.Replace("&", "%26");
            }
            // Nor does it escape "?", "#" or "+", which would end the text or turn into a space, so
            // they are escaped by hand as well, in the link only.
            string urlEncodedText = HttpUtility.UrlPathEncode(plantilla.texto.Replace("?", "%3F").Replace("#", "%23").Replace("+", "%2B"));

            res += "&text=" + urlEncodedText;
            return res;


        }
        /// <summary>
        /// Obtiene la url api de la plantilla por defecto de whatsapp en formato JSON
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="codcli"></param>
        /// <param name="linea"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static string obtenerURL(string instancia,int numEmpresa, int codcli, int linea, DateTime fecha)
        {
            // The result is always a small JSON object: either a single "error" entry, or "origen"
            // and "url". The default template comes from the WhatsApp communication configuration
            // entry, whose valor is passed on as the template code.
            Dictionary<string, string> res = new Dictionary<string, string>();
            configplantillas conf = ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.comunicwhatsapp.ToString());
            if (conf == null)
            {
                res.Add("error", "No hay ninguna plantilla de Whatsapp por defecto predefinida");
                return JsonConvert.SerializeObject(res);
            }

            // Excepciones
            string error = "";

            // Asks for the send to be logged; since no expedient is passed, the log always goes to
            // the client's history.
            string url = ComunicarWhatsapp(instancia, numEmpresa, conf.valor, codcli, linea, fecha,out error, true);

            // ComunicarWhatsapp only sets an error when it returns a null URL, so the two JSON
            // shapes never mix.
            if (!String.IsNullOrEmpty(error))
            {
                res.Add("error", error);
                return JsonConvert.SerializeObject(res);
            }
            else
            {
                res.Add("origen", "whatsapp");
                res.Add("url", url);
                return JsonConvert.SerializeObject(res);
            }
        }


        /// <summary>
        /// Genera la URL para mandar el WhatsApp
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        public static string ComunicarWhatsapp(string instancia, int numEmpresa, int codPlantilla, int codCli, int? lineaActu, DateTime? fechaActu,out string error, bool crearActuacionCliente = false, string guidDocumento = "", int? inumExp=null, int? iyear=null, int? icodpro = null, int ? icodabo=null)
        {
            error = "";

            clientes cli =null;
            procurad procurador = null;
            abogados abogado = null;
            string numero = null;
            // Contacts are loaded in the order client, procurador, abogado, and each later one
            // overwrites numero, so the phone used is the abogado's if given, else the
            // procurador's, else the client's, while the template macros still prefer the client.
            // A codCli of -1 or lower means no client.
            if (codCli>-1)
            {
                cli = ServicioClientes.buscarCliente(instancia, numEmpresa, codCli, true);
                numero = FormatearTelefono(cli.smovilcli, cli.stelefonocli);
            }
            if (icodpro!=null)
            {
                procurador = ServicioProcuradores.buscarProcurador(instancia, numEmpresa, (int)icodpro);
                numero = FormatearTelefono(procurador.smovilpro, procurador.stelefonopro);
            }
            if(icodabo!=null)
            {
                abogado = ServicioAbogados.buscarAbogado(instancia, numEmpresa, (int)icodabo);
                numero = FormatearTelefono(abogado.smovilabo, abogado.stelefonoabo);
            }

            // Obtener la plantilla
            plantillasmailagenda p = ServicioRecordatorios.buscarPlantillaWhatsapp(instancia, numEmpresa, codPlantilla);
            // A missing template stops here with an error and a null URL, before the phone is
            // checked.
            if (p == null)
            {
                error = "No se ha podido encontrar la plantilla por defecto";
                return null;
            }
            p = FormatearPlantillaWhatsapp(instancia, numEmpresa, cli, fechaActu, lineaActu, p,inumExp,iyear, procurador, abogado);

            // Configurar el documento (Seleccionado como adjunto por email)
            if (guidDocumento != "")
            {
                AuxDocSign aux = new AuxDocSign(instancia);
                aux.guid = guidDocumento;
                p.texto = aux.ReemplazarEnlaceTextoWhatsapp(p.texto);
            }
            // A missing number is reported but the method carries on; the URL then comes back
            // null, so no actuación is logged either.
            if (string.IsNullOrEmpty(numero))
            {
                error = ERROR_NUMERO;
            }
            string URLApi=GenerarURLAPIWhatsapp(p, cli, numero);
            // The send is logged only when a URL was built. Without an expedient a segcli is added
            // for the client, which needs cli; with one a segexp goes to that expedient and needs
            // iyear too. Both store the final message text as notas.
            if (crearActuacionCliente)
            {
                if (inumExp == null)
                {
                    if (!String.IsNullOrEmpty(URLApi))
                    {

                        segcli actu = new segcli();

                        actu.icodcli = cli.icodcli;
                        actu.sactuacion = "WhatsApp enviado: " + p.nombre;
                        actu.dfechaact = DateTime.Today;
                        actu.horainiact = DateTime.Now;
                        actu.horafinact = DateTime.Now;
                        actu.agenda = 0;
                        actu.subusu = 0;
                        actu.acturealizada = 1;
                        actu.fecharealizacion = DateTime.Today;
                        actu.tipoactu = "Actuación";
                        actu.tipo = "Actuación";
                        actu.unidad = 1;
                        actu.precio = 0;
                        actu.importe = 0;
                        actu.RecPlantillaWordCli = "";
                        actu.dfechanotificacion = DateTime.Today;
                        actu.notas = p.texto;
                        actu.facturable = 0;
                        ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actu);

                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(URLApi))
                    {

                        segexp actu = new segexp();

                        actu.inumexp = (int)inumExp;
                        actu.tipo = "Actuación";
                        actu.sactuacion = "WhatsApp enviado: " + p.nombre;
                        actu.iyear = (int)iyear;
                        actu.dfechaact = DateTime.Today;
                        actu.horainiact = DateTime.Now;
                        actu.horafinact = DateTime.Now;
                        actu.notas = p.texto;
                        actu.dfechanotificacion = DateTime.Today;

                        ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actu);
                    }
                }
            }
            return URLApi;
        }
    }
}
