/*
 * Service layer for personal file records (persoX) and their links to expedientes, opposing
 * parties, third parties, peritos and talleres. Every method forwards to the one
 * FicherosPersonalesDaoSqlServer held in a field, passing the instance name and company number
 * through unchanged, so the data layer alone decides which database and rows are touched. A
 * handful of methods catch any exception, write its full text to LogManager and throw a new
 * exception with a fixed Spanish message, so callers lose the original type and stack. The rest
 * have no try/catch and let data-layer exceptions reach the caller as they are.
 */
using System.Collections.Generic;
using Modelo.DAOs.FicherosPersonalesDao;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioFicherosPersonales
{
    /// <summary>
    /// Servicio de ficheros personales (persoX) y sus relaciones con expedientes.
    /// </summary>
    public class ServicioFicherosPersonales
    {
        /// <summary>
        /// Taken once from FactoriaDAOs when the service is constructed and shared by every method
        /// of this instance; all behaviour below depends on this one object.
        /// </summary>
        FicherosPersonalesDaoSqlServer FicherosPersonalesDao = FactoriaDAOs.FicherosPersonalesDAO;

        /// <summary>
        /// Returns the int the data layer gives for the new record. On failure only the log keeps
        /// the detail, and callers see a plain Exception with a fixed message and no inner
        /// exception.
        /// </summary>
        public int crearFicheroPersonal(string instancia, int numEmpresa, persoX fichero, int numFichero)
        {
            try
            {
                return FicherosPersonalesDao.crearFicheroPersonal(instancia, numEmpresa, fichero, numFichero);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear fichero personal");
            }
        }

        /// <summary>
        /// Generic lookup that lets the caller pick the concrete persoX subtype to materialise.
        /// Unlike the non-generic overload below, it has no try/catch, so data-layer exceptions are
        /// neither logged here nor replaced.
        /// </summary>
        public T buscarFicheroPersonal<T>(string instancia, int numEmpresa, int codigo, int numFichero) where T : persoX, new()
        {
            return FicherosPersonalesDao.buscarFicheroPersonal<T>(instancia, numEmpresa, codigo, numFichero);
        }

        /// <summary>
        /// Non-generic lookup typed as the base persoX; any failure is logged and replaced by a
        /// fixed-message exception.
        /// </summary>
        public persoX buscarFicheroPersonal(string instancia, int numEmpresa, int codigo, int numFichero)
        {
            try
            {
                return FicherosPersonalesDao.buscarFicheroPersonal(instancia, numEmpresa, codigo, numFichero);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar fichero personal");
            }
        }

        /// <summary>
        /// inumexp and iyear are nullable and are forwarded as given, so a null reaches the data
        /// layer untouched; soloConCorreo is likewise only forwarded, and its filtering is done
        /// there.
        /// </summary>
        public DataTable obtenerListaFicheroPersonalCorreo(string instancia, int numEmpresa, int numFichero, int? inumexp, int? iyear, bool soloConCorreo)
        {
            try
            {
                return FicherosPersonalesDao.obtenerListaFicheroPersonalCorreo(instancia, numEmpresa, numFichero, inumexp, iyear, soloConCorreo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de fichero personal");
            }
        }

        /// <summary>
        /// Same shape as the personal file list above but for peritos, with no numFichero argument,
        /// and the same log-and-replace handling.
        /// </summary>
        public DataTable obtenerListaPeritosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            try
            {
                return FicherosPersonalesDao.obtenerListaPeritosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de peritos");
            }
        }

        /// <summary>
        /// This four-argument overload covers the whole expediente; the overload below narrows the
        /// result to one actuación by fechaact and linea.
        /// </summary>
        public DataTable infoFicherosPersonalesAndExpRelDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return FicherosPersonalesDao.infoFicherosPersonalesAndExpRelDeExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los ficheros personales de los expedientes relacionados");
            }
        }

        /// <summary>
        /// Ficheros personales relacionados con la actuación del expediente dada por fecha y línea.
        /// </summary>
        public DataTable infoFicherosPersonalesAndExpRelDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaact, int linea)
        {
            try
            {
                // Calls a different data-layer method from the four-argument overload, one that
                // also takes the actuación's fechaact and linea.
                return FicherosPersonalesDao.infoRelSegexpConFicherosPersonalesAndExpRelDeExpediente(instancia, numEmpresa, inumexp, iyear, fechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los ficheros personales de la actuación");
            }
        }

        /// <summary>
        /// From here on the methods are thin pass-throughs with no try/catch, so data-layer
        /// exceptions reach the caller with their original type and stack trace.
        /// </summary>
        public void actualizarFicheroPersonal(string instancia, int numEmpresa, persoX fichero, int numFichero)
        {
            FicherosPersonalesDao.actualizarFicheroPersonal(instancia, numEmpresa, fichero, numFichero);
        }

        public int actualizarPerito(string instancia, int numEmpresa, peritos perito)
        {
            return FicherosPersonalesDao.actualizarPerito(instancia, numEmpresa, perito);
        }

        public void actualizarTaller(string instancia, int numEmpresa, talleres taller)
        {
            FicherosPersonalesDao.actualizarTaller(instancia, numEmpresa, taller);
        }

        /// <summary>
        /// Returns the cliecontPerso1 handed back by the data layer, whereas
        /// borrarFicheroPersonalAContrario below returns nothing.
        /// </summary>
        public cliecontPerso1 anhadirFicheroPersonalAContrario(string instancia, int numEmpresa, cliecontPerso1 rel, int numFichero)
        {
            return FicherosPersonalesDao.anhadirFicheroPersonalAContrario(instancia, numEmpresa, rel, numFichero);
        }

        public int anhadirFicheroPersonalAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codigo, int numFichero)
        {
            return FicherosPersonalesDao.anhadirFicheroPersonalAExpediente(instancia, numEmpresa, inumexp, iyear, codigo, numFichero);
        }

        /// <summary>
        /// num_referencia is forwarded as given; the five-argument overloads further down call the
        /// same data-layer method with null in its place.
        /// </summary>
        public int anhadirPeritoAExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear, int codigo, string num_referencia)
        {
            return FicherosPersonalesDao.anhadirPeritoAExpediente(instancia, numeroEmpresa, inumexp, iyear, codigo, num_referencia);
        }

        public int anhadirTallerAExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear, int codigo, string num_referencia)
        {
            return FicherosPersonalesDao.anhadirTallerAExpediente(instancia, numeroEmpresa, inumexp, iyear, codigo, num_referencia);
        }

        /// <summary>
        /// Returns the DataTable the data layer produces for this delete, unchanged.
        /// </summary>
        public DataTable borrarExpedientesFicheroPersonalPorCodigo(string instancia, int numEmpresa, int numFichero, int inumexp, int iyear, int codigo)
        {
            return FicherosPersonalesDao.borrarExpedientesFicheroPersonalPorCodigo(instancia, numEmpresa, numFichero, inumexp, iyear, codigo);
        }

        /// <summary>
        /// throwIfNotExists is forwarded unchanged; its default of true applies whenever a caller
        /// omits it.
        /// </summary>
        public void borrarFicheroPersonal(string instancia, int numEmpresa, int codigo, int numFichero, bool throwIfNotExists = true)
        {
            FicherosPersonalesDao.borrarFicheroPersonal(instancia, numEmpresa, codigo, numFichero, throwIfNotExists);
        }

        public void borrarFicheroPersonalAContrario(string instancia, int numEmpresa, cliecontPerso1 rel, int numFichero)
        {
            FicherosPersonalesDao.borrarFicheroPersonalAContrario(instancia, numEmpresa, rel, numFichero);
        }

        /// <summary>
        /// T is only forwarded to the data layer as the relation type to query; this method neither
        /// creates nor inspects a T.
        /// </summary>
        public DataTable obtenerListaContrarios<T>(string instancia, int numEmpresa, int codigo) where T : class, new()
        {
            return FicherosPersonalesDao.obtenerListaContrarios<T>(instancia, numEmpresa, codigo);
        }

        public bool existeContrario<T>(string instancia, int numEmpresa, int codigo, int icodclicon) where T : class, new()
        {
            return FicherosPersonalesDao.existeContrario<T>(instancia, numEmpresa, codigo, icodclicon);
        }

        /// <summary>
        /// Quita la relación (expperDn) de la línea del expediente con el fichero personal.
        /// </summary>
        public int borrarEnlaceFicheroPersonalExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int numFichero, int codigo)
        {
            return FicherosPersonalesDao.borrarExpperDX(instancia, numEmpresa, inumexp, iyear, linea, numFichero, codigo);
        }

        /// <summary>
        /// Guarda la relación (expperDn) del expediente con el fichero personal: la actualiza si ya existe su línea y si no la crea.
        /// </summary>
        public int anhadirActualizarFicheroPersonalAExpediente(string instancia, int numEmpresa, expperDX relacion, int numFichero)
        {
            // Codigo is not part of the lookup, only INumExp, IYear and Linea, so an existing line
            // is updated even when it points to another record. For example, a relacion with
            // INumExp 12, IYear 2020 and Linea 3 goes to actualizarExpperDX if that line exists
            // and to crearExpperDX if not, and whichever int that call returns is the result.
            if (FicherosPersonalesDao.obtenerExpperDX(instancia, numEmpresa, relacion.INumExp, relacion.IYear, relacion.Linea, numFichero) != null)
                return FicherosPersonalesDao.actualizarExpperDX(instancia, numEmpresa, relacion, numFichero);
            return FicherosPersonalesDao.crearExpperDX(instancia, numEmpresa, relacion, numFichero);
        }

        public void borrarPerito(string instancia, int numEmpresa, int codigo)
        {
            FicherosPersonalesDao.borrarPerito(instancia, numEmpresa, codigo);
        }

        /// <summary>
        /// Takes the expediente key as well as codigo, while borrarPerito above takes only codigo;
        /// the taller pair below follows the same split.
        /// </summary>
        public void borrarPeritoExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear, int codigo)
        {
            FicherosPersonalesDao.borrarPeritoExpediente(instancia, numeroEmpresa, inumexp, iyear, codigo);
        }

        public void borrarTaller(string instancia, int numEmpresa, int codigo)
        {
            FicherosPersonalesDao.borrarTaller(instancia, numEmpresa, codigo);
        }

        public void borrarTallerExpediente(string instancia, int numeroEmpresa, int inumexp, int iyear, int codigo)
        {
            FicherosPersonalesDao.borrarTallerExpediente(instancia, numeroEmpresa, inumexp, iyear, codigo);
        }

        public peritos buscarPerito(string instancia, int numEmpresa, int codigo)
        {
            return FicherosPersonalesDao.buscarPerito(instancia, numEmpresa, codigo);
        }

        public talleres buscarTaller(string instancia, int numEmpresa, int codigo)
        {
            return FicherosPersonalesDao.buscarTaller(instancia, numEmpresa, codigo);
        }

        public int crearPerito(string instancia, int numEmpresa, peritos perito)
        {
            return FicherosPersonalesDao.crearPerito(instancia, numEmpresa, perito);
        }

        public int crearTaller(string instancia, int numEmpresa, talleres taller)
        {
            return FicherosPersonalesDao.crearTaller(instancia, numEmpresa, taller);
        }

        public DataTable infoFicheroPersonalAndExpRel(string instancia, int numEmpresa, int inumexp, int iyear, int codigo)
        {
            return FicherosPersonalesDao.infoFicheroPersonalAndExpRel(instancia, numEmpresa, inumexp, iyear, codigo);
        }

        public DataTable obtenerListaFicheroPersonal(string instancia, int numEmpresa, int numFichero)
        {
            return FicherosPersonalesDao.obtenerListaFicheroPersonal(instancia, numEmpresa, numFichero);
        }

        /// <summary>
        /// filtroAdicional defaults to null and is forwarded as given; the taller list below has
        /// the same optional argument.
        /// </summary>
        public DataTable obtenerListaPeritos(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            return FicherosPersonalesDao.obtenerListaPeritos(instancia, numEmpresa, filtroAdicional);
        }

        public DataTable obtenerListaTaller(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            return FicherosPersonalesDao.obtenerListaTaller(instancia, numEmpresa, filtroAdicional);
        }

        public DataTable obtenerTalleresDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            return FicherosPersonalesDao.obtenerTalleresDeExpediente(instancia, numEmpresa, inumexp, iyear);
        }

        /// <summary>
        /// Five-argument overload: passes null for num_referencia to the same data-layer call as
        /// the six-argument version, and anhadirTallerAExpediente below does the same for talleres.
        /// </summary>
        public int anhadirPeritoAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codigo)
        {
            return FicherosPersonalesDao.anhadirPeritoAExpediente(instancia, numEmpresa, inumexp, iyear, codigo, null);
        }

        public int anhadirTallerAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codigo)
        {
            return FicherosPersonalesDao.anhadirTallerAExpediente(instancia, numEmpresa, inumexp, iyear, codigo, null);
        }

        /// <summary>
        /// Terceros (fichas de clientes) relacionados con el registro codigo del fichero personal cuya
        /// tabla de relación es T (por ejemplo clipersod1). Devuelve null si no tiene ninguno.
        /// </summary>
        public DataTable obtenerListaTerceros<T>(string instancia, int numEmpresa, int codigo) where T : class, new()
        {
            return FicherosPersonalesDao.obtenerListaTerceros<T>(instancia, numEmpresa, codigo);
        }

        /// <summary>
        /// The whole relation object is handed to the data layer; nothing here reads or checks its
        /// fields.
        /// </summary>
        public void anhadirTercero<T>(string instancia, int numEmpresa, T relacion) where T : IGenericEntity, new()
        {
            FicherosPersonalesDao.anhadirTercero<T>(instancia, numEmpresa, relacion);
        }

        /// <summary>
        /// Identifies the link to remove by codigo and icodcli rather than by an entity instance as
        /// anhadirTercero does.
        /// </summary>
        public void eliminarTercero<T>(string instancia, int numEmpresa, int codigo, int icodcli) where T : IGenericEntity, new()
        {
            FicherosPersonalesDao.eliminarTercero<T>(instancia, numEmpresa, codigo, icodcli);
        }

        /// <summary>
        /// The extra class constraint means the returned T may be null; this method returns
        /// whatever the data layer gives.
        /// </summary>
        public T buscarTercero<T>(string instancia, int numEmpresa, int codigo, int icodcli) where T : class, IGenericEntity, new()
        {
            return FicherosPersonalesDao.buscarTercero<T>(instancia, numEmpresa, codigo, icodcli);
        }
    }
}
