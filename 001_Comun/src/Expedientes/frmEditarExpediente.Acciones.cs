using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Oportunidades;
using Comun.PlantillasWord.Auxiliar;
using Controles;
using Controles.Auxiliar.Extensiones;
using DevExpress.XtraEditors;
using DevExpress.XtraTab.ButtonsPanel;
using Modelo;
using Modelo.Clases;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Factorias;
using Comun.PantillasWord;

namespace Comun.Expedientes {
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarExpediente : Comun.Clientes.Auxiliar.MNMultipleForm, ICambioValorNotificable, IActuNotificable {

        private void PosicionarCursor() {
            pnlDatosGeneralesExp.PosicionarCursorEnPrimerControlEditable();
        }

        private void AbrirHistorial() {
            // A null form means nothing is opened, and no event is attached.
            var frm = Historial.frmListaActuaciones.CrearFormularioListaSegexp(contexto, inumexp, iyear, editarHisCerrados, null);
            if (frm == null) return;
            //Si es la pestaña de documentación tenemos que avisar cuando se han cambiado los documentos, para que se recarguen. Se crea el método aparte porque se hace tb con esta opción en la pestaña de contratación. Hacerlo a través del método CopiarEventos parece muy mal
            if (tabPrincipal.SelectedTabPage == pgDocumentacion) frm.DocumentacionCambiada += AvisoDocumentacionCambiada;
            GestionVentanas.AbrirVentanaUnica(frm, Modal);
            // The window jumps to an activity only when both date and line are set and it is still
            // visible after opening.
            if (frm.Visible && FechaSeg != null && LineaSeg != null) {
                frm.PosicionarEnActuacion((System.DateTime)FechaSeg, (int)LineaSeg);
                frm.BringToFront();
            }
            // The refresh after closing is attached only once the budget tab has been initialised.
            AsignarEventoTrasCierreHistorial(frm);
        }

        private void PosicionarEnHistorial() {
            // The history opens only when a target activity has been set.
            if (FechaSeg != null && LineaSeg != null) AbrirHistorial();
        }

        private void AsignarEventoTrasCierreHistorial(Controles.IxraLix.LorreVik form) {
            // Each call adds another handler to the given form.
            if (pnlPestañaPresupuestosTR1.inicializado) form.FormClosed += new FormClosedEventHandler(RefrescarTrasCierreHistorial);
        }

        /// <summary>
        /// An empty DateEdit holds DateTime.MinValue, which maps to null. Otherwise only the date
        /// part is kept, so 14:30 on a day becomes midnight of that day.
        /// </summary>
        private DateTime? ObtenerFecha(DateEdit editor) =>
            (!editor.DateTime.Equals(DateTime.MinValue)) ? (DateTime?) editor.DateTime.Date : null;

        private async Task GuardarDatos(bool cerrarventana = true) {
            await guardarExpediente(cerrarventana);
        }

        /// <summary>
        /// Vincula la oportunidad al expediente, crea nuevas oportunidades para los costes si procede y vuelca los importes en el
        /// expediente y en su tabla de resumen.
        /// </summary>
        private void vincularOportunidadYTareas()
        {
            // Se recupera la oportunidad vinculada.
            oporcli oportunidad = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor.Value, true);

            // Se vincula la oportunidad al expediente.
            oportunidad.inumexp = expediente.inumexp;
            oportunidad.iyear = expediente.iyear;
            ServicioOportunidades.actualizarOportunidad(instancia, numEmpresa, oportunidad, null);

            // Se recuperan los costes de la oportunidad.
            List<oporcuentas> costesOportunidad = ServicioOportunidades.buscarConceptosOportunidad(instancia, numEmpresa, icodopor.Value);
            // There are three outcomes. With cost lines and crearTareas, each line becomes a new
            // opportunity and its importecierre is added. With cost lines only, their
            // importecierre values are added. With no lines, the opportunity's own importecierre
            // replaces the total.
            if (costesOportunidad.Count > 0)
            {
                // Amounts are added onto the importeExp left by GuardarDatos rather than onto
                // zero. Starting at 100 with lines of 40 and 60 gives 200.
                if (crearTareas)
                {
                    // Se recorren los costes
                    foreach (oporcuentas concepto in costesOportunidad)
                    {
                        // Se crean nuevas oportunidades por estos costes, vinculadas al expediente y con tipo Control Presupuestario.
                        oporcli nuevaOportunidad = new oporcli();
                        nuevaOportunidad.tipo = "Control Presupuestario";
                        nuevaOportunidad.etapa = "Sin Iniciar";
                        nuevaOportunidad.tipooportunidad = 1;
                        nuevaOportunidad.iyear = expediente.iyear;
                        nuevaOportunidad.inumexp = expediente.inumexp;
                        ((IOpor)nuevaOportunidad).icodcli = ((IOpor)concepto).icodcli;
                        ((IOpor)nuevaOportunidad).dfecha = ((IOpor)concepto).dfecha;
                        ((IOpor)nuevaOportunidad).unidades = ((IOpor)concepto).unidades;
                        ((IOpor)nuevaOportunidad).precio = ((IOpor)concepto).precio;
                        ((IOpor)nuevaOportunidad).prevision = ((IOpor)concepto).prevision;
                        ((IOpor)nuevaOportunidad).oportunidad = ((IOpor)concepto).oportunidad;
                        ((IOpor)nuevaOportunidad).icodusu = ((IOpor)concepto).icodusu;
                        ((IOpor)nuevaOportunidad).notas = ((IOpor)concepto).notas;
                        ((IOpor)nuevaOportunidad).referencia = ((IOpor)concepto).referencia;
                        ((IOpor)nuevaOportunidad).importecierre = ((IOpor)concepto).importecierre;
                        nuevaOportunidad.dcto = concepto.dctolinea;
                        nuevaOportunidad.totaldctoeuro = concepto.totaldctoeuro;
                        nuevaOportunidad.totaltarifa = concepto.totaltarifa;
                        // One opportunity is created per cost line on every call, and nothing here
                        // checks for ones created earlier, so a repeated call adds them again.
                        ServicioOportunidades.crearOportunidad(instancia, numEmpresa, nuevaOportunidad, false, configuracion);
                        importeExp += ((IOpor)nuevaOportunidad).importecierre;
                    }
                }
                else
                {
                    foreach (oporcuentas concepto in costesOportunidad)
                    {
                        importeExp += ((IOpor)concepto).importecierre;
                    }
                }
            }
            else
            {
                // Plain assignment here, so any amount left from GuardarDatos is discarded.
                importeExp = ((IOpor)oportunidad).importecierre;
            }

            // En el expediente.fpreciopresupuesto se guarda el resultado de la suma de los costes. No se sigue usando oportunidad.importecierre
            // porque ahora existen varios costes por expediente. Además, el costefase hasta que ponerse y recorrerse como un coste.
            if (importeExp != null)
            {
                expediente.fpreciopresupuesto = importeExp != null ? (double)importeExp : 0;
                // The same total is written to the case and to its profitability summary.
                ServicioExpedientes.actualizarIngresoPrevistoRentabilidad(instancia, numEmpresa, expediente.inumexp, expediente.iyear, expediente.fpreciopresupuesto != null ? (double)expediente.fpreciopresupuesto : 0);
            }

        }
        #region Ficha
        /// <summary>
        /// Returns names in the form of the required-field list. A mapped display field can stand
        /// for several names, and an unmapped one keeps its own name.
        /// </summary>
        List<string> GetCamposVisibles() {
            List<string> campos = new List<string>();

            foreach (VisualizacionFichaExp.CamposFichaExp campo in Paneles.pnlDatosGeneralesExp.datosGenerales.Keys) {
                string nombreCampo = campo.ToString();
                // Mapeo entre el nombre del campo (en visualización de la ficha) y en CamposObligatorios:
                if (Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.MapeoCamposObligatoriosExp.ContainsKey(nombreCampo))
                    campos.AddRange(Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.MapeoCamposObligatoriosExp[nombreCampo]); // Por cada excepción listada en el mapeo, se agregar a la lista.
                else
                    campos.Add(nombreCampo);
            }

            return campos;
        }

        /// <summary>
        /// Secuencia:
        /// 1. Obtenemos la lista de campos que son obligatorios. Si el config es false, recuperaremos campos para
        /// todos los tipos de expedientes
        /// 2. De esta lista, avanzaremos todos los campos que no son visibles.
        /// 3. Recuperar el campo correspondiente del expediente, traduciéndolo
        /// 4. En caso de ser nulo, lo agrega a la lista.
        /// 5. Fin de la lista de campos:
        ///     5.1. Si están todos los campos, continuará.
        ///     5.2. Si no están todos los campos, y la configuración lo permite, permitirá al usuario continuar.
        ///     5.3. Si no están todos los campos, y la configuración bloquea guardar, no le permitirá continuar.
        /// </summary>
        /// <returns>Devuelve la opción escogida por el usuario,<br /></returns>
        private bool ComprobarCamposObligatorios() {
            // This local hides the form's itipoexp. Left null, it asks for the required fields of
            // every case type. Per-type mode sends 0 when the case has no type.
            int? itipoexp = null;
            List<string> camposNoValidosForm = new List<string>();
            Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios servCampos = new Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios();
            //Primero traemos todos los campos obligatorios posibles.
            if (configuracion.bCamposObligatoriosExpPorTipo)
                itipoexp = expediente.itipoexp ?? 0;
            var lista = servCampos.ObtenerListadoCamposObligatorios(instancia,
                                                                    numEmpresa,
                                                                    Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Expediente,
                                                                    itipoexp,
                                                                    true);

            // De la lista, me quedaré con los campos que son visibles para no mostrar un error al usuario de campos que no puede ver.
            var camposVisibles = GetCamposVisibles();
            // Only required fields the user can see are checked, so a hidden required field never
            // blocks the save.
            var camposVisiblesYObligatorios = lista.Where(o => camposVisibles.Contains(o.nombre)).ToList();

            //Teniendo todos los campos disponibles y por su nombre, se obtienen los datos mediante Reflection
            foreach(var campoAInspeccionar in camposVisiblesYObligatorios) {
                // El Type no se puede deducir a partir del campo en el formulario, por lo que lo obtenemos del propio expediente. Esto no debería causar fallos, ya que todos los campos que van en las fichas tienen que estar en la entidad de expediente.
                var campoExpediente = expediente.GetType().GetProperty(campoAInspeccionar.nombre);
                // A required name with no matching property on the entity is skipped silently and
                // never enforced.
                if (campoExpediente == null) continue;
                
                var tipoCampo = Nullable.GetUnderlyingType(campoExpediente.PropertyType) ?? campoExpediente.PropertyType;
                // Only null and empty strings count as missing. Whitespace, 0 and false all pass.
                var valorCampo = campoExpediente.GetValue(expediente);

                // Tenemos que hacer dos comprobaciones, si el campo es nulo o si se trata de un campo estrictamente vacío:
                if (valorCampo == null || (valorCampo is string && String.IsNullOrEmpty((string)valorCampo)))
                    camposNoValidosForm.Add(campoAInspeccionar.etiqueta);
            }

            if (camposNoValidosForm.Count > 0) {
                // Each label goes on its own line, e.g. " - A" + NewLine + " - B".
                string etiquetasMostradas = string.Format(" - {0}", string.Join(Environment.NewLine + " - ", camposNoValidosForm.ToArray()));
                // When saving without required data is allowed, only a Yes answer continues.
                // Otherwise the save is always blocked.
                if (configuracion.bPermitirGuardarExpSinDatosObl) {
                    if (MessageBoxHelper.ShowQuestion(string.Format("Los campos obligatorios:{0}{1}{2}no están cubiertos. ¿Deseas continuar?", Environment.NewLine, etiquetasMostradas, Environment.NewLine)) != DialogResult.Yes) {
                        return false;
                    }
                } else {
                    MessageBoxHelper.ShowInfo(string.Format("Para poder guardar la ficha debes cubrir los campos obligatorios:{0}{1}", Environment.NewLine, etiquetasMostradas));
                    return false;
                }
            }

            return true;
        }
        #endregion

        private void AvisoDocumentacionCambiada(object sender, EventArgs e) {
            RecargarPestañaDocumentacion();
        }

        /// <summary>
        /// Si un campo personalizado está relleno con un valor determinado el estado del expediente ha de pasar a cerrado.
        /// 
        /// El campo y el valor están en la configuración.
        /// </summary>
        private void ControlarCierreExpedientePorValorPerso(expedien expediente)
        {
            // Runs only under that configuration, and never for a case that is already closed.
            if (!ObtenerConfiguracion.PREVENCIO_QUATRE_ILLES || expediente.estado == "Cerrado")
                return;

            // AlmeLia/IdCampo
            int iPerso;
            var config = ServicioComun.buscarConfiguracion(instancia, "AlmeLia", "IdCampo");
            // If either setting is missing or invalid, a message is shown and the case is left
            // open.
            if (config == null || !int.TryParse(config.valor, out iPerso))
            {
                MessageBoxHelper.ShowInfo("No se ha configurado el campo de cierre del Expediente");
                return;
            }
            // AlmeLia/PersoValor
            config = ServicioComun.buscarConfiguracion(instancia, "AlmeLia", "PersoValor");
            string sValor = config?.valor;
            if (string.IsNullOrEmpty(sValor))
            {
                MessageBoxHelper.ShowInfo("No se ha configurado el valor de cierre del Expediente");
                return;
            }

            var persoValor = new persoValores();
            // The custom value is looked up by the id built from inumexp and iyear.
            persoValor.codigo = Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.getIdExpediente(expediente.inumexp, expediente.iyear);
            persoValor.idCampo = iPerso;
            persoValor = Modelo.Factorias.Servicios.ServicioPerso.BuscarValor(instancia, numEmpresa, persoValor);
            // The comparison is exact and case-sensitive. A missing stored value becomes "", which
            // never matches because sValor is non-empty.
            if ((persoValor?.valor ?? "") == sValor)
            {
                var accionExpediente = new AccionExpediente(contexto);
                accionExpediente.CerrarExpediente(expediente.inumexp, expediente.iyear);
            }
        }

        // Hace llamada al módulo RPA que está aislado en la carpeta CORREO
        private void CrearMenuAtajosRpa() {
            // Returns the printed file path to the shortcut menu.
            Func<Modelo.Entidades.Plantillas.linedcto, string> ImprimirPlantillaEnPDFkRPA = (plantilla) => ImprimirPlantilla(false, plantilla, Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimirSilencioso);

            Action<int?, string, int> botonPlantillaPulsado = (idPlantillaCorreo, nombreAdjunto, tipoEnvioAdjunto) => {
                if (idPlantillaCorreo.HasValue) {
                    EnviarCorreo(true, false, tipoPlantilla: Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Expediente, idPlantilla: idPlantillaCorreo.Value, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoEnvioAdjunto);
                } else {
                    EnviarCorreo(false, false, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoEnvioAdjunto);
                }
            };

            Correo.Forms.RPA.RPAHelper.InicializarMenu(mnuAtajosRpa, mnuSeparadorAtajosRpa, Modelo.Gestor.ModulosControl.Expedientes, ImprimirPlantillaEnPDFkRPA, botonPlantillaPulsado);
        }

        private void EnviarCorreo(bool conPlantilla = false, bool mostrarVentanaAdjuntos = false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoPlantilla = Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.General, string subNodoPlantilla = null, string nombreAdjunto = null, int tipoenvioadjuntos = default, int idPlantilla = -1) {
            // -1 means no template. When a template is wanted but none was given, the user picks
            // one, and cancelling (-1) sends nothing.
            if (conPlantilla && idPlantilla == -1) {
                idPlantilla = Comun.Auxiliar.AuxCorreos.SeleccionarPlantillaCorreo(tipoPlantilla, subNodoPlantilla);
                if (idPlantilla == -1) return;
            }
            if (!conPlantilla && !mostrarVentanaAdjuntos) {
                Comun.Auxiliar.AuxCorreos.EnviarCorreo(numEmpresa, -1, inumexp: inumexp, iyear: iyear, icodcli: expediente.codcliente ?? 0, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos);
            } else {
                Dictionary<string, object> argsExtra = new Dictionary<string, object>();
                // This path does not pass nombreAdjunto or tipoenvioadjuntos.
                if (mostrarVentanaAdjuntos && !conPlantilla) {
                    Comun.Auxiliar.AuxCorreos.EnviarCorreoConAdjuntos(numEmpresa, inumexp: inumexp, iyear: iyear, icodcli: expediente.codcliente ?? 0);
                } else {
                    // nameof yields the literal keys "inumexp" and "iyear", so renaming these
                    // fields changes the keys passed with the template.
                    argsExtra.Add(nameof(inumexp), inumexp);
                    argsExtra.Add(nameof(iyear), iyear);
                    Comun.Auxiliar.AuxCorreos.EnviarCorreoConPlantilla(numEmpresa, argsExtra, tipoEnvioPlantillaCorreo: Comun.Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.Expediente, idPlantilla: idPlantilla, cargarVentanaDeAdjuntosEnElLoad: mostrarVentanaAdjuntos ? 1 : 0, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos);
                }
            }
        }

        private void crearActuacion( bool actuacionCompleta ) {
            if(actuacionCompleta) {
                //Abrimos la ventana del editor completo de actuaciones
                frmEditarActuacion frmact = frmEditarActuacion.CrearFrmEditarActuacionExpediente( contexto, new List<int[]> { new[] { inumexp, iyear } }, frmEditarActuacion.módulo.GestorConsultas );
                //Si se ha guardado recargamos la cuadrícula del historial.
                if(frmact.ShowDialog() == DialogResult.OK) {
                    // && binds tighter than ||, so this is true with a non-empty created list or a
                    // single created activity.
                    if(frmact.actuacionesCreadas != null && frmact.actuacionesCreadas.Count > 0 || frmact.actuacion != null) {
                        // The grid is reloaded only when the history tab exists and is selected.
                        if(tabPrincipal.TabPages.Contains( pgHistorialExpediente ) && tabPrincipal.SelectedTabPage == pgHistorialExpediente) pnlListaAtuacionesExpediente.CargarDatos( contexto, inumexp, iyear );
                    }
                }
            } else {
                frmActuacionRapida frmAct = new frmActuacionRapida( contexto, inumexp, iyear );

                if(frmAct.ShowDialog() == DialogResult.OK) {
                    if(frmAct.ActuacionesCreadas != null && frmAct.ActuacionesCreadas.Count > 0) {
                        if(tabPrincipal.TabPages.Contains( pgHistorialExpediente ) && tabPrincipal.SelectedTabPage == pgHistorialExpediente) pnlListaAtuacionesExpediente.CargarDatos( contexto, inumexp, iyear );
                    }
                }
            }
        }

        private string ImprimirPlantilla( bool enPdf = true, linedcto plantilla = null, Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir accion = Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir ) {
            int idPlantilla = -1;
            string url = "";
            Modelo.Plantillas.tipoPlantilla tipoplantilla = Modelo.Plantillas.tipoPlantilla.Expedientes;
            Modelo.Plantillas.tipoPlantillaPredef tipoplantillapredef = Modelo.Plantillas.tipoPlantillaPredef.Expedientes;

            //Si la plantilla no se manda recogermos los datos
            if(plantilla == null) {
                //Si no hay plantilla seleccionada desde el rpa mostramos la ventana de selección.
                frmSelecPlantilla frmPlantSel = new frmSelecPlantilla( instancia, numEmpresa, new[] { tipoplantilla.ToString() }, false, predef: tipoplantillapredef );
                if(frmPlantSel.ShowDialog() == DialogResult.OK) {
                    idPlantilla = frmPlantSel.SelectedId();
                    url = frmPlantSel.SelectedFile();
                } else {
                    // Cancelling the selection returns "" and prints nothing.
                    return "";
                }
            } else {
                idPlantilla = plantilla.id;
                url = plantilla.plantilla;
            }
            string fichero = WordHelper.imprimirPlantilla( contexto, url, idPlantilla, tipoplantilla, inumexp, iyear, Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente, accion: accion, bPdf: enPdf, tipoPestana: Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp.primera );
            // Only these two actions have a follow-up. Silent printing, used by the shortcut menu,
            // just returns the file.
            switch(accion) {
                case Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir:
                    MostrarAdjuntos();
                    break;
                case Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimiryAcceptCorreo:
                    Comun.EnviarAdjuntosCorreo enviarAdj = new Comun.EnviarAdjuntosCorreo( instancia, numEmpresa, -1, -1, operador, codcli: expediente.codcliente ?? 0, esExpediente: false );
                    Comun.Auxiliar.AuxCorreos.EnviarCorreo( Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente, operador, new List<string>() { fichero }, enviarAdj, configuracion, codCliSubDirectorio: expediente.codcliente ?? 0, icod: expediente.codcliente ?? 0 );
                    break;

            }

            return fichero;
        }

        private void MostrarAdjuntos() {
            Comun.DocManager.frmMostrarAdjuntos frmAdjunto = new Comun.DocManager.frmMostrarAdjuntos( true );
            frmAdjunto.CargarDatosExpediente( Comun.AppContext.AppContext.GetContextoEmpresa( numEmpresa ), inumexp, iyear );
            frmAdjunto.ShowDialog();
        }

        private void CrearBloqueoFicha() {
            if(configuracion.busarbloqueoficha) {
                ServicioBloqueoFicha.crearBloqueoFichaExpediente( instancia, numEmpresa, inumexp, iyear, operador.Operador1 );
                timerBloqueo.Enabled = true;
                // Seconds are converted to milliseconds, so a 30-second refresh gives 30000.
                timerBloqueo.Interval = 1000 * ServicioBloqueoFicha.obtenerSegundosRefrescoBloqueo( instancia );
                timerBloqueo.Start();
            }
        }

        private void Inicializar() {
            // The flag stays false while tabs, labels and permissions are set up, and becomes true
            // before the grids load.
            inicializado = false;
            CrearBloqueoFicha();

            // Takes the first group registered for the module, so the dictionary needs an entry
            // for it with at least one group.
            gestorPestañas = new GestorPestañas( tabPrincipal, Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Expedientes, Modelo.Gestor.ModulosControl.ControlExpedientes,
                                                        Modelo.Servicios.ServicioPerso.ServicioPerso.DicModuloEntidadGrupo[Modelo.Gestor.ModulosControl.ControlExpedientes].Item1[0],
                                                        Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.getIdExpediente( inumexp, iyear ), false, false, default );
            gestorPestañas.tipoExp = tipoexpediente;

            //Ponemos el evento para cargar formularios personalizados con carga lazy en función de el cada pestaña que tengamos.
            gestorPestañas.RecargarPestañas += new GestorPestañas.RecargarPestañasHandler( RecargarPestañas );

            OpcionesVisualizacion( false );

            //Carga datos generales máximo nivel
            PonerEtiquetas();

            EventosPestañaNotas();

            //Hacemos los controles de permisos y visualización y que solo se realicen con la tabla de los permisos.
            DeshabilitarEdicion();

            inicializado = true;

            CargarRejillas();

            if(Comun.AppContext.AppContext.BotoneraArriba) Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior( pnlContenido, new Control[] { btnGuardar, btnCancelar, btnSliptCorreo, btnSplitWhatsApp, btnSplitActuacion, btnAdjuntos, btnSplitImprimir, btnHistorial, btnCuentas, btnControlAsistencia, btnCalificacion }, pnlbotones, true, this, new[] { pnlInferior, pnlSeparador } );
        }

        private void DeshabilitarEdicion() {
            // A closed case stays editable only for operators with the matching permission. The
            // history has its own permission, which is passed on when the history opens.
            editarExpCerrados = Comun.AppContext.AppContext.operador.bmodifExpBaja || expediente.estado != "Cerrado";
            editarHisCerrados = Comun.AppContext.AppContext.operador.bmodifHistExpBaja || expediente.estado != "Cerrado";
            pnlResumen.Enabled = editarExpCerrados;
            pnlDatosCombinados.Enabled = editarExpCerrados;
            pnlDatosGeneralesExp.Enabled = editarExpCerrados;
            pnlDatosPersonalizados.Enabled = editarExpCerrados;
            btnGuardar.Enabled = editarExpCerrados;
        }

        /// <summary>
        /// Eventos de las Pestañas de la pestaña de notas.
        /// </summary>
        private void EventosPestañaNotas() {
            // Handlers are added and never removed here, so each extra call adds another
            // subscription.
            pnlPestañaNotas1.Maximizar += MaximizarNota;
            pnlPestañaNotas2.Maximizar += MaximizarNota;
            pnlPestañaNotas3.Maximizar += MaximizarNota;
            pnlPestañaNotas4.Maximizar += MaximizarNota;
            pnlPestañaNotas5.Maximizar += MaximizarNota;
            pnlPestañaNotas6.Maximizar += MaximizarNota;

            pnlPestañaNotas1.ArchivarNota += AbrirNotas;
            pnlPestañaNotas2.ArchivarNota += AbrirNotas;
            pnlPestañaNotas3.ArchivarNota += AbrirNotas;
            pnlPestañaNotas4.ArchivarNota += AbrirNotas;
            pnlPestañaNotas5.ArchivarNota += AbrirNotas;
            pnlPestañaNotas6.ArchivarNota += AbrirNotas;
        }

        private void MostrarOcultarBotones() {
            bool mostrarPacienteAlumno = false;
            //Se muestra si se muestra o no el botón de alumnos
            if(configuracion.bveralumno == 1 || configuracion.bverpaciente == 1 || configuracion.bVerBaseDatosClientes && configuracion.bVerCursosPorClientes) mostrarPacienteAlumno = true;

            btnControlAsistencia.Visible = configgen.bvercontrolAsistencia == 1 && mostrarPacienteAlumno;
            btnCalificacion.Visible = configuracion.bverCalificacion && !configuracion.bvercalificacionold && mostrarPacienteAlumno;
            btnDocManager.Visible = false;
            btnPeopleSoft.Visible = Comun.AppContext.AppContext.EtiquetasIni.PeopleSoft == "1";
            // Removing and re-adding puts btnDocManager at the end of the panel's control
            // collection, and btnCalificacion leaves the panel.
            if(!configuracion.bverCalificacion && configuracion.bvervisordocumental) {
                pnlbtnizq.Controls.Remove( btnDocManager );
                pnlbtnizq.Controls.Remove( btnCalificacion );
                pnlbtnizq.Controls.Add( btnDocManager );
            }
        }

        private void ConfigurarCreacionEnBloque() {
            if(CreacionEnBloque) {
                // The chained assignment hides all four buttons at once.
                btnHistorial.Visible = btnCuentas.Visible = btnControlAsistencia.Visible = btnDocManager.Visible = false;
                pgClientes.PageVisible = false;

                //Estas pestañas si que se admite el cambio de alimentación
                pnlDatosCombinados.CreacionEnBloque = true;
                pnlDatosPersonalizados.CreacionEnBloque = true;
            }
        }

        /// <summary>
        /// The page is removed only when the permission is listed and false. A missing key keeps
        /// the page.
        /// </summary>
        private bool ocultarSegunPermisos( Dictionary<int, bool> permisosTabla, int permiso, DevExpress.XtraTab.XtraTabPage pagina ) {
            return QuitarTabPage( pagina, permisosTabla.ContainsKey( permiso ) && !permisosTabla[permiso] );
        }

        /// <summary>
        /// Returns true only when a page was actually removed.
        /// </summary>
        private bool QuitarTabPage( DevExpress.XtraTab.XtraTabPage pagina, bool condicion ) {
            if(condicion) {
                if(tabPrincipal.TabPages.Contains( pagina )) {
                    tabPrincipal.TabPages.Remove( pagina );
                    return true;
                }
            }

            return false;
        }
    }
}
