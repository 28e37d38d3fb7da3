/*
 * Works with per-mutua tab settings, mostly by passing calls straight to the DAO in
 * pestanasActuMutuaDao and turning any failure into a logged, generic exception. The one method
 * with its own logic works out which tab ids to hide for a client. It starts from the client's
 * hidden tabs and adds a parent when setVisibilidadPadre finds all of that parent's predefined
 * children hidden. It then adds the parent's category when setVisibilidadCategorias finds all of
 * the category's predefined children among the parents gathered so far. Both checks ask
 * ServicioHistorial for the predefined children of an id.
 */
using Modelo.DAOs.PestanasActuMutuaDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioPestanasActuMutua
{
    public class ServicioPestanasActuMutua
    {
        /// <summary>
        /// Taken from FactoriaDAOs when the service is created and used by every delegating method.
        /// </summary>
        private pestanasActuMutuaDaoSqlServer pestanasActuMutuaDao = FactoriaDAOs.PestanasActuMutuaDao;

        /// <summary>
        /// Returns the DAO's int result unchanged.
        /// </summary>
        public int crearPestanasactumutua(string instancia, int numEmpresa, pestanasActuMutua pestanasActuMutua)
        {
            try
            {
                return this.pestanasActuMutuaDao.crearPestanasactumutua(instancia, numEmpresa, pestanasActuMutua);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear pestanasActuMutua");
            }
        }

        public void actualizarPestanasactumutua(string instancia, int numEmpresa, pestanasActuMutua pestanasActuMutua)
        {
            try
            {
                this.pestanasActuMutuaDao.actualizarPestanasactumutua(instancia, numEmpresa, pestanasActuMutua);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar pestanasActuMutua");
            }
        }

        public void eliminarPestanasactumutua(string instancia, int numEmpresa, int id)
        {
            try
            {
                this.pestanasActuMutuaDao.eliminarPestanasactumutua(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar pestanasActuMutua");
            }
        }

        public pestanasActuMutua buscarPestanasactumutua(string instancia, int numEmpresa, int id)
        {
            try
            {
                return this.pestanasActuMutuaDao.buscarPestanasactumutua(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {

                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar pestanasActuMutua");
            }
        }

        public DataTable obtenerPestanasActuMutuaCliente(string instancia, int numempresa, int icodpac)
        {
            try
            {
                return this.pestanasActuMutuaDao.obtenerPestanasActuMutuaCliente(instancia, numempresa, icodpac);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar pestanasActuMutua de un Cliente");
            }
        }

        /// <summary>
        /// Example: parent 10 has predefined children 11 and 12, and the client hides both. At row
        /// 11 the parent check finds 2 predefined and 2 hidden, so 10 is added and its predefined
        /// record gathered. At row 12, 10 is already listed and is skipped. The result holds the
        /// client's hidden ids first, then parents and categories in the order they were found.
        /// </summary>
        public List<int> obtenerPestanasOcultasActuMutuaCliente(string instancia, int numempresa, int icodpac)
        {
            try
            {
                List<pestanasActuMutua> pestanasactumutua = pestanasActuMutuaDao.obtenerPestanasOcultasActuMutuaCliente(instancia, numempresa, icodpac);
                // idpestana.Value throws on a row without a tab id, and that surfaces here as the
                // generic exception.
                List<int> idPestanasOcultas = pestanasactumutua.Select(p => p.idpestana.Value).ToList();

                // Parents gathered so far, passed to the category check; each parent enters once
                // because of the Contains guard.
                List<actuaciPestana> pestanasPredefinidas = new List<actuaciPestana>();
                foreach(pestanasActuMutua pestMutua in pestanasactumutua)
                {
                    // The parent check, with its query, runs for every row that has a parent,
                    // before the duplicate test, since && evaluates left to right.
                    if (pestMutua.padre.HasValue && !this.setVisibilidadPadre(instancia, pestanasactumutua, pestMutua.padre.Value) && !idPestanasOcultas.Contains(pestMutua.padre.Value))
                    {
                        idPestanasOcultas.Add(pestMutua.padre.Value);
                        #region  Categorias
                        // The predefined record supplies the parent's own padre, which is the
                        // category id checked next.
                        actuaciPestana actuacionPredefinida = Modelo.Factorias.Servicios.ServicioHistorial.buscarTipoActuacionPredefinida(instancia, pestMutua.padre.Value);
                        pestanasPredefinidas.Add(actuacionPredefinida);
                        // Second level, the category. It is hidden only when all of its predefined
                        // children have been gathered as hidden parents; it is judged again each
                        // time one is gathered, so the last one hides it.
                        if (actuacionPredefinida.padre.HasValue && !this.setVisibilidadCategorias(instancia, pestanasPredefinidas, actuacionPredefinida.padre.Value) && !idPestanasOcultas.Contains(actuacionPredefinida.padre.Value))
                        {
                            idPestanasOcultas.Add(actuacionPredefinida.padre.Value);
                        }
                        #endregion
                    }
                }

                return idPestanasOcultas;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar pestanasActuMutua de un Cliente");
            }
        }

        public DataTable ObtenerListaPestanaActuMutua(string instancia, int numempresa)
        {
            try
            {
                return this.pestanasActuMutuaDao.ObtenerListaPestanaActuMutua(instancia, numempresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar pestanasActuMutua de la empresa");
            }
        }

        /// <summary>
        /// Returns false, meaning the parent should be hidden, when there are no more predefined
        /// children than hidden children. For example, 3 predefined and 3 hidden gives false.
        /// </summary>
        private bool setVisibilidadPadre(string instancia, List<pestanasActuMutua> pestanas, int idPadre)
        {
            bool bVisibilidad = true;

            // A parent with no predefined children gives a count of 0 here, so any hidden child
            // makes the check return false.
            List<actuaciPestana> pestanasPredefinidasHijas = Modelo.Factorias.Servicios.ServicioHistorial.obtenerListaTiposActuacionPredefinida(instancia, idPadre);
            // The nullable padre is compared to the int, so rows without a parent never match. A
            // child hidden by several of the client's mutuas comes once per mutua, so it counts once.
            List<pestanasActuMutua> pestanasHijas = pestanas.Where(x => x.padre == idPadre).ToList();
            if (pestanasPredefinidasHijas.Count <= pestanasHijas.Select(x => x.idpestana).Distinct().Count())
            {
                return false;
            }

            return bVisibilidad;
        }

        /// <summary>
        /// Applies the same rule one level up: false when the category has no more predefined
        /// children than gathered parents under it. Example: 2 predefined and 1 gathered gives
        /// true; gathering the second gives false.
        /// </summary>
        private bool setVisibilidadCategorias(string instancia, List<actuaciPestana> pestanas, int idPadre)
        {
            bool bVisibilidad = true;

            List<actuaciPestana> pestanasPredefinidasHijas = Modelo.Factorias.Servicios.ServicioHistorial.obtenerListaTiposActuacionPredefinida(instancia, idPadre);
            // No Distinct is needed here, because the gathered list holds each parent once.
            List<actuaciPestana> pestanasHijas = pestanas.Where(x => x.padre == idPadre).ToList();
            if (pestanasPredefinidasHijas.Count <= pestanasHijas.Count)
            {
                return false;
            }

            return bVisibilidad;
        }

        /// <summary>
        /// Returns the DAO's result as is, with no check for a missing link.
        /// </summary>
        public pestanasActuMutua buscarpPestanaPredefAsociada(string instancia, int numEmpresa, int idPestana)
        {
            try
            {
                return this.pestanasActuMutuaDao.buscarpPestanaPredefAsociada(instancia, numEmpresa, idPestana);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar pestaña asociada");
            }
        }

        /// <summary>
        /// Returns the DAO's int result; eliminarAsociacionPestanaPredefAMutua removes a link by
        /// its id.
        /// </summary>
        public int asociarPestanaPredefAMutua(string instancia, int numEmpresa, int idPestana, int icodmutua)
        {
            try
            {
                return this.pestanasActuMutuaDao.asociarPestanaPredefAMutua(instancia, numEmpresa, idPestana, icodmutua);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al asociar la Pestaña a la mutua");
            }
        }
        public void eliminarAsociacionPestanaPredefAMutua(string instancia, int numEmpresa, int id)
        {
            try
            {
                this.pestanasActuMutuaDao.eliminarAsociacionPestanaPredefAMutua(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar asociación la Pestaña a la mutua");
            }
        }
    }
}
