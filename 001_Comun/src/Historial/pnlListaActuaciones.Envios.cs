/*
 * Adds the actions on the selected rows of the actuaciones grid to the history panel: sending mail
 * in several forms, sending to LexNet, copying or moving entries, shifting periodic entries by a
 * number of days, exporting, building the tabs and the row filter, and storing whether the
 * indicators panel is shown. Most actions read the selected row's date and line through the get…
 * helpers, together with the expediente number and year or the client code. They then hand these
 * to static services or to the EnviarDatos helpers. The flags EsCliente, EsOportunidad and
 * EsExpediente, and the configuration switches, decide which service overload or tab each path
 * uses. Mail with a template goes through one of two paths: the
 * SeleccionarPlantillaWord/imprimirPlantilla path when bVerSistemaViejoCorreoPlant is set, and
 * otherwise SeleccionarPlantilla followed by DevuelveParametros.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using Modelo.Conversores;
using Modelo.DAOs;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioPlantillas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Modelo.Auxiliar;
using System.Linq;
using Modelo;
using static Modelo.Entidades.propiedadesAdjun;
using DevExpress.XtraEditors;
using Comun.Properties;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Correo;
using Comun.PlantillasWord.Auxiliar;
using System.Diagnostics;
using Comun.Historial.Auxiliar;
using Comun.AppContext;
using static Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer;
using QRCoder;
using Modelo.Servicios.ServicioHistorial;

namespace Comun.Historial
{
    public partial class pnlListaActuaciones : MNUserControl
    {
        #region EnviarMail
        /// <summary>
        /// Gets the attachments and documents of the selected entry from the client or the
        /// expediente service and turns that table into file paths with
        /// EnviarAdjuntosCorreo.ObtenerRutas. It then opens the send with those paths and an empty
        /// second argument.
        /// </summary>
        public void EnviarCorreoAdj()
        {
            if (!ValidacionPreviaCorreo()) return;
            var linea = getLineaSeleccionada(-1);
            var fecha = getDfechaactSeleccionada(-1);
            var email = getCorreosFilaSeleccionada(-1);

            // The title is the description cell of the first selected row. Indexing
            // SelectedRows[0] throws when nothing is selected, and the early return on
            // ValidacionPreviaCorreo is the only check before it in this method.
            var titulo = (string)getCurrentGrid().Rows[getCurrentGrid().SelectedRows[0].Index].Cells[COLUMNA_DESCRIPCION].Value;

            DataTable DTadjuntos = new DataTable();
            if (EsCliente)
            {
                // The client lookup takes no year, because a client entry is keyed by client code,
                // date and line. The expediente lookup below also needs iyear.
                DTadjuntos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionCliente(instancia, numEmpresa, inumexp, fecha, linea);
            }
            else
            {
                DTadjuntos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionExpediente(instancia, numEmpresa, inumexp, iyear, fecha, linea);
            }

            // !EsCliente goes in as the first boolean, so a client history passes false there.
            // inumexp is given twice, and the -1 before the title differs from the 1 used by
            // EnviarCorreoAdjFic.
            Comun.EnviarAdjuntosCorreo correo = new Comun.EnviarAdjuntosCorreo(instancia, numEmpresa, inumexp, iyear, operador, inumexp, !EsCliente, true, fecha, linea, -1, titulo);
            List<string> ficheros = correo.ObtenerRutas(DTadjuntos);
            correo.EnviarCorreo(ficheros, "");
        }

        /// <summary>
        /// Unlike EnviarCorreoAdj, this queries no attachments here. It builds the sender from the
        /// Inumexp/Iyear properties with the second flag false and a 1 in place of -1, then calls
        /// the parameterless EnviarCorreo.
        /// </summary>
        public void EnviarCorreoAdjFic()
        {
            if (!ValidacionPreviaCorreo()) return;
            var linea = getLineaSeleccionada(-1);
            var fecha = getDfechaactSeleccionada(-1);
            var email = getCorreosFilaSeleccionada(-1);

            var titulo = (string)getCurrentGrid().Rows[getCurrentGrid().SelectedRows[0].Index].Cells[COLUMNA_DESCRIPCION].Value;

            // The ternary equals the plain conjunction: an opportunity history gives false even
            // though EsCliente is false, and only a real expediente history gives true.
            Comun.EnviarAdjuntosCorreo correo = new Comun.EnviarAdjuntosCorreo(instancia, numEmpresa, Inumexp, Iyear, operador, Inumexp, (!EsCliente && !EsOportunidad) ? true : false, false, fecha, linea, 1, titulo);
            correo.EnviarCorreo();

        }

        /// <summary>
        /// Envia el correo con la actuación seleccionada en el cuerpo del mensaje
        /// </summary>        
        public void EnviarActuacion()
        {
            if (!ValidacionPreviaCorreo()) return;
            var linea = getLineaSeleccionada(-1);
            var fecha = getDfechaactSeleccionada(-1);
            var email = getCorreosFilaSeleccionada(-1);
            var titulo = (string)getCurrentGrid().Rows[getCurrentGrid().SelectedRows[0].Index].Cells[COLUMNA_DESCRIPCION].Value;

            // A positive id from ObtenerIdPlantilla sends through that template with the four
            // parameters of ObtenerListadoParametrosPlantillasCorreo. Otherwise EnviarCorreo
            // builds the mail directly from the entry's date, line and title.
            int idPlantilla = ObtenerIdPlantilla();

            //Si el cliente tiene una plantilla con email configurada, la utiliza
            if (idPlantilla > 0)
                Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(
                    numEmpresa,
                    operador.CodOpe,
                    email,
                    idPlantilla,
                    ObtenerListadoParametrosPlantillasCorreo(fecha, linea),
                    Comun.Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion);
            else
                Comun.Auxiliar.EnviarDatos.EnviarCorreo(numEmpresa, operador, getValorInumExp(), getValorIyear(), -1, email, titulo, null, -1, fecha, linea, -1, 1);

        }

        public void EnviarPWord()
        {
            if (!ValidacionPreviaCorreo()) return;
        }

        /// <summary>
        /// Reads the configured default mail-body template. Client histories look up the
        /// PLANTILLA_CUERPO_EMAIL key and every other history looks up PLANTILLA_CUERPOHIST_EMAIL,
        /// each passed as the enum member's name.
        /// </summary>
        private int ObtenerIdPlantilla()
        {
            // Buscar si el cliente tiene definida una plantilla de cuerpo de email por defecto para historiales.
            configplantillas plantilla;

            if (EsCliente)
                plantilla = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, ServicioPlantillas.plantillaDef.PLANTILLA_CUERPO_EMAIL.ToString());
            else
                plantilla = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, ServicioPlantillas.plantillaDef.PLANTILLA_CUERPOHIST_EMAIL.ToString());

            // A missing configuration row gives 0, which EnviarActuacion treats as having no
            // template, since it only uses values above 0.
            return plantilla != null ? plantilla.valor : 0;
        }


        public Dictionary<string, object> ObtenerListadoParametrosPlantillasCorreo(DateTime fecha, int linea)
        {
            Dictionary<string, object> parametros = new Dictionary<string, object>();

            parametros.Add("inumexp", getValorInumExp());
            parametros.Add("iyear", getValorIyear());
            parametros.Add("fecha", fecha);
            parametros.Add("linea", linea);

            return parametros;
        }

        /// <summary>
        /// Abre la ventana de correo y genera una Plantilla en Word con la información de la actuación  
        /// </summary>       
        public void EnviarP(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoPlantilla = Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.NINGUNA, int idPlantilla = -1, string nombreAdjunto = null, int tipoenvioadjuntos = 0)
        {
            // Only this method and EnviarPFic call ValidacionPreviaCorreo with false. In the old
            // system the template comes from SeleccionarPlantillaWord, and an id of -1 ends the
            // method before anything is printed or sent.
            if (!ValidacionPreviaCorreo(false)) return;
            var email = getCorreosFilaSeleccionada(-1);

            var titulo = (string)getCurrentGrid().Rows[getCurrentGrid().SelectedRows[0].Index].Cells[COLUMNA_DESCRIPCION].Value;

            // inicio codigo sistema viejo, establecia la plantilla en cada actuación
            if (configuracion.bVerSistemaViejoCorreoPlant)
            {
                bool esDefecto;
                linedcto plantillasel;
                plantillasel = SeleccionarPlantillaWord(out esDefecto);
                idPlantilla = plantillasel.id;

                if (idPlantilla == -1) return;
                // The old path passes tipoAdjCorreo.Ninguno together with the recipient and the
                // title. EnviarPAdj and EnviarPFic pass empty strings in those two places.
                imprimirPlantilla(idPlantilla, esDefecto, true, EnviarDatos.tipoAdjCorreo.Ninguno, plantillasel.plantilla, email, titulo, PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir, false);
            }
            // fin codigo sistema viejo
            else
            {
                // A caller that passes its own idPlantilla skips the selector. For example,
                // EnviarP(idPlantilla: 7) sends with template 7 without asking, and only the
                // default -1 opens the dialog.
                if (idPlantilla == -1)
                    idPlantilla = SeleccionarPlantilla(tipoPlantilla);

                // SeleccionarPlantilla maps "no choice" to 0, so the > 0 test stops the send in
                // that case. nombreAdjunto and tipoenvioadjuntos are passed through as given,
                // defaulting to null and 0.
                if (idPlantilla > 0)
                    Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(
                        numEmpresa,
                        operador.CodOpe,
                        email,
                        idPlantilla,
                        DevuelveParametros(),
                        EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion,
                        nombreAdjunto, tipoenvioadjuntos,
                        titulo);
            }

        }

        /// <summary>
        /// Same two-system shape as EnviarP, but it ignores any caller-chosen template. It uses
        /// tipoAdjCorreo.Actuacion on the old path and a final argument of 2 on the new one.
        /// </summary>
        public void EnviarPAdj()
        {
            if (!ValidacionPreviaCorreo()) return;
            var email = getCorreosFilaSeleccionada(-1);
            var titulo = (string)getCurrentGrid().Rows[getCurrentGrid().SelectedRows[0].Index].Cells[COLUMNA_DESCRIPCION].Value;
            int idPlantilla = -1;

            if (configuracion.bVerSistemaViejoCorreoPlant)
            {
                bool esDefecto;
                linedcto plantillasel;
                plantillasel = SeleccionarPlantillaWord(out esDefecto);
                idPlantilla = plantillasel.id;

                if (idPlantilla == -1) return;
                imprimirPlantilla(idPlantilla, esDefecto, true, EnviarDatos.tipoAdjCorreo.Actuacion, plantillasel.plantilla, "", "", PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir, false);
            }
            else
            {
                idPlantilla = SeleccionarPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.NINGUNA);

                // SeleccionarPlantilla never returns a negative value, so != 0 here behaves like
                // the > 0 test in EnviarP.
                if (idPlantilla != 0)
                    Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(
                        numEmpresa,
                        operador.CodOpe,
                        email,
                        idPlantilla,
                        DevuelveParametros(),
                        EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion,
                        "", 0, titulo, 2);
            }
        }

        /// <summary>
        /// Differs from EnviarPAdj only in the validation flag (false), in tipoAdjCorreo.Ficha on
        /// the old path and in the final argument 1 on the new path.
        /// </summary>
        public void EnviarPFic()
        {
            if (!ValidacionPreviaCorreo(false)) return;
            var email = getCorreosFilaSeleccionada(-1);
            var titulo = (string)getCurrentGrid().Rows[getCurrentGrid().SelectedRows[0].Index].Cells[COLUMNA_DESCRIPCION].Value;
            int idPlantilla = -1;

            if (configuracion.bVerSistemaViejoCorreoPlant)
            {
                bool esDefecto;
                linedcto plantillasel;
                plantillasel = SeleccionarPlantillaWord(out esDefecto);
                idPlantilla = plantillasel.id;

                if (idPlantilla == -1) return;
                imprimirPlantilla(idPlantilla, esDefecto, true, EnviarDatos.tipoAdjCorreo.Ficha, plantillasel.plantilla, "", "", PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir, false);
            }
            else
            {
                idPlantilla = SeleccionarPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.NINGUNA);

                if (idPlantilla != 0)
                    Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(
                        numEmpresa,
                        operador.CodOpe,
                        email,
                        idPlantilla,
                        DevuelveParametros(),
                        EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion,
                        "", 0, titulo, 1);
            }
        }

        /// <summary>
        /// Permite al usuario seleccionar la plantilla de correo que se utilizará al generar el correo.
        /// </summary>
        /// <returns>La id de la plantilla seleccionada</returns>
        public int SeleccionarPlantilla(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoPlantilla = Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.NINGUNA)
        {
            // Only TipoSeleccionPlantilla.Valoraciones opens the "Valoraciones" list. Every other
            // value, NINGUNA included, lists the "Historial" templates, and the selector always
            // receives ModulosControl.EXPEDIENTES.
            var moduloPlantilla = tipoPlantilla == Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Valoraciones ? "Valoraciones" : "Historial";

            int plantillaSeleccionada = Comun.PlantillasCorreo.Auxiliar.AuxPlantillasCorreo.SeleccionarIdPlantilla(instancia, numEmpresa, operador, moduloPlantilla, configuracion, false, false, ModulosControl.EXPEDIENTES);

            // Clamps the selector's answer so that any value of 0 or less becomes 0. For example,
            // -1 becomes 0, which is the value the callers test against.
            return plantillaSeleccionada > 0 ? plantillaSeleccionada : 0;
        }

        /// <summary>
        /// Devuelve los parámetros necesarios para el correo.
        /// </summary>
        public Dictionary<string, object> DevuelveParametros()
        {
            // Builds the template parameters from the selected row. Note the two overload shapes:
            // expediente histories pass (number, year, line, date), while client and opportunity
            // histories pass (client code, line, date) with an optional opportunity code.
            var linea = getLineaSeleccionada(-1);
            var fecha = getDfechaactSeleccionada(-1);
            Dictionary<string, object> parametros;
            var email = string.Empty;

            // Opportunity histories take the else branch together with client histories, so they
            // are keyed by Inumexp, not by an expediente number and year.
            if (!EsCliente && !EsOportunidad)
            {
                int numExpediente = getValorInumExp(false);
                int anoExpediente = getValorIyear(false);
                parametros = Comun.Auxiliar.EnviarDatos.GenerateParameters(numExpediente, anoExpediente, linea, fecha);

                //COntinua con el flujo de envío como cliente.
                expedien expedienteActual = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, numExpediente, anoExpediente);
                if (expedienteActual.codcliente > 0)
                {
                    clientes clienteActual = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)expedienteActual.codcliente);
                    email = clienteActual.email;
                }
            }
            else
            {
                segcli actuacionCliente;
                //Enviar Correo Oportunidad?
                if (oportunidad != null)
                {
                    //Creacion del listado de parametros en funcion de una Oportunidad.
                    parametros = Comun.Auxiliar.EnviarDatos.GenerateParameters(Inumexp, linea, fecha, oportunidad.icodopor);
                }
                else
                {
                    actuacionCliente = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, fecha, linea, false, false);
                    // With ?. a missing entry makes the comparison null > 0, which is false, so
                    // the plain three-argument overload is used.
                    if (actuacionCliente?.icodopor > 0)
                    {
                        parametros = Comun.Auxiliar.EnviarDatos.GenerateParameters(Inumexp, linea, fecha, (int)actuacionCliente.icodopor);
                    }
                    else
                    {
                        parametros = Comun.Auxiliar.EnviarDatos.GenerateParameters(Inumexp, linea, fecha);
                    }
                }

                clientes clienteActual = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, Inumexp);
                email = clienteActual.email;
            }

            return parametros;
        }
        #endregion

        #region Enviar LexNet
        /// <summary>
        /// Checks run in order: no data or no selection gives a warning, and more than one selected
        /// row is refused through datosAsociados. Only then is the single row's date, line, number
        /// and year handed to EnviarEscritoLexnet with the given operator code and type.
        /// </summary>
        public void EnviarLexnet(int CodOpe, EnviarDatosLexnet.ETipo tipo)
        {
            if (actuaciones == null || getCurrentGrid().SelectedRows.Count < 1)
            {
                MessageBox.Show("Seleccione una actuación", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (getCurrentGrid().SelectedRows.Count > 1)
            {
                datosAsociados.noDisponibleSeleccionMultiple();
                return;
            }

            // The question is only asked when codproce has no value, thanks to short-circuiting.
            // Any answer other than OK aborts the send.
            if (!expediente.codproce.HasValue && MessageBox.Show("Este expediente no tiene tipo de procedimiento asignado  ¿Deseas continuar?", "Aviso", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;

            var fecha = getDfechaactSeleccionada(-1);
            int linea = getLineaSeleccionada(-1);
            int numExp = getValorInumExp(false);
            int iyear = getValorIyear(false);


            EnviarDatosLexnet.EnviarEscritoLexnet(CodOpe, numEmpresa, tipo, numExp, iyear, fecha, linea);
        }
        #endregion

        #region CopiarTraspasarActuaciones

        /// <summary>
        /// When the grid is bound to a DataView, the whole view becomes the source table, not only
        /// the selected rows. Otherwise only the selection is filtered out. dt.Rows[0] is passed as
        /// the reference row, so an empty table throws here.
        /// </summary>
        public void CopiarTraspasarActuaciones(ServicioClientes.tipoCliente? tipoCliente = null, bool traspasar = false)
        {
            DataTable dt;

            if (getCurrentGrid().DataSource is DataView)
                dt = ((DataView)getCurrentGrid().DataSource).ToTable();
            else
                dt = Controles.AuxGrids.FiltrarDatosPorSeleccion(getCurrentGrid(), false);

            opcionesMoverActuacion opciones = new opcionesMoverActuacion();
            opciones.Traspasar = traspasar;

            // && binds tighter than ||, so the last flag is EsCliente || (!EsExpediente &&
            // !HistorialExpedienteEnCliente). For example, a non-client, non-expediente panel with
            // HistorialExpedienteEnCliente false passes true. The list reloads only if at least
            // one entry was created.
            var creados = MoverHistorial.CopiarActuaciones(contexto, modulo, dt, dt.Rows[0], tipoCliente, opciones, -1, -1, true, EsCliente || !EsExpediente && !HistorialExpedienteEnCliente, graphContext: AppContext.AppContext.GraphContext);
            if (creados.Count > 0) CargarActuaciones(true, false, false);
        }
        #endregion
        #region MoverActuacionesPeriodicas
        /// <summary>
        /// Shifts the stored date of each selected periodic entry forward by a number of days the
        /// user chooses. Each entry is reloaded from the service before it is updated, and a
        /// summary appears only when some eligible entries were not moved.
        /// </summary>
        public void MoverActuacionesPeriodicas()
        {
            DataTable dt;
            var ficherosEnUso = "";

            // Requires at least one selected row whose linea_per is 0 or more (see esPeriodica)
            // before anything else runs.
            if (!hayPeriodicasEnSeleccion())
            {
                MessageBox.Show("Debes seleccionar una actuación periódica", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (getCurrentGrid().DataSource is DataView)
            {
                dt = ((DataView)getCurrentGrid().DataSource).ToTable();
            }
            else
            {
                // Clone copies only the schema, so importing each selected row yields a table with
                // just the selection. The DataView branch above instead takes every row of the
                // view.
                dt = ((DataTable)getCurrentGrid().DataSource).Clone();

                DataGridViewSelectedRowCollection seleccion = getCurrentGrid().SelectedRows;
                foreach (DataGridViewRow row in seleccion)
                {
                    DataRow seleccionado = ((DataRowView)row.DataBoundItem).Row;
                    dt.ImportRow(seleccionado);
                }
            }

            if (dt.DefaultView.Count > 0)
            {
                // Preguntar por los dias en los que mover los periódicos
                frmOpcMoverPeriodica opciones = new frmOpcMoverPeriodica();
                int numDias;
                // The assignment inside the condition only runs when the dialog was not cancelled.
                // A NumDias of 0 or less also aborts, before any entry is read.
                if (opciones.ShowDialog() == DialogResult.Cancel || (numDias = opciones.NumDias) <= 0)
                    return;

                Modelo.Entidades.IActuacion actuaLoc = null;
                int inumExp, iYear, linea, icodCli;
                DateTime fechaaLoc;
                int periodicasModificadas = 0;
                int periodicasPosibles = 0;
                foreach (DataRowView row in dt.DefaultView)
                {
                    try
                    {
                        // A DBNull cell turns into "" through ToString, and Convert.ToInt32("")
                        // throws FormatException. That exception lands in the outer catch, so the
                        // row is logged and skipped without being counted.
                        linea = Convert.ToInt32(row["linea"].ToString());
                        fechaaLoc = Convert.ToDateTime(row[COLUMNA_DFECHAACT].ToString());

                        if (EsCliente)
                        {
                            icodCli = Convert.ToInt32(row["icodcli"].ToString());
                            actuaLoc = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, icodCli, fechaaLoc, linea);
                        }
                        else
                        {
                            inumExp = Convert.ToInt32(row["inumexp"].ToString());
                            iYear = Convert.ToInt32(row["iyear"].ToString());

                            actuaLoc = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumExp, iYear, fechaaLoc, linea);
                        }

                        // Rows whose stored entry is missing or lacks either periodic field are
                        // skipped before counting. So non-periodic rows taken in from a DataView
                        // source never make the summary report a failure.
                        if ((actuaLoc == null) || !actuaLoc.dfechaact_per.HasValue || !actuaLoc.linea_per.HasValue)
                            continue;

                        periodicasPosibles++;
                        try
                        {
                            // A segcli goes to the client update and anything else is cast to
                            // segexp. The new date is the stored dfechaact plus numDias, so 7
                            // moves the entry one week later.
                            if (actuaLoc is Modelo.Entidades.segcli)
                                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, (Modelo.Entidades.segcli)actuaLoc, actuaLoc.dfechaact.AddDays(numDias));
                            else
                                Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (Modelo.Entidades.segexp)actuaLoc, actuaLoc.dfechaact.AddDays(numDias));
                            periodicasModificadas++;
                        }
                        catch (System.IO.IOException)
                        {
                            // Only an IOException raised by the update is collected here, as a
                            // line with the entry's date in dd/MM/yyyy form and its description,
                            // to explain which entries could not be moved.
                            ficherosEnUso += Environment.NewLine + fechaaLoc.ToString("dd/MM/yyyy") + " - " + row[COLUMNA_DESCRIPCION].ToString();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Failures before periodicasPosibles++ are only logged. A non-IO failure
                        // during the update has already been counted as possible but not as
                        // modified, so it still triggers the warning below.
                        LogManager.RecordError(ex.Message);
                    }
                }

                // For example, 5 eligible entries with one file in use give the message "4 de 5"
                // followed by that entry's date and description.
                if (periodicasModificadas < periodicasPosibles)
                {
                    if (!string.IsNullOrEmpty(ficherosEnUso))
                    {
                        ficherosEnUso = Environment.NewLine + Environment.NewLine + "Las siguientes actuaciones no se han podido mover porque los documentos estaban en uso:" + ficherosEnUso;
                    }
                    string msg = string.Format("Se ha producido algún error al procesar las ACTUACIONES." + Environment.NewLine +
                        "Se han movido correctamente {0} de {1} ACTUACIONES." + ficherosEnUso, periodicasModificadas, periodicasPosibles);

                    MessageBox.Show(msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Reloads the list whenever the source table had rows and the dialog was accepted,
                // even if no entry changed.
                CargarActuaciones(true, false, false);
            }

        }
        #endregion

        #region IniciarlizarTabsAgrupadas

        /// <summary>
        /// Returns the grid column's index, or -1 when the current grid has no column with that
        /// name.
        /// </summary>
        private int getColumnIndex(string nombre)
        {
            if (getCurrentGrid().Columns.Contains(nombre))
                return getCurrentGrid().Columns[nombre].Index;
            else
                return -1;
        }

        /// <summary>
        /// Rebuilds the tab strip from scratch. In grouped mode it adds a Historial tab with the
        /// house icon, then one tab per visible-tab setting of the operator. Extra tabs for
        /// patients, client work plans, tasks and client expedientes follow, depending on the
        /// configuration.
        /// </summary>
        private void IniciarlizarTabsAgrupadas()
        {
            tabPestaña.AllowDrop = false;
            bool esPaciente = EsPaciente(true);

            try
            {
                // The handler is detached so that clearing and inserting pages, which changes
                // SelectedTabPage, does not fire tabPestaña_SelectedPageChanged during the
                // rebuild. The finally block reattaches it even if loading fails.
                tabPestaña.SelectedPageChanged -= tabPestaña_SelectedPageChanged;

                tabPestaña.TabPages.Clear();

                #region Rellenar Páginas
                if (esAgrupadaPor && !esSesionFormativa && !esTipoAgenda() && !esTipoFactura() && !esHistoriaClinica)
                {
                    if (EsCliente)
                        listado = Modelo.Factorias.Servicios.ServicioHistorial.buscarPestanasvisibleshistorialOperador(instancia, operador.CodOpe, cliente.tipobd);
                    else
                        listado = Modelo.Factorias.Servicios.ServicioHistorial.buscarPestanasvisibleshistorialOperador(instancia, operador.CodOpe);

                    DevExpress.XtraTab.XtraTabPage tabPage = addTabPage(HISTORIAL, 0);
                    tabPage.Image = Resources.icono_casita;

                    foreach (Modelo.Entidades.pestanasvisibleshistorial item in listado)
                    {
                        // tipofiltro is overwritten on every pass, so after the loop it holds the
                        // campo of the last listed item.
                        tipofiltro = item.campo;

                        // Correos
                        if (item.descripcion == "bvertipocorreo" || item.descripcion == "bvercorreo")
                        {
                            // Both mail settings share one "Correos" tab, so it is only added if
                            // no tab with that text exists yet.
                            if (!tabPestaña.TabPages.Any(tabItem => tabItem.Text == "Correos"))
                                addTabPage("Correos", tabPestaña.TabPages.Count);
                        }
                        // Llamadas
                        else if (item.descripcion == "bverllamadas")
                        {
                            addTabPage("Llamadas", tabPestaña.TabPages.Count);
                        }
                        else
                        {
                            // Tabs built from a setting's description are marked with Tag = true.
                            // The Correos, Llamadas and fixed tabs are left without this tag.
                            DevExpress.XtraTab.XtraTabPage tab = addTabPage(item.descripcion, tabPestaña.TabPages.Count); //Se le añade a la posición actual de la colección
                            if (tab != null)
                                tab.Tag = true;
                        }

                    }

                }
                else
                    addTabPage(HISTORIAL, 0);

                if (!esTipoFactura() && !esHistoriaClinica)
                {
                    if (esPaciente)
                    {
                        // Inserting at 0 makes the odontogram tab selected and pushes Historial to
                        // position 1. The grid is switched to the treatments grid to match.
                        addTabPage(HISTORIAL_ODONTOGRAMA, 0);
                        setCurrentGrid(gridTratamientos);
                    }

                    if (esTipoCliente())
                    {
                        if (cliente.tipobd == 0 && configuracion.bVerPlanesTrabajo)
                        {
                            addTabPage(PIA, 1);
                        }
                    }

                    if (EsExpediente && !esSesionFormativa)				//El historial de tareas solo aparece en expedientes
                        if (configuracion.bVerAtencionCliente)
                            addTabPage(HISTORIAL_TAREAS, POS_TAB_HISTORIAL_TAREAS);

                    if (configuracion.bVerHistorialExpedienteCliente && !HistorialExpedienteEnCliente && esModuloHistorial && esTipoCliente() && cliente.tipobd == 0)
                    {
                        addTabPage(HISTORIAL_EXPEDIENTES_CLIENTE, tabPestaña.TabPages.Count);
                    }

                }
                #endregion

                // The top panels only show when there is more than one tab to choose from.
                pnlTop.Visible = pnlSuperior.Visible = tabPestaña.TabPages.Count > 1;

                //Coloco los botones en el filtro
                pnlFiltroBotones.Controls.Add(pnlOpcionesExternas);
                pnlOpcionesExternas.SendToBack();
            }
            finally
            {
                tabPestaña.SelectedPageChanged += tabPestaña_SelectedPageChanged;
            }
        }

        /// <summary>
        /// Inserts a page at the given position and returns it. Only an insert at 0 also selects
        /// the page, so among pages inserted at 0 the last one ends up selected.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage addTabPage(string text, int pos)
        {
            DevExpress.XtraTab.XtraTabPage newPage = new DevExpress.XtraTab.XtraTabPage();
            newPage.Text = text;
            tabPestaña.TabPages.Insert(pos, newPage);

            if (pos == 0)
                tabPestaña.SelectedTabPage = newPage;
            return newPage;
        }

        /// <summary>
        /// Joins the tab filter and the search filter with AND, skipping empty parts. An empty
        /// result is returned when neither filter is set and no privacy rule applies.
        /// </summary>
        private string crearFiltro()
        {
            string sfiltropesta = _FILTROPESTAÑA;
            string strfiltro1 = FILTROBUSQUEDA;
            List<string> filtros = new List<string>();
            if (!Cadenas.strVacio(sfiltropesta))
                filtros.Add(sfiltropesta);
            if (!Cadenas.strVacio(strfiltro1))
                filtros.Add(strfiltro1);

            // Comprobar el nivel de privacidad del operador
            if (!operador.EsSupervisor && !configuracion.bVerRegistrosConNivelPrivacidad)
            {
                var niveles = Comun.Seguridad.AuxNivelesPrivacidad.GetNiveles(instancia, numEmpresa, operador);
                // Level 0 is always allowed, so records with no level (ISNULL maps them to 0) stay
                // visible. For example, levels {2,5} give "ISNULL(<prefix>inivelprivacidad, 0) IN
                // (2,5,0)".
                niveles.Add(0);
                filtros.Add(string.Format("ISNULL({0}inivelprivacidad, 0) IN ({1})", PrefijoTablaQuery, string.Join(",", niveles)));
            }

            return string.Join(" AND ", filtros);
        }
        #endregion

        #region Auxiliares

        /// <summary>
        /// A missing column is ignored, so callers can pass names that only some grid layouts
        /// contain.
        /// </summary>
        private void MostrarOcultarColumnas(string nombre, bool visibilidad)
        {
            if (getCurrentGrid().Columns.Contains(nombre))
                getCurrentGrid().Columns[nombre].Visible = visibilidad;
        }

        //Indica si la actuación seleccionada es periódica
        private bool esPeriodica(int RowIndex)
        {
            // An entry counts as periodic when linea_per is 0 or more. If the value is null, the
            // lifted comparison null >= 0 is false.
            return Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(getFila(RowIndex)?["linea_per"]) >= 0;
        }

        private bool hayPeriodicasEnSeleccion()
        {
            // Stops at the first periodic row found. An empty selection gives false.
            foreach (DataGridViewRow row in getCurrentGrid().SelectedRows)
            {
                if (esPeriodica(row.Index))
                    return true;
            }
            return false;
        }

        #endregion
        #region ExportarExcel
        /// <summary>
        /// Exports the history through the Excel-templates form. The form can also produce a
        /// report, which is saved to the temp folder as .docx, or as .pdf when pdf is true, and
        /// then opened.
        /// </summary>
        public void ExportarExcel(OrigenListado origen = OrigenListado.NINGUNO, bool pdf = false)
        {
            DataTable dt = actuaciones;

            // The row filtering only happens when some, but not all, rows are selected. Selecting
            // every row exports the whole actuaciones table.
            if (SeleccionMultiple && getCurrentGrid().SelectedRows.Count > 0 && getCurrentGrid().SelectedRows.Count < actuaciones.DefaultView.Count)
            {
                //Se ha seleccionado algunas actuaciones pero no todas, en este caso solo se tienen en cuenta las marcas
                dt = actuaciones.DefaultView.ToTable();
                // Rows are walked backwards so that RemoveAt never shifts a row that has not been
                // checked yet.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (!((bool)dt.Rows[i][COLUMNA_SELECCION_MULTIPLE]))
                        dt.Rows.RemoveAt(i);
                }
            }

            ExcelExport.TipoExportacion tipoexport;

            // Outside agenda mode the type follows EsCliente. In agenda mode the type is derived
            // from the rows themselves, and a header is added.
            if (!esTipoAgenda())
            {
                tipoexport = ExcelExport.TipoExportacion.SoloExpedientes;
                if (EsCliente)
                    tipoexport = ExcelExport.TipoExportacion.SoloClientes;
            }
            else
                tipoexport = AuxExportadorExcel.ObtenerTipoExportacionHistorial(dt);

            var ponerCabecera = esTipoAgenda();

            using (Comun.Auxiliar.frmExcelplantillas frm = Comun.Auxiliar.frmExcelplantillas.CrearFormularioExcelPlantillas(dt, modulo, contexto, tipoexport, Comun.Auxiliar.frmExcelplantillas.ObtenerColumnasRejilla(getCurrentGrid()), Comun.Auxiliar.frmExcelplantillas.ObtenerColumnasCellFormatting(getCurrentGrid()), ponerCabecera, origen, true, EsExpediente ? 2 : 1))
            {
                // A null form means the factory declined to build one, so the export ends without
                // showing anything.
                if (frm == null)
                    return;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (frm.Informe != null)
                    {
                        string extension = pdf ? ".pdf" : ".docx";
                        // The file name is built from the current time. The file is only opened,
                        // through the shell's default program for its extension, if it exists
                        // after Exportar returns.
                        string fichero = frm.Informe.Exportar(System.IO.Path.Combine(System.IO.Path.GetTempPath(), DateTime.Now.ToString("yyyy-MM-ddHHss") + extension));
                        if (System.IO.File.Exists(fichero))
                            System.Diagnostics.Process.Start(fichero);
                    }
                }
            }

        }
        #endregion

        #region MostrarIndicadores
        /// <summary>
        /// Does nothing until the dock manager has loaded. The panel shows for Visible or AutoHide
        /// unless the control is hosted from the query panel.
        /// </summary>
        public void MostrarOcultarPanelesIndicadores()
        {
            if (!dockManagerLoaded)
                return;

            pnlIndicadores.Visible = (MostrarIndicadores == DockVisibility.Visible || MostrarIndicadores == DockVisibility.AutoHide) && !desdePanelConsulta;
        }

        /// <summary>
        /// Hidden is kept as it is, and without an operator the result is AutoHide. Otherwise the
        /// stored per-operator value is read, where only "1" restores Visible; "2", "0" or a
        /// missing value all give AutoHide.
        /// </summary>
        DockVisibility ObtenerVisibilidadIndicadores()
        {
            if (MostrarIndicadores == DockVisibility.Hidden)
                return MostrarIndicadores;

            if (operador == null)
                return DockVisibility.AutoHide;

            GestorContextoSinCache gestorContextoSinCache = new GestorContextoSinCache(contexto, 0, contexto.Codusu, default(SubtipoModulosControl));
            var estado = gestorContextoSinCache.obtenerConfiguracion(operador.CodOpe, CLAVE_INDICADORES);

            if (estado == "1")
                return DockVisibility.Visible;
            return DockVisibility.AutoHide;
        }

        /// <summary>
        /// Stores Visible as "1", AutoHide as "2" and anything else as "0" under CLAVE_INDICADORES
        /// for the current operator. Nothing is stored when there is no operator.
        /// </summary>
        void GuardarVisibilidadIndicadores()
        {
            if (operador != null)
            {
                GestorContextoSinCache gestorContextoSinCache = new GestorContextoSinCache(contexto, 0, contexto.Codusu, default(SubtipoModulosControl));
                gestorContextoSinCache.salvarConfiguracion(operador.CodOpe, CLAVE_INDICADORES, MostrarIndicadores == DockVisibility.Visible ? "1" : (MostrarIndicadores == DockVisibility.AutoHide) ? "2" : "0");
            }
        }

        #endregion

    }
}
