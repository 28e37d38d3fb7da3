/*
 * Builds the set of fields shown on an opportunity record form, keyed by CamposFichaOportunidad.
 * OpcionesVisualizacion prunes the shared datosGenerales dictionary using the config flags, the
 * CRM check, the visibility object and the opportunity type. Both other methods call
 * CargarEtiquetas and then OpcionesVisualizacion before they read datosGenerales, so that order
 * must be kept. ObtenerListaNombreCampos turns the pruned fields into a map of column labels.
 * CargarConfiguracion merges the pruned fields with saved per-panel visualization rows and copies
 * each row's order onto the field entries.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Validation.Native;
using Modelo.Configuracion;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Properties;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioVisualizacion;
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        public partial class VisualizacionFichaOportunidad
        {
            /// <summary>
            /// Removes hidden field groups from datosGenerales in place and returns the reference
            /// it read at the start. The callers in this class ignore the return value and read
            /// datosGenerales again, so they rely on these removals lasting.
            /// </summary>
            public static Dictionary<CamposFichaOportunidad, List<CampoFicha>> OpcionesVisualizacion(config configuracion, Visibilidad.visibilidadOpor visibilidadOportunidad, String tipoOpor)
            {
                // No copy is made here: camposVisibles points at the same dictionary that the
                // removals below act on.
                Dictionary<CamposFichaOportunidad, List<CampoFicha>> camposVisibles = datosGenerales;
                // Each configuration flag shows its field only when it equals exactly 1. Any other
                // value, such as 0 or 2, removes the key.
                if (configuracion.bverfechaopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.dfecha))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.dfecha);
                }
                if (configuracion.bverdesopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.oportunidad))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.oportunidad);
                }
                if (configuracion.bvertipoopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.tipo))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.tipo);
                }
                if (configuracion.bvercodigoopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.codigo))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.codigo);
                }
                if (configuracion.bverfuenteopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.fuente))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.fuente);
                }
                if (configuracion.bverporprobaopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.probabilidad))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.probabilidad);
                }
                if (configuracion.bverestadoopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.estado))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.estado);
                }
                if (configuracion.bveretapaopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.etapa))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.etapa);
                }
                if (configuracion.bverfecierreopor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.fechacierre))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.fechacierre);
                }
                if (configuracion.bvercampofecha1opor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.CampoFecha1))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.CampoFecha1);
                }
                if (configuracion.bvercampobd1opor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.Campo17))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.Campo17);
                }
                if (configuracion.bvercampobd2opor != 1 && datosGenerales.ContainsKey(CamposFichaOportunidad.Campo18))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.Campo18);
                }
                // The VAT percentage field stays only when the installation reports itself as the
                // CRM version.
                if (!ObtenerConfiguracion.esVersionCRM() && datosGenerales.ContainsKey(CamposFichaOportunidad.poriva))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.poriva);
                }
                // Campo7 is controlled by the per-user visibility object rather than by the
                // configuration row.
                if (!visibilidadOportunidad.verCampo7 && datosGenerales.ContainsKey(CamposFichaOportunidad.Campo7))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.Campo7);
                }
                // Each opportunity type drops the counters that belong to the other types. Type
                // "1" keeps numtarea and the recobros totals. Type "0" keeps only numopor. Type
                // "2" keeps numpedido. Any other value drops none of these keys.
                if (tipoOpor == "1")
                {
                    datosGenerales.Remove(CamposFichaOportunidad.numopor);
                    datosGenerales.Remove(CamposFichaOportunidad.numpedido);
                }
                // Dictionary.Remove returns false on a missing key instead of throwing, so these
                // calls need no ContainsKey guard.
                if (tipoOpor == "0")
                {
                    datosGenerales.Remove(CamposFichaOportunidad.numtarea);
                    datosGenerales.Remove(CamposFichaOportunidad.numpedido);
                    datosGenerales.Remove(CamposFichaOportunidad.entradasRecobros);
                    datosGenerales.Remove(CamposFichaOportunidad.salidasRecobros);
                    datosGenerales.Remove(CamposFichaOportunidad.saldoRecobros);
                }
                if (tipoOpor == "2")
                {
                    datosGenerales.Remove(CamposFichaOportunidad.numopor);
                    datosGenerales.Remove(CamposFichaOportunidad.numtarea);
                    datosGenerales.Remove(CamposFichaOportunidad.entradasRecobros);
                    datosGenerales.Remove(CamposFichaOportunidad.salidasRecobros);
                    datosGenerales.Remove(CamposFichaOportunidad.saldoRecobros);
                }
                if (!datosGenerales.ContainsKey(CamposFichaOportunidad.serie))
                {
                    datosGenerales.Remove(CamposFichaOportunidad.serie);
                }
                return camposVisibles;
            }
            /// <summary>
            /// Produces one label per remaining field, keyed by the same numeric value cast to
            /// IdCampos. tipo defaults to "0", so the type-"0" pruning applies when no type is
            /// passed.
            /// </summary>
            public static Dictionary<IdCampos, String> ObtenerListaNombreCampos(String instancia, config configuracion, Visibilidad.visibilidadOpor visibilidadOportunidad, String tipo = "0")
            {
                Dictionary<IdCampos, String> configColumns = new Dictionary<IdCampos, String>();
                // Labels have to be loaded before pruning, because pruning only removes entries
                // from what CargarEtiquetas left in datosGenerales.
                VisualizacionFichaOportunidad.CargarEtiquetas(instancia, tipo);
                OpcionesVisualizacion(configuracion, visibilidadOportunidad, tipo);
                Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> visualizacionCampos = VisualizacionFichaOportunidad.datosGenerales;
                foreach (VisualizacionFichaOportunidad.CamposFichaOportunidad itemCampo in visualizacionCampos.Keys)
                {
                    // A key can hold several CampoFicha entries. Only the first one's etiqueta is
                    // kept, because the ContainsKey check skips the rest.
                    foreach (CampoFicha campo in VisualizacionFichaOportunidad.datosGenerales[itemCampo])
                    {
                        // The economic group always gets the fixed label "Económico", whatever
                        // labels its entries carry.
                        if (itemCampo == VisualizacionFichaOportunidad.CamposFichaOportunidad.economico)
                        {
                            if (!configColumns.ContainsKey((IdCampos)itemCampo)) configColumns.Add((IdCampos)itemCampo, "Económico");
                        }
                        else
                        {
                            if (!configColumns.ContainsKey((IdCampos)itemCampo)) configColumns.Add((IdCampos)itemCampo, campo.etiqueta);
                        }

                    }
                }
                return configColumns;
            }

            /// <summary>
            /// Returns the fields to draw on panel idPanel. Saved rows decide which fields appear
            /// and their orden, and datosGenerales supplies the field entries.
            /// </summary>
            public static Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> CargarConfiguracion(String instancia, int numEmpresa, config configuracion, IdPaneles idPanel, Visibilidad.visibilidadOpor visibilidadOportunidad, String tipoOpor)
            {
                Dictionary<VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> camposVisibles = new Dictionary<CamposFichaOportunidad, List<CampoFicha>>();
                VisualizacionFichaOportunidad.CargarEtiquetas(instancia, tipoOpor);
                OpcionesVisualizacion(configuracion, visibilidadOportunidad, tipoOpor);
                // The saved rows are looked up per instance, company, panel and opportunity type.
                List<visualizacion> infoVisual = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, tipoOpor: tipoOpor);
                // A null or empty result skips the merge, and the whole pruned datosGenerales is
                // returned unchanged.
                if (infoVisual != null && infoVisual.Count > 0)
                {
                    // Saved rows are reconciled before use, and the loop below works on the list
                    // returned by SincronizarVisualizacion.
                    infoVisual = Visualizacion.SincronizarVisualizacion(instancia, numEmpresa, idPanel, infoVisual, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, tipoOpor, configuracion);
                    foreach (visualizacion visual in infoVisual)
                    {
                        // The row's idCampo is cast straight to the enum, so saved ids must share
                        // numbering with CamposFichaOportunidad.
                        CamposFichaOportunidad campo = (CamposFichaOportunidad)visual.idCampo;
                        // Rows marked hidden are skipped. So are fields already pruned by
                        // OpcionesVisualizacion, so a saved row cannot bring back a field the
                        // configuration hides.
                        if (!visual.visible || !datosGenerales.ContainsKey(campo))
                        {
                            continue;
                        }
                        // If two rows carry the same idCampo, the first one wins and later
                        // duplicates are ignored.
                        if (!camposVisibles.ContainsKey(campo))
                        {
                            // The added list is the same List held by datosGenerales, so the edits
                            // below also change the entries that datosGenerales holds.
                            camposVisibles.Add(campo, datosGenerales[campo]);
                            foreach (CampoFicha item in datosGenerales[campo])
                            {
                                // visible is always true at this point, because hidden rows were
                                // skipped. For example, a row for tipo with orden 3 sets orden 3
                                // on every CampoFicha under tipo.
                                item.visible = visual.visible;
                                item.orden = visual.orden;
                            }
                        }
                    }
                }
                else
                    camposVisibles = datosGenerales;
                // In the merge case, fields without a visible saved row are left out, even when
                // the configuration allows them.
                return camposVisibles;
            }


        }
    }
}
