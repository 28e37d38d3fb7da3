/*
 * Builds the general fields of the article form and applies the saved company layout to them.
 * CamposDefecto creates fresh CampoFicha objects on every call, keyed by CamposArticulo.
 * CargarConfiguracion overwrites their visible and orden values from the stored rows for the
 * COMUN_ARTICULO_FICHA panel and returns them sorted by orden. ObtenerListaNombreCampos reuses the
 * same defaults only to pair each field id with its label, so a change to CamposDefecto affects
 * both methods.
 */
using System.Collections.Generic;
using System.Linq;
using Modelo.Contexto;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;

namespace Modelo.Configuracion
{
    /// <summary>
    /// Campos de los datos generales de la ficha de artículo (panel COMUN_ARTICULO_FICHA). El nombre
    /// de cada campo es el de la columna de articulos que carga y guarda, salvo los calculados
    /// (familia, subfamilia y nombre del proveedor).
    /// </summary>
    public static class VisualizacionArticulo
    {
        /// <summary>
        /// The numeric values are the field ids kept in the visualization rows. CargarConfiguracion
        /// casts each row's idCampo to this enum, and ObtenerListaNombreCampos casts these values
        /// to IdCampos, so renumbering a member breaks the match with rows already saved.
        /// </summary>
        public enum CamposArticulo
        {
            codigo = 2401001,
            referencia = 2401002,
            descripcion = 2401003,
            codigobarras = 2401004,
            nomfamilia = 2401005,
            nomsubfamilia = 2401006,
            nombreproveedor = 2401007,
            descatalogado = 2401008,
            unidad = 2401009,
            ubicacion = 2401010,
            preciocoste = 2401011,
            tipomargen = 2401012,
            pormargen = 2401013,
            iva = 2401014,
            preciovenSI = 2401015,
            preciovenI = 2401016,
        }

        /// <summary>
        /// Because every call builds new CampoFicha objects, the visible and orden values written
        /// by CargarConfiguracion never carry over into the next call or into the label list.
        /// </summary>
        private static Dictionary<CamposArticulo, CampoFicha> CamposDefecto()
        {
            // orden++ hands out 0, 1, 2 and so on in the order the entries are written, so codigo
            // gets 0 and preciovenI gets 15, and reordering the lines changes the default order.
            int orden = 0;
            return new Dictionary<CamposArticulo, CampoFicha>
            {
                { CamposArticulo.codigo, new CampoFicha("codigo", "Código", TipoCampo.texto, 1, orden++) },
                { CamposArticulo.referencia, new CampoFicha("referencia", "Referencia", TipoCampo.texto, 1, orden++) },
                { CamposArticulo.descripcion, new CampoFicha("descripcion", "Descripción", TipoCampo.texto, 2, orden++) },
                { CamposArticulo.codigobarras, new CampoFicha("codigobarras", "Código de barras", TipoCampo.texto, 1, orden++) },
                { CamposArticulo.nomfamilia, new CampoFicha("idfamilia", "Familia", TipoCampo.combo, 1, orden++) },
                { CamposArticulo.nomsubfamilia, new CampoFicha("idsubfamilia", "Subfamilia", TipoCampo.combo, 1, orden++) },
                { CamposArticulo.nombreproveedor, new CampoFicha("codprove", "Proveedor", TipoCampo.texto, 1, orden++) },
                { CamposArticulo.descatalogado, new CampoFicha("descatalogado", "Estado", TipoCampo.combo, 1, orden++) },
                { CamposArticulo.unidad, new CampoFicha("unidad", "Unidad", TipoCampo.texto, 1, orden++) },
                { CamposArticulo.ubicacion, new CampoFicha("ubicacion", "Ubicación", TipoCampo.texto, 1, orden++) },
                { CamposArticulo.preciocoste, new CampoFicha("preciocoste", "Precio de coste", TipoCampo.money, 1, orden++) },
                { CamposArticulo.tipomargen, new CampoFicha("tipomargen", "Tipo de margen", TipoCampo.combo, 1, orden++) },
                { CamposArticulo.pormargen, new CampoFicha("pormargen", "% Margen", TipoCampo.numeroNoEntero, 1, orden++) },
                { CamposArticulo.iva, new CampoFicha("iva", "% IVA", TipoCampo.numeroNoEntero, 1, orden++) },
                { CamposArticulo.preciovenSI, new CampoFicha("preciovenSI", "Precio sin IVA", TipoCampo.money, 1, orden++) },
                { CamposArticulo.preciovenI, new CampoFicha("preciovenI", "Precio con IVA", TipoCampo.money, 1, orden++) },
            };
        }

        /// <summary>
        /// Campos en el orden y con la visibilidad guardados para el panel; sin configuración
        /// guardada, todos visibles en el orden por defecto.
        /// </summary>
        public static Dictionary<CamposArticulo, CampoFicha> CargarConfiguracion(ContextoUsu contexto)
        {
            Dictionary<CamposArticulo, CampoFicha> campos = CamposDefecto();
            List<visualizacion> infoVisual = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(contexto.instancia, contexto.numEmpresa, IdPaneles.COMUN_ARTICULO_FICHA);
            // With no saved rows, the defaults come back untouched in their written order.
            if (infoVisual == null || infoVisual.Count == 0) return campos;

            foreach (visualizacion visual in infoVisual)
            {
                CamposArticulo campo = (CamposArticulo)visual.idCampo;
                // Rows whose id is not one of the sixteen CamposArticulo values are skipped rather
                // than added, so only known fields reach the result.
                if (!campos.ContainsKey(campo)) continue;
                campos[campo].visible = visual.visible;
                campos[campo].orden = visual.orden;
            }
            // Fields without a saved row keep their default orden and sort in among the saved ones
            // by that number. OrderBy is stable, so on an equal orden the written order decides.
            // For example, a saved orden of 0 for iva and no row for codigo (default 0) puts
            // codigo first, then iva.
            return campos.OrderBy(c => c.Value.orden).ToDictionary(c => c.Key, c => c.Value);
        }

        /// <summary>
        /// Etiqueta de cada campo, por su id, para la configuración de campos.
        /// </summary>
        public static Dictionary<IdCampos, string> ObtenerListaNombreCampos(ContextoUsu contexto)
        {
            // Each CamposArticulo value is reinterpreted as IdCampos by its number (2401003 for
            // descripcion) and paired with its default label, without reading any saved
            // configuration.
            return CamposDefecto().ToDictionary(c => (IdCampos)c.Key, c => c.Value.etiqueta);
        }
    }
}
