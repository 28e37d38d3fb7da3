/*
 * Holds the static catalogs for the client form and the expediente form, plus the logic that turns
 * saved visualization rows into the fields and indicators shown in a panel. The client methods
 * start from a copy of a default catalog and narrow it with opcionesVisualizacion to what the
 * client type allows. They then either follow the stored rows, after SincronizarVisualizacion, or
 * fall back to the defaults marked visible. The expediente part is data: default fields, summary
 * tabs, indicators and web header lists. Field initializers and a static constructor set this data
 * up, and the constructor runs the summary initializers in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPerso;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        /// <summary>
        /// Campos de perfil en el orden de la tabla etiquetasPerfil: la posición i corresponde al campo de perfil i.
        /// </summary>
        public static List<IdCampos> relacionCamposPerfil = new List<IdCampos>
        {
            IdCampos.campoPerfil1, IdCampos.campoPerfil2, IdCampos.campoPerfil3, IdCampos.campoPerfil4, IdCampos.campoPerfil5,
            IdCampos.campoPerfil6, IdCampos.campoPerfil7, IdCampos.campoPerfil8, IdCampos.campoPerfil9, IdCampos.campoPerfil10,
            IdCampos.campoPerfil11, IdCampos.campoPerfil12, IdCampos.campoPerfil13, IdCampos.campoPerfil14, IdCampos.campoPerfil15,
            IdCampos.campoPerfil16, IdCampos.campoPerfil17, IdCampos.campoPerfil18, IdCampos.campoPerfil19, IdCampos.campoPerfil20,
            IdCampos.campoPerfil21, IdCampos.campoPerfil22, IdCampos.campoPerfil23, IdCampos.campoPerfil24, IdCampos.campoPerfil25,
            IdCampos.campoPerfil26, IdCampos.campoPerfil27, IdCampos.campoPerfil28, IdCampos.campoPerfil29, IdCampos.campoPerfil30,
            IdCampos.campoPerfil31, IdCampos.campoPerfil32, IdCampos.campoPerfil33, IdCampos.campoPerfil34, IdCampos.campoPerfil35,
            IdCampos.campoPerfil36, IdCampos.campoPerfil37, IdCampos.campoPerfil38, IdCampos.campoPerfil39, IdCampos.campoPerfil40,
            IdCampos.campoPerfil41, IdCampos.campoPerfil42, IdCampos.campoPerfil43, IdCampos.campoPerfil44, IdCampos.campoPerfil45
        };

        public static partial class VisualizacionFicha
        {
            /// <summary>
            /// Campos de la ficha del cliente que se muestran en el panel: la visualización guardada del usuario o, si no hay,
            /// los visibles por defecto. Solo se devuelven los campos disponibles para el tipo de cliente.
            /// </summary>
            public static Dictionary<CamposFicha, CampoFicha> cargarConfiguracion(config configuracion, string instancia, int numEmpresa, IdPaneles idPanel, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipobd,
                Visibilidad.visibilidadcli visibilidadFichaCli, List<visualizacion> visualizacionesPanel, string tipo)
            {
                // The result dictionary is filled in display order, and only visible fields ever
                // enter it.
                Dictionary<CamposFicha, CampoFicha> camposFicha = new Dictionary<CamposFicha, CampoFicha>();
                // A new dictionary is built from datosGenerales, so the dictionary handed to
                // opcionesVisualizacion is a copy rather than the shared static one. disponibles
                // then holds only the fields allowed for tipobd, and every lookup below goes
                // through it.
                Dictionary<CamposFicha, CampoFicha> disponibles = opcionesVisualizacion(new Dictionary<CamposFicha, CampoFicha>(datosGenerales), configuracion, instancia, numEmpresa, tipobd);

                // For the camposAgenda panel the entity is always the Clientes name, whatever tipo
                // says. For any other panel tipo is used as given, and it is null when the call
                // comes through the context overload.
                string entidad = idPanel == IdPaneles.camposAgenda ? TipoEntidadAgenda.Clientes.ToString() : tipo;
                // A list supplied by the caller is used as it is and skips the lookup. Only null
                // triggers buscarVisualizacion, so an empty supplied list leads to the defaults
                // branch.
                List<visualizacion> visualizacion = visualizacionesPanel ?? Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, tipobd, true, entidad);

                if (visualizacion != null && visualizacion.Count > 0)
                {
                    // From here on, the rows read are the list SincronizarVisualizacion returns,
                    // not the one fetched, so rows it adds or drops change the result.
                    visualizacion = SincronizarVisualizacion(instancia, numEmpresa, idPanel, visualizacion, tipobd, entidad, configuracion);
                    foreach (var campo in visualizacion)
                    {
                        CamposFicha idCampo = (CamposFicha)campo.idCampo;
                        // Hidden rows, ids not available for this client type and repeated ids are
                        // skipped; when an id repeats, the first row read wins.
                        if (!campo.visible || !disponibles.ContainsKey(idCampo) || camposFicha.ContainsKey(idCampo))
                            continue;

                        // Insertion follows the order of the rows, not their orden value; orden is
                        // only copied onto the field for the caller to use.
                        camposFicha.Add(idCampo, disponibles[idCampo]);
                        // visible is always true at this point, because hidden rows were skipped
                        // above.
                        camposFicha[idCampo].visible = campo.visible;
                        camposFicha[idCampo].orden = campo.orden;
                    }
                }
                else
                {
                    // Without saved rows, the defaults marked visible are added in ascending
                    // orden, so fields with orden 2, 0 and 1 enter as 0, 1, 2.
                    foreach (var campo in disponibles.Where(c => c.Value.visible).OrderBy(c => c.Value.orden))
                        camposFicha.Add(campo.Key, campo.Value);
                }

                // The result is empty when nothing is both visible and available, and it is never
                // null.
                return camposFicha;
            }

            /// <summary>
            /// Nombres de los campos de la ficha del cliente disponibles para el tipo de cliente. Sin campos, se parte de datosGenerales.
            /// </summary>
            public static Dictionary<IdCampos, string> obtenerListaNombreCampos(Dictionary<CamposFicha, CampoFicha> campos, config configuracion, string instancia, int numEmpresa, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipobd)
            {
                var res = new Dictionary<IdCampos, string>();
                // A null campos falls back to datosGenerales. Either way a copy is filtered, so
                // every available field is listed whether it is visible or not.
                var disponibles = opcionesVisualizacion(new Dictionary<CamposFicha, CampoFicha>(campos ?? datosGenerales), configuracion, instancia, numEmpresa, tipobd);
                // Each CamposFicha key is reinterpreted as IdCampos by its numeric value and
                // paired with its label.
                foreach (CamposFicha idCampo in disponibles.Keys)
                    res.Add((IdCampos)idCampo, disponibles[idCampo].etiqueta);
                return res;
            }

            public static Dictionary<CamposFicha, CampoFicha> cargarConfiguracion(Contexto.ContextoUsu contexto, IdPaneles idPanel, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipobd)
            {
                // Passes null for the visibility, the preloaded rows and the entity type. Rows are
                // therefore always looked up, and outside camposAgenda they are looked up with a
                // null entity.
                return cargarConfiguracion(contexto.configuracion, contexto.instancia, contexto.numEmpresa, idPanel, tipobd, null, null, null);
            }

            /// <summary>
            /// Indicadores de la ficha del cliente que se muestran en el panel: la visualización guardada del usuario o, si no hay,
            /// los visibles por defecto de la versión. Solo quedan los que el operador puede ver para el tipo de cliente.
            /// </summary>
            public static Dictionary<IndicadoresFicha, IndicadorFicha> cargarConfiguracionInd(string instancia, int numEmpresa, IdPaneles idPanel, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipobd, Operador operador, Visibilidad.visibilidadcli visibilidadFichaCli)
            {
                Dictionary<IndicadoresFicha, IndicadorFicha> indicadoresFicha = new Dictionary<IndicadoresFicha, IndicadorFicha>();
                // An indicator with a null version applies to every program version; one with a
                // version applies only when that version equals
                // ObtenerConfiguracion.versionPrograma.
                Dictionary<IndicadoresFicha, IndicadorFicha> disponibles = indicadores
                    .Where(i => i.Value.version == null || i.Value.version == ObtenerConfiguracion.versionPrograma)
                    .ToDictionary(i => i.Key, i => i.Value);

                // Indicator rows are looked up with an empty entity argument instead of the tipo
                // or Clientes value used for fields.
                List<visualizacion> visualizacion = Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, tipobd, true, "");

                if (visualizacion != null && visualizacion.Count > 0)
                {
                    // SincronizarVisualizacion is called here without the entity and configuration
                    // arguments that the field path passes.
                    visualizacion = SincronizarVisualizacion(instancia, numEmpresa, idPanel, visualizacion, tipobd);
                    foreach (var campo in visualizacion)
                    {
                        IndicadoresFicha idCampo = (IndicadoresFicha)campo.idCampo;
                        // The same rules as for fields apply: hidden rows, indicators not
                        // available in this version and repeated ids are skipped, and the order of
                        // the rows sets the insertion order.
                        if (!campo.visible || !disponibles.ContainsKey(idCampo) || indicadoresFicha.ContainsKey(idCampo))
                            continue;

                        indicadoresFicha.Add(idCampo, disponibles[idCampo]);
                        indicadoresFicha[idCampo].visible = campo.visible;
                        indicadoresFicha[idCampo].orden = campo.orden;
                    }
                }
                else
                {
                    // Without saved rows, the version-filtered indicators marked visible are added
                    // in ascending orden.
                    foreach (var indicador in disponibles.Where(i => i.Value.visible).OrderBy(i => i.Value.orden))
                        indicadoresFicha.Add(indicador.Key, indicador.Value);
                }

                // Both branches end in eliminarIndicadoresPorOperador, so the operator filter
                // applies equally to saved and default layouts, and the returned dictionary can be
                // smaller than the one built above.
                return eliminarIndicadoresPorOperador(indicadoresFicha, operador, tipobd, visibilidadFichaCli);
            }

            public static Dictionary<IdCampos, string> obtenerListaNombreCampos(Dictionary<CamposFicha, CampoFicha> campos, Contexto.ContextoUsu contexto, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipobd)
            {
                // Unpacks the context into the full overload, keeping the same fallback to
                // datosGenerales when campos is null.
                return obtenerListaNombreCampos(campos, contexto.configuracion, contexto.instancia, contexto.numEmpresa, tipobd);
            }

            /// <summary>
            /// Nombres de los indicadores de la ficha del cliente que el operador puede ver para el tipo de cliente.
            /// </summary>
            public static Dictionary<IdCampos, string> obtenerListaNombreIndicadores(Operador operador, int tipobd, config configuracion, Visibilidad.visibilidadcli visibilidadFichaCli)
            {
                var res = new Dictionary<IdCampos, string>();
                // Lists every indicator that passes the version check and EsIndicadorDisponible,
                // whether visible or not, in the enumeration order of indicadores. tipobd arrives
                // here as an int, unlike in the other methods.
                foreach (IndicadoresFicha idCampo in indicadores.Keys)
                {
                    if ((indicadores[idCampo].version == null || indicadores[idCampo].version == ObtenerConfiguracion.versionPrograma)
                        && EsIndicadorDisponible(idCampo, operador, tipobd, visibilidadFichaCli))
                        res.Add((IdCampos)idCampo, indicadores[idCampo].etiqueta);
                }
                return res;
            }

            /// <summary>
            /// Deja visibles los campos web de la cabecera por defecto, en su orden; el resto quedan ocultos al final.
            /// </summary>
            public static Dictionary<string, visualizacion> ReordenarCamposWeb(Dictionary<string, visualizacion> lista, List<string> cabecera)
            {
                // Only the value objects change while the keys are being iterated; the dictionary
                // itself does not, so the enumeration stays valid.
                foreach (var item in lista.Keys)
                {
                    var visible = cabecera.Contains(item);
                    lista[item].visible = visible;
                    // orden is the name's position in cabecera, or -1 when the name is absent.
                    // Matching is exact and case-sensitive, a name repeated in cabecera gets its
                    // first position from IndexOf, and names in cabecera that are missing from
                    // lista are ignored.
                    lista[item].orden = visible ? cabecera.IndexOf(item) : -1;
                }

                // -1 is mapped to int.MaxValue, so hidden entries sort after every shown one and
                // keep their previous order among themselves. For example, keys C, B, A with
                // cabecera [A, B] come out as A (0), B (1), then C hidden.
                return lista.OrderBy(x => x.Value.orden < 0 ? int.MaxValue : x.Value.orden).ToDictionary(x => x.Key, x => x.Value);
            }
        }

        public partial class VisualizacionFichaExp
        {
            /// <summary>
            /// Static field initializers run before this body, so every catalog above is already
            /// built when these three statements run once, before the class is first used.
            /// </summary>
            static VisualizacionFichaExp()
            {
                inicializarDiccionarioResumenPersonalizado();
                // resumenPestañasExpPerso takes the reference that resumenPestañas holds right
                // after the personalized initializer and before inicializarDiccionarioResumen, so
                // moving this statement changes what it captures.
                resumenPestañasExpPerso = resumenPestañas;
                inicializarDiccionarioResumen();
            }

            /// <summary>
            /// Nineteen fields are shown by default, numbered 0 to 18 with no gaps, and the four
            /// hidden ones carry orden -1 and false. pnlDescripcion is the only entry built with a
            /// proporcion of 2.
            /// </summary>
            public static Dictionary<CamposFichaExp, CampoFicha> datosGenerales = new Dictionary<CamposFichaExp, CampoFicha>
            {
                { CamposFichaExp.expediente, new CampoFicha("expediente", "Nº Expediente", TipoCampo.texto, 1, 0, true) },
                { CamposFichaExp.iyear, new CampoFicha("iyear", "Año", TipoCampo.numero, 1, 1, true) },
                { CamposFichaExp.dfechaalta, new CampoFicha("dfechaalta", "Fecha Alta", TipoCampo.fecha, 1, 2, true) },
                { CamposFichaExp.codsubusu, new CampoFicha("codsubusu", "Usuario", TipoCampo.combo, 1, 3, true) },
                { CamposFichaExp.pnlDescripcion, new CampoFicha("pnlDescripcion", "Descripción", TipoCampo.textoGrande, 2, 4, true) },
                { CamposFichaExp.itipoexp, new CampoFicha("itipoexp", "Tipo Expediente", TipoCampo.combo, 1, -1, false) },
                { CamposFichaExp.itipoasunto, new CampoFicha("itipoasunto", "Tipo Asunto", TipoCampo.combo, 1, 5, true) },
                { CamposFichaExp.codproce, new CampoFicha("codproce", "Procedimiento", TipoCampo.combo, 1, 6, true) },
                { CamposFichaExp.srefabogado, new CampoFicha("srefabogado", "Ref. Propia", TipoCampo.texto, 1, 7, true) },
                { CamposFichaExp.srefcliente, new CampoFicha("srefcliente", "Ref. Cliente", TipoCampo.texto, 1, 8, true) },
                { CamposFichaExp.fcuantia, new CampoFicha("fcuantia", "Cuantía", TipoCampo.money, 1, 9, true) },
                { CamposFichaExp.pnlinterescosta, new CampoFicha("pnlinterescosta", "Intereses y Costas", TipoCampo.money, 1, 10, true) },
                { CamposFichaExp.pnlCuantiaTotal, new CampoFicha("pnlCuantiaTotal", "Cuantía Total", TipoCampo.money, 1, 11, true) },
                { CamposFichaExp.bindeterminada, new CampoFicha("bindeterminada", "Cuantía Indeterminada", TipoCampo.check, 1, 12, true) },
                { CamposFichaExp.estado, new CampoFicha("estado", "Estado", TipoCampo.combo, 1, 13, true) },
                { CamposFichaExp.dfechacierre, new CampoFicha("dfechacierre", "Fecha Cierre", TipoCampo.fecha, 1, 14, true) },
                { CamposFichaExp.refhisto, new CampoFicha("refhisto", "Ref. Histórica", TipoCampo.texto, 1, 15, true) },
                { CamposFichaExp.backcolor, new CampoFicha("backcolor", "Color", TipoCampo.color, 1, 16, true) },
                { CamposFichaExp.publicar, new CampoFicha("publicar", "Publicar en Web", TipoCampo.check, 1, -1, false) },
                { CamposFichaExp.idcentros, new CampoFicha("idcentros", "Centro", TipoCampo.combo, 1, -1, false) },
                { CamposFichaExp.srefprocurador, new CampoFicha("srefprocurador", "Ref. Procurador", TipoCampo.texto, 1, 17, true) },
                { CamposFichaExp.tiempo, new CampoFicha("tiempo", "Tiempo", TipoCampo.tiempo, 1, 18, true) },
                { CamposFichaExp.pnlCuantiaTotalReconocida, new CampoFicha("pnlCuantiaTotalReconocida", "Cuantía Total Reconocida", TipoCampo.money, 1, -1, false) },
            };

            /// <summary>
            /// Pestañas del resumen del expediente; las rellena inicializarDiccionarioResumen.
            /// </summary>
            public static Dictionary<CamposResumen, CampoFicha> resumenPestañas;

            /// <summary>
            /// Pestañas del resumen personalizado, todas ocultas hasta que la visualización guardada diga otra cosa.
            /// </summary>
            public static Dictionary<CamposResumen, CampoFicha> resumenPestañasExpPerso;

            /// <summary>
            /// The five entries built with true have consecutive positions 0 to 4, and all others
            /// are built with false and -1. Only the two ocupación entries pass a version value
            /// instead of null. Brace tokens such as {ConfigFechas} are part of the description
            /// text as it is stored here.
            /// </summary>
            public static Dictionary<IndicadoresFichaExp, IndicadorFicha> indicadoresExp = new Dictionary<IndicadoresFichaExp, IndicadorFicha>
            {
                { IndicadoresFichaExp.diasAbierto, new IndicadorFicha("Días abierto", Coloreado.Gris, Unidades.Dias, 0, true, null, "Nº de días desde la fecha de alta del expediente") },
                { IndicadoresFichaExp.diasSinAct, new IndicadorFicha("Días sin actuaciones", Coloreado.VariableNegativo, Unidades.Dias, 1, true, null, "Nº de días sin actuaciones realizadas en el expediente") },
                { IndicadoresFichaExp.numActRetrasadas, new IndicadorFicha("Actuaciones atrasadas", Coloreado.VariableNegativo, Unidades.Numero, 2, true, null, "Nº de actuaciones del expediente con fecha de actuación anterior a hoy") },
                { IndicadoresFichaExp.totalFacturacion, new IndicadorFicha("Total facturado", Coloreado.Gris, Unidades.Euros, 3, true, null, "Importe total de las facturas del expediente {ConfigFechas}") },
                { IndicadoresFichaExp.saldoPendiente, new IndicadorFicha("Saldo pendiente", Coloreado.VariableNegativo, Unidades.Euros, 4, true, null, "Importe total de las previsiones de cobro pendientes del expediente") },
                { IndicadoresFichaExp.dormidoHistorial, new IndicadorFicha("Dormido historial", Coloreado.VariableNegativo, Unidades.SiNo, -1, false, null, "Indica que no hay actuaciones en el expediente en los últimos {MarcaDiasHistorial} días") },
                { IndicadoresFichaExp.dormidoEconomico, new IndicadorFicha("Dormido económico", Coloreado.VariableNegativo, Unidades.SiNo, -1, false, null, "Indica que no hay entradas económicas en el expediente en los últimos {MarcaDiasEconomico} días") },
                { IndicadoresFichaExp.totalCobrado, new IndicadorFicha("Total cobrado", Coloreado.Gris, Unidades.Euros, -1, false, null, "Importe total cobrado en el expediente {ConfigFechas}") },
                { IndicadoresFichaExp.saldoVencidoNoCobrado, new IndicadorFicha("Saldo vencido", Coloreado.VariableNegativo, Unidades.Euros, -1, false, null, "Importe total de las previsiones de cobro pendientes del expediente con fecha de vencimiento anterior a hoy") },
                { IndicadoresFichaExp.beneficio, new IndicadorFicha("Beneficio", Coloreado.VariablePositivo, Unidades.Euros, -1, false, null, "Total facturado menos el coste de las actuaciones del expediente") },
                { IndicadoresFichaExp.porcentajeBeneficio, new IndicadorFicha("% Beneficio", Coloreado.VariablePositivo, Unidades.Numero, -1, false, null, "Beneficio sobre el total facturado del expediente") },
                { IndicadoresFichaExp.fechaProximoCobro, new IndicadorFicha("Fecha próximo cobro", Coloreado.VariablePositivo, Unidades.Fecha, -1, false, null, "Fecha de vencimiento del cobro pendiente más próximo") },
                { IndicadoresFichaExp.diasMorosidad, new IndicadorFicha("Días morosidad", Coloreado.VariableNegativo, Unidades.Dias, -1, false, null, "Nº de días de retraso de un cobro vencido") },
                { IndicadoresFichaExp.TotalProvSolicitadasPdtes, new IndicadorFicha("Provisiones pendientes", Coloreado.VariableNegativo, Unidades.Euros, -1, false, null, "Importe de las provisiones de fondos solicitadas y pendientes de cobro") },
                { IndicadoresFichaExp.TotalProvSolicitadas, new IndicadorFicha("Provisiones solicitadas", Coloreado.Gris, Unidades.Euros, -1, false, null, "Importe total de las provisiones de fondos solicitadas") },
                { IndicadoresFichaExp.numActuaciones, new IndicadorFicha("Actuaciones realizadas", Coloreado.Gris, Unidades.Numero, -1, false, null, "Nº de actuaciones realizadas del expediente {ConfigFechas}") },
                { IndicadoresFichaExp.tiempoAct, new IndicadorFicha("Tiempo act. realizadas", Coloreado.Gris, Unidades.Horas, -1, false, null, "Tiempo total de las actuaciones realizadas del expediente {ConfigFechas}") },
                { IndicadoresFichaExp.totalBaseImponible, new IndicadorFicha("Total facturado (b.i)", Coloreado.Gris, Unidades.Euros, -1, false, null, "Base imponible de las facturas del expediente {ConfigFechas}") },
                { IndicadoresFichaExp.ocupacionCurso, new IndicadorFicha("Ocupación", Coloreado.Gris, Unidades.Numero, -1, false, ObtenerConfiguracion.version.CRMformacion, "Nº de alumnos matriculados en el curso") },
                { IndicadoresFichaExp.ocupacionCursoPorc, new IndicadorFicha("% Ocupación", Coloreado.Gris, Unidades.Numero, -1, false, ObtenerConfiguracion.version.CRMformacion, "Porcentaje de plazas ocupadas del curso") },
                { IndicadoresFichaExp.tiempoActHorario, new IndicadorFicha("Tiempo act. en horario", Coloreado.Gris, Unidades.Horas, -1, false, null, "Tiempo de las actuaciones realizadas del expediente dentro del horario {ConfigFechas}") },
                { IndicadoresFichaExp.saldofinal, new IndicadorFicha("Saldo final", Coloreado.VariableNegativo, Unidades.Euros, -1, false, null, "Total facturado menos total cobrado del expediente") },
                { IndicadoresFichaExp.porFasesCompl, new IndicadorFicha("% Fases completadas", Coloreado.Gris, Unidades.Numero, -1, false, null, "Porcentaje de fases del expediente completadas") },
                { IndicadoresFichaExp.diasultimocobro, new IndicadorFicha("Días último cobro", Coloreado.Gris, Unidades.Dias, -1, false, null, "Nº de días desde el último cobro del expediente") },
                { IndicadoresFichaExp.totalSuplidos, new IndicadorFicha("Total suplidos", Coloreado.Gris, Unidades.Euros, -1, false, null, "Importe total de los suplidos del expediente {ConfigFechas}") },
            };

            /// <summary>
            /// Fifteen indicator ids grouped as economic. The group shares no id with
            /// indicadoresHistorial, and diasAbierto, porFasesCompl and the two ocupación entries
            /// belong to neither list.
            /// </summary>
            public static List<IndicadoresFichaExp> indicadoresEconomicos = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.dormidoEconomico, IndicadoresFichaExp.totalFacturacion, IndicadoresFichaExp.totalCobrado, IndicadoresFichaExp.saldoPendiente,
                IndicadoresFichaExp.saldoVencidoNoCobrado, IndicadoresFichaExp.beneficio, IndicadoresFichaExp.porcentajeBeneficio, IndicadoresFichaExp.fechaProximoCobro,
                IndicadoresFichaExp.diasMorosidad, IndicadoresFichaExp.TotalProvSolicitadasPdtes, IndicadoresFichaExp.TotalProvSolicitadas, IndicadoresFichaExp.totalBaseImponible,
                IndicadoresFichaExp.saldofinal, IndicadoresFichaExp.diasultimocobro, IndicadoresFichaExp.totalSuplidos
            };

            /// <summary>
            /// Six indicator ids grouped as history-related, and each of them is also a key of
            /// indicadoresExp.
            /// </summary>
            public static List<IndicadoresFichaExp> indicadoresHistorial = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasSinAct, IndicadoresFichaExp.dormidoHistorial, IndicadoresFichaExp.numActuaciones, IndicadoresFichaExp.numActRetrasadas,
                IndicadoresFichaExp.tiempoAct, IndicadoresFichaExp.tiempoActHorario
            };

            /// <summary>
            /// This must stay declared above camposPersonalizadosExpPersonalizado, because static
            /// initializers run in textual order and that copy reads this dictionary, which would
            /// still be null if the two were swapped and would make the type initializer fail. It
            /// holds seven text fields and three date fields, all shown, with orden 0 to 9.
            /// </summary>
            public static Dictionary<CamposFichaPersoExp, CampoFicha> camposPersonalizadosExp = new Dictionary<CamposFichaPersoExp, CampoFicha>
            {
                { CamposFichaPersoExp.campoTipo1, new CampoFicha("campotipo1", "Campo 1", TipoCampo.texto, 1, 0, true) },
                { CamposFichaPersoExp.campoTipo2, new CampoFicha("campotipo2", "Campo 2", TipoCampo.texto, 1, 1, true) },
                { CamposFichaPersoExp.campoTipo3, new CampoFicha("campotipo3", "Campo 3", TipoCampo.texto, 1, 2, true) },
                { CamposFichaPersoExp.campoTipo4, new CampoFicha("campotipo4", "Campo 4", TipoCampo.texto, 1, 3, true) },
                { CamposFichaPersoExp.campoTipo5, new CampoFicha("campotipo5", "Campo 5", TipoCampo.texto, 1, 4, true) },
                { CamposFichaPersoExp.campoTipo6, new CampoFicha("campotipo6", "Campo 6", TipoCampo.texto, 1, 5, true) },
                { CamposFichaPersoExp.campoTipo7, new CampoFicha("campotipo7", "Campo 7", TipoCampo.texto, 1, 6, true) },
                { CamposFichaPersoExp.campofechatipo1, new CampoFicha("campofechatipo1", "Fecha 1", TipoCampo.fecha, 1, 7, true) },
                { CamposFichaPersoExp.campofechatipo2, new CampoFicha("campofechatipo2", "Fecha 2", TipoCampo.fecha, 1, 8, true) },
                { CamposFichaPersoExp.campofechatipo3, new CampoFicha("campofechatipo3", "Fecha 3", TipoCampo.fecha, 1, 9, true) },
            };

            /// <summary>
            /// Los mismos campos personalizados para el resumen personalizado, ocultos hasta que la visualización guardada los muestre.
            /// </summary>
            public static Dictionary<CamposFichaPersoExp, CampoFicha> camposPersonalizadosExpPersonalizado = camposPersonalizadosExp.ToDictionary(
                c => c.Key, c => new CampoFicha(c.Value.nombreCampo, c.Value.etiqueta, c.Value.tipo, c.Value.proporcion, -1, false));

            /// <summary>
            /// Four summary indicator fields, all hidden by default with orden -1; the two
            /// description entries use proporcion 2.
            /// </summary>
            public static Dictionary<CamposIndicadorResumenExpediente, CampoFicha> DatosIndicadorResumenExpediente = new Dictionary<CamposIndicadorResumenExpediente, CampoFicha>
            {
                { CamposIndicadorResumenExpediente.indiFechaultimaactu, new CampoFicha("indiFechaultimaactu", "Fecha última actuación", TipoCampo.fecha, 1, -1, false) },
                { CamposIndicadorResumenExpediente.indiDescripcionultimaactu, new CampoFicha("indiDescripcionultimaactu", "Última actuación", TipoCampo.texto, 2, -1, false) },
                { CamposIndicadorResumenExpediente.indiFechaproximaactu, new CampoFicha("indiFechaproximaactu", "Fecha próxima actuación", TipoCampo.fecha, 1, -1, false) },
                { CamposIndicadorResumenExpediente.indiDescripcionproximaactu, new CampoFicha("indiDescripcionproximaactu", "Próxima actuación", TipoCampo.texto, 2, -1, false) },
            };

            /// <summary>
            /// Fifteen extra expediente fields, all hidden by default with orden -1; codabocon,
            /// codprocon and codcolitiga use proporcion 2.
            /// </summary>
            public static Dictionary<CamposExtraExpediente, CampoFicha> DatosGeneralesExtraExpediente = new Dictionary<CamposExtraExpediente, CampoFicha>
            {
                { CamposExtraExpediente.codabocon, new CampoFicha("codabocon", "Abogado Contrario", TipoCampo.texto, 2, -1, false) },
                { CamposExtraExpediente.codprocon, new CampoFicha("codprocon", "Procurador Contrario", TipoCampo.texto, 2, -1, false) },
                { CamposExtraExpediente.codcolitiga, new CampoFicha("codcolitiga", "Colitigante", TipoCampo.texto, 2, -1, false) },
                { CamposExtraExpediente.smuniArq, new CampoFicha("smuniArq", "Municipio (Emplazamiento)", TipoCampo.texto, 1, -1, false) },
                { CamposExtraExpediente.scpArq, new CampoFicha("scpArq", "C.P. (Emplazamiento)", TipoCampo.texto, 1, -1, false) },
                { CamposExtraExpediente.sprovArq, new CampoFicha("sprovArq", "Provincia (Emplazamiento)", TipoCampo.texto, 1, -1, false) },
                { CamposExtraExpediente.spaisArq, new CampoFicha("spaisArq", "País (Emplazamiento)", TipoCampo.texto, 1, -1, false) },
                { CamposExtraExpediente.expfaseproc, new CampoFicha("expfaseproc", "Fase procesal", TipoCampo.texto, 1, -1, false) },
                { CamposExtraExpediente.expfencargo, new CampoFicha("expfencargo", "Fecha encargo", TipoCampo.fecha, 1, -1, false) },
                { CamposExtraExpediente.expfvisado, new CampoFicha("expfvisado", "Fecha visado", TipoCampo.fecha, 1, -1, false) },
                { CamposExtraExpediente.expflicencia, new CampoFicha("expflicencia", "Fecha licencia", TipoCampo.fecha, 1, -1, false) },
                { CamposExtraExpediente.expfcomienzo, new CampoFicha("expfcomienzo", "Fecha comienzo", TipoCampo.fecha, 1, -1, false) },
                { CamposExtraExpediente.expffinal, new CampoFicha("expffinal", "Fecha final", TipoCampo.fecha, 1, -1, false) },
                { CamposExtraExpediente.expfcierre, new CampoFicha("expfcierre", "Fecha cierre", TipoCampo.fecha, 1, -1, false) },
                { CamposExtraExpediente.expcostefinArq, new CampoFicha("expcostefinArq", "Coste final", TipoCampo.money, 1, -1, false) },
            };

            /// <summary>
            /// Tipo de campo de la ficha que corresponde a cada tipo de campo personalizado.
            /// </summary>
            public static Dictionary<ServicioPerso.TipoPersoCampo, TipoCampo> DiccionarioParseTipoCampoTipoPersoCampo = new Dictionary<ServicioPerso.TipoPersoCampo, TipoCampo>
            {
                { ServicioPerso.TipoPersoCampo.Texto, TipoCampo.texto },
                { ServicioPerso.TipoPersoCampo.Desplegable, TipoCampo.combo },
                { ServicioPerso.TipoPersoCampo.Fecha, TipoCampo.fecha },
                { ServicioPerso.TipoPersoCampo.Multiple, TipoCampo.ComboseleccionMultiple },
                { ServicioPerso.TipoPersoCampo.DesplegableSoloLectura, TipoCampo.combo },
                { ServicioPerso.TipoPersoCampo.Notas, TipoCampo.notas },
                { ServicioPerso.TipoPersoCampo.Decimal, TipoCampo.numeroNoEntero },
            };

            /// <summary>
            /// Campos de la cabecera web del expediente por defecto, en su orden (nombres de IdCamposExp).
            /// </summary>
            public static List<string> CabeceraDefWebExp = new List<string>
            {
                IdCamposExp.expNumero.ToString(), IdCamposExp.expAño.ToString(), IdCamposExp.expFechaAlta.ToString(), IdCamposExp.expDescripcion.ToString(),
                IdCamposExp.expClientePrincipal.ToString(), IdCamposExp.expEstado.ToString(), IdCamposExp.indiTotalFacturacion.ToString(), IdCamposExp.indiSaldoPendiente.ToString()
            };

            /// <summary>
            /// A header variant of nine enum names in display order. It adds expContrarioPrincipal,
            /// expJuzgadoPrincipal and expNumAutos, and it drops expFechaAlta and
            /// indiTotalFacturacion from CabeceraDefWebExp.
            /// </summary>
            public static List<string> CabeceraDefWebExpAbogados = new List<string>
            {
                IdCamposExp.expNumero.ToString(), IdCamposExp.expAño.ToString(), IdCamposExp.expDescripcion.ToString(), IdCamposExp.expClientePrincipal.ToString(),
                IdCamposExp.expContrarioPrincipal.ToString(), IdCamposExp.expJuzgadoPrincipal.ToString(), IdCamposExp.expNumAutos.ToString(), IdCamposExp.expEstado.ToString(),
                IdCamposExp.indiSaldoPendiente.ToString()
            };

            /// <summary>
            /// A six-name header variant that omits expAño and both amount indicators of
            /// CabeceraDefWebExp, and it is the only list that includes indiNumActuaciones.
            /// </summary>
            public static List<string> CabeceraDefWebExpClinicas = new List<string>
            {
                IdCamposExp.expNumero.ToString(), IdCamposExp.expFechaAlta.ToString(), IdCamposExp.expDescripcion.ToString(), IdCamposExp.expClientePrincipal.ToString(),
                IdCamposExp.expEstado.ToString(), IdCamposExp.indiNumActuaciones.ToString()
            };
        }
    }
}
