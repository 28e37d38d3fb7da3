/*
 * Static extension helpers that sort a ModulosControl value into groups (client submodules,
 * billing, opportunities, modules with client centres or a main centre) and derive per-module data
 * from it: the client type and its inverse module, labels, grammatical gender, titles, a profile
 * flag, photo availability and a numeric id. EsModulo is the membership test most of them build
 * on. For client submodules, label and gender lookups first map the module to its client type with
 * GetTipoCliente and then ask Configuracion.EtiquetasIni. Photo and profile checks read flags from
 * a config entity passed in by the caller.
 */
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;

namespace Modelo.Gestor
{
    public static class Extension {

        /// <summary>
        /// Returns true as soon as actual equals one of the given modules, scanning in order. A
        /// null or empty array gives false, and repeated entries are harmless.
        /// </summary>
        public static bool EsModulo(this ModulosControl actual, params ModulosControl[] modulos)
        {
            if(modulos != null) foreach(ModulosControl modulo in modulos) if (actual == modulo) return true;
            return false;
        }

        /// <summary>
        /// Cliente, Tercero, Financiador and MascotaTutor need only their VerFotoFicha flag.
        /// Paciente, Alumno and Trabajador also need the matching bver field to equal 1. Every
        /// other type, for example Proveedor or Voluntario, gives false. Each test checks the type
        /// first and short-circuits, so config is only read for a listed type.
        /// </summary>
        public static bool FotoFichaDisponible(ServicioClientes.tipoCliente tipobd, Entidades.config config) {
            if (tipobd == ServicioClientes.tipoCliente.Cliente && config.VerFotoFicha_Cliente) return true;
            if (tipobd == ServicioClientes.tipoCliente.Paciente && config.bverpaciente == 1 && config.VerFotoFicha_Paciente) return true;
            if (tipobd == ServicioClientes.tipoCliente.Alumno && config.bveralumno == 1 && config.VerFotoFicha_Alumno) return true;
            if (tipobd == ServicioClientes.tipoCliente.Trabajador && config.bvertrabajador == 1 && config.VerFotoFicha_Trabajador) return true;
            if (tipobd == ServicioClientes.tipoCliente.Tercero && config.VerFotoFicha_Tercero) return true;
            if (tipobd == ServicioClientes.tipoCliente.Financiador && config.VerFotoFicha_Financiador) return true;
            return tipobd == ServicioClientes.tipoCliente.MascotaTutor && config.VerFotoFicha_Mascota;
        }

        /// <summary>
        /// Only the seven listed modules are forwarded to the type-based overload; every other
        /// module gives false. Voluntarios maps to the Voluntario type, which that overload does
        /// not list, so it also ends up false.
        /// </summary>
        public static bool FotoFichaDisponible(ModulosControl actual, Entidades.config config) {
            switch (actual)
            {
                case ModulosControl.ControlClientes:
                case ModulosControl.ControlPacientes:
                case ModulosControl.ControlAlumnos:
                case ModulosControl.ControlTrabajadores:
                case ModulosControl.Terceros:
                case ModulosControl.Voluntarios:
                case ModulosControl.ControlFinanciadores:
                    return FotoFichaDisponible(actual.GetTipoCliente(), config);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The first matching test wins. Any module that is not listed, for example Facturas, gets
        /// valorDefecto, which is Cliente unless the caller passes another value.
        /// </summary>
        public static ServicioClientes.tipoCliente GetTipoCliente(this ModulosControl actual,ServicioClientes.tipoCliente valorDefecto = ServicioClientes.tipoCliente.Cliente) {
            if (actual.EsModulo(ModulosControl.ControlClientes)) return ServicioClientes.tipoCliente.Cliente;
            if (actual.EsModulo(ModulosControl.ControlPacientes)) return ServicioClientes.tipoCliente.Paciente;
            if (actual.EsModulo(ModulosControl.ControlAlumnos)) return ServicioClientes.tipoCliente.Alumno;
            if (actual.EsModulo(ModulosControl.ControlProveedores)) return ServicioClientes.tipoCliente.Proveedor;
            if (actual.EsModulo(ModulosControl.ControlPotenciales)) return ServicioClientes.tipoCliente.Potencial;
            if (actual.EsModulo(ModulosControl.ControlTrabajadores)) return ServicioClientes.tipoCliente.Trabajador;
            if (actual.EsModulo(ModulosControl.Terceros)) return ServicioClientes.tipoCliente.Tercero;
            if (actual.EsModulo(ModulosControl.Mutuas)) return ServicioClientes.tipoCliente.Mutua;
            if (actual.EsModulo(ModulosControl.Compañias)) return ServicioClientes.tipoCliente.Compañía;
            if (actual.EsModulo(ModulosControl.ControlFinanciadores)) return ServicioClientes.tipoCliente.Financiador;
            if (actual.EsModulo(ModulosControl.Voluntarios)) return ServicioClientes.tipoCliente.Voluntario;
            if (actual.EsModulo(ModulosControl.Tutores)) return ServicioClientes.tipoCliente.MascotaTutor;
            return valorDefecto;
        }

        /// <summary>
        /// This is the same set of twelve modules that GetTipoCliente maps to a type of their own,
        /// so for these modules its default is never used. Keep both lists in step when a module is
        /// added.
        /// </summary>
        public static bool EsSubmoduloClientes(this ModulosControl actual)
        {
            return actual.EsModulo(
                ModulosControl.ControlPotenciales,
                ModulosControl.ControlClientes,
                ModulosControl.ControlPacientes,
                ModulosControl.ControlAlumnos,
                ModulosControl.Terceros,
                ModulosControl.ControlTrabajadores,
                ModulosControl.ControlProveedores,
                ModulosControl.Mutuas,
                ModulosControl.Compañias,
                ModulosControl.ControlFinanciadores,
                ModulosControl.Voluntarios,
                ModulosControl.Tutores);
        }

        public static bool EsModuloFacturacion(this ModulosControl actual) {
            return actual.EsModulo(
                ModulosControl.Facturas,
                ModulosControl.Proformas,
                ModulosControl.Pedidos,
                ModulosControl.Presupuestos,
                ModulosControl.OrdenesTrabajo,
                ModulosControl.Albaranes,
                ModulosControl.FacturasRecibidas);
        }

        public static bool EsModuloOportunidades(this ModulosControl actual)
        {
            return actual.EsModulo(
                ModulosControl.Oportunidades,
                ModulosControl.Ventas,
                ModulosControl.AtencionCliente,
                ModulosControl.Compras);
        }

        public static bool EsModuloConCentrosClientes(this ModulosControl actual){
            // A module passes if it is a client submodule, or if it is one of the eight modules
            // listed here.
            return EsSubmoduloClientes(actual) || actual.EsModulo(
                ModulosControl.Medicacion,
                ModulosControl.Oportunidades,
                ModulosControl.Ventas,
                ModulosControl.ControlServiciosArticulos,
                ModulosControl.ControlBonos_2,
                ModulosControl.Vencimientos,
                ModulosControl.AtencionCliente,
                ModulosControl.PrevisionCobros);
        }

        public static bool EsModuloConCentroPrincipal(this ModulosControl actual)
        {
            return actual.EsModulo(
                ModulosControl.Historial,
                ModulosControl.ControlExpedientes,
                ModulosControl.TimeReport,
                ModulosControl.PIAS);
        }

        /// <summary>
        /// The first matching branch wins. Client submodules use the configured label for their
        /// client type. Expedientes use their own configured label. The other listed modules get
        /// fixed Spanish singular or plural words. Anything else falls back to the enum's
        /// ToDescription text, which does not depend on fPlural.
        /// </summary>
        public static string EtiquetaEntidad(this ModulosControl actual, bool fPlural) {
            if (actual.EsSubmoduloClientes()) {
                return Configuracion.EtiquetasIni.etiquetaPorTipoCliente(actual.GetTipoCliente(), fPlural);
            }
            else if (actual.EsModulo(ModulosControl.ControlExpedientes)) {
                return Configuracion.EtiquetasIni.EtiqExpedientes(fPlural);
            }
            else if (actual.EsModulo(ModulosControl.Obligaciones)) {
                return fPlural ? "Obligaciones" : "Obligación";
            }
            else if (actual.EsModulo(ModulosControl.TimeReport)) {
                return fPlural ? "Actuaciones" : "Actuación";
            }
            else if (actual.EsModulo(ModulosControl.Oportunidades)) {
                return fPlural ? "Oportunidades" : "Oportunidad";
            }
            else if (actual.EsModulo(ModulosControl.Compras)) {
                return fPlural ? "Compras" : "Compra";
            }
            else if (actual.EsModulo(ModulosControl.Vencimientos))
            {
                return fPlural ? "Vencimientos" : "Vencimiento";
            }
            else if (actual.EsModulo(ModulosControl.Comisiones))
            {
                return fPlural ? "Comisiones" : "Comisión";
            }
            return actual.ToDescription();
        }

        public static bool EntidadMasculina(this ModulosControl actual) {
            // For a client submodule, the entity is masculine unless the configured gender for its
            // client type is Fem. For any other module it is masculine unless it is in the list
            // below, so Facturas gives false and Ventas gives true.
            if (actual.EsSubmoduloClientes()) return !(Configuracion.EtiquetasIni.GeneroPorTipoCliente(actual.GetTipoCliente()) == Configuracion.EtiquetasIni.Generos.Fem);
            return !actual.EsModulo(
                ModulosControl.Historial,
                ModulosControl.Obligaciones,
                ModulosControl.Oportunidades,
                ModulosControl.Cuentas,
                ModulosControl.FacturasRecibidas,
                ModulosControl.Facturas,
                ModulosControl.Proformas,
                ModulosControl.OrdenesTrabajo);
        }

        public static ModulosControl TipoClienteToModulo(this ModulosControl actual) {
            // A client submodule maps back to itself, for example ControlPacientes to Paciente to
            // ControlPacientes. A module outside that group gets the default Cliente type and so
            // returns ControlClientes.
            return actual.TipoClienteToModulo(actual.GetTipoCliente());
        }

        public static ModulosControl TipoClienteToModulo(this ModulosControl actual, ServicioClientes.tipoCliente tipo)
        {
            // Types without a case, such as Mutua, fall to the default and return actual
            // unchanged. This is why Mutuas round-trips to itself.
            switch (tipo) {
                case ServicioClientes.tipoCliente.Cliente:
                    return ModulosControl.ControlClientes;
                case ServicioClientes.tipoCliente.Trabajador:
                    return ModulosControl.ControlTrabajadores;
                case ServicioClientes.tipoCliente.Potencial:
                    return ModulosControl.ControlPotenciales;
                case ServicioClientes.tipoCliente.Tercero:
                    return ModulosControl.Terceros;
                case ServicioClientes.tipoCliente.Paciente:
                    return ModulosControl.ControlPacientes;
                case ServicioClientes.tipoCliente.Alumno:
                    return ModulosControl.ControlAlumnos;
                case ServicioClientes.tipoCliente.Proveedor:
                    return ModulosControl.ControlProveedores;
                case ServicioClientes.tipoCliente.Compañía:
                    return ModulosControl.Compañias;
                case ServicioClientes.tipoCliente.Financiador:
                    return ModulosControl.ControlFinanciadores;
                case ServicioClientes.tipoCliente.Voluntario:
                    return ModulosControl.Voluntarios;
                case ServicioClientes.tipoCliente.MascotaTutor:
                    return ModulosControl.Tutores;
                default:
                    return actual;
            }
        }

        public static bool EsModuloConPerfil(this ModulosControl actual, config configuracion)
        {
            // The five listed client modules follow their own config flag, TimeReport always has a
            // profile, and every other module gives false.
            switch (actual)
            {
                case ModulosControl.ControlClientes: return configuracion.bverperfilcli;
                case ModulosControl.ControlAlumnos: return configuracion.bverperfilalumno;
                case ModulosControl.ControlPotenciales: return configuracion.bverperfilclipot;
                case ModulosControl.ControlPacientes: return configuracion.bverperfilpac;
                case ModulosControl.Terceros: return configuracion.bverperfilterc;
            }
            if (actual == ModulosControl.TimeReport) return true;
            return false;
        }

        public static string GetTitulo(this ModulosControl actual, string defecto) {
            // The configured labels are plural and carry a leading space, except the Terceros
            // label. TimeReport and every unlisted module return defecto.
            switch (actual)
            {
                case ModulosControl.ControlClientes:
                    return " " + Configuracion.EtiquetasIni.EtiqClientes(true);
                case ModulosControl.ControlPotenciales:
                    return " " + Configuracion.EtiquetasIni.EtiqPotenciales(true);
                case ModulosControl.Tutores:
                    return " " + Configuracion.EtiquetasIni.EtiqMascotas(true);
                case ModulosControl.ControlExpedientes:
                    return " " + Configuracion.EtiquetasIni.ExpTitulo;
                case ModulosControl.TimeReport:
                    return defecto;
                case ModulosControl.Terceros:
                    return Configuracion.EtiquetasIni.etiquetaPorTipoCliente(Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero, true);
                default:
                    return defecto;
            }
        }

        public static int GetIdTipoGestor(this ModulosControl actual)
        {
            // Shifts the module's underlying enum value by one, so a module whose value is 4 gives
            // id 5. Renumbering ModulosControl changes every id.
            return (int)actual + 1;
        }
    }
}
