/*
 * Keeps a patient's odontogram history in step with the client activity log, the chart drawing,
 * budgets and balances. A Historial instance is bound to one instance, company, user, patient,
 * odontogram and history type, and passes those keys to its service calls. crearActuacion builds a
 * chart entry, optionally fills it from a predefined treatment and saves it; it then either adds a
 * budget billing line or mirrors the entry as a client activity through sincronizarHistorial.
 * obtenerHistorialGrafico folds saved entries through actualizaListado, esOperacionValida and
 * incluirOperacion to keep the latest drawable state per tooth and face. Static members accept
 * plans and budgets, copy odontograms, label teeth and build balances from treatments, advances
 * and payments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Modelo.Conversores;
using Modelo.Servicios.ServicioOdontogramas;
using Modelo.Entidades;
using Modelo.Odontogramas.Piezas;
using Modelo.Odontogramas.Enums;

namespace Modelo.Odontogramas.Auxiliar
{
    public class Historial
    {
        /// <summary>
        /// Value written to segcli.tipo for activities created from chart entries;
        /// obtenerSaldoActual counts only rows of this type, and obtenerDesgloseSaldo uses it to
        /// label treatment rows.
        /// </summary>
        public const string TIPO_TRATAMIENTO_SEGCLI = "Tratamiento";

        /// <summary>
        /// instancia and numEmpresa are the first two arguments of every service call made by
        /// instance members; they are fixed in the constructor.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Codusu becomes the codusu of each entry built by crearActuacion, unless
        /// copiarDatosPredefinidos replaces it with the predefined treatment's own user.
        /// </summary>
        private int Codusu;
        /// <summary>
        /// IdPaciente drives the default discount, the tariff lookups and the icodcli of new client
        /// activities.
        /// </summary>
        private int IdPaciente;
        /// <summary>
        /// IdOdontograma and TipoHistorial select the entries read by obtenerHistorialGrafico and
        /// esEsqueletico; as public fields they can be changed after construction, but an
        /// odontogram already cached in odont is not reloaded.
        /// </summary>
        public int IdOdontograma;
        public TipoHistorialOdont TipoHistorial;
        /// <summary>
        /// Odontograma en el que se pinta y tiene en cuenta las actuaciones anteriores
        /// </summary>
        private Entidades.odontograma Odontograma
        {
            get
            {
                // Lazy load: the first read fetches the odontogram by IdOdontograma and caches it
                // in odont; a null result is not cached, so the next read tries again.
                if (odont == null)
                    odont = Factorias.Servicios.ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, IdOdontograma);
                return odont;
            }
        }
        private Entidades.odontograma odont = null;
        private ServicioOdontogramas Servicio;

        /// <summary>
        /// Constructor que incluye odontograma de previsión para cargar el historial anterior
        /// </summary>
        public Historial(string instancia, int numEmpresa, int Codusu, int IdOdontograma, int IdPaciente, TipoHistorialOdont TipoHistorial)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
            this.IdPaciente = IdPaciente;
            this.IdOdontograma = IdOdontograma;
            this.TipoHistorial = TipoHistorial;
            // Service captured once and reused for history lists, tariffs, predefined treatments
            // and saving entries.
            this.Servicio = Factorias.Servicios.ServicioOdontogramas;
        }

        /// <summary>
        /// Copia los datos de la predefinida a la nueva actuacion
        /// </summary>
        public void copiarDatosPredefinidos(segodont actuacion, predodont predefinida, clientes paciente, config configuracion)
        {
            // Both importeBase and importe start at the predefined importefinal, and both
            // tiempoPrevisto and tiempo start at the predefined tiempoPrevisto, so crearActuacion
            // can later recompute importe from importeBase with the patient discount.
            actuacion.descripcion = predefinida.descripcion;
            actuacion.concepto = predefinida.concepto;
            actuacion.importeBase = predefinida.importefinal;
            actuacion.importe = predefinida.importefinal;
            actuacion.referencia = predefinida.referencia;
            actuacion.tiempoPrevisto = predefinida.tiempoPrevisto;
            actuacion.tiempo = predefinida.tiempoPrevisto;
            actuacion.notas = predefinida.notas;
            actuacion.codGrafico = predefinida.codigo;
            actuacion.idArticulo = predefinida.idArticulo;
            actuacion.agenda = predefinida.agenda;
            actuacion.notas = predefinida.notas;
            // Ends the appointment tiempoPrevisto seconds after horaInicio: horaInicio 10:00 with
            // tiempoPrevisto 1800 gives horaFinal 10:30. Without a start time or planned time
            // horaFinal keeps its previous value.
            if (actuacion.tiempoPrevisto != null && actuacion.horaInicio.HasValue)
                actuacion.horaFinal = actuacion.horaInicio.Value.AddSeconds((double)actuacion.tiempoPrevisto.Value);

            // Callers may pass a preloaded config to skip this lookup; null means the company
            // configuration is fetched here.
            if (configuracion == null)
                configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);//cache

            // With tariff management on (bvergesttarfodont 1) and a patient tariff set, the
            // predefined treatment's price under that tariff is written to predefinida.importe.
            // Any exception in this block, including one from a null paciente, is logged and
            // swallowed, so the copy goes on.
            if (configuracion.bvergesttarfodont == 1)//Gestión de tarifas
            {
                try
                {
                    if (paciente.idtarifaodonto != null)
                    {
                        int idtarifaodonto = paciente.idtarifaodonto.Value;
                        predodonttarifa tarifa = Servicio.buscarTarifaPredefinida(instancia, numEmpresa, predefinida.id, idtarifaodonto);
                        if (tarifa != null)
                            predefinida.importe = tarifa.precio;
                    }
                }
                catch (Exception e) { Logs.LogManager.RecordMessage(e.ToString()); }
            }
            // The cost breakdown and free fields are copied unchanged; sincronizarHistorial later
            // hands the same set to the client activity through colocarDatosAdicionales.
            actuacion.aplicarcoste = predefinida.aplicarcoste;
            actuacion.fcostemateriales = predefinida.fcostemateriales;
            actuacion.fcosteamortizacion = predefinida.fcosteamortizacion;
            actuacion.fcosteterceros = predefinida.fcosteterceros;
            actuacion.fcosteotros = predefinida.fcosteotros;
            actuacion.fcampolibre6 = predefinida.fcampolibre6;
            actuacion.fcampolibre7 = predefinida.fcampolibre7;
            actuacion.fcampolibre8 = predefinida.fcampolibre8;
            actuacion.fcampolibre9 = predefinida.fcampolibre9;
            actuacion.fcampolibre10 = predefinida.fcampolibre10;
            actuacion.preciocoste = predefinida.preciocoste;

            // The predefined treatment's user replaces the one set by crearActuacion only when it
            // has a value.
            if (predefinida.codusu != null)
                actuacion.codusu = predefinida.codusu.Value;
        }

        /// <summary>
        /// Sincroniza el historial con la agenda
        /// </summary>
        public void sincronizarHistorial(segodont odont, DateTime? fechaAnterior, config configuracion=null)
        {
            // Instance overloads supply the bound instance, company and patient; every overload
            // ends in the static eight-argument version.
            sincronizarHistorial(instancia, numEmpresa, IdPaciente, odont, fechaAnterior, configuracion);
        }


        public void sincronizarHistorial(segodont odont, DateTime? fechaAnterior, short? facturable, config configuracion = null)
        {
            sincronizarHistorial(instancia, numEmpresa, IdPaciente, odont, fechaAnterior, facturable, configuracion);
        }

        /// <summary>
        /// A null facturable here means an existing activity keeps its own facturable value.
        /// </summary>
        public static void sincronizarHistorial(string instancia, int numEmpresa, int IdPaciente, segodont odont, DateTime? fechaAnterior, config configuracion = null)
        {
            sincronizarHistorial(instancia, numEmpresa, IdPaciente, odont, fechaAnterior, null, configuracion);
        }

        public static void sincronizarHistorial(string instancia, int numEmpresa, int IdPaciente, segodont odont, DateTime? fechaAnterior, short? facturable, config configuracion = null)
        {
            // obtenerFacturableDeConf is false on this path, so facturable comes from the argument
            // rather than from the company setting.
            sincronizarHistorial(instancia, numEmpresa, IdPaciente, odont, fechaAnterior, facturable, false, configuracion);
        }
        /// <summary>
        /// Finds the client activity linked to the chart entry; if found it is overwritten from the
        /// entry, otherwise a new activity is built and its keys are written back to the entry so
        /// both stay linked.
        /// </summary>
        public static void sincronizarHistorial(string instancia, int numEmpresa, int IdPaciente, segodont odont, DateTime? fechaAnterior, short? facturable, bool obtenerFacturableDeConf, config configuracion = null)
        {
            Servicios.ServicioHistorial.ServicioHistorial srvHistorial = Modelo.Factorias.Servicios.ServicioHistorial;
            segcli actu = null;
            if (configuracion == null)
                configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);//cache

            // The lookup needs icodcli, fechaAnterior and linea all set; when fechaAnterior is
            // null, as when called from crearActuacion, no lookup runs and the create branch is
            // taken.
            if (odont.icodcli != null && fechaAnterior != null && odont.linea != null)
                actu = srvHistorial.buscarActuacionCliente(instancia, numEmpresa, odont.icodcli.Value, fechaAnterior.Value, odont.linea.Value, false, false);
            short? oldSaldotratamiento = null;
            if (actu != null)
            {
                // acturealizada holds the previous done flag; cambiaRealizado compares it with
                // realizado mapped to 1 or 0, and a null previous flag also counts as a change.
                oldSaldotratamiento = actu.acturealizada;
                bool cambiaRealizado = oldSaldotratamiento != (odont.realizado ? 1 : 0);

                actu.agenda = odont.agenda;
                // When the activity is shown in the agenda its colour is recomputed by the agenda
                // service from its client, date and line.
                if (actu.agenda == 1)
                    actu.backcolor = Factorias.Servicios.ServicioAgenda.obtenerBackcolorEvento(instancia, numEmpresa, actu.icodcli, null, actu.dfechaact, actu.linea);
                actu.dfechanotificacion = odont.fechaAlta;
                // The description is cut to 255 characters before being stored.
                actu.sactuacion = odont.descripcion.truncar(255);
                actu.subusu = odont.codusu;
                actu.horainiact = odont.horaInicio;
                actu.horafinact = odont.horaFinal;
                actu.precio = odont.importe;
                actu.acturealizada = (short)(odont.realizado ? 1 : 0);
                actu.realizada = (short)(odont.realizado ? 1 : 0);
                actu.fecharealizacion = odont.fechaRealizado;
                // Missing real or planned times on the entry are stored as 0 on the activity.
                actu.tiempo = odont.tiempo ?? 0;
                actu.tiempoprevisto = odont.tiempoPrevisto ?? 0;
                actu.aula = odont.recurso;
                actu.modifactu = 1;
                actu.notas = odont.notas;                
                
                // Facturable either follows the company setting bcobrartrat (1 or 0) or takes the
                // passed value; a null passed value keeps the activity's current facturable.
                if (obtenerFacturableDeConf)
                    actu.facturable = configuracion.bcobrartrat ? (short?)1 : (short?)0;
                else
                    actu.facturable = facturable ?? actu.facturable;
                
                colocarDatosAdicionales(actu, odont);

                // The balance flag follows the done flag only when the company marks balances by
                // default and the done state actually changed, so a value set by hand survives
                // edits that leave realizado untouched.
                if (configuracion.bmarcasaldodefecto && cambiaRealizado)
                    actu.saldotratamiento = odont.realizado;

                try
                {
                    // The activity is saved under the entry's fechaAlta date; a failure is logged
                    // and not rethrown.
                    srvHistorial.actualizarActuacionCliente(instancia, numEmpresa, actu, odont.fechaAlta.Date, false, false, null);
                }
                catch (Exception e) { Logs.LogManager.RecordMessage(e.ToString()); }
            }
            else if (odont.tipoHistorial != (int)TipoHistorialOdont.DocExterno
                && odont.tipoHistorial != (int)TipoHistorialOdont.Documento)
            {
                // Entries of type DocExterno or Documento never get a new activity; other entries
                // without a linked activity get one built from scratch as a treatment.
                actu = new segcli();
                actu.esTratamiento = true;
                actu.dfechaact = odont.fechaAlta.Date;
                actu.dfechanotificacion = odont.fechaAlta;
                // The activity belongs to IdPaciente, and the same id is written back to the entry
                // after creation.
                actu.icodcli = IdPaciente;
                actu.sactuacion = odont.descripcion.truncar(255);
                actu.subusu = odont.codusu;
                actu.agenda = odont.agenda;
                actu.horainiact = odont.horaInicio;
                actu.horafinact = odont.horaFinal;
                actu.precio = odont.importe;
                actu.modifactu = 1;
                // fecharealizacion is filled only for done entries; pending ones get 0 in both
                // done flags.
                if (odont.realizado)
                {
                    actu.acturealizada = 1;
                    actu.realizada = 1;
                    actu.fecharealizacion = odont.fechaRealizado;
                }
                else
                {
                    actu.acturealizada = 0;
                    actu.realizada = 0;
                }
                if (odont.tiempo != null)
                    actu.tiempo = odont.tiempo.Value;
                actu.publicar = 0;

                if (obtenerFacturableDeConf)
                    actu.facturable = configuracion.bcobrartrat ? (short?)1 : (short?)0;
                else
                    actu.facturable = facturable ?? actu.facturable;

                // Defaults for a fresh activity: facturado -1, no alarms, no notification days, no
                // link, not published.
                actu.facturado = -1;
                actu.alarmaven = 0;
                actu.alarmaavi = null;
                actu.alarmarec = null;
                actu.alarmaven = 0;
                actu.indexalavi = null;
                actu.indexalrec = null;
                actu.alertas = 0;
                actu.diasnotificacion = 0;
                actu.conlink = 0;
                actu.tipoactu = "Actuación";
                actu.tipo = TIPO_TRATAMIENTO_SEGCLI;
                actu.tiempoprevisto = odont.tiempoPrevisto;
                actu.notas = odont.notas;

                colocarDatosAdicionales(actu, odont);

                // With bmarcasaldodefecto a new activity counts in the balance only once done;
                // without it every new treatment counts at once, since obtenerSaldoActual adds
                // only rows whose saldotratamiento is 1.
                if (configuracion.bmarcasaldodefecto)
                    actu.saldotratamiento = odont.realizado;
                else
                    actu.saldotratamiento = true;

                // The returned line, patient and date are stored on the entry and saved, so a
                // later call passing this date as fechaAnterior finds and updates this activity
                // instead of creating another.
                int linea = srvHistorial.crearActuacionCliente(instancia, numEmpresa, actu);
                odont.linea = linea;
                odont.icodcli = IdPaciente;
                odont.dfechaact = odont.fechaAlta.Date;
                Factorias.Servicios.ServicioOdontogramas.actualizarHistorialOdontograma(instancia, numEmpresa, odont);
            }
        }

        /// <summary>
        /// Coloca los datos económicos en el actu
        /// </summary>
        private static void colocarDatosAdicionales(segcli actu, segodont odont)
        {
            // Shared by the update and create branches so both carry the same cost, total, profit,
            // cost price and aplicarcoste data.
            actu.fcostemateriales = odont.fcostemateriales;
            actu.fcosteamortizacion = odont.fcosteamortizacion;
            actu.fcosteterceros = odont.fcosteterceros;
            actu.fcosteotros = odont.fcosteotros;
            actu.fcampolibre6 = odont.fcampolibre6;
            actu.fcampolibre7 = odont.fcampolibre7;
            actu.fcampolibre8 = odont.fcampolibre8;
            actu.fcampolibre9 = odont.fcampolibre9;
            actu.fcampolibre10 = odont.fcampolibre10;
            actu.fcostetotalcoste = odont.fcostetotalcoste;
            actu.fcostetotalbeneficio = odont.fcostetotalbeneficio;
            actu.fcosteporbeneficio = odont.fcosteporbeneficio;
            actu.preciocoste = odont.preciocoste;
            actu.aplicarcoste = odont.aplicarcoste;
        }

        /// <summary>
        /// Obtiene los elementos del odontograma con su estado marcado en el grafico
        /// </summary>
        public List<segodont> obtenerHistorialGrafico()
        {
            // Uses the bound odontogram also as the previous-state odontogram, so for treatment
            // history the diagnoses come from the same chart.
            return obtenerHistorialGrafico(IdOdontograma);
        }

        /// <summary>
        /// Obtiene los elementos del odontograma con su estado marcado en el grafico
        /// </summary>
        public List<segodont> obtenerHistorialGrafico(int idOdontogramaEstadoAnterior, string filtro =  "")
        {
            List<segodont> listaGrafica = new List<segodont>();
            List<segodont> listaHistorial = Servicio.obtenerListaHistorial(instancia, numEmpresa, IdOdontograma, TipoHistorial, ModuloOdontologico.Odontograma, filtro);
            // The list is reversed before folding, and actualizaListado keeps the last of several
            // similar entries, so which one survives depends on this order.
            listaHistorial.Reverse();
            if (TipoHistorial == TipoHistorialOdont.Tratamiento)
            {
                // For treatment history the previous state's diagnoses are placed first and the
                // treatments after them; the filter applies only to the treatment list.
                List<segodont> listaHistorialDefectos = Servicio.obtenerListaHistorial(instancia, numEmpresa, idOdontogramaEstadoAnterior, TipoHistorialOdont.Diagnostico, ModuloOdontologico.Odontograma, "");
                listaHistorialDefectos.Reverse();
                listaHistorialDefectos.AddRange(listaHistorial);
                listaHistorial = listaHistorialDefectos;
                // For a budget, extractions recorded as treatments in the previous state are
                // appended last so missing teeth still show; a null Odontograma counts as not a
                // budget.
                if (Odontograma?.EsPresupuesto ?? false)
                    listaHistorial.AddRange(TratamientosAIncluirAlPintarPresupuesto(idOdontogramaEstadoAnterior));
            }

            foreach (segodont actuacion in listaHistorial)
            {
                // Entries without a graphic code are never drawn; every other code must parse as
                // an integer inside actualizaListado.
                if (string.IsNullOrEmpty(actuacion.codGrafico))
                    continue;

                actualizaListado(listaGrafica, actuacion);
            }

            return listaGrafica;
        }

        /// <summary>
        /// Al pintar un presupuesto se incluyen las extracciones del estado anterior,
        /// aunque se hayan hecho antes
        /// </summary>
        private List<segodont> TratamientosAIncluirAlPintarPresupuesto(int idOdontogramaEstadoAnterior)
        {
            // Keeps only the previous state's treatments that are extractions, recognised by the
            // exact description text or by a graphic code equal to Accion.Extraccion.
            List<segodont> listaTratamientosAIncluir = new List<segodont>();
            List<segodont> listaTratamientosEstadoAnterior = Servicio.obtenerListaHistorial(instancia, numEmpresa, idOdontogramaEstadoAnterior, TipoHistorialOdont.Tratamiento, ModuloOdontologico.Odontograma, "");
            foreach (segodont tratamientoEstadoAnterior in listaTratamientosEstadoAnterior)
            {
                if (tratamientoEstadoAnterior.descripcion == "Extracción" ||
                        (int.TryParse(tratamientoEstadoAnterior.codGrafico, out int carrito) && carrito == (short)Accion.Extraccion))
                    listaTratamientosAIncluir.Add(tratamientoEstadoAnterior);
            }
            return listaTratamientosAIncluir;
        }

        /// <summary>
        /// Groups entries by tooth, drops those not valid for the piece, keeps only the last
        /// similar entry per tooth and action, then replays each tooth's survivors through
        /// incluirOperacion so entries ruled out by earlier ones are dropped; output is grouped
        /// tooth by tooth.
        /// </summary>
        private List<segodont> filtrarListadoGrafico(List<segodont> listaHistorial)
        {
            List<segodont> filtrado = new List<segodont>();
            //Esta lista es para acumular todos los registros por diente
            Dictionary<int, Dictionary<Accion, List<segodont>>> interpretacion = new Dictionary<int, Dictionary<Accion, List<segodont>>>();
            Dictionary<int, List<segodont>> listadoFiltrado = new Dictionary<int, List<segodont>>();

            foreach (segodont actuacion in listaHistorial)
            {
                if (string.IsNullOrEmpty(actuacion.codGrafico))
                    continue;

                // int.Parse throws on a non-numeric graphic code.
                Accion accion = (Accion)int.Parse(actuacion.codGrafico);
                // Tooth numbers below 50 build a permanent Pieza, 50 and above a non-permanent
                // one; tooth 0 skips the validity check.
                bool permanente = actuacion.diente < 50;

                //Primero nos aseguramos de que todas estas operaciones se puedan hacer, de lo contrario, ignoramos todo lo anterior.
                if (actuacion.diente > 0 && !esOperacionValida(accion, new Pieza(actuacion.diente, permanente), null))
                {
                    continue;
                }

                //Si no hay entrada por diente, la creamos.
                if (!interpretacion.ContainsKey(actuacion.diente))
                {
                    interpretacion.Add(actuacion.diente, new Dictionary<Accion, List<segodont>>());
                    listadoFiltrado.Add(actuacion.diente, new List<segodont>());
                }

                Dictionary<Accion, List<segodont>> detallesDelDiente = interpretacion[actuacion.diente];

                //Recogemos la actuacion anterior por si hay que sobreescribirla.
                if (detallesDelDiente.ContainsKey(accion))
                {
                    segodont anterior = null;
                    List<segodont> operacionesPrevias = detallesDelDiente[accion];
                    foreach (segodont actSimilar in operacionesPrevias)
                    {
                        if (actuacionSimilar(actSimilar, actuacion))
                            anterior = actSimilar;
                    }

                    if (anterior != null)
                    {
                        operacionesPrevias.Remove(anterior);
                        listadoFiltrado[actuacion.diente].Remove(anterior);
                    }
                }
                else
                    detallesDelDiente.Add(accion, new List<segodont>());

                //Por lo tanto, si aparece una operacion más de una vez, nos quedamos con la última.
                //Osea, si en una pieza se repara una caries dos veces, se ignora la primera.
                detallesDelDiente[accion].Add(actuacion);
                listadoFiltrado[actuacion.diente].Add(actuacion);
            }

            //Una vez recorrida toda la lista, generamos otro array con las operaciones sobrantes. 
            //De esta manera conseguimos descartar todas las anteriores a una reconstrucción
            foreach (int diente in listadoFiltrado.Keys)
            {
                // incluirOperacion sees only the entries already accepted for this tooth, in list
                // order.
                List<segodont> primarias = listadoFiltrado[diente];
                List<segodont> nuevoFiltrado = new List<segodont>();
                foreach (segodont actuacion in primarias)
                {
                    Accion accion = (Accion)int.Parse(actuacion.codGrafico);
                    bool permanente = actuacion.diente < 50;
                    if (incluirOperacion(accion, new Pieza(actuacion.diente, permanente), nuevoFiltrado))
                        nuevoFiltrado.Add(actuacion);
                }
                filtrado.AddRange(nuevoFiltrado);
            }
            return filtrado;
        }

        /// <summary>
        /// Actualiza el listado que se va a mostrar en el grafico para dejar el último estado de cada sección
        /// </summary>
        private void actualizaListado(List<segodont> listaGrafica, segodont actuacion)
        {
            //Buscamos actuaciones anteriores de lo mismo para eliminarla y colocar la nueva en la posición
            segodont eliminar = null;
            
            // If any drawn entry is on the same tooth and the new action fails validation against
            // the drawing, the method returns without adding or removing anything; otherwise the
            // last similar drawn entry is removed and the new one goes to the end.
            foreach(segodont actuacionActual in listaGrafica)
            {
                // Validation runs with a null parameter, so face, bridge and root checks are
                // skipped; only disabled pieces, sealant placement and the history rules apply,
                // and only when the tooth already appears in the drawing, so a tooth's first entry
                // is always added.
                Accion accion = (Accion)int.Parse(actuacion.codGrafico);
                bool permanente = actuacion.diente < 50;
                
                //Primero nos aseguramos de que todas estas operaciones se puedan hacer, de lo contrario, ignoramos todo lo anterior.
                if (actuacion.diente > 0 && actuacionActual.diente == actuacion.diente && !esOperacionValida(accion, new Pieza(actuacion.diente, permanente), listaGrafica, null))
                    return;

                if (actuacionSimilar(actuacionActual, actuacion))
                    eliminar = actuacionActual;
            }
            if (eliminar != null) listaGrafica.Remove(eliminar);

            listaGrafica.Add(actuacion);
        }

        public static bool esOperacionValida(Accion accion, Pieza pieza, List<segodont> actuaciones, object param)
        {
            // Both the placement rules and the history rules must pass.
            return esOperacionValida(accion, pieza, param) && incluirOperacion(accion, pieza, actuaciones);
        }

        /// <summary>
        /// Por defecto nos aseguramos de que en esa pieza es posible aplicar esa operacion
        /// Ejemplo: no se puede aplicar un sellador en un canino.
        /// </summary>
        public static bool esOperacionValida(Accion accion, Pieza pieza, object param)
        {
            // A disabled piece accepts only CambiarTipo; MoverPieza is accepted on any enabled
            // piece before any other rule.
            if (pieza.Deshabilitada)
                return accion == Accion.CambiarTipo;
            if (accion == Accion.MoverPieza)
                return true;

            if (accion == Accion.Puente && param != null)
            {
                // For a bridge, param is the second Pieza; both ends must have the same LadoArriba
                // value.
                Pieza pieza2 = (Pieza)param;
                if (pieza.LadoArriba != pieza2.LadoArriba)
                    return false;
            }

            if (accion == Accion.Obturaciones && param != null)
            {
                // For fillings, param is the face code; negative codes skip these checks, codes
                // below 1000 are single sections decoded by obtenerSecciones, and 1000 and above
                // are combinations decoded by Globales.obtenerPosicionesObturacion.
                int cara = (int)param;
                if (cara >= 0)
                {
                    //Comprobación para caras simples
                    if (cara < 1000)
                    {
                        int[] posiciones = obtenerSecciones(cara);
                        // Rejected: tooth 0; a piece whose adult number's second digit is 3 or
                        // less with slot 3 set (tooth 13 gives digit 3); slot 2 equal to 1 on a
                        // piece that is not LadoArriba; slot 2 equal to 2 on a LadoArriba piece.
                        if ((pieza.Numero == 0)
                            || (int.Parse(pieza.NumeroAdulto.ToString().Substring(1, 1)) <= 3 && posiciones[3] == 1)
                            || (posiciones[2] == 1 && !pieza.LadoArriba)
                            || (posiciones[2] == 2 && pieza.LadoArriba))
                            return false;
                    }
                    else//Comprobación para combinaciones, ("Área" del tipo IDPieza*1000)
                    {
                        bool[] posiciones = Globales.obtenerPosicionesObturacion(cara);
                        // For combinations, a piece whose second digit is 3 or less is rejected
                        // when any of flags 3, 4 or 5 is set.
                        if (pieza.Numero == 0 || (int.Parse(pieza.NumeroAdulto.ToString().Substring(1, 1)) <= 3 && (posiciones[3] || posiciones[4] || posiciones[5])))
                            return false;
                    }
                }
            }
            if (accion == Accion.Sellador)
            {
                // Sealant is accepted only on a real piece whose second digit exceeds 3: tooth 16
                // (digit 6) passes, tooth 13 fails.
                if (!(pieza.Numero != 0 && int.Parse(pieza.NumeroAdulto.ToString().Substring(1, 1)) > 3))
                    return false;
            }

            if ((accion == Accion.RaizEndodoncia || accion == Accion.Perno) && param != null)
            {
                // Root actions take a PiezaRaiz in param: Mesial and Distal need three roots, or
                // two on a piece that is not LadoArriba; Palatina needs a LadoArriba piece with
                // more than one root; Vestibular needs one root, or two on a LadoArriba piece.
                // Other values pass.
                switch ((PiezaRaiz)(int)param)
                {
                    case PiezaRaiz.Mesial:
                    case PiezaRaiz.Distal:
                        if (!(pieza.NumRaices == 3 || (pieza.NumRaices == 2 && !pieza.LadoArriba)))
                            return false;
                        break;
                    case PiezaRaiz.Palatina:
                        if (!(pieza.LadoArriba && pieza.NumRaices != 1))
                            return false;
                        break;
                    case PiezaRaiz.Vestibular:
                        //Inferior... o molar
                        if (!(pieza.NumRaices == 1 || (pieza.NumRaices == 2 && pieza.LadoArriba)))
                            return false;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Comprueba si la operación se incluye según las actuaciones anteriores de la pieza
        /// </summary>
        public static bool incluirOperacion(Accion accion, Pieza pieza, List<segodont> actuaciones)
        {
            // Walks earlier entries of the same tooth in list order; the first decisive entry
            // returns at once, so order matters.
            Accion actual = Accion.Ninguna;//Este código sirve para descartar las actuaciones anteriores en caso de una extracción.
            bool extraido = false;

            if (actuaciones != null)
                foreach (segodont actAnterior in actuaciones)
                {
                    if (actAnterior.diente != pieza.Numero || string.IsNullOrEmpty(actAnterior.codGrafico))
                    { continue; }

                    actual = (Accion)int.Parse(actAnterior.codGrafico);

                    // At the first extraction, implant, included piece, skeletal, radiograph,
                    // bridge and post are accepted outright, whatever follows in the list.
                    if (actual == Accion.Extraccion && (accion == Accion.Implante || accion == Accion.PiezaIncluida
                        || accion == Accion.Esqueletico || accion == Accion.Radiografia || accion == Accion.Puente || accion == Accion.Perno))
                        return true;

                    if (actual == Accion.Extraccion)
                        extraido = true;

                    //Tras un implante solo se incluyen coronas, puentes, extracciones y radiografías
                    if (actual == Accion.Implante)
                        return accion == Accion.Corona || accion == Accion.Puente || accion == Accion.Extraccion || accion == Accion.Radiografia;

                    //Tras una pieza incluida no se incluye ninguna operación
                    if (actual == Accion.PiezaIncluida)
                        return false;
                }
            // After an extraction not followed by an implant or included piece, only a crown is
            // accepted, so a filling on an extracted tooth returns false; with no earlier entries
            // on the tooth the result is true.
            if (extraido)
                return accion == Accion.Corona;

            return true;
        }

        /// <summary>
        /// Comprueba que una actuación del historial tiene los mismos datos que otra
        /// </summary>
        private bool actuacionSimilar(segodont actuacion1, segodont actuacion2)
        {
            // Similar means same graphic code, done flag and face, plus either the same positive
            // tooth or the same non-empty info; two tooth-0 entries with empty info are never
            // similar, so both stay drawn.
            return actuacion1.codGrafico == actuacion2.codGrafico &&
                actuacion1.realizado == actuacion2.realizado &&
                ((actuacion1.diente == actuacion2.diente && actuacion1.diente > 0) ||
                (actuacion1.info == actuacion2.info && !string.IsNullOrEmpty(actuacion1.info))) &&
                actuacion1.cara == actuacion2.cara;
        }

        /// <summary>
        /// Obtiene las predefinidas relacionadas con la acción
        /// </summary>
        public List<predodont> obtenerPredefinidasRelacionadas(Accion accion, SeccionOdont seccion, object param)
        {
            List<predodont> listaRelacionadas = new List<predodont>();
            List<predodont> listaPredefinidas = Servicio.obtenerPredefinidasGraficas(instancia, numEmpresa, (int)accion, IdPaciente);
            config configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);//cache
            // Stays -1 when tariffs are off, the patient has no tariff or the client lookup fails,
            // and is still passed to the tariff lookup below.
            int idtarifaodontoPaciente = -1;
            if (configuracion.bvergesttarfodont == 1)//Gestión de tarifas
            {
                try
                {                    
                    clientes paciente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, IdPaciente, true);//cache
                    if (paciente.idtarifaodonto != null)
                        idtarifaodontoPaciente = paciente.idtarifaodonto.Value;

                }
                catch (Exception e) { Logs.LogManager.RecordMessage(e.ToString()); }
            }
            foreach (predodont predefinida in listaPredefinidas)
            {
                // A predefined treatment tied to a tooth (not null or 0) is kept only when the
                // selected section has that piece; one tied to a face is dropped when param names
                // another face, and kept when param is null.
                if ((predefinida.diente != null && predefinida.diente != 0) && (seccion == null || seccion.Pieza == null || predefinida.diente != seccion.Pieza.Numero))
                    continue;
                if (predefinida.cara != null && param!=null && predefinida.cara.Value != (int)param)
                    continue;
                if (configuracion.bvergesttarfodont == 1)//Gestión de tarifas
                {                    
                    // A matching tariff price replaces importe on the returned object; without
                    // one, and when Config.ArbolPredefinidas is on, the treatment is flagged
                    // EsPrivada if it has no tariff at all.
                    predodonttarifa tarifa = Servicio.buscarTarifaPredefinida(instancia, numEmpresa, predefinida.id, idtarifaodontoPaciente);
                    if (tarifa != null)
                        predefinida.importe = tarifa.precio;
                    else
                    {                         
                        if (Config.ArbolPredefinidas)
                            predefinida.EsPrivada = Servicio.obtenerTarifaPredefinida(instancia, numEmpresa, predefinida.id).Count == 0;
                    }
                }
                listaRelacionadas.Add(predefinida);
            }
            return listaRelacionadas;
        }

        /// <summary>
        /// crearActuacion stores these actions with tooth 0 instead of the selected piece.
        /// </summary>
        public static bool esAccionGeneral(Accion accion)
        {
            return accion == Accion.Fluor || accion == Accion.Limpieza || accion == Accion.ProtesisInferior
                                            || accion == Accion.ProtesisSuperior || accion == Accion.Ortodoncia
                                            || accion == Accion.Restaurar || accion == Accion.Periodoncia;
        }

        /// <summary>
        /// Devuelve las posiciones disponibles de la sección actual.
        /// </summary>
        public static object obtenerSeccionesGlobal(int cara)
        {
            // Codes of 1000 or more return a bool array of combined positions, lower codes the
            // five-slot int array, so callers must check the runtime type.
            if (cara >= 1000)
                return Globales.obtenerPosicionesObturacion(cara);
            return obtenerSecciones(cara);

        }

        /// <summary>
        /// Devuelve las posiciones disponibles de la sección actual.
        /// </summary>
        public static int[] obtenerSecciones(int cara)
        {
            // Slots are vestibular, lingual/palatine, mesial or distal (1 mesial, 2 distal, 3 in
            // Todas), occlusal/incisal and radicular; an unknown code yields an empty array.
            switch (cara)
            {
                case (int)Seccion.VestibularSimetrico: return new int[] { 1, 0, 0, 0, 0 };
                case (int)Seccion.LinguoPalatinoSimetrico: return new int[] { 0, 1, 0, 0, 0 };
                case (int)Seccion.MesialSimetrico: return new int[] { 0, 0, 1, 0, 0 };
                case (int)Seccion.DistalSimetrico: return new int[] { 0, 0, 2, 0, 0 };
                case (int)Seccion.OclusalIncisalSimetrico: return new int[] { 0, 0, 0, 1, 0 };
                case (int)Seccion.VestibularLinguoPalatino: return new int[] { 1, 0, 0, 1, 0 };
                case (int)Seccion.VestibularOclusalIncisal: return new int[] { 0, 1, 0, 1, 0 };
                case (int)Seccion.OclusalIncisalRadicular: return new int[] { 0, 0, 0, 1, 1 };
                case (int)Seccion.MesialOclusalIncisal: return new int[] { 0, 0, 1, 1, 0 };
                case (int)Seccion.DistalOclusalIncisal: return new int[] { 0, 0, 2, 1, 0 };
                case (int)Seccion.VestibularLinguopalatinoOclusal: return new int[] { 1, 1, 0, 1, 0 };
                case (int)Seccion.RadicularSimetrico: return new int[] { 0, 0, 0, 0, 1 };
                case (int)Seccion.VestibularRadicular: return new int[] { 1, 0, 0, 0, 1 };
                case (int)Seccion.LinguoPalatinoRadicular: return new int[] { 0, 1, 0, 0, 1 };
                case (int)Seccion.VestibularMesial: return new int[] { 1, 0, 1, 0, 0 };
                case (int)Seccion.LinguoPalatinoMesial: return new int[] { 0, 1, 1, 0, 0 };
                case (int)Seccion.VestibularLinguopalatinoMesial: return new int[] { 1, 1, 0, 0, 0 };
                case (int)Seccion.CompletoMesial: return new int[] { 1, 1, 1, 0, 0 };
                case (int)Seccion.VestibularLinguopalatinoRadicular: return new int[] { 1, 1, 0, 0, 1 };
                case (int)Seccion.VestibularLinguopalatinoOclusalIncisal: return new int[] { 1, 1, 0, 1, 0 };
                case (int)Seccion.VestibularDistal: return new int[] { 1, 0, 2, 0, 0 };
                case (int)Seccion.LinguoPalatinoDistal: return new int[] { 0, 1, 2, 0, 0 };
                case (int)Seccion.VestibularOclusalIncisalDistal: return new int[] { 1, 0, 2, 1, 0 };
                case (int)Seccion.LinguoPalatinoOclusalIncisalDistal: return new int[] { 0, 1, 2, 1, 0 };
                case (int)Seccion.DistalRadicular: return new int[] { 0, 0, 2, 0, 1 };
                case (int)Seccion.DistalOclusalIncisalRadicular: return new int[] { 0, 0, 2, 1, 1 };
                case (int)Seccion.VestibularMesialRadicular: return new int[] { 1, 0, 1, 0, 0 };
                case (int)Seccion.LinguoPalatinoMesialRadicular: return new int[] { 0, 1, 1, 0, 0 };
                case (int)Seccion.VestibularMesialOclusalIncisal: return new int[] { 1, 0, 1, 1, 0 };
                case (int)Seccion.LinguoPalatinoMesialOclusalIncisal: return new int[] { 0, 1, 1, 1, 0 };
                case (int)Seccion.LinguoPalatinoMesialOclusalIncisalRadicular: return new int[] { 0, 0, 1, 0, 1 };
                case (int)Seccion.CompletoRadicular: return new int[] { 0, 0, 1, 1, 1 };
                case (int)Seccion.Todas: return new int[] { 1, 1, 3, 1, 1 };
                default: return new int[] { };
            }
        }

        /// <summary>
        /// Busca la actuación correspondiente al segodont
        /// </summary>
        public segcli buscarActuacion(segodont odont)
        {
            // Returns null when the entry lacks patient, date or line, or when the lookup throws,
            // in which case the error is logged.
            Modelo.Servicios.ServicioHistorial.ServicioHistorial srvHistorial = Modelo.Factorias.Servicios.ServicioHistorial;
            segcli actu = null;
            if (odont.icodcli != null && odont.dfechaact != null && odont.linea != null)
                try
                {
                    actu = srvHistorial.buscarActuacionCliente(instancia, numEmpresa, odont.icodcli.Value, odont.dfechaact.Value, odont.linea.Value, true, false);
                }
                catch (Exception e) { Logs.LogManager.RecordMessage(e.ToString()); }
            return actu;
        }

        /// <summary>
        /// Returns 2 when the selected tooth was added to today's skeletal entry and saved, 1 when
        /// that entry already lists the tooth, and 0 when a new entry must be created (another
        /// action, no history, or a first entry that does not match).
        /// </summary>
        public int esEsqueletico(Accion AccionActual, SeccionOdont Seccion)
        {
            if (AccionActual == Accion.Esqueletico)//Pintar Esquelético
            {

                List<segodont> listaHistorial = Servicio.obtenerListaHistorial(instancia, numEmpresa, IdOdontograma, TipoHistorial, ModuloOdontologico.Odontograma, "");
                if (listaHistorial.Count != 0)
                {
                    bool permanente = listaHistorial[0].diente < 50;
                    // Only the first history entry is examined; it must be skeletal, created today
                    // and on the same arch as the selected piece.
                    if (!string.IsNullOrEmpty(listaHistorial[0].codGrafico) && int.Parse(listaHistorial[0].codGrafico) == (int)Accion.Esqueletico && listaHistorial[0].fechaAlta.Date == DateTime.Today && Seccion.Pieza != null && new Pieza(listaHistorial[0].diente, permanente).LadoArriba == Seccion.Pieza.Pieza.LadoArriba)
                    {
                        //Agregamos la pieza seleccionada en el campo info del segodont existente que acabamos de obtener
                        bool solapa = true;
                        if (string.IsNullOrEmpty(listaHistorial[0].info))
                            listaHistorial[0].info = Seccion.Pieza.Numero.ToString();
                        else
                        {
                            // info holds tooth numbers split by '|': with "34|35", choosing 36
                            // stores "34|35|36" and returns 2, choosing 35 returns 1. Each part
                            // must parse as an integer.
                            string[] piezas = listaHistorial[0].info.Split('|');
                            foreach (string s in piezas)
                            {
                                int pieza = int.Parse(s);
                                if (pieza == Seccion.Pieza.Numero)
                                {
                                    solapa = false;
                                    break;
                                }
                            }
                            if (solapa)
                                listaHistorial[0].info += "|" + Seccion.Pieza.Numero.ToString();
                        }

                        if (solapa)
                        {
                            Servicio.actualizarHistorialOdontograma(instancia, numEmpresa, listaHistorial[0]);
                            return 2;//Continúa creación
                        }
                        return 1;//Ya existe
                    }
                }
            }
            return 0;//Crea nueva
        }

        /// <summary>
        /// Crea la acción en el odontograma
        /// </summary>
        public int crearActuacion(Accion AccionActual, object AccionParam, SeccionOdont Seccion, predodont predefinida, out string mensaje, config cacheconfig = null)
        {
            // Short overload: no facturable value and no cached client.
            return crearActuacion(AccionActual, AccionParam, Seccion, predefinida, null, out mensaje, null, cacheconfig);
        }

        /// <summary>
        /// Crea la acción en el odontograma
        /// </summary>
        public int crearActuacion(Accion AccionActual, object AccionParam, SeccionOdont Seccion, predodont predefinida, short? facturable, out string mensaje, clientes cachecliente = null, config cacheconfig = null)
        {
            segodont odont = new segodont();
            odont.idOdontograma = IdOdontograma;
            if (AccionActual != Accion.Ninguna)
                odont.codGrafico = ((int)AccionActual).ToString();
            else
                odont.codGrafico = null;
            // Start and end are both the current hour and minute, so a new entry has zero length
            // unless a predefined treatment supplies tiempoPrevisto.
            odont.fechaAlta = DateTime.Today;
            odont.horaInicio = Fechas.obtenerHoraEnDateTime(DateTime.Now.Hour + ":" + DateTime.Now.Minute);
            odont.horaFinal = Fechas.obtenerHoraEnDateTime(DateTime.Now.Hour + ":" + DateTime.Now.Minute);
            decimal descuento = 0;

            // The default discount comes from the cached client or a fresh lookup; a null client
            // means no discount.
            if(cachecliente == null)
                cachecliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, IdPaciente, false);

            descuento = cachecliente?.DctoDefecto ?? 0;
            odont.descuento = descuento;
            odont.tipoHistorial = (int)TipoHistorial;
            // General actions go to tooth 0; otherwise the selected piece's number, and the tooth
            // keeps its default when no piece is selected.
            if (esAccionGeneral(AccionActual))
                odont.diente = 0;
            else if (Seccion.Pieza != null)//Null en odontogramas infantiles al no existir la pieza seleccionada solo si no es accionGeneral
                odont.diente = Seccion.Pieza.Numero;

            // The action parameter is stored as the face and is cast to int.
            if (AccionParam != null)
                odont.cara = (int)AccionParam;

            // For a bridge, the second piece's number goes into info.
            if (AccionActual == Accion.Puente && Seccion.Pieza2 != null)//Null en odontogramas infantiles al no existir la pieza seleccionada
                odont.info = Seccion.Pieza2.Numero.ToString();

            odont.codusu = Codusu;

            if (predefinida != null)
                copiarDatosPredefinidos(odont, predefinida, cachecliente, cacheconfig);
            // If neither caller nor predefined treatment gave a description, the action's
            // description text is used.
            if (string.IsNullOrEmpty(odont.descripcion))
                odont.descripcion = AccionActual.ToDescription();

            // The discount is a percentage of importeBase: base 100 with discount 10 gives 100 -
            // 10 = 90. With no discount importe stays as copied.
            if (odont.importeBase != null && descuento > 0)
                odont.importe = odont.importeBase.Value - (odont.importeBase.Value * descuento / 100);

            // The id is assigned before the entry is passed on, so the billing line or client
            // activity refers to a saved entry.
            odont.id = Servicio.crearHistorialOdontograma(instancia, numEmpresa, odont);

            mensaje = "";

            // Budgets get a billing line from Cobros and its message comes back in mensaje;
            // treatment plans (plantratamiento 1) go no further; other odontograms mirror the
            // entry as a new client activity.
            if (this.Odontograma.EsPresupuesto)
            {
                mensaje = Cobros.crearLineprofDelTratamiento(instancia, numEmpresa, this.Odontograma, odont, cachecliente, cacheconfig);
            }
            else if (this.Odontograma.plantratamiento != 1)//Los planes de tratamiento no se incluyen en el histórico de actuaciones del cliente
            {
                this.sincronizarHistorial(odont, null, facturable, cacheconfig);
            }

            return odont.id;
        }

        /// <summary>
        /// Acepta un plan de tratamiento para el presupuesto del paciente
        /// </summary>
        public static void aceptarPlanTratamiento(string instancia, int numEmpresa, int IdPaciente, int idSegodontPlan, odontograma presupuesto)
        {
            // Returns at once when the loaded record already has idplantratamiento; otherwise it
            // is moved to the budget, stamped with the budget's user, date, number and year, set
            // to tipoHistorial 0, pointed back to the plan entry and stored through
            // crearHistorialOdontograma, keeping the returned id.
            segodont plan = Factorias.Servicios.ServicioOdontogramas.buscarHistorialOdontograma(instancia, numEmpresa, idSegodontPlan);
            if (plan.idplantratamiento != null)
                return;// ya está aceptado
            plan.idOdontograma = presupuesto.id;
            plan.presucodusu = presupuesto.codusu;
            plan.presufecha = presupuesto.fecha;
            plan.presunum = presupuesto.inumpresu;
            plan.presuyear = presupuesto.yearpresu;
            plan.tipoHistorial = 0;//Historial
            plan.idplantratamiento = idSegodontPlan;
            plan.id = Factorias.Servicios.ServicioOdontogramas.crearHistorialOdontograma(instancia, numEmpresa, plan);

            // A billing line is added only when the entry is not already Presupuestado.
            if(!plan.Presupuestado)
                Cobros.crearLineprofDelTratamiento(instancia, numEmpresa, presupuesto, plan);
        }

        /// <summary>
        /// Al aceptar un presupuesto, sino está en el odontograma real se aceptan los datos en el paciente de forma que el planificador lo despiece en las diferentes tareas
        /// Mueve el segodont del presupuesto al odontograma real, traslada los conceptos del presupuesto al odontograma real
        /// </summary>
        public static void aceptarPresupuesto(string instancia, int numEmpresa, int IdPaciente, int idSegodontPresu, int idOdontogramaReal, decimal dctoPresupuesto = 0)
        {
            segodont presu = Factorias.Servicios.ServicioOdontogramas.buscarHistorialOdontograma(instancia, numEmpresa, idSegodontPresu);
            config configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            // The budget's odontogram id is kept before the entry is moved, because
            // ActualizarOdontogramaPrincipal needs it at the end.
            int IdOdontograma = presu.idOdontograma;

            // An entry whose idActuPresupuesto is already set counts as accepted and is left
            // alone.
            if (presu.idActuPresupuesto != null)
                return;// ya está aceptado
            // The entry is stored again under the real odontogram with its budget fields cleared
            // and the general discount recorded; the copy points to the budget entry, and the
            // reloaded budget entry is then pointed at the copy, linking both ways.
            presu.idOdontograma = idOdontogramaReal;
            presu.idActuPresupuesto = idSegodontPresu;
            presu.presucodusu = null;
            presu.presufecha = null;
            presu.presulinea = null;
            presu.presunum = null;
            presu.presuyear = null;
            presu.dctoGeneralPresupuesto = dctoPresupuesto;
            presu.id = Factorias.Servicios.ServicioOdontogramas.crearHistorialOdontograma(instancia, numEmpresa, presu);
            segodont presuAct = Factorias.Servicios.ServicioOdontogramas.buscarHistorialOdontograma(instancia, numEmpresa, idSegodontPresu);
            presuAct.idActuPresupuesto = presu.id;
            Factorias.Servicios.ServicioOdontogramas.actualizarHistorialOdontograma(instancia, numEmpresa, presuAct);

            // The copy becomes a client activity with facturable taken from company config; with
            // no previous date a new activity is created.
            sincronizarHistorial(instancia, numEmpresa, IdPaciente, presu, null, null, true, configuracion);

            // Concepts of the budget entry are re-created under the copy with their budget fields
            // cleared.
            List<segodontconcepto> listaConceptos = Factorias.Servicios.ServicioOdontogramas.obtenerConceptos(instancia, numEmpresa, idSegodontPresu);
            foreach (var concepto in listaConceptos)
            {
                concepto.idsegodont = presu.id;
                concepto.presucodusu = null;
                concepto.presufecha = null;
                concepto.presulinea = null;
                concepto.presunum = null;
                concepto.presuyear = null;
                Factorias.Servicios.ServicioOdontogramas.crearConcepto(instancia, numEmpresa, concepto);
            }

            // si el tratamiento se aceptó desde un plan, se borra el elemento del plan
            if (presuAct.idplantratamiento != null)
                Factorias.FactoriaDAOs.OdontogramasDAO.borrarHistorialOdontograma(instancia, numEmpresa, presuAct.idplantratamiento.Value);

            // Carries the budget's tooth types to the patient's latest odontogram and updates the
            // treated tooth there.
            ActualizarOdontogramaPrincipal(instancia, numEmpresa, IdPaciente, IdOdontograma, presuAct.diente);
        }

        /// <summary>
        /// Copia un odontograma a otro
        /// </summary>
        public static string copiarOdontograma(string instancia, int numEmpresa, int idOriginal, int idDestino)
        {
            // Copies every treatment entry into the destination dated today with idActuPresupuesto
            // cleared; entries with concepts get a concept and billing line per concept, others a
            // single billing line. The first non-empty Cobros message is returned at once, leaving
            // earlier copies in place; an empty string means all were copied.
            List<segodont> actuaciones = Factorias.Servicios.ServicioOdontogramas.obtenerListaHistorial(instancia, numEmpresa, idOriginal, TipoHistorialOdont.Tratamiento, ModuloOdontologico.Odontograma, "");
            odontograma destino = Factorias.Servicios.ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, idDestino);

            foreach (segodont s in actuaciones)
            {
                // Concepts are read with the source id before s.id is replaced by the new one.
                List<segodontconcepto> conceptos = Factorias.Servicios.ServicioOdontogramas.obtenerConceptos(instancia, numEmpresa, s.id);
                s.idActuPresupuesto = null;
                s.idOdontograma = idDestino;
                s.fechaAlta = DateTime.Today;
                s.id = Factorias.Servicios.ServicioOdontogramas.crearHistorialOdontograma(instancia, numEmpresa, s);
                if (conceptos.Count > 0)
                {
                    foreach (segodontconcepto c in conceptos)
                    {
                        c.idsegodont = s.id;
                        c.idconcepto = Factorias.Servicios.ServicioOdontogramas.crearConcepto(instancia, numEmpresa, c);
                        string resultado = Cobros.crearLineprofDelConcepto(instancia, numEmpresa, destino, s, c);
                        if (resultado != "") return resultado;
                    }
                }
                else
                {
                    string resultado = Cobros.crearLineprofDelTratamiento(instancia, numEmpresa, destino, s);
                    if (resultado != "")
                    {
                        if (resultado != "") return resultado;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Obtiene la lista de piezas del odontograma con sus etiquetas de infantil, e incluye las que no se pintarán
        /// </summary>
        /// <returns>Lista de piezas del odontograma con sus etiquetas de infantil</returns>
        public static Dictionary<int, string> obtenerEtiquetasDientes(string instancia, int numEmpresa, int idOdontograma)
        {
            // With a found odontogram each tooth's type comes from its TipoOdont setting, falling
            // back to tipo 0 meaning adult; in child mode adult-only teeth are skipped and the
            // rest get their child number. Without one, every id is listed with its own number,
            // plus the child number as an extra key when it differs.
            odontograma odontograma = Factorias.Servicios.ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, idOdontograma);
            bool odontogramaplantilla = odontograma != null;
            Config config = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, -1);
            //Lista de piezas esperadas
            List<int> piezas = new List<int>();
            //Lista de piezas que se mostrarán con su etiqueta correspondiente
            Dictionary<int, string> piezasMostrar = new Dictionary<int, string>();
            //Lista de piezas adultas en caso de ser un odontograma infantil
            int[] adultas = Globales.obtenerPiezasAdulto();

            piezas.AddRange(Globales.obtenerPiezas(true));
            piezas.AddRange(Globales.obtenerPiezas(false));

            foreach (int idPieza in piezas)
            {
                string numeroMostrar = "";
                if (odontogramaplantilla)
                {
                    // The stored value must be "True" or "False", since bool.Parse throws
                    // otherwise.
                    string valorGuardado = config.obtenerConfigOdont("TipoOdont", idPieza.ToString(), idOdontograma.ToString());
                    bool esAdulto = odontograma.tipo == 0;
                    //Por si existe
                    if (!string.IsNullOrEmpty(valorGuardado))
                        esAdulto = bool.Parse(valorGuardado);

                    if (!esAdulto)
                    {
                        //En caso de estar en infantil, y no ser la pieza de base infantil se ignora, pues no debe de aparecer.
                        if (adultas.Contains(idPieza))
                        {
                            continue;
                        }
                    }
                    //Inicializa al código correspondiente
                    numeroMostrar = esAdulto ? idPieza.ToString() : Globales.obtenerNumeroInfantil(idPieza).ToString();
                    // Keys stay the adult ids even when the label shown is the child number.
                    piezasMostrar.Add(idPieza, numeroMostrar);
                }
                else
                {
                    piezasMostrar.Add(idPieza, idPieza.ToString());
                    int numeroInfantil = Globales.obtenerNumeroInfantil(idPieza);
                    if (numeroInfantil != idPieza)
                        piezasMostrar.Add(numeroInfantil, numeroInfantil.ToString());
                }
            }
            return piezasMostrar;
        }

        /// <summary>
        /// Actualiza el odontograma principal del paciente en los siguientes datos:
        /// Incluye las piezas que no aparecen
        /// Lo aplica al paciente
        /// </summary>
        private static void ActualizarOdontogramaPrincipal(string instancia, int numEmpresa, int IdPaciente, int idOdontograma, int diente)
        {
            Config config = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, -1);
            //Copiamos los datos al primer odontograma del paciente, para no perder evolución
            string idOdontogramaPrincipal = Factorias.Servicios.ServicioOdontogramas.buscarUltimoOdontograma(instancia, numEmpresa, IdPaciente).ToString();
            // Every TipoOdont row stored for the budget odontogram is copied, key and value, onto
            // the odontogram returned by buscarUltimoOdontograma.
            DataRow[] tiposOdont = config.obtenerConfigOdontPresupuesto("TipoOdont", idOdontograma.ToString());
            if (tiposOdont != null && tiposOdont.Length != 0)
            {
                for (int i = 0; i < tiposOdont.Length; i++)
                    config.salvarValor(idOdontogramaPrincipal, "TipoOdont", tiposOdont[i]["llave"].ToString(), tiposOdont[i]["valor"].ToString());
            }
            // If the target marks the treated tooth "False" and its number is below 51, it is
            // switched to "True"; with no setting nothing changes.
            string esAdulto = config.obtenerConfigOdont("TipoOdont", diente.ToString(), idOdontogramaPrincipal);
            if (!string.IsNullOrEmpty(esAdulto))
                if (diente < 51 && esAdulto == "False")
                    config.salvarValor(idOdontogramaPrincipal, "TipoOdont", diente.ToString(), "True");
        }

        /// <summary>
        /// Obtiene el saldo del tratamiento / paciente
        /// OJO: tiene en cuenta que el dto general esté aplicado en los importes de los conceptos, cambiar también en caso de cambiar esta función de sitio
        /// </summary>
        public static decimal obtenerSaldo(string instancia, int numEmpresa, int idOdontograma, bool soloRealizados)
        {
            // Advances and payments are positive and treatments negative, so an advance of 200
            // against a treatment of 150 gives 50; an empty table sums to 0.
            DataTable dt = obtenerDesgloseSaldo(instancia, numEmpresa, idOdontograma, soloRealizados);
            decimal importe = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(dt.Compute("Sum(importe)", "")) ?? 0;

            return Math.Round(importe, 2);
        }

        /// <summary>
        /// Obtiene el saldo actual del paciente con sus tratamientos dados y anticipos totales
        /// </summary>      
        public static decimal obtenerSaldoActual(string instancia, int numEmpresa, int icodcli)
        {
            // Calculamos el saldo del paciente
            decimal saldo = 0;
            decimal cobrado = 0;
            decimal completados = 0;

            // Sacamos datos históricos de la actividad del cliente.
            DataTable datosCli = Factorias.Servicios.ServicioHistorial.obtenerActuacionesClienteCompletas(instancia, numEmpresa, icodcli);
            foreach (DataRow row in datosCli.Rows)
            {
                object tipo = row["tipo"].ToString();
                object saldotratamiento = row["saldotratamiento"];
                int sship = 0;

                string strtipo;
                if (tipo != null)
                    strtipo = tipo.ToString();
                else
                    strtipo = "";

                if (saldotratamiento != null && saldotratamiento != DBNull.Value)
                    sship = Convert.ToInt32(saldotratamiento);

                // Only activity rows of type "Tratamiento" whose saldotratamiento is 1 count;
                // every other row is ignored. A DBNull value is not converted, so sship stays
                // 0.
                if ((strtipo == TIPO_TRATAMIENTO_SEGCLI) && (sship == 1))
                {
                    object precio = row["precio"];
                    // Only values boxed as decimal are added; other numeric types and DBNull are
                    // skipped.
                    if ((precio != null) && (precio is decimal))
                        completados = completados + Convert.ToDecimal(precio);

                    object cobrotratamiento = row["cobrotratamiento"];
                    if ((cobrotratamiento != null) && (cobrotratamiento is decimal))
                        cobrado = cobrado + Convert.ToDecimal(cobrotratamiento);
                }
            }
            // A counted treatment priced 100 with cobrotratamiento 60 gives 60 - 100 = -40, so a
            // negative balance means money still owed.
            saldo = cobrado - completados;

            return Math.Round(saldo, 2);
        }

        /// <summary>
        /// Obtiene el desglose del saldo del tratamiento / paciente
        /// OJO: tiene en cuenta que el dto general esté aplicado en los importes de los conceptos, cambiar también en caso de cambiar esta función de sitio
        /// </summary>
        public static DataTable obtenerDesgloseSaldo(string instancia, int numEmpresa, int idOdontograma, bool soloRealizados)
        {
            // dui is the sign applied to treatment amounts, making them negative in the breakdown.
            int dui = -1;
            DataTable dt = new DataTable();
            dt.Columns.Add("fecha", typeof(DateTime));
            dt.Columns.Add("descripcion", typeof(string));
            dt.Columns.Add("importe", typeof(decimal));
            dt.Columns.Add("concepto", typeof(string));
            dt.Columns.Add("tipo", typeof(string));
            odontograma odontograma = Factorias.Servicios.ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, idOdontograma);
            // An unknown odontogram returns the empty table with its five columns.
            if (odontograma == null)
                return dt;

            List<odontentrada> anticipos = Factorias.Servicios.ServicioOdontogramas.obtenerAnticipos(instancia, numEmpresa, odontograma.id);
            // Advances go in as positive rows.
            foreach (odontentrada anticipo in anticipos)
                dt.Rows.Add(anticipo.fecha, anticipo.descripcion, anticipo.importe, "Anticipo", "Anticipo");

            List<segodont> listaHistorial = Factorias.Servicios.ServicioOdontogramas.obtenerListaHistorial(instancia, numEmpresa, idOdontograma, TipoHistorialOdont.Tratamiento, ModuloOdontologico.Odontograma, "");

            foreach (segodont historial in listaHistorial)
            {
                decimal importe = historial.importe ?? 0;
                importe = Math.Round(importe, 2);
                // Treatment rows need a rounded amount above 0; with soloRealizados only done
                // entries with a realization date count and are dated by it, otherwise rows are
                // dated by fechaAlta.
                if (importe > 0 && (!soloRealizados || (soloRealizados && historial.realizado && historial.fechaRealizado.HasValue)))
                    dt.Rows.Add(soloRealizados ? historial.fechaRealizado.Value : historial.fechaAlta, historial.descripcion, historial.importe * dui, TIPO_TRATAMIENTO_SEGCLI, TIPO_TRATAMIENTO_SEGCLI);

                var entradas = Factorias.Servicios.ServicioOdontogramas.obtenerListaActuEntradas(instancia, numEmpresa, historial.id);
                bool esCobrado = false;

                // An entry counts as collected only when marked cobrado and linked to a collection
                // line whose prevision is collected and not flagged cobroOdontograma.
                if (historial.cobrado == 1)
                {
                    DateTime? fechacobro = null;

                    if (historial.idlineprevcobro != null)
                    {
                        lineprevcobros linea = Factorias.Servicios.ServicioCobros.obtenerLineaPrevisionCobro(instancia, numEmpresa, historial.idlineprevcobro.Value);
                        if (linea != null)
                        {
                            prevcobros prevision = Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, linea.idprevcobros, true);
                            if (prevision != null && prevision.cobrado == 1 && prevision.cobroOdontograma != true)
                            {
                                fechacobro = prevision.fechacobro;
                                esCobrado = true;
                            }
                        }
                    }

                    if (esCobrado)
                    {
                        // Partial payments without identrada are listed, the sum of all entries is
                        // compared with the amount and any remainder is added: importe 100 with
                        // entries 30 and 20 gives rows 30, 20 and 50. With no entries the whole
                        // amount is added as collected.
                        if (entradas.Count > 0)
                        {
                            decimal cobrado = 0;
                            foreach (segodontentrada entrada in entradas)
                            {
                                if (entrada.importe > 0 && !entrada.identrada.HasValue)
                                    dt.Rows.Add(entrada.fecha, historial.descripcion, entrada.importe * (entrada.identrada.HasValue ? -1 : 1), entrada.identrada.HasValue ? "Descuento de anticipo" : "Pago parcial", entrada.identrada.HasValue ? "Descuento" : "Parcial");
                                cobrado += entrada.importe;
                            }
                            cobrado = Math.Round(cobrado, 2);
                            if (cobrado < importe && cobrado > 0)
                                dt.Rows.Add(fechacobro, historial.descripcion, importe - cobrado, $"Cobro realizado. Importe ({importe}) - Pagado parcial ({cobrado}) = Pendiente cobrado ({importe - cobrado})", "Cobro");
                        }
                        else if (importe > 0)
                            dt.Rows.Add(fechacobro, historial.descripcion, importe, "Cobro realizado", "Cobro");
                    }
                }
                // Not collected: only partial payments without identrada are listed.
                if (!esCobrado)
                {
                    foreach (segodontentrada entrada in entradas)
                    {
                        if (entrada.importe > 0 && !entrada.identrada.HasValue)
                            dt.Rows.Add(entrada.fecha, historial.descripcion, entrada.importe * (entrada.identrada.HasValue ? -1 : 1), entrada.identrada.HasValue ? "Descuento de anticipo" : "Pago parcial", entrada.identrada.HasValue ? "Descuento" : "Parcial");
                    }
                }
            }
            // Sorted newest first; ToTable returns a new table in that order.
            DataView dv = dt.DefaultView;
            dv.Sort = "fecha desc";
            return dv.ToTable();
        }
    }
}
