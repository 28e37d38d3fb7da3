/*
 * Builds the text of outgoing emails from templates. It gathers client, case, action and
 * obligation data into a struct, parses bracketed field tags written as [entity:table:field] or
 * [entity:table:field:action], and replaces each tag with a value read from the object supplied
 * for its entity, formatted by the tag's action. ReemplazarCamposPlantilla is the main path: it
 * rewrites legacy tags into the numbered form, extracts fields with ObtenerCamposPlantilla, and
 * resolves each one by entity, falling back to reflection on the object or to an HTML table when
 * the object is a DataTable. Helpers load template HTML from disk and fix image paths, render
 * participant and time-control tables with a shared style class, and query recipient lists by
 * contact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Auxiliar.Extensiones;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using System.Reflection;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Globalization;
using Modelo.Conversores;
using DevExpress.Web;

namespace Modelo.Correo
{
    /// <summary>
    /// Static helpers only; the methods here only read the shared static data, which is the two
    /// lookup dictionaries mapeoCamposDestinatarioAEntidad and EquivalenciasCabeceras.
    /// </summary>
    public class AuxiliarCorreo
    {
        #region Reemplazo de tags

        /// <summary>
        /// Flat set of values for the simple bracket tags that reemplazarCamposPlantillas replaces.
        /// A member left null means its tag stays in the text untouched. Because this is a struct
        /// it is copied on assignment, which is why the loader below takes it by ref.
        /// </summary>
        public struct datosPlantilla
        {
            public Nullable<int> icodcli { get; set; }
            public string nombre { get; set; }
            public string nombre_comercial { get; set; }
            public string nif { get; set; }
            public string telefono { get; set; }
            public string usuario { get; set; }
            public string descripcion_actuacion { get; set; }
            public string usuario_actuacion { get; set; }
            public Nullable<DateTime> fecha_actuacion { get; set; }
            public Nullable<DateTime> hora_actuacion { get; set; }
            public string descripcion_obligacion { get; set; }
            public string usuario_obligacion { get; set; }
            public Nullable<DateTime> fecha_realizacion_obligacion { get; set; }
            /// <summary>
            /// Literal key/value pairs applied after the fixed tags; each Key is searched as plain
            /// text, not as a pattern.
            /// </summary>
            public List<KeyValuePair<string, string>> customFields { get; set; }
        }

        /// <summary>
        /// Legacy tags understood by reemplazarCamposPlantillas; ReemplazarCamposAntiguosPorNuevos
        /// also rewrites several of them into the numbered form.
        /// </summary>
        public const string textoPlantillaIcodcli = "[icodcli]";
        public const string textoPlantillaNombreCliente = "[nombre]";
        public const string textoPlantillaNombreComercial = "[nombre_comercial]";
        public const string textoPlantillaNif = "[nif]";
        public const string textoPlantillaTelefono = "[telefono]";
        public const string textoPlantillaUsuarioFicha = "[usuario]";
        public const string textoPlantillaDescripcionActuacion = "[descripcion_actuacion]";
        public const string textoPlantillaFechaActuacion = "[fecha_actuacion]";
        public const string textoPlantillaHoraActuacion = "[hora_actuacion]";
        public const string textoPlantillaUsuarioActuacion = "[usuario_actuacion]";
        public const string textoPlantillaUsuarioObligacion = "[usuario_obligacion]";
        public const string textoPlantillaDescripcionObligacion = "[descripcion_obligacion]";
        public const string textoPlantillaFechaRealizacionObligacion = "[fecha_realizacion_obligacion]";

        /// <summary>
        /// Overload for history actions: no obligation is loaded, and enviarA is 0, so a case loads
        /// its main client.
        /// </summary>
        public static datosPlantilla obtenerDatosPlantilla(string instancia, int numEmpresa, int dcto, int iyear, Nullable<DateTime> fechaseg, Nullable<int> lineaseg)
        {
            return obtenerDatosPlantilla(instancia, numEmpresa, dcto, iyear, fechaseg, lineaseg, null, 0);
        }

        /// <summary>
        /// Overload for obligations: no action is loaded, and the obligation itself is read only
        /// when iyear is -1.
        /// </summary>
        public static datosPlantilla obtenerDatosPlantilla(string instancia, int numEmpresa, int dcto, int iyear, Nullable<int> codObligacion)
        {
            return obtenerDatosPlantilla(instancia, numEmpresa, dcto, iyear, null, null, codObligacion, 0);
        }

        /// <summary>
        /// dcto is a client code when iyear is -1 and a case number otherwise; a dcto of -1 loads
        /// nothing. For a case, enviarA picks whose contact data fill nombre, telefono and nif: 0
        /// the main client, 4 the own lawyer, 6 the own procurator; any other value leaves them
        /// null. Every lookup runs inside one try whose catch discards the error. A failure
        /// therefore returns the struct filled only up to the failing step; for example, a missing
        /// action still keeps the client data loaded before it.
        /// </summary>
        public static datosPlantilla obtenerDatosPlantilla(string instancia, int numEmpresa, int dcto, int iyear, Nullable<DateTime> fechaseg, Nullable<int> lineaseg, Nullable<int> codObligacion, int enviarA)
        {
            datosPlantilla datos = new datosPlantilla();
            try
            {
                // A dcto of -1 skips every lookup and returns an empty struct.
                if (dcto != -1)
                {
                    if (iyear == -1)
                        cargarDatosClientePlantilla(instancia, numEmpresa, dcto, ref datos);
                    else
                    {
                        // The true argument is passed through to buscarExpediente unchanged; a
                        // null codsubusu makes the cast throw, which the outer catch absorbs.
                        expedien expediente = Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, dcto, iyear, true);
                        // The case's responsible user fills [usuario]; with enviarA 0,
                        // cargarDatosClientePlantilla then overwrites it with the client's own
                        // user.
                        datos.usuario = Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, (int)expediente.codsubusu);
                        switch (enviarA)
                        {
                            case 0:     // Cliente Principal
                                // A missing or non-positive client code skips loading, so the
                                // recipient fields stay null and their tags remain in the text.
                                if ((expediente.codcliente ?? -1) > 0) cargarDatosClientePlantilla(instancia, numEmpresa, (int)expediente.codcliente, ref datos);
                                break;
                            case 4:     // Abogado Propio
                                if ((expediente.codpropro ?? -1) >= 0)
                                {
                                    abogados abogado = Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, (int)expediente.codpropro);
                                    datos.nombre = abogado.snombreabo;
                                    datos.telefono = abogado.stelefonoabo;
                                    datos.nif = abogado.snifabo;
                                }
                                break;
                            case 6:     // Procurador Propio
                                if ((expediente.codabopro ?? -1) > 0)
                                {
                                    procurad procurador = Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, (int)expediente.codabopro);
                                    datos.nombre = procurador.snombrepro;
                                    datos.telefono = procurador.stelefonopro;
                                    datos.nif = procurador.snifpro;
                                }
                                break;
                        }
                    }

                    // Both keys are needed to identify one history action: the day plus the line
                    // number select it, in the client history or in the case history depending on
                    // iyear.
                    if (fechaseg.HasValue && lineaseg.HasValue)
                    {
                        if (iyear == -1)
                        {
                            segcli segcli = Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, dcto, fechaseg.Value, lineaseg.Value, true);
                            datos.descripcion_actuacion = segcli.sactuacion;
                            datos.fecha_actuacion = segcli.dfechaact;
                            datos.hora_actuacion = segcli.horainiact;
                            datos.usuario_actuacion = Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, segcli.subusu);
                            // User code 0 with no user name is shown as DESPACHO, the same rule
                            // ObtenerValorFinal applies for NombreUsuario.
                            if (String.IsNullOrEmpty(datos.usuario_actuacion) && segcli.subusu == 0) datos.usuario_actuacion = "DESPACHO";
                        }
                        else
                        {
                            segexp segexp = Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, dcto, iyear, fechaseg.Value, lineaseg.Value, true);
                            datos.descripcion_actuacion = segexp.sactuacion;
                            datos.fecha_actuacion = segexp.dfechaact;
                            datos.hora_actuacion = segexp.horainiact;
                            datos.usuario_actuacion = Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, (int)segexp.subusu);
                            if (String.IsNullOrEmpty(datos.usuario_actuacion) && segexp.subusu == 0) datos.usuario_actuacion = "DESPACHO";
                        }
                    }

                    // Obligations are loaded only when dcto is a client code (iyear -1); a null
                    // obligation user counts as code 0 in both the lookup and the DESPACHO test.
                    if (codObligacion != null && iyear == -1)
                    {
                        clientesobligdetalles obligacion = Factorias.Servicios.ServicioClientes.obtenerObligacionCliente(instancia, numEmpresa, (int)codObligacion);
                        datos.descripcion_obligacion = obligacion.obligacion;
                        datos.fecha_realizacion_obligacion = obligacion.fecharealizada;
                        datos.usuario_obligacion = Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, (int)(obligacion.codsubusu ?? 0));
                        if (String.IsNullOrEmpty(datos.usuario_obligacion) && (obligacion.codsubusu ?? 0) == 0) datos.usuario_obligacion = "DESPACHO";
                    }
                }
            }
            catch
            { }
            return datos;
        }

        /// <summary>
        /// Fills the client-related members from one client record. ref is required because
        /// datosPlantilla is a struct: a by-value parameter would be filled on a copy the caller
        /// never sees. A null CodSubUSu is looked up as user 0.
        /// </summary>
        private static void cargarDatosClientePlantilla(string instancia, int numEmpresa, int icodcli, ref datosPlantilla datos)
        {
            clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
            datos.nombre = cliente.snombrecli;
            datos.icodcli = cliente.icodcli;
            datos.usuario = Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, cliente.CodSubUSu ?? 0);
            datos.nombre_comercial = cliente.snombreclicomercial;
            datos.nif = cliente.snifcli;
            datos.telefono = cliente.stelefonocli;
        }

        /// <summary>
        /// Replaces the fixed bracket tags with values from datos by plain text substitution, all
        /// occurrences at once. A tag whose member is null stays in the text as written. Example:
        /// with nombre set and telefono null, "Hola [nombre], [telefono]" gets the name but keeps
        /// "[telefono]".
        /// </summary>
        public static string reemplazarCamposPlantillas(string texto, datosPlantilla datos)
        {
            StringBuilder sTexto = new StringBuilder(texto);
            if (datos.nombre != null)
            {
                sTexto.Replace(textoPlantillaNombreCliente, datos.nombre);
                // [nombre_cliente] is an older spelling of the same tag and takes the same value.
                sTexto.Replace("[nombre_cliente]", datos.nombre);
            }
            if (datos.nombre_comercial != null) sTexto.Replace(textoPlantillaNombreComercial, datos.nombre_comercial);
            if (datos.nif != null) sTexto.Replace(textoPlantillaNif, datos.nif);
            if (datos.telefono != null) sTexto.Replace(textoPlantillaTelefono, datos.telefono);
            if (datos.usuario != null) sTexto.Replace(textoPlantillaUsuarioFicha, datos.usuario);
            if (datos.descripcion_actuacion != null) sTexto.Replace(textoPlantillaDescripcionActuacion, datos.descripcion_actuacion);
            // Dates use the current culture's short date format; the hour uses a fixed 24-hour
            // HH:mm.
            if (datos.fecha_actuacion != null) sTexto.Replace(textoPlantillaFechaActuacion, datos.fecha_actuacion.Value.ToShortDateString());
            if (datos.hora_actuacion != null) sTexto.Replace(textoPlantillaHoraActuacion, datos.hora_actuacion.Value.ToString("HH:mm"));
            if (datos.usuario_actuacion != null) sTexto.Replace(textoPlantillaUsuarioActuacion, datos.usuario_actuacion);
            if (datos.descripcion_obligacion != null) sTexto.Replace(textoPlantillaDescripcionObligacion, datos.descripcion_obligacion);
            if (datos.fecha_realizacion_obligacion != null) sTexto.Replace(textoPlantillaFechaRealizacionObligacion, datos.fecha_realizacion_obligacion.Value.ToShortDateString());
            if (datos.usuario_obligacion != null) sTexto.Replace(textoPlantillaUsuarioObligacion, datos.usuario_obligacion);
            // icodcli is printed as a plain integer with ToString.
            if (datos.icodcli != null) sTexto.Replace(textoPlantillaIcodcli, datos.icodcli.Value.ToString());
            // Custom pairs run last, so a key equal to a fixed tag only takes effect when that
            // tag's member was null and the tag was left in place.
            if (datos.customFields != null)
            {
                foreach (KeyValuePair<string, string> campoCustom in datos.customFields)
                    sTexto.Replace(campoCustom.Key, campoCustom.Value);
            }
            return sTexto.ToString();
        }

        public const int MAX_FICHAS_PARA = 5;

        /// <summary>
        /// Describes one template field tag. Valor writes the tag text and
        /// CrearCampoPersonalizadoPlantillaDesdeValor reads it back, so both must agree on the
        /// delimiters below.
        /// </summary>
        public class CampoPersonalizadoPlantilla
        {
            private const string CADENA_INICIO = "[";
            private const string CADENA_FIN = "]";
            private const string SEPARADOR = ":";
            /// <summary>
            /// Matches a tag with a numeric entity, a word table, a field containing neither ':'
            /// nor ']', and an optional numeric action; for example [0:clientes:snombrecli] or
            /// [2:IActuacion:dfechaact:1]. Commas are allowed in the field, which is how a
            /// DataTable field lists several columns.
            /// </summary>
            public const string PATRON_BUSQ = @"\[(\d*):(\w*):(.[^:\]]*):?(\d*)?]";
            /// <summary>
            /// Indica la procedencia del campo.
            /// </summary>
            public EntidadPlantilla Entidad { get; private set; }
            /// <summary>
            /// Tabla o entidad de donde procede el campo a imprimir.
            /// </summary>
            public string Tabla { get; private set; }
            /// <summary>
            /// Campo de la tabla que se imprimira siendo sustituido por el valor a imprimir
            /// </summary>
            public string Campo { get; private set; }
            /// <summary>
            /// Indica una accion a realizar a la hora de imprimir, esto permite formatear el dato.
            /// </summary>
            public AccionCampoPersonalizadoPlantilla AccionImpresion { get; private set; }

            /// <summary>
            /// Obtiene el valor del campo tal como se escribira en la plantilla
            /// </summary>
            public string Valor
            {
                get
                {
                    // Entity and action are written by number. For example, FichaCliente,
                    // clientes, codSubUSu with NombreUsuario gives [0:clientes:codSubUSu:4]; the
                    // action part is omitted when it is Ninguno.
                    string res = CADENA_INICIO + ((int)Entidad).ToString() + SEPARADOR + Tabla + SEPARADOR + Campo;
                    res += AccionImpresion != AccionCampoPersonalizadoPlantilla.Ninguno ? SEPARADOR + ((int)AccionImpresion).ToString() + CADENA_FIN : CADENA_FIN;
                    return res;
                }
            }

            /// <summary>
            /// Used by the parser, which sets the private setters directly and so bypasses the
            /// checks of the full constructor.
            /// </summary>
            public CampoPersonalizadoPlantilla()
            { }

            public CampoPersonalizadoPlantilla(EntidadPlantilla cat, string table, string field)
                : this(cat, table, field, AccionCampoPersonalizadoPlantilla.Ninguno)
            { }

            public CampoPersonalizadoPlantilla(EntidadPlantilla cat, string table, string field, AccionCampoPersonalizadoPlantilla accionImp)
            {
                // Throws when the entity number is not a defined member, or when the table or the
                // field is null or empty; the action is not checked.
                if (!(Enum.IsDefined(typeof(EntidadPlantilla), cat) && !String.IsNullOrEmpty(table)) || String.IsNullOrEmpty(field))
                    throw new ArgumentException("Los parametros del campo no pueden ser vacios");
                Entidad = cat;
                Tabla = table;
                Campo = field;
                AccionImpresion = accionImp;
            }

            /// <summary>
            /// Parses tag text produced by Valor or matched by PATRON_BUSQ. It drops exactly one
            /// leading and one trailing character, taking them as the brackets, then splits on ':'.
            /// Example: [2:IActuacion:dfechaact:1] gives entity 2 (Historial), table IActuacion,
            /// field dfechaact and action 1 (ImpresionEnFormatoDia). An action that is not a
            /// number, or not a defined value, falls back to Ninguno instead of failing.
            /// </summary>
            public static CampoPersonalizadoPlantilla CrearCampoPersonalizadoPlantillaDesdeValor(string valor)
            {
                // Only the presence of '[' is checked, not its position; the value is still cut by
                // one character at each end.
                if (String.IsNullOrEmpty(valor) || !valor.Contains(CADENA_INICIO))
                    throw new ArgumentException("Los parametros del campo no pueden ser vacios");
                string valorchar = valor.Substring(CADENA_INICIO.Length);
                valorchar = valorchar.Substring(0, valorchar.Length - CADENA_FIN.Length);
                // Empty pieces are discarded, so an empty table shortens the list. For example,
                // [0::x] yields only two pieces and is rejected below.
                string[] valoresDesglose = valorchar.Split(new string[] { SEPARADOR }, StringSplitOptions.RemoveEmptyEntries);
                if (valoresDesglose.Count() < 3)
                    throw new ArgumentException("formato de campo incorrecto");
                int cat;
                // The entity must parse as an integer and be a defined value; an alias counts as
                // defined through the value it shares.
                if (!int.TryParse(valoresDesglose[0], out cat) || !Enum.IsDefined(typeof(EntidadPlantilla), cat))
                    throw new ArgumentException("formato de campo incorrecto");
                CampoPersonalizadoPlantilla cpp = new CampoPersonalizadoPlantilla();
                cpp.Entidad = (EntidadPlantilla)cat;
                cpp.Tabla = valoresDesglose[1];
                cpp.Campo = valoresDesglose[2];
                cpp.AccionImpresion = AccionCampoPersonalizadoPlantilla.Ninguno;
                // A fifth piece or more is ignored; only the fourth is read as the action.
                if (valoresDesglose.Count() >= 4)
                {
                    int accionImp;
                    if (int.TryParse(valoresDesglose[3], out accionImp))
                    {
                        if (Enum.IsDefined(typeof(AccionCampoPersonalizadoPlantilla), accionImp))
                        {
                            cpp.AccionImpresion = (AccionCampoPersonalizadoPlantilla)accionImp;
                        }
                    }
                }
                return cpp;
            }

            /// <summary>
            /// Converts a raw property value into the text placed in the template, according to
            /// AccionImpresion. Null always gives an empty string. Each formatting action applies
            /// only when the value has the expected type and otherwise falls back to ToString.
            /// Lookup actions parse the value's text as an integer code and return the looked-up
            /// name, or an empty string when no record is found. instancia and numepresa are used
            /// only by the lookup actions.
            /// </summary>
            public string ObtenerValorFinal(string instancia, int numepresa, object valor)
            {
                string res;
                object valObj = valor;
                if (valObj == null)
                    return String.Empty;
                switch (AccionImpresion)
                {
                    case AccionCampoPersonalizadoPlantilla.ImpresionEnFormatoDia:
                        // A boxed DateTime unboxes into DateTime? as well, so the same cast serves
                        // both type checks.
                        if (valObj is DateTime || valObj is DateTime?) return ((DateTime?)valObj).Value.ToShortDateString();
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.ImpresionEnFormatoHora:
                        if (valObj is DateTime || valObj is DateTime?) return ((DateTime?)valObj).Value.ToShortTimeString();
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.ImpresionEnFormatoDiaHora:
                        // Day-and-hour output uses a fixed custom pattern rather than the
                        // culture's pattern.
                        if (valObj is DateTime || valObj is DateTime?) return ((DateTime?)valObj).Value.ToString("dd/MM/yyy HH:mm");
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.NombreUsuario:
                        int codusu;
                        // codusu, declared in this section, is in scope for the whole switch
                        // block, so the later lookup cases reuse it as a plain integer code.
                        if (int.TryParse(valObj.ToString(), out codusu))
                        {
                            string res1 = Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numepresa, codusu);
                            // A code of 0 with no user name prints DESPACHO; an unknown non-zero
                            // code prints whatever empty or null name the service returns.
                            if (String.IsNullOrEmpty(res1) && codusu == 0)
                                res1 = "DESPACHO";
                            return res1;
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.ImpresionDeRtfEnTextoPlano:
                        // Only string values are converted from RTF; values of other types print
                        // with ToString.
                        if (valObj is string) return RtfToText.convertirRtfToText((string)valObj);
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.ImpresionRTF:
                        if (valObj is string) return RtfToText.ConvertirRtfToHtml((string)valObj);
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.ImpresionEnFormatoMonetario:
                        if (TypeExt.IsNumeric(valObj.GetType()))
                        {
                            // Numeric types are printed with the "C" currency format of the
                            // current culture, so the symbol and separators follow the thread
                            // culture.
                            return Convert.ToDecimal(valObj).ToString("C");
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.NombreClienteAlumno:
                        if (int.TryParse(valObj.ToString(), out codusu))
                        {
                            // The code is looked up as a client; a null client prints an empty
                            // string.
                            clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numepresa, codusu, true);
                            res = cli != null ? cli.snombrecli : "";
                            return res;
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.tipoprocedimiento:
                        if (int.TryParse(valObj.ToString(), out codusu))
                        {
                            // Procedure type, matter type and case type work alike: an integer
                            // code is looked up, and a missing record prints an empty string.
                            procedi proc = Factorias.Servicios.ServicioExpedientes.obtenerTipoProcedimiento(instancia, numepresa, codusu);
                            res = proc != null ? proc.procedimiento : "";
                            return res;
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.tipoasunto:
                        if (int.TryParse(valObj.ToString(), out codusu))
                        {
                            tipoasun tasun = Factorias.Servicios.ServicioExpedientes.obtenerTipoAsunto(instancia, numepresa, codusu);
                            res = tasun != null ? tasun.tipoasunto : "";
                            return res;
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.tipoexpediente:
                        if (int.TryParse(valObj.ToString(), out codusu))
                        {
                            tipoexp tmat = Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(instancia, numepresa, codusu);
                            res = tmat != null ? tmat.tipoexp1 : "";
                            return res;
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.NombreJuzgado:
                        if (int.TryParse(valObj.ToString(), out codusu))
                        {
                            // The false argument is passed through to buscarJuzgado unchanged; a
                            // null court prints an empty string.
                            juzgado jgd = Factorias.Servicios.ServicioJuzgados.buscarJuzgado(instancia, numepresa, codusu, false);
                            res = jgd != null ? jgd.juzgado1 : "";
                            return res;
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.ToLongDateString:
                        if (valObj is DateTime || valObj is DateTime?)
                        {
                            // Long date format of the current culture, for DateTime values only.
                            return ((DateTime?)valObj).Value.ToLongDateString();
                        }
                        return valObj.ToString();
                    case AccionCampoPersonalizadoPlantilla.Ninguno:
                    default:
                        return valObj.ToString();
                }
            }

            /// <summary>
            /// Rebuilds the bracketed name of an old-style custom field: a CustomField with Campo
            /// firma gives [firma]. Any other entity throws FormatException.
            /// </summary>
            public string ObtenerValorCustomFieldFormatoAntiguo()
            {
                if (Entidad == EntidadPlantilla.CustomField)
                {
                    string res = CADENA_INICIO + this.Campo + CADENA_FIN;
                    return res;
                }
                throw new FormatException("La entidad Plantilla no es CustomField");
            }
        }

        /// <summary>
        /// Returns one field per regex match, in the order the matches appear and including
        /// repeated tags. A match the parser rejects, such as one with an undefined entity number,
        /// is skipped silently and so stays in the text untouched.
        /// </summary>
        public static List<CampoPersonalizadoPlantilla> ObtenerCamposPlantilla(string textoPlantilla)
        {
            //Los campos pueden seguir los siguientes patrones,
            // [EntidadPlantilla_Entero:Tabla:Campo:\d+(TipoProceso_Entero)] donde \d+ es 1 o más digitos.
            List<CampoPersonalizadoPlantilla> res = new List<CampoPersonalizadoPlantilla>();
            string patronBusqueda = CampoPersonalizadoPlantilla.PATRON_BUSQ;
            MatchCollection coincidencias = Regex.Matches(textoPlantilla, patronBusqueda);
            foreach (Match coincidencia in coincidencias)
            {
                try
                {
                    CampoPersonalizadoPlantilla campo = CampoPersonalizadoPlantilla.CrearCampoPersonalizadoPlantillaDesdeValor(coincidencia.Value);
                    res.Add(campo);
                }
                catch (Exception)
                { }
            }
            return res;
        }

        /// <summary>
        /// These numbers are written into stored template tags by Valor and parsed back, so
        /// existing members must keep their values.
        /// </summary>
        public enum AccionCampoPersonalizadoPlantilla
        {
            Ninguno = 0,
            ImpresionEnFormatoDia = 1,
            ImpresionEnFormatoHora = 2,
            ImpresionEnFormatoDiaHora = 3,
            NombreUsuario = 4,
            ImpresionDeRtfEnTextoPlano = 5,
            ImpresionEnFormatoMonetario = 6,
            NombreClienteAlumno = 7,
            tipoasunto = 8,
            tipoprocedimiento = 9,
            tipoexpediente = 10,
            NombreJuzgado = 11,
            ToLongDateString = 12,
            ImpresionRTF = 13,
        }

        /// <summary>
        /// Members without an explicit value are numbered from 0 in order: FichaCliente 0,
        /// Historial 2, ValoresPerfil 26, IndicadoresCRMCli 28. These numbers appear in stored
        /// tags, so inserting a member before Destinatario would change the meaning of existing
        /// templates.
        /// </summary>
        public enum EntidadPlantilla
        {
            FichaCliente,
            FichaExpediente,
            Historial,
            Obligacion,
            Vencimiento,
            Bono,
            Cobro,
            FichaClienteAlumno,
            FichaAbogadoPropio,
            FichaProcuradorPropio,
            FichaContrario,
            RelacionAbogadoPropioExpediente,
            RelacionProcuradorPropioExpediente,
            RelacionContrarioPrincipalExpediente,
            RelacionClientePrincipalExpediente,
            FichaJuzgado,
            FichaAbogadoContrario,
            FichaProcuradorContrario,
            RelacionAbogadoContrarioExpediente,
            RelacionProcuradorContrarioExpediente,
            FaseActuacion,
            RelacionJuzgadoExpediente,
            Oportunidades,
            RelacionClientesExpediente,
            RelacionContrariosExpediente,
            Facturas,
            ValoresPerfil,
            IndicadoresCli,
            IndicadoresCRMCli,
            RelacionJuzgadoActuacion,
            Destinatario = 100,
            Contacto = 101,
            ValoracionActuacionCliente = 102,
            FechaImpresion = 103,
            FirmaOnline = 104,
            ControlHorario = 105,
            VERIFACTU_PREVISION = 106,
            SeguimientoExpedienteActividad = 107,
            Fases = 108,
            Documento = 109,
            CustomField = 1000,
            /// <summary>
            /// Aliases share the value of the member they name, so Enum.IsDefined and parsing treat
            /// them as that member. ToString on such a value may return any of the names that share
            /// it.
            /// </summary>
            CLIENTES = FichaCliente,
            VALORES_PERFIL = ValoresPerfil,
            CLIENTES_RESUMEN = IndicadoresCli,
            DESTINATARIO = Destinatario,
            FACTURA = Facturas,
            PREVISION_DE_COBROS = Cobro,
            SEGUIMIENTO = Historial,
            OPORTUNIDAD = Oportunidades,
            Cliente = FichaCliente,
            ClienteAlumno = FichaClienteAlumno,
            clientesCalidadProtocolos = ValoresPerfil,
            ResumenCliente = IndicadoresCli,
            Expte = FichaExpediente,
            ProcuradorCliente = FichaProcuradorPropio,
            RegistroProcuradorExpedienteCliente = RelacionProcuradorPropioExpediente,
            AbogadoCliente = FichaAbogadoPropio,
            RegistroAbogadoExpedienteCliente = RelacionAbogadoPropioExpediente,
            ClienteContrario = FichaContrario,
            RegistroClienteContrarioExpediente = RelacionContrarioPrincipalExpediente,
            ExpedienteRepExpedienteClienteContrario = RelacionContrariosExpediente,
            Juzgados = FichaJuzgado,
            JuzgadoPrincipalExpediente = RelacionJuzgadoExpediente,
            RegistroClienteExpedienteidCliente = RelacionClientePrincipalExpediente,
            ExpedienteRepExpedienteCliente = RelacionClientesExpediente,
            ProcuradorContrario = FichaProcuradorContrario,
            RegistroProcuradorContrarioExpediente = RelacionProcuradorContrarioExpediente,
            AbogadoContrario = FichaAbogadoContrario,
            RegistroAbogadoContrarioExpediente = RelacionAbogadoContrarioExpediente,
            SeguimientoExpediente = Historial,
            SeguimientoExpedienteFasesActuacion = FaseActuacion,
            ExpedienteJuzgado = RelacionJuzgadoActuacion,
            SeguimientoCliente = Historial,
            SeguimientoClienteFasesActuacionCliente = FaseActuacion,
            SeguimientoClienteActividadCliente = SeguimientoExpedienteActividad,
            ExpedienteCursoClienteExpedienteDatosGenerales = FichaExpediente,
            ClienteExpedienteCursoDatosGenerales = FichaClienteAlumno,
            oporcliContacto = Oportunidades,
            CLIENTE = Destinatario,
            cliente = Destinatario,
            CONTRARIO = FichaContrario,
        }

        /// <summary>
        /// Several names are aliases of one value: Modulo, ModuloEspecifico and ClienteCorreo share
        /// one; Ninguna, NINGUNA and General share another.
        /// </summary>
        public enum TipoSeleccionPlantilla
        {
            Ninguna = 0,
            Modulo = 1,
            Todas = 2,
            Valoraciones = 3,
            Desconocido = 4,
            Operacion_correo = 5,
            ModuloEspecifico = Modulo,
            MailMerge = 6,
            PlantillaCorreo = 7,
            NINGUNA = Ninguna,
            General = Ninguna,
            ClienteCorreo = Modulo,
            SELECCIONAR_EN_PESTANA = 8,
            SELECCIONAR_EN_VENTANA = 9,
            PLANTILLA_DEFECTO = 10,
            Metodo = 11,
            AntesFirma = 12,
            Parametros = 13,
            Manual = 14,
            Aplicacion = 15,
            Expediente = 16,
            SELECCION_PLANTILLA = 17,
            PLAEXE = 18,
            Menu = 19,
            TipoManual = 20,
            TercerCheck = 21,
            PlantillaEspecifica = 22,
            Correo = 23
        }

        /// <summary>
        /// For Destinatario tags, maps a generic field name to the property that holds it on each
        /// supported recipient type. This lets one template address clients, opponents, lawyers or
        /// procurators with a tag such as [100:table:nombre].
        /// </summary>
        private static Dictionary<string, Dictionary<Type, string>> mapeoCamposDestinatarioAEntidad = new Dictionary<string, Dictionary<Type, string>>()
        {
            {"nombre", new Dictionary<Type, string>(){
                    {typeof(clientes), "snombrecli"},
                    {typeof(cliecont), "snombreclicon"},
                    {typeof(abogados), "snombreabo"},
                    {typeof(procurad), "snombrepro"},
                }
            },
            {"telefono", new Dictionary<Type, string>(){
                    {typeof(clientes), "stelefonocli"},
                    {typeof(cliecont), "stelefonoclicon"},
                    {typeof(abogados), "stelefonoabo"},
                    {typeof(procurad), "stelefonopro"},
                }
            },
            {"nif", new Dictionary<Type, string>(){
                    {typeof(clientes), "snifcli"},
                    {typeof(cliecont), "snifclicon"},
                    {typeof(abogados), "snifabo"},
                    {typeof(procurad), "snifpro"}
                }
            },
            {"email", new Dictionary<Type, string>(){
                    {typeof(clientes), "email"},
                    {typeof(cliecont), "email"},
                    {typeof(abogados), "email"},
                    {typeof(procurad), "email"},
                }
            },
        };

        /// <summary>
        /// Resolves which property to read for a Destinatario field on the given recipient object.
        /// Null arguments, a field whose entity is not Destinatario, or a field name absent from
        /// the map all throw. The map lookup is case-sensitive, so Nombre throws where nombre
        /// works, and the exception leaves ReemplazarCamposPlantilla as well.
        /// </summary>
        private static string ObtenerNombreCampoDestinatarioParaCampoPersonalizadoPlantilla(CampoPersonalizadoPlantilla campo, object entidad)
        {
            if (campo == null)
            {
                throw new ArgumentNullException();
            }
            if (entidad == null)
            {
                throw new ArgumentNullException();
            }
            if (campo.Entidad != EntidadPlantilla.Destinatario)
            {
                throw new ArgumentException();
            }
            if (mapeoCamposDestinatarioAEntidad.ContainsKey(campo.Campo) == false)
            {
                throw new ArgumentException();
            }
            Type tipoEntidad = entidad.GetType();
            // Only these exact runtime types match. Any other type, including one derived from
            // these, returns null, and the caller then reads the field name as written.
            if (tipoEntidad == typeof(clientes) || tipoEntidad == typeof(cliecont) || tipoEntidad == typeof(abogados) || tipoEntidad == typeof(procurad))
            {
                return mapeoCamposDestinatarioAEntidad[campo.Campo][tipoEntidad];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Turns legacy tag spellings into the numbered form before parsing, so old templates go
        /// through the same path as new ones.
        /// </summary>
        private static string ReemplazarCamposAntiguosPorNuevos(string texto)
        {
            // Redefino el formato. Mantenemos formato antiguo por las plantillas pero lo convierto en el nuevo.
            texto = Regex.Replace(texto, @"\*\|(\w+)\|\*", "[$1]");
            // Four spellings of the client name all become [0:clientes:snombrecli], and [usuario]
            // becomes [0:clientes:codSubUSu:4] so that ObtenerValorFinal turns the user code into
            // a name. Legacy tags not listed here stay as written. They do not match PATRON_BUSQ,
            // so only the old custom-field pass at the end of ReemplazarCamposPlantilla can
            // replace them.
            texto = texto.Replace(AuxiliarCorreo.textoPlantillaNombreCliente, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "snombrecli").Valor)
                .Replace("[snombrecli]", new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "snombrecli").Valor)
                .Replace("[nombre_cliente]", new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "snombrecli").Valor)
                .Replace("%nombre%", new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "snombrecli").Valor);
            texto = texto.Replace(AuxiliarCorreo.textoPlantillaIcodcli, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "icodcli").Valor)
                .Replace("[email]", new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "email").Valor)
                .Replace(AuxiliarCorreo.textoPlantillaNombreComercial, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "snombreclicomercial").Valor)
                .Replace(AuxiliarCorreo.textoPlantillaTelefono, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "stelefonocli").Valor)
                .Replace(AuxiliarCorreo.textoPlantillaUsuarioFicha, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.FichaCliente, "clientes", "codSubUSu", AccionCampoPersonalizadoPlantilla.NombreUsuario).Valor);
            // Action tags map to entity Historial and table IActuacion, with day and hour
            // formatting for the date and the start time; for example, [fecha_actuacion] becomes
            // [2:IActuacion:dfechaact:1].
            texto = texto.Replace(AuxiliarCorreo.textoPlantillaDescripcionActuacion, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.Historial, "IActuacion", "sactuacion").Valor)
                .Replace(AuxiliarCorreo.textoPlantillaFechaActuacion, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.Historial, "IActuacion", "dfechaact", AccionCampoPersonalizadoPlantilla.ImpresionEnFormatoDia).Valor)
                .Replace(AuxiliarCorreo.textoPlantillaHoraActuacion, new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.Historial, "IActuacion", "horainiact", AccionCampoPersonalizadoPlantilla.ImpresionEnFormatoHora).Valor);

            return texto;
        }
        /// <summary>
        /// Este campo no es un campo viable de plantilla, usar exclusivamente en el momento en el que se tenga que hacer vista previa de un email de valoracion.
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        private static string ReemplazarCampoValoracion(string texto)
        {
            // Reuses reemplazarCamposPlantillas with a single custom pair. Its key is the tag
            // [102:valoracionActuacionClienteAuxiliar:textoSolicitudValoracionEnEmail] and its
            // value is the preview text.
            datosPlantilla datos = new datosPlantilla();
            datos.customFields = new List<KeyValuePair<string, string>>();
            CampoPersonalizadoPlantilla campoValoShow = new CampoPersonalizadoPlantilla(EntidadPlantilla.ValoracionActuacionCliente, "valoracionActuacionClienteAuxiliar", "textoSolicitudValoracionEnEmail");
            datos.customFields.Add(new KeyValuePair<string, string>(campoValoShow.Valor, valoracionActuacionClienteAuxiliar.textoVistaPreviaSolicitudValoracionEnEmail));
            return AuxiliarCorreo.reemplazarCamposPlantillas(texto, datos);
        }

        /// <summary>
        /// Convenience overload that discards the list of entities that had no data.
        /// </summary>
        public static string ReemplazarCamposPlantilla(string instancia, int numempresa, string textoPlantilla, Dictionary<EntidadPlantilla, object> diccionarioObjetos)
        {
            List<string> mensajesResultado = new List<string>();
            return ReemplazarCamposPlantilla(instancia, numempresa, textoPlantilla, diccionarioObjetos, ref mensajesResultado);
        }

        /// <summary>
        /// Main substitution path. diccionarioObjetos holds one object per entity, and each
        /// object's runtime type decides the handling: an entity read by reflection, a DataTable
        /// rendered as HTML, or the key/value lists used by CustomField, ValoresPerfil and
        /// IndicadoresCRMCli. mensajesResultado collects, without repeats, the names of entities
        /// that tags referred to but that had no object. Tags are replaced by their Valor text, so
        /// all occurrences of a tag go on its first match and later duplicates find nothing.
        /// </summary>
        public static string ReemplazarCamposPlantilla(string instancia, int numempresa, string textoPlantilla, Dictionary<EntidadPlantilla, object> diccionarioObjetos, ref List<string> mensajesResultado)
        {
            // Legacy spellings must be rewritten first, because the regex only recognises the
            // numbered form.
            string tempStr = ReemplazarCamposAntiguosPorNuevos(textoPlantilla);

            StringBuilder sTexto = new StringBuilder(tempStr);

            // Fields are parsed from the rewritten text, but all replacements are made in the
            // StringBuilder, which starts with the same content.
            List<CampoPersonalizadoPlantilla> campos = ObtenerCamposPlantilla(tempStr);
            foreach (CampoPersonalizadoPlantilla item in campos)
            {
                EntidadPlantilla cat = item.Entidad;
                // A tag whose entity has no object is removed from the text rather than left
                // visible, and its entity name is reported once.
                if (!diccionarioObjetos.ContainsKey(cat) || diccionarioObjetos[cat] == null || String.IsNullOrEmpty(item.Campo))
                {
                    //No hay nada que le corresponda en el diccionario, se eliminara del mensaje.
                    if (!mensajesResultado.Contains(cat.ToString()))
                        mensajesResultado.Add(cat.ToString());
                    // The valuation tag is the exception. With no valuation object, it is filled
                    // with the preview text by replacing the whole buffer with the result of
                    // ReemplazarCampoValoracion.
                    if (cat != EntidadPlantilla.ValoracionActuacionCliente)
                        sTexto.Replace(item.Valor, "");
                    else
                        sTexto.Replace(sTexto.ToString(), AuxiliarCorreo.ReemplazarCampoValoracion(sTexto.ToString()));
                    continue;
                }

                // From here the object is known to be non-null; the switch handles the entities
                // that need more than reading one property.
                object objeto = diccionarioObjetos[cat];
                string nombreCampoEntidad = string.Empty;
                string tempStrPorFct = "";
                switch (cat) //Estos bloques reciben string[] a modo de diccionario, mediante la posicion 0 todos los campos para tratar la info.
                {
                    case AuxiliarCorreo.EntidadPlantilla.FichaCliente:
                        #region Fichas de cliente.
                        // With WelleToCRM set, two client fields that are not read from the entity
                        // are fetched by SQL: totalhistorial from clientes, and licencia from the
                        // clipers5 row with the highest linea. Errors are logged as warnings, and
                        // processing of the remaining tags continues.
                        if (Configuracion.ObtenerConfiguracion.WelleToCRM)
                        {
                            try
                            {
                                int? idcliente = ((clientes)diccionarioObjetos[cat])?.icodcli;
                                // Without a client code the tag is left as written and the loop
                                // moves on to the next field.
                                if (!idcliente.HasValue)
                                    continue;
                                string query = string.Empty;
                                if (item.Campo == "totalhistorial" || item.Campo == "licencia")
                                {
                                    if (item.Campo == "totalhistorial")
                                        query = "SELECT totalhistorial FROM clientes where icodcli = @icodcli";
                                    else
                                        query = "select top 1 perso9 as licencia from clipers5 where codcli=@icodcli order by linea desc";
                                    List<DAOs.Factorias.Parametro> parametros = new List<DAOs.Factorias.Parametro>()
                                    {
                                        new DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli",idcliente)
                                    };
                                    // The client code is sent as an Int32 parameter, and the query
                                    // runs against the connection of the given instance and
                                    // company.
                                    DataTable consulta = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                        Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa)
                                        , query,
                                        parametros);
                                    if (consulta.Rows.Count > 0)
                                    {
                                        if (item.Campo == "totalhistorial")
                                        {
                                            int totalhistorial = -1;
                                            // A value that is not an integer removes the tag. When
                                            // the query returns no rows, the tag stays, and the
                                            // case then falls through to the generic reflection
                                            // step.
                                            if (int.TryParse(consulta.Rows[0]["totalhistorial"] + "", out totalhistorial))
                                                sTexto.Replace(item.Valor, totalhistorial.ToString());
                                            else
                                                sTexto.Replace(item.Valor, "");
                                        }
                                        else
                                            sTexto.Replace(item.Valor, consulta.Rows[0]["licencia"] + "");
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logs.LogManager.RecordWarning(ex.ToString());
                            }
                        }

                        // Time-control tags on a client object are rendered as summary tables;
                        // afterwards the case still breaks to the generic step.
                        if (item.Tabla == "ControlHorario")
                        {
                            clientes trabajador = (clientes)diccionarioObjetos[cat];
                            if (trabajador != null) AuxiliarCorreo.ReemplazarCampoPlantillaControlHoras(instancia, numempresa, trabajador, item, sTexto);
                        }

                        break;
                    #endregion
                    case AuxiliarCorreo.EntidadPlantilla.Oportunidades:
                        #region Historiales de con oportunidad.
                        // notasHisto renders the opportunity's actions, newest first, as the notes
                        // block built by CargarNotasHistorial with the company configuration.
                        // Other opportunity fields go through the generic step.
                        if (item.Campo == "notasHisto")
                        {
                            oporcli opor = (oporcli)diccionarioObjetos[cat];
                            DataTable tabOpores = Factorias.Servicios.ServicioHistorial.obtenerActuacionesPorOportunidad(instancia, numempresa, opor.icodopor, false, Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente);
                            List<Servicios.ServicioOportunidades.ServicioOportunidades.ActuacionVistaNotas> vistanota = new List<Servicios.ServicioOportunidades.ServicioOportunidades.ActuacionVistaNotas>();
                            foreach (DataRow ot in tabOpores.Rows)
                            {
                                Servicios.ServicioOportunidades.ServicioOportunidades.ActuacionVistaNotas vista = Servicios.ServicioOportunidades.ServicioOportunidades.ActuacionVistaNotas.fromDataRow(ot);
                                vistanota.Add(vista);
                            }
                            config cfg = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numempresa);
                            string histo = Factorias.Servicios.ServicioOportunidades.CargarNotasHistorial(cfg, vistanota, false, false, false);
                            sTexto.Replace(item.Valor, histo);
                            continue;
                        }
                        break;
                    #endregion
                    case AuxiliarCorreo.EntidadPlantilla.FechaImpresion:
                        #region Fecha de impresion.
                        // The object here is the print date itself, formatted by the tag's action;
                        // for example, action 1 gives a short date.
                        string fDtt = item.ObtenerValorFinal(instancia, numempresa, objeto);
                        sTexto.Replace(item.Valor, fDtt);
                        continue;
                    #endregion
                    case AuxiliarCorreo.EntidadPlantilla.CustomField:
                        #region CustomFields.
                        // New-form custom tags are rebuilt as [1000:customField:Key] for each
                        // pair, so only tags written with exactly that table name and no action
                        // are replaced.
                        List<KeyValuePair<string, string>> resto = (List<KeyValuePair<string, string>>)objeto;
                        foreach (KeyValuePair<string, string> vpkvp in resto)
                        {
                            tempStrPorFct = new CampoPersonalizadoPlantilla(EntidadPlantilla.CustomField, "customField", vpkvp.Key).Valor;
                            sTexto.Replace(tempStrPorFct, vpkvp.Value);
                        }
                        continue;
                    #endregion
                    case AuxiliarCorreo.EntidadPlantilla.Destinatario:
                        #region Ficha de desinatario.
                        // Translates the generic field name into the recipient type's property. A
                        // null result leaves nombreCampoEntidad null, and the generic step then
                        // uses the field name as written.
                        nombreCampoEntidad = ObtenerNombreCampoDestinatarioParaCampoPersonalizadoPlantilla(item, objeto);
                        break;
                    #endregion
                    case AuxiliarCorreo.EntidadPlantilla.ValoresPerfil:
                        #region Datos del perfil del cliente.
                        // The field is a numeric profile id; a non-numeric field leaves the tag in
                        // place. An id not in the list gives a default pair, whose null Value
                        // prints as empty. Example: field 12 replaces [26:cliValoresPerfil:12].
                        List<KeyValuePair<int, string>> keyvaluePairs = (List<KeyValuePair<int, string>>)objeto;
                        int idCampo = -1;
                        if (!int.TryParse(item.Campo + "", out idCampo)) continue;
                        var temp = keyvaluePairs.FirstOrDefault(x => x.Key == idCampo);
                        tempStrPorFct = new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.ValoresPerfil, "cliValoresPerfil", idCampo + "").Valor;
                        sTexto.Replace(tempStrPorFct, temp.Value ?? "");
                        continue;
                    #endregion
                    case AuxiliarCorreo.EntidadPlantilla.IndicadoresCRMCli:
                        #region Datos de los indicadores del crm el cliente.
                        // With WelleToCRM off, CRM indicator tags are left untouched.
                        if (!Configuracion.ObtenerConfiguracion.WelleToCRM)
                            continue;
                        List<KeyValuePair<string, string>> keyvaluePairsIndicadorCrmCli = (List<KeyValuePair<string, string>>)objeto;
                        var temp2 = keyvaluePairsIndicadorCrmCli.FirstOrDefault(x => x.Key == item.Campo);
                        // Looks up the indicator by its field name and replaces the tag rebuilt
                        // with table clientesresumen, that is [28:clientesresumen:field]; an
                        // absent key prints empty.
                        tempStrPorFct = new AuxiliarCorreo.CampoPersonalizadoPlantilla(EntidadPlantilla.IndicadoresCRMCli, "clientesresumen", item.Campo).Valor;
                        sTexto.Replace(tempStrPorFct, temp2.Value ?? "");
                        continue;
                    #endregion
                    default:
                        break;
                }

                // Entities without a special case, and special cases that break instead of
                // continue, reach this step.
                DataTable tabla = objeto as DataTable;
                if (tabla == null)
                {
                    #region Caso normal
                    if (string.IsNullOrEmpty(nombreCampoEntidad))
                        nombreCampoEntidad = item.Campo;
                    // Property names are compared case-insensitively, so codSubUSu finds
                    // CodSubUSu. When none matches, the tag stays in the text, unlike a missing
                    // entity, whose tag is removed.
                    IEnumerable<PropertyInfo> prop = objeto.GetType().GetProperties().Where(x => x.Name.ToLower() == nombreCampoEntidad.ToLower());
                    if (prop == null || !prop.Any())
                    {
                        //No existe la propiedad con el nombre del campo
                        continue;
                    }
                    PropertyInfo cpp = prop.First();
                    object valor = cpp.GetValue(objeto, null);
                    // The property value goes through the tag's action, so the same property can
                    // print differently in different tags.
                    string valorFinal = item.ObtenerValorFinal(instancia, numempresa, valor);

                    sTexto.Replace(item.Valor, valorFinal);
                    #endregion
                }
                else
                {
                    #region Caso tabla.
                    // For a DataTable, the field lists column names separated by commas.
                    // FormatearTabla keeps those columns, and DataTableExt.ToHtmlString renders
                    // the result in place of the tag.
                    string[] camposTabla = item.Campo.Split(',');
                    tabla = FormatearTabla(tabla, camposTabla);
                    string html = DataTableExt.ToHtmlString(tabla);
                    sTexto.Replace(item.Valor, html);
                    #endregion
                }
            }
            // Old-style custom fields are replaced last, by their literal keys, such as a key
            // [firma]. This pass can also fill legacy bracket tags that the rewrite step left
            // unchanged.
            if(diccionarioObjetos.ContainsKey(AuxiliarCorreo.EntidadPlantilla.CustomField))
            {
                #region Campos customizados antiguos.
                List<KeyValuePair<string, string>> resto = (List<KeyValuePair<string, string>>)diccionarioObjetos[AuxiliarCorreo.EntidadPlantilla.CustomField];
                foreach (KeyValuePair<string, string> vpkvp in resto)
                {
                    sTexto.Replace(vpkvp.Key, vpkvp.Value);
                }
                #endregion
            }
            string completo = sTexto.ToString();
            return completo;
        }

        #region Tratamiento de las tablas.
        /// <summary>
        /// Column headers renamed in rendered tables; every other column keeps its property name.
        /// </summary>
        static Dictionary<string, string> EquivalenciasCabeceras = new Dictionary<string, string>()
        {
            { "snombrecli" , "Cliente" }, { "snombreclicon" , "Contrario" }, { "snombreabo" , "Abogado" }, { "snombrepro" , "Procurador" }
        };
        /// <summary>
        /// DataView.ToTable with distinct set to true keeps only the listed columns and drops rows
        /// that become identical once the other columns are gone. A listed column missing from the
        /// table makes ToTable throw. Example: fields snombrecli,snombreabo give the columns
        /// Cliente and Abogado.
        /// </summary>
        private static DataTable FormatearTabla(DataTable tabla, string[] campos)
        {
            DataView dv = new DataView(tabla);
            tabla = dv.ToTable(true, campos);
            for (int x = 0; x < tabla.Columns.Count; x++)
            {
                if (EquivalenciasCabeceras.ContainsKey(tabla.Columns[x].ColumnName))
                    tabla.Columns[x].ColumnName = EquivalenciasCabeceras[tabla.Columns[x].ColumnName];
            }
            return tabla;
        }
        #endregion

        #region Texto de las plantillas
        /// <summary>
        /// A template stored as a file is read from the mail directory, with Adjuntos swapped for
        /// Plantillas, and its relative image paths are made absolute. An inline template instead
        /// gets the mail directory prefixed to every src attribute. Returns null for a null
        /// template.
        /// </summary>
        public static string obtenerTextoPlantilla(string instancia, mailplantillas plantilla)
        {
            if (plantilla == null)
                return null;
            string texto;
            if (!String.IsNullOrEmpty(plantilla.ubicacion))
                texto = obtenerHtmlFichero(Configuracion.ObtenerConfiguracion.directorioMail(instancia).Replace("Adjuntos", "Plantillas") + plantilla.ubicacion);
            else
                texto = ponerRutaImagenes(instancia, plantilla.texto, true);
            return texto;
        }

        /// <summary>
        /// Writes an uploaded file into directorio under the name returned by
        /// Ficheros.calcularNombreFichero, which also receives the negated result of
        /// adjuntosAdmitenNvarchar. FileMode.Create overwrites any existing file at that path. Only
        /// the file name, without its directory, is returned.
        /// </summary>
        public static string SavePostedFile(string instancia, string directorio, UploadedFile uploadedFile)
        {
            string rutaFichero = uploadedFile.FileName;
            bool sinNvarchar = !Factorias.Servicios.ServicioEmailer.adjuntosAdmitenNvarchar(instancia);
            rutaFichero = Ficheros.calcularNombreFichero(rutaFichero, directorio, true, sinNvarchar, null, false, null);
            using (FileStream fichero = new FileStream(rutaFichero, FileMode.Create, FileAccess.Write))
            {
                Ficheros.ReadWriteStream(uploadedFile.FileContent, fichero);
            }
            return Path.GetFileName(rutaFichero);
        }

        /// <summary>
        /// Reads an HTML file with the system default encoding and rewrites each relative src="..."
        /// to an absolute path under the file's own folder. Paths containing ':' (drive letters,
        /// URL schemes) or starting with \\ are kept. Example: src="img/logo.png" in a file under
        /// C:\Plantillas becomes src="C:\Plantillas\img/logo.png".
        /// </summary>
        public static string obtenerHtmlFichero(string rutaFichero)
        {
            string html = File.ReadAllText(rutaFichero, Encoding.Default);
            string directorio = Path.GetDirectoryName(rutaFichero);
            if (!directorio.EndsWith("\\"))
                directorio += "\\";
            int inicio = -1;
            // Each search resumes five characters past the previous match, which lies inside the
            // rewritten attribute, so the inserted path is never matched again.
            while ((inicio = html.IndexOf("src=\"", inicio + 5)) >= 0)
            {
                int fin = html.IndexOf("\"", inicio + 5);
                if (fin > 0)
                {
                    // &nbsp; and %20 become spaces and HTML entities are decoded, so the path
                    // written back is the decoded form.
                    string ruta = HttpUtility.HtmlDecode(html.Substring(inicio + 5, fin - (inicio + 5)).Replace("&nbsp;", " ").Replace("%20", " "));
                    if (!ruta.Contains(":") && !ruta.StartsWith("\\\\"))
                        html = html.Remove(inicio, fin - inicio + 1).Insert(inicio, "src=\"" + directorio + ruta + "\"");
                }
            }
            return html;
        }

        /// <summary>
        /// Prefixes the HTML-encoded mail directory to every src=" attribute, or to every [imagen=
        /// marker when html is false, without checking whether the path is already absolute.
        /// </summary>
        public static string ponerRutaImagenes(string instancia, string texto, bool html)
        {
            if (html)
                return texto.Replace("src=\"", "src=\"" + HttpUtility.HtmlEncode(Configuracion.ObtenerConfiguracion.directorioMail(instancia)));
            else
                return texto.Replace("[imagen=", "[imagen=" + HttpUtility.HtmlEncode(Configuracion.ObtenerConfiguracion.directorioMail(instancia)));
        }

        /// <summary>
        /// Fragments used by getHtmlFechasIlocalizable: one row per stamp, with [fecha] and [hora]
        /// replaced and the hour in bold.
        /// </summary>
        private const string beginTable = "<table width=\"200\" border=\"0\" cellspacing=\"0\">";
        private const string endTable = "</table>";
        private const string row = "<tr>\r\n\t\t\t\t<td width=\"50%\" height=\"27\">[fecha]</td>\r\n\t\t\t\t<td width=\"50%\"><strong>[hora]</strong></td>\r\n\t\t\t</tr>";
        /// <summary>
        /// Format of each stamp in the '/'-separated list: year, month, day, hour and minute with
        /// no separators.
        /// </summary>
        public const string DateMask = "yyyyMMddHHmm";

        /// <summary>
        /// Turns a '/'-separated list of DateMask stamps into a small HTML table, one row per
        /// stamp, with the day as dd/MM/yyyy and the time as HH:mm. A null or empty list gives an
        /// empty string; a malformed stamp makes ParseExact throw FormatException.
        /// </summary>
        public static string getHtmlFechasIlocalizable(string fechasContacto)
        {
            string html = "";
            if (!String.IsNullOrEmpty(fechasContacto))
            {
                html += beginTable;
                // Empty pieces, such as those left by a trailing '/', are skipped.
                string[] fechas = fechasContacto.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string fecha in fechas)
                {
                    DateTime fechaHora = DateTime.ParseExact(fecha, DateMask, CultureInfo.CurrentCulture);
                    html += row.Replace("[fecha]", fechaHora.ToString("dd/MM/yyyy")).Replace("[hora]", fechaHora.ToString("HH:mm"));
                }
                html += endTable;
            }
            return html;
        }

        /// <summary>
        /// Checks whether the template text contains a field with this exact field, entity and
        /// table. The comparisons are case-sensitive and the action part is ignored.
        /// </summary>
        private static bool existeMacro(string instancia, mailplantillas plantilla, string campo, string tabla, EntidadPlantilla entidad)
        {
            Factorias.Servicios.ServicioCorreo.obtenerPlantilla(instancia, plantilla.id, false, false);
            string texto = obtenerTextoPlantilla(instancia, plantilla);
            List<CampoPersonalizadoPlantilla> camposPlantilla = ObtenerCamposPlantilla(texto);
            return camposPlantilla.FirstOrDefault(x => x.Campo == campo && x.Entidad == entidad && x.Tabla == tabla) != null;
        }

        /// <summary>
        /// A missing or negative id, or a template that is not found, returns false before any text
        /// is parsed; emailer is passed on to obtenerPlantilla.
        /// </summary>
        public static bool existeMacro(string instancia, Nullable<int> idplantilla, string campo, string tabla, EntidadPlantilla entidad, bool emailer = false)
        {
            if (!idplantilla.HasValue || idplantilla.Value < 0)
                return false;
            mailplantillas plantilla = Factorias.Servicios.ServicioCorreo.obtenerPlantilla(instancia, idplantilla.Value, emailer, false);
            if (plantilla == null)
                return false;
            return existeMacro(instancia, plantilla, campo, tabla, entidad);
        }
        #endregion

        #region Creacion del la relacion de contactos, contrarios, abogados y procuradores
        /// <summary>
        /// claveIntervinientes has the form company#code_type#code_type...: the first piece is the
        /// company number and each later piece names one participant. Each becomes a row
        /// name#label, where the label depends on the type: collaborator, opponent, lawyer,
        /// procurator, or, for types from 1000 up that match no case, a client whose label depends
        /// on its tipobd. A piece that fails to parse or load is logged and shown as a row of
        /// dashes. Returns null for an empty key or one with no participants.
        /// </summary>
        public static string ObtenerHtmlTablaIntervinientes(string instancia, string claveIntervinientes)
        {
            if (Cadenas.strVacio(claveIntervinientes))
                return null;
            List<string> intervinientes = claveIntervinientes.Split('#').ToList();
            if (intervinientes.Count < 2)
                return null;
            // The company part is converted outside the per-entry try, so a non-numeric company
            // throws out of this method.
            int numEmpresa = Convert.ToInt32(intervinientes[0]);
            intervinientes.RemoveAt(0);
            List<string> valoresResultado = new List<string>();
            foreach (var valorId in intervinientes)
            {
                try
                {
                    // Each entry must be code_type; a missing underscore makes the index throw,
                    // which the catch below turns into a dash row.
                    string[] valoresRelacion = valorId.Split('_');
                    int codigo = Convert.ToInt32(valoresRelacion[0]);
                    int tipo = Convert.ToInt32(valoresRelacion[1]);
                    switch (tipo)
                    {
                        case (int)ServicioClientes.tipoRelacion.Colaboradores:
                            //colaborador
                            colabora colaborador = Factorias.Servicios.ServicioColaboradores.buscarColaborador(instancia, numEmpresa, codigo);
                            valoresResultado.Add(String.Format("{0}{1}Colaborador", colaborador.snombrecol, '#'));
                            break;
                        case (int)ServicioClientes.tipoRelacion.Contrarios:
                            //contratio
                            cliecont contrario = Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, codigo);
                            if (contrario != null)
                                valoresResultado.Add(String.Format("{0}{1}Contrario", contrario.snombreclicon, '#'));
                            break;
                        case (int)ServicioClientes.tipoRelacion.AbogadosPropios:
                        case (int)ServicioClientes.tipoRelacion.AbogadosContrarios:
                        case (int)ServicioClientes.tipoRelacion.AbogadosColitigantes:
                            //abogado
                            abogados abogado = Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, codigo);
                            if (abogado != null)
                                valoresResultado.Add(String.Format("{0}{1}Abogado", abogado.snombreabo, '#'));
                            break;
                        case (int)ServicioClientes.tipoRelacion.ProcuradoresPropios:
                        case (int)ServicioClientes.tipoRelacion.ProcuradoresContrarios:
                        case (int)ServicioClientes.tipoRelacion.ProcuradoresColitigantes:
                            //procurador
                            procurad procurador = Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, codigo);
                            if (procurador != null)
                                valoresResultado.Add(String.Format("{0}{1}Procurador", procurador.snombrepro, '#'));
                            break;
                        default:
                            if (tipo >= 1000)
                            {
                                //cliente
                                clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codigo, false);
                                if (cliente != null)
                                {
                                    // The client's tipobd picks the label text through
                                    // etiquetaPorTipoCliente.
                                    string sTipoCliente = Configuracion.EtiquetasIni.etiquetaPorTipoCliente((ServicioClientes.tipoCliente)cliente.tipobd, false);
                                    valoresResultado.Add(String.Format("{0}{1}{2}", cliente.snombrecli, '#', sTipoCliente));
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logs.LogManager.RecordError(ex);
                    // The placeholder splits on '#' into two dash cells, so a failing entry still
                    // appears as a row.
                    valoresResultado.Add(String.Format("--------{0}--------", '#'));
                }
            }
            // Two header columns, matching the name#label pieces built above.
            List<string> nombresCols = new List<string>() { "Nombre", "Tipo de Interviniente" };

            return ObtenerTablaHtml(nombresCols, valoresResultado, '#');
        }

        /// <summary>
        /// Builds a DataTable with one text column per name and one row per value, split by
        /// separador. Missing cells are empty and extra pieces are dropped. Example: with two
        /// columns and '#', "X#Abogado" fills both cells and "X" leaves the second empty. Returns
        /// null when there are no columns; a null row list gives a header-only table.
        /// </summary>
        private static string ObtenerTablaHtml(List<string> columnas, List<string> valoresFilas, char separador = ',')
        {
            if ((columnas?.Count ?? 0) < 1)
                return null;
            DataTable nuevoOrigen = new DataTable();
            foreach (string columna in columnas)
            {
                nuevoOrigen.Columns.Add(columna);
            }
            if (valoresFilas != null)
            {
                foreach (var valor in valoresFilas)
                {
                    string[] valoresFila = (valor ?? string.Empty).Split(separador);
                    DataRow nuevaFila = nuevoOrigen.NewRow();
                    for (int i = 0; i < columnas.Count; i++)
                        nuevaFila[i] = (i < valoresFila.Length) ? valoresFila[i] : string.Empty;
                    nuevoOrigen.Rows.Add(nuevaFila);
                }
            }
            EstiloTabla estilo = new EstiloTabla();

            // tipo must be set before the other style members, because its setter rebuilds all
            // three style dictionaries and would discard the footer style assigned below.
            // Assigning estiloCelda to the footer shares one dictionary instance, so footer cells
            // get the plain, non-bold cell style.
            estilo.tipo = TipoEstilo.Clasico;
            estilo.estiloCeldaFooter = estilo.estiloCelda;
            estilo.AnchoPixeles = 600;
            HtmlTable htmlTable = DataTableExt.ToHtmlTable(nuevoOrigen, estilo);

            // A line break is appended after the table so that following template text starts
            // below it.
            return HtmlTableToString(htmlTable) + "<br/>";
        }

        /// <summary>
        /// Styles passed to DataTableExt.ToHtmlTable. The dictionaries start empty and are filled
        /// only when tipo is assigned, because the constructor does not call SetEstilos; an
        /// instance that never sets tipo has no cell styles.
        /// </summary>
        public class EstiloTabla
        {
            public const string ANCHO_CELDA_DEFAULT = "190px";
            /// <summary>
            /// El tipo de estilo
            /// </summary>
            public TipoEstilo tipo
            {
                get { return _tipo; }
                set
                {
                    _tipo = value;
                    SetEstilos();
                }
            }
            private TipoEstilo _tipo = TipoEstilo.Clasico;

            /// <summary>
            /// Replaces each dictionary with a fresh one, so entries added before tipo was set are
            /// lost. Corporativo adds colour, font, no border and a 190px width to every cell kind,
            /// and switches to a bottom border at 760 pixels. Clasico leaves tipoBorde and
            /// AnchoPixeles as they were.
            /// </summary>
            private void SetEstilos()
            {
                estiloCeldaCabecera = new Dictionary<string, string>()
                    {
                        { "font-weight" , "bold" },
                        { "text-align" , "center" }
                    };
                estiloCelda = new Dictionary<string, string>()
                    {
                        { "text-align" , "center" }
                    };
                estiloCeldaFooter = new Dictionary<string, string>()
                    {
                        { "font-weight" , "bold" },
                        { "text-align" , "center" }
                    };
                string anchoCelda = ANCHO_CELDA_DEFAULT;
                if (tipo == TipoEstilo.Corporativo)
                {
                    estiloCeldaCabecera.Add("color", "#92D050");
                    estiloCeldaCabecera.Add("font-family", "Arial");
                    estiloCeldaCabecera.Add("font-size", "11pt");
                    estiloCeldaCabecera.Add("border", "none");
                    estiloCeldaCabecera.Add("width", anchoCelda);

                    estiloCelda.Add("color", "#A5A5A5");
                    estiloCelda.Add("font-family", "Arial");
                    estiloCelda.Add("font-size", "11pt");
                    estiloCelda.Add("border", "none");
                    estiloCelda.Add("width", anchoCelda);

                    estiloCeldaFooter.Add("color", "#A5A5A5");
                    estiloCeldaFooter.Add("font-family", "Arial");
                    estiloCeldaFooter.Add("font-size", "11pt");
                    estiloCeldaFooter.Add("border", "none");
                    estiloCeldaFooter.Add("width", anchoCelda);

                    tipoBorde = TipoBorde.Inferior;
                    AnchoPixeles = 760;
                }
            }

            /// <summary>
            /// internal set lets code in this assembly, such as ObtenerTablaHtml, replace a whole
            /// dictionary.
            /// </summary>
            public Dictionary<string, string> estiloCeldaCabecera { get; internal set; } = new Dictionary<string, string>();
            public Dictionary<string, string> estiloCelda { get; internal set; } = new Dictionary<string, string>();
            public Dictionary<string, string> estiloCeldaFooter { get; internal set; } = new Dictionary<string, string>();
            public bool cabeceras = true;
            /// <summary>
            /// Starts at -1; ObtenerTablaHtml sets 600, and the Corporativo style sets 760.
            /// </summary>
            public int AnchoPixeles = -1;
            public TipoBorde tipoBorde = TipoBorde.Completo;

        }
        public enum TipoEstilo
        {
            Clasico, Corporativo
        }

        public enum TipoBorde
        {
            Completo, Inferior
        }

        /// <summary>
        /// Renders the server control to markup through an HtmlTextWriter wrapping a StringWriter.
        /// </summary>
        private static string HtmlTableToString(HtmlTable tabla)
        {
            string tablaHtml = string.Empty;
            using (StringWriter swPlantilla = new StringWriter())
            {
                tabla.RenderControl(new HtmlTextWriter(swPlantilla));
                tablaHtml = swPlantilla.ToString();
            }
            return tablaHtml;
        }

        #endregion

        #endregion
        /// <summary>
        /// Obtiene la clave correspondiente al texto con el que se presenta el email de un remitente en la bandeja
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        public static string obtenerDireccionNoDeseada(DataGridViewRow fila, tipoNoDeseado tipo)
        {
            // Reads the sender text from the grid row's remitente cell; a missing cell or a null
            // value throws here.
            return obtenerDireccionNoDeseada(fila.Cells["remitente"].Value.ToString(), tipo);
        }


        public static string obtenerDireccionNoDeseada(string correo, tipoNoDeseado tipo)
        {
            string res = Cadenas.extraerEmail(correo).ToLower();
            if (tipo == tipoNoDeseado.NoDeseadoDominio)
            {
                int arroba = res.IndexOf('@');
                if (arroba > 0) res = "*" + res.Substring(arroba);
            }
            return res;
        }

        public enum tipoNoDeseado
        {
            Deseado = 0,
            NoDeseadoDireccion = 1,
            NoDeseadoDominio = 2,
        }

        public static string obtenerRelacionContactos(int tipo, bool todos = false)
        {
            switch (tipo)
            {
                case 1: return "Contactos";
                case 2: return "Colaboradores";
                case 3: return "Juzgado";
                case 4: return "Bancos";
                case 5: return "Contrarios";
                case 8: return "Peritos";
                case 9: return "Otros";
                case 10: return "Organismo";
                case 600: return (todos ? "Abogado" : "Abogado Propio");
                case 601: return (todos ? "Abogado" : "Abogado contrario");
                case 700: return (todos ? "Procurador" : "Procurador Propio");
                case 701: return (todos ? "Procurador" : "Procurador contrario");
                case 801: return "Abogado colitigante";
                case 901: return "Procurador colitigante";
                case 950: return "Grupo de destinatarios";
                default: if (tipo >= 1000) return Factorias.Servicios.ServicioClientes.tipoFicheroToString((ServicioClientes.tipoCliente)(tipo - 1000)); else return "";
            }
        }

        /// <summary>
        /// Busca contactos dependiendo del tipo.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="tipoContacto"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="esParaCorreo"></param>
        /// <param name="mostrarDatosExtra"></param>
        /// <param name="dfechaact"></param>
        /// <param name="lineaact"></param>
        /// <param name="codope">Si el tipo es GruposContactos. Parametro busqueda si es 0 buscara destinatarios de campana, si es 1 (por defecto) buscara destinatarios de emailing.</param>
        /// <param name="filtroAdicional">Filtro adicional aplicado a las busquedas realizadas</param>
        /// <returns></returns>
        public static DataTable buscarContactos(string instancia, int numEmpresa, ServicioClientes.tipoContacto tipoContacto, Nullable<int> inumexp, Nullable<int> iyear, bool esParaCorreo, bool mostrarDatosExtra = true,
            Nullable<DateTime> dfechaact = null, Nullable<int> lineaact = null, Nullable<int> codope = null, string filtroAdicional = null)
        {
            // Returns the recipient table for the contact type, or null for a type with no
            // handler. Every branch passes the case number and year, but only some services
            // receive the extra filter.
            DataTable tabla = null;
            switch (tipoContacto)
            {
                case ServicioClientes.tipoContacto.Contactos:
                    tabla = Factorias.Servicios.ServicioContactos.obtenerListaContactosCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo, mostrarDatosExtra, filtroAdicional);
                    break;
                #region clientes
                case ServicioClientes.tipoContacto.Clientes:
                case ServicioClientes.tipoContacto.Trabajadores:
                case ServicioClientes.tipoContacto.Terceros:
                case ServicioClientes.tipoContacto.Alumnos:
                case ServicioClientes.tipoContacto.Pacientes:
                case ServicioClientes.tipoContacto.MascotaTutor:
                case ServicioClientes.tipoContacto.Mutuas:
                case ServicioClientes.tipoContacto.Proveedores:
                case ServicioClientes.tipoContacto.Voluntarios:
                case ServicioClientes.tipoContacto.Financiadores:
                case ServicioClientes.tipoContacto.Potenciales:
                case ServicioClientes.tipoContacto.TerceraEdad:
                    tabla = Factorias.Servicios.ServicioClientes.obtenerListaClientesCorreo(instancia, numEmpresa, Factorias.Servicios.ServicioClientes.contactoToTipoCli(tipoContacto), inumexp, iyear, esParaCorreo, mostrarDatosExtra, dfechaact, lineaact, filtroAdicional);
                    break;
                case ServicioClientes.tipoContacto.Colaboradores:
                    tabla = Factorias.Servicios.ServicioColaboradores.obtenerListaColaboradoresCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo);
                    break;
                case ServicioClientes.tipoContacto.Juzgados:
                    tabla = Factorias.Servicios.ServicioJuzgados.obtenerListaJuzgadosCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo, filtroAdicional);
                    break;
                case ServicioClientes.tipoContacto.Bancos:
                    tabla = Factorias.Servicios.ServicioBancos.obtenerListaBancosCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo);
                    break;
                case ServicioClientes.tipoContacto.Contrarios:
                    tabla = Factorias.Servicios.ServicioContrarios.obtenerListaContrariosCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo, filtroAdicional);
                    break;
                case ServicioClientes.tipoContacto.Abogados:
                    {
                        DataTable tablaResult = Factorias.Servicios.ServicioAbogados.obtenerListaAbogadosCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo, filtroAdicional);
                        // Lawyer rows are deduplicated by the Email and Nombre columns, keeping
                        // the first row of each pair. The row check matters because
                        // CopyToDataTable throws on an empty sequence, so an empty or null result
                        // is returned as it is.
                        if ((tablaResult != null) && (tablaResult.Rows.Count > 0))
                        {
                            var rows = tablaResult.AsEnumerable()
                                    .GroupBy(x => new { IEmail = x.Field<string>("Email"), sNombreAbo = x.Field<string>("Nombre") })
                                    .Select(g => g.First());
                            tabla = rows.CopyToDataTable();
                        }
                        else
                        {
                            tabla = tablaResult;
                        }
                    }
                    break;
                case ServicioClientes.tipoContacto.Procuradores:
                    {
                        DataTable tablaResult = Factorias.Servicios.ServicioProcuradores.obtenerListaProcuradoresCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo, filtroAdicional);
                        // Same deduplication as for lawyers, by the Email and Nombre columns.
                        if ((tablaResult != null) && (tablaResult.Rows.Count > 0))
                        {
                            var rows = tablaResult.AsEnumerable()
                                    .GroupBy(x => new { IEmail = x.Field<string>("Email"), sNombrePro = x.Field<string>("Nombre") })
                                    .Select(g => g.First());
                            tabla = rows.CopyToDataTable();
                        }
                        else
                        {
                            tabla = tablaResult;
                        }
                    }
                    break;
                case ServicioClientes.tipoContacto.Peritos:
                    tabla = Factorias.Servicios.ServicioFicherosPersonales.obtenerListaPeritosCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo);
                    break;
                case ServicioClientes.tipoContacto.Organismos:
                    tabla = Factorias.Servicios.ServicioOrganismos.obtenerListaOrganismosCorreo(instancia, numEmpresa, inumexp, iyear, esParaCorreo);
                    break;
                case ServicioClientes.tipoContacto.TodosRelacionados:
                case ServicioClientes.tipoContacto.TodosBasesDatosRelacionados:
                case ServicioClientes.tipoContacto.TodosRelacionadosExp:
                    // These related-contact types pass -1 as the client type and drop the action
                    // and filter arguments.
                    tabla = Factorias.Servicios.ServicioClientes.obtenerListaClientesCorreo(instancia, numEmpresa, (ServicioClientes.tipoCliente)(-1), inumexp, iyear, esParaCorreo, mostrarDatosExtra, null, null, null);
                    break;
                case ServicioClientes.tipoContacto.TodosRelacionadosAct:
                    tabla = Factorias.Servicios.ServicioClientes.obtenerListaClientesCorreo(instancia, numEmpresa, ServicioClientes.tipoCliente.Alumno, inumexp, iyear, esParaCorreo, mostrarDatosExtra, dfechaact, lineaact, null);
                    break;
                case ServicioClientes.tipoContacto.GruposContactos:
                    tabla = Factorias.Servicios.ServicioGruposContactos.ObtenerListaCorreos(instancia, numEmpresa, codope ?? 1, false);
                    break;
                #endregion
                default:
                    // Codes 31 to 40 map to personal files 1 to 10, so 33 queries personal file 3;
                    // every other unhandled code returns null.
                    int i = (int)tipoContacto;
                    if (i < 31 || i > 40) return null;
                    i -= 30;
                    tabla = Factorias.Servicios.ServicioFicherosPersonales.obtenerListaFicheroPersonalCorreo(instancia, numEmpresa, i, inumexp, iyear, esParaCorreo);
                    break;
            }
            return tabla;
        }

        /// <summary>
        /// Writes time-control summaries for a worker into the template buffer in place. TotalDia
        /// writes the daily work summary and then, after extra line breaks, the daily breaks
        /// summary, both keyed by the worker's client code. TotalTR uses the worker's user code, or
        /// -1 when there is none. Other field names or tables leave the buffer unchanged.
        /// </summary>
        public static void ReemplazarCampoPlantillaControlHoras(string instancia, int numEmpresa, clientes trabajador, CampoPersonalizadoPlantilla item, StringBuilder textoPlantilla)
        {
            if (item.Tabla != "ControlHorario" || trabajador == null) return;

            string resultado = "";
            switch (item.Campo)
            {
                case "TotalDia":
                    resultado = ObtenerTablaResumenControlHoras(instancia, numEmpresa, trabajador.icodcli, false) + "<br/>";

                    if (!string.IsNullOrWhiteSpace(resultado))
                        resultado += "<br/><br/>" + ObtenerTablaResumenControlHoras(instancia, numEmpresa, trabajador.icodcli, true);

                    textoPlantilla.Replace(item.Valor, resultado);
                    break;

                case "TotalTR":
                    int codTrabajador = trabajador.CodSubUSu.HasValue ? trabajador.CodSubUSu.Value : -1;
                    resultado = ObtenerTablaResumenTR(instancia, numEmpresa, codTrabajador) + "<br/>";
                    textoPlantilla.Replace(item.Valor, resultado);
                    break;
            }
        }

        /// <summary>
        /// Renders the daily summary in the Corporativo style and treats the last row as the totals
        /// row, labelling its second-to-last cell in bold as the total of breaks or of the working
        /// day.
        /// </summary>
        private static string ObtenerTablaResumenControlHoras(string instancia, int numEmpresa, int codTrabajador, bool descanso)
        {
            DataTable tabla = Factorias.Servicios.ServicioControlHorario.ObtenerResumenDiario(instancia, numEmpresa, codTrabajador, descanso);
            EstiloTabla estilo = new EstiloTabla()
            {
                tipo = TipoEstilo.Corporativo
            };
            HtmlTable tablaHTML = DataTableExt.ToHtmlTable(tabla, estilo);
            // An empty result renders without a totals label.
            if (tablaHTML.Rows.Count > 0)
            {
                HtmlTableRow ultimaFila = tablaHTML.Rows[tablaHTML.Rows.Count - 1];
                HtmlTableCell actividad = ultimaFila.Cells[ultimaFila.Cells.Count - 2];
                actividad.Style.Add("font-weight", "bold");
                actividad.InnerHtml = (descanso) ? "Total Descansos" : "Total Jornada Laboral";
            }
            return HtmlTableToString(tablaHTML);
        }

        /// <summary>
        /// Renders the time-report summary in the Corporativo style; in every row except the last,
        /// the second cell spans two columns.
        /// </summary>
        private static string ObtenerTablaResumenTR(string instancia, int numEmpresa, int codTrabajador)
        {
            DataTable tabla = Factorias.Servicios.ServicioControlHorario.ObtenerResumenDiarioTR(instancia, numEmpresa, codTrabajador);

            HtmlTable tablaHTML = DataTableExt.ToHtmlTable(tabla, new EstiloTabla() { tipo = TipoEstilo.Corporativo });

            if(tablaHTML.Rows.Count > 0)
            {
                for (int i = 0; i < tablaHTML.Rows.Count - 1; i++)
                {
                    HtmlTableRow fila = tablaHTML.Rows[i];
                    if(fila.Cells.Count > 1)
                        fila.Cells[1].ColSpan = 2;
                }

                HtmlTableRow ultimaFila = tablaHTML.Rows[tablaHTML.Rows.Count - 1];

                // An empty 190px cell is inserted at the front of the totals row. When all rows
                // have the same cell count, this gives the totals row as many columns as the
                // widened rows above it. The label then goes into the second-to-last cell, counted
                // after the insertion.
                HtmlTableCell cellenInsert = new HtmlTableCell();
                cellenInsert.Style.Add("width", "190px");
                ultimaFila.Cells.Insert(0, cellenInsert);

                HtmlTableCell total = ultimaFila.Cells[ultimaFila.Cells.Count - 2];
                total.Style.Add("font-weight", "bold");
                total.InnerHtml = "Total Time Report";
            }

            return HtmlTableToString(tablaHTML);
        }
    }
}
