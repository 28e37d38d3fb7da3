/*
 * Builds the field catalogues and default display choices for the agenda views. Three enums key
 * static dictionaries of CampoFicha entries for the activity history, the client agenda and the
 * case-file agenda. The OpcionesVisualizacion methods mutate shared static dictionaries, both
 * these and the ones held by VisualizacionFicha and VisualizacionFichaExp. They remove entries
 * that a configuration or operator switches off, then mark each remaining entry visible only when
 * it appears in a private defaults table, which also supplies its order. Nothing in these methods
 * puts a removed entry back, so removals last for the life of the static state. A small nested
 * class adds a shared DataTable cache and a forgiving enum parser.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        #region Agenda
        public partial class VisualizacionAgenda
        {
            #region Enumerados

            /// <summary>
            /// Every member has an explicit value, so declaration order is not numeric order.
            /// dfechaavi and thoraavi sit after dfechaact but take 1200015 and 1200016, so anything
            /// that sorts these keys by value places them last.
            /// </summary>
            public enum CamposHistorial
            {
                sactuacion = 1200001,
                tipo = 1200002,
                tipoactu = 1200003,
                fechaaltar = 1200004,
                dfechaact = 1200005,
                dfechaavi = 1200015,
                thoraavi = 1200016,
                horainiact = 1200006,
                horafinact = 1200007,
                tiempo = 1200008,
                tiempoprevisto = 1200009,
                subusu = 1200010,
                sdescripcion2 = 1200011,
                precio = 1200012,
                fase = 1200013,
                codjuzga = 1200014
            }

            /// <summary>
            /// saldoTratamientos uses 299015 instead of continuing the 1300001–1300004 run, and the
            /// expediente enum below resumes at 1300005, so the two enums share no value.
            /// </summary>
            public enum CamposAgendaCliente
            {
                foto = 1300001,
                aseguradora = 1300002,
                contacto = 1300003,
                centro = 1300004,
                saldoTratamientos = 299015
            }

            public enum CamposAgendaExpediente
            {
                codabocon = 1300005,
                codprocon = 1300006,
                codcolitiga = 1300007,
                sdirArq = 1300008,
                spobArq = 1300009,
                smuniArq = 1300010,
                scpArq = 1300011,
                sprovArq = 1300012,
                spaisArq = 1300013,
                ClientePrincipalMovil = 1300014,
                ClientePrincipalTelefono = 1300015,
                ClienteContrario = 1300016,
                ReferenciaInterna = 1300017,
                ReferenciaCliente = 1300018,
                Demanda = 1300019,
                NumDocumentoJudicial = 1300020,
                Testimonio = 1300021,
                JDO = 1300022,
                ProvOficinaCorrespondiente = 1300023,
                Provincia = 1300024,
                Telefono = 1300025
            }

            #endregion

            #region Campos

            /// <summary>
            /// The fifth constructor argument numbers the entries 0 to 15 in the order written
            /// here. OpcionesVisualizacionCamposHistorial removes entries from this shared
            /// dictionary and overwrites visible and orden on the rest, so what it holds afterwards
            /// depends on the configuration passed to that call.
            /// </summary>
            public static Dictionary<CamposHistorial, CampoFicha> DatosGeneralesHistorial = new Dictionary<CamposHistorial, CampoFicha>
            {
                { CamposHistorial.sactuacion, new CampoFicha("sactuacion","Descripcion Actuación" , TipoCampo.texto, 0, 0, true)},
                { CamposHistorial.tipo, new CampoFicha("tipo","Tipo" , TipoCampo.texto, 0, 1, false)},
                { CamposHistorial.tipoactu, new CampoFicha("tipoactu", "Tipo Actuación", TipoCampo.texto, 0, 2, true)},
                { CamposHistorial.fechaaltar, new CampoFicha("fechaaltar", "Fecha Alta Actuación", TipoCampo.fecha, 0, 3, true)},
                { CamposHistorial.dfechaact, new CampoFicha("dfechaact", "Fecha Actuacion", TipoCampo.fecha, 0, 4, false)},
                { CamposHistorial.dfechaavi, new CampoFicha("dfechaavi", "Fecha Aviso", TipoCampo.fecha, 0, 5, false)},
                { CamposHistorial.thoraavi, new CampoFicha("thoraavi", "Hora Aviso", TipoCampo.tiempo, 0, 6, false)},
                { CamposHistorial.horainiact, new CampoFicha("horainiact", "Hora Inicio", TipoCampo.tiempo, 0, 7, false)},
                 { CamposHistorial.horafinact, new CampoFicha("horafinact", "Hora Fin", TipoCampo.tiempo, 0, 8, false)},
                { CamposHistorial.tiempo, new CampoFicha("tiempo", "Tiempo Actuación", TipoCampo.tiempo, 0, 9, false)},
                { CamposHistorial.tiempoprevisto, new CampoFicha("tiempoprevisto", "Tipo Previsto Actuación", TipoCampo.tiempo, 0, 10, false)},
                { CamposHistorial.subusu, new CampoFicha("subusu", "Usuario Actuación", TipoCampo.texto, 0, 11, true)},
                { CamposHistorial.sdescripcion2, new CampoFicha("sdescripcion2", "Descripcion 2", TipoCampo.texto, 0, 12, false)},
                { CamposHistorial.precio, new CampoFicha("precio", "Precio", TipoCampo.money, 0, 13, false)},
                { CamposHistorial.fase, new CampoFicha("fase", "Fase", TipoCampo.texto, 0, 14, false)},
                { CamposHistorial.codjuzga, new CampoFicha("codjuzga", "Juzgado Actuación", TipoCampo.texto, 0, 15, false)},
            };

            /// <summary>
            /// Uses the CampoFicha overload without a column-name argument. The saldoTratamientos
            /// entry passes 8 where the others pass 0 to 3, and
            /// OpcionesVisualizacionCamposAgendaCliente is the only code here that removes it.
            /// </summary>
            public static Dictionary<CamposAgendaCliente, CampoFicha> DatosGeneralesAgendaCliente = new Dictionary<CamposAgendaCliente, CampoFicha>
            {
                { CamposAgendaCliente.foto, new CampoFicha("Foto", TipoCampo.undefined, 0, 0, false) },
                { CamposAgendaCliente.aseguradora, new CampoFicha("Aseguradora", TipoCampo.texto, 0, 1, false) },
                { CamposAgendaCliente.contacto, new CampoFicha("Contacto" , TipoCampo.texto, 0, 2, false)},
                { CamposAgendaCliente.centro, new CampoFicha("Centro" , TipoCampo.texto, 0, 3, false)},
                { CamposAgendaCliente.saldoTratamientos, new CampoFicha("Total saldo paciente" , TipoCampo.money, 0, 8, true)},
            };

            /// <summary>
            /// Only 9 of the 21 CamposAgendaExpediente members have an entry, so indexing with a
            /// member such as Telefono throws KeyNotFoundException. The address labels come from
            /// string.Format over EtiquetasIni when the static field is initialised, so a later
            /// change to EtiquetasIni does not reach them. The numeric argument skips 3.
            /// </summary>
            public static Dictionary<CamposAgendaExpediente, CampoFicha> DatosGeneralesAgendaExpediente = new Dictionary<CamposAgendaExpediente, CampoFicha>
            {
                { CamposAgendaExpediente.codabocon,new CampoFicha("Abogado Contrario", TipoCampo.texto, 0, 0, false) },
                { CamposAgendaExpediente.codprocon,new CampoFicha("Procurador Contrario", TipoCampo.texto, 0, 1, false) },
                { CamposAgendaExpediente.codcolitiga, new CampoFicha("Colitigante", TipoCampo.texto, 0, 2, false) },
                { CamposAgendaExpediente.sdirArq,new CampoFicha(string.Format("{0} (Emplazamiento)", EtiquetasIni.ExpDir), TipoCampo.texto, 0, 4, false) },
                { CamposAgendaExpediente.spobArq,new CampoFicha(string.Format("{0} (Emplazamiento)", EtiquetasIni.ExpPob), TipoCampo.texto, 0, 5, false) },
                { CamposAgendaExpediente.smuniArq,new CampoFicha(string.Format("{0} (Emplazamiento)", EtiquetasIni.ExpMun), TipoCampo.texto, 0, 6, false) },
                { CamposAgendaExpediente.scpArq,new CampoFicha(string.Format("{0} (Emplazamiento)", EtiquetasIni.ExpCp), TipoCampo.texto, 0, 7, false) },
                { CamposAgendaExpediente.sprovArq,new CampoFicha(string.Format("{0} (Emplazamiento)", EtiquetasIni.ExpProv), TipoCampo.texto, 0, 8, false) },
                { CamposAgendaExpediente.spaisArq,new CampoFicha(string.Format("{0} (Emplazamiento)", EtiquetasIni.ExpPais), TipoCampo.texto, 0, 9, false) },
            };

            /// <summary>
            /// Defaults for the history grid: a key listed here becomes visible with the given
            /// orden, and every other surviving key is hidden. If verususeg is off, subusu is
            /// removed first, leaving sactuacion 0, dfechaact 1 and tipoactu 2 visible.
            /// </summary>
            private static Dictionary<CamposHistorial, int> CamposDefectoHistorial = new Dictionary<CamposHistorial, int>()
            {
                { CamposHistorial.sactuacion, 0 },
                { CamposHistorial.dfechaact, 1 },
                { CamposHistorial.tipoactu, 2 },
                { CamposHistorial.subusu, 3 }
            };

            #endregion

            #region OpcionesVisualizacion

            #region Clientes-Expedientes

            /// <summary>
            /// Client fields shown by default in the agenda, with orders 4 to 7. Every other field
            /// in VisualizacionFicha.datosGenerales is hidden by
            /// OpcionesVisualizacionCamposCliente.
            /// </summary>
            private static Dictionary<VisualizacionFicha.CamposFicha, int> CamposDefectoCliente = new Dictionary<VisualizacionFicha.CamposFicha, int>()
            {
                { VisualizacionFicha.CamposFicha.snombrecli, 4 },
                { VisualizacionFicha.CamposFicha.smovilcli, 5 },
                { VisualizacionFicha.CamposFicha.stelefonocli, 6 },
                { VisualizacionFicha.CamposFicha.codigo, 7 }
            };

            /// <summary>
            /// Case-file defaults. The orders run 4 to 8 and then jump to 10 for codproce, so no
            /// default field takes 9.
            /// </summary>
            private static Dictionary<VisualizacionFichaExp.CamposFichaExp, int> CamposDefectoExpediente = new Dictionary<VisualizacionFichaExp.CamposFichaExp, int>()
            {
                { VisualizacionFichaExp.CamposFichaExp.expediente, 4 },
                { VisualizacionFichaExp.CamposFichaExp.iyear, 5 },
                { VisualizacionFichaExp.CamposFichaExp.pnlDescripcion, 6 },
                { VisualizacionFichaExp.CamposFichaExp.srefcliente, 7 },
                { VisualizacionFichaExp.CamposFichaExp.itipoexp, 8 },
                { VisualizacionFichaExp.CamposFichaExp.codproce, 10 }
            };

            /// <summary>
            /// Summary-tab defaults with orders 11, 13, 14, 15 and 18. The gaps stay as written
            /// because the loop below copies these numbers unchanged.
            /// </summary>
            private static Dictionary<VisualizacionFichaExp.CamposResumen, int> CamposDefectoResumenExp = new Dictionary<VisualizacionFichaExp.CamposResumen, int>()
            {
                { VisualizacionFichaExp.CamposResumen.codjuzga, 11 },
                { VisualizacionFichaExp.CamposResumen.snumasunto, 13 },
                { VisualizacionFichaExp.CamposResumen.nig, 14 },
                { VisualizacionFichaExp.CamposResumen.codcliente, 15 },
                { VisualizacionFichaExp.CamposResumen.codcontrario, 18 }
            };

            /// <summary>
            /// Rewrites the shared client catalogue in place: every field outside
            /// CamposDefectoCliente is hidden, and those inside get their fixed order.
            /// </summary>
            internal static void OpcionesVisualizacionCamposCliente()
            {
                foreach (VisualizacionFicha.CamposFicha campo in VisualizacionFicha.datosGenerales.Keys)
                {
                    var campoActual = VisualizacionFicha.datosGenerales[campo];

                    // Membership in the defaults table alone decides visibility, so any visible
                    // value set earlier on these entries is overwritten for every key.
                    if (CamposDefectoCliente.ContainsKey(campo))
                    {
                        campoActual.visible = true;
                        campoActual.orden = CamposDefectoCliente[campo];
                    }
                    else
                        campoActual.visible = false;
                }

                // The foto entry is dropped only after the loop, because removing a key while
                // enumerating Keys would throw InvalidOperationException. Remove on a missing key
                // returns false, so a repeated call leaves the dictionary unchanged.
                VisualizacionFicha.datosGenerales.Remove(VisualizacionFicha.CamposFicha.foto);
            }

            /// <summary>
            /// Same pattern as the client version, applied to VisualizacionFichaExp.datosGenerales
            /// with CamposDefectoExpediente. Nothing is removed here, so hidden entries stay in the
            /// dictionary.
            /// </summary>
            internal static void OpcionesVisualizacionCamposExpediente()
            {
                foreach (VisualizacionFichaExp.CamposFichaExp campo in VisualizacionFichaExp.datosGenerales.Keys)
                {
                    var campoActual = VisualizacionFichaExp.datosGenerales[campo];

                    if (CamposDefectoExpediente.ContainsKey(campo))
                    {
                        campoActual.visible = true;
                        campoActual.orden = CamposDefectoExpediente[campo];
                    }
                    else
                        campoActual.visible = false;
                }
            }

            /// <summary>
            /// The two VisualizacionFichaExp calls run first, and the defaults loop runs last. As a
            /// result, visible and orden on every surviving summary field end up as
            /// CamposDefectoResumenExp dictates, whatever those calls set.
            /// </summary>
            internal static void OpcionesVisualizacionCamposResumenExp(string instancia, int numEmpresa, config configuracion, tipoexp tipoexpediente)
            {
                VisualizacionFichaExp.gestionarVisualizacionPorColectivoResumen();
                VisualizacionFichaExp.gestionarVisualizacionParametrizacionResumen(instancia, numEmpresa, configuracion, tipoexpediente);

                // sdirarq and spobarq are taken out of resumenPestañas before enumeration starts,
                // so the loop never visits them.
                VisualizacionFichaExp.resumenPestañas.Remove(VisualizacionFichaExp.CamposResumen.sdirarq);
                VisualizacionFichaExp.resumenPestañas.Remove(VisualizacionFichaExp.CamposResumen.spobarq);

                foreach (VisualizacionFichaExp.CamposResumen campo in VisualizacionFichaExp.resumenPestañas.Keys)
                {
                    var campoActual = VisualizacionFichaExp.resumenPestañas[campo];

                    if (CamposDefectoResumenExp.ContainsKey(campo))
                    {
                        campoActual.visible = true;
                        campoActual.orden = CamposDefectoResumenExp[campo];
                        // Replace strips every occurrence of " Principal" from the court label, so
                        // a label ending in " Principal" loses that suffix. Running it again finds
                        // nothing and leaves the label unchanged.
                        if (campo == VisualizacionFichaExp.CamposResumen.codjuzga)
                            campoActual.etiqueta = campoActual.etiqueta.Replace(" Principal", "");
                    }
                    else
                        campoActual.visible = false;
                }
            }

            #endregion

            #region Historial y Agenda

            /// <summary>
            /// Each configuration flag that is not 1 (or, for bVerJuzgadoSeg, not true) removes its
            /// column from the shared history catalogue. The survivors then go through the defaults
            /// loop. All removals happen before enumeration, because Dictionary.Remove during the
            /// foreach would throw.
            /// </summary>
            private static void OpcionesVisualizacionCamposHistorial(Operador operador, config configuracion, TipoEntidadAgenda tipoEntidad)
            {
                //Si no se muestra el tipo, se oculta
                if (!(configuracion.vertipoactuseg == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.tipo);

                //Si no se muestra la fecha de aviso, se oculta
                if (!(configuracion.verfechaavisoseg == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.dfechaavi);

                //Si no se muestra la hora de aviso, se oculta
                if (!(configuracion.verfechaavisoseg == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.thoraavi);

                //Si no se muestran horas, se ocultan
                if (!(configuracion.verhorasseg == 1))
                {
                    // Start and end hours share the single verhorasseg flag, so they are dropped
                    // or kept together.
                    DatosGeneralesHistorial.Remove(CamposHistorial.horainiact);
                    DatosGeneralesHistorial.Remove(CamposHistorial.horafinact);
                }

                //Si no se muestran los tiempos, se ocultan
                if (!(configuracion.vertiemposseg == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.tiempo);

                // The planned-time column has its own flag, bvertiempoprevisto, so it can stay
                // while the actual-time column goes, or the other way round.
                if (!(configuracion.bvertiempoprevisto == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.tiempoprevisto);

                //Si no se muestra el usuario, se oculta
                if (!(configuracion.verususeg == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.subusu);

                //Si no se muestra la descripción 2, se oculta
                if (!(configuracion.verdescrip2 == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.sdescripcion2);

                // Unlike the other settings, this flag is an operator property, not a
                // configuration value, and the column is removed when bOcultarPrecioHist is true.
                // When it is false, the price column stays in the dictionary but the loop below
                // still marks it hidden, because it is not in CamposDefectoHistorial.
                if (operador.bOcultarPrecioHist)
                    DatosGeneralesHistorial.Remove(CamposHistorial.precio);

                //Si no se muestra la fase, se oculta
                if (!(configuracion.bverfaseseg == 1))
                    DatosGeneralesHistorial.Remove(CamposHistorial.fase);

                //Si no se muestra el juzgado, se oculta
                if (!(configuracion.bVerJuzgadoSeg == true))
                    DatosGeneralesHistorial.Remove(CamposHistorial.codjuzga);

                // The loop only toggles visible and orden on surviving entries. A column that was
                // kept, such as precio or fase, is still hidden unless it is listed in
                // CamposDefectoHistorial.
                foreach (VisualizacionAgenda.CamposHistorial campo in DatosGeneralesHistorial.Keys)
                {
                    var campoActual = DatosGeneralesHistorial[campo];

                    if (CamposDefectoHistorial.ContainsKey(campo))
                    {
                        campoActual.visible = true;
                        campoActual.orden = CamposDefectoHistorial[campo];
                    }
                    else
                        campoActual.visible = false;
                }

                // For client agendas the court column is removed even when bVerJuzgadoSeg kept it.
                // The removal follows the loop so that enumeration is not disturbed.
                if (tipoEntidad == TipoEntidadAgenda.Clientes)
                    DatosGeneralesHistorial.Remove(CamposHistorial.codjuzga);
            }

            #endregion

            #region Indicadores

            /// <summary>
            /// Guarantees the saldoTratamientos indicator exists, then leaves exactly two
            /// indicators visible: diasActivo and saldoTratamientos.
            /// </summary>
            internal static void OpcionesVisualizacionIndicadoresCliente()
            {
                // Assigning through the indexer adds the key. The ContainsKey guard keeps an
                // existing indicator, and any settings already on it, from being replaced on
                // repeated calls.
                if (!VisualizacionFicha.indicadores.ContainsKey(VisualizacionFicha.IndicadoresFicha.saldoTratamientos))
                    VisualizacionFicha.indicadores[VisualizacionFicha.IndicadoresFicha.saldoTratamientos] = new IndicadorFicha("Total saldo paciente", Coloreado.VariablePositivo, Unidades.Euros, -1, false, ObtenerConfiguracion.version.CRModontólogos, "Se calcula sumando \"total cobros tratatamientos\" \r\nmás \"total cobrado aseguradora\" menos \"total tratamientos\" ");

                // The comparison makes every other indicator invisible, including ones that were
                // visible before the call.
                foreach (VisualizacionFicha.IndicadoresFicha indicador in VisualizacionFicha.indicadores.Keys)
                    VisualizacionFicha.indicadores[indicador].visible = indicador == VisualizacionFicha.IndicadoresFicha.diasActivo || indicador == VisualizacionFicha.IndicadoresFicha.saldoTratamientos;
            }

            /// <summary>
            /// Only diasAbierto stays visible among the case-file indicators. Every other entry is
            /// hidden but kept in indicadoresExp.
            /// </summary>
            internal static void OpcionesVisualizacionIndicadoresExpediente()
            {
                foreach (VisualizacionFichaExp.IndicadoresFichaExp indicador in VisualizacionFichaExp.indicadoresExp.Keys)
                    VisualizacionFichaExp.indicadoresExp[indicador].visible = indicador == VisualizacionFichaExp.IndicadoresFichaExp.diasAbierto;
            }
            #endregion

            #endregion
            /// <summary>
            /// When bverodontograma is not 1, the balance field is removed from the client-agenda
            /// catalogue. Otherwise the entry stays with the settings given in
            /// DatosGeneralesAgendaCliente.
            /// </summary>
            internal static void OpcionesVisualizacionCamposAgendaCliente(config configuracion)
            {
                //Si no se muestra el odontograma
                if (!(configuracion.bverodontograma == 1))
                    DatosGeneralesAgendaCliente.Remove(CamposAgendaCliente.saldoTratamientos);
            }
        }
        #endregion

        public partial class VisualizacionFichaOportunidad
        {
            /// <summary>
            /// Public static DataTable, so every caller in the process shares the same instance.
            /// </summary>
            public static DataTable cacheetiexcel;

            /// <summary>
            /// Converts text to any enum type T without throwing. T is unconstrained, so a non-enum
            /// T makes Enum.Parse throw ArgumentException, and that too ends in default(T).
            /// </summary>
            public static T ParseEnum<T>(string value)
            {
                try
                {
                    // Matching ignores case, so "TIPO" yields CamposHistorial.tipo. Enum.Parse
                    // also accepts numeric strings, and a number with no named member, such as
                    // "5", parses without error to that raw value.
                    return (T)Enum.Parse(typeof(T), value, true);
                }
                catch (Exception)
                {
                    // Null, empty or unknown names fall here and return default(T). For an enum
                    // that is the zero value, which none of the enums in this file declares, so
                    // callers cannot tell a failure from a parse that returned 0.
                    return default(T);
                }
            }
        }
    }
}
