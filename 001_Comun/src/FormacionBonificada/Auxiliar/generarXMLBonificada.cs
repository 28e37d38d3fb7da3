/*
 * Builds the XML documents for subsidised training (training action, course start, course end and
 * participants) from course-template records, course records, query tables and client records, and
 * saves them to a file the user picks. Each public Generar method fills a tree of XML entity
 * objects field by field. Every value goes through a ValidarXMLBonificada check, and any error
 * text is collected with a per-record prefix instead of stopping the build. The tree is then
 * serialised with Funciones.generaXML whatever the checks reported. Each Guardar method first
 * checks the export mark or that something is selected, asks for a file name, writes the XML, and
 * when messages were collected writes them to a log in a Logs folder and opens it. The private
 * rellenar helpers each fill one section from a ServicioFormacionBonificada query and hand their
 * messages back as a single concatenated string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Lexnet.AccesoServicios;

namespace Comun.FormacionBonificada.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Static holder with no fields, so the only state passed between steps is the Errores list and
    /// the out error strings each call returns.
    /// </summary>
    public static class generarXMLBonificada
    {
        /// <summary>
        /// Selects the document for GuardarXmlCurso; only IniciCurso is compared in this file, and
        /// every other value, including AccionFormativa and Participantes, takes GuardarXmlCurso
        /// down the end-of-course branch.
        /// </summary>
        public enum tipoXMLFBonificada
        {
            AccionFormativa = 1,
            IniciCurso = 2,
            FinCurso = 3,
            Participantes = 4
        }

        /// <summary>
        /// Guarda en un .xml el tag ACCIÓN FORMATIVA generado, cuando tipo.exportar = 1 en la tabla Tipoexp
        /// </summary>
        public static void GuardarXmlAccionesFormativas(string instancia, int numEmpresa, tipoexp expPredef)
        {
            // The export mark on the course template gates everything: any value other than 1
            // shows a notice, and no dialog is opened and nothing is generated.
            if (expPredef.bexportarxml == 1)
            {
                SaveFileDialog fd = new SaveFileDialog();
                // Only a suggested name; the user can change it, and the filter lists .xml files
                // only.
                fd.FileName = "Acciones_Formativas_XML";
                fd.Filter = "Ficheros XML|*.xml";

                // Cancelling the dialog ends the method quietly: no XML is generated and no
                // message is shown.
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    List<string> LogErroresValidacionXMLAccionesFormativas = null;
                    // Generation runs only after a file is chosen; the out list receives every
                    // validation message, and the returned string is a complete document even when
                    // the list is not empty.
                    string xmlAccionesFormativas = GenerarXmlAccionesFormativas(instancia, numEmpresa, expPredef, out LogErroresValidacionXMLAccionesFormativas);

                    // StreamWriter with a path creates or overwrites that file; the XML is written
                    // before the messages are looked at, so the file exists on disk even when the
                    // log reports problems.
                    System.IO.StreamWriter str = new System.IO.StreamWriter(fd.FileName);
                    str.Write(xmlAccionesFormativas);
                    str.Close();

                    // GenerarXmlAccionesFormativas always assigns a new list before any check, so
                    // in practice Count alone decides between the log path and the success notice.
                    if (LogErroresValidacionXMLAccionesFormativas != null && LogErroresValidacionXMLAccionesFormativas.Count > 0)
                    {
                        // The log folder sits under the directory returned for this instance;
                        // "Logs\\" ends in a separator so a file name can be appended directly.
                        string dirLog = Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia) + "Logs\\";
                        // Created on first use so the log file written next has a folder to go
                        // into.
                        if (!System.IO.Directory.Exists(dirLog))
                            System.IO.Directory.CreateDirectory(dirLog);

                        // The messages go to LogValidarXML_AAFF.txt in dirLog; the same name
                        // appears in the notice text and in the Process.Start path below, so the
                        // three must be changed together.
                        EnviarDatos.GenerarFicheroDesdeListaString("LogValidarXML_AAFF.txt", LogErroresValidacionXMLAccionesFormativas, dirLog);
                        MessageBox.Show("Se han producido errores al validar el documento XML. Consulte el fichero de Logs LogValidarXML_AAFF.txt que se encuentra en la carpeta Logs del programa.",
                            "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // MessageBox.Show is modal, so the log is opened only after the user
                        // closes the notice; Process.Start on a .txt path opens it with the
                        // program associated with that extension.
                        System.Diagnostics.Process.Start(dirLog + "\\" + "LogValidarXML_AAFF.txt");
                    }
                    else
                        MessageBox.Show("Se ha generado el fichero XML correctamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
                MessageBox.Show("El registro seleccionado no tiene marca de exportar a XML.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Genera el tag Acción Formativa
        /// </summary>
        public static string GenerarXmlAccionesFormativas(string instancia, int numEmpresa, tipoexp expPredef, out List<string> Errores)
        {
            // Errores is assigned before any check so callers always get a list; the single error
            // variable is overwritten by each check's out parameter and tested right after it.
            Errores = new List<string>();
            string error = "";

         
            // The document wraps one action only: a one-slot array that is filled with solicitudAF
            // at the end.
            AccionesFormativas solicitudAAFF = new AccionesFormativas();
            solicitudAAFF.AccionFormativa = new AccionesFormativasAccionFormativa[1];
            AccionesFormativasAccionFormativa solicitudAF = new AccionesFormativasAccionFormativa();

            // Every message gets this prefix, "Acción Formativa - " plus tipoexp1 plus " - ", so a
            // log line shows which template it came from.
            string Incio = "Acción Formativa - " + expPredef.tipoexp1 + " - ";
            string info = "";

            // The template's codigobonificacion becomes codAccion; the check returns the value to
            // store and reports through error, which is tested straight away, and every field
            // below follows the same pattern.
            solicitudAF.codAccion = ValidarXMLBonificada.t_cadenaX_SoloNumeros(expPredef.codigobonificacion, "(codAccion) código de la pestaña formación bonificada del curso predefinido", 1, 5, true, true, out error);
            if (error != "")
                Errores.Add(Incio + error);

            solicitudAF.nombreAccion = ValidarXMLBonificada.t_cadenaX(expPredef.descripcionexp, "(nombreAccion) descripción de la pestaña formación bonificada del curso predefinido", 1, 255, false, false, out error);
            if (error != "")
                Errores.Add(Incio + error);

            // The group stored on the template is first turned into a code by a lookup, so the
            // value checked and written is the looked-up code, not the template field itself.
            info = ServicioFormacionBonificada.obtenerCodGrupoAccion(instancia, numEmpresa, expPredef.grupo);
            solicitudAF.codGrupoAccion = ValidarXMLBonificada.t_cadena6(info, "(codGrupoAccion) grupo de acciones de la pestaña formación bonificada del curso predefinido", out error);
            if (error != "")
                Errores.Add(Incio + error);

            // The professional area goes through the same lookup-then-check steps as the group
            // above.
            info = ServicioFormacionBonificada.obtenerCodigoAreaProfesional(instancia, numEmpresa, expPredef.areaprofesional);
            solicitudAF.codAreaProfesional = ValidarXMLBonificada.t_cadenaX(info, "(codAreaProfesional) área profesional de la pestaña formación bonificada del curso predefinido", 4, 4, false, false, out error);
            if (error != "")
                Errores.Add(Incio + error);

            // obtenerModalidad turns the template's modality into a number; when it reports an
            // error no modality element is built, but modalidad is still read by the later tests
            // on 8 and 10.
            int modalidad = ValidarXMLBonificada.obtenerModalidad(expPredef.modalidad, out error);
            if (error != "")
                Errores.Add(Incio + error);
            else
            {
                // Only 7, 9 and 10 build an Item; any other number leaves Item unset and adds no
                // message here.
                switch (modalidad)
                {
                    case 7:     // Modalidad Presencial
                        // A presential action carries only presential hours.
                        solicitudAF.Item = new t_modalidadPresencial()
                        {
                            horasPr = Convert.ToString(expPredef.horaspresencial)
                        };
                        break;
                    case 9:     // Modalidad Mixta
                        // A mixed action carries both amounts: horaspresencial as horasPr and
                        // horasformacion as horasTe.
                        solicitudAF.Item = new t_modalidadMixta()
                        {
                            horasPr = Convert.ToString(expPredef.horaspresencial),
                            horasTe = Convert.ToString(expPredef.horasformacion)
                        };
                        break;
                    case 10:       // Modalidad Teleformación
                        // Teleformación always sets horasTe, and sets horasPr only when presential
                        // hours are above zero; a null nullable compares as false, so a null value
                        // is left out too.
                        solicitudAF.Item = new t_modalidadTeleformacion();

                        if(expPredef.horaspresencial > 0)
                            ((t_modalidadTeleformacion)solicitudAF.Item).horasPr = Convert.ToString(expPredef.horaspresencial);
                        ((t_modalidadTeleformacion)solicitudAF.Item).horasTe = Convert.ToString(expPredef.horasformacion);
                        break;
                }
            }

            // Numbers above 8 here are the mixed (9) and teleformación (10) cases of the switch,
            // so only those two carry the platform CIF, name, URI, user and password.
            if (modalidad > 8)
            {
                solicitudAF.cifPlataforma = ValidarXMLBonificada.t_cadenaX(expPredef.cifPlataforma, "(cifPlataforma) CIF plataforma de la pestaña formación bonificada del curso predefinido", 4, 9, false, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                solicitudAF.razonSocialPlataforma = ValidarXMLBonificada.t_cadenaX(expPredef.razonSocialPlataforma, "(razonSocialPlataforma) razón social plataforma de la pestaña formación bonificada del curso predefinido", 1, 55, true, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                solicitudAF.uri = ValidarXMLBonificada.t_cadenaX(expPredef.url, "(uri) url de la pestaña formación bonificada del curso predefinido", 1, 255, true, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                solicitudAF.usuario = ValidarXMLBonificada.t_cadenaX(expPredef.usuario, "(usuario) usuario de la pestaña formación bonificada del curso predefinido", 1, 50, true, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                // The template's clave field is what fills the password element.
                solicitudAF.password = ValidarXMLBonificada.t_cadenaX(expPredef.clave, "(clave) clave de la pestaña formación bonificada del curso predefinido", 1, 20, true, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);
            }

            // Observations pass through convertirRtfToText; an empty field leaves the element
            // unset and adds no message, unlike objetivos and contenidos below.
            if (!string.IsNullOrEmpty(expPredef.observaciones))
                solicitudAF.observaciones = RtfToText.convertirRtfToText(expPredef.observaciones.ToString());
                     
            // The training level is requested for every modality except teleformación (10),
            // including when the modality check failed.
            if (modalidad != 10)
            {
                solicitudAF.nivelFormacion = ValidarXMLBonificada.obtenerNivelFormacion(expPredef.nivel, out error);
                if (error != "")
                    Errores.Add(Incio + error);
            }

            // Promotion hours are written only when positive; zero or a negative value leaves
            // modPromocion unset.
            if (expPredef.horaspromocion > 0)
                solicitudAF.modPromocion = Convert.ToString(expPredef.horaspromocion);

            // Objectives are mandatory: a filled field is converted from RTF, an empty one adds a
            // message and leaves the element unset, and the XML is still produced.
            if (!string.IsNullOrEmpty(expPredef.objetivos))
                solicitudAF.objetivos = RtfToText.convertirRtfToText(expPredef.objetivos.ToString());
            else
            {
                error = "El campo objetivos de la pestaña formación bonificada del curso predefinido no puede quedar vacio";
                if (error != "")
                    Errores.Add(Incio + error);
            }

            // Contents follow the same mandatory rule as objetivos.
            if (!string.IsNullOrEmpty(expPredef.contenidos))
                solicitudAF.contenidos = RtfToText.convertirRtfToText(expPredef.contenidos.ToString());
            else
            {
                error = "El campo contenidos de la pestaña formación bonificada del curso predefinido no puede quedar vacio";
                if (error != "")
                    Errores.Add(Incio + error);
            }

            // An empty hour field on the predefined course is passed as 0, and any problem is
            // logged like the other checks.
            ValidarXMLBonificada.esPorcentajeHoras(modalidad, expPredef.horaspresencial.GetValueOrDefault(), expPredef.horasformacion.GetValueOrDefault(), out error);
            if (error != "")
                Errores.Add(Incio + error);

            // Puts the filled action into the single slot created at the start.
            solicitudAAFF.AccionFormativa[0] = solicitudAF;

            // The serialised XML is returned whatever Errores holds, so callers must look at the
            // list to know whether the document passed its checks.
            return Funciones.generaXML<AccionesFormativas>(solicitudAAFF, "AccionesFormativas", false, true, false);
        }

        /// <summary>
        /// Guarda en un .xml el tag INICIO CURSO generado, cuando solicitudExpediente.exportar = 1 en la tabla Expedien
        /// Esta metodo tantno se utiliza para generar el xml con toda la info necesaria, como para un 2 timepo, cuando
        /// necesitamos generar el xml con solo la informacion necesaria y asi no dar error al generalo
        /// </summary>
        public static void GuardarXmlCurso(string instancia, int numEmpresa, int inumexp, int iyear, config configuracion, tipoXMLFBonificada tipo)
        {
            // Loads the course record by number and year; its own export mark, not the template's,
            // decides whether a file is offered.
            expedien expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            if (expediente.bexportarxml == 1)
            {
                string nombreFichero = "";
                string nombreLog = "";
                // File and log names depend only on whether tipo is IniciCurso; any other value
                // gets the end-of-course names.
                if (tipo == tipoXMLFBonificada.IniciCurso)
                {
                    nombreFichero = "Inicio_Curso_XML";
                    nombreLog = "LogValidarXML_InicioCurso.txt";
                }
                else
                {
                    nombreFichero = "Fin_Curso_XML";
                    nombreLog = "LogValidarXML_FinCurso.txt";
                }

                SaveFileDialog fd = new SaveFileDialog();
                fd.FileName = nombreFichero;
                fd.Filter = "Ficheros XML|*.xml";

                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // This list collects the messages of whichever builder runs below, start or
                    // end, despite the name.
                    List<string> LogErroresValidacionXMLInicioCurso = null;
                    string xmlInicioCurso = "";
                    // Same split as the names above: IniciCurso builds the start document and
                    // anything else the end document; both builders receive the record already
                    // loaded, so it is not read again.
                    if (tipo == tipoXMLFBonificada.IniciCurso)
                        xmlInicioCurso = GenerarXmlInicioCurso(instancia, numEmpresa, expediente, configuracion, out LogErroresValidacionXMLInicioCurso);
                    else
                        xmlInicioCurso = GenerarXmlFinCurso(instancia, numEmpresa, expediente, configuracion, out LogErroresValidacionXMLInicioCurso);

                    // As for training actions, the file is written before the message list is
                    // examined, so a file with problems is still saved.
                    System.IO.StreamWriter str = new System.IO.StreamWriter(fd.FileName);
                    str.Write(xmlInicioCurso);
                    str.Close();

                    if (LogErroresValidacionXMLInicioCurso != null && LogErroresValidacionXMLInicioCurso.Count > 0)
                    {
                        string dirLog = Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia) + "Logs\\";
                        if (!System.IO.Directory.Exists(dirLog))
                            System.IO.Directory.CreateDirectory(dirLog);

                        // nombreLog, chosen at the top, is reused for the log file, the notice
                        // text and the path that is opened.
                        EnviarDatos.GenerarFicheroDesdeListaString(nombreLog, LogErroresValidacionXMLInicioCurso, dirLog);
                        MessageBox.Show("Se han producido errores al validar el documento XML. Consulte el fichero de Logs " + nombreLog + " que se encuentra " +
                            "en la carpeta Logs del programa.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        System.Diagnostics.Process.Start(dirLog + "\\" + nombreLog);
                    }
                    else
                        MessageBox.Show("Se ha generado el fichero XML correctamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
                MessageBox.Show("El Expediente seleccionado no tiene marca de exportar a XML.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Genera el tag INICIO CURSO
        /// </summary>
        public static string GenerarXmlInicioCurso(string instancia, int numEmpresa, expedien expediente, config configuracion, out List<string> Errores)
        {
            // Same collection pattern as the training-action builder; tabla is reused only for the
            // person in charge of the course.
            Errores = new List<string>();
            string error = "";
            DataTable tabla = null;

            // Number and year identify the course in every query made below and in the helpers.
            int inumexp = expediente.inumexp;
            int iyear = expediente.iyear;

            // One group per document, placed in the single-slot array at the end.
            grupos solicitudGrupos = new grupos();
            solicitudGrupos.grupo = new gruposGrupo[1];
            gruposGrupo solicitudGrupo = new gruposGrupo();
            // The prefix is built from the course number and the year joined by a slash, followed
            // by " - ".
            string Incio = "Inicio Curso - " + expediente.expediente.ToString() + "/" + expediente.iyear.ToString() + " - ";

            // This call passes false as the first flag, while GenerarXmlFinCurso passes true for
            // the same idAccion field.
            solicitudGrupo.idAccion = ValidarXMLBonificada.t_cadenaX_SoloNumeros(expediente.codigobonificacion, "(idAccion) código de la pestaña formación bonificada del curso", 1, 5, false, true, out error);
            if (error != "")
                Errores.Add(Incio + error);

            // The course's own reference, srefabogado, is what becomes idGrupo.
            solicitudGrupo.idGrupo = ValidarXMLBonificada.t_cadenaX_SoloNumeros(expediente.srefabogado, "(idGrupo) ref. propia del curso", 1, 5, false, true, out error);
            if (error != "")
                Errores.Add(Incio + error);

            solicitudGrupo.descripcion = ValidarXMLBonificada.t_cadenaX(expediente.descripcion, "(descripcion) descripción del curso", 1, 100, true, false, out error);
            if (error != "")
                Errores.Add(Incio + error);

            // The maximum number of pupils comes from campotipo1 and is checked as digits only.
            solicitudGrupo.NumeroParticipante = ValidarXMLBonificada.t_cadenaX_SoloNumeros(expediente.campotipo1, "(NumeroParticipante) número máximo de alumnos del curso ", 1, 4, false, true, out error);
            if (error != "")
                Errores.Add(Incio + error);
            else 
            {
                // Runs only when the digit check reported nothing, so Convert.ToInt32 gets the
                // checked string; a "Presencial" course with "35" adds the 30-participant message,
                // while "30" passes. The modality test is an exact, case-sensitive string match.
                if (expediente.modalidad == "Presencial" && Convert.ToInt32(solicitudGrupo.NumeroParticipante) > 30)
                    Errores.Add(Incio + "La formación presencial se organizará en grupos de 30 participantes como máximo");
            }

            // Start and end dates are mandatory; ToShortDateString formats them with the current
            // culture's short date pattern.
            if (expediente.campofechatipo1.HasValue)
                solicitudGrupo.fechaInicio = expediente.campofechatipo1.Value.ToShortDateString();
            else
                Errores.Add(Incio + "No se puede dejar el campo fecha Inicio del curso vacio");

            if (expediente.campofechatipo2.HasValue)
                solicitudGrupo.fechaFin = expediente.campofechatipo2.Value.ToShortDateString();
            else
                Errores.Add(Incio + "No se puede dejar el campo fecha Fin del curso vacio");

            // Only the first row of the query is read; with no rows, contacto and telefono1 stay
            // empty and the two checks below report them.
            tabla = ServicioFormacionBonificada.obtenerResponsableInicioCurso(instancia, numEmpresa, inumexp, iyear); //Responsable Curso
            string contacto = "";
            string telefono1 = "";
            if (tabla.Rows.Count > 0)
            {
                contacto = Convert.ToString(tabla.Rows[0]["nombre"]);
                // Dashes are removed before the digits-only check, so "981-12-34-56" becomes
                // "981123456".
                telefono1 = (Convert.ToString(tabla.Rows[0]["telefono1"]) ?? "").Replace("-", "");
            }

            solicitudGrupo.responsable = ValidarXMLBonificada.t_cadenaX(contacto, "(responsable) contacto asociado al curso", 1, 100, true, false, out error);
            if (error != "")
                Errores.Add(Incio + error);

            solicitudGrupo.telefonoContacto = ValidarXMLBonificada.t_cadenaX_SoloNumeros(telefono1, "(telefonoContacto) teléfono del contacto asociado al curso", 9, 12, false, true, out error);
            if (error != "")
                Errores.Add(Incio + error);

            // The presential block is built for "Presencial" courses and for "Mixta" ones with
            // presential hours above zero; a mixed course with null or zero presential hours gets
            // no jornadaPresencial.
            if (expediente.modalidad == "Presencial" || (expediente.modalidad == "Mixta" && expediente.horaspresencial > 0))
            {
                solicitudGrupo.jornadaPresencial = new modalidad();

                //<centro>
                solicitudGrupo.jornadaPresencial.centro = new t_centro_presencial();
                // rellenarCentro fills the new centre in place; its return value is not used here
                // because both flags are false, so it would only carry empty country and phone.
                rellenarCentro(instancia, numEmpresa, solicitudGrupo.jornadaPresencial.centro, false, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                //<lugarImparticion>
                solicitudGrupo.jornadaPresencial.lugarImparticion = new t_lugarImparticion();
                // The helper can hand back a different object from the one passed in (when it
                // falls back to the company centre), so the property is reassigned with its
                // result.
                solicitudGrupo.jornadaPresencial.lugarImparticion = rellenarLugarImparticion(instancia, numEmpresa, solicitudGrupo.jornadaPresencial.lugarImparticion, inumexp, iyear, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                //<horario>
                solicitudGrupo.jornadaPresencial.horario = new t_horario();
                t_horario horarioPre = solicitudGrupo.jornadaPresencial.horario;
                // Null presential hours are written as 0 total hours.
                horarioPre.horaTotales = (decimal)(expediente.horaspresencial ?? 0);
                // A time counts only when it has a value and is later than midnight, so 00:00 is
                // treated as empty; 09:30 is written as "09:30", HH giving the 24-hour form.
                if (expediente.horainimanpresencial.HasValue && expediente.horainimanpresencial.Value.TimeOfDay.TotalSeconds > 0)
                    horarioPre.horaInicioTramo1 = expediente.horainimanpresencial.Value.ToString("HH:mm");
                if (expediente.horafinmanpresencial.HasValue && expediente.horafinmanpresencial.Value.TimeOfDay.TotalSeconds > 0)
                    horarioPre.horaFinTramo1 = expediente.horafinmanpresencial.Value.ToString("HH:mm");
                if (expediente.horainitarpresencial.HasValue && expediente.horainitarpresencial.Value.TimeOfDay.TotalSeconds > 0)
                    horarioPre.horaInicioTramo2 = expediente.horainitarpresencial.Value.ToString("HH:mm");
                if (expediente.horafintarpresencial.HasValue && expediente.horafintarpresencial.Value.TimeOfDay.TotalSeconds > 0)
                    horarioPre.horaFinTramo2 = expediente.horafintarpresencial.Value.ToString("HH:mm");

                // The true argument is used in this presential block, and the distance block below
                // passes false; the label is what appears in any message.
                string dias = ValidarXMLBonificada.obtenerDias(expediente, true, "(dias) días impartición de la pestaña Formación Bonificada -> Inicio Curso del curso", out error);
                // The days string is stored even when the check reported a problem, and is then
                // tested to decide whether a calendar can be built.
                horarioPre.dias = dias;
                if (error != "")
                    Errores.Add(Incio + error);

                //Calendario
                if (dias != "" && expediente.campofechatipo1.HasValue && expediente.campofechatipo2.HasValue)
                {
                    // The calendar needs days and both dates; each date crearCalendario returns
                    // becomes one calendario entry.
                    List<DateTime> calendario = ValidarXMLBonificada.crearCalendario(expediente, expediente.campofechatipo1.Value, expediente.campofechatipo2.Value, true);
                    if (calendario.Count > 0)
                    {
                        // The array is sized to the returned dates; an empty list leaves
                        // calendario unset without a message.
                        solicitudGrupo.jornadaPresencial.calendario = new t_calendario[calendario.Count];
                        for (int i = 0; i < calendario.Count; i++)
                        {
                            solicitudGrupo.jornadaPresencial.calendario[i] = new t_calendario();
                            t_calendario cal = solicitudGrupo.jornadaPresencial.calendario[i];
                            cal.fecha_imparticion = calendario[i].ToShortDateString();
                            // The same midnight rule as the horario, applied to every date, so
                            // each entry carries identical time slots.
                            if (expediente.horainimanpresencial.HasValue && expediente.horainimanpresencial.Value.TimeOfDay.TotalSeconds > 0)
                                cal.horario_inicio_tramo1 = expediente.horainimanpresencial.Value.ToString("HH:mm");
                            if (expediente.horafinmanpresencial.HasValue && expediente.horafinmanpresencial.Value.TimeOfDay.TotalSeconds > 0)
                                cal.horario_fin_tramo1 = expediente.horafinmanpresencial.Value.ToString("HH:mm");
                            if (expediente.horainitarpresencial.HasValue && expediente.horainitarpresencial.Value.TimeOfDay.TotalSeconds > 0)
                                cal.horario_inicio_tramo2 = expediente.horainitarpresencial.Value.ToString("HH:mm");
                            if (expediente.horafintarpresencial.HasValue && expediente.horafintarpresencial.Value.TimeOfDay.TotalSeconds > 0)
                                cal.horario_fin_tramo2 = expediente.horafintarpresencial.Value.ToString("HH:mm");
                        }
                    }
                }
                else
                    Errores.Add(Incio + "- No hay cubierto días (días impartición de la pestaña Formación Bonificada -> Inicio Curso del curso) o fecha inicio o fecha fin del Curso");

                //<Tutor>
                solicitudGrupo.jornadaPresencial.Tutor = rellenarTutor(instancia, numEmpresa, solicitudGrupo.jornadaPresencial.Tutor, inumexp, iyear, configuracion, out error);
                // rellenarTutor returns the Tutor property it was given unchanged when the query
                // finds no presential tutors.
                if (error != "")
                    Errores.Add(Incio + error);
            }

            // The distance block exists for "Mixta" and "Teleformación"; inside it, the asistencia
            // section needs teleformación, or a mixed course with distance hours above zero.
            if (expediente.modalidad == "Mixta" || expediente.modalidad == "Teleformación")
            {
                solicitudGrupo.distanciaTeleformacion = new modalidad3();

                //<asistenciaTeleformacion>
                if (expediente.modalidad == "Teleformación" || (expediente.modalidad == "Mixta" && (expediente.horasformacion.HasValue && expediente.horasformacion.Value > 0)))
                {
                    solicitudGrupo.distanciaTeleformacion.asistenciaTeleformacion = new t_asistenciaTeleformacion();
                    // The helper sets fields on the object it receives and returns that same
                    // object.
                    solicitudGrupo.distanciaTeleformacion.asistenciaTeleformacion = rellenarCentroDistanciaTeleformacion(instancia, numEmpresa, solicitudGrupo.distanciaTeleformacion.asistenciaTeleformacion, inumexp, iyear, out error);
                    if (error != "")
                        Errores.Add(Incio + error);
                }

                // <horario>
                solicitudGrupo.distanciaTeleformacion.horario = new t_horario();
                t_horario horarioDis = solicitudGrupo.distanciaTeleformacion.horario;
                // Null distance hours are written as 0 total hours.
                horarioDis.horaTotales = (decimal)(expediente.horasformacion ?? 0);
                if (expediente.horainimandistancia.HasValue && expediente.horainimandistancia.Value.TimeOfDay.TotalSeconds > 0)
                    horarioDis.horaInicioTramo1 = expediente.horainimandistancia.Value.ToString("HH:mm");
                if (expediente.horafinmandistancia.HasValue && expediente.horafinmandistancia.Value.TimeOfDay.TotalSeconds > 0)
                    horarioDis.horaFinTramo1 = expediente.horafinmandistancia.Value.ToString("HH:mm");
                if (expediente.horainitardistancia.HasValue && expediente.horainitardistancia.Value.TimeOfDay.TotalSeconds > 0)
                    horarioDis.horaInicioTramo2 = expediente.horainitardistancia.Value.ToString("HH:mm");
                if (expediente.horafintardistancia.HasValue && expediente.horafintardistancia.Value.TimeOfDay.TotalSeconds > 0)
                    horarioDis.horaFinTramo2 = expediente.horafintardistancia.Value.ToString("HH:mm");

                // false marks the distance days here, and the bare label "dias" is what any
                // message shows.
                string diasDis = ValidarXMLBonificada.obtenerDias(expediente, false, "dias", out error);
                horarioDis.dias = diasDis;
                if (error != "")
                    Errores.Add(Incio + error);

                // <Tutor>
                solicitudGrupo.distanciaTeleformacion.Tutor = rellenarTutorTeleformacion(instancia, numEmpresa, solicitudGrupo.distanciaTeleformacion.Tutor, inumexp, iyear, configuracion, out error);
                // Teleformation tutors come from the same tutor query, filtered by
                // "Teleformación", with their tutoring types added.
                if (error != "")
                    Errores.Add(Incio + error);
            }

            //<aulaVirtual>
            if (!(string.IsNullOrEmpty(expediente.medioAulaVirtual) && string.IsNullOrEmpty(expediente.conexionAulaVirtual)
                && string.IsNullOrEmpty(expediente.contactoAulaVirtual)) || !string.IsNullOrEmpty(expediente.tlfAulaVirtual))
            {
                // The aula virtual element is created when any one of medio, conexión, contacto or
                // teléfono is filled; once it exists all four go through their checks.
                solicitudGrupo.aulaVirtual = new t_aula_virtual();
                solicitudGrupo.aulaVirtual.medio = ValidarXMLBonificada.t_cadenaX(expediente.medioAulaVirtual, "(medioAulaVirtual) medio del Aula Virtual de la pestaña Formación Bonificada -> Inicio Curso del curso", 1, 100, true, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                solicitudGrupo.aulaVirtual.conexion = ValidarXMLBonificada.t_cadenaX(expediente.conexionAulaVirtual, "(conexionAulaVirtual) conexión del Aula Virtual de la pestaña Formación Bonificada -> Inicio Curso del curso", 1, 100, true, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                solicitudGrupo.aulaVirtual.contacto = ValidarXMLBonificada.t_cadenaX(expediente.contactoAulaVirtual, "(contactoAulaVirtual) contacto del Aula Virtual de la pestaña Formación Bonificada -> Inicio Curso del curso", 1, 100, true, false, out error);
                if (error != "")
                    Errores.Add(Incio + error);

                solicitudGrupo.aulaVirtual.telefono = ValidarXMLBonificada.t_cadenaX_SoloNumeros(expediente.tlfAulaVirtual, "(tlfAulaVirtual) teléfono del Aula Virtual de la pestaña Formación Bonificada -> Inicio Curso del curso", 9, 9, false, true, out error);
                if (error != "")
                    Errores.Add(Incio + error);
            }

            //<EmpresasParticipantes>
            solicitudGrupo.EmpresasParticipantes = rellenarEmpresasParticipantes(instancia, numEmpresa, solicitudGrupo.EmpresasParticipantes, inumexp, iyear, out error);
            // Participating companies come from the course's clients; an empty result produces a
            // message from the helper.
            if (error != "")
                Errores.Add(Incio + error);

            // Start-of-course observations are converted from RTF and then checked before being
            // stored.
            if (!string.IsNullOrEmpty(expediente.observacioninicurso))
                solicitudGrupo.observaciones = ValidarXMLBonificada.t_cadenaX(RtfToText.convertirRtfToText(expediente.observacioninicurso.ToString()), "(observacioninicurso) observaciones de la pestaña Formación Bonificada -> Inicio Curso del curso", 0, 4000, false, true, out error);
            if (error != "")
                Errores.Add(Incio + error);

            // Fills nothing in the document: it only reports tutors or workers whose teaching type
            // is missing.
            tutorSinTipoImparticion(instancia, numEmpresa, inumexp, iyear, out error);
            if (error != "")
                Errores.Add(Incio + error);

            solicitudGrupos.grupo[0] = solicitudGrupo;
            // Serialised under the same "grupos" name the end-of-course document uses, though the
            // object types differ.
            return Funciones.generaXML<grupos>(solicitudGrupos, "grupos", false, true, false);
        }

        /// <summary>
        /// Reads the company management centre (first row of obtenerCentroInicioCurso) into
        /// solicitudCentro, which is changed in place. Country and phone are not written into the
        /// centre; they come back in datosCentro, and only when bTienePais or bTieneTelef is true.
        /// Messages are joined with a line break after each; with no row nothing is filled and no
        /// message is produced.
        /// </summary>
        private static ValidarXMLBonificada.datosCentro rellenarCentro(string instancia, int numEmpresa, t_centro_presencial solicitudCentro, bool bTienePais,
                                                        bool bTieneTelef, out string error)
        {
            error = "";
            string auxError = "";
            string pais = "";
            string telefono = "";

            DataTable tablaCentro = ServicioFormacionBonificada.obtenerCentroInicioCurso(instancia, numEmpresa); //centro Gestión de Empresas
            if (tablaCentro.Rows.Count > 0)
            {
                // The NIF has its dashes removed before the CIF/NIF check.
                string snifcli = (Convert.ToString(tablaCentro.Rows[0]["nif"]) ?? "").Replace("-", "");             // centro.cif
                string snombreprocu = Convert.ToString(tablaCentro.Rows[0]["snombreprocu"]) ?? "";                         // centro.nombreCentro
                string sdomiciliocli = Convert.ToString(tablaCentro.Rows[0]["direccion"]) ?? "";                       // centro.direccionDetallada
                string scodpostalcli = Convert.ToString(tablaCentro.Rows[0]["codpostal"]) ?? "";                       // centro.codPostal
                string spoblacioncli = Convert.ToString(tablaCentro.Rows[0]["poblacion"]) ?? "";                       // centro.localidad
                string pais1 = Convert.ToString(tablaCentro.Rows[0]["nombre"]) ?? "";                                  // centro.pais
                string stelefonocli1 = Convert.ToString(tablaCentro.Rows[0]["telefono"]) ?? "";                        // centro.telefono

                // The flag passed here is false, whereas the teaching-place CIF check passes true.
                solicitudCentro.cif = ValidarXMLBonificada.t_cif_nif(snifcli, "(cif) cif en la gestión de empresas", false, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                solicitudCentro.nombreCentro = ValidarXMLBonificada.t_cadenaX(snombreprocu, "(nombreCentro) nombre en la gestión de empresas", 1, 100, true, false, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                solicitudCentro.direccionDetallada = ValidarXMLBonificada.t_cadenaX(sdomiciliocli, "(direccionDetallada) dirección en la gestión de empresas", 1, 100, true, false, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                solicitudCentro.codPostal = ValidarXMLBonificada.t_cadenaX_SoloNumeros(scodpostalcli, "(codPostal) código postal en la gestión de empresas", 1, 5, false, true, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                solicitudCentro.localidad = ValidarXMLBonificada.t_cadenaX(spoblacioncli, "(localidad) localidad en la gestión de empresas", 0, 75, false, true, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                // The country is taken only when requested and not empty, otherwise it stays "".
                if (bTienePais && pais1 != "" && pais1 != null)
                    pais = pais1;

                // The phone follows the same rule as the country, with its own flag.
                if (bTieneTelef && stelefonocli1 != "" && stelefonocli1 != null)
                    telefono = stelefonocli1;
            }

            // With both flags false or no row, both values are "".
            ValidarXMLBonificada.datosCentro datosCentro = new ValidarXMLBonificada.datosCentro(pais, telefono);
            return datosCentro;
        }

        /// <summary>
        /// Fills the place of teaching from the first row of the course's teaching-centre client.
        /// When the course has none, it falls back to the company management centre and returns a
        /// new object built from it, so callers must use the returned value rather than the one
        /// they passed in.
        /// </summary>
        private static t_lugarImparticion rellenarLugarImparticion(string instancia, int numEmpresa, t_lugarImparticion solicitudLugarImp, int inumexp, int iyear,
                                                                        out string error)
        {
            error = "";
            string auxError = "";

            DataTable tablaLugarImp = ServicioFormacionBonificada.obtenerLugarImparticionInicioCurso(instancia, numEmpresa, inumexp, iyear);
            // Only the first row is read, even if several clients are marked as teaching centre.
            if (tablaLugarImp.Rows.Count > 0) //Clientes => Solo el que está en la bonificacion centro impartición
            {
                string snifcli = (Convert.ToString(tablaLugarImp.Rows[0]["snifcli"]) ?? "").Replace("-", "");  // lugarImparticion.cif
                string snombrecli = Convert.ToString(tablaLugarImp.Rows[0]["snombrecli"]) ?? "";                    // lugarImparticion.nombreCentro
                string sdomiciliocli = Convert.ToString(tablaLugarImp.Rows[0]["sdomiciliocli"]) ?? "";              // lugarImparticion.direccionDetallada
                string scodpostalcli = Convert.ToString(tablaLugarImp.Rows[0]["scodpostalcli"]) ?? "";              // lugarImparticion.codigoPostal
                string spoblacioncli = Convert.ToString(tablaLugarImp.Rows[0]["spoblacioncli"]) ?? "";              // lugarImparticion.localidad
                string nombrepais = Convert.ToString(tablaLugarImp.Rows[0]["snombrepais"]) ?? "";                   // lugarImparticion.pais
                string stelefonocli = Convert.ToString(tablaLugarImp.Rows[0]["stelefonocli"]) ?? "";                // lugarImparticion.Telefono

                // The flag passed is true here, whereas the company centre and the participants
                // pass false.
                solicitudLugarImp.cif = ValidarXMLBonificada.t_cif_nif(snifcli, "(cif) cif del Tercero asociado al curso que en tipo de fichero ponga 'centro impartición'", true, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                solicitudLugarImp.nombreCentro = ValidarXMLBonificada.t_cadenaX(snombrecli, "(nombreCentro) nombre del Tercero asociado al curso que en tipo de fichero ponga 'centro impartición'", 1, 100, true, false, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                solicitudLugarImp.direccionDetallada = ValidarXMLBonificada.t_cadenaX(sdomiciliocli, "(direccionDetallada) dirección del Tercero asociado al curso que en tipo de fichero ponga 'centro impartición'", 1, 100, true, false, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;
                        
                solicitudLugarImp.codPostal = ValidarXMLBonificada.t_cadenaX_SoloNumeros(scodpostalcli, "(codPostal) código postal del Tercero asociado al curso que en tipo de fichero ponga 'centro impartición'", 1, 5, false, true, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                solicitudLugarImp.localidad = ValidarXMLBonificada.t_cadenaX(spoblacioncli, "(localidad) localidad del Tercero asociado al curso que en tipo de fichero ponga 'centro impartición'", 0, 75, false, true, out auxError);
                if (auxError != "")
                    error = error + auxError + Environment.NewLine;

                // The country is checked and written only when it is filled.
                if (nombrepais != "" && nombrepais != null)
                {
                    solicitudLugarImp.pais = ValidarXMLBonificada.t_cadenaX(nombrepais, "(pais) país del Tercero asociado al curso que en tipo de fichero ponga 'centro impartición'", 0, 20, true, true, out auxError);
                }
            }
            else
            {
                // No viene en el curso informado una bonificación con Centro Impartición, por lo que se coge el de Clientes Gestión de Empresas
                t_centro_presencial centro = new t_centro_presencial();
                // Fallback: the company centre is filled into a new t_centro_presencial with the
                // country requested and the phone not.
                ValidarXMLBonificada.datosCentro datosCentro = rellenarCentro(instancia, numEmpresa, centro, true, false, out auxError);
                if (auxError != "")
                    error = error + auxError;

                // To_lugarImparticion builds the object that replaces the one passed in.
                solicitudLugarImp = centro.To_lugarImparticion();
                // Country from the company record, used only when rellenarCentro returned one.
                if (datosCentro.pais != "" && datosCentro.pais != null)
                    solicitudLugarImp.pais = ValidarXMLBonificada.t_cadenaX(datosCentro.pais, "(pais) país en la gestión de empresas", 0, 20, true, true, out auxError);
                if (auxError != "")
                    error = error + auxError;
            }

            return solicitudLugarImp;
        }

        /// <summary>
        /// Builds the teleformation assistance section from the company management centre, asking
        /// rellenarCentro for both country and phone. It sets the centre, country and phone on the
        /// object it receives and returns that object.
        /// </summary>
        private static t_asistenciaTeleformacion rellenarCentroDistanciaTeleformacion(string instancia, int numEmpresa, t_asistenciaTeleformacion solicitudCentroDisTel,
                                                    int inumexp, int iyear, out string error)
        {
            error = "";
            string auxError = "";
            t_centro_presencial centro = new t_centro_presencial();

            // Both flags are true, so datosCentro carries the country and phone when the centre
            // row has them.
            ValidarXMLBonificada.datosCentro datosCentro = rellenarCentro(instancia, numEmpresa, centro, true, true, out auxError);
            if (auxError != "")
                error = error + auxError;

            // The presential centre is converted to the centre type this section uses.
            solicitudCentroDisTel.centro = centro.To_Centro();

            // Gestion de empresas
            if (datosCentro.pais != "" && datosCentro.pais != null)
                solicitudCentroDisTel.centro.pais = ValidarXMLBonificada.t_cadenaX(datosCentro.pais, "(pais) país en la gestión de empresas", 0, 20, true, true, out auxError);
            if (auxError != "")
                error = error + auxError;

            string telefono = datosCentro.telefono;
            // A null phone becomes "", and dashes are removed before the digits-only check.
            telefono = (telefono ?? "").Replace("-", "");											//teléfono en la gestión de empresas
            solicitudCentroDisTel.telefono = ValidarXMLBonificada.t_cadenaX_SoloNumeros(telefono, "(telefono) teléfono en la gestión de empresas", 9, 12, false, true, out auxError);
            if (auxError != "")
                error = error + auxError;

            return solicitudCentroDisTel;
        }

        /// <summary>
        /// Builds one presential tutor per row of the tutor query for this course. With no rows it
        /// returns the array it was given unchanged, and each tutor's messages are followed by a
        /// line break.
        /// </summary>
        private static t_Tutor[] rellenarTutor(string instancia, int numEmpresa, t_Tutor[] solicitudTutor, int inumexp, int iyear, config configuracion,
                                                out string error)
        {
            error = "";
            string auxError = "";

            DataTable TablaTutor = ServicioFormacionBonificada.obtenerTutorInicioCurso(instancia, numEmpresa, inumexp, iyear, "Presencial");
            if (TablaTutor.Rows.Count > 0)
            {
                // A new array, one slot per row, replaces the one passed in.
                solicitudTutor = new t_Tutor[TablaTutor.Rows.Count];
                for (int i = 0; i < TablaTutor.Rows.Count; i++)
                {
                    solicitudTutor[i] = new t_Tutor();
                    t_Tutor Tutor = solicitudTutor[i];

                    // rellenarTutorSolicitud fills the object it is given and returns it, so the
                    // array slot is already filled when this line finishes.
                    Tutor = rellenarTutorSolicitud(Tutor, configuracion, TablaTutor, i, out auxError);
                    if (auxError != "")
                        error = error + auxError + Environment.NewLine;
                }
            }

            return solicitudTutor;
        }

        /// <summary>
        /// Fills one tutor from row i: hours from estado2, document type and number from snifcli, a
        /// name split by obtenerNombreSeparado using configuracion, a phone and an optional email.
        /// The presential and teleformation tutor builders both call it, so both queries must
        /// return these columns. Messages are concatenated with no separator.
        /// </summary>
        private static t_Tutor rellenarTutorSolicitud(t_Tutor tutor, config configuracion, DataTable tabla, int i, out string error)
        {
            error = "";
            string auxError = "";

            // estado2 holds the hours; the third argument is 1 here, while the cost fields pass 0.
            tutor.numeroHoras = ValidarXMLBonificada.t_decimal(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["estado2"]), "(numeroHoras) número de horas del trabajador asociado al curso (pestaña Trabajador del Curso)", 1, out auxError);
            if (auxError != "")
                error = error + auxError;

            // getNullableString may give null, hence ?? "" before Replace.
            string snifcli = (FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["snifcli"]) ?? "").Replace("-", "");
            // Document type and document number are both taken from the same stripped string.
            tutor.tipoDocumento = ValidarXMLBonificada.ObtenerTipoDocumento(snifcli, "(nif) nif del trabajador asociado al curso (pestaña Trabajador del Curso)", out auxError);
            if (auxError != "")
                error = error + auxError;

            tutor.documento = ValidarXMLBonificada.t_cif_nif(snifcli, "(nif) nif del trabajador asociado al curso (pestaña Trabajador del Curso)", false, out auxError);
            if (auxError != "")
                error = error + auxError;

            // The full name is split once, and each part is then checked on its own.
            ValidarXMLBonificada.nombreSeparado nS = ValidarXMLBonificada.obtenerNombreSeparado(configuracion, FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["snombrecli"]));
            tutor.nombre = ValidarXMLBonificada.t_cadenaX(nS.nombre, "(nombre) nombre del trabajador asociado al curso (pestaña Trabajador del Curso)", 1, 30, true, false, out auxError);
            if (auxError != "")
                error = error + auxError;

            tutor.apellido1 = ValidarXMLBonificada.t_cadenaX(nS.apellido1, "(apellido1) primer apellido del trabajador asociado al curso (pestaña Trabajador del Curso)", 1, 30, true, false, out auxError);
            if (auxError != "")
                error = error + auxError;

            tutor.apellido2 = ValidarXMLBonificada.t_cadenaX(nS.apellido2, "(apellido2) segundo apellido del trabajador asociado al curso (pestaña Trabajador del Curso)", 0, 30, false, true, out auxError);
            if (auxError != "")
                error = error + auxError;

            string stelefonocli = (FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["stelefonocli"]) ?? "").Replace("-", "");
            tutor.telefono = ValidarXMLBonificada.t_cadenaX_SoloNumeros(stelefonocli, "(stelefonocli) teléfono del trabajador asociado al curso (pestaña Trabajador del Curso)", 9, 12, true, true, out auxError);
            if (auxError != "")
                error = error + auxError;

            // Email is optional for tutors: empty or null leaves the element unset with no
            // message.
            string email = FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["email"]);
            if (email != "" && email != null)
                tutor.correoElectronico = email;

            return tutor;
        }

        /// <summary>
        /// Builds one teleformation tutor per row of the tutor query filtered by "Teleformación".
        /// Each tutor is filled as a plain t_Tutor by the shared filler, converted, and then given
        /// its tutoring types. With no rows the given array is returned unchanged.
        /// </summary>
        private static t_Tutor_Teleformacion[] rellenarTutorTeleformacion(string instancia, int numEmpresa, t_Tutor_Teleformacion[] solicitudTutorTeleformacion,
                                                                            int inumexp, int iyear, config configuracion, out string error)
        {
            error = "";
            string auxError = "";

            DataTable TablaTutor = ServicioFormacionBonificada.obtenerTutorInicioCurso(instancia, numEmpresa, inumexp, iyear, "Teleformación");
            if (TablaTutor.Rows.Count > 0)
            {
                solicitudTutorTeleformacion = new t_Tutor_Teleformacion[TablaTutor.Rows.Count];
                for (int i = 0; i < TablaTutor.Rows.Count; i++)
                {
                    solicitudTutorTeleformacion[i] = new t_Tutor_Teleformacion();
                    t_Tutor_Teleformacion TutTeleformacion = solicitudTutorTeleformacion[i];
                    // A plain t_Tutor is used so the shared filler can be reused before the
                    // conversion.
                    t_Tutor Tutor = new t_Tutor();

                    Tutor = rellenarTutorSolicitud(Tutor, configuracion, TablaTutor, i, out auxError);
                    if (auxError != "")
                        error = error + auxError;

                    // To_TutorTeleformacion yields a new object that replaces the one created in
                    // the slot, which is why it is stored back at the end of the loop.
                    TutTeleformacion = Tutor.To_TutorTeleformacion();

                    //tipoTutoria
                    string tipotutoriabonif = FactoriaConexionSqlServer.getNullableString(TablaTutor.Rows[i]["tipotutoriabonif"]);
                    // tipotutoriabonif acts as a marker: when filled, the tutoring rows are read
                    // for this row's linea and icodcli; when empty, a message is added and tutoria
                    // stays unset.
                    if (tipotutoriabonif != "" && tipotutoriabonif != null)
                    {
                        int tit = Convert.ToInt32(TablaTutor.Rows[i]["linea"]);
                        int icodcli = Convert.ToInt32(TablaTutor.Rows[i]["icodcli"]);

                        TutTeleformacion.tutoria = obtenerTipoTutoria(instancia, numEmpresa, TutTeleformacion.tutoria, inumexp, iyear, tit, icodcli, out auxError);
                        if (auxError != "")
                            error = error + auxError;
                    }
                    else
                        error = error + "La sección Tutoría no puede quedar vacia";

                    // Writes the converted tutor back into its slot; without this the slot would
                    // keep the empty object created at the start of the loop.
                    solicitudTutorTeleformacion[i] = TutTeleformacion;
                }
            }

            return solicitudTutorTeleformacion;
        }

        /// <summary>
        /// Builds one tutoring entry per row returned for this course, line and client. With no
        /// rows it sets a message and returns the array it was given.
        /// </summary>
        private static t_Tutor_TeleformacionTutoria[] obtenerTipoTutoria(string instancia, int numEmpresa, t_Tutor_TeleformacionTutoria[] solicitudTutoria,
                                                                            int inumexp, int iyear, int linea, int icodcli, out string error)
        {
            error = "";
            string auxError = "";

            DataTable TablaTipoTutoria = ServicioFormacionBonificada.obtenerTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            if (TablaTipoTutoria.Rows.Count > 0)
            {
                solicitudTutoria = new t_Tutor_TeleformacionTutoria[TablaTipoTutoria.Rows.Count];
                for (int i = 0; i < TablaTipoTutoria.Rows.Count; i++)
                {
                    solicitudTutoria[i] = new t_Tutor_TeleformacionTutoria();
                    t_Tutor_TeleformacionTutoria tut = solicitudTutoria[i];

                    // The tipotutoria column is converted to int for the tutorias field.
                    tut.tipoTutoria = new t_tipoTutoria() { tutorias = Convert.ToInt32(TablaTipoTutoria.Rows[i]["tipotutoria"]) };
                    string descripcion = ValidarXMLBonificada.t_cadenaX(FactoriaConexionSqlServer.getNullableString(TablaTipoTutoria.Rows[i]["descripcion"]), "descripcion", 0, 50, false, true, out auxError);
                    // An empty or null checked description becomes a single space.
                    tut.descripcion = (descripcion != "" && descripcion != null) ? descripcion: " ";
                    if (auxError != "")
                        error = error + auxError;
                }
            }
            else
                error = "La sección Tutoría no puede quedar vacia";

            return solicitudTutoria;
        }

        /// <summary>
        /// Only reports: for each tutor or worker the query returns without a teaching type, it
        /// appends "-Tutor / Trabajador sin Tipo Impartición cubierto:" and the name, with no
        /// separator, so two rows A and B give one string with A's entry followed directly by B's.
        /// </summary>
        private static void tutorSinTipoImparticion(string instancia, int numEmpresa, int inumexp, int iyear, out string error)
        {
            error = "";

            DataTable TablaTutor = ServicioFormacionBonificada.obtenerTutorSinTipoImparticion(instancia, numEmpresa, inumexp, iyear);
            if (TablaTutor.Rows.Count > 0)
            {
                for (int i = 0; i < TablaTutor.Rows.Count; i++)
                {
                    error = error + ("-Tutor / Trabajador sin Tipo Impartición cubierto:" + FactoriaConexionSqlServer.getNullableString(TablaTutor.Rows[i]["snombrecli"])); 
                }
            }
        }

        /// <summary>
        /// Builds one participating company per row of the course's client query, with its CIF and
        /// working-hours flag. An empty result sets a message and returns the array it was given.
        /// </summary>
        private static t_empresa[] rellenarEmpresasParticipantes(string instancia, int numEmpresa, t_empresa[] solicitudEmpresa, int inumexp, int iyear, out string error)
        {
            error = "";
            string auxError = "";

            DataTable tabla = ServicioFormacionBonificada.obtenerEmpresasParticipantesInicioCurso(instancia, numEmpresa, inumexp, iyear);
            if (tabla.Rows.Count > 0)
            {
                solicitudEmpresa = new t_empresa[tabla.Rows.Count];
                for (int i = 0; i < tabla.Rows.Count; i++)
                {
                    solicitudEmpresa[i] = new t_empresa();
                    t_empresa empresa = solicitudEmpresa[i];

                    string snifcli = (FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["snifcli"]) ?? "").Replace("-", "");			//Empresa.cifEmpresaParticipante
                    empresa.cifEmpresaParticipante = ValidarXMLBonificada.t_cif_nif(snifcli, "(cifEmpresaParticipante) cif del cliente asociado al curso", false, out auxError);
                    if (auxError != "")
                        error = error + auxError;

                    string jornadaLaboral = FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["estado1"]);	//Empresa.jornadaLaboral
                    // jornadaLaboral maps "no" in any letter case to "0" and any other filled text
                    // to "1", so "Sí" gives "1"; empty or null gives "0" with no message.
                    if (jornadaLaboral != "" && jornadaLaboral != null)
                        empresa.jornadaLaboral = (jornadaLaboral.ToLower() == "no") ? "0" : "1";
                    else
                        empresa.jornadaLaboral = "0";

                }
            }
            else
                error = "La sección EmpresasParticipantes no puede estar vacia (pestaña Clientes del Curso)";

            return solicitudEmpresa;
        }

        /// <summary>
        /// Genera el tag FIN CURSO
        /// </summary>
        public static string GenerarXmlFinCurso(string instancia, int numEmpresa, expedien expediente, config configuracion, out List<string> Errores)
        {
            // Same collection pattern as the start document, but this document holds only the
            // identifiers, participants and costs.
            Errores = new List<string>();
            string error = "";

            int inumexp = expediente.inumexp;
            int iyear = expediente.iyear;

            gruposFin solicitudGrupos = new gruposFin();
            solicitudGrupos.grupo = new t_grupo[1];
            t_grupo solicitudGrupo = new t_grupo();
            string Incio = "Fin Curso - " + expediente.expediente.ToString() + "/" + expediente.iyear.ToString() + " - ";

            // Here the first flag is true, unlike the start document's idAccion check.
            solicitudGrupo.idAccion = ValidarXMLBonificada.t_cadenaX_SoloNumeros(expediente.codigobonificacion, "(idAccion) código de la pestaña formación bonificada del curso", 1, 5, true, true, out error);
            if (error != "")
                Errores.Add(Incio + error);

            solicitudGrupo.idGrupo = ValidarXMLBonificada.t_cadenaX_SoloNumeros(expediente.srefabogado, "(idGrupo) ref. propia del curso", 1, 5, true, true, out error);
            if (error != "")
                Errores.Add(Incio + error);
                        
            // The whole course record is passed because participant dates depend on its modality
            // and the diploma value on campotipo4.
            solicitudGrupo.participantes = rellenarParticipantes(instancia, numEmpresa, solicitudGrupo.participantes, expediente, configuracion, out error);
            if (error != "")
                Errores.Add(Incio + error);

            // Costs come from the course's clients, one entry per client.
            solicitudGrupo.costes = rellenarCostes(instancia, numEmpresa, solicitudGrupo.costes, inumexp, iyear, out error);
            if (error != "")
                Errores.Add(Incio + error);

            solicitudGrupos.grupo[0] = solicitudGrupo;
            // Serialised under the "grupos" name as well, from the gruposFin type.
            return Funciones.generaXML<gruposFin>(solicitudGrupos, "grupos", false, true, false);
        }

        /// <summary>
        /// Builds one participant per row of the end-of-course participant query, reading identity,
        /// social security, company, contact, personal and classification data. Mandatory gaps such
        /// as birth date or email add messages, each ending in a line break, and leave the element
        /// empty or unset. With no rows it sets a message and returns the array it was given.
        /// </summary>
        private static t_participante[] rellenarParticipantes(string instancia, int numEmpresa, t_participante[] solicitudParticipante, expedien expediente, 
            config configuracion, out string error)
        {
            error = "";
            string auxError = "";
            int inumexp = expediente.inumexp;
            int iyear = expediente.iyear;

            DataTable tabla = ServicioFormacionBonificada.obtenerParticipantesFinCurso(instancia, numEmpresa, inumexp, iyear);
            if (tabla.Rows.Count > 0)
            {
                solicitudParticipante = new t_participante[tabla.Rows.Count];
                for (int i = 0; i < tabla.Rows.Count; i++)
                {
                    solicitudParticipante[i] = new t_participante();
                    t_participante participante = solicitudParticipante[i];

                    // Dashes are removed once, and the result feeds both the NIF and the
                    // document-type checks.
                    string snifcli = (FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["snifcli"]) ?? "").Replace("-", "");
                    participante.nif = ValidarXMLBonificada.t_cif_nif(snifcli, "(nif) nif del alumno asociado al curso", false, out auxError);
                    if (auxError != "")
                        error = error + auxError;

                    participante.N_TIPO_DOCUMENTO = ValidarXMLBonificada.ObtenerTipoDocumento(snifcli, "(N_TIPO_DOCUMENTO) nif del alumno asociado al curso", out auxError);
                    if (auxError != "")
                        error = error + auxError;

                    ValidarXMLBonificada.nombreSeparado nS = ValidarXMLBonificada.obtenerNombreSeparado(configuracion, FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["snombrecli"]));
                    participante.nombre = ValidarXMLBonificada.t_cadenaX(nS.nombre, "(nombre) del alumno asociado al curso", 0, 50, false, true, out auxError);		//participante.nombre
                    if (auxError != "")
                        error = error + auxError;

                    participante.primerApellido = ValidarXMLBonificada.t_cadenaX(nS.apellido1, "(apellido1) primer apellido del alumno asociado al curso", 0, 30, false, true, out auxError);		//participante.primerApellido
                    if (auxError != "")
                        error = error + auxError;

                    participante.segundoApellido = ValidarXMLBonificada.t_cadenaX(nS.apellido2, "(apellido2) segundo apellido", 0, 30, false, true, out auxError);	//participante.segundoApellido
                    if (auxError != "")
                        error = error + auxError;

                    // The NISS column is checked with 12 as its length argument and "D_NISS" as
                    // its label.
                    participante.niss = ValidarXMLBonificada.t_niss(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["niss"]), "D_NISS", 12, out auxError);							// participante.niss
                    if (auxError != "")
                        error = error + auxError;

                    // The company CIF is not in the participant row: it is looked up by the row's
                    // icodcli, and a null result becomes "".
                    string cifEmpresaTerceros = ServicioFormacionBonificada.obtenerNifEmpresaFinCurso(instancia, numEmpresa, Convert.ToInt32(tabla.Rows[i]["icodcli"]));
                    participante.cifEmpresa = ValidarXMLBonificada.t_cif_nif((cifEmpresaTerceros ?? "").Replace("-", ""), "(cifEmpresa) cif del cliente asociado a este alumno", false, out auxError);	// participante.cifEmpresa
                    if (auxError != "")
                        error = error + auxError;

                    // The contribution account is checked with 11 and 11 as its bounds.
                    participante.ctaCotizacion = ValidarXMLBonificada.t_ctacotiz(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["ctacotizacion"]), "(ctaCotizacion) cuenta cotización del alumno asociado al curso", 11, 11, out auxError);	//participante.ctaCotizacion
                    if (auxError != "")
                        error = error + auxError;

                    // Birth date is mandatory: a missing value sets "" and adds a message ending
                    // in a line break.
                    System.Nullable<DateTime> fechaNacimiento = FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[i]["fechaNacimiento"]);
                    if (fechaNacimiento.HasValue)						//Cliente.fechaNacimiento
                        participante.fechaNacimiento = fechaNacimiento.Value.ToShortDateString();    //Cliente.fechaNacimiento
                    else
                    {
                        participante.fechaNacimiento = "";
                        error = error + "El campo fechaNacimiento del alumno asociado al curso no puede estar vacio " + Environment.NewLine;
                    }

                    // Email is mandatory for participants, unlike for tutors.
                    string email = FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["email"]);		// Cliente.email
                    if (email != "" && email != null)
                        participante.email = email;
                    else
                        error = error + "El email del alumno asociado al curso no puede estar vacio " + Environment.NewLine;

                    string stelefonocli = (FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["stelefonocli"]) ?? "").Replace("-", "");													// Cliente.telefono
                    participante.telefono = ValidarXMLBonificada.t_cadenaX_SoloNumeros(stelefonocli, "(stelefonocli) teléfono del alumno asociado al curso", 9, 12, false, true, out auxError);
                    if (auxError != "")
                        error = error + auxError;

                    participante.sexo = ValidarXMLBonificada.obtenerSexoFinCurso(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["sexo"]), "(sexo) género del alumno asociado al curso", out auxError);																		// Cliente.sexo
                    if (auxError != "")
                        error = error + auxError;

                    // The three yes/no columns are converted by pasarsinoaverdaderofalso, which
                    // reports no message.
                    participante.discapacidad = ValidarXMLBonificada.pasarsinoaverdaderofalso(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["discapacidad"]));		// Cliente.discapacidad
                    participante.afectadosTerrorismo = ValidarXMLBonificada.pasarsinoaverdaderofalso(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["victimaterrorismo"]));  // Cliente.victimaterrorismo
                    participante.afectadosViolenciaGenero = ValidarXMLBonificada.pasarsinoaverdaderofalso(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["victimaviolencia"]));   // Cliente.victimaviolencia

                    // Professional category, contribution group and education level each go
                    // through obtenerCodigoFinCurso with their own label.
                    participante.categoriaprofesional = ValidarXMLBonificada.obtenerCodigoFinCurso(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["categoriaprofesional"]), "(categoriaprofesional) categoria profesional del alumno asociado al curso", out auxError);	// Cliente.categoriaprofesional
                    if (auxError != "")
                        error = error + auxError;

                    participante.grupocotizacion = ValidarXMLBonificada.obtenerCodigoFinCurso(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["grupocotizacion"]), "(grupocotizacion) grupo de cotización del alumno asociado al curso", out auxError);  // Cliente.grupocotizacion
                    if (auxError != "")
                        error = error + auxError;

                    participante.nivelestudios = ValidarXMLBonificada.obtenerCodigoFinCurso(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["nivelestudios"]), "(nivelestudios) nivel de estudios del alumno asociado al curso", out auxError);  // Cliente.nivelestudios
                    if (auxError != "")
                        error = error + auxError;

                    // Connection dates are written only for exact "Teleformación" courses; a
                    // missing date leaves its element unset with no message.
                    if (expediente.modalidad == "Teleformación")
                    {
                        System.Nullable<DateTime> FechaInicio = FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[i]["dfechainiconexion"]);
                        if (FechaInicio.HasValue)     //comun.DfechainiconexionNN
                            participante.fechaInicioTeleformacion = FechaInicio.Value.ToShortDateString();

                        System.Nullable<DateTime> FechaFin = FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[i]["dfechafinconexion"]);
                        if (FechaFin.HasValue)	  //comun.DfechafinconexionNN
                            participante.fechaFinTeleformacion = FechaFin.Value.ToShortDateString();
                    }

                    // campotipo4 equal to "no" (exact case) casts 1 to t_diploma, and any other
                    // value, null included, casts 0.
                    participante.DiplomaAcreditativo = (t_diploma)((expediente.campotipo4 == "no") ? 1 : 0);		//expedien.campotipo4
                }
            }
            else
                error = "La sección participantes no puede quedar vacia" + Environment.NewLine;

            return solicitudParticipante;
        }

        /// <summary>
        /// Builds one cost entry per row of the end-of-course client query: CIF, four cost amounts
        /// and the bonus periods. The periods are read only when the row's bonificacion column is
        /// filled. With no rows it sets a message and returns the array it was given.
        /// </summary>
        private static t_coste[] rellenarCostes(string instancia, int numEmpresa, t_coste[] solicitudCoste, int inumexp, int iyear, out string error)
        {
            error = "";
            string auxError = "";

            DataTable tabla = ServicioFormacionBonificada.obtenerClientesFinCurso(instancia, numEmpresa, inumexp, iyear);
            if (tabla.Rows.Count > 0)
            {
                solicitudCoste = new t_coste[tabla.Rows.Count];
                for (int i = 0; i < tabla.Rows.Count; i++)
                {
                    solicitudCoste[i] = new t_coste();
                    t_coste coste = solicitudCoste[i];

                    string snifcli = (FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["snifcli"]) ?? "").Replace("-", "");
                    coste.cifagrupada = ValidarXMLBonificada.t_cif_nif(snifcli, "(cifagrupada) nif del cliente asociado al curso", false, out auxError);							//cliente.snifcli
                    if (auxError != "")
                        error = error + auxError;

                    // The four amounts come from estado2 (direct), estado6 (indirect), estado3
                    // (organisation) and estado5 (salary), each checked with 0 as its third
                    // argument.
                    coste.directos = ValidarXMLBonificada.t_decimal(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["estado2"]), "(directos) costes directos del cliente asociado al curso (columna pestaña Clientes del Curso)", 0, out auxError);				//comun.Estado2
                    if (auxError != "")
                        error = error + auxError;

                    coste.indirectos = ValidarXMLBonificada.t_decimal(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["estado6"]), "(indirectos) costes indirectos del cliente asociado al curso (columna pestaña Clientes del Curso)", 0, out auxError);				//comun.Estado6
                    if (auxError != "")
                        error = error + auxError;
                            
                    coste.organizacion = ValidarXMLBonificada.t_decimal(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["estado3"]), "(organizacion) costes organización del cliente asociado al curso (columna pestaña Clientes del Curso)", 0, out auxError);				//comun.Estado3
                    if (auxError != "")
                        error = error + auxError;

                    coste.salariales = ValidarXMLBonificada.t_decimal(FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["estado5"]), "(salariales) costes salariales del cliente asociado al curso (columna pestaña Clientes del Curso)", 0, out auxError);				//comun.Estado5
                    if (auxError != "")
                        error = error + auxError;

                    // bonificacion is a marker: when filled, the periods are read for this row's
                    // linea and icodcli; when empty, a message ending in a line break is added and
                    // periodos stays unset.
                    string  bonificacion = FactoriaConexionSqlServer.getNullableString(tabla.Rows[i]["bonificacion"]);
                    if (bonificacion != "" && bonificacion != null)
                    {
                        int linea = Convert.ToInt32(tabla.Rows[i]["linea"]);
                        int icodcli = Convert.ToInt32(tabla.Rows[i]["icodcli"]);

                        coste.periodos = rellenarPeriodos(instancia, numEmpresa, coste.periodos, inumexp, iyear, linea, icodcli, out auxError);
                        if (auxError != "")
                            error = error + auxError;
                    }
                    else
                        error = error + "La sección periodos de la columna bonificación de la pestaña Clientes del Curso no puede quedar vacia" + Environment.NewLine;
                }
            }
            else
                error = "La sección costes no puede quedar vacia" + Environment.NewLine;

            return solicitudCoste;
        }

        /// <summary>
        /// Builds one period per row of the bonus amounts for this course, line and client, each
        /// with a month and an amount. With no rows it sets a message and returns the array it was
        /// given.
        /// </summary>
        private static t_periodo[] rellenarPeriodos(string instancia, int numEmpresa, t_periodo[] solicitudPeriodo, int inumexp, int iyear, int linea, int icodcli, out string error)
        {
            error = "";
            string auxError = "";

            DataTable tablaPeriodos = ServicioFormacionBonificada.obtenerImportePeriodoBonificacion(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            if (tablaPeriodos.Rows.Count > 0)
            {
                solicitudPeriodo = new t_periodo[tablaPeriodos.Rows.Count];
                for (int i = 0; i < tablaPeriodos.Rows.Count; i++)
                {
                    solicitudPeriodo[i] = new t_periodo();
                    t_periodo periodo = solicitudPeriodo[i];

                    // The mes column is turned into the month value by obtenerMes, labelled "mes".
                    periodo.mes = ValidarXMLBonificada.obtenerMes(FactoriaConexionSqlServer.getNullableString(tablaPeriodos.Rows[i]["mes"]), "mes", out auxError);					//icongees1
                    if (auxError != "")
                        error = error + auxError;

                    // The amount is read with Convert.ToString, not getNullableString, before the
                    // decimal check.
                    string importe = Convert.ToString(tablaPeriodos.Rows[i]["importe"]);
                    periodo.importe = ValidarXMLBonificada.t_decimal(importe, "importe", 0, out auxError);						//comun.Dimporteprev
                    if (auxError != "")
                        error = error + auxError;
                }
            }
            else
                error = "La sección periodos no puede quedar vacia" + Environment.NewLine;

            return solicitudPeriodo;
        }

        /// <summary>
        /// Saves the participants document for the client codes in listaAlumnos. contexto must be a
        /// ContextoCom, since the instance is read through an explicit cast, which throws for any
        /// other type.
        /// </summary>
        public static void GuardarXmlParticipantes(Modelo.Contexto.ContextoUsu contexto, List<int> listaAlumnos)
        {
            // With no codes selected only a notice is shown, and no dialog is opened.
            if (listaAlumnos.Count > 0)
            {
                SaveFileDialog fd = new SaveFileDialog();
                fd.FileName = "Participantes_XML";
                fd.Filter = "Ficheros XML|*.xml";

                if (fd.ShowDialog() == DialogResult.OK)
                {
                    List<string> LogErroresValidacionXML = null;
                    // The number, company and configuration come from the context, and the
                    // instance from the cast.
                    string xmlparticipantes = GenerarXmlParticipantes(((Modelo.Contexto.ContextoCom)contexto).instancia, contexto.numEmpresa, contexto.configuracion, listaAlumnos, out LogErroresValidacionXML);

                    System.IO.StreamWriter str = new System.IO.StreamWriter(fd.FileName);
                    str.Write(xmlparticipantes);
                    str.Close();

                    if (LogErroresValidacionXML != null && LogErroresValidacionXML.Count > 0)
                    {
                        // Same log folder rule as the other save methods, resolved for the
                        // context's instance.
                        string dirLog = Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(((Modelo.Contexto.ContextoCom)contexto).instancia) + "Logs\\";
                        if (!System.IO.Directory.Exists(dirLog))
                            System.IO.Directory.CreateDirectory(dirLog);

                        // The log name here is LogValidarParticipantes_XML.txt, repeated in the
                        // notice and in the opened path.
                        EnviarDatos.GenerarFicheroDesdeListaString("LogValidarParticipantes_XML.txt", LogErroresValidacionXML, dirLog);
                        MessageBox.Show("Se han producido errores al validar el documento XML. Consulte el fichero de Logs LogValidarParticipantes_XML.txt que se encuentra en la carpeta Logs del programa.",
                            "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        System.Diagnostics.Process.Start(dirLog + "\\" + "LogValidarParticipantes_XML.txt");
                    }
                    else
                        MessageBox.Show("Se ha generado el fichero XML correctamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
                MessageBox.Show("No hay registros seleccionados para exportar a XML.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);            
        }

        /// <summary>
        /// Builds one participant element per client code, reading each client record and checking
        /// its document, name parts, NISS, sex and birth date. Messages carry a prefix with the
        /// client's name and go straight into Errores, one entry per failed check.
        /// </summary>
        public static string GenerarXmlParticipantes(string instancia, int numEmpresa, config configuracion, List<int> listaAlumnos, out List<string> Errores)
        {
            Errores = new List<string>();
            string auxError = "";

            participantes solicitudParticipantes = new participantes();
            int j = 0;
            // The array has one slot per code, but j advances only for clients that are found, so
            // a code with no client leaves a null slot at the end of the array.
            solicitudParticipantes.participante = new participantesParticipante[listaAlumnos.Count];
            foreach (int i in listaAlumnos)
            {
                // A code with no client record is passed over with no message.
                clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, i, true);
                if (cliente != null)
                {
                    solicitudParticipantes.participante[j] = new participantesParticipante();
                    // The object created in the slot just above is replaced by this one at the end
                    // of the loop.
                    participantesParticipante participante = new participantesParticipante();
                    // The prefix uses the client's stored name, as in "Participante - " plus that
                    // name plus " - ".
                    string Incio = "Participante - " + cliente.snombrecli + " - ";

                    string snifcli = (cliente.snifcli ?? "").Replace("-", "");
                    participante.D_DOCUMENTO = ValidarXMLBonificada.t_cif_nif(snifcli, "(D_DOCUMENTO) dni del Alumno ", false, out auxError);
                    if (auxError != "")
                        Errores.Add(Incio + auxError);

                    participante.N_TIPO_DOCUMENTO = ValidarXMLBonificada.ObtenerTipoDocumento(snifcli, "(N_TIPO_DOCUMENTO) dni del Alumno", out auxError);
                    if (auxError != "")
                        Errores.Add(Incio + auxError);

                    // The name is split using configuracion, and the parts are checked separately:
                    // first surname, second surname, then first name.
                    ValidarXMLBonificada.nombreSeparado nS = ValidarXMLBonificada.obtenerNombreSeparado(configuracion, cliente.snombrecli);
                    participante.D_APELLIDO1 = ValidarXMLBonificada.t_cadenaX(nS.apellido1, "apellido1 del Alumno", 1, 30, true, false, out auxError);		//D_APELLIDO1
                    if (auxError != "")
                        Errores.Add(Incio + auxError);

                    participante.D_APELLIDO2 = ValidarXMLBonificada.t_cadenaX(nS.apellido2, "apellido2 del Alumno", 0, 30, false, true, out auxError);	//D_APELLIDO2
                    if (auxError != "")
                        Errores.Add(Incio + auxError);

                    participante.D_NOMBRE = ValidarXMLBonificada.t_cadenaX(nS.nombre, "nombre del Alumno", 1, 50, true, false, out auxError);		//D_NOMBRE
                    if (auxError != "")
                        Errores.Add(Incio + auxError);

                    // The NISS check here is labelled D_NISS and passes 12, as in the
                    // end-of-course document.
                    participante.D_NISS = ValidarXMLBonificada.t_niss(cliente.niss, "(D_NISS) niss del Alumno", 12, out auxError);													//D_NISS
                    if (auxError != "")
                        Errores.Add(Incio + auxError);

                    participante.B_SEXO = ValidarXMLBonificada.obtenerSexoParticipante(cliente.sexo, "sexo del Alumno", out auxError);															//B_SEXO
                    if (auxError != "")
                        Errores.Add(Incio + auxError);

                    System.Nullable<DateTime> fechaNacimiento = cliente.fechanacimiento;
                    // Birth date is mandatory: a missing value sets "" and adds a message.
                    if (fechaNacimiento.HasValue)																															//F_NACIMIENTO
                        participante.F_NACIMIENTO = fechaNacimiento.Value.ToShortDateString();
                    else
                    {
                        participante.F_NACIMIENTO = "";
                        Errores.Add(Incio + "El campo fechaNacimiento no puede estar vacio ");
                    }

                    // Stores the participant at position j and moves j on, keeping found clients
                    // packed at the start of the array.
                    solicitudParticipantes.participante[j] = participante;
                    j++;
                }
            }
            // The document is returned whatever Errores holds, so GuardarXmlParticipantes writes
            // it before deciding whether to write a log.
            return Funciones.generaXML<participantes>(solicitudParticipantes, "participantes", false, true, false);
        }
    }
}
