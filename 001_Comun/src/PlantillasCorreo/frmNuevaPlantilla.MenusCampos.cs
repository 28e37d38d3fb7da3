/*
 * Builds the macro menus of the email template editor and inserts the chosen field into the
 * template. Most click handlers build a CampoPersonalizadoPlantilla from an entity, a table, a
 * column and an optional formatting action, then pass its Valor to insertarTextoCursor.
 * cargarCamposDisponibles assembles the dynamic menu items. It first calls
 * cargarVisibilidadDependienteDePlantilla, which sets mostrarTodasLasMacros from the template's
 * origin subnode and shows or hides menus from the company configuration and flags.
 * AnhadirCamposPersoHistorial, auxCrearMenu and CargarCamposRegistroRapido add items from service
 * data, and each item's closure keeps its own field. When no template exists yet, the attachment
 * button creates one through servicioCorreo before adding files.
 */
using Comun.AppContext;
using Modelo.Configuracion;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using ModeloCloudClienteServidor.Clases;
using ModeloCloudClienteServidor.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SpellChecker.Dialogs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.PlantillasCorreo
{
    using static Modelo.Factorias.Servicios;
    public partial class frmNuevaPlantilla : Controles.IxraLix.LorreVik
    {
        #region Insertar campos MACRO
        #region Plazos derivados
        /// <summary>
        /// Inserts the "tipo" column of IActuacion under the Actuacion entity, using the
        /// three-argument form with no explicit formatting action.
        /// </summary>
        private void tipoActuaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "IActuacion", "tipo");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Obligaciones
        /// <summary>
        /// Maps the obligations "modelo" column of clientesobligdetalles. Outside the show-all
        /// case, mnuObligaciones is visible only for the obligations subnode when
        /// bverficobligaciones is 1.
        /// </summary>
        private void mnuDescripcionModelo_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.ObligacionesModelo, "clientesobligdetalles", "modelo");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Plazos
        #region Actuación
        /// <summary>
        /// Date macros pass AccionCampoPersonalizadoPlantilla.Fecha, which sets them apart from
        /// plain text fields. Here the alta date is bound to the dfechanotificacion column.
        /// </summary>
        private void mnuFechaAltaActuacion_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "IActuacion", "dfechanotificacion", AccionCampoPersonalizadoPlantilla.Fecha);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        /// <summary>
        /// Unlike the other actuación items, the phase comes from the segfase table under the
        /// Expedientes_Fase entity.
        /// </summary>
        private void mnuFaseActuación_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Expedientes_Fase, "segfase", "fase");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void fechaRealizaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "IActuacion", "fecharealizacion", AccionCampoPersonalizadoPlantilla.Fecha);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void fechaResoluciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "IActuacion", "dfecharesolucion", AccionCampoPersonalizadoPlantilla.Fecha);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        /// <summary>
        /// Reads the tipoActu column, which is a different column from the "tipo" used by
        /// tipoActuaciónToolStripMenuItem_Click.
        /// </summary>
        private void mnuTipoPlazo_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "IActuacion", "tipoActu");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Expediente
        /// <summary>
        /// The court is read from segexp.codjuzga with the Juzgado action, still under the
        /// Actuacion entity.
        /// </summary>
        private void mnuJuzgadoHistorial_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "segexp", "codjuzga", AccionCampoPersonalizadoPlantilla.Juzgado);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #endregion
        #region Correo
        /// <summary>
        /// The contact's email comes from cliecont under ContactoCliente. It is separate from the
        /// recipient email item that cargarCamposDisponibles builds from clientes.email under
        /// Destinatario.
        /// </summary>
        private void mnuCorreoClicont_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.ContactoCliente, "cliecont", "email");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Adjuntos
        /// <summary>
        /// The menu item and the list's ItemActivate both route to abrirAdjunto, so they open
        /// attachments the same way.
        /// </summary>
        private void mnuAbrir_Click(object sender, EventArgs e)
        {
            abrirAdjunto();
        }
        private void mnuEliminarAdjunto_Click(object sender, EventArgs e)
        {
            eliminarAdjunto();
        }
        private void lstAdjuntos_ItemActivate(object sender, EventArgs e)
        {
            abrirAdjunto();
        }
        /// <summary>
        /// Lets the user pick several files at once and adds each one as an attachment. The
        /// template is created beforehand if it does not exist yet.
        /// </summary>
        private async void btnAdjuntos_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            // The Help button in the dialog depends only on the ShowHelpOpenFileCorreo setting.
            if (ObtenerConfiguracion.ShowHelpOpenFileCorreo)
                dialog.ShowHelp = true;
            dialog.Filter = "Todos los archivos|*.*";
            // If the dialog is cancelled, nothing is created or attached.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Creation must finish before the loop so that anhadirAdjunto has a template to
                // attach to. The first permissions entry (index 0) maps to operator code -1; any
                // other index uses the logged-in operator's CodOpe. The cast to OperadorLogin is
                // evaluated only in that second case.
                if (plantilla == null)
                    plantilla = await servicioCorreo.crearPlantilla(instancia, txtNombre.Text, cmbPermisos.SelectedIndex == 0 ? -1 : ((OperadorLogin)operador).CodOpe, string.Empty, grupo, txtAsunto.Text, null, emailer, Comun.AppContext.AppContext.GraphContext);

                // Files are added one by one in the order FileNames returns them.
                foreach (string fichero in dialog.FileNames)
                    anhadirAdjunto(fichero);
            }
        }
        /// <summary>
        /// The court, client and opposing-party positions all read expjuzga.posicion. Only the
        /// EntidadPlantilla value tells apart which party's position is inserted.
        /// </summary>
        private void posicionJuzgadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Procedimiento_Juzgado, "expjuzga", "posicion");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Procedimientos
        private void posicionClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Procedimiento_Cliente, "expjuzga", "posicion");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void posicionContrarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Procedimiento_Contrario, "expjuzga", "posicion");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Clientes
        private void clientesNombreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "snombrecli");
            insertarTextoCursor(campoPlantilla.Valor);

        }
        #endregion
        #region Contrarios
        /// <summary>
        /// The column argument is a single comma-separated string naming three columns: opposing
        /// party, lawyer and solicitor names.
        /// </summary>
        private void contrariosToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Contrario, "contrarios", "snombreclicon,snombreabo,snombrepro");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Historial/Seguimientos
        /// <summary>
        /// The procedure type uses the Historial action on codTipoProcedimiento. The procedure
        /// phase below is inserted without an action.
        /// </summary>
        private void mnutipoDeProcedimientoHistorial_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Procedimiento, "expjuzga", "codTipoProcedimiento", AccionCampoPersonalizadoPlantilla.Historial);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void mnufaseDelProcedimientoHistorial_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Procedimiento, "expjuzga", "faseproc");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Facturas
        /// <summary>
        /// The invoice macros all read the facturas table. Fecha formats dates, Moneda formats
        /// TotalEuro, and Tabulado is applied to notas.
        /// </summary>
        private void mnuFacturasFecha_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Factura, "facturas", "fecha", AccionCampoPersonalizadoPlantilla.Fecha);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void mnuFacturasAnho_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Factura, "facturas", "yearfact");
            insertarTextoCursor(campoPlantilla.Valor);

        }
        private void mnuFacturasSerie_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Factura, "facturas", "serie");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void mnuFacturasTotal_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Factura, "facturas", "TotalEuro", AccionCampoPersonalizadoPlantilla.Moneda);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        /// <summary>
        /// The due-date item is bound to the fechainirecibo column.
        /// </summary>
        private void mnuFacturasFechaVencimiento_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Factura, "facturas", "fechainirecibo", AccionCampoPersonalizadoPlantilla.Fecha);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void mnuFacturasNotas_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Factura, "facturas", "notas", AccionCampoPersonalizadoPlantilla.Tabulado);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Plazos
        #region Vencimiento
        /// <summary>
        /// The due and hearing deadlines come in description/date pairs from segexp. The two pairs
        /// differ only in the Ven or Sen suffix of the column.
        /// </summary>
        private void mnuHistorialPlazosDescripcionVencimiento_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "segexp", "descPlazoVen");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void mnuHistorialPlazosFechaVencimiento_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "segexp", "dfechaActPlazoVen", AccionCampoPersonalizadoPlantilla.Fecha);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Señalamiento
        private void mnuHistorialPlazosDescripcionSenalamiento_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "segexp", "descPlazoSen");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void mnuHistorialPlazosFechaSenalamiento_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, "segexp", "dfechaActPlazoSen", AccionCampoPersonalizadoPlantilla.Fecha);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #endregion
        #region CRM
        private void mnLicencia_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Contrato, "clientes", "licencia");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region ReservaOnline
        /// <summary>
        /// The confirm and cancel link texts are shown only when CloudClienteServidor is on and one
        /// of the appointment-state flags is set.
        /// </summary>
        private void mnuHistorialBtnConfirmar_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.ReservaCita_MacroConfirmar, "IActuacion", "TextoEnlaceConfirmarCita");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        private void mnuHistorialBtnCancelar_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.ReservaCita_MacroCancelar, "IActuacion", "TextoEnlaceCancelarCita");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region CobroStripe
        /// <summary>
        /// Inserts the Stripe payment-link text, bound to the prevcobros table.
        /// </summary>
        private void mnuCobroStripe_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.StripeCobro, "prevcobros", "TextoEnlaceCobroStripe");
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        private void mnuCancelarReservaOnline_Click(object sender, EventArgs e)
        {
            // The table and column come from constants in AuxCorreoCitaOnline rather than
            // literals, so the macro stays in step with that class.
            CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.ReservaOnline_LinkCancelarCita, Modelo.Cita_Online.Auxiliar.AuxCorreoCitaOnline.TABLA_MACRO_CORREO,
                Modelo.Cita_Online.Auxiliar.AuxCorreoCitaOnline.TEXTO_CANCELAR_RESERVA);
            insertarTextoCursor(campoPlantilla.Valor);
        }
        #endregion
        #region Historial
        /// <summary>
        /// Añade los campos personalizados del historial a la lista de menus
        /// </summary>
        private void AnhadirCamposPersoHistorial()
        {
            // These two codes, together with instancia and numEmpresa, are passed to
            // obtenerListaPestanasPerso as the function filter for the history tabs.
            int[] funciones = { 1, 2 };

            List<persoPestanas> pestanasHistorial = ServicioPerso.obtenerListaPestanasPerso(instancia, numEmpresa, funciones, false);
            
            // Each tab gets its own submenu labelled with its etiqueta. A tab without fields still
            // adds an empty submenu.
            foreach (persoPestanas pestana in pestanasHistorial)
            {
                // Se crea un nuevo menu para cada pestaña de historial
                ToolStripMenuItem menuPestana = new ToolStripMenuItem
                {
                    Text = pestana.etiqueta
                };
                // Seleccionamos todos los campos de la pestaña
                List<persoCampos> campos = ServicioPerso.ObtenerListaCamposFromPestana(instancia, new int[1] { pestana.id }, true,
                    false, false);

                // Each field in the tab becomes one menu item labelled with its etiqueta.
                foreach (persoCampos campo in campos)
                {
                    ToolStripMenuItem elementoMenu = new ToolStripMenuItem
                    {
                        Text = campo.etiqueta
                    };
                    // From C# 5 on, the foreach variable is fresh on every iteration, so each
                    // closure captures its own campo and inserts that field's id.
                    elementoMenu.Click += (s, a) =>
                     {
                         // This overload takes the field id instead of a table and column. Every
                         // custom history field uses the Actuacion entity and the Tradicional
                         // action.
                         CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Actuacion, campo.id, AccionCampoPersonalizadoPlantilla.Tradicional);
                         insertarTextoCursor(campoPlantilla.Valor);
                     };
                    menuPestana.DropDownItems.Add(elementoMenu);
                }
                // Submenus are appended after the designer items of mnuHistorial. Nothing is
                // cleared first, so a second call adds the tabs again.
                mnuHistorial.DropDownItems.Add(menuPestana);
            }
        }
        #endregion
        #region Crear menus campos personalizados oportunidad
        /// <summary>
        /// Añade un menú a un padre de acción tradicional
        /// </summary>
        /// <param name="padre"></param>
        /// <param name="texto"></param>
        /// <param name="campo"></param>
        private void auxCrearMenu(ToolStripMenuItem padre, string texto, EntidadPlantilla entidad, string tabla, string campo, AccionCampoPersonalizadoPlantilla accion = AccionCampoPersonalizadoPlantilla.Tradicional)
        {
            // Uses the ToolStripMenuItem(text, image, onClick) constructor with no image. The
            // lambda keeps entidad, tabla, campo and accion, so every item made by this helper
            // inserts its own field. When accion is not given it defaults to Tradicional.
            padre.DropDownItems.Add(new ToolStripMenuItem(texto, null,
                new EventHandler((e, s) =>
                {
                    CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(entidad, tabla, campo, accion);
                    insertarTextoCursor(campoPlantilla.Valor);
                })
            ));
        }
        #endregion
        private void crearMenus()
        {
            // Two fixed opportunity items. The amount uses Moneda on importecierre, while the
            // description is plain text.
            auxCrearMenu(mnuOportunidades, "Descripción", EntidadPlantilla.Oportunidad, "oporcli", "oportunidad");
            auxCrearMenu(mnuOportunidades, "Importe", EntidadPlantilla.Oportunidad, "oporcli", "importecierre", AccionCampoPersonalizadoPlantilla.Moneda);
        }
        /// <summary>
        /// Each run appends items to mnuDestinatario and to the dynamic submenus and removes none,
        /// so it assumes a single call per form.
        /// </summary>
        private void cargarCamposDisponibles()
        {
            // Antes de cargar los campos se ocultan o muestran menus acorde con si la plantilla es la que está en el
            // mismo nodo que el asunto o no
            cargarVisibilidadDependienteDePlantilla();

            // Dependiendo de la ficha llamante, se cargan los campos de oportunidades
            if (mostrarTodasLasMacros || verMacrosOpor)
                    CargarCamposFromOporFicha(this.mnuOportunidades);
            // Dependiendo de la ficha llamante, se cargan los campos de tareas
            if (mostrarTodasLasMacros || verMacrosTarea)
                    CargarCamposFromOporFicha(this.mnuTareas);    

            // macros registros rapidos
            CargarCamposRegistroRapido(this.mnuRegistroRapido);

            // Menu labels are taken from the instance's EtiquetasIni. The configured user label is
            // applied to both the client and the case-file user items.
            this.mnNombreComCliente.Text = Modelo.Configuracion.EtiquetasIni.GetInstance(instancia).clinombrecomercial;
            this.mnUsuarioCliente.Text = Modelo.Configuracion.EtiquetasIni.GetInstance(instancia).cliUsuario;
            usuarioDelExpedienteToolStripMenuItem.Text = Modelo.Configuracion.EtiquetasIni.GetInstance(instancia).cliUsuario;

            // Destinatario
            if (ObtenerConfiguracion.WelleToCRM)
            {
                // The ampersand in Text marks the following letter as the access key. This item is
                // added only when WelleToCRM is set.
                ToolStripMenuItem mnuicodcli = new ToolStripMenuItem { Text = "&icodcli", Name = "mnuIcodcli" };
                mnuicodcli.Click += (s, a) =>
                {
                    CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Destinatario, "clientes", "icodcli");
                    insertarTextoCursor(campoPlantilla.Valor);
                };
                this.mnuDestinatario.DropDownItems.Add(mnuicodcli);

                // The Mandrill item is added only when WelleToCRM is on and the template is for
                // emailer.
                if (emailer)
                {
                    ToolStripMenuItem mnuIdMandrillEnvio = new ToolStripMenuItem { Text = "id&MandrillEnvio", Name = "mnuIdMandrillEnvio" };
                    mnuIdMandrillEnvio.Click += (s, a) =>
                    {
                        // Two insertions happen in order: first the field's Valor, then the
                        // literal *|idMandrillEnvio|* tag, with emailer passed as the second
                        // argument of insertarTextoCursor.
                        CampoPersonalizadoPlantilla campoPlantillaMandrill = new CampoPersonalizadoPlantilla(EntidadPlantilla.idMandrillEnvio, "customFields", "idMandrillEnvio");
                        insertarTextoCursor(campoPlantillaMandrill.Valor);
                        insertarTextoCursor(@"*|idMandrillEnvio|*", emailer);
                    };
                    this.mnuDestinatario.DropDownItems.Add(mnuIdMandrillEnvio);
                }
            }

            // The recipient email item is always added, after any optional items, so it ends up
            // last in mnuDestinatario.
            ToolStripMenuItem mnuCorreo = new ToolStripMenuItem { Text = "&Correo Electrónico", Name = "mnuCorreo" };
            mnuCorreo.Click += (s, a) =>
            {
                CampoPersonalizadoPlantilla campoPlantilla = new CampoPersonalizadoPlantilla(EntidadPlantilla.Destinatario, "clientes", "email");
                insertarTextoCursor(campoPlantilla.Valor);
            };
            this.mnuDestinatario.DropDownItems.Add(mnuCorreo);
        }
        private void cargarVisibilidadDependienteDePlantilla()
        {
            // These defaults hold when mostrarTodasLasMacros turns out true, because the
            // origin-specific branch below is then skipped.
            this.mnuExpedientes.Visible = configEmpresaSeleccionada.VerExpedientes;
            this.mnuHistorial.Visible = true;

            // Se ocultan o muestran las macros de los expedientes
            if (configEmpresaSeleccionada != null)
            {
                // The visibility of the case-file, history, profile and indicator fields is loaded
                // only when a company configuration is present.
                CargarVisibilidadCamposExpedientes();

                CargarVisibilidadCamposHistorial();

                CargarVisibilidadCamposPerfil();

                CargarVisibilidadCamposIndicadores();
            }

            // Dependiendo del origen de la plantilla se muestran unos u otros menús
            mostrarTodasLasMacros = string.IsNullOrEmpty(this.subnodoOrigenPlantilla.nombre);
            // mostrarTodasLasMacros is true when the origin subnode's name is null or empty. In
            // that case every per-origin override below is skipped and cargarCamposDisponibles
            // loads opportunity and task fields regardless of the calling form.
            if (!mostrarTodasLasMacros)
            {
                // The ?? 0 treats a null flag as off. For example, null becomes 0, the comparison
                // with 1 fails, and the menu stays hidden.
                this.mnuObligaciones.Visible = subnodoOrigenPlantilla.esSubnodoObligaciones
                    && configEmpresaSeleccionada != null
                    && (configEmpresaSeleccionada.bverficobligaciones ?? 0) == 1;
                // History macros apply to several origins: history, reminders, absence notices,
                // ratings, reports, card payments and online booking.
                this.mnuHistorial.Visible = subnodoOrigenPlantilla.esSubnodoHistorial || subnodoOrigenPlantilla.esSubnodoRecordatorios ||
                    subnodoOrigenPlantilla.esSubnodoNotificacionAusencia || subnodoOrigenPlantilla.esSubnodoValoraciones || subnodoOrigenPlantilla.esSubnodoInformes
                    || subnodoOrigenPlantilla.esSubnodoCobrosConTarjeta || subnodoOrigenPlantilla.esSubnodoReservaOnline;

                // For absence notices the clients menu is relabelled "Ficha Alumno"; the student
                // submenu below also needs bveralumno equal to 1.
                if (subnodoOrigenPlantilla.esSubnodoNotificacionAusencia)
                    mnuClientes.Text = "Ficha Alumno";
                // Even for a matching origin, case-file macros appear only if the company has
                // VerExpedientes enabled.
                this.mnuExpedientes.Visible = (subnodoOrigenPlantilla.esSubnodoExpedientes || subnodoOrigenPlantilla.esSubnodoHistorial ||
                    subnodoOrigenPlantilla.esSubnodoNotificacionAusencia || subnodoOrigenPlantilla.esSubnodoValoraciones
                    || subnodoOrigenPlantilla.esSubnodoCobrosConTarjeta || subnodoOrigenPlantilla.esSubnodoReservaOnline) && configEmpresaSeleccionada.VerExpedientes;
                this.mnuVencimientos.Visible = subnodoOrigenPlantilla.esSubnodoVencimientos;
                this.mnuBonos.Visible = subnodoOrigenPlantilla.esSubnodoBonos && configEmpresaSeleccionada.VerSistemaBonos;
                // Plain payments and card payments both show mnuCobros, but only card payments
                // show mnuCobroConTarjeta.
                this.mnuCobros.Visible = subnodoOrigenPlantilla.esSubnodoCobros || subnodoOrigenPlantilla.esSubnodoCobrosConTarjeta;
                this.mnuCobroConTarjeta.Visible = subnodoOrigenPlantilla.esSubnodoCobrosConTarjeta;
                this.mnuClientesAlumno.Visible = subnodoOrigenPlantilla.esSubnodoNotificacionAusencia && configEmpresaSeleccionada.bveralumno == 1;
                // These two flags, set by the calling form, decide the opportunity and task menus
                // instead of the origin subnode.
                this.mnuOportunidades.Visible = verMacrosOpor;
                this.mnuTareas.Visible = verMacrosTarea;
                // Time-tracking and quick-record macros are hidden for card payments and online
                // booking, and shown for every other origin.
                this.mnuControlHorario.Visible =
                    !subnodoOrigenPlantilla.esSubnodoCobrosConTarjeta && !subnodoOrigenPlantilla.esSubnodoReservaOnline;
                this.mnuRegistroRapido.Visible =
                    !subnodoOrigenPlantilla.esSubnodoCobrosConTarjeta && !subnodoOrigenPlantilla.esSubnodoReservaOnline;
                // ver_factu is compared as the string "1", so any other text, including "true",
                // hides the invoice menu.
                this.mnuFacturas.Visible = subnodoOrigenPlantilla.esSubnodoFacturas && Comun.AppContext.AppContext.EtiquetasIni.ver_factu == "1";
            }
            // This is evaluated whether or not mostrarTodasLasMacros is set, so the ratings menu
            // always depends on the subnode and on VerValoracionesServicio for the operator.
            this.mnuValoraciones.Visible = subnodoOrigenPlantilla.esSubnodoValoraciones && configEmpresaSeleccionada.VerValoracionesServicio(operador);

            // The object casts force a reference comparison that ignores any overloaded ==
            // operator. When both variables point to the same instance, the online-signature menu
            // is hidden.
            if ((object)subnodoOrigenPlantilla != (object)subnodoHijo)
            {
                // Each kind of signature check is worked out once. The parent menu shows if either
                // applies, and each child item shows only for its own kind.
                var esSubnodoFirmaOnlineCorreos = subnodoHijo.esSubnodoFirmaOnlineCorreos(subnodoOrigenPlantilla);
                var esSubnodoFirmaOnlineDocumentos = subnodoHijo.esSubnodoFirmaOnlineDocumentos(subnodoOrigenPlantilla);
                this.mnuFirmaOnline.Visible = esSubnodoFirmaOnlineCorreos || esSubnodoFirmaOnlineDocumentos;
                this.mnuFirmaOnlineAceptarCorreo.Visible = esSubnodoFirmaOnlineCorreos;
                this.mnuFirmaOnlineEnlaceDocumento.Visible = esSubnodoFirmaOnlineDocumentos;
            }
            else
                this.mnuFirmaOnline.Visible = false;

            // The remaining menus depend only on global settings and company flags, not on the
            // origin subnode.
            this.mnuPagoOnline.Visible = configEmpresaSeleccionada.bMostrarMacroPagoOnline;
            this.mnLicencia.Visible = ObtenerConfiguracion.WelleToCRM;
            bool mostrarMacrosCitaOnline = ObtenerConfiguracion.CloudClienteServidor
                && (configEmpresaSeleccionada.bVerCampoEstadoCita || configEmpresaSeleccionada.bVerCampoEstadoCita_Expediente);
            this.mnuHistorialBtnConfirmar.Visible = mostrarMacrosCitaOnline;
            this.mnuHistorialBtnCancelar.Visible = mostrarMacrosCitaOnline;
            // The chained assignment gives the booking menu and its cancel item the same
            // CloudClienteServidor value.
            this.mnuReservaOnline.Visible = this.mnuCancelarReservaOnline.Visible = ObtenerConfiguracion.CloudClienteServidor;
            CargarVisibilidadLogoEmpresa();
        }

        /// <summary>
        /// Returns a column's display label, falling back to etiDefecto. The instancia parameter,
        /// not the field, is passed to the service.
        /// </summary>
        private String ComprobarEtiqueta(String instancia, String nombreCampo, String tabla, String etiDefecto)
        {
            // The label table is fetched once per table and cached in Etiquetas. A null result is
            // not cached, so the next call queries the service again.
            if (!Etiquetas.ContainsKey(tabla))
            {
                DataTable resultado = ServicioComun.obtenerCamposEtiquetaExcel(instancia, tabla);

                if (resultado == null)
                {
                    return etiDefecto;
                }
                Etiquetas.Add(tabla, resultado);
            }

            string  eti = Comun.Oportunidades.Pestañas.pnlPestañaOtrosDatosOportunidades.BuscarEtiqueta(Etiquetas[tabla], nombreCampo);
            // An empty label, or one equal to the column name, counts as missing. For example,
            // nombreCampo "importe" with a found label "importe" returns etiDefecto.
            return (string.IsNullOrEmpty(eti) || eti == nombreCampo) ? etiDefecto : eti;
        }
        private void CargarCamposRegistroRapido(ToolStripMenuItem menu)
        {
            // Each quick-record template row becomes a submenu whose name and text both come from
            // its "valor" column.
            DataTable data = servicioRegistroRapido.ObtenerPlantillasRegistroRapido(instancia, numEmpresa);
            foreach (DataRow row in data.Rows)
            {
                ToolStripMenuItem mnu = new ToolStripMenuItem();
                mnu.Name = row["valor"].ToString();
                mnu.Text = row["valor"].ToString();
                menu.DropDownItems.Add(mnu);

                // Each template makes one more service call for its lines, looked up by the row's
                // "id" converted to int.
                DataTable linea = servicioRegistroRapido.obtieneLineasPlantillaRegistrosRapidos(instancia, numEmpresa, Convert.ToInt32(row["id"]));
                foreach (DataRow fila in linea.Rows)
                {
                    // Each line becomes an item under the RegistroRapido entity. The table
                    // argument is the literal "valor" and the column comes from the line's
                    // "idcol".
                    auxCrearMenu(mnu, fila["descripcion"].ToString(), EntidadPlantilla.RegistroRapido, "valor", fila["idcol"].ToString());
                }
            }
        }
    }
}
