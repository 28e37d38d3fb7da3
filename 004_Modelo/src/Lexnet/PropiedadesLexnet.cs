/*
 * Holds the state and preferences of one Lexnet session: who the user is, the session id, the
 * signing certificate and its NIF, the chosen role, and many settings. Many settings are not kept
 * in fields but are read and written on each access, either through ConfiguracionLexnet with keys
 * suffixed by subusu or the certificate NIF, or through ServicioComun keyed by instancia under the
 * "Lexnet" section. A few values are cached lazily: the certificate, its NIF, the autos-number
 * format and the role triple. The Limpiar/Clear/borrar methods reset those caches so the next read
 * goes back to the store. Role keys depend on the certificate NIF, so the certificate should be
 * set before roles are read or written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Modelo.Conversores;
using Modelo.CAdES;
using static Modelo.Factorias.Servicios;
using Modelo.Lexnet.AccesoServicios;

namespace Modelo.Lexnet
{
    public class PropiedadesLexnet
    {
        public String instancia { get; set; }
        public int numEmpresa { get; set; }
        public int codOpe { get; set; }
        public int subusu { get; set; }
        /// <summary>
        /// Set only from this assembly, normally by the constructor; it selects the application id
        /// and the session-active rule.
        /// </summary>
        public TipoApli tipoApli { get; internal set; }
        public enum TipoApli { Escritorio, Cloud, Catalogos, DummyOtrosModulos }
        public String ID_APLICACION
        {
            get
            {
                // Escritorio is the only type whose id depends on the environment;
                // DummyOtrosModulos and any other value yield null.
                switch (tipoApli)
                {
                    case TipoApli.Escritorio:
                        // The environment is compared as an exact string, so any difference in the
                        // configured address selects the second id.
                        return ConfiguracionLexnet.ENTORNO == "https://lexnet.justicia.es/services/" ?
                            "<ID_APLICACION_ESCRITORIO_PRODUCCION>" : "<ID_APLICACION_ESCRITORIO>";
                    case TipoApli.Cloud:
                        return "<ID_APLICACION_CLOUD>";
                    case TipoApli.Catalogos:
                        return "<ID_APLICACION_CATALOGOS>";
                    default:
                        return null;
                }
            }
        }
        public static String CODIGO_TEST {
            get {
                if (ConfiguracionLexnet.ENTORNO == "https://lexnet.justicia.es/services/")
                    return "Test";
                // Outside the matched environment, the first community whose denominacion contains
                // "test" (case-insensitive) is used; "Test" is the fallback when there is no such
                // community or its codigo is null.
                return Modelo.Lexnet.Datos.TablasLexnet.ListaComunidades.Where(c => c.denominacion.ToLower().Contains("test")).FirstOrDefault()?.codigo ?? "Test";
            }
        }
        public String idSesion { get; set; }
        public List<tipoModulo> tiposModulo { get; set; }
        /// <summary>
        /// Filled by the constructor from tiposLexnetActivados, so it reflects the configuration
        /// passed at construction time.
        /// </summary>
        public enum tipoModulo { Lexnet, Avantius, Vereda, JustiziaSIP }
        public String idRecibiSolicitadoCloud { get; set; }
        public List<String> idsPendientesFirmarRecibiCloud { get; set; }
        /// <summary>
        /// Keyed by string, it caches DataTables of pending headers; borrarTodasCachesCloud empties
        /// it.
        /// </summary>
        public Dictionary<String, DataTable> cacheCabecerasPendientes { get; set; }
        public bool mostrarTodosCertificados { get; set; }

        private String _certificadoSesion_NIF = null;
        public String certificadoSesion_NIF {
            get {
                // Computed lazily from the current certificate and kept until the certificate
                // setter or the NIF setter replaces it; it stays null while there is no
                // certificate.
                if (_certificadoSesion_NIF == null && certificadoSesion != null)
                    _certificadoSesion_NIF = obtenerNIFCertificado(certificadoSesion);
                return _certificadoSesion_NIF;
            }
            set {
                _certificadoSesion_NIF = value;
            }
        }
        
        /// <summary>
        /// Looks for the identifier first in the SERIALNUMBER= attribute of the subject, up to the
        /// next comma; if that is missing, it falls back to the alternative-name extension.
        /// </summary>
        public static String obtenerNIFCertificado(X509Certificate2 certificado)
        {
            String serialNumber = Cadenas.buscarCadena(certificado.Subject, "SERIALNUMBER=", ",", 0);
            if (String.IsNullOrEmpty(serialNumber))
            {
                X509ExtensionEnumerator X509extensionEnumerator = certificado.Extensions.GetEnumerator();
                while (X509extensionEnumerator.MoveNext())
                {
                    X509Extension extension = X509extensionEnumerator.Current;
                    if (extension.Oid.Value == "2.5.29.17")
                    {
                        String formattedExtension = extension.Format(false);
                        // Al ser de poderes el identificador son los últimos dígitos del OID: 1.3.6.1.4.1.5734.1.[X] 
                        serialNumber = Cadenas.buscarCadena(formattedExtension, "OID.1.3.6.1.4.1.5734.1.4=", ",", 0);
                        // The second OID is tried only when the first gives nothing; the loop
                        // stops at the first extension that yields a value, and an empty or null
                        // result is returned when none does.
                        if (String.IsNullOrEmpty(serialNumber))
                            serialNumber = Cadenas.buscarCadena(formattedExtension, "OID.1.3.6.1.4.1.5734.1.7=", ",", 0);
                        if (!String.IsNullOrEmpty(serialNumber))
                            break;
                    }
                }
            }
            return serialNumber;
        }
        
        /// <summary>
        /// Static, so one cached certificate is shared by every instance, while the thumbprint and
        /// the NIF cache are per instance.
        /// </summary>
        private static X509Certificate2 _certificadoSesion = null;
        public X509Certificate2 certificadoSesion
        {
            get
            {
                // Loaded by thumbprint only on the first read after a reset, and validated right
                // away; a failed validation throws from this getter.
                if (_certificadoSesion == null && !String.IsNullOrEmpty(_certificado_Thumbprint))
                {
                    _certificadoSesion = Certificados.Certificados.BuscarCertificadoPorThumbprint(_certificado_Thumbprint, mostrarTodosCertificados);
                    ValidarCertificado(_certificadoSesion);
                }
                return _certificadoSesion;
            }
            set
            {
                // Clearing the NIF cache makes certificadoSesion_NIF recompute from the new
                // certificate; the stored thumbprint lets a later reload find the same certificate
                // after LimpiarCacheCertificado.
                _certificadoSesion_NIF = null;
                _certificadoSesion = value;
                if (value == null)
                    _certificado_Thumbprint = null;
                else
                    _certificado_Thumbprint = value.Thumbprint;
            }
        }
        /// <summary>
        /// Written only by the certificadoSesion setter; it stays set when LimpiarCacheCertificado
        /// clears the cached object, which is what allows the reload.
        /// </summary>
        private String _certificado_Thumbprint { get; set; }
        public bool completarLoginCloud { get; set; }
        private void ValidarCertificado(X509Certificate2 _certificado)
        {
            // Uses the same mostrarTodosCertificados flag as the lookup; on failure it raises
            // AccesoServiciosException with error code 20000002 and a cancelled-session message.
            if (Certificados.Certificados.CertificadoValido(_certificado, mostrarTodosCertificados))
                return;
            throw new AccesoServiciosException(new LexnetError(DateTime.Now, "20000002", "Sesión cancelada. Se ha perdido el acceso al certificado."));
        }

        public bool CONECTADO { get; set; }
        public bool COPIAR_SOLO_ACUSE
        {
            // These boolean preferences are stored per subuser by appending subusu to the key,
            // e.g. "Correo3" for subusu 3.
            get { return ConfiguracionLexnet.getBoolConfig(this, "Copiar_Solo_Acuse_" + subusu); }
            set { ConfiguracionLexnet.setConfig(this, "Copiar_Solo_Acuse_" + subusu, value); }
        }
        public bool CONVERTIR_RTF
        {
            get { return ConfiguracionLexnet.getBoolConfig(this, "RTF" + subusu); }
            set { ConfiguracionLexnet.setConfig(this, "RTF" + subusu, value); }
        }
        public bool CORREO_AUTOMATICO
        {
            get { return ConfiguracionLexnet.getBoolConfig(this, "Correo" + subusu); }
            set { ConfiguracionLexnet.setConfig(this, "Correo" + subusu, value); }
        }
        public bool EDITAR_ANTES
        {
            get { return ConfiguracionLexnet.getBoolConfig(this, "Editar" + subusu); }
            set { ConfiguracionLexnet.setConfig(this, "Editar" + subusu, value); }
        }
        /// <summary>
        /// Format layout: [0] '0' two-digit year or '1' full year; [1] '0' year first or '1' number
        /// first; [2] '0' no separator or '1' followed by the separator char; then '0' for no
        /// padding or '1' followed by the padded length.
        /// </summary>
        private String _formato;
        private String formato
        {
            get
            {
                if (String.IsNullOrEmpty(_formato))
                {
                    String formatoAutos = ConfiguracionLexnet.getConfig(this, "FormatoNumAutos" + subusu);
                    // formato por defecto: 111/0
                    _formato = (!String.IsNullOrEmpty(formatoAutos) && formatoAutos.Length >= 4) ? formatoAutos : "111/0";
                }
                return _formato;
            }
            set
            {
                _formato = value;
                // Updates the cache and persists in one step; the cache is per instance and is
                // only dropped by LimpiarCacheTrasConfigGenerales.
                ConfiguracionLexnet.setConfig(this, "FormatoNumAutos" + subusu, value);
            }
        }
        public void cambiarFormatoNumeroAutos(bool dosDigitosAnho, bool anhoInicio, String caracter, int numeroCeros)
        {
            // numeroCeros of -1 means no padding. Example: (true, false, "-", 6) builds
            // "0"+"1"+"1"+"-"+"16" = "011-16". Only the first character of caracter is read back,
            // because the readers take one char at index 3.
            String nuevoFormato = (dosDigitosAnho?"0":"1") + (anhoInicio?"0":"1") + (String.IsNullOrEmpty(caracter)?"0":"1") + caracter + (numeroCeros!=-1?"1"+numeroCeros:"0");
            // Skips persisting when nothing changed, so an unchanged format does not trigger a
            // config write.
            if (formato == nuevoFormato)
                return;
            formato = nuevoFormato;
        }
        /// <summary>
        /// Accepts "numberyear" run together, with the year as the first four characters, or
        /// "number/year". It returns null for other shapes or a non-numeric number, and then
        /// rebuilds the value according to formato.
        /// </summary>
        public String obtenerNumeroAutos(String cadena)
        {
            String strAnho, strNum;
            string[] strs = cadena.Split('/');
            int num;

            switch (strs.Length)
            {
                case 1:
                    if (cadena.Length <= 4)
                        return null;

                    // With no slash, the first four characters are taken as the year and the rest
                    // must parse as an int. For example "123445" gives year "1234" and number 45;
                    // inputs of four characters or fewer return null.
                    strAnho = cadena.Substring(0, 4);

                    bool tryparse = int.TryParse(cadena.Substring(4), out num);
                    if (tryparse)
                        strNum = num.ToString();
                    else
                        return null;
                    break;
                case 2:
                    if (strs.Length != 2)
                        return null;

                    // Parsing and re-printing drops leading zeros, so "0045" becomes "45" before
                    // any padding is applied.
                    tryparse = int.TryParse(strs[0], out num);

                    if (tryparse)
                        strNum = num.ToString();
                    else
                        return null;

                    strAnho = strs[1];
                    break;
                default:
                    return null;
            }

            String resultado = strNum;

            // (3) Concatenar Número al automático
            String strCeros = "0000000000000000000"; // Nunca va a superar esta capacidad  --> // Max 19 zeros, Int32.MaxValue = 2147483647

            String barraAnho;
            int indiceRelleno;
            // Index 2 says whether a separator char sits at index 3; this shifts where the padding
            // flag is read, to index 3 or 4.
            if (formato[2] == '0') 
            {
                indiceRelleno = 3;
                barraAnho = "";
            }
            else
            {
                indiceRelleno = 4;
                barraAnho = formato.Substring(3,1);
            }
            int longCeros;
            // Pads only when the flag is '1' and the number is shorter than the target. For format
            // "011-16" and number "45", longCeros is 6, giving "000045"; longer numbers are left
            // as they are.
            if (formato[indiceRelleno]=='1' && strNum.Length < (longCeros = Convert.ToInt32(formato.Substring(indiceRelleno+1))))
            {
                // strCeros holds 19 zeros, which limits the pad length this Substring can serve.
                resultado = strCeros.Substring(0, longCeros - strNum.Length) + strNum;
            }
            else
            {
                resultado = strNum;
            }

            // (2) Calcular Número de años, sólo últimos dos dígitos
            String año = formato[0] == '0' ? strAnho.Substring(2) : strAnho;

            // (1) Inversión 
            //  Carácter   -->  ano  -->  /  -->  nº
            // <carácter>  -->  nº   -->  /  -->  anhos
            if (formato[1] == '0')            
                resultado = año + barraAnho + resultado;
            else
                resultado = resultado + barraAnho + año;

            // Worked example with "45/1234" and format "011-16": padded "000045", two-digit year
            // "34", number first with "-", giving "000045-34". With the default "111/0" the result
            // is "45/1234".
            return resultado;
        }
        public bool esFormatoDosDigitosAnho()
        {
            // These readers decode the same cached format that obtenerNumeroAutos uses, so the
            // three stay consistent with cambiarFormatoNumeroAutos.
            return formato[0] == '0';  // 2 dígitos
        }
        public bool esFormatoAnhoInicio()
        {
            return formato[1] == '0';  // AÑOS _ numeroAutos
        }
        public String formatoCaracter()
        {
            return formato[2] == '0'?"":formato.Substring(3, 1);
        }
        public int formatoNumeroCeros()
        {
            int longCeros;
            // Picks the padding-flag index 3 or 4 just as obtenerNumeroAutos does, and returns -1
            // when there is no padding, matching the -1 that cambiarFormatoNumeroAutos accepts.
            if (formato[longCeros = (formato[2] == '0'?3:4)] == '1')
                return Convert.ToInt32(formato.Substring(longCeros+1));  // Hay ceros_izq 
            else 
                return -1;
        }
        public bool IS_SESSION_ACTIVE
        {
            get
            {
                // "NOT_CONNECTED" is the sentinel set by the constructor; Cloud sessions also
                // count as inactive while completarLoginCloud is true.
                switch (tipoApli)
                {
                    case TipoApli.Cloud:
                        return idSesion != "NOT_CONNECTED" && !completarLoginCloud;
                    case TipoApli.Escritorio:
                    case TipoApli.Catalogos:
                    case TipoApli.DummyOtrosModulos:
                    default:
                        return idSesion != "NOT_CONNECTED";
                }
            }
        }
        public List<avisoType> listaAvisos { get; set; }
        public bool MARCA_AGENDA
        {
            get { return ConfiguracionLexnet.getBoolConfig(this, "Agenda" + subusu); }
            set { ConfiguracionLexnet.setConfig(this, "Agenda" + subusu, value); }
        }
        public Dictionary<String, Dictionary<Datos.CatalogosLexnet.TipoMensaje, int>> pendientes { get; set; }
        public PAdESSigner.SignaturePage PAGINA_FIRMA
        {
            // Stored as the enum's int value and read back through EnumFromString, with First as
            // the default argument.
            get { return (ConfiguracionLexnet.getConfig(this, "pagina_firma_" + subusu)).EnumFromString(PAdESSigner.SignaturePage.First); }
            set { ConfiguracionLexnet.setConfig(this, "pagina_firma_" + subusu, (int)value); }
        }
        public PAdESSigner.SignaturePosition POSICION_FIRMA
        {
            get { return (ConfiguracionLexnet.getConfig(this, "posicion_firma_" + subusu)).EnumFromString(PAdESSigner.SignaturePosition.TopLeft); }
            set { ConfiguracionLexnet.setConfig(this, "posicion_firma_" + subusu, (int)value); }
        }

        public Dictionary<String, rolType> roles { get; set; }

        private ConfiguracionLexnet.TiposRol? _USER_ROL = null;
        public ConfiguracionLexnet.TiposRol USER_ROL
        {
            get
            {
                // NO_ESPECIFICADO is not treated as cached, so an unset role re-reads the
                // configuration on every access until a real role is stored.
                if (_USER_ROL == null || _USER_ROL == ConfiguracionLexnet.TiposRol.NO_ESPECIFICADO)
                {
                    // The role is stored per certificate NIF rather than per subuser, so reading
                    // it requires the certificate and may trigger its load and validation.
                    String rolCert = ConfiguracionLexnet.getConfig(this, "UserRol_" + certificadoSesion_NIF);
                    if (String.IsNullOrEmpty(rolCert))
                        _USER_ROL = ConfiguracionLexnet.TiposRol.NO_ESPECIFICADO;
                    else
                        _USER_ROL = (ConfiguracionLexnet.TiposRol)Convert.ToInt32(rolCert);
                }
                // Convert.ToInt32 on a non-numeric stored value throws here.
                return _USER_ROL.Value;
            }
            set
            {
                // Writes to configuration only when the value actually changes.
                if (_USER_ROL != value)
                {
                    _USER_ROL = value;
                    ConfiguracionLexnet.setConfig(this, "UserRol_" + certificadoSesion_NIF, (int)value);
                }
            }
        }
        public ConfiguracionLexnet.TiposRol USER_ROL_REAL
        {
            get
            {
                var rolActual = USER_ROL;
                // For roles listed in ROLES_MULTIPLES, the effective role comes from Roles'
                // default role for this session instead of the stored value.
                if (ConfiguracionLexnet.ROLES_MULTIPLES.Contains(rolActual))
                {
                    var rolPorDefecto = Roles.getRolPorDefecto(this);
                    return Roles.getRolReal(rolPorDefecto);
                }
                return rolActual;
            }
        }
        private long? _USER_ROL_DN = null;
        public long USER_ROL_DN
        {
            get
            {
                if (_USER_ROL_DN == null)
                {
                    String rolCert = ConfiguracionLexnet.getConfig(this, "UserRolDn_" + certificadoSesion_NIF);
                    if (String.IsNullOrEmpty(rolCert))
                        _USER_ROL_DN = -1;
                    else
                        _USER_ROL_DN = Convert.ToInt64(rolCert);
                }
                return (long)_USER_ROL_DN;
            }
            set
            {
                if (_USER_ROL_DN != value)
                {
                    _USER_ROL_DN = value;
                    ConfiguracionLexnet.setConfig(this, "UserRolDn_" + certificadoSesion_NIF, value);
                }
            }
        }


        private long? _USER_ROL_ENTITY_DN = null;
        public long USER_ROL_ENTITY_DN
        {
            get
            {
                if (_USER_ROL_ENTITY_DN == null)
                {
                    // Same pattern as USER_ROL_DN, with its own key prefix per certificate NIF and
                    // -1 when unset.
                    String rolCert = ConfiguracionLexnet.getConfig(this, "UserRolEntityDn_" + certificadoSesion_NIF);
                    if (String.IsNullOrEmpty(rolCert))
                        _USER_ROL_ENTITY_DN = -1;
                    else
                        _USER_ROL_ENTITY_DN = Convert.ToInt64(rolCert);
                }
                return (long)_USER_ROL_ENTITY_DN;
            }
            set
            {
                if (_USER_ROL_ENTITY_DN != value)
                {
                    _USER_ROL_ENTITY_DN = value;
                    ConfiguracionLexnet.setConfig(this, "UserRolEntityDn_" + certificadoSesion_NIF, value);
                }
            }
        }
        public String USER_ROL_FULLSTRING
        {
            get
            {
                // Returns null when no role is chosen; multiple roles delegate to Roles. Otherwise
                // it returns "role+dn+entityDn", e.g. "3+-1+-1" for role value 3 with neither DN
                // stored.
                if (USER_ROL == ConfiguracionLexnet.TiposRol.NO_ESPECIFICADO)
                    return null;
                else if (ConfiguracionLexnet.ROLES_MULTIPLES.Contains(USER_ROL))
                {
                    var rolPorDefecto = Roles.getRolPorDefecto(this);
                    return Roles.getRolFullString(rolPorDefecto);
                }
                else
                    return String.Format("{0}+{1}+{2}", (int)USER_ROL, USER_ROL_DN, USER_ROL_ENTITY_DN);
            }
        }
        /// <summary>
        /// Forces all three role values to be re-read from configuration on their next access, for
        /// example after the certificate or NIF changes.
        /// </summary>
        public void ClearUserRolCache()
        {
            _USER_ROL = null;
            _USER_ROL_DN = null;
            _USER_ROL_ENTITY_DN = null;
        }

        public bool VERIFICAR_LECTURA
        {
            get
            {
                // Procurador NO Verificar
                if (USER_ROL_REAL == ConfiguracionLexnet.TiposRol.Procurador)
                    return false;
                return true;
            }
        }

        public int? ColorActuacion { 
            // These settings are keyed by instancia and the "Lexnet" section only, so unlike the
            // ConfiguracionLexnet ones they are shared by all subusers of the instance.
            get { return ServicioComun.obtenerConfiguracion<int?>(instancia, SECCION, "ColorActuacion"); }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "ColorActuacion", value); }
        }
        public bool InsertarFechaActuacionEnCabeceraPDF
        {
            get { return ServicioComun.obtenerConfiguracion<bool>(instancia, SECCION, "InsertarFechaActuacionEnCabeceraPDF"); }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "InsertarFechaActuacionEnCabeceraPDF", value); }
        }
        public bool NuevoModeloEncabezado
        {
            get { return ServicioComun.obtenerConfiguracion<bool>(instancia, SECCION, "NuevoModeloEncabezado"); }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "NuevoModeloEncabezado", value); }
        }
        public bool TimerMensajeLeido
        {
            get { return ServicioComun.obtenerConfiguracion<bool>(instancia, SECCION, "TimerMensajeLeido"); }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "TimerMensajeLeido", value); }
        }
        public int TimerLeidoSecs
        {
            get { return ServicioComun.obtenerConfiguracion<int>(instancia, SECCION, "TimerLeidoSecs"); }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "TimerLeidoSecs", value); }
        }
        public enum tipoAsocAuto { NIG_O_NUMAUTOS, JUZGADO_Y_NUMAUTOS }
        public tipoAsocAuto TipoAsocAutomatica { 
            get { 
                    int? tipo = ServicioComun.obtenerConfiguracion<int?>(instancia, SECCION, "AsocJuzgadoyNumAutos");
                    // A missing stored value becomes 0, which is NIG_O_NUMAUTOS.
                    return (tipoAsocAuto)(tipo ?? 0);
                }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "AsocJuzgadoyNumAutos", (int)value); }
        }
        public bool EncabezadoPrimeraPagina
        {
            get { return ServicioComun.obtenerConfiguracion<bool>(instancia, SECCION, "EncabezadoPrimeraPagina"); }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "EncabezadoPrimeraPagina", value); }
        }
        public String PrefijoActuacion
        {
            get { 
                    String prefijo = ServicioComun.obtenerConfiguracion<String>(instancia, SECCION, "PrefijoActuacion");
                    // An empty or missing prefix falls back to the built-in text; storing an empty
                    // string therefore restores the default.
                    return String.IsNullOrEmpty(prefijo) ? "Notificación Recibida Lexnet: " : prefijo;
                }
            set { ServicioComun.guardarConfiguracion(instancia, SECCION, "PrefijoActuacion", value); }
        }
        public bool RealizarActuacion
        {
            get {
                    return ServicioComun.obtenerConfiguracion<bool>(instancia, SECCION, "RealizarActuacion");
                }
            set {
                    ServicioComun.guardarConfiguracion(instancia, SECCION, "RealizarActuacion", value);
                }
        }
        public bool SumarDiaHabil
        {
            get {
                return ServicioComun.obtenerConfiguracion<bool>(instancia, SECCION, "SumarDiaHabil");
            }
            set {
                ServicioComun.guardarConfiguracion(instancia, SECCION, "SumarDiaHabil", value);
            }
        }
        public String TipoActuacion
        {
            get
            {
                String tipoActuacion = ServicioComun.obtenerConfiguracion<String>(instancia, SECCION, "TipoActuacion");
                // Same fallback rule as PrefijoActuacion, with "Actuación" as the default type.
                return String.IsNullOrEmpty(tipoActuacion) ? "Actuación" : tipoActuacion;
            }
            set {
                ServicioComun.guardarConfiguracion(instancia, SECCION, "TipoActuacion", value);
            }
        }

        private const String SECCION = "Lexnet";

        public PropiedadesLexnet(String instancia, int numEmpresa, int codOpe, int subusu, TipoApli tipoApli, Modelo.Entidades.config configuracion=null)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codOpe = codOpe;
            this.subusu = subusu;
            this.tipoApli = tipoApli;
            // The remaining lists and dictionaries, apart from cacheCabecerasPendientes, start as
            // null and are filled later by other code.
            this.tiposModulo = Configuracion.ObtenerConfiguracion.tiposLexnetActivados(configuracion);
            // Starts as the sentinel that IS_SESSION_ACTIVE treats as not connected.
            this.idSesion = "NOT_CONNECTED";
            cacheCabecerasPendientes = new Dictionary<String, DataTable>();
        }
                
        /// <summary>
        /// Clears the role and cloud receipt caches but leaves the certificate, its NIF and the
        /// autos format untouched.
        /// </summary>
        public void borrarTodasCachesCloud()
        {
            ClearUserRolCache();
            cacheCabecerasPendientes.Clear();
            idsPendientesFirmarRecibiCloud = null;
            idRecibiSolicitadoCloud = null;
        }

        public void LimpiarCacheCertificado()
        {
            // Only the static object is dropped, and the thumbprint is kept, so the next
            // certificadoSesion read looks it up again and re-validates it; the cached NIF is not
            // cleared here.
            _certificadoSesion = null;
        }

        public void LimpiarCacheTrasConfigGenerales()
        {
            // The next formato read reloads it from configuration, picking up changes saved
            // elsewhere.
            _formato = null;
        }
    }
}
