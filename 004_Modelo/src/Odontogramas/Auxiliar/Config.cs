/*
 * Reads and writes per-user, per-company settings for the odontogram and periodontogram screens as
 * text, with typed properties on top. Instance properties look up rows in a DataTable that is
 * fetched once from the odontogram service for the instance name and company number. Rows are
 * filtered by table name, key and user code, and a missing row gives a property default such as
 * -1, false, 0, true or a palette colour. Writes go through salvarValor, which inserts or updates
 * through the same service and then drops the cached table, so the next read reloads it. The
 * static properties bypass that table and the user code entirely and keep their values through
 * Registro under the CarpetaRegistro folder.
 */
using System;
using System.Data;

using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Conversores;
using System.Drawing;
using Modelo.Servicios;

namespace Modelo.Odontogramas.Auxiliar
{
    /// <summary>
    /// Each instance is bound to one instance name, one company number and one user code, and owns
    /// its own cached table. A save through one instance therefore clears only that instance's
    /// cache; a table already loaded by another Config instance is not refreshed.
    /// </summary>
    public class Config
    {
        #region Claves
        /// <summary>
        /// Folder name passed to Registro by salvarEstado and obtenerEstado, which are called only
        /// from the static properties.
        /// </summary>
        private const String CarpetaRegistro = "Odontogramas";        
        /// <summary>
        /// Private key names. The ones read by ProcesoUnico, DescontarSoloRealizados,
        /// MostrarConceptos, NoBajaTratamientosRealizados and ArbolPredefinidas go through
        /// Registro. Those used by instance properties are matched against the llave column of the
        /// cached table.
        /// </summary>
        private static String LLAVE_PROCESO_UNICO = "ProcesoUnico";
        private static String LLAVE_DESCONTAR_SOLO_REALIZADOS = "DescontarRealizados";
        private static String LLAVE_MOSTRAR_CONCEPTOS = "MostrarConceptos";
        private static String LLAVE_BAJA_REALIZADOS = "BajaRealizados";
        private static String LLAVE_ALERTA_VISIBLE = "PanelAlertaVisible";
        private static String LLAVE_ALTO_ALERTA = "AltoPanelAlerta";
        private static String LLAVE_PREDEFINIDAS_ARBOL = "PredefinidasArbol";
        private const String LLAVE_PLANTILLA_PRESUPUESTO = "PlantillaPresupuesto";
        private const string LLAVE_MOSTRAR_NOTAS_PACIENTE = "MostrarNotasPaciente";
        private const string LLAVE_MOSTRAR_ADJUNTOS_TRATAMIENTOS = "MostrarAdjuntosTratamiento";
        private const string LLAVE_MOSTRAR_PESTANHA_SALDOS = "MostrarPestanhaSaldos";
        private const string LLAVE_MOSTRAR_DOCUMENTOS_TRATAMIENTOS = "MostrarDocumentosTratamiento";
        private const string CLAVE_ECONOMICO = "EconomicoOdontograma";
        private const String BVERSELECACTUS = "bverselecactus";
        private const String LLAVE_MOSTRAR_BOTON_CONCILIAR = "MostrarBotonConciliar";
        private const String LLAVE_MOSTRAR_COLOR_REJILLA = "MostrarColorRejilla";
        private const String LLAVE_MOSTRAR_BOTON_COBRAR = "MostrarBotonCobrar";
        private const String LLAVE_MOSTRAR_BOTON_CONCILIAR_TRATAMIENTO = "MostrarBotonConciliarTratamiento";
        private const String BVERPLANTRATAMIENTO = "bverplantratamiento";
        private const String LLAVE_DIBUJARPLANT = "dibujarplant";
        private const String BVERUNIDADESODONTO = "bverunidadesodonto";
        private const String BVERCAMPODIENTE = "bvercampodiente";
        private const String BVERRESUMENENSALDO= "bverresumenensaldo";
        private const String BVERTIPOODONTOGRAMA = "bverTipoOdontograma";
        private const String BVERPESTIMPLANTOLOGIA = "bverpestimplantologia";
        private const String BVERPESTCIRUGIA = "bverpestcirugia";
        private const String BVERPESTCOMPROBADAS = "bverpestcomprobadas";
        private const String LLAVE_DIVIDIR_CONCILIAR = "dividirconciliar";
        private const String LLAVE_DCTO_CAMPO_DESCUENTO = "bdescuentopresupuesto";
        private const string BVERDASHBOARD = "bverDashboard";
        private const string BVERIRA = "bverIrA";

        #endregion

        #region Atributos

        /// <summary>
        /// instancia and numEmpresa are handed to the service on every load and every insert or
        /// update; numEmpresa also decides whether a load is attempted at all.
        /// </summary>
        private String instancia;
        private Int32 numEmpresa;
        /// <summary>
        /// Codusu is written as decimal text into the usuario filter and into saved rows by the
        /// short salvarValor overload, so the stored user text must equal Codusu.ToString(); user 7
        /// is matched as '7'.
        /// </summary>
        private Int32 Codusu;
        /// <summary>
        /// Null means either never loaded or invalidated by a save that changed something; only
        /// OdontoConfig fills it again.
        /// </summary>
        private DataTable _dtConfig = null;
        #endregion

        #region Propiedades

        /// <summary>
        /// These are public per-instance fields, not constants: assigning one on an instance
        /// changes which key its property reads and writes from then on, without moving any stored
        /// row.
        /// </summary>
        public String LLAVE_ANCHO_ODONTOGRAMA = "AnchoOdont";
        public String LLAVE_ALTO_ODONTOGRAMA = "AltoOdont";
        public String LLAVE_ANCHO_APP = "AnchoApp";
        public String LLAVE_ALTO_APP = "AltoApp";
        public String LLAVE_ESTADO_VENTANA = "EstadoVentana";
        public String LLAVE_TIPO_VISTA = "TipoVista";
        public String LLAVE_COLOR_DIAGNOSTICO = "ColorDiagnostico";
        public String LLAVE_COLOR_PENDIENTE = "ColorPendiente";
        public String LLAVE_COLOR_REALIZADO = "ColorRealizado";
        public String LLAVE_COLOR_PRESUPUESTADO = "ColorPresupuestado";
        public String LLAVE_COLOR_PLAN = "ColorPlan";
        public String LLAVE_COLOR_GINGIVAL = "ColorGingival";
        public String LLAVE_COLOR_INSERCION = "ColorInsercion";
        public String LLAVE_COLOR_BOLSA = "ColorBolsa";
        public String LLAVE_COLOR_ALERTA = "ColorAlerta";
        public String LLAVE_MOSTRAR_GINGIVAL = "MostrarGingival";
        public String LLAVE_MOSTRAR_INSERCION = "MostrarInsercion";
        public String LLAVE_MOSTRAR_BOLSA = "MostrarBolsa";
        public String LLAVE_MOSTRAR_ALERTA = "MostrarAlerta";
        public String LLAVE_MOSTRAR_DIVISION = "MostrarLineasDivision";
        public String LLAVE_NOTAS_LATERALES = "MostrarNotasLaterales";
        public String LLAVE_NOTAS_VERTICALES = "MostrarNotasVerticales";
        public String LLAVE_REJILLA_INVERTIDA = "MostrarRejillaInvertida";
        /// <summary>
        /// Every instance property passes this as the table, so all their rows carry tabla
        /// "General"; obtenerConfigOdontPresupuesto called with this name returns every such row
        /// for a user.
        /// </summary>
        public String TABLA_CONFIG_GENERAL = "General";
        public String LLAVE_CAMPO_BUSQUEDA = "CampoBusqueda";

        /// <summary>
        /// The periodontogram sizes and window state use keys of their own, so they sit in the same
        /// "General" table without overwriting the odontogram values.
        /// </summary>
        public String LLAVE_ANCHO_PERIODONTOGRAMA = "AnchoPeriodont";
        public String LLAVE_ALTO_PERIODONTOGRAMA = "AltoPeriodont";
        public String LLAVE_ANCHO_WIN = "AnchoAppPeriodont";
        public String LLAVE_ALTO_WIN = "AltoAppPeriodont";
        public String LLAVE_ESTADO_PERIODONT = "EstadoVentanaPeriodont";

        /// <summary>
        /// Lazy loader shared by every lookup. The first read fetches the whole table for the
        /// instance and company and keeps it, and later reads reuse it until salvarValor clears it.
        /// If the service returns null, _dtConfig stays null and the next read asks again.
        /// </summary>
        private DataTable OdontoConfig
        {
            get
            {
                // Checking numEmpresa keeps a Config built with company 0 or below from calling
                // the service; it then returns null on every read, which the lookups below treat
                // as "no rows".
                if (_dtConfig == null && numEmpresa > 0)
                    _dtConfig = Modelo.Factorias.Servicios.ServicioOdontogramas.obtenerConfig(instancia, numEmpresa);

                return _dtConfig;
            }
        }

        #endregion

        #region Constructores
        /// <summary>
        /// Only stores the three values; nothing is loaded until a property or lookup first reads
        /// OdontoConfig.
        /// </summary>
        public Config(String instancia, Int32 numEmpresa, Int32 Codusu)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
        }
        #endregion        

        /// <summary>
        /// Looks up one setting for this instance's own user. The ?. operator yields null when no
        /// table is loaded, and with several matching rows the first one Select returns wins. The
        /// value comes back through ToString, so a DBNull column arrives as an empty string rather
        /// than null. For example, tabla "General", llave "AltoOdont" and Codusu 7 filter on
        /// usuario = '7'.
        /// </summary>
        public String obtenerValor(String tabla, String llave)
        {
            String usuario = Codusu.ToString();
            DataRow[] dtConf = OdontoConfig?.Select(String.Format("tabla = '{0}' AND llave = '{1}' AND usuario = '{2}'", tabla, llave, usuario));

            if (dtConf != null && dtConf.Length > 0)
                return dtConf[0]["valor"].ToString();
            else
                return null;            
        }

        /// <summary>
        /// Same lookup as obtenerValor, but the user is passed in; salvarValor uses it to check the
        /// row for whichever user the odontconfig names, which need not be Codusu.
        /// </summary>
        public String obtenerConfigOdont(String tabla, String llave, String usuario)
        {
            DataRow[] dtConf = OdontoConfig?.Select(String.Format("tabla = '{0}' AND llave = '{1}' AND usuario = '{2}'", tabla, llave, usuario));
            if (dtConf != null && dtConf.Length > 0)
                return dtConf[0]["valor"].ToString();
            else
                return null;

        }
        /// <summary>
        /// Returns every row of one table for a user, whatever its key. It returns null rather than
        /// an empty array when nothing matches or no table is loaded, so callers must test for null
        /// before iterating.
        /// </summary>
        public DataRow[] obtenerConfigOdontPresupuesto(String tabla, String usuario)
        {
            DataRow[] dtConf = OdontoConfig?.Select(String.Format("tabla = '{0}' AND usuario = '{1}'", tabla, usuario));
            if (dtConf != null && dtConf.Length > 0)
                return dtConf;
            else
                return null;

        }

        /// <summary>
        /// Static and independent of instance, company and user: the value goes to Registro under
        /// CarpetaRegistro with only the key to tell settings apart.
        /// </summary>
        private static void salvarEstado(String clave, String valor)
        {
            Registro.modificarClave(CarpetaRegistro, clave.ToString(), valor);
        }

        /// <summary>
        /// Returns whatever Registro reads back. The static getters treat both null and empty as
        /// "unset" and fall back to false.
        /// </summary>
        private static String obtenerEstado(string clave)
        {
            return Registro.leerClave(CarpetaRegistro, clave.ToString());
        }

        /// <summary>
        /// Builds an odontconfig for this instance's own user (Codusu as text) and hands it to the
        /// upsert overload.
        /// </summary>
        public void salvarValor(String tabla, String llave, String valor)
        {
            String usuario = Codusu.ToString();
            odontconfig dato = new odontconfig();
            dato.usuario = usuario;
            dato.tabla = tabla;
            dato.llave = llave;
            dato.valor = valor;
            salvarValor(dato);
        }

        /// <summary>
        /// Saves on behalf of the user given instead of Codusu; the existing-row check and the
        /// write both use that usuario.
        /// </summary>
        public void salvarValor(String usuario, String tabla, String llave, String valor )
        {
            odontconfig dato = new odontconfig();
            dato.usuario = usuario;
            dato.tabla = tabla;
            dato.llave = llave;
            dato.valor = valor;
            salvarValor(dato);
        }

        /// <summary>
        /// Upsert step. It reads the current text for the same table, key and user from the cached
        /// table, inserts when none exists, updates when the text differs, and returns early when
        /// it is equal. Only the insert and update paths clear _dtConfig, so an unchanged save
        /// keeps the cache and causes no reload. For example, setting MostrarGingival to true when
        /// "True" is stored compares "True" with "True" and returns without any service call.
        /// </summary>
        public void salvarValor(odontconfig dato)
        {
            // The service comes from the same factory property that OdontoConfig loads from.
            Modelo.Servicios.ServicioOdontogramas.ServicioOdontogramas svConfig = Modelo.Factorias.Servicios.ServicioOdontogramas;

            // obtengo un dato de la configuración para la tabla, la llave y el usuario
            string confactual = obtenerConfigOdont(dato.tabla, dato.llave, dato.usuario);
            
            // A null here also results when no table could be loaded (numEmpresa zero or below),
            // so in that state every save takes the insert path. A stored DBNull reads as an empty
            // string, not null, and therefore takes the update path.
            if (confactual==null)
            {
                //insert
                svConfig.crearConfig(instancia, numEmpresa, dato);
            }
            else
            {
                //update
                if (dato.valor != confactual)
                    svConfig.salvarConfig(instancia, numEmpresa, dato);
                else
                    return;
            }
            // si ha habido cambio de configuración, resetear tabla datos en memoria
            _dtConfig = null;
        }
        #region Configuración General

        /// <summary>
        /// Returns -1 when no row exists, so callers can test for -1 to tell "never saved" from a
        /// stored size. Stored text goes through Int32.Parse: anything that is not an integer
        /// throws FormatException. An empty stored value throws too, because only null is checked
        /// here. The setter stores decimal text, so 480 becomes "480".
        /// </summary>
        public Int32 AltoOdontograma
        {
            get
            {                
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALTO_ODONTOGRAMA);
            
                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);                
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALTO_ODONTOGRAMA, value.ToString());
            }
        }


        /// <summary>
        /// Width and height are separate rows and separate saves. Setting both issues up to two
        /// service writes, but the next read reloads the table only once.
        /// </summary>
        public Int32 AnchoOdontograma
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ANCHO_ODONTOGRAMA);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);
                    
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ANCHO_ODONTOGRAMA, value.ToString());
            }
        }

        /// <summary>
        /// Kept under the AltoApp key, apart from the odontogram size keys; -1 again means unset.
        /// </summary>
        public Int32 AltoApp
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALTO_APP);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALTO_APP, value.ToString());
            }
        }

        /// <summary>
        /// Same pattern as AltoApp under the AnchoApp key, including the -1 default and Int32.Parse
        /// on stored text.
        /// </summary>
        public Int32 AnchoApp
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ANCHO_APP);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ANCHO_APP, value.ToString());
            }
        }

        /// <summary>
        /// Colours are stored as the signed Int32 from Color.ToArgb, written in decimal. Alpha sits
        /// in the high byte, so opaque colours are negative: Color.Red.ToArgb() is -65536 and is
        /// saved as "-65536". When no row exists, the default comes from
        /// Conversores.Colores.GetColor with ColorPaletaEscritorio.Azul, converted the same way.
        /// </summary>
        public Int32 ColorDiagnostico
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_DIAGNOSTICO);

                if (valor == null)
                    return Conversores.Colores.GetColor(Conversores.Colores.ColorPaletaEscritorio.Azul).ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_DIAGNOSTICO, value.ToString());
            }
        }

        /// <summary>
        /// Default comes from the same GetColor call with the Rojo entry; a stored value overrides
        /// it entirely.
        /// </summary>
        public Int32 ColorTratamientoPendiente
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_PENDIENTE);

                if (valor == null)
                    return Conversores.Colores.GetColor(Conversores.Colores.ColorPaletaEscritorio.Rojo).ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_PENDIENTE, value.ToString());
            }
        }

        /// <summary>
        /// Default comes from GetColor with the Verde entry, not from System.Drawing, so it need
        /// not equal the Color.Green used below.
        /// </summary>
        public Int32 ColorTratamientoRealizado
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_REALIZADO);

                if (valor == null)
                    return Conversores.Colores.GetColor(Conversores.Colores.ColorPaletaEscritorio.Verde).ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_REALIZADO, value.ToString());
            }
        }

        /// <summary>
        /// Unlike the three above, this default uses System.Drawing Color.Green directly, as
        /// ColorPlan does. The two therefore start out identical and only differ once one of them
        /// is stored.
        /// </summary>
        public Int32 ColorPresupuestodo
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_PRESUPUESTADO);

                if (valor == null)
                    return Color.Green.ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_PRESUPUESTADO, value.ToString());
            }
        }

        public Int32 ColorPlan
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_PLAN);

                if (valor == null)
                    return Color.Green.ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_PLAN, value.ToString());
            }
        }

        /// <summary>
        /// This colour and the three after it follow the same scheme, each with its own
        /// System.Drawing default. The value returned is an ARGB integer, so a caller needs
        /// Color.FromArgb to get a Color back.
        /// </summary>
        public Int32 ColorGingival
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_GINGIVAL);

                if (valor == null)
                    return Color.Purple.ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_GINGIVAL, value.ToString());
            }
        }

        public Int32 ColorInsercion
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_INSERCION);

                if (valor == null)
                    return Color.DarkBlue.ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_INSERCION, value.ToString());
            }
        }

        public Int32 ColorBolsa
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_BOLSA);

                if (valor == null)
                    return Color.Yellow.ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_BOLSA, value.ToString());
            }
        }

        public Int32 ColorAlerta
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_ALERTA);

                if (valor == null)
                    return Color.Red.ToArgb();
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_COLOR_ALERTA, value.ToString());
            }
        }

        /// <summary>
        /// Flags are saved with bool.ToString as "True" or "False" and read with bool.Parse, which
        /// accepts those words in any letter case and ignores surrounding white space. Any other
        /// text throws FormatException, including an empty stored value, since this getter checks
        /// only for null.
        /// </summary>
        public Boolean MostrarGingival
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_GINGIVAL);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);

            }
            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_GINGIVAL, value.ToString());
            }
        }

        /// <summary>
        /// Same null-only check as MostrarGingival: a missing row gives false, stored text goes to
        /// bool.Parse.
        /// </summary>
        public Boolean MostrarInsercion
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_INSERCION);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);

            }
            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_INSERCION, value.ToString());
            }
        }

        public Boolean MostrarBolsa
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOLSA);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);

            }
            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOLSA, value.ToString());
            }
        }

        /// <summary>
        /// Stored under its own key, apart from AlertaVisible, which also concerns alerts but uses
        /// a different key.
        /// </summary>
        public Boolean MostrarAlerta
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_ALERTA);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);

            }
            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_ALERTA, value.ToString());
            }
        }

        /// <summary>
        /// Same null-only check; a missing row reads as false until a "True" is saved under
        /// LLAVE_MOSTRAR_DIVISION.
        /// </summary>
        public Boolean MostrarLineasDivision
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_DIVISION);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);

            }
            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_DIVISION, value.ToString());
            }
        }

        /// <summary>
        /// Defaults to 0 rather than the -1 used by the size properties, so an unset value is
        /// indistinguishable from a stored 0.
        /// </summary>
        public Int32 IndiceCampoBusqueda
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_CAMPO_BUSQUEDA);

                if (valor == null)
                    return 0;
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_CAMPO_BUSQUEDA, value.ToString());
            }
        }

        /// <summary>
        /// Lateral and vertical notes are independent flags with separate keys; both default to
        /// false.
        /// </summary>
        public Boolean MostrarNotasLaterales
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_NOTAS_LATERALES);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_NOTAS_LATERALES, value.ToString());
            }
        }

        public Boolean MostrarNotasVerticales
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_NOTAS_VERTICALES);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_NOTAS_VERTICALES, value.ToString());
            }
        }

        /// <summary>
        /// Default false; the setter writes "True" or "False" under LLAVE_REJILLA_INVERTIDA.
        /// </summary>
        public Boolean RejillaInvertida
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_REJILLA_INVERTIDA);

                if (valor == null)
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_REJILLA_INVERTIDA, value.ToString());
            }
        }

        /// <summary>
        /// Raw text with no default: null when unset, so the caller picks the fallback. The setter
        /// passes the text through unchanged. Saving null over a stored value counts as a change
        /// and goes to the update call; with no row it goes to insert.
        /// </summary>
        public String EstadoVentana
        {
            get
            {
                return obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ESTADO_VENTANA);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ESTADO_VENTANA, value);
            }
        }

        /// <summary>
        /// Same raw-text behaviour as EstadoVentana, under the TipoVista key.
        /// </summary>
        public String TipoVista
        {
            get
            {
                return obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_TIPO_VISTA);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_TIPO_VISTA, value);
            }
        }

        /// <summary>
        /// Static, so it is read without any instance. Its key carries no user or company; a
        /// missing or empty value counts as false.
        /// </summary>
        public static Boolean ProcesoUnico
        {
            get
            {
                String valor = obtenerEstado(LLAVE_PROCESO_UNICO);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
                
            }

            set
            {
                salvarEstado(LLAVE_PROCESO_UNICO, value.ToString());
            }
        }

        #endregion

        #region Configuración Periodontograma

        /// <summary>
        /// Periodontogram sizes reuse the -1 convention and Int32.Parse, under the AltoPeriodont
        /// and AnchoPeriodont keys.
        /// </summary>
        public Int32 AltoPeriodontograma
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_ALTO_PERIODONTOGRAMA);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_ALTO_PERIODONTOGRAMA, value.ToString());
            }
        }


        public Int32 AnchoPeriodontograma
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_ANCHO_PERIODONTOGRAMA);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);

            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_ANCHO_PERIODONTOGRAMA, value.ToString());
            }
        }

        /// <summary>
        /// Reads LLAVE_ALTO_WIN, whose text is "AltoAppPeriodont", and pairs with
        /// AnchoAppPeriodontograma on LLAVE_ANCHO_WIN.
        /// </summary>
        public Int32 AltoAppPeriodontograma
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_ALTO_WIN);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_ALTO_WIN, value.ToString());
            }
        }

        public Int32 AnchoAppPeriodontograma
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_ANCHO_WIN);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_ANCHO_WIN, value.ToString());
            }
        }

        /// <summary>
        /// Raw text like EstadoVentana, but under its own key, so the two windows keep separate
        /// states.
        /// </summary>
        public String EstadoVentanaPeriodont
        {
            get
            {
                return obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ESTADO_PERIODONT);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ESTADO_PERIODONT, value);
            }
        }
        #endregion

        /// <summary>
        /// Static flag kept through Registro; missing or empty reads as false, and other text goes
        /// to bool.Parse.
        /// </summary>
        public static Boolean DescontarSoloRealizados
        {
            get
            {
                String valor = obtenerEstado(LLAVE_DESCONTAR_SOLO_REALIZADOS);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarEstado(LLAVE_DESCONTAR_SOLO_REALIZADOS, value.ToString());
            }
        }

        /// <summary>
        /// Same static Registro pattern under the MostrarConceptos key.
        /// </summary>
        public static Boolean MostrarConceptos
        {
            get
            {
                String valor = obtenerEstado(LLAVE_MOSTRAR_CONCEPTOS);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarEstado(LLAVE_MOSTRAR_CONCEPTOS, value.ToString());
            }
        }

        /// <summary>
        /// Reads and writes the key held in LLAVE_BAJA_REALIZADOS, so setting true stores "True"
        /// under that key.
        /// </summary>
        public static Boolean NoBajaTratamientosRealizados
        {
            get
            {
                String valor = obtenerEstado(LLAVE_BAJA_REALIZADOS);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarEstado(LLAVE_BAJA_REALIZADOS, value.ToString());
            }
        }

        /// <summary>
        /// Although its key field is static, this is an instance property: the value lives in the
        /// "General" table per user, not in Registro.
        /// </summary>
        public Boolean AlertaVisible
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALERTA_VISIBLE);

                if (valor == null)
                    return false;
                else
                    return Boolean.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALERTA_VISIBLE, value.ToString());
            }
        }

        /// <summary>
        /// Uses -1 for "unset", like the window sizes.
        /// </summary>
        public Int32 AltoPanelAlerta
        {
            get
            {
                String valor = obtenerValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALTO_ALERTA);

                if (valor == null)
                    return -1;
                else
                    return Int32.Parse(valor);
            }

            set
            {
                salvarValor(this.TABLA_CONFIG_GENERAL, LLAVE_ALTO_ALERTA, value.ToString());
            }
        }


        /// <summary>
        /// This Boolean getter and every Boolean getter after it test IsNullOrEmpty, so an empty
        /// stored value falls back to the default instead of reaching bool.Parse.
        /// </summary>
        public Boolean MostrarNotasPaciente
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_NOTAS_PACIENTE);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_NOTAS_PACIENTE, value.ToString());
            }
        }

        /// <summary>
        /// Default false; written under LLAVE_MOSTRAR_ADJUNTOS_TRATAMIENTOS for this instance's
        /// user.
        /// </summary>
        public Boolean MostrarAdjuntosTratamiento
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_ADJUNTOS_TRATAMIENTOS);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_ADJUNTOS_TRATAMIENTOS, value.ToString());
            }
        }

        /// <summary>
        /// Reads the key held in LLAVE_MOSTRAR_DOCUMENTOS_TRATAMIENTOS.
        /// </summary>
        public Boolean MostrarPestanaDocumentos
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_DOCUMENTOS_TRATAMIENTOS);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_DOCUMENTOS_TRATAMIENTOS, value.ToString());
            }
        }
        /// <summary>
        /// Default false; stored under LLAVE_MOSTRAR_PESTANHA_SALDOS.
        /// </summary>
        public Boolean MostrarPestanhaSaldos
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_PESTANHA_SALDOS);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_PESTANHA_SALDOS, value.ToString());
            }
        }

        /// <summary>
        /// Property named like its key constant; default false.
        /// </summary>
        public Boolean bverplantratamiento
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERPLANTRATAMIENTO);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERPLANTRATAMIENTO, value.ToString());
            }
        }
        /// <summary>
        /// Default false; stored under LLAVE_DIBUJARPLANT.
        /// </summary>
        public Boolean dibujarplant
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_DIBUJARPLANT);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_DIBUJARPLANT, value.ToString());
            }
        }

        /// <summary>
        /// This flag and MostrarBotonConciliarTratamiento use separate keys, so each can be set
        /// without affecting the other.
        /// </summary>
        public Boolean MostrarBotonConciliar
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOTON_CONCILIAR);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOTON_CONCILIAR, value.ToString());
            }
        }

        public Boolean MostrarBotonConciliarTratamiento
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOTON_CONCILIAR_TRATAMIENTO);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOTON_CONCILIAR_TRATAMIENTO, value.ToString());
            }
        }

        /// <summary>
        /// Default false, like the conciliation flags.
        /// </summary>
        public Boolean MostrarBotonCobrar
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOTON_COBRAR);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_BOTON_COBRAR, value.ToString());
            }
        }

        /// <summary>
        /// Default false; written as "True" or "False".
        /// </summary>
        public Boolean MostrarColorRejilla
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_COLOR_REJILLA);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }
            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_MOSTRAR_COLOR_REJILLA, value.ToString());
            }
        }
        
        /// <summary>
        /// Default false; stored under BVERUNIDADESODONTO.
        /// </summary>
        public Boolean MostrarUnidadesOdonto
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERUNIDADESODONTO);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);                
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERUNIDADESODONTO, value.ToString());
            }
        }

        /// <summary>
        /// Default false; stored under BVERCAMPODIENTE.
        /// </summary>
        public Boolean MostrarCampoDiente
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERCAMPODIENTE);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);                
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERCAMPODIENTE, value.ToString());
            }
        }

        /// <summary>
        /// Defaults to true when unset or empty, so it reads true until a "False" is stored.
        /// </summary>
        public Boolean MostrarResumenEnSaldo
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERRESUMENENSALDO);

                if (String.IsNullOrEmpty(valor))
                    return true;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERRESUMENENSALDO, value.ToString());
            }
        }

        /// <summary>
        /// Default false; stored under BVERTIPOODONTOGRAMA.
        /// </summary>
        public Boolean MostrarTipoOdontograma
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERTIPOODONTOGRAMA);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERTIPOODONTOGRAMA, value.ToString());
            }
        }
        /// <summary>
        /// This flag and MostrarPestCirugia are stored independently of MostrarPestComprobadas;
        /// setting one does not set the others.
        /// </summary>
        public Boolean MostrarPestImplantologia
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERPESTIMPLANTOLOGIA);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERPESTIMPLANTOLOGIA, value.ToString());
            }
        }

        public Boolean MostrarPestCirugia
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERPESTCIRUGIA);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERPESTCIRUGIA, value.ToString());
            }
        }

        /// <summary>
        /// True once the Implantología and Cirugía values of segodont.tipoOdontograma have been created.
        /// </summary>
        public Boolean MostrarPestComprobadas
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERPESTCOMPROBADAS);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERPESTCOMPROBADAS, value.ToString());
            }
        }


        /// <summary>
        /// The other flag that defaults to true; only a stored "False" turns it off.
        /// </summary>
        public Boolean DividirAlConciliar
        {
            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_DIVIDIR_CONCILIAR);

                if (String.IsNullOrEmpty(valor))
                    return true;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_DIVIDIR_CONCILIAR, value.ToString());
            }
        }


        /// <summary>
        /// Property named like its key constant; default false.
        /// </summary>
        public Boolean bverDashboard

        {

            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERDASHBOARD);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERDASHBOARD, value.ToString());
            }
        }

        /// <summary>
        /// Same pattern as bverDashboard under BVERIRA.
        /// </summary>
        public Boolean bverIrA

        {

            get
            {
                String valor = obtenerValor(TABLA_CONFIG_GENERAL, BVERIRA);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, BVERIRA, value.ToString());
            }
        }

        


        /// <summary>
        /// Raw text with no parse, so any string round-trips; null when unset.
        /// </summary>
        public String PlantillaPresupuesto
        {
            get
            {
                return obtenerValor(TABLA_CONFIG_GENERAL, LLAVE_PLANTILLA_PRESUPUESTO);
            }

            set
            {
                salvarValor(TABLA_CONFIG_GENERAL, LLAVE_PLANTILLA_PRESUPUESTO, value);
            }
        }


        /// <summary>
        /// Static and kept through Registro like ProcesoUnico; missing or empty reads as false.
        /// </summary>
        public static Boolean ArbolPredefinidas
        {
            get
            {
                String valor = obtenerEstado(LLAVE_PREDEFINIDAS_ARBOL);

                if (String.IsNullOrEmpty(valor))
                    return false;
                else
                    return bool.Parse(valor);
            }

            set
            {
                salvarEstado(LLAVE_PREDEFINIDAS_ARBOL, value.ToString());
            }
        }
    }
}
