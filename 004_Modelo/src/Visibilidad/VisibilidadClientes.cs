/*
 * Decides which sections of the client card are shown for one client type. The context overload
 * loads the tipoficherocli whose id is the numeric value of the type, then calls the main
 * overload. The main overload loads the operador's permissions for the table type that matches the
 * client type and indexes them by permission code. Each section flag then comes from
 * ServicioPermisos.esVisible, given that index, a permission code and a default. The default is a
 * fixed true, a company configuration flag, a file-type flag or the result of VerPerfil. Some
 * flags read configuration alone and never consult permissions. VisibilidadEconomicoFicha is a
 * separate public lookup with the same per-type switch shape as VerHistorial.
 */
using Modelo.Entidades;
using Modelo.Servicios.ServicioPermisos;
using System.Collections.Generic;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Modelo.Visibilidad
{
    /// <summary>
    /// Clase encargada de obtener la visibilidad de las pestañas de la ficha de clientes
    /// </summary>
    public static class VisibilidadClientes
    {
        /// <summary>
        /// Default for sections that have no company flag of their own, such as notes, documents
        /// and addresses.
        /// </summary>
        private const bool PERM_DEFAULT_VALUE = true;

        /// <summary>
        /// Builds the visibility flags of the client screen for one client type. The per-tab
        /// permissions of the operador (stored per table type) override the defaults, which come
        /// from the company configuration (cli / clipot / trab / otros columns), the file type of
        /// the client type and the profile and history flags of each type.
        /// </summary>
        public static visibilidadcli ObtenerVisibilidad(Modelo.Contexto.ContextoUsu contexto, tipoCliente tipo)
        {
            // The enum's numeric value is used as the file-type id, so tipoCliente values must
            // match the ids of tipoficherocli rows.
            tipoficherocli tfc = Factorias.Servicios.ServicioClientes.obtenerTipoFicheroCli(contexto.instancia, contexto.numEmpresa, (int)tipo);
            return ObtenerVisibilidad(contexto.instancia, tipo, contexto.configuracion, contexto.operador, tfc);
        }

        public static visibilidadcli ObtenerVisibilidad(string instancia, tipoCliente tipo, config configuracion, Operador operador, tipoficherocli tfc)
        {
            var servPermisos = Factorias.Servicios.ServicioPermisos;
            TipoTabla tabla = servPermisos.parsearTipoClienteaTipoTabla(tipo);
            // With no operador the permission list is empty, so every esVisible call below
            // receives an empty dictionary.
            var lPermisosOperador = operador != null ?
                servPermisos.obtenerPermisosTablaOperador(instancia, operador.CodOpe, (int)tabla) :
                new List<permisosTablas>();

            // If two permissions share a codPermiso, the later one in the list overwrites the
            // earlier.
            var dicPermisos = new Dictionary<int, bool>();
            foreach (var permisoTabla in lPermisosOperador)
                dicPermisos[permisoTabla.codPermiso] = permisoTabla.valor;

            // Los clientes de otras tablas (pacientes, alumnos...) usan las columnas de clientes;
            // terceros y proveedores las de "otros".
            bool esPot = tipo == tipoCliente.Potencial;
            bool esTrab = tipo == tipoCliente.Trabajador;
            bool esOtros = tipo == tipoCliente.Tercero || tipo == tipoCliente.Proveedor;

            visibilidadcli retorno = new visibilidadcli();
            retorno.verPerfil = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_DATOSPERFIL_VER, VerPerfil(tipo, configuracion));
            // History comes from configuration alone; no permission code is consulted.
            retorno.verHistorial = VerHistorial(tipo, configuracion);
            retorno.verNotas = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTAS_VER, PERM_DEFAULT_VALUE);
            retorno.verOtrosDatos = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OTROS_DATOS_VER, PERM_DEFAULT_VALUE);
            // When tfc is null, the lifted comparison null == 1 is false, so the default is false
            // rather than an exception.
            retorno.verOtrosDatos2 = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OTROS_DATOS2_VER, tfc?.verotrosdatos2cli == 1);
            retorno.verOtrosDatos3 = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OTROS_DATOS3_VER, tfc?.verotrosdatos3cli == 1);
            retorno.verDocu = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_DOCUMENTACION_VER, PERM_DEFAULT_VALUE);
            // Chooses the links flag by type: potencial uses clipot, trabajador uses trab, tercero
            // and proveedor use otros, and every other type, such as Paciente, uses the cli flag.
            retorno.verLinks = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_LINKS_VER, true,
                esPot ? configuracion.bverlinksclipot : esTrab ? configuracion.bverlinkstrab : esOtros ? configuracion.bverlinksotros : configuracion.bverlinkscli);
            retorno.verExp = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_EXPEDIENTES_VER, PERM_DEFAULT_VALUE);
            retorno.verContact = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CONTACTOS_VER, configuracion.bverficconta == 1);
            // A trabajador's own card never shows the trabajadores section; && short-circuits, so
            // the permission is not even looked up.
            retorno.verTrab = !esTrab && servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_TRABAJADORES_VER, configuracion.bvertrabajador == 1);
            retorno.verDatosBancarios = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_DATOSBANCARIOS_VER, PERM_DEFAULT_VALUE);
            // Potenciales are checked against a different permission code from other types, but
            // with the same configuration default.
            retorno.verTerc = servPermisos.esVisible(dicPermisos, esPot ? TipoPermisoConst.PERMPES_TERCEROPOTEN_VER : TipoPermisoConst.PERMPES_TERCEROS_VER, configuracion.bverTerceros);
            retorno.verDatosSoc = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_SOCIEDADES_VER, true, esPot ? configuracion.bsocieclipot : configuracion.bsociecli);
            retorno.verDatosFis = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_FISCALES_VER, true, esPot ? configuracion.bfisclipot : configuracion.bfiscli);
            // bobligcli keeps the b prefix but is set through esVisible like the ver flags, with
            // the same four-way type choice as links.
            retorno.bobligcli = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OBLIGACIONES_VER, true,
                esPot ? configuracion.bobligclipot : esTrab ? configuracion.bobligtrab : esOtros ? configuracion.bobligotros : configuracion.bobligcli);
            // The accounts flag depends only on the configuration column for the type compared
            // with 1; operador permissions play no part.
            retorno.bvercuencli = (esPot ? configuracion.bcuenclipot : esTrab ? configuracion.bcuentrab : esOtros ? configuracion.bcuenotros : configuracion.bcuencli) == 1;
            retorno.verColab = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_COLABORADORES_VER, configuracion.bverficcolab == 1);
            retorno.verDirecciones = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_DIRECCIONES_VER, PERM_DEFAULT_VALUE);
            // verCentros and verPotenciales are taken straight from configuration with no
            // permission check.
            retorno.verCentros = configuracion.bvercentros == 1;
            retorno.verCli = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CLIENTES_VER, configuracion.bVerBaseDatosClientes);
            retorno.verPotenciales = configuracion.bverpotenciales;
            retorno.verVenPolizas = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_VENCIMIENTO_VER, true, configuracion.bverficvencimientos);
            // The working-hours section exists only for trabajadores.
            retorno.verHorarioLaboral = esTrab && servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_HORARIOS_VER, PERM_DEFAULT_VALUE);
            // Recetas are offered only to Cliente and Paciente types; every other type gets false
            // before esVisible is reached.
            retorno.verRecetas = (tipo == tipoCliente.Cliente || tipo == tipoCliente.Paciente) && servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_RECETAS_VER, PERM_DEFAULT_VALUE);
            retorno.verAlum = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_ALUMNOS_VER, configuracion.bveralumno == 1);
            retorno.verMascotasTutores = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_MASCOTAS_VER, configuracion.bvermascota == 1);
            retorno.verVoluntarios = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_VOLUNTARIOS_VER, configuracion.bvervoluntarios == 1);
            retorno.verPac = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_PACIENTES_VER, configuracion.bverpaciente == 1);
            retorno.verMutuas = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_MUTDEUNPAC_VER, configuracion.bvermutua == 1);
            retorno.verFinanciadores = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_FINANCIADOR_VER, configuracion.bVerFinancieras);
            retorno.verFormacionBonificada = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_BONIFICADA_VER, configuracion.bverBonificacion == 1);
            retorno.verMedicacion = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_MEDICACION_VER, PERM_DEFAULT_VALUE);
            retorno.verDiagnosticos = servPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_DIAGNOSTICOS_VER, configuracion.bVerDiagnosticos);
            // These last four flags copy configuration directly, so no operador permission can
            // hide them.
            retorno.verAtencionCliente = configuracion.bVerAtencionCliente;
            retorno.verOportunidades = configuracion.bveroportunidades;
            retorno.verRecobros = configuracion.bVerModuloRecobros;
            retorno.bvercontroloportunidad = configuracion.bvercontroloportunidad;
            return retorno;
        }

        /// <summary>
        /// Profile data exist only for clientes, potenciales, terceros, pacientes and alumnos,
        /// each behind its own company flag.
        /// </summary>
        private static bool VerPerfil(tipoCliente tipo, config configuracion)
        {
            // Types not listed, for example Trabajador or Proveedor, never show profile data,
            // whatever the configuration says.
            switch (tipo)
            {
                case tipoCliente.Cliente: return configuracion.bverperfilcli;
                case tipoCliente.Potencial: return configuracion.bverperfilclipot;
                case tipoCliente.Tercero: return configuracion.bverperfilterc;
                case tipoCliente.Paciente: return configuracion.bverperfilpac;
                case tipoCliente.Alumno: return configuracion.bverperfilalumno;
                default: return false;
            }
        }

        /// <summary>
        /// History flag of each client type; types without their own flag show it.
        /// </summary>
        private static bool VerHistorial(tipoCliente tipo, config configuracion)
        {
            // Mutua reads the _Ase flag and MascotaTutor the _Tut flag, here and in
            // VisibilidadEconomicoFicha.
            switch (tipo)
            {
                case tipoCliente.Cliente: return configuracion.bVerHistorial_Cli;
                case tipoCliente.Trabajador: return configuracion.bVerHistorial_Tra;
                case tipoCliente.Potencial: return configuracion.bVerHistorial_Pot;
                case tipoCliente.Tercero: return configuracion.bVerHistorial_Ter;
                case tipoCliente.Paciente: return configuracion.bVerHistorial_Pac;
                case tipoCliente.Alumno: return configuracion.bVerHistorial_Alu;
                case tipoCliente.Compañía: return configuracion.bVerHistorial_Com;
                case tipoCliente.MascotaTutor: return configuracion.bVerHistorial_Tut;
                case tipoCliente.Mutua: return configuracion.bVerHistorial_Ase;
                case tipoCliente.Proveedor: return configuracion.bVerHistorial_Pro;
                case tipoCliente.Voluntario: return configuracion.bVerHistorial_Vol;
                case tipoCliente.Financiador: return configuracion.bVerHistorial_Fin;
                default: return true;
            }
        }

        /// <summary>
        /// Economic flag of each client type (the card's "Económico" option); types without their
        /// own flag show it.
        /// </summary>
        public static bool VisibilidadEconomicoFicha(config configuracion, tipoCliente tipo)
        {
            // Reads configuration only, so, unlike ObtenerVisibilidad, no operador permission
            // affects the result.
            switch (tipo)
            {
                case tipoCliente.Cliente: return configuracion.bVerEconomico_Cli;
                case tipoCliente.Trabajador: return configuracion.bVerEconomico_Tra;
                case tipoCliente.Potencial: return configuracion.bVerEconomico_Pot;
                case tipoCliente.Tercero: return configuracion.bVerEconomico_Ter;
                case tipoCliente.Paciente: return configuracion.bVerEconomico_Pac;
                case tipoCliente.Alumno: return configuracion.bVerEconomico_Alu;
                case tipoCliente.Compañía: return configuracion.bVerEconomico_Com;
                case tipoCliente.MascotaTutor: return configuracion.bVerEconomico_Tut;
                case tipoCliente.Mutua: return configuracion.bVerEconomico_Ase;
                case tipoCliente.Proveedor: return configuracion.bVerEconomico_Pro;
                case tipoCliente.Voluntario: return configuracion.bVerEconomico_Vol;
                case tipoCliente.Financiador: return configuracion.bVerEconomico_Fin;
                default: return true;
            }
        }
    }
}
