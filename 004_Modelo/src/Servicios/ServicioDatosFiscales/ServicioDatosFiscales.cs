/*
 * Passes list, lookup, create, update and delete requests for eight groups of per-client records
 * (IAE, Resultado, ImpSociedades, IRPF, BaseImp, IVA, IVAComp, Alquileres) straight through to one
 * DatosFiscalesDaoSqlServer held by the instance. Every call carries the same context of
 * instancia, numEmpresa and the contrario flag, and a single record is addressed by icodcli, fecha
 * and linea. Lists come back as untyped DataTables, while lookups return the typed entity of the
 * group. All deletes go through one DAO method, borrarElemento, which is routed by a Tipo value.
 * The only logic of its own is in the actualizar methods, which turn a change of date into a
 * delete of the old key followed by a create.
 */
using Modelo.DAOs.DatosFiscalesDao;
using Modelo.Entidades;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioDatosFiscales
{
    /// <summary>
    /// Servicio de datos fiscales.
    /// </summary>
    public class ServicioDatosFiscales
    {
        /// <summary>
        /// Built once with the service and shared by all its methods; the service holds no other
        /// state, so each service object has its own DAO instance.
        /// </summary>
        private readonly DatosFiscalesDaoSqlServer Dao = new DatosFiscalesDaoSqlServer();

        #region IAE

        /// <summary>
        /// Returns the DAO's DataTable as is; contrario is only passed through and chooses nothing
        /// in this class.
        /// </summary>
        public DataTable obtenerListaIAE(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerIAE(instancia, numEmpresa, icodcli, contrario);
        }

        /// <summary>
        /// Exact-key lookup by icodcli, fecha and linea; whatever the DAO returns when no row
        /// matches reaches the caller unchanged.
        /// </summary>
        public cliiae buscarIAE(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarIAE(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        /// <summary>
        /// Inserts through the DAO with no check here for an existing row under the same key.
        /// </summary>
        public void crearIAE(string instancia, int numEmpresa, cliiae elemento, bool contrario)
        {
            Dao.crearIAE(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra el de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarIAE(string instancia, int numEmpresa, DateTime fechaAnterior, cliiae elemento, bool contrario)
        {
            // DateTime equality compares ticks only, so a value that differs just in time of day
            // counts as a date change and takes the delete-and-create path, while one that differs
            // only in Kind counts as the same date.
            if (fechaAnterior == elemento.fecha)
            {
                // Same date means the key is unchanged, so the row is updated in place and the
                // method stops here.
                Dao.actualizarIAE(instancia, numEmpresa, elemento, contrario);
                return;
            }
            // Removes the old row by icodcli, fechaAnterior and the unchanged linea. Example:
            // linea 3 moved from date A to date B deletes (icodcli, A, 3) and then inserts
            // (icodcli, B, 3). The delete always runs before the create.
            Dao.borrarElemento(instancia, numEmpresa, elemento.icodcli, fechaAnterior, elemento.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IAE);
            // Inserts with all of elemento's current values, not just the new date.
            Dao.crearIAE(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// Tipo.IAE is the only thing that sends this shared delete to the IAE records; the same
        /// Tipo must be used in actualizarIAE.
        /// </summary>
        public void borrarIAE(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IAE);
        }

        #endregion

        #region Resultado

        /// <summary>
        /// Same pass-through as the IAE list, for the Resultado group.
        /// </summary>
        public DataTable obtenerListaResultado(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerResultados(instancia, numEmpresa, icodcli, contrario);
        }

        public cliresult buscarResultado(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarResultado(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearResultado(string instancia, int numEmpresa, cliresult elemento, bool contrario)
        {
            Dao.crearResultado(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra el de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarResultado(string instancia, int numEmpresa, DateTime fechaAnterior, cliresult elemento, bool contrario)
        {
            // Ticks-only date comparison, as in actualizarIAE.
            if (fechaAnterior == elemento.fecha)
            {
                Dao.actualizarResultado(instancia, numEmpresa, elemento, contrario);
                return;
            }
            // The Tipo for this group is named Resultados, plural, unlike the region and method
            // names.
            Dao.borrarElemento(instancia, numEmpresa, elemento.icodcli, fechaAnterior, elemento.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.Resultados);
            Dao.crearResultado(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// Must use the same Tipo.Resultados as the update path, or a date change and a plain
        /// delete would target different records.
        /// </summary>
        public void borrarResultado(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.Resultados);
        }

        #endregion

        #region ImpSociedades

        /// <summary>
        /// Pass-through list for the ImpSociedades group.
        /// </summary>
        public DataTable obtenerListaImpSociedades(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerImpSociedades(instancia, numEmpresa, icodcli, contrario);
        }

        public clisocie buscarImpSociedades(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarImpSociedades(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearImpSociedades(string instancia, int numEmpresa, clisocie elemento, bool contrario)
        {
            Dao.crearImpSociedades(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra el de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarImpSociedades(string instancia, int numEmpresa, DateTime fechaAnterior, clisocie elemento, bool contrario)
        {
            // Unchanged date keeps the key, so only the update runs.
            if (fechaAnterior == elemento.fecha)
            {
                Dao.actualizarImpSociedades(instancia, numEmpresa, elemento, contrario);
                return;
            }
            // This group's Tipo is the short name ImpSoc.
            Dao.borrarElemento(instancia, numEmpresa, elemento.icodcli, fechaAnterior, elemento.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.ImpSoc);
            Dao.crearImpSociedades(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// Delete routed with Tipo.ImpSoc, matching actualizarImpSociedades.
        /// </summary>
        public void borrarImpSociedades(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.ImpSoc);
        }

        #endregion

        #region IRPF

        /// <summary>
        /// Pass-through list for the IRPF group.
        /// </summary>
        public DataTable obtenerListaIRPF(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerIRPF(instancia, numEmpresa, icodcli, contrario);
        }

        public cliirpf buscarIRPF(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarIRPF(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearIRPF(string instancia, int numEmpresa, cliirpf elemento, bool contrario)
        {
            Dao.crearIRPF(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra el de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarIRPF(string instancia, int numEmpresa, DateTime fechaAnterior, cliirpf elemento, bool contrario)
        {
            // A time-of-day difference also counts as a new date here.
            if (fechaAnterior == elemento.fecha)
            {
                Dao.actualizarIRPF(instancia, numEmpresa, elemento, contrario);
                return;
            }
            // Old-key delete with Tipo.IRPF before the insert under the new date.
            Dao.borrarElemento(instancia, numEmpresa, elemento.icodcli, fechaAnterior, elemento.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IRPF);
            Dao.crearIRPF(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// Delete routed with Tipo.IRPF.
        /// </summary>
        public void borrarIRPF(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IRPF);
        }

        #endregion

        #region BaseImp

        /// <summary>
        /// The DAO method is named obtenerBasesImp, plural, while the service keeps the singular
        /// BaseImp.
        /// </summary>
        public DataTable obtenerListaBaseImp(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerBasesImp(instancia, numEmpresa, icodcli, contrario);
        }

        public clibase buscarBaseImp(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarBaseImp(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearBaseImp(string instancia, int numEmpresa, clibase elemento, bool contrario)
        {
            Dao.crearBaseImp(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra el de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarBaseImp(string instancia, int numEmpresa, DateTime fechaAnterior, clibase elemento, bool contrario)
        {
            // Date unchanged, so the update runs in place.
            if (fechaAnterior == elemento.fecha)
            {
                Dao.actualizarBaseImp(instancia, numEmpresa, elemento, contrario);
                return;
            }
            // The BaseImp group is deleted with Tipo.BaseImpComp, a name that differs from the
            // region's.
            Dao.borrarElemento(instancia, numEmpresa, elemento.icodcli, fechaAnterior, elemento.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.BaseImpComp);
            Dao.crearBaseImp(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// Same Tipo.BaseImpComp as the update path, so both deletes reach the same records.
        /// </summary>
        public void borrarBaseImp(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.BaseImpComp);
        }

        #endregion

        #region IVA

        /// <summary>
        /// Pass-through list; the DAO method here is obtenerIVAs.
        /// </summary>
        public DataTable obtenerListaIVA(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerIVAs(instancia, numEmpresa, icodcli, contrario);
        }

        public cliiva buscarIVA(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarIVA(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearIVA(string instancia, int numEmpresa, cliiva elemento, bool contrario)
        {
            Dao.crearIVA(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra el de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarIVA(string instancia, int numEmpresa, DateTime fechaAnterior, cliiva elemento, bool contrario)
        {
            // Ticks-only comparison, as in the other groups.
            if (fechaAnterior == elemento.fecha)
            {
                Dao.actualizarIVA(instancia, numEmpresa, elemento, contrario);
                return;
            }
            // Tipo.IVA routes the old-key delete to the IVA records, not the IVAComp ones.
            Dao.borrarElemento(instancia, numEmpresa, elemento.icodcli, fechaAnterior, elemento.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IVA);
            Dao.crearIVA(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// Delete routed with Tipo.IVA.
        /// </summary>
        public void borrarIVA(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IVA);
        }

        #endregion

        #region IVAComp

        /// <summary>
        /// Pass-through list for the IVAComp group.
        /// </summary>
        public DataTable obtenerListaIVAComp(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerIVAComp(instancia, numEmpresa, icodcli, contrario);
        }

        public cliivaco buscarIVAComp(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarIVAComp(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearIVAComp(string instancia, int numEmpresa, cliivaco elemento, bool contrario)
        {
            Dao.crearIVAComp(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave: si cambia, se borra el de la fecha anterior y se crea de nuevo.
        /// </summary>
        public void actualizarIVAComp(string instancia, int numEmpresa, DateTime fechaAnterior, cliivaco elemento, bool contrario)
        {
            // Unchanged date, so an in-place update.
            if (fechaAnterior == elemento.fecha)
            {
                Dao.actualizarIVAComp(instancia, numEmpresa, elemento, contrario);
                return;
            }
            // The Tipo for this group is spelled IVAcomp, with a lowercase c.
            Dao.borrarElemento(instancia, numEmpresa, elemento.icodcli, fechaAnterior, elemento.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IVAcomp);
            Dao.crearIVAComp(instancia, numEmpresa, elemento, contrario);
        }

        /// <summary>
        /// Same Tipo.IVAcomp as the update path.
        /// </summary>
        public void borrarIVAComp(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.IVAcomp);
        }

        #endregion

        #region Alquileres

        /// <summary>
        /// Unlike the other groups, the list method is named obtenerAlquileres rather than
        /// obtenerLista…
        /// </summary>
        public DataTable obtenerAlquileres(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            return Dao.obtenerAlquileres(instancia, numEmpresa, icodcli, contrario);
        }

        public clialquiler buscarAlquiler(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            return Dao.buscarAlquiler(instancia, numEmpresa, icodcli, fecha, linea, contrario);
        }

        public void crearAlquiler(string instancia, int numEmpresa, clialquiler alquiler, bool contrario)
        {
            Dao.crearAlquiler(instancia, numEmpresa, alquiler, contrario);
        }

        /// <summary>
        /// La fecha forma parte de la clave del alquiler: si cambia, se borra el de la fecha
        /// anterior y se crea de nuevo.
        /// </summary>
        public void actualizarAlquiler(string instancia, int numEmpresa, DateTime fechaAnterior, clialquiler alquiler, bool contrario)
        {
            // Same ticks-only date check as the other groups.
            if (fechaAnterior == alquiler.fecha)
            {
                Dao.actualizarAlquiler(instancia, numEmpresa, alquiler, contrario);
                return;
            }
            // Deletes the old rental by icodcli, fechaAnterior and linea with Tipo.Alquileres
            // before recreating it under alquiler.fecha.
            Dao.borrarElemento(instancia, numEmpresa, alquiler.icodcli, fechaAnterior, alquiler.linea, contrario, DatosFiscalesDaoSqlServer.Tipo.Alquileres);
            Dao.crearAlquiler(instancia, numEmpresa, alquiler, contrario);
        }

        /// <summary>
        /// Delete routed with Tipo.Alquileres, matching actualizarAlquiler.
        /// </summary>
        public void borrarAlquiler(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            Dao.borrarElemento(instancia, numEmpresa, icodcli, fecha, linea, contrario, DatosFiscalesDaoSqlServer.Tipo.Alquileres);
        }

        #endregion
    }
}
