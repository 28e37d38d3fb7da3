/*
 * Exposes article operations as wrappers around the articles DAO reached through
 * Factorias.FactoriaDAOs: creation, lookup by several keys, update, deletion, listings, price
 * records (preciosart), per-client tariffs (tarifasartcli) and PrestaShop id links. Most methods
 * pass their instance and company arguments straight to the DAO. On failure they log the exception
 * through LogManager and throw a new Exception carrying only a Spanish message, so callers see
 * that message while the detail stays in the log. A few methods add their own logic. Deletion
 * first asks the stock-movements service whether the article has movements, obtenerListaGrupos
 * seeds default group values when none exist, and inicializarPreciosArticulos rebuilds each
 * article's principal price from its own columns.
 */
using Modelo.Logs;
using Modelo.Servicios.ServicioComun.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioArticulos
{
    public partial class ServicioArticulos
    {
        /// <summary>
        /// Returns whatever integer the DAO's Create gives back. On any failure the full exception
        /// is logged against the instance, and the caller gets a new Exception with no inner
        /// exception, so the DAO error text survives only in the log.
        /// </summary>
        public int crearArticulo(string instancia, int numEmpresa, Entidades.articulos articulo)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.Create(instancia, numEmpresa, articulo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un artículo");
            }
        }

        /// <summary>
        /// Deletes an article only when the stock-movements service returns a non-null, empty table
        /// for it. In every other case the deletion is refused with ArticuloConMovsException.
        /// </summary>
        public void eliminarArticulo(string instancia, int numEmpresa, int idArticulo)
        {
            try
            {
                DataTable movimientos = Factorias.Servicios.ServicioMovimientosStock.obtenerMovimientosStockArticulo(instancia, numEmpresa, idArticulo);
                // A null table also falls into the else branch, so an unknown movement state
                // blocks deletion just as existing movements do. For example, 0 rows removes the
                // article, while 3 rows or null throws.
                if (movimientos != null && movimientos.Rows.Count == 0)
                    Factorias.FactoriaDAOs.ArticulosDAO.Remove(instancia, numEmpresa, idArticulo);
                else
                    throw new ArticuloConMovsException();
            }
            catch (ArticuloConMovsException e)
            {
                // Rethrown unchanged so it skips the general catch below. Without this clause the
                // refusal would be logged as unexpected and replaced by the generic deletion
                // message, and callers could not tell a blocked deletion from a failure.
                throw e;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un artículo");
            }
        }

        /// <summary>
        /// The next order value for an index is computed entirely in the DAO. This method shares
        /// its error message with the per-tab variant, so only the log shows which one failed.
        /// </summary>
        public int siguienteOrden(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.siguienteOrden(instancia, numEmpresa, indice);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar el siguiente orden de un articulo");
            }
        }

        /// <summary>
        /// Tab-keyed counterpart of siguienteOrden, taking a tab id instead of an index.
        /// </summary>
        public int siguienteOrdenPorPestaña(string instancia, int numEmpresa, int idPestaña)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.siguienteOrdenPorPestaña(instancia, numEmpresa, idPestaña);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar el siguiente orden de un articulo");
            }
        }

        /// <summary>
        /// There are two failure paths. InstanceNotFoundException from the DAO becomes "Artículo no
        /// encontrado", and any other exception becomes the generic search error. C# requires the
        /// specific catch to come before the general Exception catch.
        /// </summary>
        public Modelo.Entidades.articulos buscarArticulo(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.Find(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException e)
            {
                // Not-found cases are logged without the "Excepción no contemplada" prefix, which
                // keeps them apart from unexpected errors in the log.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Artículo no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un artículo");
            }
        }

        /// <summary>
        /// Same two-path error handling as buscarArticulo, but the DAO looks the article up by
        /// barcode string.
        /// </summary>
        public Modelo.Entidades.articulos buscarArticuloporCodBarras(string instancia, int numEmpresa, string codbarras)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.FindwithCodBarras(instancia, numEmpresa, codbarras);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Artículo no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un artículo");
            }
        }

        /// <summary>
        /// Same two-path error handling as buscarArticulo, with the DAO searching by reference
        /// string.
        /// </summary>
        public Modelo.Entidades.articulos buscarArticuloporReferencia(string instancia, int numEmpresa, string referencia)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.FindwithReferencia(instancia, numEmpresa, referencia);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Artículo no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un artículo");
            }
        }

        //Obtener artículo a partir del código del artículo
        public Modelo.Entidades.articulos buscarArticuloPorCodigo(string instancia, int numEmpresa, string codigo)
        {
            // Fixes the column name to "codigo" and the parameter type to DbType.String. Errors
            // are handled inside buscarArticuloPorCampo, so this wrapper has no try of its own.
            return buscarArticuloPorCampo(instancia, numEmpresa, DbType.String, "codigo", codigo);
        }

        //Obtener artículo a partir de cualquier campo, especificado por parámetros
        public Modelo.Entidades.articulos buscarArticuloPorCampo(string instancia, int numEmpresa, DbType tipo, string nomCampo, object valor)
        {
            // The column name and DbType go to the DAO untouched, so the caller must name a real
            // column and pick a DbType matching valor. Unlike its siblings, this method has no
            // not-found branch and logs through RecordError without the instance.
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.buscarArticuloPorCampo(instancia, numEmpresa, tipo, nomCampo, valor);
            }
            catch(Exception e)
            {
                // The field name is embedded in the log entry, which is the only place the failing
                // column is recorded. The caller's exception just says the search failed.
                LogManager.RecordError($"Error al buscar artículo por el campo {nomCampo}: {e.ToString()}");
                throw new Exception("Error al buscar un artículo");
            }
        }

        //Obtener artículo a partir del idPrestashop
        public Modelo.Entidades.articulos buscarArticuloporIdPrestashop(string instancia, int numEmpresa, long idPrestashop)
        {
            // Lookup by the long PrestaShop id stored on the article, with not-found and other
            // failures split as in buscarArticulo.
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.FindwithIdPrestashop(instancia, numEmpresa, idPrestashop);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Artículo no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un artículo por idPrestashop");
            }
        }

        /// <summary>
        /// Writes the article and then its family in two separate DAO calls, in that order. An
        /// exception from either call produces the same message, so the log must be checked to see
        /// which step failed.
        /// </summary>
        public void actualizarArticulo(string instancia, int numEmpresa, Modelo.Entidades.articulos articulo)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.Update(instancia, numEmpresa, articulo);
                Factorias.FactoriaDAOs.ArticulosDAO.ActualizarFamiliaArticulo(instancia, numEmpresa, articulo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un artículo");
            }
        }

        /// <summary>
        /// Listing for one index. obtenerTodosLosArticulos calls an overload of the same DAO method
        /// that takes no index.
        /// </summary>
        public System.Data.DataTable obtenerArticulos(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerArticulos(instancia, numEmpresa, indice);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los artículos");
            }
        }

        /// <summary>
        /// Index-based listing through the DAO's catalogued query. It shares its error message with
        /// obtenerArticulos.
        /// </summary>
        public System.Data.DataTable obtenerArticulosCatalogados(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerArticulosCatalogados(instancia, numEmpresa, indice);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los artículos");
            }
        }

        /// <summary>
        /// Calls the DAO's obtenerArticulos overload with no index argument.
        /// </summary>
        public System.Data.DataTable obtenerTodosLosArticulos(string instancia, int numEmpresa)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerArticulos(instancia, numEmpresa);
            }
            catch(Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Unlike most methods here, the original exception is rethrown with throw; after
                // logging. Callers therefore receive the DAO's own exception type and message
                // rather than a generic one.
                throw;
            }
        }

        public System.Data.DataTable obtenerArticulosPorPestaña(string instancia, int numEmpresa, int idPestana)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerArticulosPorPestaña(instancia, numEmpresa, idPestana);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los artículos");
            }
        }

        /// <summary>
        /// The six lista methods starting here have no try/catch, so any DAO exception reaches the
        /// caller unlogged and unwrapped. They take only the instance, not a company number.
        /// </summary>
        public List<String> obtenerListaGruposArticulos(string instancia)
        {
            return Factorias.FactoriaDAOs.ArticulosDAO.obtenerListaGruposArticulos(instancia);
        }

        public List<String> obtenerListaTiposArticulos(string instancia)
        {
            return Factorias.FactoriaDAOs.ArticulosDAO.obtenerListaTiposArticulos(instancia);
        }

        public List<String> obtenerListaFamiliasArticulos(string instancia)
        {
            return Factorias.FactoriaDAOs.ArticulosDAO.obtenerListaFamiliasArticulos(instancia);
        }

        public List<String> obtenerListaTallasArticulos(string instancia)
        {
            return Factorias.FactoriaDAOs.ArticulosDAO.obtenerListaTallasArticulos(instancia);
        }

        public List<String> obtenerListaColoresArticulos(string instancia)
        {
            return Factorias.FactoriaDAOs.ArticulosDAO.obtenerListaColoresArticulos(instancia);
        }

        public List<String> obtenerListaFormatosArticulos(string instancia)
        {
            return Factorias.FactoriaDAOs.ArticulosDAO.obtenerListaFormatosArticulos(instancia);
        }

        /// <summary>
        /// Logs with the two-argument RecordMessage overload, so the entry is not tagged with the
        /// instance even though instancia is at hand.
        /// </summary>
        public DataTable obtenerListaAlmacenes(string instancia, int numEmpresa)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerListaAlmacenes(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de almacenes");
            }
        }
        
        public DataTable obtenerAlarmas(string instancia, int numEmpresa)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerAlarmas(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las alarmas");
            }
        }

        /// <summary>
        /// Forwards id unchanged; the ranking of suppliers is done entirely in the DAO.
        /// </summary>
        public DataTable obtenerMejoresProveedores(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerMejoresProveedores(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los mejores proveedores");
            }
        }

        /// <summary>
        /// Returns the article group names. With multipleEmpresa set, groups are stored per company
        /// as user combo values for table "articulos" and field "tabsArticulos"; otherwise they
        /// come from the article service's group list. There is no try/catch, so failures propagate
        /// unlogged.
        /// </summary>
        public List<string> obtenerListaGrupos(string instancia, int numEmpresa)
        { 
            List<string> lGrupos = new List<string>();
            if (Configuracion.ObtenerConfiguracion.multipleEmpresa)
            {
                string campo = "tabsArticulos";
                string tabla = "articulos";

                lGrupos = Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, tabla, campo, false);
                // An empty result means the company has no stored groups, so defaults are created.
                // On later calls the stored values are found and nothing new is inserted.
                if (lGrupos.Count == 0)
                {
                    // A single combo object is reused for every insert. Each iteration overwrites
                    // tabla, campo and valor before saving, and the id returned by
                    // crearComboValoresUsu is written back onto the object.
                    Modelo.Entidades.combovaloresusu comboAux = new Entidades.combovaloresusu();
                    // The loop runs i from 1 to 15, creating Grupo1 through Grupo15 in that order,
                    // so exactly fifteen defaults are seeded.
                    for (int i = 1; i < 16; i++)
                    {
                        comboAux.tabla = tabla;
                        comboAux.campo = campo;
                        comboAux.valor = "Grupo" + i;
                        comboAux.id = Factorias.Servicios.ServicioComun.crearComboValoresUsu(instancia, numEmpresa, comboAux);
                        // The list receives the name just saved, so the first call returns the
                        // fifteen defaults directly without reading them back.
                        lGrupos.Add(comboAux.valor);
                    }
                }
            }
            else
                lGrupos = Factorias.Servicios.ServicioArticulos.obtenerListaGruposArticulos(instancia);

            return lGrupos;
        }

        /// <summary>
        /// Internal method that moves the articles of an old index to a tab id through a single DAO
        /// call. Failures are reported with the generic migration message.
        /// </summary>
        internal void migrarArticulosAPestaña(string instancia, int numEmpresa, int indiceAntiguo, int idPestanaNueva)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.migrarArticulosAPestaña(instancia, numEmpresa, indiceAntiguo, idPestanaNueva);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al migrar los artículos al nuevo sistema de pestañas");
            }
        }

        /// <summary>
        /// After logging it rethrows the original exception with throw; instead of wrapping it, as
        /// maxOrden also does.
        /// </summary>
        public int maxCodigo(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.maxCodigo(instancia, numEmpresa, indice);
            }
            catch(Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public int maxOrden(string instancia, int numEmpresa, int indice)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.maxOrden(instancia, numEmpresa, indice);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #region Carga y consulta de Principios Activos
        /// <summary>
        /// There are two overloads. This one returns the full table of active principles for the
        /// instance, and the other returns a string for one id. Neither is scoped by company, and
        /// both log without the instance.
        /// </summary>
        public DataTable ObtenerPrincipiosActivos(string instancia)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.ObtenerPrincipiosActivos(instancia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener lista de Principios Activos.");
            }
        }

        /// <summary>
        /// Returns the DAO's string for the given id; its content and format are decided by the
        /// DAO.
        /// </summary>
        public string ObtenerPrincipiosActivos(string instancia, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.ObtenerPrincipiosActivos(instancia, id);
            }
            catch(Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener Principios Activos.");
            }
        }
        #endregion

        /// <summary>
        /// Start of the preciosart methods, which create, update, delete, find and list price
        /// records. Apart from obtenerPreciosartArticulo, they log the raw exception text without
        /// the instance and throw a generic message.
        /// </summary>
        public int crearPreciosart(string instancia, int numEmpresa, Modelo.Entidades.preciosart preciosart)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.crearPreciosart(instancia, numEmpresa, preciosart);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear preciosart");
            }
        }

        public void actualizarPreciosart(string instancia, int numEmpresa, Modelo.Entidades.preciosart preciosart)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.actualizarPreciosart(instancia, numEmpresa, preciosart);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar preciosart");
            }
        }

        public void eliminarPreciosart(string instancia, int numEmpresa, int id)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.eliminarPreciosart(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar preciosart");
            }
        }

        public Modelo.Entidades.preciosart buscarPreciosart(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.buscarPreciosart(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar preciosart");
            }
        }

        /// <summary>
        /// Looks up the price flagged as principal for the given id. hacerPrecioPrincipal and
        /// inicializarPreciosArticulos change which price that is.
        /// </summary>
        public Modelo.Entidades.preciosart buscarPreciosartPrincipal(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.buscarPreciosartPrincipal(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el precio del articulo principal");
            }
        }

        /// <summary>
        /// Same kind of lookup as buscarPreciosartPrincipal, but also filtered by the client type
        /// string.
        /// </summary>
        public Modelo.Entidades.preciosart buscarPreciosartPorTipoCliente(string instancia, int numEmpresa, int id, string tipocliente)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.buscarPreciosartPorTipoCliente(instancia, numEmpresa, id, tipocliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el precio del articulo para el tipo de cliente");
            }
        }

        public System.Data.DataTable obtenerPreciosartArticulo(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerPreciosartArticulo(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The id is appended to the message, so this is the one preciosart error that
                // callers can trace back to a specific record.
                throw new Exception("Error al obtener los precios del artículo " + id);
            }
        }

        /// <summary>
        /// Marks idPrecio as principal for idArticulo in a single DAO call. Any demotion of a
        /// previous principal price happens in the DAO, not here.
        /// </summary>
        public void hacerPrecioPrincipal(string instancia, int numEmpresa, int idArticulo, int idPrecio)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.hacerPrecioPrincipal(instancia, numEmpresa, idArticulo, idPrecio);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al hacer precio principal");
            }
        }
        /// <summary>
        /// Passes the VAT value to the DAO unchanged. Its scale, percentage or fraction, is not
        /// checked here.
        /// </summary>
        public void cambiarPrecioConIva(string instancia, int numEmpresa, int idArticulo, double IVA)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.cambiarPrecioConIva(instancia, numEmpresa, idArticulo, IVA);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cambiar los precios con IVA de artículos");
            }
        }

        /// <summary>
        /// Rebuilds the principal price of every article returned by obtenerTodosArticulos. For
        /// each row it deletes the existing principal price, then creates "Precio 1" with principal
        /// = 1 from the row's margin, sale price and cost price columns.
        /// </summary>
        public void inicializarPreciosArticulos(string instancia, int numEmpresa)
        {
            try
            {
                // One preciosart instance is reused for every row, so any field that must differ
                // per article has to be assigned inside the loop.
                Entidades.preciosart precioAux = new Entidades.preciosart();
                DataTable articulos = Factorias.FactoriaDAOs.ArticulosDAO.obtenerTodosArticulos(instancia, numEmpresa);
                foreach(DataRow fila in articulos.Rows)
                {
                    precioAux.idarticulo        = Convert.ToInt32(fila["id"]);
                    // Deleting before creating keeps the newly created principal price out of
                    // reach of this deletion.
                    Factorias.FactoriaDAOs.ArticulosDAO.eliminarPrecioPrincipal(instancia, numEmpresa, precioAux.idarticulo);
                    // Each price column is copied from the article row through the matching
                    // nullable converter: double for margen and pormargen, decimal for the three
                    // prices, and int for tipomargen.
                    precioAux.margen            = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(fila["margen"]);
                    precioAux.preciovenSI       = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenSI"]);
                    precioAux.preciovenI        = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenI"]);
                    precioAux.preciocoste       = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["preciocoste"]);
                    precioAux.tipomargen        = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tipomargen"]);
                    precioAux.pormargen         = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(fila["pormargen"]);
                    precioAux.descripcion       = "Precio 1";
                    precioAux.principal         = 1;
                    // There is no per-row try, so the first article that fails stops the loop and
                    // the outer catch reports a generic error.
                    Factorias.FactoriaDAOs.ArticulosDAO.crearPreciosart(instancia, numEmpresa, precioAux);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al inicializar los precios de los artículos");
            }
        }

        /// <summary>
        /// Returns the supplier price table for one article, with the raw exception logged on
        /// failure.
        /// </summary>
        public System.Data.DataTable ObtenerPreciosArticulosProvedor(string instancia, int numEmpresa, int idArticulo)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.ObtenerPreciosArticulosProvedor(instancia, numEmpresa, idArticulo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener articulos de proveedor");
            }
        }

        /// <summary>
        /// Stores the long PrestaShop id on the article with the given id.
        /// </summary>
        public void actualizarArticuloConIdPrestashop(string instancia, int numEmpresa, int id, long idPrestashop)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.actualizarArticuloConIdPrestashop(instancia, numEmpresa, id, idPrestashop);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar idPrestashop en artículo");
            }
        }

        /// <summary>
        /// Same as the article variant but targets a combination record. Both share one error
        /// message, so the log is needed to know which failed.
        /// </summary>
        public void actualizarCombinacionConIdPrestashop(string instancia, int numEmpresa, int id, long idPrestashop)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.actualizarCombinacionConIdPrestashop(instancia, numEmpresa, id, idPrestashop);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar idPrestashop en artículo");
            }
        }

        /// <summary>
        /// Searches combinations by reference and returns the match as an articulos entity. Unlike
        /// buscarArticuloporReferencia, it has no separate not-found branch.
        /// </summary>
        public Entidades.articulos buscarCombinacionPorReferencia(string instancia, int numEmpresa, string referencia)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.buscarCombinacionPorReferencia(instancia, numEmpresa, referencia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar idPrestashop en artículo");
            }
        }
        /// <summary>
        /// Per-client tariff records follow the same DAO delegation and error pattern as the
        /// preciosart methods.
        /// </summary>
        public int crearTarifasartcli(string instancia, int numEmpresa, Modelo.Entidades.tarifasartcli tarifasartcli)
        { 
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.crearTarifasartcli(instancia, numEmpresa, tarifasartcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear tarifasartcli");
            }
        }

        public void actualizarTarifasartcli(string instancia, int numEmpresa, Modelo.Entidades.tarifasartcli tarifasartcli)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.actualizarTarifasartcli(instancia, numEmpresa, tarifasartcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar tarifasartcli");
            }
        }

        public void eliminarTarifasartcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.eliminarTarifasartcli(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar tarifasartcli");
            }
        }

        public Modelo.Entidades.tarifasartcli buscarTarifasartcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.buscarTarifasartcli(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar tarifasartcli");
            }
        }

        /// <summary>
        /// Overload that finds the tariff by article id and client code rather than by the tariff's
        /// own id.
        /// </summary>
        public Modelo.Entidades.tarifasartcli buscarTarifasartcli(string instancia, int numEmpresa, int idart, int icodcli)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.buscarTarifasartcli(instancia, numEmpresa, idart, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar la tarifa el artículo del cliente");
            }
        }

        public System.Data.DataTable obtenerTarifasartArticulo(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerTarifasartArticulo(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las tarifas del artículo " + id);
            }
        }

        /// <summary>
        /// Lists tariffs by client id, while obtenerTarifasartArticulo lists them by article id.
        /// Both append the id to their error message.
        /// </summary>
        public System.Data.DataTable obtenerTarifasartCliente(string instancia, int numEmpresa, int id)
        {
            try
            {
                return Factorias.FactoriaDAOs.ArticulosDAO.obtenerTarifasartCliente(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las tarifas del cliente " + id);
            }
        }
        /// <summary>
        /// Tariff counterpart of cambiarPrecioConIva, taking the same article id and VAT value.
        /// </summary>
        public void cambiarTarifaConIva(string instancia, int numEmpresa, int idArticulo, double IVA)
        {
            try
            {
                Factorias.FactoriaDAOs.ArticulosDAO.cambiarTarifaConIva(instancia, numEmpresa, idArticulo, IVA);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al cambiar las tarifas con IVA de artículos");
            }
        }
    }
}
