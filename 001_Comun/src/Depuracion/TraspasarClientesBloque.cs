/*
 * Moves or copies the client records listed in a DataView into another client category, or copies
 * them into a file category. It first picks the destination, either from the caller or from a
 * combo dialog built from the categories the configuration allows. After the user confirms, it
 * runs the per-row work on a ProgressForm worker and shows a summary. The options object travels
 * to the worker as its Argument. The worker hands back a two-item list holding a failure message
 * and a linked-expedientes flag, which drives the final message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Comun.Auxiliar;
using Comun.Seleccion;
using Microsoft.Graph;
using Modelo.PDF;
using Comun.AppContext;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFicheros;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;
using TipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class TraspasarClientesBloque
    {
        /// <summary>
        /// Returns false when the view is empty, when the user cancels a dialog, or when no
        /// destination could be determined. Returns true once the progress form has finished, even
        /// if the worker failed or some rows were not processed. icodcliSel only matters when the
        /// view holds exactly one row.
        /// </summary>
        public static bool TraspasarEnBloque(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, Modelo.Entidades.config configuracion, Modelo.Gestor.ModulosControl modulo, int? icodcliSel, DataView datos, object tipoDestino = null, bool copiar = false)
        {
            if (datos == null || datos.Count < 1)
                return false;

            tipoCliente? tipoClienteDestino = null;
            TipoFichero? tipoFicheroDestino = null;

            // An explicit tipoDestino skips the dialog. A value that is neither a TipoFichero nor
            // a tipoCliente leaves both destinations unset and ends at the warning below.
            if (tipoDestino != null)
            {
                if (tipoDestino is TipoFichero)
                    tipoFicheroDestino = (TipoFichero)tipoDestino;
                else if (tipoDestino is tipoCliente)
                    tipoClienteDestino = (tipoCliente)tipoDestino;
            }
            else
            {

                // The dialog only offers client categories, so a file destination can only be
                // reached through tipoDestino.
                var dicDestinos = CargarDiccionarioDestinos(configuracion, operador, modulo, copiar);

                string titulo = copiar ? "Destino de la Copia" : "Destino del Traspaso";
                string msg = "Selecciona la base de datos de destino";

                using (var frmEtiqueta = new frmSeleccionarValorEnCombo(titulo, msg, dicDestinos.Keys.ToList(), ComboBoxStyle.DropDownList))
                {
                    if (frmEtiqueta.ShowDialog() != DialogResult.OK)
                        return false;

                    // A null selection, or a label missing from the dictionary, leaves the
                    // destination unset, which triggers the warning below.
                    string etiqueta = frmEtiqueta.Seleccionado ?? "";
                    if (dicDestinos.ContainsKey(etiqueta))
                        tipoClienteDestino = dicDestinos[etiqueta];
                }
            }

            if (!tipoFicheroDestino.HasValue && !tipoClienteDestino.HasValue)
            {
                MessageBoxHelper.ShowWarning("No se ha indicado el tipo de destino del movimiento.");
                return false;
            }

            // For example, a move of 3 rows reads "Se van a traspasar 3 <ENTIDADES>.", while 1 row
            // reads "Se va a traspasar 1 <ENTIDAD>."
            string mensaje = string.Format("ATENCIÓN: Se va{0} a {1} {2} {3}.",
                datos.Count > 1 ? "n" : "",
                copiar ? "copiar" : "traspasar",
                datos.Count,
                Modelo.Gestor.Extension.EtiquetaEntidad(modulo, instancia, datos.Count > 1).ToUpper()
            );

            mensaje = mensaje + Environment.NewLine + "¿Deseas continuar?";
            if (MessageBoxHelper.ShowQuestion(mensaje) != DialogResult.Yes)
                return false;

            // With a single row the worker only processes the row whose icodcli equals
            // CodigoElementoSeleccionado. A null icodcliSel becomes -1, so no row will match.
            var opciones = new opcionesTraspasoFichas()
            {
                Modulo = modulo,
                Instancia = instancia,
                NumEmpresa = numEmpresa,
                Copiar = copiar,
                SoloElementoSeleccionado = (datos.Count == 1),
                CodigoElementoSeleccionado = icodcliSel ?? -1,
                tipoClienteDestino = tipoClienteDestino,
                tipoFicheroDestino = tipoFicheroDestino,
                Datos = datos,
                CrearActuacionRegistro = configuracion.bcrearactutraspaso
            };


            // The progress form runs AsyncTraspasar on its worker with opciones as the argument. A
            // non-OK dialog result shows the worker's error and skips the summary.
            var frmProgress = new ProgressForm(copiar ? "Copiando..." : "Traspasando...");
            frmProgress.DoWork += AsyncTraspasar;
            frmProgress.Argument = opciones;
            if (frmProgress.ShowDialog() != DialogResult.OK)
                frmProgress.ShowErrorMessage();
            else
            {
                // The list built at the end of AsyncTraspasar, where item 0 is the failure message
                // and item 1 the linked-expedientes flag.
                var resultado = (List<object>)frmProgress.Result.Result;
                mensaje = "";
                var hayExpedientesVinculados = false;
                if (resultado != null && resultado.Count > 0)
                {
                    mensaje += Convert.ToString(resultado[0]);
                    hayExpedientesVinculados = Convert.ToBoolean(resultado[1]);
                }

                frmProgress.Close();

                bool traspasoCorrecto = false;
                // The worker leaves the message empty only when every row succeeded, or when the
                // single selected row succeeded. Only then is the success text built and the info
                // box used.
                if (Modelo.Conversores.Cadenas.strVacio(mensaje))
                {
                    // The destination label comes from the file category when one was set, and
                    // from the client category otherwise.
                    mensaje = string.Format("Se ha{0} {1} {2} {3} a {4}",
                    datos.Count > 1 ? "n" : "",
                    copiar ? "copiado" : "traspasado",
                    datos.Count,
                    Modelo.Gestor.Extension.EtiquetaEntidad(modulo, instancia, datos.Count > 1).ToUpper(),
                    tipoFicheroDestino.HasValue ? Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(tipoFicheroDestino.Value, true).ToLower() : AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoClienteDestino.Value, true).ToLower()
                    );
                    traspasoCorrecto = true;
                }

                // The reminder is added only with course control enabled, a successful move into
                // the Alumno category, and at least one row flagged as having linked expedientes.
                if (configuracion.bcontrolcursos && traspasoCorrecto && tipoClienteDestino == tipoCliente.Alumno && hayExpedientesVinculados)
                {
                    mensaje += string.Format("{0} uno o varios expedientes/cursos vinculados. Recuerda gestionar el estado de matrícula y sus cobros.",
                        datos.Count > 1 ? Environment.NewLine + "Los potenciales seleccionados tienen" : Environment.NewLine + "El potencial seleccionado tiene"
                    );
                }

                if (traspasoCorrecto)
                    MessageBoxHelper.ShowInfo(mensaje);
                else
                    MessageBoxHelper.ShowWarning(mensaje);
            }

            return true;
        }


        /// <summary>
        /// Each category is listed when the configuration or operator allows it. A move also
        /// excludes the category the current module already shows, while a copy may target that
        /// same category. Keys are display labels and values are the categories they map back to.
        /// </summary>
        private static Dictionary<string, tipoCliente> CargarDiccionarioDestinos(Modelo.Entidades.config config, Modelo.Entidades.Operador operador, Modelo.Gestor.ModulosControl modulo, bool copiar)
        {
            var dicDestinos = new Dictionary<string, tipoCliente>();

            if (config.bVerBaseDatosClientes && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMCLIENTES))
                AnotarTipoCliente(dicDestinos, AppContext.AppContext.EtiquetasIni.EtiqClientes(true), tipoCliente.GENERAL);

            if (config.bvertrabajador == 1 && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMTRABAJ))
                AnotarTipoCliente(dicDestinos, "Trabajadores", tipoCliente.Trabajador);

            if (config.VerTerceros(operador) && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMTER))
                AnotarTipoCliente(dicDestinos, AppContext.AppContext.EtiquetasIni.EtiqTerceros(true), tipoCliente.Tercero);

            if (AppContext.AppContext.EtiquetasIni.clipot == "1" && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMPOTENCIAL))
                AnotarTipoCliente(dicDestinos, AppContext.AppContext.EtiquetasIni.EtiqPotenciales(true), tipoCliente.Potencial);

            if (config.bveralumno == 1 && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMALUMNO))
                AnotarTipoCliente(dicDestinos, "Alumnos", tipoCliente.Alumno);

            if (config.bverpaciente == 1 && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMPACIENTE))
                AnotarTipoCliente(dicDestinos, "Pacientes", tipoCliente.Paciente);

            if (config.bvermutua == 1 && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMCOLECTIV))
                AnotarTipoCliente(dicDestinos, AppContext.AppContext.EtiquetasIni.EtiqAsegurador(true), tipoCliente.ASEGURADOR);

            if (config.bvervoluntarios == 1 && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMVOLUNTARIOS))
                AnotarTipoCliente(dicDestinos, "Voluntarios", tipoCliente.VOLUNTARIOS);

            if (config.bvermascota == 1 && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMMASCOTA))
                AnotarTipoCliente(dicDestinos, AppContext.AppContext.EtiquetasIni.EtiqMascotas(true), tipoCliente.MASCOTA);

            if (config.bvercompania == 1 && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMCOMPANIA))
                AnotarTipoCliente(dicDestinos, "Compañías", tipoCliente.COMPANIA);

            if (config.VerProveedores(operador) && (copiar || modulo != Modelo.Gestor.ModulosControl.FORMPROVEE))
                AnotarTipoCliente(dicDestinos, "Proveedores", tipoCliente.Proveedor);

            return dicDestinos;
        }

        /// <summary>
        /// If two categories share a label, the first one keeps it and the later one is left out of
        /// the dialog.
        /// </summary>
        private static void AnotarTipoCliente(Dictionary<string, tipoCliente> dicDestinos, string etiquetaTipo, tipoCliente tipo)
        {
            if (!dicDestinos.ContainsKey(etiquetaTipo))
                dicDestinos.Add(etiquetaTipo, tipo);
        }



        /// <summary>
        /// Runs on the progress form's worker. It processes every row, or just the selected one,
        /// and stores in e.Result a message describing any shortfall together with whether any row
        /// had linked expedientes.
        /// </summary>
        private static void AsyncTraspasar(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var opciones = (opcionesTraspasoFichas)e.Argument;

            int contador = 0;
            int contadorOK = 0;
            string asterisco = null;
            bool hayExpedientesVinculados = false;
            foreach (DataRowView datos in opciones.Datos)
            {
                string asteriscoFila = null;
                bool conExpedientes = false;
                // In single-row mode rows are skipped until the matching icodcli, which is
                // processed before the loop breaks, and no progress is reported. In the other mode
                // every row is processed.
                if (opciones.SoloElementoSeleccionado)
                {
                    int icodcliSel = Convert.ToInt32(datos["icodcli"]);
                    if (icodcliSel != opciones.CodigoElementoSeleccionado)
                        continue;       // busca el elemento seleccionado
                }
                else
                {
                    string mensaje = string.Format("{0} {1}/{2}", opciones.Copiar ? "Copiando" : "Traspasando", contador, opciones.Datos.Count);
                    sender.SetProgress(++contador / opciones.Datos.Count, mensaje, false);
                }

                // A failing row does not stop the loop; it only leaves contadorOK lower.
                if (TraspasarCliente(datos.Row, opciones, out asteriscoFila, out conExpedientes))
                    contadorOK++;

                // Keeps the most recent non-empty per-row message, overwriting earlier ones. Later
                // it is used as a composite format string.
                asterisco = !string.IsNullOrEmpty(asteriscoFila) ? asteriscoFila : asterisco;
                // Ored across rows, so one row with linked expedientes is enough to set the flag.
                hayExpedientesVinculados |= conExpedientes;

                if (opciones.SoloElementoSeleccionado)
                    break;
            }


            string mensajeFinal = "";
            // For example, 5 rows with 3 processed give "Se han traspasado 3 <ENTIDADES> de 5.",
            // followed by a newline and the formatted row message when there is one.
            if (!opciones.SoloElementoSeleccionado && opciones.Datos.Count > contadorOK)
            {
                var etiquetaEntidad = Modelo.Gestor.Extension.EtiquetaEntidad(opciones.Modulo, AppContext.AppContext.instancia, true).ToUpper();
                var asteriscoTXT = !string.IsNullOrEmpty(asterisco) ? string.Format(asterisco, "n", "alguno de los", etiquetaEntidad, "s") : asterisco;
                mensajeFinal = string.Format("Se han {0} {1} {2} de {3}.{4}{5}",
                    opciones.Copiar ? "copiado" : "traspasado",
                    contadorOK,
                    etiquetaEntidad,
                    opciones.Datos.Count,
                     !Modelo.Conversores.Cadenas.strVacio(asteriscoTXT) ? "\n" : "",
                    asteriscoTXT
                );
            }
            else if (opciones.SoloElementoSeleccionado && contadorOK == 0)
            {
                var etiquetaEntidad = Modelo.Gestor.Extension.EtiquetaEntidad(opciones.Modulo, AppContext.AppContext.instancia, false).ToUpper();
                if (opciones.Copiar)
                    mensajeFinal = string.Format("No se ha podido copiar el {0} seleccionado.", etiquetaEntidad);
                else
                    mensajeFinal = !string.IsNullOrEmpty(asterisco) ? string.Format(asterisco, null, "el", etiquetaEntidad, null) : string.Format("No se ha podido traspasar el {0} seleccionado.", etiquetaEntidad);
            }


            // mensajeFinal stays empty when everything succeeded, which the caller reads as
            // success.
            e.Result = new List<object>() { mensajeFinal, hayExpedientesVinculados};
        }



        /// <summary>
        /// The company number comes from the row's empresaBD column when the view has one, and from
        /// the options otherwise.
        /// </summary>
        private static bool TraspasarCliente(DataRow fila, opcionesTraspasoFichas opciones, out string mensaje, out bool clienteConExpedientes)
        {
            mensaje = "";
            clienteConExpedientes = false;
            int icodcli = Convert.ToInt32(fila["icodcli"]);
            int numempresa = opciones.NumEmpresa;
            if (fila.Table.Columns.Contains("empresaBD"))
                numempresa = Convert.ToInt32(fila["empresaBD"]);

            // Rows are processed toward a client category, or toward a file category when copying.
            // Without one the row counts as failed.
            if (!opciones.tipoClienteDestino.HasValue && !(opciones.Copiar && opciones.tipoFicheroDestino.HasValue))
                return false;

            // When only a file destination is set, tipoCliente.Cliente is passed. Because copying
            // with a file destination takes the file branch, that category is then used neither
            // for the copy nor for the log label.
            return TraspasarCliente(opciones.Instancia, numempresa, icodcli, out mensaje, out clienteConExpedientes, opciones.CrearActuacionRegistro, opciones.Copiar, opciones.tipoClienteDestino ?? tipoCliente.Cliente, opciones.tipoFicheroDestino);
        }

        /// <summary>
        /// Loads the client and returns false if it is not found. A copy goes to the file category
        /// when one is given, and to tipoClienteDestino otherwise. A move resets the registration
        /// date, checks linked expedientes and moves the client into the latest available exercise.
        /// Either path can then write a history entry.
        /// </summary>
        public static bool TraspasarCliente(string instancia, int numEmpresa, int icodcli, out string mensaje, out bool clienteConExpedientes, bool crearactuacionregistro = true, bool copiar = false, tipoCliente tipoClienteDestino = tipoCliente.Cliente, TipoFichero? tipoFicheroDestino = null)
        {
            mensaje = "";
            clienteConExpedientes = false;
            var clientes = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
            if (clientes == null)
                return false;

            // Read before copying or moving so that the history entry names the category the
            // client came from.
            int tipoClienteOrigen = clientes.tipobd;
            if (copiar)
            {
                if (tipoFicheroDestino.HasValue)
                    Modelo.Servicios.ServicioFicheros.ServicioFicheros.CopiaClienteAFichero(instancia, numEmpresa, clientes, tipoFicheroDestino.Value);
                else
                    Modelo.Factorias.Servicios.ServicioClientes.copiarCliTipoAaTipoB(instancia, numEmpresa, clientes, tipoClienteDestino);
            }
            else
            {
                // The move stamps today's date as the registration date on the loaded record
                // before it is handed to traspasarCliTipoAaTipoB.
                clientes.fechaalta = DateTime.Today;
                if (Modelo.Factorias.Servicios.ServicioClientes.TieneExpedientesRelacionados(instancia, numEmpresa, clientes.icodcli, Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(clientes)))
                {
                    // When linked expedientes can't be carried from the origin category to the
                    // destination, the row fails with this message and the client is not moved.
                    if (!Modelo.Factorias.Servicios.ServicioClientes.TraspasarExpedientesRelacionados((tipoCliente)clientes.tipobd, tipoClienteDestino))
                    {
                        mensaje = "No se ha podido traspasar el potencial seleccionado porque está incluido en uno o en varios expedientes.";
                        clienteConExpedientes = false;
                        return false;
                    }
                    clienteConExpedientes = true;
                }

                // The exercise is looked up starting from the current calendar year.
                int ejercicioActual = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                Modelo.Factorias.Servicios.ServicioClientes.traspasarCliTipoAaTipoB(instancia, numEmpresa, clientes, ejercicioActual, tipoClienteDestino);
            }

            if (crearactuacionregistro)
            {
                System.DateTime horaActuacion = System.DateTime.Now;
                int? codigoOperadorActuacion = Comun.AppContext.AppContext.Codusu;
                string estadoTraspaso = copiar ? "copiada" : "traspasada";
                string etiquetaDestino = "";
                if (tipoFicheroDestino.HasValue)
                    etiquetaDestino = Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(tipoFicheroDestino.Value, false);
                else
                    etiquetaDestino = Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoClienteDestino, false);

                // The start time keeps only the hour and minute on the date 1900-01-01, with the
                // end one minute later. For example, 14:37:52 gives a range from 14:37 to 14:38.
                // subusu is 0 when there is no current user code, and the text reads "Ficha
                // traspasada de <origen> a <destino>".
                var actuacionRegistro = new Modelo.Entidades.segcli
                {
                    icodcli = icodcli,
                    dfechaact = System.DateTime.Today,
                    dfechanotificacion = System.DateTime.Today,
                    linea = -1,
                    sactuacion = string.Format("Ficha {0} de {1} a {2}",
                        estadoTraspaso,
                        Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente((tipoCliente)tipoClienteOrigen, false),
                        etiquetaDestino
                    ),
                    subusu = (codigoOperadorActuacion.HasValue ? codigoOperadorActuacion.Value : 0),
                    acturealizada = 1,
                    fecharealizacion = System.DateTime.Today,
                    horainiact = new System.DateTime(1900, 1, 1, horaActuacion.Hour, horaActuacion.Minute, 0),
                    horafinact = new System.DateTime(1900, 1, 1, horaActuacion.Hour, horaActuacion.Minute, 0).AddMinutes(1),
                    tipoactu = "Actuación",
                    tipo = "Histórico"
                };
                Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actuacionRegistro, null);
            }

            return true;
        }
    }
}
