/*
 * Decides which tabs of a client or case record a user may see, and wraps data access for
 * per-operator permission records and for the users an operator may see in the agenda and in
 * actuaciones. Two lists drive the visibility side, each built on first read and then cached. One
 * is a catalog of tab permissions with the table types each applies to. The other holds
 * conditional rules that tie a permission to a table type and to either a program version or a
 * flag read by reflection from the company configuration or from a client file type.
 * comprobarActivacionPermiso walks those rules, esTablaActiva reads configuration flags directly,
 * and esVisible combines an operator's stored permission map with a caller-supplied condition. The
 * remaining methods pass straight through to the permissions DAO from the factories: region 6.1
 * logs failures and rethrows a generic exception, while the agenda and actuación methods let
 * exceptions propagate untouched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioPermisos {
    /// <summary>
    /// Holds per-instance state: both permission lists and the company configuration loaded by
    /// comprobarActivacionPermiso. One object therefore keeps answering with the configuration it
    /// loaded first, and only a new instance loads it again.
    /// </summary>
    public class ServicioPermisos {

        /// <summary>
        /// Cache for the conditional rules. It stays null until ListaPermisosParametrizados is
        /// first read, is filled once then, and is reused for every later check on this instance.
        /// </summary>
        private List<permisoActivado> listaPermisosParametrizados;
        /// <summary>
        /// Cache for the public tab catalog, filled on the first read of ListaPermisos and returned
        /// as the same object afterwards.
        /// </summary>
        private List<TipoPermiso> listaPermisos;

        /// <summary>
        /// Sentinel for esVisible's integer condition meaning that no integer condition was given.
        /// It is also the parameter default, so a caller that explicitly passes -9999 gets the same
        /// result as one that omits the argument, and the boolean condition decides.
        /// </summary>
        private const short CONDICIONINIDEFAULT = -9999;

        /// <summary>
        /// Company configuration read by comprobarActivacionPermiso. It is loaded on the first call
        /// from that call's instancia and numEmpresa and is never refreshed, so later calls that
        /// pass another company still read these same values.
        /// </summary>
        private config Config { get; set; }

        #region propiedades

        /// <summary>
        /// los parámetros son: nombre del permiso a parametrizar, tipo de tabla a la que afecta (null si afecta a todas),
        /// versión del programa para la que es válido el permiso (null si es para todas),
        /// propiedad del tipo de fichero y propiedad de la configuración de las que se toma el valor
        /// </summary>
        private List<permisoActivado> ListaPermisosParametrizados {
            // Each entry names its permission with nameof, so the stored string is exactly the
            // TipoPermisoConst member name that comprobarActivacionPermiso compares against. In
            // every entry below exactly one of the last three arguments is set: a program version,
            // a client-file-type property name, or a configuration property name.
            get {
                if (listaPermisosParametrizados != null) return listaPermisosParametrizados;
                else {
                    // Order matters. comprobarActivacionPermiso tries rules in insertion order and
                    // returns on the first applicable one that yields a bool, short or null value.
                    // A rule with a null table type placed before a table-specific rule for the
                    // same permission would therefore shadow the specific one.
                    listaPermisosParametrizados = new List<permisoActivado>();
                    // pestaña de alumnos
                    // - clientes relacionados con alumnos
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_ALUMNOS_VER), null, null, null, "bveralumno"));
                    // pestaña de mascotas
                    // - clientes relacionados con mascotas
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MASCOTAS_VER), null, null, null, "bvermascota"));
                    // pestaña de voluntarios
                    // - clientes relacionados con voluntarios
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_VOLUNTARIOS_VER), null, null, null, "bvervoluntarios"));
                    // pestaña paciente
                    // - clientes relacionados con pacientes
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_PACIENTES_VER), null, null, null, "bverpaciente"));
                    // pestaña financiadores
                    // - clientes relacionados con financiadores
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_FINANCIADOR_VER), null, null, null, "bVerFinancieras"));
                    // datos del residente
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_DATOSRESIDENTE_VER), null, Configuracion.ObtenerConfiguracion.version.CRMResidencias, null, null));
                    // - clientes relacionados con el paciente de una mutua
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MUTDEUNPAC_VER), null, null, null, "bvermutua"));
                    // - vencimientos
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_VENCIMIENTO_VER), null, null, null, "bverficvencimientos"));
                    // - pestaña pólizas con condiciones según tipotabla
                    // (en los clientes todas las pólizas
                    // - en las pólizas de potenciales o trabajador
                    // - en clientes de compañía
                    // en configuración tiene que quedar cliente marcado como activo
                    // si es finaciador, resto true,false
                    // si es alumno, resto true false
                    // si es mascota, resto true false
                    // si es mutua, resto true false
                    // si es paciente, resto true false
                    // si es voluntario, resto true false
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttCliente, null, null, "bverpolizas"));
                    // The same permission is listed once per table type. For a potential client
                    // the flag comes from bverpolizaspot in the configuration, so the polizas tab
                    // can be switched separately for each kind of record.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttPotencial, null, null, "bverpolizaspot"));
                    // Trabajador records read their own configuration flag, bverpolizastrab, so
                    // the setting for clients does not carry over to workers.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttTrabajador, null, null, "bverpolizastrab"));
                    // From here the value comes from the client file type rather than the
                    // configuration. For ttCompania, comprobarActivacionPermiso loads the file
                    // type mapped to that table and reads its bverpolizas property through
                    // reflection.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttCompania, null, "bverpolizas", null));
                    // For ttAlumno the file type is fetched with the code that the switch in
                    // comprobarActivacionPermiso assigns to alumno, and the same pattern holds for
                    // each table type down to ttFinanciador.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttAlumno, null, "bverpolizas", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttMascota, null, "bverpolizas", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttMutua, null, "bverpolizas", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttPaciente, null, "bverpolizas", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttVoluntario, null, "bverpolizas", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttFinanciador, null, "bverpolizas", null));
                    // cuidado, los terceros son tipo Tercero en la tabla de clientes, pero en terceros están las empresas de otros, que serían equivalentes a a los clientes de cliente en este caso.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttTercero, null, null, "bverpolizasotros"));
                    // Proveedor reads bverpolizasotros from its client file type, while ttTercero,
                    // just above, reads the configuration property of the same name. A property of
                    // that name has to exist on both objects, or the reflection call throws.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), TipoTabla.ttProveedor, null, "bverpolizasotros", null));
                    // - tarifapotrabajador
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_TARIFAPORTRAB_VER), null, null, null, "btarifPorTipoTra"));
                    // - medicación
                    // - (la pestaña tiene que estar marcada en configuración)
                    // - para clientes de cliente
                    // condiciones para tablas:
                    // si es cliente, todo
                    // si es potencial, todo
                    // empresa traajador, todo
                    // Compañía, resto true falce
                    // Alumno, resto true false
                    // Mascota, resto true false
                    // Mutua, resto true false
                    // Paciente, resto true false
                    // Voluntario, resto true false
                    // Financiador, resto true false
                    // Tercera edad, resto true false
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttCliente, null, null, "bvermedicacioncli"));
                    // Cliente, potencial and trabajador each read their own configuration flag.
                    // The remaining table types below read bvermedicacioncli from their client
                    // file type instead.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttPotencial, null, null, "bvermedicacionpot"));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttTrabajador, null, null, "bvermedicaciontra"));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttCompania, null, "bvermedicacioncli", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttAlumno, null, "bvermedicacioncli", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttMascota, null, "bvermedicacioncli", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttMutua, null, "bvermedicacioncli", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttPaciente, null, "bvermedicacioncli", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttVoluntario, null, "bvermedicacioncli", null));
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttFinanciador, null, "bvermedicacioncli", null));
                    // ttTerceraEdad has a rule here but none among the polizas rules. For a
                    // tercera edad record, PERMPES_POLIZAS_VER therefore finds no applicable rule,
                    // and comprobarActivacionPermiso returns true.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), TipoTabla.ttTerceraEdad, null, "bvermedicacioncli", null));
                    // - recetas por cliente
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_RECETAS_VER), TipoTabla.ttPaciente, null, null, "bverReceta"));
                    // Recetas has rules only for paciente and cliente, and both read the same
                    // configuration flag. Any other table type finds no applicable rule and gets
                    // true.
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_RECETAS_VER), TipoTabla.ttCliente, null, null, "bverReceta"));
                    // - Talleres en expedientes
                    listaPermisosParametrizados.Add(new permisoActivado(nameof(TipoPermisoConst.PERMPES_TALLER_EXP_VER), null, null, null, "bvervoluntarios"));
                    return listaPermisosParametrizados;
                }
            }
        }// ListaPermisosParametrizados


        /// <summary>
        /// Public catalog of tab permissions. Each entry holds a name, the table types it applies
        /// to, a display text, a second shorter text that is empty on some entries, and, on some
        /// entries, a trailing false. The list is built once and cached, and it is returned as a
        /// mutable List. Anything a caller adds or removes therefore changes what every later
        /// reader of this instance sees.
        /// </summary>
        public List<TipoPermiso> ListaPermisos {
            get {
                // Returns the same list object on every later read, so the TipoPermiso entries are
                // shared by all callers of this instance.
                if (listaPermisos != null) return listaPermisos;
                else {
                    listaPermisos = new List<TipoPermiso>();
                    // The general tabs repeat the full list of thirteen client-like table types. A
                    // table type that should show these tabs has to be appended to each array
                    // separately.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_NOTAS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Notas", "Notas"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_OTROS_DATOS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Otros Datos", "OtrosDatos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PESTANA1_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Otros Datos 2", "OtrosDatos2"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PESTANA2_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Otros Datos 3", "OtrosDatos3"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_DOCUMENTACION_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Adjuntos", "Adjuntos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_LINKS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Links", "Links"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_EXPEDIENTES_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Expedientes", "Expedientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CONTACTOS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Contactos", "Contactos"));
                    // Unlike the tabs above it, this list leaves out ttTrabajador, so it covers
                    // the other twelve client-like types.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TRABAJADORES_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Trabajadores", "Trabajadores"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_DOMBANCARIAS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Domiciliaciones Bancarias", "DatosBancarios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_OBLIGACIONES_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Obligaciones", "Obligaciones"));
                    // Imagen applies to ten types and leaves out potencial, tercero and proveedor.
                    // The trailing false is an optional argument that only some entries pass; the
                    // rest take TipoPermiso's default for it.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_IMAGEN_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Imagen", "", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_DATOSBANCARIOS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Datos Bancarios", "DatosBancarios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TERCEROS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Terceros", "Terceros", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_SOCIEDADES_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Datos Sociales", "DatosSociales"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_FISCALES_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Datos Fiscales", "DatosFiscales"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_COLABORADORES_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Colaboradores", "Colaboradores"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_DIRECCIONES_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Direcciones", "Direcciones"));
                    // new TipoTabla[1] is a one-element array holding the enum's default value,
                    // not an empty array, so a membership test on it sees that single value. The
                    // same form is used for the alumnos, mascotas, voluntarios, pacientes, datos
                    // residente and financiadores entries.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIENTES_VER), new TipoTabla[1], "Mostrar Pestaña Clientes", "Clientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_POLIZAS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña  Pólizas", "", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_VENCIMIENTO_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Vencimientos", "Vencimientos"));
                    // Horario laboral is offered only on trabajador records.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_HORARIOS_VER), new TipoTabla[] { TipoTabla.ttTrabajador }, "Mostrar Pestaña Horario Laboral", "HorarioLaboral"));
                    // Recetas is limited to cliente and paciente, the same two types that have
                    // recetas rules in ListaPermisosParametrizados, so the catalog and the rules
                    // agree on where this tab can appear.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_RECETAS_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPaciente }, "Mostrar Pestaña Recetas Médicas", "", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_ALUMNOS_VER), new TipoTabla[1], "Mostrar Pestaña Alumnos", "Alumnos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_MASCOTAS_VER), new TipoTabla[1], "Mostrar Pestaña Mascotas", "Mascotas"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_VOLUNTARIOS_VER), new TipoTabla[1], "Mostrar Pestaña Voluntarios", "Voluntarios"));
                    // Each of these Clientes entries is its own permission bound to a single table
                    // type. The same caption can therefore be granted on alumno records and denied
                    // on mascota records, independently of PERMPES_CLIENTES_VER.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIALUMNOS_VER), new TipoTabla[] { TipoTabla.ttAlumno }, "Mostrar Pestaña Clientes", "Clientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIMASCOTAS_VER), new TipoTabla[] { TipoTabla.ttMascota }, "Mostrar Pestaña Clientes", "Clientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIVOLUNTARIOS_VER), new TipoTabla[] { TipoTabla.ttVoluntario }, "Mostrar Pestaña Clientes", "Clientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PACIENTES_VER), new TipoTabla[1], "Mostrar Pestaña Pacientes", "Pacientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIPACIENTES_VER), new TipoTabla[] { TipoTabla.ttPaciente }, "Mostrar Pestaña Clientes", "Clientes"));
                    // PACDEMUTUA shows a pacientes tab on mutua records. MUTDEUNPAC, further down,
                    // works the other way and shows a mutuas tab on paciente records.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PACDEMUTUA_VER), new TipoTabla[] { TipoTabla.ttMutua }, "Mostrar Pestaña Pacientes", "Pacientes"));
                    // pestaña residente de cliente
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_DATOSRESIDENTE_VER), new TipoTabla[1], "Mostrar Pestaña Datos Residente", "", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_FINANCIADOR_VER), new TipoTabla[1], "Mostrar Pestaña Financiadores", "", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TARIFAPORTRAB_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttTercero, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttProveedor, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttTrabajador, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad }, "Mostrar Pestaña Tarifas", "", false));
                    // The contable tab is split into three permissions by table type. This one
                    // covers the ten client-like types, CONFIGCONTATRAB covers trabajador, and
                    // CONFIGCONTATER covers tercero and proveedor, so each of the thirteen types
                    // has exactly one of them.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CONFIGCONTACLI_VER), new TipoTabla[]{ TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad}, "Mostrar Pestaña Contable", "", false));
                    // pestañas de la ficha de tercero
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TERCEROPOTEN_VER), new TipoTabla[] { TipoTabla.ttPotencial }, "Mostrar Pestaña Terceros", "Terceros", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CONFIGCONTATRAB_VER), new TipoTabla[]{ TipoTabla.ttTrabajador }, "Mostrar Pestaña Contable", "", false));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLITERCEROS_VER), new TipoTabla[] { TipoTabla.ttTercero }, "Mostrar Pestaña Clientes", "Clientes"));
                    // Potenciales on tercero records and terceros on potential records
                    // (TERCEROPOTEN above) are separate permissions, so each direction is granted
                    // on its own.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_POTENTERCERO_VER), new TipoTabla[] { TipoTabla.ttTercero }, "Mostrar Pestaña Potenciales", "", false));
                    // pestañas de ficha de financiadores
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIFINANCIADOR_VER), new TipoTabla[] { TipoTabla.ttFinanciador }, "Mostrar Pestaña Clientes", "Clientes"));
                    // pestañas de ficha de alumnos
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_ALUMRELALUM_VER), new TipoTabla[] { TipoTabla.ttAlumno }, "Mostrar Pestaña Alumnos", "Alumnos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_BONIFICADA_VER), new TipoTabla[] { TipoTabla.ttAlumno }, "Mostrar Pestaña Formación Bonificada", "", false));
                    // pestañas de ficha de pacientes
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PACRELPAC_VER), new TipoTabla[] { TipoTabla.ttPaciente }, "Mostrar Pestaña Pacientes", "Pacientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_MUTDEUNPAC_VER), new TipoTabla[] { TipoTabla.ttPaciente }, "Mostrar Pestaña Mutuas", "", false));
                    // pestañas de otros
                    // pestaña contable:
                    // - solo mostrar en terceros si es tercero (las empresas y proveedores).
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CONFIGCONTATER_VER), new TipoTabla[] { TipoTabla.ttTercero, TipoTabla.ttProveedor }, "Mostrar Pestaña Contable", "", false));
                    //pestaña de medicación en clientes de cliente
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_MEDICACION_VER), new TipoTabla[] { TipoTabla.ttCliente, TipoTabla.ttPotencial, TipoTabla.ttAlumno, TipoTabla.ttPaciente, TipoTabla.ttMutua, TipoTabla.ttMascota, TipoTabla.ttCompania, TipoTabla.ttVoluntario, TipoTabla.ttFinanciador, TipoTabla.ttTerceraEdad, TipoTabla.ttTrabajador }, "Mostrar Pestaña Medicación", "Medicacion"));
                    // pestañas de la ficha de expedientes
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_NOTAS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Notas Expedientes", "Notas"));
                    // This and the neighbouring entries apply only to ttExpediente. Their names
                    // carry an _EXP_ part, so they stay distinct from the client-record tabs that
                    // share a caption, such as Notas or Links.
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_OTROS_DATOS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Otros Datos Expedientes", "OtrosDatos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PESTANA1_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Pestaña 1 Expedientes", "Pestaña 1"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PESTANA2_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Pestaña 2 Expedientes", "Pestaña 2"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_DOCUMENTACION_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Adjuntos Expedientes", "Documentación"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_LINKS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Links Expedientes", "Links"));
                    // expedientes
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIEPROP_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Clientes Expedientes", "Clientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIPOTEN_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Potenciales Expedientes", "Cli. Potenciales"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TRABAJADORES_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Trabajadores Expedientes", "Trabajadores"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIOTROS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Terceros Expedientes", "Terceros"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CLIECONT_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Clientes Contrarios Expedientes", "Contrarios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PROCPRO_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Procuradores Propios Expedientes", "Procur. propios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_ABOGCONT_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Abogados Contrarios Expedientes", "Abog. Contrarios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_ABOGPROP_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Abogados Propios Expedientes", "Abog. Propios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PROCCONT_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Procuradores Contrarios Expedientes", "Procur. Contrarios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_ORGANISMO_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Organismos Expedientes", "Organismos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_JUZGADOS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Juzgados Expedientes", "Juzgados"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_COLABORA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Colaboradores Expedientes", "Colaboradores"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_CONTACTOS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Contactos Expedientes", "Contactos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_EMPLAZAMIENTO_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Emplazamientos Expedientes", "Emplazamientos/Fechas"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_MUTUA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Mutuas Expedientes", "Mutuas"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_ALUMNO_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Alumnos Expedientes", "Alumnos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PROVEEDOR_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Proveedores Expedientes", "Proveedores"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PACIENTE_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Pacientes Expedientes", "Pacientes"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_MASCOTA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Mascotas Expedientes", "Mascotas"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_COMPANIA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Compañías Expedientes", "Compañías"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_VOLUNTARIO_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Voluntarios Expedientes", "Voluntarios"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_FINANCIERA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Financieras Expedientes", "Financieras"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TERCERAEDAD_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Tercera Edad Expedientes", "Tercera Edad"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_BONIFICADA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Formación Bonificada Expedientes", "Formación Bonificada"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TARIFA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Tarifas por Trabajador Expedientes", "Tarifas"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_IMAGEN_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Imagen Expedientes", "Imagen"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_FASE_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Fase Expedientes", "Fase"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_INMUEBLE_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Inmuebles Expedientes", "Inmuebles"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_SEGUROS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Seguros Expedientes", "Seguros"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_RECOBROS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Recobros Expedientes", "Recobros"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_BANCOS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Bancos Expedientes", "Bancos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_PERITO_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Peritos Expedientes", "Peritos"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_NOTARIA_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Notarias Expedientes", "Notarias"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_TALLER_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Taller Expedientes", "Talleres"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_OTROS_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Otros Expedientes", "Otros"));
                    listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_EXPSUBUSU_EXP_VER), new TipoTabla[] { TipoTabla.ttExpediente }, "Mostrar Pestaña Usuarios Expedientes", "Usuarios"));
	                // The last entry applies only to ttHistorial, the one table type in the
	                // catalog outside the client-like types and expedientes.
	                listaPermisos.Add(new TipoPermiso(nameof(TipoPermisoConst.PERMPES_COSTE_SEG_VER), new TipoTabla[]{ TipoTabla.ttHistorial }, "Mostrar Pestaña de Costes", "Historial"));

                    return listaPermisos;
                }
            }
        }// ListaPermisos
        #endregion

        /// <summary>
        /// funcion para comprobar si las tablas están habilitadas para mostrarse en una configuración dada
        /// </summary>
        /// <param name="tipotabla">tabla de cliente/potencial/tercero/trabajador|</param>
        /// <param name="config">objeto de configuración será de la que estemos usando en el programa</param>
        /// <returns>true: activada en esta configuración, false: desactivada</returns>
        public bool esTablaActiva(TipoTabla tipotabla, config config) {
            // The config argument is read here, not the cached Config property, so this method
            // does not depend on a prior comprobarActivacionPermiso call. Cliente, potencial and
            // tercero are always active, as is any table type not listed, such as expediente or
            // historial. The other types read a flag where a short counts only when it equals 1,
            // so 0 or 2 both mean inactive. A null config throws for those cases.
            switch (tipotabla) {
                case TipoTabla.ttCliente:
                    return true;
                case TipoTabla.ttAlumno:
                    return config.bveralumno == 1;
                case TipoTabla.ttCompania:
                    return config.bvercompania == 1;
                case TipoTabla.ttFinanciador:
                    // bVerFinancieras is read as a bool, unlike the short flags compared with 1 in
                    // the other cases.
                    return config.bVerFinancieras;
                case TipoTabla.ttMascota:
                    return config.bvermascota == 1;
                case TipoTabla.ttMutua:
                    return config.bvermutua == 1;
                case TipoTabla.ttPaciente:
                    return config.bverpaciente == 1;
                case TipoTabla.ttPotencial:
                    return true;
                case TipoTabla.ttProveedor:
                    return config.bverproveedor == 1;
                case TipoTabla.ttTerceraEdad:
                    return config.bverterceraedad == 1;
                case TipoTabla.ttTercero:
                    return true;
                case TipoTabla.ttTrabajador:
                    return config.bvertrabajador == 1;
                case TipoTabla.ttVoluntario:
                    return config.bvervoluntarios == 1;
                default:
                    return true;
            }
        }

        /// <summary>
        /// esta función tomará el nombre del css del permiso, los datos del cliente desde el que se lanza,
        /// y va a devolver true o false dependiendo de si el permiso está parametrizado para que se vea o no
        /// en esas condiciones.
        /// </summary>
        /// <param name="instancia">estancia para acceder a la info</param>
        /// <param name="numEmpresa">número de empresa en la que estamos operando</param>
        /// <param name="nombrePer">nombre del permiso a comprobar</param>
        /// <param name="tipo">si tiene restricciones de tipo de tabla, en qué tabla estamos</param>
        /// <returns></returns>
        public bool comprobarActivacionPermiso(string instancia, int numEmpresa, string nombrePer, TipoTabla tipo) {
            // Any exception in the lookup is logged and the permission is treated as granted. That
            // includes a configuration that fails to load, or a rule property name that
            // GetProperty does not find, which leaves a null PropertyInfo whose GetValue call
            // throws.
            try {
                ServicioComun.ServicioComun servicio = Factorias.Servicios.ServicioComun;
                ServicioClientes.ServicioClientes servClien = Factorias.Servicios.ServicioClientes;
                // Loads the configuration only on the first call of this instance. Later calls
                // reuse it even when they pass another instancia or numEmpresa.
                if (Config == null) Config = servicio.obtenerConfiguracionEmpresa(instancia, numEmpresa);

                // The name match uses string.Equals, so it is exact and case-sensitive, and every
                // rule with that name is kept in list order. An unknown name gives an empty list,
                // and the method falls through to return true.
                List<permisoActivado> listaRestricciones = (from x in this.ListaPermisosParametrizados where x.nombrePer.Equals(nombrePer) select x).ToList();
                foreach (permisoActivado restriccion in listaRestricciones) {
                    // A rule applies when it has no table type or names the current one. For
                    // example, nombrePer PERMPES_POLIZAS_VER with tipo ttPotencial skips the
                    // ttCliente rule and stops at the ttPotencial rule, which reads bverpolizaspot
                    // from Config.
                    if (restriccion.tipoTabla == null || restriccion.tipoTabla == tipo) {
                        // When the rule names a version and the running program version differs,
                        // the answer is false at once. When the version matches, evaluation
                        // continues with the same rule's other sources, which are null for the one
                        // version rule in the list, so the loop moves on.
                        if (restriccion.porversion != null && restriccion.porversion != Configuracion.ObtenerConfiguracion.versionPrograma) return false;
                        // devolver el valor
                        if (restriccion.porConfig != null) {
                            // Reads the configuration property named by the rule. A bool is
                            // returned as it is. A short counts as true only when it equals 1, so
                            // short 1 gives true and short 0 or 2 give false. Null gives false. A
                            // value of any other type, such as an int, is ignored and the next
                            // rule is tried.
                            object valor = Config.GetType().GetProperty(restriccion.porConfig.ToString()).GetValue(Config, null);
                            if (valor is bool) return Convert.ToBoolean(valor);
                            if (valor is short) return (Convert.ToInt16(valor) == 1);
                            if (valor == null) return false;
                        } else if (restriccion.porTipoFichero != null) {
                            tipoficherocli tipoficheroCli;
                            // Each listed table type passes its own fixed code to
                            // obtenerTipoFicheroCli. Types without a case, including ttCliente,
                            // ttPotencial, ttTrabajador and ttTercero, fall to default and get no
                            // file type, so this branch produces nothing for them.
                            switch (tipo) {
                                case TipoTabla.ttCompania:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 6);
                                    break;
                                case TipoTabla.ttAlumno:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 5);
                                    break;
                                case TipoTabla.ttMascota:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 7);
                                    break;
                                case TipoTabla.ttMutua:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 8);
                                    break;
                                case TipoTabla.ttPaciente:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 4);
                                    break;
                                case TipoTabla.ttVoluntario:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 10);
                                    break;
                                case TipoTabla.ttFinanciador:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 11);
                                    break;
                                case TipoTabla.ttProveedor:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 9);
                                    break;
                                case TipoTabla.ttTerceraEdad:
                                    tipoficheroCli = servClien.obtenerTipoFicheroCli(instancia, numEmpresa, 12);
                                    break;
                                default:
                                    tipoficheroCli = null;
                                    break;
                            }
                            // A file type that was not obtained is skipped rather than treated as
                            // a denial. Its property value follows the same bool, short and null
                            // rules as the configuration branch above.
                            if (tipoficheroCli != null) {
                                object valor = tipoficheroCli.GetType().GetProperty(restriccion.porTipoFichero.ToString()).GetValue(tipoficheroCli, null);
                                if (valor is bool) return Convert.ToBoolean(valor);
                                if (valor is short) return (Convert.ToInt16(valor) == 1);
                                if (valor == null) return false;
                            }
                        }
                    }
                }
                // No applicable rule produced an answer, so the permission defaults to visible.
                return true;
            } catch (Exception ex) {
                LogManager.RecordError(ex);
                // Errors also default to visible: a failure while checking shows the tab instead
                // of hiding it.
                return true;
            }
        }

        /// <summary>
        /// pasar tipo de cliente a tipo de tabla
        /// </summary>
        /// <param name="tipoCliente">tipo de ClienteOTabla</param>
        /// <returns>TipoTabla correspondientes</returns>
        public TipoTabla parsearTipoClienteaTipoTabla(ServicioClientes.ServicioClientes.tipoCliente tipoCliente) {
            // Starts as ttCliente, so any tipoCliente value without a case below maps to the
            // client table. No case here yields ttExpediente or ttHistorial.
            TipoTabla tipo = TipoTabla.ttCliente;
            switch (tipoCliente) {
                case ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    tipo = TipoTabla.ttCliente;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    tipo = TipoTabla.ttAlumno;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                    tipo = TipoTabla.ttCompania;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Financiador:
                    tipo = TipoTabla.ttFinanciador;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                    tipo = TipoTabla.ttMascota;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Mutua:
                    tipo = TipoTabla.ttMutua;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    tipo = TipoTabla.ttPaciente;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                    tipo = TipoTabla.ttPotencial;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                    tipo = TipoTabla.ttProveedor;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad:
                    tipo = TipoTabla.ttTerceraEdad;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                    tipo = TipoTabla.ttTercero;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                    tipo = TipoTabla.ttTrabajador;
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Voluntario:
                    tipo = TipoTabla.ttVoluntario;
                    break;
                default:
                    break;
            }
            return tipo;
        }

        #region 6.1. gestión de permisos por tablas y operadores

        /// <summary>
        /// Función para crear un registro de permisosTablas
        /// <param name="instancia">instancia de base de datos</param>
        /// <param name="permisosTablas">permisosTablas con el que se va a ser la inserción</param>
        /// <returns>idkey del nuevo permisosTablas</returns>
        /// </summary>
        public int crearPermisostablas(string instancia, permisosTablas permisosTablas) {
            // Delegates to the permissions DAO. On failure the full exception text is logged, and
            // a new Exception carrying only a fixed message is thrown without the original as its
            // inner exception, so the cause is found only in the log.
            try {
                return Factorias.FactoriaDAOs.PermisosDao.crearPermisostablas(instancia, permisosTablas);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear permisosTablas");
            }
        }

        /// <summary>
        /// Función para actualizar un registro de permisosTablas
        /// <param name="instancia">instancia de base de datos</param>
        /// <param name="permisosTablas">permisosTablas con el que se va a ser la actualización</param>
        /// </summary>
        public void actualizarPermisostablas(string instancia, permisosTablas permisosTablas) {
            // Same log-and-rethrow pattern as crearPermisostablas. The caller gets only the fixed
            // message.
            try {
                Factorias.FactoriaDAOs.PermisosDao.actualizarPermisostablas(instancia, permisosTablas);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar permisosTablas");
            }
        }

        /// <summary>
        /// Función para elminar un registro de permisosTablas
        /// <param name="instancia">instancia de base de datos</param>
        /// <param name="id">id del registro permisosTablas que queremos eliminar</param>
        /// </summary>
        public void eliminarPermisostablas(string instancia, int id) {
            // Deletes one record by its id through the DAO, with the same log-and-rethrow
            // handling.
            try {
                Factorias.FactoriaDAOs.PermisosDao.eliminarPermisostablas(instancia, id);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar permisosTablas");
            }
        }

        /// <summary>
        /// Función para eliminar todos los permisos asociados a un operador
        /// </summary>
        /// <param name="instancia">instancia de base de datos</param>
        /// <param name="icodope">codope del operador que queremos limpiar</param>
        public void eliminarPermisostablasDeOperador(string instancia, int icodope) {
            // Removes every permission record for the given operator code in one DAO call, with
            // the same log-and-rethrow handling.
            try {
                Factorias.FactoriaDAOs.PermisosDao.eliminarPermisostablasDeOperador(instancia, icodope);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar permisosTablas de Operador");
            }
        }

        /// <summary>
        /// Función para buscar un registro de permisosTablas
        /// <param name="instancia">instancia de base de datos</param>
        /// <param name="id">idkey del registro que se busca</param>
        /// </summary>
        public permisosTablas buscarPermisostablas(string instancia, int id) {
            // Looks a record up by its own id. The overload below looks one up by permission,
            // operator and table type instead.
            try {
                return Factorias.FactoriaDAOs.PermisosDao.buscarPermisostablas(instancia, id);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar permisosTablas");
            }
        }

        /// <summary>
        /// tipotabla is an int here, so a TipoTabla value has to be cast before the call. The
        /// record is located by the combination of permission code, operator code and table type.
        /// </summary>
        public permisosTablas buscarPermisostablas(string instancia, int codPermiso, int codOpe, int tipotabla) {
            try {
                return Factorias.FactoriaDAOs.PermisosDao.buscarPermisostablas(instancia, codPermiso, codOpe, tipotabla);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar permisosTablas");
            }
        }

        /// <summary>
        /// Función para obtener todos los registros de permisosTablas para una tabla y operador dado
        /// <param name="instancia">instancia de base de datos</param>
        /// <param name="codOpe">codope del operador</param>
        /// <param name="tipotabla">tipo de tabla por la que filtrar</param>
        /// </summary>
        public List<permisosTablas> obtenerPermisosTablaOperador(string instancia, int codOpe, int tipotabla) {
            // Returns the operator's records for one table type. tipotabla is again an int, and
            // failures follow the log-and-rethrow pattern.
            try {
                return Factorias.FactoriaDAOs.PermisosDao.obtenerPermisosTablaOperador(instancia, codOpe, tipotabla);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener permisosTablas del Operador");
            }
        }

        /// <summary>
        /// Función para comprobar si un permiso es visible
        /// <param name="permisosTabla">diccionario con los permisos cargados</param>
        /// <param name="permiso">permiso a comprobar</param>
        /// <param name="condicionb">condición booleana de comprobación (quiere decir que si visble es 0 no se ve independientemente de lo q sea el parámetro booleano</param>
        /// <param name="condicioni">condición entera de comprobación (no puede ser combinada con condicionb, usar solo valores de visible y cuando solo se quiere mirar eso)</param>
        /// </summary>
        public bool esVisible(Dictionary<int, bool> permisosTabla, TipoPermisoConst permiso, bool condicionb = true, short? condicioni = CONDICIONINIDEFAULT) {
            // An explicit false stored under the permission's numeric value hides the tab whatever
            // the conditions say. A missing key or a stored true hands the decision to the
            // conditions. With condicioni at the sentinel, condicionb decides; otherwise only
            // condicioni == 1 shows the tab, so 0, 2 or null hide it. For example, a map with the
            // key set to true and condicioni 0 gives false, while a map without the key and all
            // defaults gives true. A null map throws.
            if (permisosTabla.ContainsKey((int)permiso) && !(permisosTabla[(int)permiso])) return false;
            else return condicioni == CONDICIONINIDEFAULT ? condicionb : condicioni == 1 ? true : false;
        }

        #endregion

        #region 6.2 usuarios por agenda

        /// <summary>
        /// obtener los subusu de tipo trabajador relacionados con la agenda de un operador dado
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        /// <returns>listado con los subusu relacionados</returns>
        public List<subusu> obtenerUsuariosAgenda(string instancia, int numEmpresa, int codOpe) {
            // Always calls the table query with incluirClientesExt left false, then turns the rows
            // into subusu objects. A caller that needs external clients included has to call
            // obtenerTablaUsuariosAgenda with true and convert the rows itself.
            return usuariosToListSubusu(obtenerTablaUsuariosAgenda(instancia,numEmpresa,codOpe));
        }

        /// <summary>
        /// obtener la tabla de datos de los usuarios que pertenecern a la lista de usuarios disponibles para 
        /// mirar la agenda de un operador dado
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        /// <param name="incluirClientesExt">Si se incluye los clientes externos para la agenda</param>
        /// <returns>tabla con los datos de los usuarios disponibles de ese operador</returns>
        public DataTable obtenerTablaUsuariosAgenda(string instancia, int numEmpresa, int codOpe, bool incluirClientesExt = false) {
           // Neither this method nor the other agenda and actuación methods has a try/catch,
           // unlike region 6.1, so DAO exceptions reach the caller unlogged and unwrapped.
           return Factorias.FactoriaDAOs.PermisosDao.obtenerTablaUsuariosAgenda(instancia, numEmpresa, codOpe,incluirClientesExt);
        }

        /// <summary>
        /// obtener datos del usuario de la agenda
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        /// <param name="codsubusu">subusu que nos pasan</param>
        /// <returns>los datos del subsusu asociado a la agenda</returns>
        public DataTable buscarUsuarioAgenda(string instancia, int numEmpresa, int codOpe, int codsubusu) {
            // Returns the raw DataTable for one operator and subusu pair rather than a subusu
            // object, so the caller reads the columns the DAO query supplies.
            return Factorias.FactoriaDAOs.PermisosDao.buscarUsuarioAgenda(instancia, numEmpresa, codOpe, codsubusu);
        }

        /// <summary>
        /// transformar el resultado de un datatable en lista de subusu
        /// </summary>
        /// <param name="tabla">datatable con el resultado</param>
        /// <returns>Lista de subusu</returns>
        public List<subusu> usuariosToListSubusu(DataTable tabla) {
            // An empty table gives an empty list, never null.
            List<subusu> lista = new List<subusu>();
            foreach (DataRow fila in tabla.Rows) {
                subusu uiste = new subusu();
                // Every row must have columns named nombre and codigo. A missing column makes the
                // DataRow indexer throw ArgumentException, which stops the whole conversion.
                uiste.nombre = fila["nombre"].ToString();
                // codigo goes through ToString and int.Parse. A DBNull value becomes an empty
                // string and, like any non-numeric text, makes int.Parse throw FormatException.
                // Only nombre and icodsubusu are filled; the other subusu fields keep their
                // defaults.
                uiste.icodsubusu = int.Parse(fila["codigo"].ToString());
                lista.Add(uiste);
            }
            return lista;
        }

        /// <summary>
        /// guardar un subusu en la tabla de usuariosAgenda
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        /// <param name="codsubusu">subusu que nos pasan</param>
        public void guardarUsuarioAgenda(string instancia, int numEmpresa, int codOpe, int codsubusu) {
             // Adds one operator-to-subusu link through the DAO, scoped by instancia and
             // numEmpresa. Nothing in this method checks for an existing link first.
             Factorias.FactoriaDAOs.PermisosDao.guardarUsuarioAgenda(instancia, numEmpresa, codOpe, codsubusu);
        }

        /// <summary>
        /// borrar todos los usuariosAgenda del operador que nos pasan
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        public void borrarUsuariosAgenda(string instancia, int numEmpresa, int codOpe) {
            // Removes the operator's agenda users in a single DAO call scoped by instancia,
            // numEmpresa and codOpe, independently of guardarUsuarioAgenda.
            Factorias.FactoriaDAOs.PermisosDao.borrarUsuariosAgenda(instancia, numEmpresa, codOpe);
        }
        #endregion

        #region 6.3 usuarios por actuación

        /// <summary>
        /// obtener los subusu de tipo trabajador relacionados con las actuaciones de un operador dado
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        /// <returns>listado con los subusu relacionados</returns>
        public List<int> obtenerUsuariosPermitidosActuacion(string instancia, int numEmpresa, int codOpe) {
            // Returns only the permitted subusu codes as ints, unlike obtenerUsuariosAgenda, which
            // builds subusu objects with names.
            return Factorias.FactoriaDAOs.PermisosDao.obtenerUsuariosPermitidosActuacion(instancia, numEmpresa, codOpe);
        }

        /// <summary>
        /// guardar un subusu en la tabla de usuariosPermitidosActuacion
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        /// <param name="codsubusu">subusu que nos pasan</param>
        public void guardarUsuarioActuacion(string instancia, int numEmpresa, int codOpe, int codsubusu) {
            // Adds one operator-to-subusu link for actuaciones through the DAO, with no check for
            // an existing link in this method.
            Factorias.FactoriaDAOs.PermisosDao.guardarUsuarioActuacion(instancia, numEmpresa, codOpe, codsubusu);
        }

        /// <summary>
        /// borrar todos los usuariosActuacion del operador que nos pasan
        /// </summary>
        /// <param name="instancia">instancia de bd</param>
        /// <param name="numEmpresa">número de empresa</param>
        /// <param name="codOpe">operador que nos pasan</param>
        public void borrarUsuariosActuacion(string instancia, int numEmpresa, int codOpe) {
            // Removes all of the operator's actuación users in one DAO call, scoped by instancia,
            // numEmpresa and codOpe.
            Factorias.FactoriaDAOs.PermisosDao.borrarUsuariosActuacion(instancia, numEmpresa, codOpe);
        }
        #endregion
    }
}
