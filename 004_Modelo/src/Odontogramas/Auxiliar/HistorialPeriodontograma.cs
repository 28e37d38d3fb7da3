/*
 * Builds, filters and summarises the action history of one periodontogram for a given instance,
 * company and patient. Instance methods use the identity stored by the constructor to load history
 * lists from the odontogram and periodontogram services, drop actions on teeth that were extracted
 * or implanted, record new entries, and copy extractions and implants over from an odontogram's
 * graphic history. Static methods build report DataTables with one column per labelled tooth:
 * labels come from obtenerEtiquetasDientes, probe values from the first row of the position
 * history, and mobility, bleeding/suppuration and furcation values from actions grouped per tooth.
 * Loaded histories are reversed, and for Tratamiento the Diagnostico entries are placed ahead of
 * the treatment entries. Probe readings travel as six-digit strings holding three two-digit
 * numbers.
 */
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Odontogramas.Piezas;
using Modelo.Servicios.ServicioOdontogramas;
using Modelo.Servicios.ServicioPeriodontogramas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Odontogramas.Auxiliar
{
    /// <summary>
    /// Holds the instance, company, user, patient and periodontogram identity that its instance
    /// methods pass to every service call, together with the history type that decides which list
    /// is read and which type new entries are stamped with.
    /// </summary>
    public class HistorialPeriodontograma
    {
        /// <summary>
        /// Passed unchanged, with numEmpresa, as the first arguments of every service call made by
        /// instance methods.
        /// </summary>
        string instancia;
        int numEmpresa;
        /// <summary>
        /// Only forwarded to the Historial built in copiarDesdeOdontograma.
        /// </summary>
        int Codusu;
        /// <summary>
        /// Used for the client tariff lookup, for the predefined graphics query and for the
        /// odontogram Historial.
        /// </summary>
        int IdPaciente;

        /// <summary>
        /// Public so callers can change them after construction; later reads and writes pick up the
        /// new values.
        /// </summary>
        public int IdPeriodontograma;
        public TipoHistorialPeriodont TipoHistorial;

        /// <summary>
        /// Both services are fetched from the factory once, in the constructor, and reused by the
        /// instance methods.
        /// </summary>
        ServicioOdontogramas Servicio;
        ServicioPeriodontogramas ServicioPeriodontograma;

        public HistorialPeriodontograma(string instancia, int numEmpresa, int Codusu, int IdPeriodontograma, int IdPaciente, TipoHistorialPeriodont TipoHistorial)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
            this.IdPaciente = IdPaciente;
            this.IdPeriodontograma = IdPeriodontograma;
            this.TipoHistorial = TipoHistorial;
            Servicio = Factorias.Servicios.ServicioOdontogramas;
            ServicioPeriodontograma = Factorias.Servicios.ServicioPeriodontogramas;
        }

        /// <summary>
        /// Copies a predefined periodontal entry's descriptive, timing and cost fields into an
        /// actuacion, and, when the company has tariff management switched on, looks up the
        /// patient's tariff price for that predefined entry.
        /// </summary>
        public void copiarDatosPredefinidos(Entidades.segodont actuacion, Entidades.predperiodont predefinida)
        {
            actuacion.descripcion = predefinida.descripcion;
            actuacion.concepto = predefinida.concepto;
            // The amount comes from importefinal; the tariff step below writes into predefinida,
            // not into actuacion.
            actuacion.importe = predefinida.importefinal;
            actuacion.referencia = predefinida.referencia;

            actuacion.tiempoPrevisto = predefinida.tiempoPrevisto;
            // The actual time starts out equal to the expected time.
            actuacion.tiempo = predefinida.tiempoPrevisto;
            actuacion.notas = predefinida.notas;
            actuacion.codGrafico = predefinida.codigo;
            actuacion.idArticulo = predefinida.idArticulo;
            actuacion.agenda = predefinida.agenda;

            // Both values are nullable, so the end time is only set when both exist; AddSeconds
            // treats tiempoPrevisto as seconds, so a 10:00 start with 1800 gives 10:30.
            if (actuacion.tiempoPrevisto != null && actuacion.horaInicio != null)
                actuacion.horaFinal = actuacion.horaInicio.Value.AddSeconds(actuacion.tiempoPrevisto.Value);

            Entidades.config c = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            int idtarifa = -1;

            // Tariff prices are only looked up when the company config flag equals 1; any other
            // value skips the block.
            if (c.bvergesttarfodont == 1)
            {
                // A failed client or tariff lookup is logged and swallowed, so the copy always
                // goes on with the cost fields.
                try
                {
                    Entidades.clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, IdPaciente, true);
                    // Patients without an odontology tariff keep the default price.
                    if (cli.idtarifaodonto != null)
                    {
                        idtarifa = cli.idtarifaodonto.Value;
                        // Matches by predefined id and the patient's tariff id; a found row
                        // overwrites predefinida.importe with its price.
                        Entidades.predodonttarifa prec = Servicio.buscarTarifaPredefinida(instancia, numEmpresa, predefinida.id, idtarifa);
                        if (prec != null)
                            predefinida.importe = prec.precio;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString());
                }
            }

            // Cost fields are copied whether or not the tariff lookup ran or succeeded.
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
        }

        /// <summary>
        /// Returns the periodontal entries still visible on the chart, grouped by tooth. Entries
        /// are walked in order; an extraction clears what was recorded for its tooth, an implant
        /// keeps only the first earlier extraction, and any other action on a tooth already
        /// extracted or implanted is skipped. Trace for tooth 11 with Sangrado, Extraccion,
        /// Movilidad, Implante: Sangrado is stored, Extraccion replaces it, Movilidad is ignored,
        /// Implante keeps the extraction and is appended, giving Extraccion then Implante.
        /// </summary>
        public List<Entidades.segperiodont> obtenerHistorialGrafico()
        {
            List<Entidades.segperiodont> lReturn = new List<Entidades.segperiodont>();

            List<Entidades.segperiodont> lista = ServicioPeriodontograma.obtenerListaHistorial(instancia, numEmpresa, IdPeriodontograma, TipoHistorial);
            // The service list is reversed so that the walk below sees entries in the opposite
            // order to how they arrive.
            lista.Reverse();

            // Si es presupuesto sumar diagnóstico (pero no tenerlos en cuenta en el listado del presupuesto)
            if (TipoHistorial == TipoHistorialPeriodont.Tratamiento)
            {
                // The diagnosis list is reversed the same way and placed first, so diagnosis
                // actions are applied before treatment actions.
                List<Entidades.segperiodont> lDiagnostico = ServicioPeriodontograma.obtenerListaHistorial(instancia, numEmpresa, IdPeriodontograma, TipoHistorialPeriodont.Diagnostico);
                lDiagnostico.Reverse();
                lDiagnostico.AddRange(lista);
                lista = lDiagnostico;
            }

            // Evitar actuaciones en piezas extraídas
            Dictionary<int, List<Entidades.segperiodont>> dicPiezas = new Dictionary<int, List<Entidades.segperiodont>>();
            List<int> lImplantes = new List<int>();
            List<int> lExtracciones = new List<int>();
            foreach (Entidades.segperiodont periodont in lista)
            {
                // No proceso acciones generales
                if (String.IsNullOrEmpty(periodont.codGrafico))
                    continue;

                // Enum.Parse accepts either a member name or its numeric value; any other code
                // throws and ends the whole call.
                AccionPeriodontograma accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), periodont.codGrafico);

                if (accion == AccionPeriodontograma.Extraccion)
                {
                    // Earlier actions on the tooth are dropped; the extraction itself is appended
                    // at the end of the loop body.
                    if (dicPiezas.ContainsKey(periodont.diente))
                        dicPiezas[periodont.diente].Clear();

                    // Each tooth is recorded once; the list is only searched with Contains.
                    if (!lExtracciones.Contains(periodont.diente))
                        lExtracciones.Add(periodont.diente);
                }
                else if (accion == AccionPeriodontograma.Implante)
                {
                    // Marking the tooth as implanted makes every later non-extraction, non-implant
                    // action on it be skipped.
                    if (!lImplantes.Contains(periodont.diente))
                        lImplantes.Add(periodont.diente);

                    if (dicPiezas.ContainsKey(periodont.diente))
                    {
                        // Conservar la extracción previa al implante
                        Entidades.segperiodont periodontExtraccion = null;
                        // Only the first extraction in the tooth's list is kept; with the clearing
                        // on extraction there is at most one anyway.
                        foreach (Entidades.segperiodont periodontActuacion in dicPiezas[periodont.diente])
                        {
                            AccionPeriodontograma accionActuacion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), periodontActuacion.codGrafico);

                            if (accionActuacion == AccionPeriodontograma.Extraccion)
                            {
                                periodontExtraccion = periodontActuacion;
                                break;
                            }
                        }

                        // Everything except that extraction is discarded before the implant is
                        // appended below.
                        dicPiezas[periodont.diente].Clear();
                        if (periodontExtraccion != null)
                            dicPiezas[periodont.diente].Add(periodontExtraccion);
                    }
                }
                else
                {
                    // Ignorar otras acciones en piezas implantadas o extraídas
                    if (lImplantes.Contains(periodont.diente) || lExtracciones.Contains(periodont.diente))
                        continue;
                }

                // A new list is created and registered only for unseen teeth; for known teeth the
                // stored list is reused, so the Add below updates the dictionary entry in place.
                List<Entidades.segperiodont> dicActuacion = new List<Entidades.segperiodont>();
                if (dicPiezas.ContainsKey(periodont.diente))
                    dicActuacion = dicPiezas[periodont.diente];
                else
                    dicPiezas.Add(periodont.diente, dicActuacion);

                dicActuacion.Add(periodont);
            }

            // The result is grouped by tooth in the dictionary's enumeration order, with each
            // tooth's entries in processing order, not in overall history order.
            foreach (List<Entidades.segperiodont> dic in dicPiezas.Values)
                lReturn.AddRange(dic);

            return lReturn;
        }

        /// <summary>
        /// Appends an action to an in-memory graphic list unless the list already holds an entry on
        /// the same tooth for which esOperacionValida rejects it; when allowed, the last entry with
        /// the same code and tooth is taken out before appending, so it is replaced.
        /// </summary>
        private void actualizaListado(List<Entidades.segperiodont> listaGrafica, Entidades.segperiodont actuacion)
        {
            Entidades.segperiodont segSimilar = null;

            // Evitar acciones no válidas en la pieza (actuaciones en piezas extraídas por ej)
            foreach (Entidades.segperiodont actuacionGrafica in listaGrafica)
            {
                // A null or empty code is checked as Ninguna rather than parsed.
                AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                if (!String.IsNullOrEmpty(actuacion.codGrafico))
                    accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), actuacion.codGrafico);

                // Tooth numbers below 50 are built as upper pieces; the Pieza is only used for the
                // validity check.
                bool esSuperior = actuacion.diente < 50;

                // Tooth 0 skips the check; the check only runs against list entries on the same
                // tooth and returns before any change.
                if (actuacion.diente > 0 && actuacionGrafica.diente == actuacion.diente && !esOperacionValida(accion, new Pieza(actuacion.diente, esSuperior), listaGrafica, null))
                    return;

                // The loop keeps going after a match, so the last similar entry wins.
                if (actuacionSimilar(actuacionGrafica, actuacion))
                    segSimilar = actuacionGrafica;
            }

            // Actualizar listado con la acción asignada a la última aplicada
            listaGrafica.Remove(segSimilar);
            // The new action always goes to the end of the list.
            listaGrafica.Add(actuacion);
        }

        //-- Obtener historial según el historial indicado --//
        public List<Entidades.segodont> obtenerHistorial()
        {
            List<Entidades.segodont> lReturn = new List<Entidades.segodont>();

            // Returns the odontogram-service history for this periodontogram with the same
            // ordering as obtenerHistorialGrafico: reversed, with reversed diagnosis entries first
            // for Tratamiento; unlike that method, nothing is filtered per tooth.
            List<Entidades.segodont> lista = Servicio.obtenerListaHistorialPeriodontograma(instancia, numEmpresa, IdPeriodontograma, TipoHistorial);
            lista.Reverse();

            // Si es presupuesto sumar diagnóstico (pero no tenerlos en cuenta en el listado del presupuesto)
            if (TipoHistorial == TipoHistorialPeriodont.Tratamiento)
            {
                List<Entidades.segodont> lDiagnostico = Servicio.obtenerListaHistorialPeriodontograma(instancia, numEmpresa, IdPeriodontograma, TipoHistorialPeriodont.Diagnostico);
                lDiagnostico.Reverse();
                lDiagnostico.AddRange(lista);
                lista = lDiagnostico;
            }

            return lista;
        }

        /// <summary>
        /// Returns the predefined graphic entries for an action that fit the selected tooth and
        /// face, with tariff prices applied when the company uses them.
        /// </summary>
        public List<Entidades.predodont> obtenerPredefinidasRelacionadas(Accion accion, SeccionPeriodont seccion, object param)
        {
            List<Entidades.predodont> lReturn = new List<Entidades.predodont>();
            // The list comes from the service already narrowed by action code and patient; the
            // loop below only filters further.
            List<Entidades.predodont> lista = Servicio.obtenerPredefinidasGraficas(instancia, numEmpresa, (int)accion, IdPaciente);

            Entidades.config c = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            int idtarifa = -1;

            // idtarifa stays -1 when the flag is off, the client has no tariff or the lookup
            // fails; that value is still passed to the tariff search below.
            if (c.bvergesttarfodont == 1)
            {
                try
                {
                    Entidades.clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, IdPaciente, true);
                    if (cli.idtarifaodonto != null)
                        idtarifa = cli.idtarifaodonto.Value;
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString());
                }
            }

            foreach (Entidades.predodont p in lista)
            {
                // Entries with diente 0 fit every tooth; any other entry is kept only when a
                // section piece exists and has that number.
                if (p.diente != 0 && (seccion == null || seccion.Pieza == null || p.diente != seccion.Pieza.Numero))
                    continue;

                // Entries without a face, or calls without param, skip the face filter; param must
                // be a boxed int, otherwise the cast throws.
                if (p.cara != null && param != null && p.cara.Value != (int)param)
                    continue;

                if (c.bvergesttarfodont == 1)
                {
                    // One tariff query per kept entry; a hit replaces importe on the returned
                    // object.
                    Entidades.predodonttarifa prec = Servicio.buscarTarifaPredefinida(instancia, numEmpresa, p.id, idtarifa);
                    if (prec != null)
                        p.importe = prec.precio;
                }

                lReturn.Add(p);
            }

            return lReturn;
        }

        /// <summary>
        /// Returns false for every action, so crearActuacion takes the tooth from the section
        /// piece.
        /// </summary>
        public static bool esAccionGeneral(AccionPeriodontograma accion)
        {
            return false;
        }

        /// <summary>
        /// Maps a face code to a fixed five-element array; codes 0 to 19 and -1 each have their own
        /// array and any other code gives an empty array, so callers must handle a length of zero.
        /// </summary>
        public static int[] obtenerSecciones(int cara)
        {
            switch (cara)
            {
                case 0:
                    return new int[] { 1, 0, 0, 0, 0 };
                case 1:
                    return new int[] { 0, 1, 0, 0, 0 };
                case 2:
                    return new int[] { 0, 0, 1, 0, 0 };
                case 3:
                    return new int[] { 0, 0, 2, 0, 0 };
                case 4:
                    return new int[] { 0, 0, 0, 1, 0 };
                case 5:
                    return new int[] { 1, 0, 0, 1, 0 };
                case 6:
                    return new int[] { 0, 1, 0, 1, 0 };
                case 7:
                    return new int[] { 0, 0, 0, 1, 1 };
                case 8:
                    return new int[] { 0, 0, 1, 1, 0 };
                case 9:
                    return new int[] { 0, 0, 2, 1, 0 };
                case 10:
                    return new int[] { 1, 1, 0, 1, 0 };
                case 11:
                    return new int[] { 0, 0, 0, 0, 1 };
                case 12:
                    return new int[] { 1, 0, 0, 0, 1 };
                case 13:
                    return new int[] { 0, 1, 0, 0, 1 };
                case 14:
                    return new int[] { 1, 0, 1, 0, 0 };
                case 15:
                    return new int[] { 0, 1, 1, 0, 0 };
                case 16:
                    return new int[] { 1, 1, 0, 0, 0 };
                case 17:
                    return new int[] { 1, 1, 1, 0, 0 };
                case 18:
                    return new int[] { 1, 1, 0, 0, 1 };
                case 19:
                    return new int[] { 1, 1, 0, 1, 0 };
                case -1:
                    return new int[] { 1, 1, 3, 1, 1 };

                default:
                    return new int[0];
            }
        }

        /// <summary>
        /// Decides whether an action may be applied to a piece given the earlier actions. A
        /// disabled piece only accepts AdultoInfantil; Furcas needs three roots on an upper piece
        /// or two on a lower one (&amp;&amp; binds before ||). Then the piece's coded entries are
        /// scanned in order: reaching an extraction returns true for Implante or Extraccion and
        /// otherwise marks the piece as extracted, and reaching an implant allows only another
        /// Implante. Example: history Extraccion then Implante, new Movilidad: the first entry
        /// marks it extracted, the second returns false. With a null list only the first two checks
        /// apply.
        /// </summary>
        public static bool esOperacionValida(AccionPeriodontograma accion, Pieza pieza, List<Entidades.segperiodont> actuaciones, object param)
        {
            AccionPeriodontograma lastAccion = AccionPeriodontograma.Ninguna;
            bool esExtraccion = false;

            if (pieza.Deshabilitada)
                return accion == AccionPeriodontograma.AdultoInfantil;

            if (accion == AccionPeriodontograma.Furcas && (pieza.LadoArriba && pieza.Config.NumRaices != 3 || !pieza.LadoArriba && pieza.Config.NumRaices != 2))
                return false;

            if (actuaciones != null)
            {
                foreach (Entidades.segperiodont periodont in actuaciones)
                {
                    // Entries on other teeth and general entries without a code do not affect the
                    // result.
                    if (periodont.diente != pieza.Numero || String.IsNullOrEmpty(periodont.codGrafico))
                        continue;

                    // Parsed with Enum.Parse, so a code that is neither a member name nor a member
                    // value throws.
                    lastAccion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), periodont.codGrafico);

                    if (lastAccion == AccionPeriodontograma.Extraccion)
                    {
                        // Si alguna acción anterior era extraer la pieza, solo se permite un implante o una extracción
                        if (accion == AccionPeriodontograma.Implante || accion == AccionPeriodontograma.Extraccion)
                            return true;

                        if (accion == AccionPeriodontograma.Extraccion)
                            esExtraccion = false;
                        else
                            esExtraccion = true;
                    }

                    // Si alguna acción anterior era un Implante (y no una Extraccion + Implante), no debe dejar hacer nada más que otro Implante
                    if (lastAccion == AccionPeriodontograma.Implante)
                    {
                        if (accion == AccionPeriodontograma.Implante)
                            return true;

                        return false;
                    }
                }
            }

            // Reached only when no implant was found; any earlier extraction then rejects the
            // action.
            if (esExtraccion)
                return false;

            return true;
        }

        /// <summary>
        /// Finds the client history line linked to an odontogram entry; returns null when the
        /// client, date or line key is missing or when the lookup throws, and the exception is
        /// logged.
        /// </summary>
        public Entidades.segcli buscarActuacion(Entidades.segodont periodont)
        {
            // This local service shadows the Servicio field inside this method.
            Servicios.ServicioHistorial.ServicioHistorial Servicio = Factorias.Servicios.ServicioHistorial;
            Entidades.segcli actuacion = null;

            if (periodont.icodcli != null && periodont.dfechaact != null && periodont.linea != null)
            {
                try
                {
                    actuacion = Servicio.buscarActuacionCliente(instancia, numEmpresa, periodont.icodcli.Value, periodont.dfechaact.Value, periodont.linea.Value, true, false);
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString());
                }
            }

            return actuacion;
        }

        /// <summary>
        /// Returns 0, 1 or 2 for an Esqueletico action. Only the first entry of the unreversed
        /// history is checked: its code must parse to 4, it must be dated today and be on the same
        /// side as the selected piece. Then info holds tooth numbers joined by '|'; a new tooth is
        /// appended and saved, giving 2, and a listed tooth gives 1. Example: info "11|12" and
        /// piece 13 gives "11|12|13", saved, result 2. Every other case gives 0.
        /// </summary>
        public int esEsqueletico(Accion AccionActual, SeccionPeriodont Seccion)
        {
            if (AccionActual == Accion.Esqueletico)
            {
                List<Entidades.segodont> lista = Servicio.obtenerListaHistorialPeriodontograma(instancia, numEmpresa, IdPeriodontograma, TipoHistorial);
                if (lista.Count != 0)
                {
                    // Tooth numbers below 50 are built as upper pieces, to compare sides with the
                    // section's piece.
                    bool esSuperior = lista[0].diente < 50;

                    // Mirar si se ha aplicado esquelético antes (el diente y la tabla)
                    if (!String.IsNullOrEmpty(lista[0].codGrafico) && Int32.Parse(lista[0].codGrafico) == 4 && lista[0].fechaAlta.Date == DateTime.Today && Seccion.Pieza != null && new Pieza(lista[0].diente, esSuperior).LadoArriba == Seccion.Pieza.Pieza.LadoArriba)
                    {
                        // Guardo las piezas en las que se ha aplicado
                        bool bNuevaData = true;
                        // An empty info starts with the current tooth alone, without a separator;
                        // bNuevaData stays true so it is saved.
                        if (String.IsNullOrEmpty(lista[0].info))
                            lista[0].info = Seccion.Pieza.Numero.ToString();
                        else
                        {
                            String[] infoExistente = lista[0].info.Split('|');
                            foreach (String str in infoExistente)
                            {
                                // Every part must be an integer; a non-numeric part throws out of
                                // the method.
                                int diente = Int32.Parse(str);
                                if (diente == Seccion.Pieza.Numero)
                                {
                                    bNuevaData = false;
                                    break;
                                }
                            }

                            if (bNuevaData)
                                lista[0].info += "|" + Seccion.Pieza.Numero.ToString();
                        }

                        if (bNuevaData)
                        {
                            // Persisted only when the tooth list changed; a tooth already listed
                            // returns 1 without writing.
                            Servicio.actualizarHistorialPeriodontograma(instancia, numEmpresa, lista[0]);
                            return 2;
                        }

                        return 1;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Stores a new periodontal entry for the current action and history type, dated today with
        /// start and end both set to the current hour and minute. Ninguna is stored with a null
        /// code, which obtenerHistorialGrafico then skips as a general action. Seccion must not be
        /// null; without a piece the tooth number keeps its default.
        /// </summary>
        public void crearActuacion(AccionPeriodontograma AccionActual, object AccionParam, SeccionPeriodont Seccion)
        {
            Entidades.segperiodont periodont = new Entidades.segperiodont();
            periodont.idPeriodontograma = IdPeriodontograma;

            if (AccionActual == AccionPeriodontograma.Ninguna)
                periodont.codGrafico = null;
            else
                periodont.codGrafico = AccionActual.ToString();

            periodont.fechaAlta = DateTime.Today;
            // The string is built without zero padding, so 09:05 is sent as "9:5".
            periodont.horaInicio = Conversores.Fechas.obtenerHoraEnDateTime(DateTime.Now.Hour + ":" + DateTime.Now.Minute);
            periodont.horaFinal = Conversores.Fechas.obtenerHoraEnDateTime(DateTime.Now.Hour + ":" + DateTime.Now.Minute);
            // The parameter is stored as text; obtenerFurcas later reads its first three
            // characters by position.
            if (AccionParam != null)
                periodont.dato = AccionParam.ToString();
            periodont.tipoHistorial = (int)TipoHistorial;

            if (esAccionGeneral(AccionActual))
                periodont.diente = 0;
            else if (Seccion.Pieza != null)
                periodont.diente = Seccion.Pieza.Numero;

            ServicioPeriodontograma.crearHistorialPeriodontograma(instancia, numEmpresa, periodont);
        }

        /// <summary>
        /// Creates a periodontal entry for another periodontogram id from an odontogram entry,
        /// copying its date, times and tooth; the history type comes from this instance.
        /// </summary>
        public void crearActuacion(int idPeriodontograma, AccionPeriodontograma accion, Entidades.segodont seg)
        {
            Entidades.segperiodont periodont = new Entidades.segperiodont();
            periodont.idPeriodontograma = idPeriodontograma;
            periodont.codGrafico = accion.ToString();
            periodont.fechaAlta = seg.fechaAlta;
            periodont.horaInicio = seg.horaInicio;
            periodont.horaFinal = seg.horaFinal;
            periodont.tipoHistorial = (int)TipoHistorial;
            periodont.diente = seg.diente;

            ServicioPeriodontograma.crearHistorialPeriodontograma(instancia, numEmpresa, periodont);
        }

        /// <summary>
        /// String == compares by value, so two null codes also count as similar.
        /// </summary>
        private bool actuacionSimilar(Entidades.segperiodont actuacion1, Entidades.segperiodont actuacion2)
        {
            return (actuacion1.codGrafico == actuacion2.codGrafico && actuacion1.diente == actuacion2.diente);
        }

        // Copiar actuaciones del odontograma
        public void copiarDesdeOdontograma(int idPeriodontograma, int idOdontograma)
        {
            // Copies extractions and implants from the odontogram's Tratamiento graphic history
            // into a periodontogram: per tooth, the first entry whose code parses to 15 becomes an
            // Extraccion and the first whose code parses to 9 becomes an Implante. All extractions
            // are written before any implant. A non-numeric code throws before anything is
            // written.
            Historial historialOdont = new Historial(instancia, numEmpresa, Codusu, idOdontograma, IdPaciente, TipoHistorialOdont.Tratamiento);
            List<Entidades.segodont> lista = historialOdont.obtenerHistorialGrafico();

            Dictionary<int, Entidades.segodont> dicExtracciones = new Dictionary<int, Entidades.segodont>();
            Dictionary<int, Entidades.segodont> dicImplantes = new Dictionary<int, Entidades.segodont>();

            foreach (Entidades.segodont seg in lista)
            {
                if (!String.IsNullOrEmpty(seg.codGrafico))
                {
                    // ContainsKey keeps the first matching entry per tooth in list order and
                    // ignores the rest.
                    if (Int32.Parse(seg.codGrafico) == 15 && !dicExtracciones.ContainsKey(seg.diente))
                        dicExtracciones.Add(seg.diente, seg);

                    if (Int32.Parse(seg.codGrafico) == 9 && !dicImplantes.ContainsKey(seg.diente))
                        dicImplantes.Add(seg.diente, seg);
                }
            }

            foreach (int key in dicExtracciones.Keys)
                crearActuacion(idPeriodontograma, AccionPeriodontograma.Extraccion, dicExtracciones[key]);

            foreach (int key in dicImplantes.Keys)
                crearActuacion(idPeriodontograma, AccionPeriodontograma.Implante, dicImplantes[key]);
        }

        // Obtener resumen de historial de datos de periodontograma
        public static DataTable obtenerDatos(string instancia, int numEmpresa, int idPeriodontograma, bool superior)
        {
            // Builds the summary table for the upper or lower arch: column C0 holds row labels and
            // C1, C2 and so on hold one labelled tooth each. Rows come out as piece label,
            // vestibular and palatal depth, bleeding/suppuration, vestibular and palatal
            // recession, vestibular and palatal attachment loss, mobility and furcation, with
            // probe values condensed (resumir true).
            DataTable dt = new DataTable();
            Entidades.periodontograma periodont = Factorias.Servicios.ServicioPeriodontogramas.buscarPeriodontograma(instancia, numEmpresa, idPeriodontograma);

            Dictionary<int, string> dicDientes = obtenerEtiquetasDientes(instancia, numEmpresa, idPeriodontograma);

            Dictionary<string, List<object>> dicDatosTabla = new Dictionary<string, List<object>>();
            // Each list starts with its label so its length stays equal to the column count once
            // one value per tooth is added.
            dicDatosTabla.Add("pieza", new List<object> { "" });
            dicDatosTabla.Add("profvest", new List<object> { "Prof. Sond. Vest." });
            dicDatosTabla.Add("profpalat", new List<object> { "Prof. Sond. Palat." });
            dicDatosTabla.Add("sangsup", new List<object> { "Sangr. y Sup." });
            dicDatosTabla.Add("recvest", new List<object> { "Rec. Ging. Vest." });
            dicDatosTabla.Add("recpalat", new List<object> { "Rec. Ging. Palat." });
            dicDatosTabla.Add("insvest", new List<object> { "Perd. Ins. Vest." });
            dicDatosTabla.Add("inspalat", new List<object> { "Perd. Ins. Palat." });
            dicDatosTabla.Add("movilidad", new List<object> { "Movilidad" });
            dicDatosTabla.Add("furca", new List<object> { "Grado Furca" });

            // Cargar historial de datos (últimos valores de cada uno)
            DataTable dtHistorial = Factorias.Servicios.ServicioPeriodontogramas.obtenerPosHistorialPeriodontograma(instancia, numEmpresa, idPeriodontograma);
            Dictionary<int, List<Entidades.segperiodont>> dicActuaciones = obtenerActuacionesPorDiente(instancia, numEmpresa, idPeriodontograma);

            // Teeth missing from the label dictionary, such as adult teeth hidden in a child
            // chart, get no column.
            int[] lDientes = Globales.obtenerPiezas(superior);
            dt.Columns.Add("C0", typeof(string));
            int c = 1;

            foreach (int diente in lDientes)
            {
                if (!dicDientes.ContainsKey(diente))
                    continue;

                dt.Columns.Add("C" + c, typeof(string));

                // Pieza
                List<object> datosProf = dicDatosTabla["pieza"];
                datosProf.Add(dicDientes[diente]);

                // Sonda
                List<string> lSonda = obtenerValoresSonda(dtHistorial, diente, true);
                dicDatosTabla["profvest"].Add(lSonda[0]);
                dicDatosTabla["recvest"].Add(lSonda[1]);
                dicDatosTabla["insvest"].Add(lSonda[2]);
                dicDatosTabla["profpalat"].Add(lSonda[3]);
                dicDatosTabla["recpalat"].Add(lSonda[4]);
                dicDatosTabla["inspalat"].Add(lSonda[5]);

                // Movilidad
                dicDatosTabla["movilidad"].Add(obtenerMovilidad(dicActuaciones, diente));

                // Sangrado y supurado
                dicDatosTabla["sangsup"].Add(obtenerSangradoSupurado(dicActuaciones, diente));

                // Furcas
                dicDatosTabla["furca"].Add(obtenerFurcas(dicActuaciones, diente));

                // c keeps the column names contiguous even when teeth are skipped.
                c++;
            }


            // Rows are added in a fixed order that differs from insertion; each array must not be
            // longer than the column count or Rows.Add throws.
            dt.Rows.Add(dicDatosTabla["pieza"].ToArray());
            dt.Rows.Add(dicDatosTabla["profvest"].ToArray());
            dt.Rows.Add(dicDatosTabla["profpalat"].ToArray());
            dt.Rows.Add(dicDatosTabla["sangsup"].ToArray());
            dt.Rows.Add(dicDatosTabla["recvest"].ToArray());
            dt.Rows.Add(dicDatosTabla["recpalat"].ToArray());
            dt.Rows.Add(dicDatosTabla["insvest"].ToArray());
            dt.Rows.Add(dicDatosTabla["inspalat"].ToArray());
            dt.Rows.Add(dicDatosTabla["movilidad"].ToArray());
            dt.Rows.Add(dicDatosTabla["furca"].ToArray());

            return dt;
        }

        // Obtener datos de furcas
        static object obtenerFurcas(Dictionary<int, List<Entidades.segperiodont>> dic, int diente)
        {
            // Returns the furcation text from the tooth's first Furcas entry. dato must hold at
            // least three characters; left and right are swapped unless the piece is on the right
            // side, the centre is only shown for upper pieces and zeros become '-'. Example "102":
            // right side, upper gives "1-2"; lower gives "12"; left side upper gives "2-1"; "000"
            // gives "".
            if (dic.ContainsKey(diente))
            {
                List<Entidades.segperiodont> lista = dic[diente];
                foreach (Entidades.segperiodont periodont in lista)
                {
                    AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                    if (!String.IsNullOrEmpty(periodont.codGrafico))
                        accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), periodont.codGrafico);
                    // Furcas contiene una cadena con 3 dígitos correspondientes a los valores de las furcas
                    if (accion == AccionPeriodontograma.Furcas)
                    {
                        if (periodont.dato == null)
                            return "";
                        PiezaConfig configPieza = PiezaConfig.obtenerPiezaConfig(diente);
                        string furcaIzq = configPieza.LadoDerecho ? periodont.dato[0].ToString() : periodont.dato[2].ToString();
                        string furcaCent = periodont.dato[1].ToString();
                        string furcaDer = configPieza.LadoDerecho ? periodont.dato[2].ToString() : periodont.dato[0].ToString();
                        furcaIzq = furcaIzq == "0" ? "-" : furcaIzq;
                        furcaCent = furcaCent == "0" ? "-" : furcaCent;
                        furcaDer = furcaDer == "0" ? "-" : furcaDer;
                        string re = furcaIzq + (configPieza.LadoArriba ? furcaCent : "") + furcaDer;
                        // A result made only of dashes is shown as empty.
                        if (re.Replace("-", "") == "")
                            re = "";
                        return re;
                    }
                }
            }

            return "";
        }

        // Obtener movilidad
        static object obtenerMovilidad(Dictionary<int, List<Entidades.segperiodont>> dic, int diente)
        {
            // Returns the dato of the first Movilidad entry for the tooth as stored, or "" when
            // the tooth has none.
            if (dic.ContainsKey(diente))
            {
                List<Entidades.segperiodont> lista = dic[diente];
                foreach (Entidades.segperiodont periodont in lista)
                {
                    AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                    if (!String.IsNullOrEmpty(periodont.codGrafico))
                        accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), periodont.codGrafico);
                    // Devuelve el primer valor de movilidad encontrado
                    if (accion == AccionPeriodontograma.Movilidad)
                        return periodont.dato;
                }
            }

            return "";
        }

        /// <summary>
        /// Combines every bleeding and suppuration entry of the tooth: both give "S + s", only
        /// bleeding "S", only suppuration "s", neither "".
        /// </summary>
        static object obtenerSangradoSupurado(Dictionary<int, List<Entidades.segperiodont>> dic, int diente)
        {
            bool sangrado = false;
            bool supurado = false;

            if (dic.ContainsKey(diente))
            {
                List<Entidades.segperiodont> lista = dic[diente];
                foreach (Entidades.segperiodont periodont in lista)
                {
                    AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                    if (!String.IsNullOrEmpty(periodont.codGrafico))
                        accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), periodont.codGrafico);
                    if (accion == AccionPeriodontograma.Sangrado)
                        sangrado = true;

                    if (accion == AccionPeriodontograma.Supurado)
                        supurado = true;
                }
            }

            // The non-short-circuit & gives the same result as && here since both operands are
            // plain bools.
            if (sangrado & supurado)
                return "S + s";
            if (sangrado)
                return "S";
            if (supurado)
                return "s";

            return "";
        }

        /// <summary>
        /// Groups the Tratamiento entries of a periodontogram by tooth, in service order, without
        /// reversing or adding diagnosis entries. An extraction or implant removes what was
        /// collected for its tooth and marks it absent, so only entries that come before the first
        /// such mark could have been stored and they are dropped; the extraction or implant entries
        /// themselves are never stored. Entries without a code are stored as Ninguna.
        /// </summary>
        static Dictionary<int, List<Entidades.segperiodont>> obtenerActuacionesPorDiente(string instancia, int numEmpresa, int idPeriodontograma)
        {
            Dictionary<int, List<Entidades.segperiodont>> dicPiezas = new Dictionary<int, List<Entidades.segperiodont>>();
            List<Entidades.segperiodont> lActuaciones = Factorias.Servicios.ServicioPeriodontogramas.obtenerListaHistorial(instancia, numEmpresa, idPeriodontograma, TipoHistorialPeriodont.Tratamiento);

            // No cargar actuaciones en dientes ausentes
            List<int> lAusentes = new List<int>();
            foreach (Entidades.segperiodont periodont in lActuaciones)
            {
                AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                if (!String.IsNullOrEmpty(periodont.codGrafico))
                    accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), periodont.codGrafico);

                if (accion == AccionPeriodontograma.Extraccion || accion == AccionPeriodontograma.Implante)
                {
                    // Registrar pieza ausente (o extraída) para no mostrar sus actuaciones
                    if (dicPiezas.ContainsKey(periodont.diente))
                        dicPiezas.Remove(periodont.diente);

                    if (!lAusentes.Contains(periodont.diente))
                        lAusentes.Add(periodont.diente);
                }
                else
                {
                    // Ignorar pieza ausente (o extraída)
                    if (!lAusentes.Contains(periodont.diente))
                    {
                        // The list is registered on first use and then filled in place through the
                        // shared reference.
                        List<Entidades.segperiodont> dicActuacion = new List<Entidades.segperiodont>();
                        if (dicPiezas.ContainsKey(periodont.diente))
                            dicActuacion = dicPiezas[periodont.diente];
                        else
                            dicPiezas.Add(periodont.diente, dicActuacion);

                        dicActuacion.Add(periodont);
                    }
                }
            }

            return dicPiezas;
        }

        // Tabla de sonda
        public static DataTable obtenerDatosSonda(string instancia, int numEmpresa, int idPeriodontograma, bool superior)
        {
            // Builds the full probe table for one arch: C0 holds labels and one column per
            // labelled tooth holds depth, recession and their sum for each side, shown as
            // unabbreviated numbers (resumir false, so "0 0 0" stays).
            DataTable dt = new DataTable();
            Entidades.periodontograma periodont = Factorias.Servicios.ServicioPeriodontogramas.buscarPeriodontograma(instancia, numEmpresa, idPeriodontograma);

            Dictionary<int, string> dicDientes = obtenerEtiquetasDientes(instancia, numEmpresa, idPeriodontograma);

            // Keys 0 to 5 match the indexes returned by obtenerValoresSonda, which the loop below
            // relies on.
            Dictionary<int, List<object>> dicDatosTabla = new Dictionary<int, List<object>>();
            dicDatosTabla.Add(0, new List<object> { "PROFUNDIDAD VESTIBULAR" });
            dicDatosTabla.Add(1, new List<object> { "RECESIÓN VESTIBULAR" });
            dicDatosTabla.Add(2, new List<object> { "PÉRDIDA INSERCIÓN VESTIBULAR" });
            dicDatosTabla.Add(3, new List<object> { "PROFUNDIDAD PALATINA" });
            dicDatosTabla.Add(4, new List<object> { "RECESIÓN PALATINA" });
            dicDatosTabla.Add(5, new List<object> { "PÉRDIDA INSERCIÓN PALATINA" });

            // Cargar historial de datos (últimos valores de cada uno)
            DataTable dtHistorial = Factorias.Servicios.ServicioPeriodontogramas.obtenerPosHistorialPeriodontograma(instancia, numEmpresa, idPeriodontograma);

            int[] lDientes = Globales.obtenerPiezas(superior);
            dt.Columns.Add("C0", typeof(string));
            int c = 1;

            foreach (int diente in lDientes)
            {
                if (!dicDientes.ContainsKey(diente))
                    continue;

                dt.Columns.Add("C" + c, typeof(string));
                
                // Sonda
                List<string> lSonda = obtenerValoresSonda(dtHistorial, diente, false);
                // Each tooth adds exactly one value to every row list, keeping them the same
                // length as the columns.
                for (int i = 0; i < dicDatosTabla.Count; i++)
                    dicDatosTabla[i].Add(lSonda[i]);

                c++;
            }

            foreach (List<object> l in dicDatosTabla.Values)
                dt.Rows.Add(l.ToArray());

            return dt;
        }

        // Obtener los valores de la tabla de la sonda teniendo en cuenta los existentes en la tabla de historial indicada
        static List<string> obtenerValoresSonda(DataTable datosSonda, int diente, bool resumir)
        {
            // Returns six display strings for a tooth: vestibular depth, recession and sum, then
            // the palatal ones. Without history rows every value is "000000"; otherwise the first
            // row's columns named after the tooth, such as "profsondavest16", are read and must
            // each hold six digits, two per point.
            List<string> lista = new List<string>();

            string profsondavest = "000000";
            string recsondavest = "000000";
            string totsondavest = "000000";
            string profsondapal = "000000";
            string recsondapal = "000000";
            string totsondapal = "000000";

            if (datosSonda.Rows.Count > 0)
            {
                profsondavest = datosSonda.Rows[0]["profsondavest" + diente].ToString();
                recsondavest = datosSonda.Rows[0]["recgingvest" + diente].ToString();
                profsondapal = datosSonda.Rows[0]["profsondapal" + diente].ToString();
                recsondapal = datosSonda.Rows[0]["recgingpal" + diente].ToString();

                // The sum is recomputed here rather than read from the row.
                totsondavest = sumarSonda(profsondavest, recsondavest);
                totsondapal = sumarSonda(profsondapal, recsondapal);
            }

            // Convertir sondas a datos digitales
            string profsondavestDigital = digitalizarSonda(profsondavest, resumir);
            string recsondavestDigital = digitalizarSonda(recsondavest, resumir);
            string totsondavestDigital = digitalizarSonda(totsondavest, resumir);
            string profsondapalDigital = digitalizarSonda(profsondapal, resumir);
            string recsondapalDigital = digitalizarSonda(recsondapal, resumir);
            string totsondapalDigital = digitalizarSonda(totsondapal, resumir);

            lista.Add(profsondavestDigital);
            lista.Add(recsondavestDigital);
            lista.Add(totsondavestDigital);
            lista.Add(profsondapalDigital);
            lista.Add(recsondapalDigital);
            lista.Add(totsondapalDigital);

            return lista;
        }

        /// <summary>
        /// Adds two six-digit probe strings point by point and pads each sum back to two digits.
        /// Example "030201" plus "010100" gives 4, 3, 1 and "040301". A sum of 100 or more is
        /// written with three digits, making the result longer than six characters, so the later
        /// two-digit reads split it differently.
        /// </summary>
        static string sumarSonda(string profundidad, string recesion)
        {
            int profmes = Int32.Parse(profundidad.Substring(0, 2));
            int profmed = Int32.Parse(profundidad.Substring(2, 2));
            int profdis = Int32.Parse(profundidad.Substring(4, 2));

            int recmes = Int32.Parse(recesion.Substring(0, 2));
            int recmed = Int32.Parse(recesion.Substring(2, 2));
            int recdis = Int32.Parse(recesion.Substring(4, 2));

            int sonmes = profmes + recmes;
            int sonmed = profmed + recmed;
            int sondis = profdis + recdis;

            string str1 = (sonmes < 10 ? "0" : "") + sonmes;
            string str2 = (sonmed < 10 ? "0" : "") + sonmed;
            string str3 = (sondis < 10 ? "0" : "") + sondis;

            return str1 + str2 + str3;
        }

        /// <summary>
        /// Turns a six-digit probe string into three space-separated numbers, dropping leading
        /// zeros. With resumir, values above 9 show as "&gt;" and "0 0 0" becomes "". Example
        /// "040312": with resumir "4 3 &gt;", without "4 3 12".
        /// </summary>
        static string digitalizarSonda(string str, bool resumir)
        {
            int prof1 = Int32.Parse(str.Substring(0, 2));
            int prof2 = Int32.Parse(str.Substring(2, 2));
            int prof3 = Int32.Parse(str.Substring(4, 2));

            string dig1 = (resumir && prof1 > 9) ? ">" : prof1.ToString();
            string dig2 = (resumir && prof2 > 9) ? ">" : prof2.ToString();
            string dig3 = (resumir && prof3 > 9) ? ">" : prof3.ToString();

            string re = String.Format("{0} {1} {2}", dig1, dig2, dig3);
            if (resumir && re == "0 0 0")
                re = "";

            return re;
        }

        /// <summary>
        /// Maps every upper and lower tooth to its displayed label. Each tooth is adult when the
        /// periodontogram tipo is 0, or when no periodontogram is found, unless a per-tooth
        /// "TipoPeriodont" config says otherwise. Non-adult teeth listed in cInfantil are left out
        /// and the others are labelled with obtenerNumeroInfantil. A tooth present in both arch
        /// lists would make Add throw.
        /// </summary>
        public static Dictionary<int, string> obtenerEtiquetasDientes(string instancia, int numEmpresa, int idPeriodontograma)
        {
            Entidades.periodontograma periodont = Factorias.Servicios.ServicioPeriodontogramas.buscarPeriodontograma(instancia, numEmpresa, idPeriodontograma);

            List<int> lDientes = new List<int>();
            Dictionary<int, string> dicDientes = new Dictionary<int, string>();
            int[] cInfantil = Globales.obtenerPiezasAdulto();

            lDientes.AddRange(Globales.obtenerPiezas(true));
            lDientes.AddRange(Globales.obtenerPiezas(false));

            foreach (int diente in lDientes)
            {
                string etiqueta = "";
                // The config is looked up per tooth, keyed by the periodontogram id and the tooth
                // number.
                string configAux = Factorias.Servicios.ServicioOdontogramas.obtenerConfig(instancia, numEmpresa, idPeriodontograma.ToString(), "TipoPeriodont", diente.ToString());

                bool esAdulto = periodont != null ? periodont.tipo == 0 : true;
                // A non-empty config must read as a boolean for bool.Parse; any other text throws.
                if (!String.IsNullOrEmpty(configAux))
                    esAdulto = bool.Parse(configAux);

                // Ignorar piezas de adulto en representaciones infantiles
                if (!esAdulto && cInfantil.Contains(diente))
                    continue;

                etiqueta = esAdulto ? diente.ToString() : Globales.obtenerNumeroInfantil(diente).ToString();

                dicDientes.Add(diente, etiqueta);
            }

            return dicDientes;
        }
    }
}
