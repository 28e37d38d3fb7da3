/*
 * Gives the program one shared, lazily created instance of each model service through static
 * properties of the static class Servicios. Each property reads a private static field, and while
 * that field is null the getter builds the service with its parameterless constructor, stores it,
 * and returns it. Every later read returns that same object, so any state a service keeps is
 * shared by every caller in the process. No service is built when the class loads: a constructor
 * runs on the first read of its property, and if it throws, the field stays null and the next read
 * tries again. ServicioEntidades<T> is the one method, and unlike the properties it returns a new
 * object on every call.
 */
#region Using

using Modelo.Servicios;
using Modelo.Servicios.ServicioAbogados;
using Modelo.Servicios.ServicioAdjuntos;
using Modelo.Servicios.ServicioAgenda;
using Modelo.Servicios.ServicioArticulos;
using Modelo.Servicios.ServicioBancos;
using Modelo.Servicios.ServicioCatalogos;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioColaboradores;
using Modelo.Servicios.ServicioColitiganes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioContactos;
using Modelo.Servicios.ServicioContrarios;
using Modelo.Servicios.ServicioCorreo;
using Modelo.Servicios.ServicioDatosFiscales;
using Modelo.Servicios.ServicioDatosSociales;
using Modelo.Servicios.ServicioDatosUso;
using Modelo.Servicios.ServicioDirecciones;
using Modelo.Servicios.ServicioDocumentacionInterna;
using Modelo.Servicios.ServicioEmailer;
using Modelo.Servicios.ServicioEntidades;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioFicherosPersonales;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.Servicios.ServicioGoogleDocs;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioIntranet;
using Modelo.Servicios.ServicioJuzgados;
using Modelo.Servicios.ServicioMovimientosStock;
using Modelo.Servicios.ServicioNoticias;
using Modelo.Servicios.ServicioOperador;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioOrganismos;
using Modelo.Servicios.ServicioPeritosPersonal;
using Modelo.Servicios.ServicioPlantillas;
using Modelo.Servicios.ServicioPlantillasNotas;
using Modelo.Servicios.ServicioPoderes;
using Modelo.Servicios.ServicioProcuradores;
using Modelo.Servicios.ServicioProductos;
using Modelo.Servicios.ServicioUsuarios;
using Modelo.Servicios.ServicioCobros;
using Modelo.Servicios.ServicioSkydrive;
using Modelo.Servicios.ServicioTicketDescarga;
using Modelo.Servicios.ServicioOdontogramas;
using Modelo.Servicios.ServicioPeriodontogramas;
using Modelo.Servicios.ServicioCentros;
using Modelo.Servicios.ServicioPlantillasHtml;
using Modelo.Servicios.ServicioCliPersX;
using Modelo.Servicios.ServicioCliPers1;
using Modelo.Servicios.ServicioDocumentos;
using Modelo.Servicios.ServicioRamos;
using Modelo.Servicios.ServicioBicBancos;
using Modelo.Servicios.ServicioPediatria;
using Modelo.Servicios.ServicioCobrosPolizas;
using Modelo.Servicios.ServicioGestorTareas;
using Modelo.Servicios.ServicioSuplidos;
using Modelo.Servicios.ServicioDerechos;
using Modelo.Servicios.ServicioPredefinidos;
using Modelo.Servicios.ServicioCamas;
using Modelo.Servicios.ServicioEstados;
using Modelo.Servicios.ServicioConfigContadores;
using Modelo.Servicios.ServicioMigraciones;
using Modelo.Servicios.ServicioGestorImagenes;
using Modelo.Servicios.ServicioMandrill;
using Modelo.Servicios.ServicioProyectos;
using Modelo.Servicios.ServicioMensajesInt;
using Modelo.Servicios.ServicioFases;
using Modelo.Servicios.ServicioAsegurados;
using Modelo.Servicios.ServicioPeticionCli;
using Modelo.Servicios.ServicioTipoFactPet;
using Modelo.Servicios.ServicioPeticionConfig;
using Modelo.Servicios.ServicioEtiquetasPictograma;
using Modelo.Servicios.ServicioAlmacenes;
using Modelo.Servicios.ServicioModelosEAT;
using Modelo.Servicios.ServicioRemesas;
using Modelo.Servicios.ServicioRecibos;
using Modelo.Servicios.ServicioControlesMedicos;
using Modelo.Servicios.ServicioCamposObligatorios;
using Modelo.Servicios.ServicioFax;
using Modelo.Servicios.ServicioFacturacionRecibida;
using Modelo.Servicios.ServicioClipers3Segcli;
using Modelo.Servicios.ServicioPermisos;
using Modelo.Servicios.ServicioHistorialCamasSofas;
using Modelo.Servicios.ServicioSofas;
using Modelo.Servicios.ServicioConfigValores;
using Modelo.Servicios.ServicioObligaciones;
using Modelo.Servicios.ServicioInformesAuto;
using Modelo.Servicios.ServicioSegCliDer;
using Modelo.Servicios.ServicioOporPredefConceptosPermitidos;
using Modelo.Servicios.ServicioOporPredefCuentas;
using Modelo.Serivicios.ServicioDatosInformes;
using Modelo.Servicios.ServicioBonos;
using Modelo.Servicios.ServicioClientesResumen;
using Modelo.Servicios.ServicioExpedientesResumen;
using Modelo.Servicios.ServicioVisualizacion;
using Modelo.Servicios.ServicioCache;
using Modelo.Servicios.ServicioPerfil;
using Modelo.Servicios.ServicioPerso;
using Modelo.Servicios.ServicioCliListaValores;
using Modelo.Servicios.ServicioCliListaCampos;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.Servicios.ServicioOporResumen;
using Modelo.Servicios.ServicioCobrosTratamientos;
using Modelo.Servicios.ServicioAranceles;
using Modelo.Servicios.ServicioReglasAutomaticas;
using Modelo.Servicios.ServicioAuditoria;
using Modelo.Servicios.ServicioNivelesSeguridad;
using Modelo.Servicios.ServicioBaseDatos;
using Modelo.Servicios.ServicioRecordatorios;
using Modelo.Servicios.ServicioTurnos;
using Modelo.Servicios.ServicioDalmelia;
using Modelo.Servicios.ServicioConsultas;
using Modelo.Servicios.ServicioBloqueoComunicaciones;
using Modelo.Servicios.ServicioBloqueoFicha;
using Modelo.Servicios.ServicioconfigDM;
using Modelo.Servicios.ServicioCarpetasDoc;
using Modelo.Servicios.ServicioSeguros;
using Modelo.Servicios.ServicioLesionad;
using Modelo.Servicios.ServicioMarcaSeguimiento;
using Modelo.Servicios.ServicioNotificacion;
using Modelo.Servicios.ServicioPestanasActuMutua;
using Modelo.Servicios.ServicioSQLite;
using Modelo.Servicios.ServicioBusqueda;
using Modelo.Servicios.ServicioLinks;
using Modelo.Servicios.ServicioDispositivo;
using Modelo.Servicios.ServicioNotificacionesCola;
using Modelo.Servicios.ServicioTiposIva;
using Modelo.Servicios.ServiciosTiposIrpf;
using Modelo.Servicios.ServicioEtiquetasIni;
using Modelo.Servicios.ServicioPermisoUsuario;
using Modelo.Servicios.ServicioBienesInmuebles;
using Modelo.Servicios.ServicioDiagnosticos;
using Modelo.Servicios.ServicioFormacionBonificada;
using Modelo.Servicios.ServicioBackupCloud;
using Modelo.Servicios.ServicioValoracionesCliente;
using Modelo.Servicios.ServicioOneToOne;
using Modelo.Servicios.ServicioCarcasa;
using Modelo.Servicios.ServicioCloudClienteServidor;
using Modelo.Servicios.ServicioBDExternasMN;
using Modelo.Servicios.ServicioRecetasMedicas;
using Modelo.Servicios.ServicioRepartoAutomatico;
using Modelo.Servicios.ServicioRepartoUsuarios;
using Modelo.Servicios.ServicioAudiometria;
using Modelo.Servicios.ServicioBrimeTia;
using Modelo.Servicios.ServicioControlHorario;
using Modelo.Servicios.ServicioPermisosEmpresa;
using Modelo.Servicios.ServicioComisiones;
using Modelo.Servicios.ServicioEstadosCita;
using Modelo.Servicios.ServicioCamposHistorial;
using Modelo.Servicios.ServicioPrevcobrosExpalumnos;
using Modelo.Servicios.ServicioElmeRel;
using Modelo.Servicios.ServicioComunicaciones;
using Modelo.Servicios.ServicioFormulariosClientes;

using Modelo.Servicios.ServicioConfigTeletrabajo;
using Modelo.Servicios.ServicioRpaCorreo;
#endregion Using

namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        #region Atributos Servicios

        /// <summary>
        /// Each static field below starts as null, which its property treats as not yet built. Once
        /// assigned, the field holds the one instance of that service that the whole process
        /// shares, until code inside this class replaces it.
        /// </summary>
        static ServicioAbogados servicioAbogados;
        /// <summary>
        /// These fields are read and written only by the properties of this class, and they are
        /// never exposed directly. Reaching a service through its property is what guarantees the
        /// object has been created.
        /// </summary>
        static ServicioAdjuntos servicioAdjuntos;
        static ServicioAgenda servicioAgenda;
        static ServicioBancos servicioBancos;
        static ServicioCatalogos servicioCatalogos;
        static ServicioClientes servicioClientes;
        static ServicioColaboradores servicioColaboradores;
        /// <summary>
        /// Holds the ServicioColitigantes type, whose using directive names the namespace
        /// Modelo.Servicios.ServicioColitiganes.
        /// </summary>
        static ServicioColitigantes servicioColitigantes;
        static ServicioComun servicioComun;
        static ServicioFacturacion servicioFacturacion;
        static ServicioCobros servicioCobros;
        static ServicioContactos servicioContactos;
        /// <summary>
        /// Fields without an access modifier, like this one, are private by default in a C# class.
        /// They therefore have the same visibility as the fields further down that say private
        /// explicitly.
        /// </summary>
        static ServicioContrarios servicioContrarios;
        static ServicioDatosFiscales servicioDatosFiscales;
        static ServicioDatosSociales servicioDatosSociales;
        /// <summary>
        /// Plays the same role as the fields around it, and only the underscore prefix differs. A
        /// search for the backing field of ServicioDirecciones must use _servicioDirecciones.
        /// </summary>
        private static ServicioDirecciones _servicioDirecciones;
        static ServicioExpedientes servicioExpedientes;
        static ServicioFicherosPersonales servicioFicherosPersonales;
        static ServicioPeritosPersonal servicioPeritosPersonal;
        static ServicioHistorial servicioHistorial;
        static ServicioJuzgados servicioJuzgados;
        static ServicioOrganismos servicioOrganismos;
        static ServicioProcuradores servicioProcuradores;
        static ServicioDatosUso servicioDatosUso;
        static ServicioUsuarios servicioUsuarios;
        static ServicioPoderes servicioPoderes;
        /// <summary>
        /// Backs two properties, Contabilidad and ServicioContabilidad. Whichever is read first
        /// builds the object, and both then return that same instance. A set through either one
        /// also changes what the other returns.
        /// </summary>
        static ServicioContabilidad servicioContabilidad;
        static ServicioOperador servicioOperador;
        static ServicioEmailer servicioEmailer;
        static ServicioCorreo servicioCorreo;
        static ServicioArticulos servicioArticulos;
        static ServicioGoogleDocs servicioGoogleDocs;
        static ServicioSkydrive servicioSkydrive;
        static ServicioOportunidades servicioOportunidades;
        /// <summary>
        /// Backs the property named Estados rather than ServicioEstados, so callers reach this
        /// service as Servicios.Estados.
        /// </summary>
        static ServicioEstados servicioEstados;
        /// <summary>
        /// Exposed through the property DocumentacionInterna, and the next field through
        /// EtiquetasPictograma. Both drop the Servicio prefix that most other properties carry.
        /// </summary>
        static ServicioDocumentacionInterna servicioDocumentacionInterna;
        static ServicioEtiquetasPictograma servicioEtiquetasPictograma;
        static ServicioProductos servicioProductos;
        static ServicioNoticias servicioNoticias;
        static ServicioIntranet servicioIntranet;
        static ServicioGestorConsultas servicioGestorConsultas;
        static ServicioSuplidos servicioSuplidos;
        static ServicioDerechos servicioDerechos;
        static ServicioMovimientosStock servicioMovimientosStock;
        static ServicioTicketDescarga servicioTicketDescarga;
        static ServicioOdontogramas servicioOdontogramas;
        static ServicioPeriodontogramas servicioPeriodontogramas;
        static ServicioPlantillasNotas servicioPlantillasNotas;
        static ServicioPlantillas servicioPlantillas;
        static ServicioCentros servicioCentros;
        static ServicioPlantillasHtml servicioPlantillasHtml;
        static ServicioCliPersX servicioCliPersX;
        static ServicioCliPers1 servicioCliPers1;
        static ServicioDocumentos servicioDocumentos;
        static ServicioRamos servicioRamos;
        static ServicioBicBancos servicioBicBancos;
        static ServicioPediatria servicioPediatria;
        static ServicioCobrosPolizas servicioCobrosPolizas;
        static ServicioGestorTareas servicioGestorTareas;
        static ServicioPredefinidos servicioPredefinidos;
        static ServicioCamas servicioCamas;
        static ServicioConfigContadores servicioConfigContadores;
        static ServicioMigraciones servicioMigraciones;
        static ServicioGestorImagenes servicioGestorImagenes;
        /// <summary>
        /// The Envios, Eventos and Opciones types in these three fields come in through the single
        /// using directive for Modelo.Servicios.ServicioMandrill. Each type gets its own lazily
        /// built instance.
        /// </summary>
        static ServicioMandrillEnvios servicioMandrillEnvios;
        static ServicioMandrillEventos servicioMandrillEventos;
        static ServicioMandrillOpciones servicioMandrillOpciones;
        static ServicioProyectos servicioProyectos;
        static ServicioMensajesInt servicioMensajesInt;
        static ServicioAsegurados servicioAsegurados;
        static ServicioPeticionCli servicioPeticionCli;
        static ServicioTipoFactPet servicioTipoFactPet;
        static ServicioPeticionConfig servicioPeticionConfig;
        static ServicioAlmacenes servicioAlmacenes;
        /// <summary>
        /// The property that reads this field has a getter but no setter. Once built, the instance
        /// can only be replaced by assigning the field itself inside this class.
        /// </summary>
        static ServicioModeloEAT servicioModeloEAT;
        static ServicioRecibos servicioRecibos;
        static ServicioRemesas servicioRemesas;
        static ServicioControlesMedicos servicioControlesMedicos;
        static ServicioCamposObligatorios servicioCamposObligatorios;
        static ServicioFax servicioFax;
        static ServicioClipers3Segcli servicioClipers3Segcli;
        static ServicioPermisos servicioPermisos;
        static ServicioHistorialCamasSofas servicioHistorialCamasSofas;
        static ServicioSofas servicioSofas;
        static ServicioConfigValores servicioConfigValores;
        static ServicioFases servicioFases;
        static ServicioObligaciones servicioObligaciones;
        static ServicioInformesAuto servicioInformesAuto;
        static ServicioSegCliDer servicioSegCliDer;
        static ServicioOporPredefConceptosPermitidos servicioOporPredefConceptosPermitidos;
        static ServicioOporPredefCuentas servicioOporPredefCuentas;
        static ServicioDatosInformes servicioDatosInformes;
        static ServicioBonos servicioBonos;
        static ServicioClientesResumen servicioClientesResumen;
        static ServicioExpedientesResumen servicioExpedientesResumen;
        static ServicioVisualizacion servicioVisualizacion;
        static ServicioCache servicioCache;
        static ServicioPerfil servicioPerfil;
        static ServicioPerso servicioPerso;
        static ServicioCliListaValores servicioCliListaValores;
        static ServicioCliListaCampos servicioCliListaCampos;
        static ServicioPropiedadesAdjun servicioPropiedadesAdjun;
        static ServicioFacturacionRecibida servicioFacturacionRecibida;
        static ServicioCobrosTratamientos servicioCobrosTratamientos;
        static ServicioReglasAutomaticas servicioReglasAutomaticas;
        static ServicioAuditoria servicioAuditoria;
        /// <summary>
        /// Like servicioModeloEAT, this field is read through a property that has no setter.
        /// </summary>
        static ServicioNivelesSeguridad servicioNivelesSeguridad;
        static ServicioBaseDatos servicioBaseDatos;
        /// <summary>
        /// From here on the fields mix the bare and underscore naming styles. The naming has no
        /// effect on behaviour, since every field is private and static.
        /// </summary>
        private static ServicioRecordatorios _servicioRecordatorios;
        private static ServicioDalmelia _servicioDalmelia;
        static ServicioConsultas servicioConsultas;
        /// <summary>
        /// Holds ServicioDalmeliaAudit, which gets its own cached instance separate from the
        /// ServicioDalmelia instance held two fields above.
        /// </summary>
        private static ServicioDalmeliaAudit _servicioDalmeliaAudit;
        static ServicioBloqueoComunicaciones _servicioBloqueoComunicaciones;
        static ServicioBloqueoFicha _servicioBloqueoFicha;
        private static ServicioTurnos _servicioTurnos;
        private static ServicioTurnosPredefinidos _servicioTurnosPredefinidos;
        /// <summary>
        /// The type name starts with a lower-case letter, and the property that exposes it has
        /// exactly the same name as the type. The next field, _servicioCarpetasDoc, follows the
        /// same pattern.
        /// </summary>
        private static servicioConfigDM _servicioConfigDM;
        private static servicioCarpetasDoc _servicioCarpetasDoc;
        private static ServicioBusqueda _servicioBusqueda;
        private static ServicioLinks _servicioLinks;
        private static ServicioSeguros _servicioSeguros;
        private static ServicioLesionad _servicioLesionad;
        private static ServicioSQLite _servicioSQLite;
        /// <summary>
        /// The field name carries an extra S after _servicio, while its property is named
        /// ServicioNotificacionUsuario. A name search for one will not find the other.
        /// </summary>
        private static ServicioNotificacionUsuario _servicioSNotificacionUsuario;
        private static ServicioPestanasActuMutua _servicioPestanasActuMutua;
        /// <summary>
        /// Typed ServicioDispositivos, although the using directive for it names the namespace
        /// Modelo.Servicios.ServicioDispositivo in the singular.
        /// </summary>
        private static ServicioDispositivos _servicioDispositivos;
        private static ServicioNotificacionesCola _servicioNotificacionesCola;
        static ServicioTiposIva servicioTiposIva;
        /// <summary>
        /// Typed ServicioTiposIrpf, and its using directive names the namespace
        /// Modelo.Servicios.ServiciosTiposIrpf with the plural Servicios.
        /// </summary>
        static ServicioTiposIrpf servicioTiposIrpf;
        static ServicioEtiquetasIni servicioEtiquetasIni;
        static ServicioPermisoUsuario servicioPermisoUsuario;
        private static ServicioBienesInmuebles _servicioBienesInmuebles;
        static ServicioMarcaSeguimiento servicioMarcaSeguimiento;
        static ServicioAranceles servicioAranceles;
        private static ServicioGruposContactos _servicioGruposContactos;
        private static ServicioDiremail _servicioDiremail;
        static ServicioEvaluaciones servicioEvaluaciones;
        private static ServicioValoracionesActuacionCliente _servicioValoracionesActuacionCliente;
        private static ServicioOneToOne _servicioOneToOne;
        static ServicioDiagnosticos servicioDiagnosticos;
        static ServicioFormacionBonificada servicioFormacionBonificada;
        static ServicioBackupCloud servicioBackupCloud;
        static ServicioOporResumen servicioOporResumen;
        static ServicioCloudClienteServidor servicioCloudClienteServidor;
        /// <summary>
        /// These four fields use a capital S after the underscore, unlike the _servicio prefix used
        /// elsewhere. The properties that read them keep the usual ServicioX names.
        /// </summary>
        private static ServicioBDExternasMN _ServicioBDExternasMN;
        private static ServicioRecetasMedicas _ServicioRecetasMedicas;
        private static ServicioRepartoAutomatico _ServicioRepartoAutomatico;
        private static ServicioRepartoUsuarios _ServicioRepartoUsuarios;
        /// <summary>
        /// Exposed by a property spelled servicioAudiometria with a lower-case s, so callers write
        /// Servicios.servicioAudiometria.
        /// </summary>
        private static ServicioAudiometria _servicioAudiometria;
        /// <summary>
        /// Read by an expression-bodied property with no setter, as are the four fields after it.
        /// These fields can only be reset by assigning them directly inside this class.
        /// </summary>
        private static ServicioBrimeTia _servicioBrimeTia;
        private static ServicioControlHorario _servicioControlHorario;
        private static ServicioPermisosEmpresa _servicioPermisosEmpresa;
        private static ServicioComisiones _servicioComisiones;
        private static ServicioEstadosCita _servicioEstadosCita;
        private static ServicioCamposHistorial _servicioCamposHistorial;
        private static ServicioPrevcobrosExpalumnos _servicioPrevcobrosExpalumnos;
        private static ServicioElmeRel _servicioElmeRel;
        private static ServicioComunicaciones _servicioComunicaciones;
        /// <summary>
        /// Backs ServicioFormulariosClientes, which uses the long form with an explicit if block
        /// and a private setter.
        /// </summary>
        private static ServicioFormulariosClientes _servicioFormulariosClientes;

        /// <summary>
        /// Backs an expression-bodied property with no setter. Like the others, the service is
        /// built on the first read.
        /// </summary>
        private static ServicioConfigTeletrabajo _servicioConfigTeletrabajo;

        /// <summary>
        /// Read by the last property of the class. It follows the same build-on-first-read rule as
        /// every other field here.
        /// </summary>
        private static ServicioRpaCorreo _servicioRpaCorreo;

        #endregion Atributos Servicios

        #region Propiedades de Servicios

        /// <summary>
        /// Gets the servicio abogados.
        /// </summary>
        /// <value>
        /// The servicio abogados.
        /// </value>
        public static ServicioAbogados ServicioAbogados
        {
            // On the first read servicioAbogados is null, so a ServicioAbogados is constructed and
            // stored. On the second and later reads the check fails and the same stored object is
            // returned, so two reads give reference-equal results.
            get
            {
                if (servicioAbogados == null)
                    servicioAbogados = new ServicioAbogados();

                return servicioAbogados;
            }
            // Private, so only code inside Servicios can swap the cached instance. Assigning null
            // here makes the next read construct a brand new ServicioAbogados.
            private set
            {
                servicioAbogados = value;
            }
        }

        /// <summary>
        /// Gets the servicio adjuntos.
        /// </summary>
        /// <value>
        /// The servicio adjuntos.
        /// </value>
        public static ServicioAdjuntos ServicioAdjuntos
        {
            // The constructor of ServicioAdjuntos runs at the first read of this property, not
            // when Servicios is loaded. A program that never reads it never creates it.
            get
            {
                // If the constructor throws, the assignment is never reached, the field stays null
                // and the exception goes to the caller. The next read runs the constructor again.
                if (servicioAdjuntos == null)
                    servicioAdjuntos = new ServicioAdjuntos();

                return servicioAdjuntos;
            }
            private set
            {
                servicioAdjuntos = value;
            }
        }

        /// <summary>
        /// Gets the servicio agenda.
        /// </summary>
        /// <value>
        /// The servicio agenda.
        /// </value>
        public static ServicioAgenda ServicioAgenda
        {
            // Every caller in the process that reads ServicioAgenda gets this one object. Data the
            // service keeps between calls is therefore visible to all of them.
            get
            {
                if (servicioAgenda == null)
                    servicioAgenda = new ServicioAgenda();

                return servicioAgenda;
            }
            // Replacing the value through this setter affects every later reader, since they all
            // go through the same static field.
            private set
            {
                servicioAgenda = value;
            }
        }

        /// <summary>
        /// Gets the servicio bancos.
        /// </summary>
        /// <value>
        /// The servicio bancos.
        /// </value>
        public static ServicioBancos ServicioBancos
        {
            // Works like the properties above: null means not yet built, and anything else is
            // returned unchanged.
            get
            {
                if (servicioBancos == null)
                    servicioBancos = new ServicioBancos();

                return servicioBancos;
            }
            // A value stored through this setter is returned as is by later reads. A null value is
            // not kept, because the next read replaces it with a new ServicioBancos.
            private set
            {
                servicioBancos = value;
            }
        }

        /// <summary>
        /// Gets the servicio catalogos.
        /// </summary>
        /// <value>
        /// The servicio catalogos.
        /// </value>
        public static ServicioCatalogos ServicioCatalogos
        {
            // Lazily builds ServicioCatalogos on the first read. After that the branch is skipped,
            // and the getter is just a field read.
            get
            {
                if (servicioCatalogos == null)
                    servicioCatalogos = new ServicioCatalogos();

                return servicioCatalogos;
            }
            private set
            {
                servicioCatalogos = value;
            }
        }

        /// <summary>
        /// Gets the servicio clientes.
        /// </summary>
        /// <value>
        /// The servicio clientes.
        /// </value>
        public static ServicioClientes ServicioClientes
        {
            // The first read of ServicioClientes creates the object, and later reads return it. No
            // argument is passed to the constructor, so the service must obtain any configuration
            // it needs by itself.
            get
            {
                if (servicioClientes == null)
                    servicioClientes = new ServicioClientes();

                return servicioClientes;
            }
            // Restricted to this class. Outside callers can read ServicioClientes but cannot
            // replace it.
            private set
            {
                servicioClientes = value;
            }
        }

        /// <summary>
        /// Gets the servicio colaboradores.
        /// </summary>
        /// <value>
        /// The servicio colaboradores.
        /// </value>
        public static ServicioColaboradores ServicioColaboradores
        {
            // Same shape as the getters above, keyed on servicioColaboradores being null.
            get
            {
                if (servicioColaboradores == null)
                    servicioColaboradores = new ServicioColaboradores();

                return servicioColaboradores;
            }
            private set
            {
                servicioColaboradores = value;
            }
        }

        /// <summary>
        /// Gets the servicio colitigantes.
        /// </summary>
        /// <value>
        /// The servicio colitigantes.
        /// </value>
        public static ServicioColitigantes ServicioColitigantes
        {
            // Caches ServicioColitigantes in servicioColitigantes. The stored object outlives the
            // call and stays referenced by the static field for the life of the process unless
            // replaced.
            get
            {
                if (servicioColitigantes == null)
                    servicioColitigantes = new ServicioColitigantes();

                return servicioColitigantes;
            }
            private set
            {
                servicioColitigantes = value;
            }
        }

        /// <summary>
        /// Gets the servicio comun.
        /// </summary>
        /// <value>
        /// The servicio comun.
        /// </value>
        public static ServicioComun ServicioComun
        {
            // ServicioComun is built once on demand. Code that reads it repeatedly in a loop pays
            // the construction cost only on the first pass.
            get
            {
                if (servicioComun == null)
                    servicioComun = new ServicioComun();

                return servicioComun;
            }
            private set
            {
                servicioComun = value;
            }
        }

        /// <summary>
        /// Gets the servicio facturacion.
        /// </summary>
        /// <value>
        /// The servicio facturacion.
        /// </value>
        public static ServicioFacturacion ServicioFacturacion
        {
            // The first access constructs ServicioFacturacion. Any later access, from any caller,
            // returns that instance rather than a fresh one.
            get
            {
                if (servicioFacturacion == null)
                    servicioFacturacion = new ServicioFacturacion();

                return servicioFacturacion;
            }
            // Code within Servicios can store a different ServicioFacturacion here, and that
            // object is what every subsequent read then returns.
            private set
            {
                servicioFacturacion = value;
            }
        }

        /// <summary>
        /// Gets the servicio cobros.
        /// </summary>
        /// <value>
        /// The servicio cobros.
        /// </value>
        public static ServicioCobros ServicioCobros
        {
            // Returns the shared ServicioCobros, building it only when servicioCobros is still
            // null.
            get
            {
                if (servicioCobros == null)
                    servicioCobros = new ServicioCobros();

                return servicioCobros;
            }
            private set
            {
                servicioCobros = value;
            }
        }

        /// <summary>
        /// Gets the servicio contactos.
        /// </summary>
        /// <value>
        /// The servicio contactos.
        /// </value>
        public static ServicioContactos ServicioContactos
        {
            // Follows the null-check-then-create pattern. For example, reading it twice in a row
            // constructs ServicioContactos once and returns the same reference both times.
            get
            {
                if (servicioContactos == null)
                    servicioContactos = new ServicioContactos();

                return servicioContactos;
            }
            private set
            {
                servicioContactos = value;
            }
        }

        /// <summary>
        /// Gets the servicio contrarios.
        /// </summary>
        /// <value>
        /// The servicio contrarios.
        /// </value>
        public static ServicioContrarios ServicioContrarios
        {
            // Lazily creates ServicioContrarios. Its constructor's side effects, if any, happen at
            // the moment of the first read.
            get
            {
                if (servicioContrarios == null)
                    servicioContrarios = new ServicioContrarios();

                return servicioContrarios;
            }
            private set
            {
                servicioContrarios = value;
            }
        }

        /// <summary>
        /// Gets the servicio datos fiscales.
        /// </summary>
        /// <value>
        /// The servicio datos fiscales.
        /// </value>
        public static ServicioDatosFiscales ServicioDatosFiscales
        {
            // Returns the cached ServicioDatosFiscales, creating it when the field is null.
            get
            {
                if (servicioDatosFiscales == null)
                    servicioDatosFiscales = new ServicioDatosFiscales();

                return servicioDatosFiscales;
            }
            private set
            {
                servicioDatosFiscales = value;
            }
        }

        /// <summary>
        /// Gets the servicio datos sociales.
        /// </summary>
        /// <value>
        /// The servicio datos sociales.
        /// </value>
        public static ServicioDatosSociales ServicioDatosSociales
        {
            // Same lazy pattern for ServicioDatosSociales. Because the field is static, the
            // instance is shared rather than tied to any object.
            get
            {
                if (servicioDatosSociales == null)
                    servicioDatosSociales = new ServicioDatosSociales();

                return servicioDatosSociales;
            }
            private set
            {
                servicioDatosSociales = value;
            }
        }

        /// <summary>
        /// Gets the servicio direcciones.
        /// </summary>
        /// <value>
        /// The servicio direcciones.
        /// </value>
        public static ServicioDirecciones ServicioDirecciones
        {
            // Reads and writes _servicioDirecciones, the underscore-named field. Apart from the
            // name, the logic matches the other getters.
            get
            {
                if (_servicioDirecciones == null)
                    _servicioDirecciones = new ServicioDirecciones();

                return _servicioDirecciones;
            }
            private set
            {
                _servicioDirecciones = value;
            }
        }

        /// <summary>
        /// Gets the servicio expedientes.
        /// </summary>
        /// <value>
        /// The servicio expedientes.
        /// </value>
        public static ServicioExpedientes ServicioExpedientes
        {
            // ServicioExpedientes is created on the first read and reused afterwards. Its state
            // persists across every part of the program that touches it.
            get
            {
                if (servicioExpedientes == null)
                    servicioExpedientes = new ServicioExpedientes();

                return servicioExpedientes;
            }
            private set
            {
                servicioExpedientes = value;
            }
        }

        /// <summary>
        /// Gets the servicio ficheros personales.
        /// </summary>
        /// <value>
        /// The servicio ficheros personales.
        /// </value>
        public static ServicioFicherosPersonales ServicioFicherosPersonales
        {
            // Builds ServicioFicherosPersonales on demand, and returns the stored object once it
            // exists.
            get
            {
                if (servicioFicherosPersonales == null)
                    servicioFicherosPersonales = new ServicioFicherosPersonales();

                return servicioFicherosPersonales;
            }
            private set
            {
                servicioFicherosPersonales = value;
            }
        }

        /// <summary>
        /// Gets the servicio peritos personal.
        /// </summary>
        /// <value>
        /// The servicio peritos personal.
        /// </value>
        public static ServicioPeritosPersonal ServicioPeritosPersonal
        {
            // Returns the single ServicioPeritosPersonal, constructing it on the first read.
            get
            {
                if (servicioPeritosPersonal == null)
                    servicioPeritosPersonal = new ServicioPeritosPersonal();

                return servicioPeritosPersonal;
            }
            private set
            {
                servicioPeritosPersonal = value;
            }
        }

        /// <summary>
        /// Gets the servicio historial.
        /// </summary>
        /// <value>
        /// The servicio historial.
        /// </value>
        public static ServicioHistorial ServicioHistorial
        {
            // On the first read a ServicioHistorial is created and kept in servicioHistorial. The
            // later reads all return it.
            get
            {
                if (servicioHistorial == null)
                    servicioHistorial = new ServicioHistorial();

                return servicioHistorial;
            }
            private set
            {
                servicioHistorial = value;
            }
        }

        /// <summary>
        /// Gets the servicio juzgados.
        /// </summary>
        /// <value>
        /// The servicio juzgados.
        /// </value>
        public static ServicioJuzgados ServicioJuzgados
        {
            // Lazy, shared ServicioJuzgados instance. A failed construction leaves the field null,
            // so the next read tries again.
            get
            {
                if (servicioJuzgados == null)
                    servicioJuzgados = new ServicioJuzgados();

                return servicioJuzgados;
            }
            private set
            {
                servicioJuzgados = value;
            }
        }


        /// <summary>
        /// Gets the servicio organismos.
        /// </summary>
        /// <value>
        /// The servicio organismos.
        /// </value>
        public static ServicioOrganismos ServicioOrganismos
        {
            // Returns the stored ServicioOrganismos, or creates and stores one when none exists
            // yet.
            get
            {
                if (servicioOrganismos == null)
                    servicioOrganismos = new ServicioOrganismos();

                return servicioOrganismos;
            }
            private set
            {
                servicioOrganismos = value;
            }
        }

        /// <summary>
        /// Gets the servicio procuradores.
        /// </summary>
        /// <value>
        /// The servicio procuradores.
        /// </value>
        public static ServicioProcuradores ServicioProcuradores
        {
            // Creates ServicioProcuradores only when first needed, then keeps returning it.
            get
            {
                if (servicioProcuradores == null)
                    servicioProcuradores = new ServicioProcuradores();

                return servicioProcuradores;
            }
            private set
            {
                servicioProcuradores = value;
            }
        }

        /// <summary>
        /// Gets the servicio datos uso.
        /// </summary>
        /// <value>
        /// The servicio datos uso.
        /// </value>
        public static ServicioDatosUso ServicioDatosUso
        {
            // Same pattern for ServicioDatosUso. Readers never observe a null result while the
            // constructor succeeds, because the getter fills the field before returning.
            get
            {
                if (servicioDatosUso == null)
                    servicioDatosUso = new ServicioDatosUso();

                return servicioDatosUso;
            }
            private set
            {
                servicioDatosUso = value;
            }
        }

        /// <summary>
        /// Gets the servicio usuarios.
        /// </summary>
        /// <value>
        /// The servicio usuarios.
        /// </value>
        public static ServicioUsuarios ServicioUsuarios
        {
            // Returns the shared ServicioUsuarios. Whatever the service holds in its own fields is
            // common to every caller.
            get
            {
                if (servicioUsuarios == null)
                    servicioUsuarios = new ServicioUsuarios();

                return servicioUsuarios;
            }
            private set
            {
                servicioUsuarios = value;
            }
        }

        /// <summary>
        /// Gets the servicio poderes.
        /// </summary>
        /// <value>
        /// The servicio poderes.
        /// </value>
        public static ServicioPoderes ServicioPoderes
        {
            // Builds ServicioPoderes on the first read and reuses it thereafter.
            get
            {
                if (servicioPoderes == null)
                    servicioPoderes = new ServicioPoderes();

                return servicioPoderes;
            }
            private set
            {
                servicioPoderes = value;
            }
        }

        /// <summary>
        /// Gets the contabilidad.
        /// </summary>
        /// <value>
        /// The contabilidad.
        /// </value>
        public static ServicioContabilidad Contabilidad
        {
            // Reads the same field as the ServicioContabilidad property below. If Contabilidad is
            // read first it creates the object, and a later read of ServicioContabilidad finds the
            // field filled and returns that same instance.
            get
            {
                if (servicioContabilidad == null)
                    servicioContabilidad = new ServicioContabilidad();

                return servicioContabilidad;
            }
            // Writes the shared servicioContabilidad field, so the value set here also becomes
            // what ServicioContabilidad returns.
            private set
            {
                servicioContabilidad = value;
            }
        }

        /// <summary>
        /// Gets the servicio contabilidad.
        /// </summary>
        /// <value>
        /// The servicio contabilidad.
        /// </value>
        public static ServicioContabilidad ServicioContabilidad
        {
            // Second entry point to servicioContabilidad, with identical logic. Whichever of the
            // two properties is read first does the construction.
            get
            {
                if (servicioContabilidad == null)
                    servicioContabilidad = new ServicioContabilidad();

                return servicioContabilidad;
            }
            // Setting through this property also changes the result of Contabilidad, because both
            // setters target the same field.
            private set
            {
                servicioContabilidad = value;
            }
        }

        /// <summary>
        /// Gets the servicio operador.
        /// </summary>
        /// <value>
        /// The servicio operador.
        /// </value>
        public static ServicioOperador ServicioOperador
        {
            // Lazily builds and then reuses ServicioOperador.
            get
            {
                if (servicioOperador == null)
                    servicioOperador = new ServicioOperador();

                return servicioOperador;
            }
            private set
            {
                servicioOperador = value;
            }
        }

        /// <summary>
        /// Gets the servicio emailer.
        /// </summary>
        /// <value>
        /// The servicio emailer.
        /// </value>
        public static ServicioEmailer ServicioEmailer
        {
            // ServicioEmailer is built on the first read. Every later read returns that instance.
            get
            {
                if (servicioEmailer == null)
                    servicioEmailer = new ServicioEmailer();

                return servicioEmailer;
            }
            private set
            {
                servicioEmailer = value;
            }
        }

        /// <summary>
        /// Gets the servicio correo.
        /// </summary>
        /// <value>
        /// The servicio correo.
        /// </value>
        public static ServicioCorreo ServicioCorreo
        {
            // Returns the cached ServicioCorreo, which is separate from the ServicioEmailer
            // instance above even though both are read the same way.
            get
            {
                if (servicioCorreo == null)
                    servicioCorreo = new ServicioCorreo();

                return servicioCorreo;
            }
            private set
            {
                servicioCorreo = value;
            }
        }

        /// <summary>
        /// Gets the servicio articulos.
        /// </summary>
        /// <value>
        /// The servicio articulos.
        /// </value>
        public static ServicioArticulos ServicioArticulos
        {
            // Creates ServicioArticulos on demand and keeps it in servicioArticulos.
            get
            {
                if (servicioArticulos == null)
                    servicioArticulos = new ServicioArticulos();

                return servicioArticulos;
            }
            private set
            {
                servicioArticulos = value;
            }
        }

        /// <summary>
        /// Gets the servicio google docs.
        /// </summary>
        /// <value>
        /// The servicio google docs.
        /// </value>
        public static ServicioGoogleDocs ServicioGoogleDocs
        {
            // Same null-check construction for ServicioGoogleDocs. The constructor runs only when
            // this property is first read.
            get
            {
                if (servicioGoogleDocs == null)
                    servicioGoogleDocs = new ServicioGoogleDocs();

                return servicioGoogleDocs;
            }
            private set
            {
                servicioGoogleDocs = value;
            }
        }

        /// <summary>
        /// Gets the servicio skydrive.
        /// </summary>
        /// <value>
        /// The servicio skydrive.
        /// </value>
        public static ServicioSkydrive ServicioSkydrive
        {
            // Lazily creates the ServicioSkydrive instance and reuses it.
            get
            {
                if (servicioSkydrive == null)
                    servicioSkydrive = new ServicioSkydrive();

                return servicioSkydrive;
            }
            private set
            {
                servicioSkydrive = value;
            }
        }

        /// <summary>
        /// Gets the servicio oportunidades.
        /// </summary>
        /// <value>
        /// The servicio oportunidades.
        /// </value>
        public static ServicioOportunidades ServicioOportunidades
        {
            // Returns the single ServicioOportunidades, creating it on the first access.
            get
            {
                if (servicioOportunidades == null)
                    servicioOportunidades = new ServicioOportunidades();

                return servicioOportunidades;
            }
            private set
            {
                servicioOportunidades = value;
            }
        }

        /// <summary>
        /// Gets the estados.
        /// </summary>
        /// <value>
        /// The estados.
        /// </value>
        public static ServicioEstados Estados
        {
            // Exposed under the short name Estados, but it is an ordinary lazy getter over
            // servicioEstados.
            get
            {
                if (servicioEstados == null)
                    servicioEstados = new ServicioEstados();

                return servicioEstados;
            }
            private set
            {
                servicioEstados = value;
            }
        }

        /// <summary>
        /// Gets the servicio documentacion interna.
        /// </summary>
        /// <value>
        /// The servicio documentacion interna.
        /// </value>
        public static ServicioDocumentacionInterna DocumentacionInterna
        {
            // Exposed as DocumentacionInterna. It builds ServicioDocumentacionInterna on the first
            // read.
            get
            {
                if (servicioDocumentacionInterna == null)
                    servicioDocumentacionInterna = new ServicioDocumentacionInterna();

                return servicioDocumentacionInterna;
            }
            private set
            {
                servicioDocumentacionInterna = value;
            }
        }

        /// <summary>
        /// Gets the servicio etiquetas pictograma.
        /// </summary>
        /// <value>
        /// The servicio etiquetas pictograma.
        /// </value>
        public static ServicioEtiquetasPictograma EtiquetasPictograma
        {
            // Exposed as EtiquetasPictograma. The object is created on the first read and stored
            // in servicioEtiquetasPictograma.
            get
            {
                if (servicioEtiquetasPictograma == null)
                    servicioEtiquetasPictograma = new ServicioEtiquetasPictograma();

                return servicioEtiquetasPictograma;
            }
            private set
            {
                servicioEtiquetasPictograma = value;
            }
        }

        /// <summary>
        /// Gets the servicio productos.
        /// </summary>
        /// <value>
        /// The servicio productos.
        /// </value>
        public static ServicioProductos ServicioProductos
        {
            // Shared ServicioProductos, built when servicioProductos is still null.
            get
            {
                if (servicioProductos == null)
                    servicioProductos = new ServicioProductos();

                return servicioProductos;
            }
            private set
            {
                servicioProductos = value;
            }
        }

        /// <summary>
        /// Gets the servicio noticias.
        /// </summary>
        /// <value>
        /// The servicio noticias.
        /// </value>
        public static ServicioNoticias ServicioNoticias
        {
            // Returns ServicioNoticias, constructing it on the first use.
            get
            {
                if (servicioNoticias == null)
                    servicioNoticias = new ServicioNoticias();

                return servicioNoticias;
            }
            private set
            {
                servicioNoticias = value;
            }
        }

        /// <summary>
        /// Gets the servicio intranet.
        /// </summary>
        /// <value>
        /// The servicio intranet.
        /// </value>
        public static ServicioIntranet ServicioIntranet
        {
            // Lazily creates ServicioIntranet. A constructor failure propagates to the caller and
            // leaves the field unset.
            get
            {
                if (servicioIntranet == null)
                    servicioIntranet = new ServicioIntranet();

                return servicioIntranet;
            }
            private set
            {
                servicioIntranet = value;
            }
        }

        /// <summary>
        /// Gets the servicio gestor consultas.
        /// </summary>
        /// <value>
        /// The servicio gestor consultas.
        /// </value>
        public static ServicioGestorConsultas ServicioGestorConsultas
        {
            // Builds ServicioGestorConsultas once and returns it to every reader.
            get
            {
                if (servicioGestorConsultas == null)
                    servicioGestorConsultas = new ServicioGestorConsultas();

                return servicioGestorConsultas;
            }
            private set
            {
                servicioGestorConsultas = value;
            }
        }

        /// <summary>
        /// Gets the servicio suplidos.
        /// </summary>
        /// <value>
        /// The servicio suplidos.
        /// </value>
        public static ServicioSuplidos ServicioSuplidos
        {
            // Same lazy pattern for ServicioSuplidos.
            get
            {
                if (servicioSuplidos == null)
                    servicioSuplidos = new ServicioSuplidos();

                return servicioSuplidos;
            }
            private set
            {
                servicioSuplidos = value;
            }
        }

        /// <summary>
        /// Gets the servicio derechos.
        /// </summary>
        /// <value>
        /// The servicio derechos.
        /// </value>
        public static ServicioDerechos ServicioDerechos
        {
            // Returns the stored ServicioDerechos, creating it when it is absent.
            get
            {
                if (servicioDerechos == null)
                    servicioDerechos = new ServicioDerechos();

                return servicioDerechos;
            }
            private set
            {
                servicioDerechos = value;
            }
        }

        /// <summary>
        /// Gets the servicio movimientos stock.
        /// </summary>
        /// <value>
        /// The servicio movimientos stock.
        /// </value>
        public static ServicioMovimientosStock ServicioMovimientosStock
        {
            // Creates ServicioMovimientosStock on the first read and reuses it afterwards.
            get
            {
                if (servicioMovimientosStock == null)
                    servicioMovimientosStock = new ServicioMovimientosStock();

                return servicioMovimientosStock;
            }
            private set
            {
                servicioMovimientosStock = value;
            }
        }

        /// <summary>
        /// Gets the servicio ticket descarga.
        /// </summary>
        /// <value>
        /// The servicio ticket descarga.
        /// </value>
        public static ServicioTicketDescarga ServicioTicketDescarga
        {
            // Lazily builds ServicioTicketDescarga. Every caller then shares that one object.
            get
            {
                if (servicioTicketDescarga == null)
                    servicioTicketDescarga = new ServicioTicketDescarga();

                return servicioTicketDescarga;
            }
            private set
            {
                servicioTicketDescarga = value;
            }
        }

        /// <summary>
        /// Gets the servicio odontogramas.
        /// </summary>
        /// <value>
        /// The servicio odontogramas.
        /// </value>
        public static ServicioOdontogramas ServicioOdontogramas
        {
            // Returns the shared ServicioOdontogramas, constructing it on the first access.
            get
            {
                if (servicioOdontogramas == null)
                    servicioOdontogramas = new ServicioOdontogramas();

                return servicioOdontogramas;
            }
            private set
            {
                servicioOdontogramas = value;
            }
        }

        /// <summary>
        /// Gets the servicio periodontogramas.
        /// </summary>
        /// <value>
        /// The servicio periodontogramas.
        /// </value>
        public static ServicioPeriodontogramas ServicioPeriodontogramas
        {
            // Builds ServicioPeriodontogramas on demand. This instance is independent of the
            // ServicioOdontogramas one above.
            get
            {
                if (servicioPeriodontogramas == null)
                    servicioPeriodontogramas = new ServicioPeriodontogramas();

                return servicioPeriodontogramas;
            }
            private set
            {
                servicioPeriodontogramas = value;
            }
        }

        /// <summary>
        /// Gets the servicio plantillas notas.
        /// </summary>
        /// <value>
        /// The servicio plantillas notas.
        /// </value>
        public static ServicioPlantillasNotas ServicioPlantillasNotas
        {
            // Lazy, shared ServicioPlantillasNotas.
            get
            {
                if (servicioPlantillasNotas == null)
                    servicioPlantillasNotas = new ServicioPlantillasNotas();

                return servicioPlantillasNotas;
            }
            private set
            {
                servicioPlantillasNotas = value;
            }
        }

        /// <summary>
        /// Gets the servicio plantillas.
        /// </summary>
        /// <value>
        /// The servicio plantillas.
        /// </value>
        public static ServicioPlantillas ServicioPlantillas
        {
            // Creates ServicioPlantillas when first read. It is a separate object from
            // ServicioPlantillasNotas and ServicioPlantillasHtml.
            get
            {
                if (servicioPlantillas == null)
                    servicioPlantillas = new ServicioPlantillas();

                return servicioPlantillas;
            }
            private set
            {
                servicioPlantillas = value;
            }
        }

        /// <summary>
        /// Gets the servicio centros.
        /// </summary>
        /// <value>
        /// The servicio centros.
        /// </value>
        public static ServicioCentros ServicioCentros
        {
            // Returns the cached ServicioCentros, building it when servicioCentros is null.
            get
            {
                if (servicioCentros == null)
                    servicioCentros = new ServicioCentros();

                return servicioCentros;
            }
            private set
            {
                servicioCentros = value;
            }
        }

        /// <summary>
        /// Gets the servicio plantillas HTML.
        /// </summary>
        /// <value>
        /// The servicio plantillas HTML.
        /// </value>
        public static ServicioPlantillasHtml ServicioPlantillasHtml
        {
            // Lazily creates ServicioPlantillasHtml and reuses it.
            get
            {
                if (servicioPlantillasHtml == null)
                    servicioPlantillasHtml = new ServicioPlantillasHtml();

                return servicioPlantillasHtml;
            }
            private set
            {
                servicioPlantillasHtml = value;
            }
        }

        /// <summary>
        /// Gets the servicio cli pers x.
        /// </summary>
        /// <value>
        /// The servicio cli pers x.
        /// </value>
        public static ServicioCliPersX ServicioCliPersX
        {
            // Same pattern for ServicioCliPersX.
            get
            {
                if (servicioCliPersX == null)
                    servicioCliPersX = new ServicioCliPersX();

                return servicioCliPersX;
            }
            private set
            {
                servicioCliPersX = value;
            }
        }

        /// <summary>
        /// Gets the servicio cli pers1.
        /// </summary>
        /// <value>
        /// The servicio cli pers1.
        /// </value>
        public static ServicioCliPers1 ServicioCliPers1
        {
            // Builds ServicioCliPers1 on the first read. It is a separate instance from
            // ServicioCliPersX.
            get
            {
                if (servicioCliPers1 == null)
                    servicioCliPers1 = new ServicioCliPers1();

                return servicioCliPers1;
            }
            private set
            {
                servicioCliPers1 = value;
            }
        }

        /// <summary>
        /// Gets the servicio documentos.
        /// </summary>
        /// <value>
        /// The servicio documentos.
        /// </value>
        public static ServicioDocumentos ServicioDocumentos
        {
            // Returns the shared ServicioDocumentos, created on demand.
            get
            {
                if (servicioDocumentos == null)
                    servicioDocumentos = new ServicioDocumentos();

                return servicioDocumentos;
            }
            private set
            {
                servicioDocumentos = value;
            }
        }

        /// <summary>
        /// Gets the servicio ramos.
        /// </summary>
        /// <value>
        /// The servicio ramos.
        /// </value>
        public static ServicioRamos ServicioRamos
        {
            // Lazily constructs ServicioRamos.
            get
            {
                if (servicioRamos == null)
                    servicioRamos = new ServicioRamos();

                return servicioRamos;
            }
            private set
            {
                servicioRamos = value;
            }
        }

        /// <summary>
        /// Gets the servicio bic bancos.
        /// </summary>
        /// <value>
        /// The servicio bic bancos.
        /// </value>
        public static ServicioBicBancos ServicioBicBancos
        {
            // ServicioBicBancos is built once and is distinct from the ServicioBancos instance.
            get
            {
                if (servicioBicBancos == null)
                    servicioBicBancos = new ServicioBicBancos();

                return servicioBicBancos;
            }
            private set
            {
                servicioBicBancos = value;
            }
        }

        /// <summary>
        /// Gets the servicio pediatria.
        /// </summary>
        /// <value>
        /// The servicio pediatria.
        /// </value>
        public static ServicioPediatria ServicioPediatria
        {
            // Creates ServicioPediatria on the first access and keeps returning it.
            get
            {
                if (servicioPediatria == null)
                    servicioPediatria = new ServicioPediatria();

                return servicioPediatria;
            }
            private set
            {
                servicioPediatria = value;
            }
        }

        /// <summary>
        /// Gets the servicio cobros polizas.
        /// </summary>
        /// <value>
        /// The servicio cobros polizas.
        /// </value>
        public static ServicioCobrosPolizas ServicioCobrosPolizas
        {
            // Lazy, shared ServicioCobrosPolizas, separate from the ServicioCobros instance.
            get
            {
                if (servicioCobrosPolizas == null)
                    servicioCobrosPolizas = new ServicioCobrosPolizas();

                return servicioCobrosPolizas;
            }
            private set
            {
                servicioCobrosPolizas = value;
            }
        }

        /// <summary>
        /// Gets the servicio gestor tareas.
        /// </summary>
        /// <value>
        /// The servicio gestor tareas.
        /// </value>
        public static ServicioGestorTareas ServicioGestorTareas
        {
            // Builds ServicioGestorTareas when first needed.
            get
            {
                if (servicioGestorTareas == null)
                    servicioGestorTareas = new ServicioGestorTareas();

                return servicioGestorTareas;
            }
            private set
            {
                servicioGestorTareas = value;
            }
        }


        /// <summary>
        /// Gets the servicio predefinidos.
        /// </summary>
        /// <value>
        /// The servicio predefinidos.
        /// </value>
        public static ServicioPredefinidos ServicioPredefinidos
        {
            // Returns the stored ServicioPredefinidos, constructing it if the field is null.
            get
            {
                if (servicioPredefinidos == null)
                    servicioPredefinidos = new ServicioPredefinidos();

                return servicioPredefinidos;
            }
            private set
            {
                servicioPredefinidos = value;
            }
        }

        /// <summary>
        /// Gets the servicio camas.
        /// </summary>
        /// <value>
        /// The servicio camas.
        /// </value>
        public static ServicioCamas ServicioCamas
        {
            // Lazily creates ServicioCamas.
            get
            {
                if (servicioCamas == null)
                    servicioCamas = new ServicioCamas();

                return servicioCamas;
            }
            private set
            {
                servicioCamas = value;
            }
        }

        /// <summary>
        /// Gets the servicio configuracion contadores.
        /// </summary>
        /// <value>
        /// The servicio configuracion contadores.
        /// </value>
        public static ServicioConfigContadores ServicioConfigContadores
        {
            // Builds ServicioConfigContadores on the first read and shares it.
            get
            {
                if (servicioConfigContadores == null)
                    servicioConfigContadores = new ServicioConfigContadores();

                return servicioConfigContadores;
            }
            private set
            {
                servicioConfigContadores = value;
            }
        }

        /// <summary>
        /// Gets the servicio migraciones.
        /// </summary>
        /// <value>
        /// The servicio migraciones.
        /// </value>
        public static ServicioMigraciones ServicioMigraciones
        {
            // Returns the single ServicioMigraciones. Its constructor runs at the first read,
            // wherever in the program that happens.
            get
            {
                if (servicioMigraciones == null)
                    servicioMigraciones = new ServicioMigraciones();

                return servicioMigraciones;
            }
            private set
            {
                servicioMigraciones = value;
            }
        }

        /// <summary>
        /// Gets the servicio gestor imagenes.
        /// </summary>
        /// <value>
        /// The servicio gestor imagenes.
        /// </value>
        public static ServicioGestorImagenes ServicioGestorImagenes
        {
            // Lazily creates ServicioGestorImagenes.
            get
            {
                if (servicioGestorImagenes == null)
                    servicioGestorImagenes = new ServicioGestorImagenes();

                return servicioGestorImagenes;
            }
            private set
            {
                servicioGestorImagenes = value;
            }
        }

        /// <summary>
        /// Gets the servicio mandrill.
        /// </summary>
        /// <value>
        /// The servicio mandrill.
        /// </value>
        public static ServicioMandrillEnvios ServicioMandrillEnvios
        {
            // The Envios, Eventos and Opciones services are each cached separately. Reading this
            // one does not create the other two.
            get
            {
                if (servicioMandrillEnvios == null)
                    servicioMandrillEnvios = new ServicioMandrillEnvios();

                return servicioMandrillEnvios;
            }
            private set
            {
                servicioMandrillEnvios = value;
            }
        }

        /// <summary>
        /// Gets the servicio mandrill eventos.
        /// </summary>
        /// <value>
        /// The servicio mandrill eventos.
        /// </value>
        public static ServicioMandrillEventos ServicioMandrillEventos
        {
            // Builds ServicioMandrillEventos independently of the other two Mandrill services.
            get
            {
                if (servicioMandrillEventos == null)
                    servicioMandrillEventos = new ServicioMandrillEventos();

                return servicioMandrillEventos;
            }
            private set
            {
                servicioMandrillEventos = value;
            }
        }

        /// <summary>
        /// Gets the servicio mandrill opciones.
        /// </summary>
        /// <value>
        /// The servicio mandrill opciones.
        /// </value>
        public static ServicioMandrillOpciones ServicioMandrillOpciones
        {
            // Builds ServicioMandrillOpciones on its own first read.
            get
            {
                if (servicioMandrillOpciones == null)
                    servicioMandrillOpciones = new ServicioMandrillOpciones();

                return servicioMandrillOpciones;
            }
            private set
            {
                servicioMandrillOpciones = value;
            }
        }

        /// <summary>
        /// Gets the servicio proyectos.
        /// </summary>
        /// <value>
        /// The servicio proyectos.
        /// </value>
        public static ServicioProyectos ServicioProyectos
        {
            // Returns the shared ServicioProyectos, created on demand.
            get
            {
                if (servicioProyectos == null)
                    servicioProyectos = new ServicioProyectos();

                return servicioProyectos;
            }
            private set
            {
                servicioProyectos = value;
            }
        }

        /// <summary>
        /// Gets the servicio mensajes intl.
        /// </summary>
        /// <value>
        /// The servicio mensajes intl.
        /// </value>
        public static ServicioMensajesInt ServicioMensajesInt
        {
            // Lazily constructs ServicioMensajesInt and reuses it.
            get
            {
                if (servicioMensajesInt == null)
                    servicioMensajesInt = new ServicioMensajesInt();

                return servicioMensajesInt;
            }
            private set
            {
                servicioMensajesInt = value;
            }
        }

        /// <summary>
        /// Gets the servicio asegurados.
        /// </summary>
        /// <value>
        /// The servicio asegurados.
        /// </value>
        public static ServicioAsegurados ServicioAsegurados
        {
            // Same pattern for ServicioAsegurados.
            get
            {
                if (servicioAsegurados == null)
                    servicioAsegurados = new ServicioAsegurados();

                return servicioAsegurados;
            }
            private set
            {
                servicioAsegurados = value;
            }
        }

        /// <summary>
        /// Gets the servicio petición cli.
        /// </summary>
        /// <value>
        /// The servicio petición cli.
        /// </value>
        public static ServicioPeticionCli ServicioPeticionCli
        {
            // Builds ServicioPeticionCli on the first read.
            get
            {
                if (servicioPeticionCli == null)
                    servicioPeticionCli = new ServicioPeticionCli();

                return servicioPeticionCli;
            }
            private set
            {
                servicioPeticionCli = value;
            }
        }

        /// <summary>
        /// Gets the tipo fact pet servicio.
        /// </summary>
        /// <value>
        /// The tipo fact pet servicio.
        /// </value>
        public static ServicioTipoFactPet ServicioTipoFactPet
        {
            // Returns the cached ServicioTipoFactPet.
            get
            {
                if (servicioTipoFactPet == null)
                    servicioTipoFactPet = new ServicioTipoFactPet();

                return servicioTipoFactPet;
            }
            private set
            {
                servicioTipoFactPet = value;
            }
        }

        /// <summary>
        /// Gets the servicio petición configuración.
        /// </summary>
        /// <value>
        /// The servicio petición configuración.
        /// </value>
        public static ServicioPeticionConfig ServicioPeticionConfig
        {
            // Lazily creates ServicioPeticionConfig.
            get
            {
                if (servicioPeticionConfig == null)
                    servicioPeticionConfig = new ServicioPeticionConfig();

                return servicioPeticionConfig;
            }
            private set
            {
                servicioPeticionConfig = value;
            }
        }

        /// <summary>
        /// Gets the servicio almacenes.
        /// </summary>
        /// <value>
        /// The servicio almacenes.
        /// </value>
        public static ServicioModeloEAT ServicioModeloEAT
        {
            // Getter-only property. It builds ServicioModeloEAT on the first read, and no property
            // exists to replace it afterwards.
            get
            {
                if (servicioModeloEAT == null)
                    servicioModeloEAT = new ServicioModeloEAT();

                return servicioModeloEAT;
            }
        }

        /// <summary>
        /// Has its own private setter and backing field, independent of the ServicioModeloEAT
        /// property just above.
        /// </summary>
        public static ServicioAlmacenes ServicioAlmacenes
        {
            get
            {
                if (servicioAlmacenes == null)
                    servicioAlmacenes = new ServicioAlmacenes();

                return servicioAlmacenes;
            }
            private set
            {
                servicioAlmacenes = value;
            }
        }

        /// <summary>
        /// Gets the servicio recibos.
        /// </summary>
        /// <value>
        /// The servicio recibos.
        /// </value>
        public static ServicioRecibos ServicioRecibos
        {
            // Creates ServicioRecibos when first read and shares it.
            get
            {
                if (servicioRecibos == null)
                    servicioRecibos = new ServicioRecibos();

                return servicioRecibos;
            }
            private set
            {
                servicioRecibos = value;
            }
        }

        /// <summary>
        /// Gets the servicio remesas.
        /// </summary>
        /// <value>
        /// The servicio remesas.
        /// </value>
        public static ServicioRemesas ServicioRemesas
        {
            // Returns the stored ServicioRemesas, building it if absent.
            get
            {
                if (servicioRemesas == null)
                    servicioRemesas = new ServicioRemesas();

                return servicioRemesas;
            }
            private set
            {
                servicioRemesas = value;
            }
        }

        /// <summary>
        /// Gets the servicio controles medicos.
        /// </summary>
        /// <value>
        /// The servicio controles medicos.
        /// </value>
        public static ServicioControlesMedicos ServicioControlesMedicos
        {
            // Lazy, shared ServicioControlesMedicos.
            get
            {
                if (servicioControlesMedicos == null)
                    servicioControlesMedicos = new ServicioControlesMedicos();

                return servicioControlesMedicos;
            }
            private set
            {
                servicioControlesMedicos = value;
            }
        }

        /// <summary>
        /// Gets the servicio campos obligatorios.
        /// </summary>
        /// <value>
        /// The servicio campos obligatorios.
        /// </value>
        public static ServicioCamposObligatorios ServicioCamposObligatorios
        {
            // Builds ServicioCamposObligatorios on demand.
            get
            {
                if (servicioCamposObligatorios == null)
                    servicioCamposObligatorios = new ServicioCamposObligatorios();

                return servicioCamposObligatorios;
            }
            private set
            {
                servicioCamposObligatorios = value;
            }
        }

        /// <summary>
        /// Gets the servicio fax.
        /// </summary>
        /// <value>
        /// The servicio fax.
        /// </value>
        public static ServicioFax ServicioFax
        {
            // Returns the single ServicioFax instance.
            get
            {
                if (servicioFax == null)
                    servicioFax = new ServicioFax();

                return servicioFax;
            }
            private set
            {
                servicioFax = value;
            }
        }

        /// <summary>
        /// Gets the servicio clipers3 segcli.
        /// </summary>
        /// <value>
        /// The servicio clipers3 segcli.
        /// </value>
        public static ServicioClipers3Segcli ServicioClipers3Segcli
        {
            // Lazily constructs ServicioClipers3Segcli.
            get
            {
                if (servicioClipers3Segcli == null)
                    servicioClipers3Segcli = new ServicioClipers3Segcli();

                return servicioClipers3Segcli;
            }
            private set
            {
                servicioClipers3Segcli = value;
            }
        }

        /// <summary>
        /// Gets the servicio permisos.
        /// </summary>
        /// <value>
        /// The servicio permisos.
        /// </value>
        public static ServicioPermisos ServicioPermisos
        {
            // Shared ServicioPermisos, created on the first read. It is separate from
            // ServicioPermisoUsuario and ServicioPermisosEmpresa further down.
            get
            {
                if (servicioPermisos == null)
                    servicioPermisos = new ServicioPermisos();

                return servicioPermisos;
            }
            private set
            {
                servicioPermisos = value;
            }
        }

        /// <summary>
        /// Gets the servicio historial camas sofas.
        /// </summary>
        /// <value>
        /// The servicio historial camas sofas.
        /// </value>
        public static ServicioHistorialCamasSofas ServicioHistorialCamasSofas
        {
            // Builds ServicioHistorialCamasSofas once and returns it thereafter.
            get
            {
                if (servicioHistorialCamasSofas == null)
                    servicioHistorialCamasSofas = new ServicioHistorialCamasSofas();

                return servicioHistorialCamasSofas;
            }
            private set
            {
                servicioHistorialCamasSofas = value;
            }
        }

        /// <summary>
        /// Gets the servicio sofas.
        /// </summary>
        /// <value>
        /// The servicio sofas.
        /// </value>
        public static ServicioSofas ServicioSofas
        {
            // Lazily creates ServicioSofas.
            get
            {
                if (servicioSofas == null)
                    servicioSofas = new ServicioSofas();

                return servicioSofas;
            }
            private set
            {
                servicioSofas = value;
            }
        }

        /// <summary>
        /// Gets the servicio configuracion valores.
        /// </summary>
        /// <value>
        /// The servicio configuracion valores.
        /// </value>
        public static ServicioConfigValores ServicioConfigValores
        {
            // Returns the cached ServicioConfigValores, constructing it if the field is null.
            get
            {
                if (servicioConfigValores == null)
                    servicioConfigValores = new ServicioConfigValores();

                return servicioConfigValores;
            }
            private set
            {
                servicioConfigValores = value;
            }
        }

        /// <summary>
        /// Gets the servicio fases.
        /// </summary>
        /// <value>
        /// The servicio fases.
        /// </value>
        public static ServicioFases ServicioFases
        {
            // Same pattern for ServicioFases.
            get
            {
                if (servicioFases == null)
                    servicioFases = new ServicioFases();

                return servicioFases;
            }
            private set
            {
                servicioFases = value;
            }
        }

        /// <summary>
        /// Gets the servicio obligaciones.
        /// </summary>
        /// <value>
        /// The servicio obligaciones.
        /// </value>
        public static ServicioObligaciones ServicioObligaciones
        {
            // Builds ServicioObligaciones on the first access.
            get
            {
                if (servicioObligaciones == null)
                    servicioObligaciones = new ServicioObligaciones();

                return servicioObligaciones;
            }
            private set
            {
                servicioObligaciones = value;
            }
        }

        /// <summary>
        /// Gets the servicio informes auto.
        /// </summary>
        /// <value>
        /// The servicio informes auto.
        /// </value>
        public static ServicioInformesAuto ServicioInformesAuto
        {
            // Lazily creates ServicioInformesAuto.
            get
            {
                if (servicioInformesAuto == null)
                    servicioInformesAuto = new ServicioInformesAuto();

                return servicioInformesAuto;
            }
            private set
            {
                servicioInformesAuto = value;
            }
        }

        /// <summary>
        /// Gets the servicio seg cli der.
        /// </summary>
        /// <value>
        /// The servicio seg cli der.
        /// </value>
        public static ServicioSegCliDer ServicioSegCliDer
        {
            // Returns the shared ServicioSegCliDer.
            get
            {
                if (servicioSegCliDer == null)
                    servicioSegCliDer = new ServicioSegCliDer();

                return servicioSegCliDer;
            }
            private set
            {
                servicioSegCliDer = value;
            }
        }

        /// <summary>
        /// Gets the servicio oportunidad predefinidos.
        /// </summary>
        /// <value>
        /// The servicio oportunidad predefinidos.
        /// </value>
        public static ServicioOporPredefConceptosPermitidos ServicioOporPredefConceptosPermitidos
        {
            // Builds ServicioOporPredefConceptosPermitidos when first read.
            get
            {
                if (servicioOporPredefConceptosPermitidos == null)
                    servicioOporPredefConceptosPermitidos = new ServicioOporPredefConceptosPermitidos();

                return servicioOporPredefConceptosPermitidos;
            }
            private set
            {
                servicioOporPredefConceptosPermitidos = value;
            }
        }

        /// <summary>
        /// Gets the servicio oportunidad predefinidos cuentas.
        /// </summary>
        /// <value>
        /// The servicio oportunidad predefinidos cuentas.
        /// </value>
        public static ServicioOporPredefCuentas ServicioOporPredefCuentas
        {
            // Lazily creates ServicioOporPredefCuentas, independent of the property above.
            get
            {
                if (servicioOporPredefCuentas == null)
                    servicioOporPredefCuentas = new ServicioOporPredefCuentas();

                return servicioOporPredefCuentas;
            }
            private set
            {
                servicioOporPredefCuentas = value;
            }
        }

        /// <summary>
        /// Gets the servicio datos informes.
        /// </summary>
        /// <value>
        /// The servicio datos informes.
        /// </value>
        public static ServicioDatosInformes ServicioDatosInformes
        {
            // Returns the single ServicioDatosInformes instance, built on demand.
            get
            {
                if (servicioDatosInformes == null)
                    servicioDatosInformes = new ServicioDatosInformes();

                return servicioDatosInformes;
            }
            private set
            {
                servicioDatosInformes = value;
            }
        }

        /// <summary>
        /// Gets the servicio bonos.
        /// </summary>
        /// <value>
        /// The servicio bonos.
        /// </value>
        public static ServicioBonos ServicioBonos
        {
            get

            {
                // Creates ServicioBonos when servicioBonos is still null. The blank line after get
                // does not affect the block.
                if (servicioBonos == null)
                    servicioBonos = new ServicioBonos();

                return servicioBonos;
            }
            private set
            {
                servicioBonos = value;
            }
        }

        /// <summary>
        /// Gets the servicio clientes resumen.
        /// </summary>
        /// <value>
        /// The servicio clientes resumen.
        /// </value>
        public static ServicioClientesResumen ServicioClientesResumen
        {
            // Lazily constructs ServicioClientesResumen, a separate object from ServicioClientes.
            get
            {
                if (servicioClientesResumen == null)
                    servicioClientesResumen = new ServicioClientesResumen();

                return servicioClientesResumen;
            }
            private set
            {
                servicioClientesResumen = value;
            }
        }
		
		  /// <summary>
        /// Gets the servicio expedientes resumen.
        /// </summary>
        /// <value>
        /// The servicio expedientes resumen.
        /// </value>
        public static ServicioExpedientesResumen ServicioExpedientesResumen
        {
            // Same pattern for ServicioExpedientesResumen, which is distinct from
            // ServicioExpedientes.
            get
            {
                if (servicioExpedientesResumen == null)
                    servicioExpedientesResumen = new ServicioExpedientesResumen();

                return servicioExpedientesResumen;
            }
            private set
            {
                servicioExpedientesResumen = value;
            }
        }
		
		  /// <summary>
        /// Gets the servicio visualizacion.
        /// </summary>
        /// <value>
        /// The servicio visualizacion.
        /// </value>
        public static ServicioVisualizacion ServicioVisualizacion
        {
            // Builds ServicioVisualizacion on the first read.
            get
            {
                if (servicioVisualizacion == null)
                    servicioVisualizacion = new ServicioVisualizacion();

                return servicioVisualizacion;
            }
            private set
            {
                servicioVisualizacion = value;
            }
        }
		
		  /// <summary>
        /// Gets the servicio cache.
        /// </summary>
        /// <value>
        /// The servicio cache.
        /// </value>
        public static ServicioCache ServicioCache
        {
            // Returns the shared ServicioCache. Whatever it stores lives in this one instance for
            // as long as the field keeps it.
            get
            {
                if (servicioCache == null)
                    servicioCache = new ServicioCache();

                return servicioCache;
            }
            private set
            {
                servicioCache = value;
            }
        }

        /// <summary>
        /// Gets the servicio perfil.
        /// </summary>
        /// <value>
        /// The servicio perfil.
        /// </value>
        public static ServicioPerfil ServicioPerfil
        {
            // Lazily creates ServicioPerfil.
            get
            {
                if (servicioPerfil == null)
                    servicioPerfil = new ServicioPerfil();

                return servicioPerfil;
            }
            private set
            {
                servicioPerfil = value;
            }
        }
        /// <summary>
        /// Exposes ServicioPerso through the same build-on-first-read pattern, with a private
        /// setter.
        /// </summary>
        public static ServicioPerso ServicioPerso
        {
            get
            {
                if (servicioPerso == null)
                    servicioPerso = new ServicioPerso();

                return servicioPerso;
            }
            private set
            {
                servicioPerso = value;
            }
        }
        /// <summary>
        /// Shared ServicioCliListaValores, created on the first read.
        /// </summary>
        public static ServicioCliListaValores ServicioCliListaValores
        {
            get
            {
                if (servicioCliListaValores == null)
                    servicioCliListaValores = new ServicioCliListaValores();

                return servicioCliListaValores;
            }
            private set
            {
                servicioCliListaValores = value;
            }
        }
        /// <summary>
        /// Lazily builds ServicioCliListaCampos.
        /// </summary>
        public static ServicioCliListaCampos ServicioCliListaCampos
        {
            get
            {
                if (servicioCliListaCampos == null)
                    servicioCliListaCampos = new ServicioCliListaCampos();

                return servicioCliListaCampos;
            }
            private set
            {
                servicioCliListaCampos = value;
            }
        }
        public static ServicioPropiedadesAdjun ServicioPropiedadesAdjun
        {
            // Reads servicioPropiedadesAdjun and creates a ServicioPropiedadesAdjun when the field
            // is null, then returns it.
            get
            {
                if (servicioPropiedadesAdjun == null)
                    servicioPropiedadesAdjun = new ServicioPropiedadesAdjun();

                return servicioPropiedadesAdjun;
            }
            private set
            {
                ServicioPropiedadesAdjun = value;
            }
        }

        /// <summary>
        /// Gets the servicio facturacion recibida.
        /// </summary>
        /// <value>
        /// The servicio facturacion recibida.
        /// </value>
        public static ServicioFacturacionRecibida ServicioFacturacionRecibida
        {
            // Returns the cached ServicioFacturacionRecibida, separate from ServicioFacturacion.
            get
            {
                if (servicioFacturacionRecibida == null)
                    servicioFacturacionRecibida = new ServicioFacturacionRecibida();

                return servicioFacturacionRecibida;
            }
            private set
            {
                servicioFacturacionRecibida = value;
            }
        }

        /// <summary>
        /// Gets the servicio cobros tratamientos.
        /// </summary>
        /// <value>
        /// The servicio cobros tratamientos.
        /// </value>
        public static ServicioCobrosTratamientos ServicioCobrosTratamientos
        {
            // Lazily creates ServicioCobrosTratamientos.
            get
            {
                if (servicioCobrosTratamientos == null)
                    servicioCobrosTratamientos = new ServicioCobrosTratamientos();

                return servicioCobrosTratamientos;
            }
            private set
            {
                servicioCobrosTratamientos = value;
            }
        }

        /// <summary>
        /// Gets the servicio reglas automaticas.
        /// </summary>
        /// <value>
        /// The servicio reglas automaticas.
        /// </value>
        public static ServicioReglasAutomaticas ServicioReglasAutomaticas
        {
            // Builds ServicioReglasAutomaticas on the first access.
            get
            {
                if (servicioReglasAutomaticas == null)
                    servicioReglasAutomaticas = new ServicioReglasAutomaticas();

                return servicioReglasAutomaticas;
            }
            private set
            {
                servicioReglasAutomaticas = value;
            }
        }


        /// <summary>
        /// Gets the servicio auditoria.
        /// </summary>
        /// <value>
        /// The servicio auditoria.
        /// </value>
        public static ServicioAuditoria ServicioAuditoria
        {
            // Returns the single ServicioAuditoria instance.
            get
            {
                if (servicioAuditoria == null)
                    servicioAuditoria = new ServicioAuditoria();

                return servicioAuditoria;
            }
            private set
            {
                servicioAuditoria = value;
            }
        }

        /// <summary>
        /// Getter only. ServicioNivelesSeguridad is built on the first read, and there is no
        /// property through which to replace it.
        /// </summary>
        public static ServicioNivelesSeguridad ServicioNivelesSeguridad
        {
            get
            {
                if (servicioNivelesSeguridad == null)
                    servicioNivelesSeguridad = new ServicioNivelesSeguridad();

                return servicioNivelesSeguridad;
            }
        }


        /// <summary>
        /// Gets the servicio base datos.
        /// </summary>
        /// <value>
        /// The servicio base datos.
        /// </value>
        public static ServicioBaseDatos ServicioBaseDatos
        {
            // Lazily creates ServicioBaseDatos and shares it.
            get
            {
                if (servicioBaseDatos == null)
                    servicioBaseDatos = new ServicioBaseDatos();

                return servicioBaseDatos;
            }
            private set
            {
                servicioBaseDatos = value;
            }
        }


        /// <summary>
        /// Gets the servicio recordatorios.
        /// </summary>
        /// <value>
        /// The servicio recordatorios.
        /// </value>
        public static ServicioRecordatorios ServicioRecordatorios
        {
            // Reads the underscore field _servicioRecordatorios, creating the service when it is
            // null.
            get
            {
                if (_servicioRecordatorios == null)
                    _servicioRecordatorios = new ServicioRecordatorios();

                return _servicioRecordatorios;
            }
            private set
            {
                _servicioRecordatorios = value;
            }
        }

        /// <summary>
        /// Gets the servicio dalmelia.
        /// </summary>
        /// <value>
        /// The servicio dalmelia.
        /// </value>
        public static ServicioDalmelia ServicioDalmelia
        {
            // Builds ServicioDalmelia once. The audit service below has its own field and is not
            // created by this read.
            get
            {
                if (_servicioDalmelia == null)
                    _servicioDalmelia = new ServicioDalmelia();

                return _servicioDalmelia;
            }
            private set
            {
                _servicioDalmelia = value;
            }
        }

        /// <summary>
        /// Unlike the properties, this method builds a new ServicioEntidades&lt;T&gt; on every call
        /// and stores nothing. Two calls, even with the same T, return two distinct objects that
        /// share no state through this class.
        /// </summary>
        public static ServicioEntidades<T> ServicioEntidades<T>()
        {
            return new ServicioEntidades<T>();
        }

        /// <summary>
        /// Gets the servicio consultas.
        /// </summary>
        /// <value>
        /// The servicio consultas.
        /// </value>
        public static ServicioConsultas ServicioConsultas
        {
            // Lazily creates ServicioConsultas, separate from ServicioGestorConsultas.
            get
            {
                if (servicioConsultas == null)
                    servicioConsultas = new ServicioConsultas();

                return servicioConsultas;
            }
            private set
            {
                servicioConsultas = value;
            }
        }

        /// <summary>
        /// Gets the servicio dalmelia audit.
        /// </summary>
        /// <value>
        /// The servicio dalmelia audit.
        /// </value>
        public static ServicioDalmeliaAudit ServicioDalmeliaAudit
        {
            // Returns the cached ServicioDalmeliaAudit, building it on the first read.
            get
            {
                if (_servicioDalmeliaAudit == null)
                    _servicioDalmeliaAudit = new ServicioDalmeliaAudit();

                return _servicioDalmeliaAudit;
            }
            private set
            {
                _servicioDalmeliaAudit = value;
            }
        }
        /// <summary>
        /// Same pattern over _servicioBloqueoComunicaciones.
        /// </summary>
        public static ServicioBloqueoComunicaciones ServicioBloqueoComunicaciones
        {
            get
            {
                if (_servicioBloqueoComunicaciones == null)
                    _servicioBloqueoComunicaciones = new ServicioBloqueoComunicaciones();

                return _servicioBloqueoComunicaciones;
            }
            private set
            {
                _servicioBloqueoComunicaciones = value;
            }
        }
        /// <summary>
        /// Builds ServicioBloqueoFicha on demand.
        /// </summary>
        public static ServicioBloqueoFicha ServicioBloqueoFicha
        {
            get
            {
                if (_servicioBloqueoFicha == null)
                    _servicioBloqueoFicha = new ServicioBloqueoFicha();

                return _servicioBloqueoFicha;
            }
            private set
            {
                _servicioBloqueoFicha = value;
            }
        }
        /// <summary>
        /// Lazily creates ServicioTurnos.
        /// </summary>
        public static ServicioTurnos ServicioTurnos
        {
            get
            {
                if (_servicioTurnos == null)
                    _servicioTurnos = new ServicioTurnos();

                return _servicioTurnos;
            }
            private set
            {
                _servicioTurnos = value;
            }
        }

        /// <summary>
        /// ServicioTurnosPredefinidos has its own field, so reading it never creates
        /// ServicioTurnos, and reading ServicioTurnos never creates this one.
        /// </summary>
        public static ServicioTurnosPredefinidos ServicioTurnosPredefinidos
        {
            get
            {
                if (_servicioTurnosPredefinidos == null)
                    _servicioTurnosPredefinidos = new ServicioTurnosPredefinidos();

                return _servicioTurnosPredefinidos;
            }
            private set
            {
                _servicioTurnosPredefinidos = value;
            }
        }
        /// <summary>
        /// The property name equals its lower-case type name, servicioConfigDM. Inside the getter,
        /// new servicioConfigDM() names the type and builds the instance stored in
        /// _servicioConfigDM.
        /// </summary>
        public static servicioConfigDM servicioConfigDM
        {
            get
            {
                if (_servicioConfigDM == null)
                    _servicioConfigDM = new servicioConfigDM();

                return _servicioConfigDM;
            }
            private set
            {
                _servicioConfigDM = value;
            }
        }

        /// <summary>
        /// Same arrangement for servicioCarpetasDoc: the property and the type share a name, and
        /// the instance is kept in _servicioCarpetasDoc.
        /// </summary>
        public static servicioCarpetasDoc servicioCarpetasDoc
        {
            get
            {
                if (_servicioCarpetasDoc == null)
                    _servicioCarpetasDoc = new servicioCarpetasDoc();

                return _servicioCarpetasDoc;
            }
            private set
            {
                _servicioCarpetasDoc = value;
            }
        }

        /// <summary>
        /// Lazily creates ServicioBusqueda.
        /// </summary>
        public static ServicioBusqueda ServicioBusqueda
        {
            get
            {
                if (_servicioBusqueda == null)
                    _servicioBusqueda = new ServicioBusqueda();

                return _servicioBusqueda;
            }
            private set
            {
                _servicioBusqueda = value;
            }
        }

        /// <summary>
        /// The property is spelled servicioLinks with a lower-case s, while it returns the
        /// ServicioLinks type.
        /// </summary>
        public static ServicioLinks servicioLinks
        {
            get
            {
                if (_servicioLinks == null)
                    _servicioLinks = new ServicioLinks();

                return _servicioLinks;
            }
            private set
            {
                _servicioLinks = value;
            }
        }
        /// <summary>
        /// Builds ServicioSeguros on the first read.
        /// </summary>
        public static ServicioSeguros ServicioSeguros
        {
            get
            {
                if (_servicioSeguros == null)
                    _servicioSeguros = new ServicioSeguros();

                return _servicioSeguros;
            }
            private set
            {
                _servicioSeguros = value;
            }
        }
        /// <summary>
        /// Returns the shared ServicioLesionad.
        /// </summary>
        public static ServicioLesionad ServicioLesionad
        {
            get
            {
                if (_servicioLesionad == null)
                    _servicioLesionad = new ServicioLesionad();

                return _servicioLesionad;
            }
            private set
            {
                _servicioLesionad = value;
            }
        }
        /// <summary>
        /// Lazily creates ServicioSQLite and reuses it.
        /// </summary>
        public static ServicioSQLite ServicioSQLite
        {
            get
            {
                if (_servicioSQLite == null)
                    _servicioSQLite = new ServicioSQLite();

                return _servicioSQLite;
            }
            private set
            {
                _servicioSQLite = value;
            }
        }

        /// <summary>
        /// Gets the servicio notificacion usuario.
        /// </summary>
        /// <value>
        /// The servicio notificacion usuario.
        /// </value>
        public static ServicioNotificacionUsuario ServicioNotificacionUsuario
        {
            // The ?? operator returns the stored instance when it is not null. Otherwise the
            // assignment in the parentheses builds one, stores it and yields it, so the first and
            // every later read return the same object.
            get { return _servicioSNotificacionUsuario ?? (_servicioSNotificacionUsuario = new ServicioNotificacionUsuario()); }
            private set { _servicioSNotificacionUsuario = value; }
        }

        /// <summary>
        /// Gets the servicio pestanas actu mutua.
        /// </summary>
        /// <value>
        /// The servicio pestanas actu mutua.
        /// </value>
        public static ServicioPestanasActuMutua ServicioPestanasActuMutua
        {
            // The same ?? form for ServicioPestanasActuMutua. An assignment expression evaluates
            // to the assigned value, which is why it can be returned directly.
            get { return _servicioPestanasActuMutua ?? (_servicioPestanasActuMutua = new ServicioPestanasActuMutua()); }
            private set { _servicioPestanasActuMutua = value; }
        }

        public static ServicioDispositivos ServicioDispositivos
        {
            // Caches ServicioDispositivos in _servicioDispositivos using the compact ?? form.
            get { return _servicioDispositivos ?? (_servicioDispositivos = new ServicioDispositivos()); }
            private set { _servicioDispositivos = value; }
        }

        /// <summary>
        /// Gets the servicio notificaciones cola.
        /// </summary>
        /// <value>
        /// The servicio notificaciones cola.
        /// </value>
        public static ServicioNotificacionesCola ServicioNotificacionesCola
        {
            // Lazily creates ServicioNotificacionesCola with the ?? form. It is a separate object
            // from ServicioNotificacionUsuario.
            get { return _servicioNotificacionesCola ?? (_servicioNotificacionesCola = new ServicioNotificacionesCola()); }
            private set { _servicioNotificacionesCola = value; }
        }

        /// <summary>
        /// Gets the servicio tipos iva.
        /// </summary>
        /// <value>
        /// The servicio tipos iva.
        /// </value>
        public static ServicioTiposIva ServicioTiposIva
        {
            // Back to the long form. It builds ServicioTiposIva when servicioTiposIva is null.
            get
            {
                if (servicioTiposIva == null)
                    servicioTiposIva = new ServicioTiposIva();

                return servicioTiposIva;
            }
            private set
            {
                servicioTiposIva = value;
            }
        }

        /// <summary>
        /// Gets the servicio tipos irpf.
        /// </summary>
        /// <value>
        /// The servicio tipos irpf.
        /// </value>
        public static ServicioTiposIrpf ServicioTiposIrpf
        {
            // Returns the cached ServicioTiposIrpf.
            get
            {
                if (servicioTiposIrpf == null)
                    servicioTiposIrpf = new ServicioTiposIrpf();

                return servicioTiposIrpf;
            }
            private set
            {
                servicioTiposIrpf = value;
            }
        }

        /// <summary>
        /// Gets the servicio etiquetas ini.
        /// </summary>
        /// <value>
        /// The servicio etiquetas ini.
        /// </value>
        public static ServicioEtiquetasIni ServicioEtiquetasIni
        {
            // Lazily creates ServicioEtiquetasIni.
            get
            {
                if (servicioEtiquetasIni == null)
                    servicioEtiquetasIni = new ServicioEtiquetasIni();

                return servicioEtiquetasIni;
            }
            private set
            {
                servicioEtiquetasIni = value;
            }
        }

        /// <summary>
        /// Gets the servicio permiso usuario.
        /// </summary>
        /// <value>
        /// The servicio permiso usuario.
        /// </value>
        public static ServicioPermisoUsuario ServicioPermisoUsuario
        {
            // Builds ServicioPermisoUsuario on the first read.
            get
            {
                if (servicioPermisoUsuario == null)
                    servicioPermisoUsuario = new ServicioPermisoUsuario();

                return servicioPermisoUsuario;
            }
            private set
            {
                servicioPermisoUsuario = value;
            }
        }

        /// <summary>
        /// Gets the servicio bienes inmuebles.
        /// </summary>
        /// <value>
        /// The servicio bienes inmuebles.
        /// </value>
        public static ServicioBienesInmuebles ServicioBienesInmuebles
        {
            // Returns the shared ServicioBienesInmuebles from the underscore field.
            get
            {
                if (_servicioBienesInmuebles == null)
                    _servicioBienesInmuebles = new ServicioBienesInmuebles();

                return _servicioBienesInmuebles;
            }
            private set
            {
                _servicioBienesInmuebles = value;
            }
        }

        /// <summary>
        /// Gets the servicio marca seguimiento.
        /// </summary>
        /// <value>
        /// The servicio marca seguimiento.
        /// </value>
        public static ServicioMarcaSeguimiento ServicioMarcaSeguimiento
        {
            // Lazily creates ServicioMarcaSeguimiento.
            get
            {
                if (servicioMarcaSeguimiento == null)
                    servicioMarcaSeguimiento = new ServicioMarcaSeguimiento();

                return servicioMarcaSeguimiento;
            }
            private set
            {
                servicioMarcaSeguimiento = value;
            }
        }

        /// <summary>
        /// Gets the aranceles.
        /// </summary>
        /// <value>
        /// The aranceles.
        /// </value>
        public static ServicioAranceles ServicioAranceles
        {
            // Builds ServicioAranceles on demand.
            get
            {
                if (servicioAranceles == null)
                    servicioAranceles = new ServicioAranceles();

                return servicioAranceles;
            }
            private set
            {
                servicioAranceles = value;
            }
        }

        /// <summary>
        /// Gets the servicio grupos contactos.
        /// </summary>
        /// <value>
        /// The servicio grupos contactos.
        /// </value>
        public static ServicioGruposContactos ServicioGruposContactos
        {
            // The ?? form over _servicioGruposContactos. A null stored through the private setter
            // is replaced by a new instance on the next read.
            get { return _servicioGruposContactos ?? (_servicioGruposContactos = new ServicioGruposContactos()); }
            private set { _servicioGruposContactos = value; }
        }

        /// <summary>
        /// Gets the servicio diremail.
        /// </summary>
        /// <value>
        /// The servicio diremail.
        /// </value>
        public static ServicioDiremail ServicioDiremail
        {
            // Lazily creates ServicioDiremail.
            get { return _servicioDiremail ?? (_servicioDiremail = new ServicioDiremail()); }
            private set { _servicioDiremail = value; }
        }

        /// <summary>
        /// Gets the servicio evaluaciones.
        /// </summary>
        /// <value>
        /// The servicio evaluaciones.
        /// </value>
        public static ServicioEvaluaciones ServicioEvaluaciones
        {
            // The ?? form over the bare-named field servicioEvaluaciones.
            get { return servicioEvaluaciones ?? (servicioEvaluaciones = new ServicioEvaluaciones()); }
            private set { servicioEvaluaciones = value; }
        }

        /// <summary>
        /// Gets the servicio valoraciones actuacion cliente.
        /// </summary>
        /// <value>
        /// The servicio valoraciones actuacion cliente.
        /// </value>
        public static ServicioValoracionesActuacionCliente ServicioValoracionesActuacionCliente
        {
            // Builds ServicioValoracionesActuacionCliente on the first read.
            get { return _servicioValoracionesActuacionCliente ?? (_servicioValoracionesActuacionCliente = new ServicioValoracionesActuacionCliente()); }
            private set { _servicioValoracionesActuacionCliente = value; }
        }


        /// <summary>
        /// Gets the servicio one to one.
        /// </summary>
        /// <value>
        /// The servicio one to one.
        /// </value>
        private static ServicioCarcasa _servicioCarcasa;

        /// <summary>
        /// Getter only. ServicioCarcasa is created on the first read and cannot be replaced through
        /// a property.
        /// </summary>
        public static ServicioCarcasa ServicioCarcasa
        {
            get { return _servicioCarcasa ?? (_servicioCarcasa = new ServicioCarcasa()); }
        }

        /// <summary>
        /// The ?? form with a private setter over _servicioOneToOne.
        /// </summary>
        public static ServicioOneToOne ServicioOneToOne
        {
            get { return _servicioOneToOne ?? (_servicioOneToOne = new ServicioOneToOne()); }
            private set { _servicioOneToOne = value; }
        }

        /// <summary>
        /// Gets the servicio diagnosticos.
        /// </summary>
        /// <value>
        /// The servicio diagnosticos.
        /// </value>
        public static ServicioDiagnosticos ServicioDiagnosticos
        {
            // Long-form lazy getter for ServicioDiagnosticos.
            get
            {
                if (servicioDiagnosticos == null)
                    servicioDiagnosticos = new ServicioDiagnosticos();

                return servicioDiagnosticos;
            }
            private set
            {
                servicioDiagnosticos = value;
            }
        }

        /// <summary>
        /// Gets the servicio formacion bonificada.
        /// </summary>
        /// <value>
        /// The servicio formacion bonificada.
        /// </value>
        public static ServicioFormacionBonificada ServicioFormacionBonificada
        {
            // Builds ServicioFormacionBonificada when first needed.
            get
            {
                if (servicioFormacionBonificada == null)
                    servicioFormacionBonificada = new ServicioFormacionBonificada();

                return servicioFormacionBonificada;
            }
            private set
            {
                servicioFormacionBonificada = value;
            }
        }

        /// <summary>
        /// Gets the servicio backup cloud.
        /// </summary>
        /// <value>
        /// The servicio backup cloud.
        /// </value>
        public static ServicioBackupCloud ServicioBackupCloud
        {
            // Lazily creates ServicioBackupCloud.
            get
            {
                if (servicioBackupCloud == null)
                    servicioBackupCloud = new ServicioBackupCloud();

                return servicioBackupCloud;
            }
            private set
            {
                servicioBackupCloud = value;
            }
        }

        /// <summary>
        /// Gets the servicio opor resumen.
        /// </summary>
        /// <value>
        /// The servicio opor resumen.
        /// </value>
        public static ServicioOporResumen ServicioOporResumen
        {
            // Returns the shared ServicioOporResumen, separate from ServicioOportunidades.
            get
            {
                if (servicioOporResumen == null)
                    servicioOporResumen = new ServicioOporResumen();

                return servicioOporResumen;
            }
            private set
            {
                servicioOporResumen = value;
            }
        }

        /// <summary>
        /// Gets the servicio cloud cliente servidor.
        /// </summary>
        /// <value>
        /// The servicio cloud cliente servidor.
        /// </value>
        public static ServicioCloudClienteServidor ServicioCloudClienteServidor
        {
            // Builds ServicioCloudClienteServidor on the first read.
            get
            {
                if (servicioCloudClienteServidor == null)
                    servicioCloudClienteServidor = new ServicioCloudClienteServidor();

                return servicioCloudClienteServidor;
            }
            private set
            {
                servicioCloudClienteServidor = value;
            }
        }


        /// <summary>
        /// Gets the servicio bd externas mn.
        /// </summary>
        /// <value>
        /// The servicio bd externas mn.
        /// </value>
        public static ServicioBDExternasMN ServicioBDExternasMN
        {
            // Reads the capital-S field _ServicioBDExternasMN. The logic is the same as elsewhere.
            get
            {
                if (_ServicioBDExternasMN == null)
                    _ServicioBDExternasMN = new ServicioBDExternasMN();

                return _ServicioBDExternasMN;
            }
            private set
            {
                _ServicioBDExternasMN = value;
            }
        }

        /// <summary>
        /// Gets the servicio recetas medicas.
        /// </summary>
        /// <value>
        /// The servicio recetas medicas.
        /// </value>
        public static ServicioRecetasMedicas ServicioRecetasMedicas
        {
            // Lazily creates ServicioRecetasMedicas.
            get
            {
                if (_ServicioRecetasMedicas == null)
                    _ServicioRecetasMedicas = new ServicioRecetasMedicas();

                return _ServicioRecetasMedicas;
            }
            private set
            {
                _ServicioRecetasMedicas = value;
            }
        }

        /// <summary>
        /// Gets the servicio reparto automatico.
        /// </summary>
        /// <value>
        /// The servicio reparto automatico.
        /// </value>
        public static ServicioRepartoAutomatico ServicioRepartoAutomatico
        {
            // Builds ServicioRepartoAutomatico on demand.
            get
            {
                if (_ServicioRepartoAutomatico == null)
                    _ServicioRepartoAutomatico = new ServicioRepartoAutomatico();

                return _ServicioRepartoAutomatico;
            }
            private set
            {
                _ServicioRepartoAutomatico = value;
            }
        }

        /// <summary>
        /// ServicioRepartoUsuarios has its own field, independent of the automatic reparto service
        /// above.
        /// </summary>
        public static ServicioRepartoUsuarios ServicioRepartoUsuarios
        {
            get
            {
                if (_ServicioRepartoUsuarios == null)
                    _ServicioRepartoUsuarios = new ServicioRepartoUsuarios();

                return _ServicioRepartoUsuarios;
            }
            private set
            {
                _ServicioRepartoUsuarios = value;
            }
        }

        /// <summary>
        /// Gets the servicio audiometria.
        /// </summary>
        /// <value>
        /// The servicio audiometria.
        /// </value>
        public static ServicioAudiometria servicioAudiometria
        {
            // Lazy getter behind the lower-case property name servicioAudiometria.
            get
            {
                if (_servicioAudiometria == null)
                    _servicioAudiometria = new ServicioAudiometria();

                return _servicioAudiometria;
            }
            private set
            {
                _servicioAudiometria = value;
            }
        }

        /// <summary>
        /// Gets the servicio brimetia.
        /// </summary>
        /// <value>
        /// The servicio brimetia.
        /// </value>
        public static ServicioBrimeTia ServicioBrimeTia => _servicioBrimeTia ?? (_servicioBrimeTia = new ServicioBrimeTia());

        /// <summary>
        /// Gets the servicio control horario.
        /// </summary>
        /// <value>
        /// The servicio control horario.
        /// </value>
        public static ServicioControlHorario ServicioControlHorario => _servicioControlHorario ?? (_servicioControlHorario =  new ServicioControlHorario());

        /// <summary>
        /// Gets the servicio permisos empresa.
        /// </summary>
        /// <value>
        /// The servicio permisos empresa.
        /// </value>
        public static ServicioPermisosEmpresa ServicioPermisosEmpresa => _servicioPermisosEmpresa ?? (_servicioPermisosEmpresa = new ServicioPermisosEmpresa());
        
        /// <summary>
        /// Gets the servicio comisiones.
        /// </summary>
        /// <value>
        /// The servicio comisiones.
        /// </value>
        public static ServicioComisiones ServicioComisiones => _servicioComisiones ?? (_servicioComisiones = new ServicioComisiones());

        /// <summary>
        /// Gets the servicio estados cita.
        /// </summary>
        /// <value>
        /// The servicio estados cita.
        /// </value>
        public static ServicioEstadosCita ServicioEstadosCita => _servicioEstadosCita ?? (_servicioEstadosCita = new ServicioEstadosCita());
        /// <summary>
        /// The type is written with its full namespace, Modelo.Servicios.ServicioHistorialEtapa,
        /// because no using directive in the file imports that namespace.
        /// </summary>
        private static Modelo.Servicios.ServicioHistorialEtapa.ServicioHistorialEtapa _servicioHistorialEtapa;
        /// <summary>
        /// An expression-bodied getter with no setter. It builds the ServicioHistorialEtapa on the
        /// first read and returns the stored object afterwards.
        /// </summary>
        public static Modelo.Servicios.ServicioHistorialEtapa.ServicioHistorialEtapa ServicioHistorialEtapa => _servicioHistorialEtapa ?? (_servicioHistorialEtapa = new Modelo.Servicios.ServicioHistorialEtapa.ServicioHistorialEtapa());
        
        /// <summary>
        /// Gets the servicio campos historial.
        /// </summary>
        /// <value>
        /// The servicio campos historial.
        /// </value>
        public static ServicioCamposHistorial ServicioCamposHistorial => _servicioCamposHistorial ?? (_servicioCamposHistorial = new ServicioCamposHistorial());
        
        /// <summary>
        /// Gets the servicio prevcobros expalumnos.
        /// </summary>
        /// <value>
        /// The servicio prevcobros expalumnos.
        /// </value>
        public static ServicioPrevcobrosExpalumnos ServicioPrevcobrosExpalumnos => _servicioPrevcobrosExpalumnos ?? (_servicioPrevcobrosExpalumnos = new ServicioPrevcobrosExpalumnos());

        /// <summary>
        /// Gets the servicio elmerel.
        /// </summary>
        /// <value>
        /// La configuración de Sellatra.
        /// </value>
        public static ServicioElmeRel ServicioElmeRel => _servicioElmeRel ?? (_servicioElmeRel = new ServicioElmeRel());

        /// <summary>
        /// Gets the servicio comunicaciones.
        /// </summary>
        /// <value>
        /// Las comunicaciones de sellatra.
        /// </value>
        public static ServicioComunicaciones ServicioComunicaciones => _servicioComunicaciones ?? (_servicioComunicaciones = new ServicioComunicaciones());

        /// <summary>
        /// Gets the servicio formularios clientes.
        /// </summary>
        /// <value>
        /// The servicio formularios clientes.
        /// </value>
        public static ServicioFormulariosClientes ServicioFormulariosClientes
        {
            // Long-form lazy getter for ServicioFormulariosClientes, with a private setter below.
            get
            {
                if (_servicioFormulariosClientes == null)
                    _servicioFormulariosClientes = new ServicioFormulariosClientes();

                return _servicioFormulariosClientes;
            }
            private set
            {
                _servicioFormulariosClientes = value;
            }
        }

        /// <summary>
        /// Expression-bodied and getter only. ServicioConfigTeletrabajo is built on the first read
        /// and cannot be replaced through a property.
        /// </summary>
        public static ServicioConfigTeletrabajo ServicioConfigTeletrabajo => _servicioConfigTeletrabajo ?? (_servicioConfigTeletrabajo = new ServicioConfigTeletrabajo());

        /// <summary>
        /// The same form for ServicioRpaCorreo. If its constructor throws, _servicioRpaCorreo stays
        /// null and the next read tries again.
        /// </summary>
        public static ServicioRpaCorreo ServicioRpaCorreo => _servicioRpaCorreo ?? (_servicioRpaCorreo = new ServicioRpaCorreo());

        #endregion Propiedades de Servicios
    }
}
