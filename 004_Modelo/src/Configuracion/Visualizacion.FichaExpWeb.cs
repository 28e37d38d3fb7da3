using Lucene.Net.Analysis;
using MySql.Data.MySqlClient;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        // Este paneles solo valdrá para los expedientes.
        public partial class VisualizacionFichaExp
        {
            public static Dictionary<string, visualizacion> obtenerRelacionCamposWebExp(string instancia, int numEmpresa, Operador ope, config configuracion, tipoexp tipoexpediente)
            {
                Dictionary<string, visualizacion> retorno = new Dictionary<string, visualizacion>();


                // Recorrer la lista en busca de los datos generales.
                Dictionary<CamposFichaExp, CampoFicha> cp = cargarConfiguracion(instancia, numEmpresa, IdPaneles.camposFichaExp, configuracion, tipoexpediente);

                foreach (CamposFichaExp clave in datosGenerales.Keys)
                {
                    var filtro = cp.Where(x => x.Key == clave).Select(x => x.Value).ToList();
                    // In multi-company mode every general field is offered even if this company's
                    // configuration lacks it or hides it.
                    if (!ObtenerConfiguracion.multipleEmpresa && (filtro.Count == 0 || filtro[0].visible == false)) continue;
                    var filtroIndicador = (IdCamposExp)clave;

                    // The colour field is never offered as a card field.
                    if (filtroIndicador == IdCamposExp.expColor) continue;

                    var c = datosGenerales[clave];
                    if (c.visible == false) continue;
                    var nuevoCampo = new CampoFicha(c.nombreCampo, (IdCampos)filtroIndicador, c.etiqueta, c.tabla, c.orden, false, c.mostrar); // Tiparlo como un campo de ficha que contiene información visual, de configuración
                    // Without a stored column name, the enum name is used so the field still has
                    // an identifier.
                    if (String.IsNullOrEmpty(nuevoCampo.nombreCampo)) nuevoCampo.nombreCampo = clave.ToString();
                    // Add throws on a duplicate key. The general fields, summary fields and
                    // indicators must never share an IdCamposExp name.
                    retorno.Add(((IdCamposExp)filtroIndicador).ToString(), nuevoCampo);
                }
                var cr = obtenerCamposResumenWeb(instancia, numEmpresa, configuracion, tipoexpediente); // Para no marear la carga de datos del resumen por secciones y se muestre todo en un apartado se ha creado esta carga directa de información.
                foreach (IdCamposExp clave in cr.Keys)
                {
                    if (cr[clave].visible == false) continue;
                    CampoFicha aux = cr[clave];
                    // Summary fields are added hidden. Only a saved visibility from
                    // buscarVisualizacion further down can make them visible.
                    aux.visible = false;
                    retorno.Add(clave.ToString(), aux);
                }
                // Carga de indicadores
                eliminarIndicadoresPorOperador(indicadoresExp, ope);
                eliminarIndicadoresPorConfiguracion(configuracion, indicadoresExp);
                foreach (IndicadoresFichaExp clave in indicadoresExp.Keys)
                {

                    var c = indicadoresExp[clave];
                    var nuevoI = new IndicadorFicha(c.etiqueta, c.coloreado, c.unidades, c.orden, false, c.version, c.ToolTip);
                    nuevoI.idCampo = (IdCampos)clave;
                    retorno.Add(((IdCamposExp)clave).ToString(), nuevoI);
                }

                // A null case type is sent as -1, so the saved visibility for the panel without a
                // type is read.
                var resultado = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposFichaWebExp, (ServicioClientes.tipoCliente)(tipoexpediente?.codigo ?? -1)); //Cargamos los valores ya modificados por el operador..
                // Saved entries for keys not built above are ignored, so the indexer below cannot
                // miss.
                var listado = resultado.Where(x => retorno.Keys.Contains(((IdCamposExp)x.idCampo).ToString())).ToList();
                foreach (visualizacion v in listado)
                {
                    var aux = retorno[((IdCamposExp)v.idCampo).ToString()];
                    aux.visible = v.visible;
                }
                return retorno;
            }
            /// <summary>
            /// Cargamos la relación de los campos que se modificaran por pantalla
            /// </summary>
            /// <param name="configuracion"></param>
            /// <returns></returns>
            public static Dictionary<string, visualizacion> cargarConfiguracionWebExp(config configuracion, Operador ope, string instancia, int numEmpresa, tipoexp tipoexpediente, ObtenerConfiguracion.version version = ObtenerConfiguracion.version.abogados)
            {
                List<visualizacion> resultado = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposFichaWebExp, (ServicioClientes.tipoCliente)(tipoexpediente?.codigo ?? -1), true); //Cargamos los valores ya modificados por el operador..
                Dictionary<string, visualizacion> retorno = new Dictionary<string, visualizacion>();
                Dictionary<string, visualizacion> camposBase = obtenerRelacionCamposWebExp(instancia, numEmpresa, ope, configuracion, tipoexpediente); // Obtenemos todos los campos posibles, configuración normal de la instancia.
                // When nothing is saved yet, a null or empty result falls back to the default
                // header set instead of returning an empty card.
                if (resultado != null && resultado.Count > 0) // Se actualiza según cuando persista la conf de la visualización pq si es la primera vez no hay nada de nada...
                {
                    var gestor = Gestor.ModulosControl.ControlExpedientes;
                    var globales = Gestor.GestorContextoSinCache.ObtenerConfiguracionesGlobales(instancia, (int)gestor);
                    foreach (visualizacion c in resultado)
                    {
                        // Only visible saved entries are kept, so the returned set holds just the
                        // shown fields, with the order the user saved.
                        if (c.visible == false) continue;

                        int valor = (int)c.idCampo;

                        // Ids below 601001 are data fields and the rest are indicators. The casts
                        // at 103 and 110 depend on this split matching the kind of object stored
                        // under each key in camposBase.
                        bool isDato = valor < 601001;

                        var clave = ((IdCamposExp)c.idCampo).ToString();
                        // Saved entries whose field is no longer offered are dropped. This covers
                        // fields removed from the configuration and indicators the operator may
                        // not see.
                        if (camposBase.ContainsKey(clave) == false) continue;
                        if (isDato)
                        {
                            var camp = (CampoFicha)camposBase[clave];
                            camp.visible = c.visible;
                            camp.orden = c.orden;
                            retorno.Add(((VisualizacionFichaExp.CamposFichaExp)c.idCampo).ToString(), camp);
                        }
                        else
                        {
                            var indc = (IndicadorFicha)camposBase[clave];
                            indc.visible = c.visible;
                            indc.orden = c.orden;
                            retorno.Add(((VisualizacionFichaExp.IndicadoresFichaExp)c.idCampo).ToString(), indc);
                        }
                    }

                }
                else
                {
                    // The default set is built from the same camposBase, so it only offers
                    // permitted fields.
                    return ObtenerCabeceraCamposColectivoWebExp(camposBase, tipoexpediente, version); // Sacamos un conjunto base.
                }
                return retorno;
            }
            #region Resumen pestañas

            /// <summary>
            /// Obtiene los datos de acceso que aparecen en el formulario en el detalle de expediente
            /// </summary>
            /// <param name="configuracion"></param>
            /// <param name="tipoexpediente"></param>
            /// <returns></returns>
            public static Dictionary<IdCamposExp, CampoFicha> obtenerCamposResumenWeb(string instancia, int numEmpresa, config configuracion, tipoexp tipoexpediente)
            {
                Dictionary<IdCamposExp, CampoFicha> retorno = new Dictionary<IdCamposExp, CampoFicha>();
                cargarConfiguracionResumen(instancia, numEmpresa, configuracion, tipoexpediente);
                foreach (CamposResumen key in resumenPestañas.Keys)
                {
                    // The hidden client code used in forms is not a visible summary field.
                    if (key == CamposResumen.codcliotro) continue; // Lo ignoramos. el campo oculto de código de cliente en formularios.

                    IdCamposExp helper = getCampoResumenWeb(key);
                    var campo = resumenPestañas[key];
                    // Summary fields are created visible and shown here. The card builder then
                    // hides them until a saved setting says otherwise.
                    retorno.Add(helper,new CampoFicha(key.ToString(),(IdCampos)helper, campo.etiqueta, campo.tabla, campo.orden,true, true));
                }
                return retorno;
            }

            #endregion
        }
    }
}
