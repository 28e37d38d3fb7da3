/*
 * Defines the catalogue of company-level permission codes as an enum laid out in blocks of one
 * hundred, and narrows that catalogue to what the current configuration enables.
 * ObtenerTiposPermisoSegunParametrizacion starts from every enum value and strips whole blocks by
 * inclusive numeric range, driven by configuration flags, a labels setting and operator-dependent
 * checks, and then drops Empresa. The instance methods forward create, update, delete and query
 * calls for permisosEmpresa records to the SQL Server DAO obtained from FactoriaDAOs. Each logs
 * any failure and replaces it with a generic exception carrying a short Spanish message. The
 * static filter and the DAO wrappers share no state.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioPermisosEmpresa
{
    /// <summary>
    /// Has no fields: every instance method reads the DAO from FactoriaDAOs at call time rather
    /// than keeping it, so the instance itself carries nothing between calls.
    /// </summary>
    public class ServicioPermisosEmpresa
    {
        /// <summary>
        /// Each block header is a multiple of 100, and its actions follow at header plus 1, plus 2
        /// and so on, usually Acceso, Alta, Baja and Modificar at +1 to +4. Many members share the
        /// same Description text, such as Acceso, so a description alone does not identify a
        /// member. Each filter range in ObtenerTiposPermisoSegunParametrizacion ends at a named
        /// member, so a new action added after a block's last filtered member also needs that range
        /// end moved.
        /// </summary>
        public enum TipoPermisoEmpresa
        {
            [Description("Clientes")]            Clientes = 100,
            [Description("Acceso")]              Clientes_Acceso = 101,
            [Description("Alta")]                Clientes_Alta = 102,
            [Description("Baja")]                Clientes_Baja = 103,
            [Description("Modificar")]           Clientes_Modificar = 104,

            [Description("Potenciales")]         Potenciales = 200,
            [Description("Acceso")]              Potenciales_Acceso = 201,
            [Description("Alta")]                Potenciales_Alta = 202,
            [Description("Baja")]                Potenciales_Baja = 203,
            [Description("Modificar")]           Potenciales_Modificar = 204,

            [Description("Terceros")]            Terceros = 300,
            [Description("Acceso")]              Terceros_Acceso = 301,
            [Description("Alta")]                Terceros_Alta = 302,
            [Description("Baja")]                Terceros_Baja = 303,
            [Description("Modificar")]           Terceros_Modificar = 304,

            [Description("Pacientes")]           Pacientes = 400,
            [Description("Acceso")]              Pacientes_Acceso = 401,
            [Description("Alta")]                Pacientes_Alta = 402,
            [Description("Baja")]                Pacientes_Baja = 403,
            [Description("Modificar")]           Pacientes_Modificar = 404,

            [Description("Alumnos")]             Alumnos = 500,
            [Description("Acceso")]              Alumnos_Acceso = 501,
            [Description("Alta")]                Alumnos_Alta = 502,
            [Description("Baja")]                Alumnos_Baja = 503,
            [Description("Modificar")]           Alumnos_Modificar = 504,

            [Description("Compañias")]           Compañias = 600,
            [Description("Acceso")]              Compañias_Acceso = 601,
            [Description("Alta")]                Compañias_Alta = 602,
            [Description("Baja")]                Compañias_Baja = 603,
            [Description("Modificar")]           Compañias_Modificar = 604,

            [Description("Mascotas")]            Mascotas = 700,
            [Description("Acceso")]              Mascotas_Acceso = 701,
            [Description("Alta")]                Mascotas_Alta = 702,
            [Description("Baja")]                Mascotas_Baja = 703,
            [Description("Modificar")]           Mascotas_Modificar = 704,

            [Description("Mutuas")]              Mutuas = 800,
            [Description("Acceso")]              Mutuas_Acceso = 801,
            [Description("Alta")]                Mutuas_Alta = 802,
            [Description("Baja")]                Mutuas_Baja = 803,
            [Description("Modificar")]           Mutuas_Modificar = 804,

            [Description("Voluntarios")]         Voluntarios = 900,
            [Description("Acceso")]              Voluntarios_Acceso = 901,
            [Description("Alta")]                Voluntarios_Alta = 902,
            [Description("Baja")]                Voluntarios_Baja = 903,
            [Description("Modificar")]           Voluntarios_Modificar = 904,

            [Description("Financieras")]         Financieras = 1000,
            [Description("Acceso")]              Financieras_Acceso = 1001,
            [Description("Alta")]                Financieras_Alta = 1002,
            [Description("Baja")]                Financieras_Baja = 1003,
            [Description("Modificar")]           Financieras_Modificar = 1004,

            [Description("Tercera Edad")]        TerceraEdad = 1100,
            [Description("Acceso")]              TerceraEdad_Acceso = 1101,
            [Description("Alta")]                TerceraEdad_Alta = 1102,
            [Description("Baja")]                TerceraEdad_Baja = 1103,
            [Description("Modificar")]           TerceraEdad_Modificar = 1104,

            [Description("Expedientes")]         Expedientes = 1200,
            [Description("Acceso")]              Expedientes_Acceso = 1201,
            [Description("Alta")]                Expedientes_Alta = 1202,
            [Description("Baja")]                Expedientes_Baja = 1203,
            [Description("Modificar")]           Expedientes_Modificar = 1204,

            [Description("Proveedores")]         Proveedores = 1300,
            [Description("Acceso")]              Proveedores_Acceso = 1301,
            [Description("Alta")]                Proveedores_Alta = 1302,
            [Description("Baja")]                Proveedores_Baja = 1303,
            [Description("Modificar")]           Proveedores_Modificar = 1304,

            [Description("Trabajadores")]        Trabajadores = 1400,
            [Description("Acceso")]              Trabajadores_Acceso = 1401,
            [Description("Alta")]                Trabajadores_Alta = 1402,
            [Description("Baja")]                Trabajadores_Baja = 1403,
            [Description("Modificar")]           Trabajadores_Modificar = 1404,
            /// <summary>
            /// This extra action at +5 is still removed with its block, because the Trabajadores
            /// filter range ends here rather than at Trabajadores_Modificar.
            /// </summary>
            [Description("Acceso a Ficha Propia")]  Trabajadores_SoloPropias = 1405,

            [Description("Historial")]           Historial = 1500,
            [Description("Acceso")]              Historial_Acceso = 1501,
            [Description("Alta")]                Historial_Alta = 1502,
            [Description("Baja")]                Historial_Baja = 1503,
            [Description("Modificar")]           Historial_Modificar = 1504,
            /// <summary>
            /// No filter covers the Historial block, so these extra actions at +5 and +6 are
            /// returned under every configuration, like the rest of the block.
            /// </summary>
            [Description("Editar solo Actuaciones Propias")]   Historial_SoloPropias = 1505,
            [Description("Control de Historial")]              Historial_Control_Historial = 1506,

            /// <summary>
            /// Agenda and Economico are bare headers with no action members under them, and no
            /// filter removes either of them.
            /// </summary>
            [Description("Agenda")]             Agenda = 1600,
            [Description("Económico")]          Economico = 1700,

            [Description("Facturacion Emitida")]    Facturacion_Emitida = 1800,
            [Description("Acceso")]                 Facturacion_Emitida_Acceso = 1801,
            [Description("Alta")]                   Facturacion_Emitida_Alta = 1802,
            [Description("Baja")]                   Facturacion_Emitida_Baja = 1803,
            [Description("Modificar")]              Facturacion_Emitida_Modificar = 1804,
            [Description("Control de Cuentas")]     Facturacion_Emitida_Control_Cuentas = 1805,

            [Description("Gestión de Previsiones de Cobros")]            Previsiones = 1900,
            [Description("Acceso")]                                      Previsiones_Acceso = 1901,
            [Description("Alta")]                                        Previsiones_Alta = 1902,
            [Description("Baja")]                                        Previsiones_Baja = 1903,
            [Description("Modificar")]                                   Previsiones_Modificar = 1904,
            [Description("Arqueo de Caja")]                              Previsiones_Arqueo = 1905,

            [Description("Facturacion Recibida")]          Facturacion_Recibida = 2000,
            [Description("Acceso")]                        Facturacion_Recibida_Acceso = 2001,
            [Description("Alta")]                          Facturacion_Recibida_Alta = 2002,
            [Description("Baja")]                          Facturacion_Recibida_Baja = 2003,
            [Description("Modificar")]                     Facturacion_Recibida_Modificar = 2004,

            [Description("Gestión de Pagos")]            Pagos = 2100,
            [Description("Acceso")]                        Pagos_Acceso = 2101,
            [Description("Alta")]                          Pagos_Alta = 2102,
            [Description("Baja")]                          Pagos_Baja = 2103,
            [Description("Modificar")]                     Pagos_Modificar = 2104,

            /// <summary>
            /// Contabilidad has only two children, Diario at +1 and Libros Oficiales at +2, not the
            /// usual four-action set.
            /// </summary>
            [Description("Contabilidad")]                Contabilidad = 2200,
            [Description("Diario")]                            Contabilidad_Diario = 2201,
            [Description("Libros Oficiales")]                  Contabilidad_Libros = 2202,

            [Description("Actuaciones Predefinidas")]   Actuaciones_Predefinidas = 2300,
            [Description("Acceso")]                     Actuaciones_Predefinidas_Acceso = 2301,
            [Description("Alta")]                       Actuaciones_Predefinidas_Alta = 2302,
            [Description("Baja")]                       Actuaciones_Predefinidas_Baja = 2303,
            [Description("Modificar")]                  Actuaciones_Predefinidas_Modificar = 2304,

            [Description("Emailer")]                    Emailer = 2400,
            /// <summary>
            /// Empresa has the same value as DIVISOR_EMPRESA, and its description is a format
            /// string with one {0} slot.
            /// </summary>
            [Description("Empresa {0}")]                Empresa = 2500

        }

        /// <summary>
        /// Equals the spacing between block headers. For any member, integer division by 100 gives
        /// its block number; for example, Pagos_Baja 2103 / 100 = 21, the same as Pagos 2100 / 100.
        /// </summary>
        public const int DIVISOR_PERMISO_PADRE = 100;
        /// <summary>
        /// Same value as TipoPermisoEmpresa.Empresa, 2500. Every other member, up to Emailer at
        /// 2400, is below it.
        /// </summary>
        public const int DIVISOR_EMPRESA = 2500;

        /// <summary>
        /// Matches the Description text shared by every member whose name ends in _Acceso.
        /// </summary>
        public const string TIPO_PERMISO_ACCESO = "Acceso";
        
        /// <summary>
        /// Returns the enum members left after removing each block whose feature is switched off,
        /// in ascending value order as Enum.GetValues yields them. Every step only removes items,
        /// so reordering the checks cannot change the result. operador is read only by the
        /// VerTerceros and VerProveedores checks. Comparisons such as t &gt;= Clientes compare the
        /// underlying int values, so each range is inclusive at both ends.
        /// </summary>
        public static List<TipoPermisoEmpresa> ObtenerTiposPermisoSegunParametrizacion(string instancia, Operador operador, config configuracion)
        {
            //Obtener todos los tipos de permiso
            List<TipoPermisoEmpresa> todos = Enum.GetValues(typeof(TipoPermisoEmpresa)).OfType<TipoPermisoEmpresa>().ToList();

            // This one range runs from Clientes (100) to Alumnos_Modificar (504). So when
            // bVerBaseDatosClientes is false, it also drops the Potenciales, Terceros, Pacientes
            // and Alumnos blocks, whatever their own flags say. The later removals for those
            // blocks then find nothing left to remove.
            if (!configuracion.bVerBaseDatosClientes)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Clientes && t <= TipoPermisoEmpresa.Alumnos_Modificar);

            // The int flags here and below are compared with 1, so any other value, such as 0 or
            // 2, hides the block.
            if (configuracion.bvertrabajador != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Trabajadores && t <= TipoPermisoEmpresa.Trabajadores_SoloPropias);

            // Reads a static string setting rather than the passed configuration object; only the
            // exact text "1" keeps the Potenciales block.
            if (Modelo.Configuracion.EtiquetasIni.clipot != "1")
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Potenciales && t <= TipoPermisoEmpresa.Potenciales_Modificar);

            // Visibility of Terceros depends on the operator as well as on the configuration,
            // through the config object's VerTerceros method; Proveedores below works the same
            // way.
            if (!configuracion.VerTerceros(operador))
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Terceros && t <= TipoPermisoEmpresa.Terceros_Modificar);

            if (configuracion.bverpaciente != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Pacientes && t <= TipoPermisoEmpresa.Pacientes_Modificar);

            if (configuracion.bveralumno != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Alumnos && t <= TipoPermisoEmpresa.Alumnos_Modificar);

            if (configuracion.bvercompania != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Compañias && t <= TipoPermisoEmpresa.Compañias_Modificar);

            if (configuracion.bvermascota != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Mascotas && t <= TipoPermisoEmpresa.Mascotas_Modificar);

            if (configuracion.bvermutua != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Mutuas && t <= TipoPermisoEmpresa.Mutuas_Modificar);

            if (!configuracion.VerProveedores(operador))
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Proveedores && t <= TipoPermisoEmpresa.Proveedores_Modificar);

            if (configuracion.bvervoluntarios != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Voluntarios && t <= TipoPermisoEmpresa.Voluntarios_Modificar);

            // A bool flag, like bVerBaseDatosClientes; the remaining blocks use int flags tested
            // against 1.
            if (!configuracion.bVerFinancieras)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.Financieras && t <= TipoPermisoEmpresa.Financieras_Modificar);

            if (configuracion.bverterceraedad != 1)
                todos.RemoveAll(t => t >= TipoPermisoEmpresa.TerceraEdad && t <= TipoPermisoEmpresa.TerceraEdad_Modificar);

             // Removed on every call, so callers never receive Empresa from this method.
             todos.Remove(TipoPermisoEmpresa.Empresa);


             DataTable dtEmpresas = Modelo.Factorias.Servicios.ServicioComun.obtenerEmpresas(instancia);
            
            // Blocks that no check touches are returned under every configuration: Expedientes,
            // Historial, Agenda, Economico, both invoicing blocks, Previsiones, Pagos,
            // Contabilidad, Actuaciones_Predefinidas and Emailer.
            return todos;
        }

        /// <summary>
        /// Each DAO wrapper from here on follows one pattern. It calls the DAO; on failure it logs
        /// the full exception text at ERROR and throws a new Exception with only a Spanish message.
        /// The original is not set as InnerException.
        /// </summary>
        public void CrearPermisosEmpresa(string instancia, int numEmpresa, permisosEmpresa permisosEmpresa)
        {
            try
            {
                FactoriaDAOs.PermisosEmpresaDaoSqlServer.
                    CrearPermisosEmpresa(instancia, numEmpresa, permisosEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear permisosEmpresa");
            }
        }

        public void ActualizarPermisosEmpresa(string instancia, int numEmpresa, permisosEmpresa permisosEmpresa)
        {
            try
            {
                FactoriaDAOs.PermisosEmpresaDaoSqlServer.
                    ActualizarPermisosEmpresa(instancia, numEmpresa, permisosEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar permisosEmpresa");
            }
        }

        /// <summary>
        /// Removes one permission code, codpermiso, for one operator within one company.
        /// </summary>
        public void EliminarPermisoOperadorEmpresa(string instancia, int numEmpresa, int icodope, int codpermiso)
        {
            try
            {
                FactoriaDAOs.PermisosEmpresaDaoSqlServer.
                    EliminarPermisoOperadorEmpresa(instancia, numEmpresa, icodope, codpermiso);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar permisosEmpresa");
            }
        }

        /// <summary>
        /// Calls the same DAO method as EliminarPermisoOperadorEmpresa but passes null in place of
        /// a permission code. The DAO decides which rows null selects. A failure here gives the
        /// same message as the single-permission variant.
        /// </summary>
        public void EliminarPermisosOperadorEmpresa(string instancia, int numEmpresa, int icodope)
        {
            try
            {
                FactoriaDAOs.PermisosEmpresaDaoSqlServer.
                    EliminarPermisoOperadorEmpresa(instancia, numEmpresa, icodope, null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar permisosEmpresa");
            }
        }

        /// <summary>
        /// Looks a record up by id within the given company; what comes back when nothing matches
        /// is decided by the DAO.
        /// </summary>
        public permisosEmpresa BuscarPermisosEmpresa(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.PermisosEmpresaDaoSqlServer.
                    BuscarPermisosEmpresa(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar permisosEmpresa");
            }
        }

        /// <summary>
        /// Lists every permission record of one company, with no operator filter.
        /// </summary>
        public List<permisosEmpresa> ObtenerPermisosEmpresa(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.PermisosEmpresaDaoSqlServer.
                    ObtenerPermisosEmpresa(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener permisosEmpresa por empresa");
            }
        }

        /// <summary>
        /// Same as the company listing above but narrowed to the single operator code icodope, with
        /// its own error message so the two failures can be told apart.
        /// </summary>
        public List<permisosEmpresa> ObtenerPermisosOperadorEmpresa(string instancia, int numEmpresa, int icodope)
        {
            try
            {
                return FactoriaDAOs.PermisosEmpresaDaoSqlServer.
                    ObtenerPermisosOperadorEmpresa(instancia, numEmpresa, icodope);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener permisosEmpresa por operador y empresa");
            }
        }
    }
}
