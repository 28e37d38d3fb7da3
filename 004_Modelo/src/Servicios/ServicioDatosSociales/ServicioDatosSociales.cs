/*
 * Passes requests about a company client's people (socios, administradores, miembros, consejeros,
 * apoderados) and about its libros, cuentas and retenciones to the DatosSocialesDaoSqlServer
 * obtained from FactoriaDAOs. The five people lists are keyed by icodcli and linea only, while
 * libros, cuentas and retenciones also carry a fecha, which borrarElemento takes as an optional
 * last argument. For the dated records, a change of date in an update becomes a delete of the old
 * key followed by a create. The copiara methods build a fresh entity for a target list from any
 * IMiembroSociedad through Copiar and insert it, copying cargo data only when neither side is the
 * socio list.
 */
using Modelo.DAOs.DatosSocialesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioDatosSociales
{
    /// <summary>
    /// Servicio de datos sociales.
    /// </summary>
    public class ServicioDatosSociales
    {
        /// <summary>
        /// Expression-bodied, so FactoriaDAOs.DatosSocialesDAO is read on every use: each call gets
        /// whatever that property returns at that moment, not an instance fixed when the service
        /// was built.
        /// </summary>
        private DatosSocialesDaoSqlServer Dao => FactoriaDAOs.DatosSocialesDAO;

        #region Socios

        public DataTable obtenerSocios(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerSocios(instancia, numEmpresa, icodcli, contrario);
        }

        /// <summary>
        /// Socio lookups take no fecha; icodcli plus linea pick the row.
        /// </summary>
        public sociesoc buscarSocio(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            return Dao.buscarSocio(instancia, numEmpresa, icodcli, linea, contrario);
        }

        public void crearSocio(string instancia, int numEmpresa, sociesoc socio, bool contrario)
        {
            Dao.crearSocio(instancia, numEmpresa, socio, contrario);
        }

        /// <summary>
        /// There is no previous-key parameter here, unlike the dated records, so this call cannot
        /// express a key change.
        /// </summary>
        public void actualizarSocio(string instancia, int numEmpresa, sociesoc socio, bool contrario)
        {
            Dao.actualizarSocio(instancia, numEmpresa, socio, contrario);
        }

        public void borrarSocio(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            // Called without the trailing fecha, as for all five people lists.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.Socio);
        }

        /// <summary>
        /// The recalculation happens in the DAO; accCliente may be null and is passed on unchanged,
        /// and this call has no contrario flag.
        /// </summary>
        public DataTable RecalcularPorcCapitalSocios(string instancia, int numEmpresa, int icodcli, double? accCliente)
        {
            return Dao.RecalcularPorcCapitalSocios(instancia, numEmpresa, icodcli, accCliente);
        }

        /// <summary>
        /// Picks one socio's movements by linea; like the recalculation, it takes no contrario
        /// parameter.
        /// </summary>
        public DataTable obtenerMovsDeSocio(string instancia, int numEmpresa, int icodcli, int linea)
        {
            return Dao.obtenerMovsDeSocio(instancia, numEmpresa, icodcli, linea);
        }

        #endregion

        #region Administradores

        public DataTable obtenerAdministradores(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerAdministradores(instancia, numEmpresa, icodcli, contrario);
        }

        /// <summary>
        /// Only this lookup gives contrario a default of false, so callers may leave it out for
        /// administradores.
        /// </summary>
        public socieadm buscarAdministrador(string instancia, int numEmpresa, int icodcli, int linea, bool contrario = false)
        {
            return Dao.buscarAdministrador(instancia, numEmpresa, icodcli, linea, contrario);
        }

        public void crearAdministrador(string instancia, int numEmpresa, socieadm administrador, bool contrario)
        {
            Dao.crearAdministrador(instancia, numEmpresa, administrador, contrario);
        }

        public void actualizarAdministrador(string instancia, int numEmpresa, socieadm administrador, bool contrario)
        {
            Dao.actualizarAdministrador(instancia, numEmpresa, administrador, contrario);
        }

        public void borrarAdministrador(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            // The Tipo for administradores is named Admin.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.Admin);
        }

        #endregion

        #region Miembros

        public DataTable obtenerMiembros(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerMiembros(instancia, numEmpresa, icodcli, contrario);
        }

        public sociemie buscarMiembro(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            return Dao.buscarMiembro(instancia, numEmpresa, icodcli, linea, contrario);
        }

        public void crearMiembro(string instancia, int numEmpresa, sociemie miembro, bool contrario)
        {
            Dao.crearMiembro(instancia, numEmpresa, miembro, contrario);
        }

        public void actualizarMiembro(string instancia, int numEmpresa, sociemie miembro, bool contrario)
        {
            Dao.actualizarMiembro(instancia, numEmpresa, miembro, contrario);
        }

        public void borrarMiembro(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            // Routed with Tipo.Miembro.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.Miembro);
        }

        #endregion

        #region Consejeros

        public DataTable obtenerConsejeros(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerConsejeros(instancia, numEmpresa, icodcli, contrario);
        }

        public sociecon buscarConsejero(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            return Dao.buscarConsejero(instancia, numEmpresa, icodcli, linea, contrario);
        }

        public void crearConsejero(string instancia, int numEmpresa, sociecon consejero, bool contrario)
        {
            Dao.crearConsejero(instancia, numEmpresa, consejero, contrario);
        }

        public void actualizarConsejero(string instancia, int numEmpresa, sociecon consejero, bool contrario)
        {
            Dao.actualizarConsejero(instancia, numEmpresa, consejero, contrario);
        }

        public void borrarConsejero(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            // Consejeros are deleted with Tipo.Consejo.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.Consejo);
        }

        #endregion

        #region Apoderados

        public DataTable obtenerApoderados(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerApoderados(instancia, numEmpresa, icodcli, contrario);
        }

        public socieapo buscarApoderado(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            return Dao.buscarApoderado(instancia, numEmpresa, icodcli, linea, contrario);
        }

        public void crearApoderado(string instancia, int numEmpresa, socieapo apoderado, bool contrario)
        {
            Dao.crearApoderado(instancia, numEmpresa, apoderado, contrario);
        }

        public void actualizarApoderado(string instancia, int numEmpresa, socieapo apoderado, bool contrario)
        {
            Dao.actualizarApoderado(instancia, numEmpresa, apoderado, contrario);
        }

        public void borrarApoderado(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            // Routed with Tipo.Apoderado.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.Apoderado);
        }

        #endregion

        #region Libros

        /// <summary>
        /// Libros de contabilidad de la sociedad (icodcli, fecha, linea, libro, año, tipolibro).
        /// </summary>
        public System.Data.DataTable obtenerLibros(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            // Pass-through list for the libros.
            return Dao.obtenerLibros(instancia, numEmpresa, icodcli, contrario);
        }

        /// <summary>
        /// Borra el libro de contabilidad; su clave es cliente, línea y fecha.
        /// </summary>
        public void borrarLibro(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            // Argument order differs from the fiscal DAO: linea comes before the Tipo, and fecha
            // goes last as the optional argument.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.LibroCont, fecha);
        }

        #region Cuentas anuales y retenciones

        /// <summary>
        /// Cuentas anuales de la sociedad (icodcli, fecha, linea, cuentas, presentado).
        /// </summary>
        public System.Data.DataTable obtenerCuentas(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            // Pass-through list for the cuentas.
            return Dao.obtenerCuentas(instancia, numEmpresa, icodcli, contrario);
        }

        public sociecue buscarCuenta(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarCuenta(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearCuenta(string instancia, int numEmpresa, sociecue cuenta, bool contrario)
        {
            Dao.crearCuenta(instancia, numEmpresa, cuenta, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra la de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarCuenta(string instancia, int numEmpresa, DateTime fechaAnterior, sociecue cuenta, bool contrario)
        {
            // DateTime equality compares ticks only, so a change of just the time of day also
            // takes the delete-and-create path.
            if (fechaAnterior == cuenta.fecha)
            {
                Dao.actualizarCuenta(instancia, numEmpresa, cuenta, contrario);
                return;
            }
            // Deletes the old row by cuenta.icodcli, cuenta.linea and fechaAnterior with
            // Tipo.Cuentas; the insert then uses the cuenta's current date and values.
            Dao.borrarElemento(instancia, numEmpresa, cuenta.icodcli, cuenta.linea, contrario, DatosSocialesDaoSqlServer.Tipo.Cuentas, fechaAnterior);
            Dao.crearCuenta(instancia, numEmpresa, cuenta, contrario);
        }

        public void borrarCuenta(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            // Same Tipo.Cuentas as the update path, with fecha in last position.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.Cuentas, fecha);
        }

        /// <summary>
        /// Retenciones de la sociedad (icodcli, fecha, linea, descripcion).
        /// </summary>
        public System.Data.DataTable obtenerRetenciones(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerRetenciones(instancia, numEmpresa, icodcli, contrario);
        }

        public sociereten buscarRetencion(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarRetencion(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearRetencion(string instancia, int numEmpresa, sociereten retencion, bool contrario)
        {
            Dao.crearRetencion(instancia, numEmpresa, retencion, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra la de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarRetencion(string instancia, int numEmpresa, DateTime fechaAnterior, sociereten retencion, bool contrario)
        {
            // Unchanged date keeps the key, so only the in-place update runs.
            if (fechaAnterior == retencion.fecha)
            {
                Dao.actualizarRetencion(instancia, numEmpresa, retencion, contrario);
                return;
            }
            // The old-key delete uses Tipo.Retenciones with fechaAnterior, then the retention is
            // recreated under its new date.
            Dao.borrarElemento(instancia, numEmpresa, retencion.icodcli, retencion.linea, contrario, DatosSocialesDaoSqlServer.Tipo.Retenciones, fechaAnterior);
            Dao.crearRetencion(instancia, numEmpresa, retencion, contrario);
        }

        public void borrarRetencion(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            // Delete routed with Tipo.Retenciones, fecha last.
            Dao.borrarElemento(instancia, numEmpresa, icodcli, linea, contrario, DatosSocialesDaoSqlServer.Tipo.Retenciones, fecha);
        }

        #endregion

        /// <summary>
        /// Lookup for the libros listed by obtenerLibros; the key is icodcli, fecha and linea.
        /// </summary>
        public socielib buscarLibro(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarLibro(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearLibro(string instancia, int numEmpresa, socielib libro, bool contrario)
        {
            Dao.crearLibro(instancia, numEmpresa, libro, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave del libro: si cambia, se borra el de la fecha anterior
        /// y se crea de nuevo.
        /// </summary>
        public void actualizarLibro(string instancia, int numEmpresa, DateTime fechaAnterior, socielib libro, bool contrario)
        {
            // Same ticks-only date check as for cuentas and retenciones.
            if (fechaAnterior == libro.fecha)
            {
                Dao.actualizarLibro(instancia, numEmpresa, libro, contrario);
                return;
            }
            // Uses the same Tipo.LibroCont as borrarLibro, so a date change removes exactly the
            // record that borrarLibro would.
            Dao.borrarElemento(instancia, numEmpresa, libro.icodcli, libro.linea, contrario, DatosSocialesDaoSqlServer.Tipo.LibroCont, fechaAnterior);
            Dao.crearLibro(instancia, numEmpresa, libro, contrario);
        }

        #endregion

        #region Copias entre listas

        /// <summary>
        /// Every copiara method passes false for contrario to the create call, whatever list or
        /// flag origen was read from; desdeOHaciaSocio only decides whether Copiar carries the
        /// cargo fields.
        /// </summary>
        public void copiaraSocio(string instancia, int numEmpresa, IMiembroSociedad origen, bool desdeOHaciaSocio = false)
        {
            Dao.crearSocio(instancia, numEmpresa, Copiar(origen, new sociesoc(), desdeOHaciaSocio), false);
        }

        public void copiaraAdministrador(string instancia, int numEmpresa, IMiembroSociedad origen, bool desdeOHaciaSocio = false)
        {
            // The target is a new socieadm, so all fields that Copiar does not set keep that
            // type's constructor values.
            Dao.crearAdministrador(instancia, numEmpresa, Copiar(origen, new socieadm(), desdeOHaciaSocio), false);
        }

        public void copiaraMiembro(string instancia, int numEmpresa, IMiembroSociedad origen, bool desdeOHaciaSocio = false)
        {
            // Same pattern with a new sociemie as the target.
            Dao.crearMiembro(instancia, numEmpresa, Copiar(origen, new sociemie(), desdeOHaciaSocio), false);
        }

        public void copiaraConsejero(string instancia, int numEmpresa, IMiembroSociedad origen, bool desdeOHaciaSocio = false)
        {
            // Same pattern with a new sociecon as the target.
            Dao.crearConsejero(instancia, numEmpresa, Copiar(origen, new sociecon(), desdeOHaciaSocio), false);
        }

        public void copiaraApoderado(string instancia, int numEmpresa, IMiembroSociedad origen, bool desdeOHaciaSocio = false)
        {
            // Same pattern with a new socieapo as the target.
            Dao.crearApoderado(instancia, numEmpresa, Copiar(origen, new socieapo(), desdeOHaciaSocio), false);
        }

        /// <summary>
        /// Copia los datos personales de la persona a una ficha nueva de la otra lista del mismo
        /// cliente. Los datos del cargo (cargo, notaría, nombramiento, poderes) sólo se copian entre
        /// listas de cargos, no desde o hacia socios, que no los tienen.
        /// </summary>
        private static T Copiar<T>(IMiembroSociedad origen, T destino, bool desdeOHaciaSocio) where T : IMiembroSociedad
        {
            // Personal data is always copied, whatever the flag: client, name, nif, address, birth
            // date, num_SS, postcode, town, province, country, civil status and nationality.
            destino.icodcli = origen.icodcli;
            destino.nombre = origen.nombre;
            destino.nif = origen.nif;
            destino.sdireccion = origen.sdireccion;
            destino.fechaNacimiento = origen.fechaNacimiento;
            destino.num_SS = origen.num_SS;
            destino.codpostal = origen.codpostal;
            destino.poblacion = origen.poblacion;
            destino.provincia = origen.provincia;
            destino.pais = origen.pais;
            destino.estadoCivil = origen.estadoCivil;
            destino.nacionalidad = origen.nacionalidad;
            // Example: copying an administrador to a consejero with the flag false carries cargo,
            // notaria, duracion, the dates and naturalezapoder; with the flag true the consejero
            // keeps its constructor values for all of these.
            if (!desdeOHaciaSocio)
            {
                destino.cargo = origen.cargo;
                destino.notaria = origen.notaria;
                destino.duracion = origen.duracion;
                destino.fechanombramiento = origen.fechanombramiento;
                destino.fechaVence = origen.fechaVence;
                destino.fechaCese = origen.fechaCese;
                destino.fechaPoder = origen.fechaPoder;
                destino.naturalezapoder = origen.naturalezapoder;
            }
            // Returns the same destino object it received, so the caller's new instance is what
            // reaches the DAO; members not set above keep whatever the constructor gave them.
            return destino;
        }

        #endregion
    }
}
