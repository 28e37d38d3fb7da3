/*
 * Backs the record-editing form's tabs and its button bar. When a tab is selected, CargarRejillas
 * loads only the panel behind that tab, passing the record's number (inumexp), year (iyear) and
 * connection context, and usually the edit flag editarExpCerrados. Several tabs first look up the
 * record's client code and keep it in icodcli, which later tabs and dialogs reuse. Other handlers
 * archive or enlarge notes, save display settings, build buttons on the left button panel, and
 * open the accounts screen. On load the form runs its initialization, button setup, bulk-creation
 * setup and data load in that order, and on show it places the cursor and the history position.
 */
using System;
using Comun.AppContext;
using Comun.Clientes;
using Comun.Auxiliar;
using Comun.Historial;
using Comun.Pestañas;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Factorias;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Comun.Informes;
using Comun.Facturas;
using Microsoft.Graph;
using System.Configuration;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Expedientes
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarExpediente : Comun.Clientes.Auxiliar.MNMultipleForm, 
        ICambioValorNotificable, IActuNotificable
    {
        #region Métodos

        private void btnAdjuntos_click(object sender, EventArgs e)
        {
            MostrarAdjuntos();
        }

        /// <summary>
        /// Does nothing until the form is initialized, then loads just the panel of
        /// PestañaSeleccionada, so tabs the user never opens are never queried.
        /// </summary>
        private void CargarRejillas()
        {
            if (!inicializado)
            {
                return;
            }

            // Almost every case ends in return, so only the cases that end in break (Pedidos and
            // default) reach the personalized-tab check after the switch.
            switch (PestañaSeleccionada)
            {
                case pestañas.Documentación:
                    // Documentation has its own reload method, which also guards against a
                    // disposed form.
                    RecargarPestañaDocumentacion();
                    return;
                case pestañas.Links:
                    // Panels get HabilitarEdicion from editarExpCerrados before their data load,
                    // so one flag controls editing on every tab that sets it.
                    pnlPestañaLinks.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaLinks.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear);
                    return;
                case pestañas.Clientes:
                    pnlPestañaClientes.HabilitarEdicion = editarExpCerrados;

                    // The client-type argument chooses which kind of related card this shared
                    // panel type lists; Potenciales, Trabajadores, Terceros and Proveedores use
                    // the same call with another type.
                    pnlPestañaClientes.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Cliente);
                    return;
                case pestañas.Potenciales:
                    pnlPestañaPotenciales.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaPotenciales.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Potencial);
                    return;
                case pestañas.Trabajadores:
                    pnlPestañaTrabajadores.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaTrabajadores.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Trabajador);
                    return;
                case pestañas.Terceros:
                    pnlPestañaTerceros.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaTerceros.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Tercero);
                    return;
                case pestañas.Proveedores:
                    pnlPestañaProveedores.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaProveedores.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Proveedor);
                    return;
                case pestañas.Contactos:
                    pnlPestañaContactos.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaContactos.CargarDatos(contexto, false, inumexp, iyear);
                    return;
                case pestañas.Contrarios:
                    pnlPestañaContrarios.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaContrarios.CargarDatos(contexto, inumexp, iyear, false);
                    return;
                case pestañas.AbogadosPropios:
                    pnlPestañaAbogadosPropios.HabilitarEdicion = editarExpCerrados;
                    // One panel class serves four tabs; the ETipo value tells it whether to show
                    // own or opposing lawyers or procurators.
                    pnlPestañaAbogadosPropios.CargarDatos(contexto, inumexp, iyear, Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores.ETipo.AbogadosPropios);
                    return;
                case pestañas.AbogadosContrarios:
                    pnlPestañaAbogadosContrarios.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaAbogadosContrarios.CargarDatos(contexto, inumexp, iyear, Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores.ETipo.AbogadosContrarios);
                    return;
                case pestañas.ProcuradoresPropios:
                    pnlPestañaProcuradoresPropios.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaProcuradoresPropios.CargarDatos(contexto, inumexp, iyear, Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores.ETipo.ProcuradoresPropios);
                    return;
                case pestañas.ProcuradoresContrarios:
                    pnlPestañaProcuradoresContrarios.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaProcuradoresContrarios.CargarDatos(contexto, inumexp, iyear, Comun.Expedientes.Pestañas.pnlPestañaAbogadosProcuradores.ETipo.ProcuradoresContrarios);
                    return;
                case pestañas.Juzgados:
                    pnlPestañaJuzgados.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaJuzgados.CargarDatos(contexto, inumexp, iyear);
                    // Removing the handler before adding it keeps exactly one subscription, even
                    // though this case runs each time the tab is reselected.
                    pnlPestañaJuzgados.CambioPrincipal -= OnCambioJuzgadoPrincipal;
                    pnlPestañaJuzgados.CambioPrincipal += OnCambioJuzgadoPrincipal;
                    return;
                case pestañas.Recobros:
                    pnlPestañaRecobros.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear);
                    return;
                case pestañas.RecobrosOpor:
                    // Setting RecargarSiempre makes the panel reload on every call instead of
                    // keeping earlier data.
                    pnlPestanaRecobros.RecargarSiempre = true;
                    // Looks up the client of this record; icodcli changes only when a first row
                    // exists and its codcliente is not DBNull, otherwise the earlier value stays.
                    datosCliente = Modelo.Factorias.Servicios.ServicioClientes.buscaricodcliPorInumexp(instancia, numEmpresa, inumexp, iyear);
                    if ((datosCliente.Rows.Count > 0) && (datosCliente.Rows[0]["codcliente"] != DBNull.Value))
                        this.icodcli = Convert.ToInt32(datosCliente.Rows[0]["codcliente"]);
                    // Receives the working year from AppContext and the user code from contexto,
                    // along with the client code found above.
                    pnlPestanaRecobros.CargarDatosExpediente(contexto, Comun.AppContext.AppContext.ejercicio, contexto.Codusu, icodcli,
                         inumexp, iyear, true);
                    return;
                case pestañas.Colaboradores:
                    pnlPestañaColaboradores1.CargarDatos(contexto, inumexp, iyear, true);
                    return;
                case pestañas.ExpedientesRelacionados:
                    pnlPestañaExpRelacionados.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaExpRelacionados.CargarDatosExpediente(contexto, inumexp, iyear, null);
                    return;
                case pestañas.SesionesFormativas:
                    pnlListaActuacionesSesionesFormativas.RecargarSiempre = true;
                    pnlListaActuacionesSesionesFormativas.actuacion = pnlListaActuaciones.Actuaciones.actuSesionFormativa;
                    pnlListaActuacionesSesionesFormativas.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    // The callback lets the grid push its current activity ids into
                    // pnlDatosPersonalizados whenever it changes them.
                    pnlListaActuacionesSesionesFormativas.EstablecerIdsClases = () => pnlDatosPersonalizados.IdsActuacionesExpediente = pnlListaActuacionesSesionesFormativas.ObtenerIdsActuacionesRejilla();
                    pnlListaActuacionesSesionesFormativas.CargarDatos(contexto, inumexp, iyear, true, false, false);
                    // Also copies the ids once right after loading, so the custom-data panel
                    // matches the grid before any callback fires.
                    pnlDatosPersonalizados.IdsActuacionesExpediente = pnlListaActuacionesSesionesFormativas.ObtenerIdsActuacionesRejilla();
                    return;
                case pestañas.HistorialExpediente:
                    
                    pnlListaAtuacionesExpediente.RecargarSiempre = true;
                    pnlListaAtuacionesExpediente.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    // Caps how many activities the history grid shows, using the application-wide
                    // limit.
                    pnlListaAtuacionesExpediente.LimiteActuacionesMostrar = AppContext.AppContext.LimiteActuacionesMostrar;
                    pnlListaAtuacionesExpediente.CargarDatos(contexto, inumexp, iyear, true, false, false);
                    return;
                case pestañas.PresupuestosTR:

                    // Initialization runs only on the first visit; later visits to this tab leave
                    // the already built panel untouched.
                    if (!pnlPestañaPresupuestosTR1.inicializado)
                    {

                        //Inicializamos el panel en vez de usar CargarDatos para que las columnas se generen a partir de la consulat y asi poder poner controles con dom
                        pnlPestañaPresupuestosTR1.HabilitarEdicion = editarExpCerrados;
                        pnlPestañaPresupuestosTR1.Inicializar(instancia, numEmpresa, operador, inumexp, iyear, configuracion);
                    }
                    return;

                case pestañas.Fases:
                    pnlPestañaFases.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaFases.CargarDatos(contexto, inumexp, iyear);
                    return;

                #region fichero libre
                // The free-file panels share one load call; the integer chooses which free file
                // they show: Notarias 2, BienesInmuebles 1, Vehiculos 4, Inmobiliarias 5,
                // Promotoras 3, FicheroLibre 7, FicheroLibre1 8, FicheroLibre2 9, FicheroLibre3
                // 10.
                case pestañas.Notarias:
                    pnlPestañaPersoX2.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaPersoX2.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPestañaPersoX2.CargarDatos(contexto, 2, inumexp, iyear);
                    return;
                case pestañas.BienesInmuebles:
                    pnlPestañaPersoX1.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaPersoX1.MostrarBotonesGrid = true;
                    // Unlike the other free-file tabs, this one shows grid buttons and reloads on
                    // every selection.
                    pnlPestañaPersoX1.RecargarSiempre = true; 
                    pnlPestañaPersoX1.CargarDatos(contexto, 1, inumexp, iyear);
                    return;
                case pestañas.Peritos:
                    pnlPeritos.HabilitarEdicion = editarExpCerrados;
                    pnlPeritos.CargarDatos(contexto, inumexp, iyear, true);
                    return;
                case pestañas.Compañias:
                    pnlPestañaCompañias.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaCompañias.verBtnIrAFicha = true;
                    pnlPestañaCompañias.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Compañía);
                    return;
                case pestañas.Organismos:
                    pnlPestañaOrganismos.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaOrganismos.CargarDatos(contexto, inumexp, iyear, true);
                    return;
                case pestañas.CompaniasSeguros:
                    pnlCompaniasSeguros.HabilitarEdicion = editarExpCerrados;
                    // This panel receives instancia, numEmpresa and operador separately, not
                    // contexto.
                    pnlCompaniasSeguros.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, true, true);
                    return;
                case pestañas.Pacientes:
                    pnlPacientesRelacionados.HabilitarEdicion = editarExpCerrados;
                    pnlPacientesRelacionados.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Paciente);
                    return;
                case pestañas.Alumnos:
                    pnlPestañaAlumnos.HabilitarEdicion = editarExpCerrados;
                    //en este caso tenemos que actualizar los colores de los indicadores por las reservas de plazas
                    pnlPestañaAlumnos.Actualizar = () => pnlIndicadoresExp.CargarDatos(expediente);

                    pnlPestañaAlumnos.CargarDatos(contexto, inumexp, iyear, ServicioClientes.tipoCliente.Alumno);
                    return;
                case pestañas.Embargos:
                    pnlPestañaEmbargos.CargarDatos(contexto, inumexp, iyear);
                    return;
                case pestañas.Colitigantes:
                    // Código para actualizar la pestaña de Colitigantes
                    pnlPestañaColitigantes.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaColitigantes.CargarDatos(contexto, inumexp, iyear);
                    return;
                case pestañas.Bancos:
                    //Código para actualizar la pestaña de Bancos
                    pnlPestañaBancos.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaBancos.CargarDatos(contexto, false, inumexp, iyear);
                    return;
                case pestañas.Voluntarios:
                    //Código para actualizar la pestaña de Voluntarios
                    pnlPestañaVoluntarios.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaVoluntarios.CargarDatos(contexto, inumexp, iyear,
                        ServicioClientes.tipoCliente.Voluntario);
                    return;
                case pestañas.Financiadores:
                    //Código para actualizar la pestaña de Financiadores
                    pnlPestañaFinanciadores.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaFinanciadores.CargarDatos(contexto, inumexp, iyear,
                        ServicioClientes.tipoCliente.Financiador);
                    return;
                case pestañas.Mascotas:
                    //Código para actualizar la pestaña de Mascotas
                    pnlPestañaMascotas.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaMascotas.CargarDatos(contexto, inumexp, iyear,
                        ServicioClientes.tipoCliente.MascotaTutor);
                    return;
                case pestañas.FicheroLibre1:
                    pnlPestañaPersoX8.HabilitarEdicion =
                        editarExpCerrados;
                    pnlPestañaPersoX8.EstiloBotonesGrid =
                        Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPestañaPersoX8.CargarDatos(contexto, 8, inumexp, iyear);
                    return;
                case pestañas.FicheroLibre2:
                    pnlPestañaPersoX9.HabilitarEdicion =
                        editarExpCerrados;
                    pnlPestañaPersoX9.EstiloBotonesGrid =
                        Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPestañaPersoX9.CargarDatos(contexto, 9, inumexp, iyear);
                    return;
                case pestañas.FicheroLibre3:
                    pnlPestañaPersoX10.HabilitarEdicion =
                        editarExpCerrados;
                    pnlPestañaPersoX10.EstiloBotonesGrid =
                        Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPestañaPersoX10.CargarDatos(contexto, 10, inumexp, iyear);
                    return;
                case pestañas.FicheroLibre:
                    pnlPestañaPersoX7.HabilitarEdicion =
                        editarExpCerrados;
                    pnlPestañaPersoX7.EstiloBotonesGrid =
                        Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPestañaPersoX7.CargarDatos(contexto, 7, inumexp, iyear);
                    return;
                case pestañas.GeneralInmuebles:
                    pnlPestañaGralInmuebles.HabilitarEdicion = editarExpCerrados;
                    // Receives the whole expediente object rather than its number and year.
                    pnlPestañaGralInmuebles.CargarDatos(instancia, numEmpresa, expediente);
                    return;
                case pestañas.Talleres:
                    pnlPestañaTalleres.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaTalleres.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPestañaTalleres.CargarDatos(contexto, inumexp, iyear);
                    return;
                case pestañas.Vehiculos:
                    pnlPestañaPersoX4.HabilitarEdicion = editarExpCerrados;
                    pnlPestañaPersoX4.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPestañaPersoX4.CargarDatos(contexto, 4, inumexp, iyear);
                    return;
                case pestañas.Inmobiliarias:
                    pnlInmobiliarias.HabilitarEdicion = editarExpCerrados;
                    pnlInmobiliarias.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlInmobiliarias.CargarDatos(contexto, 5, inumexp, iyear);
                    return;
                case pestañas.Promotoras:
                    pnlPromotoras.HabilitarEdicion = editarExpCerrados;
                    pnlPromotoras.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    pnlPromotoras.CargarDatos(contexto, 3, inumexp, iyear);
                    return;
                #endregion
                #region Planes de trabajo
                // Refreshes icodcli the same way as RecobrosOpor, but takes the user code from
                // AppContext.Codusu and stores it in codusu before loading.
                case pestañas.OportunidadesCliente:
                    this.pnlPestañaOportunidades.RecargarSiempre = true;
                    datosCliente = Modelo.Factorias.Servicios.ServicioClientes.buscaricodcliPorInumexp(instancia, numEmpresa, inumexp, iyear);
                    if ((datosCliente.Rows.Count > 0) && (datosCliente.Rows[0]["codcliente"] != DBNull.Value))
                        this.icodcli = Convert.ToInt32(datosCliente.Rows[0]["codcliente"]);
                    this.codusu = Comun.AppContext.AppContext.Codusu;
                    pnlPestañaOportunidades.CargarDatosExpediente(contexto, Comun.AppContext.AppContext.ejercicio, codusu, icodcli,
                         inumexp, iyear, true);
                    return;
                case pestañas.TareasCliente:
                    // Sets RecargarSiempre on pnlPestañaOportunidades, while the data load that
                    // follows goes to pnlPestanaOporcli.
                    this.pnlPestañaOportunidades.RecargarSiempre = true;
                    datosCliente = Modelo.Factorias.Servicios.ServicioClientes.buscaricodcliPorInumexp(instancia, numEmpresa, inumexp, iyear);
                    if ((datosCliente.Rows.Count > 0) && (datosCliente.Rows[0]["codcliente"] != DBNull.Value))
                        this.icodcli = Convert.ToInt32(datosCliente.Rows[0]["codcliente"]);
                    this.codusu = Comun.AppContext.AppContext.Codusu;
                    pnlPestanaOporcli.CargarDatosExpediente(contexto, Comun.AppContext.AppContext.ejercicio, codusu, icodcli,
                         inumexp, iyear, true);
                    return;
                #endregion
                #region debe estar al final para que tenga las pestañas cargadas antes
                case pestañas.Correos:
                    // Mail needs only the record number and year.
                    pnlPestanaCorreos.Inicializar(inumexp, iyear);
                    return;
                case pestañas.ResumenEconomico:
                    // Uses icodcli as already held, with no lookup here, so it carries whatever an
                    // earlier tab or load stored.
                    pnlResumenEconomico.Inicializar(contexto, icodcli, true, inumexp, iyear);
                    return;
                case pestañas.Pedidos:
                    pnlPestañaPedidos.RecargarSiempre = true;
                    datosCliente = Modelo.Factorias.Servicios.ServicioClientes.buscaricodcliPorInumexp(instancia, numEmpresa, inumexp, iyear);
                    if ((datosCliente.Rows.Count > 0) && (datosCliente.Rows[0]["codcliente"] != DBNull.Value))
                        this.icodcli = Convert.ToInt32(datosCliente.Rows[0]["codcliente"]);
                    this.codusu = Comun.AppContext.AppContext.Codusu;
                    pnlPestañaPedidos.CargarDatosExpediente(contexto, Comun.AppContext.AppContext.ejercicio, codusu, icodcli,
                         inumexp, iyear, true);
                    // Ends with break, not return, so control goes on to the personalized-tab
                    // check after the switch.
                    break;
                case pestañas.OtrosIntervinientes:
                    pnlOtrosIntervinientes.CargarDatos(contexto ,inumexp,iyear, false);
                    return;
                default:
                    // Tabs with no case of their own land here; the client lookup runs before the
                    // null check, but icodcli is set only when a page is selected.
                    datosCliente = Modelo.Factorias.Servicios.ServicioClientes.buscaricodcliPorInumexp(instancia, numEmpresa, inumexp, iyear);
                    if (tabPrincipal.SelectedTabPage != null) // excepción porque habia pestañas seleccionadas nulas
                    {

                        if ((datosCliente.Rows.Count > 0) && (datosCliente.Rows[0]["codcliente"] != DBNull.Value))
                            this.icodcli = Convert.ToInt32(datosCliente.Rows[0]["codcliente"]);

                        // Tab pages are told apart by name: names containing "pgTabDinam" load
                        // client-linked data for this record, and names containing "pgTabExpDinam"
                        // load record data with -1 as both number and year.
                        if (tabPrincipal.SelectedTabPage.Name.Contains("pgTabDinam"))
                            gestorPestañas.dinamPesManager.cargarDatosOpor(this.icodcli, tabPrincipal.SelectedTabPage.Name, inumexp, iyear);
                        if (tabPrincipal.SelectedTabPage.Name.Contains("pgTabExpDinam"))
                            gestorPestañas.dinamPesManager.cargarDatosExp(icodcli, tabPrincipal.SelectedTabPage.Name, -1 , -1);
                    }


                    break;
                #endregion
            }
            // Enum values above Personalizada mean a user-defined tab, and the raw number is
            // handed to the personalized-tab manager; for example, a value two above Personalizada
            // is passed through unchanged.
            int valor = Convert.ToInt32(this.PestañaSeleccionada);

            if (valor > Convert.ToInt32(pestañas.Personalizada))
                gestorPestañas.persoPesManager.SeleccionarPestaña(valor);

        }
        
        private void sincronizarPanelCombinados()
        {
            // Moves to the location page only when another page is showing.
            if (tabPrincipal.SelectedTabPage != pgEmplazamiento) tabPrincipal.SelectedTabPage = pgEmplazamiento;
        }

        /// <summary>
        /// Stores the new privacy level, which may be null, on the record and saves the whole
        /// record right away through the service.
        /// </summary>
        private void cambiarNivelSeguridad(short? valor)
        {
            expediente.inivelprivacidad = valor;
            ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, expediente);

        }

        private void MaximizarNota(object sender, EventArgs e)
        {

            // The sender must be a notes panel, since the cast fails for any other sender.
            Comun.Pestañas.pnlPestañaNotas notas = (Comun.Pestañas.pnlPestañaNotas)sender;
            // True only when the operator lacks the right to edit closed records and the state is
            // exactly "Cerrado"; the flag is passed to the enlarged-note dialog.
            bool noModificarBaja = !Comun.AppContext.AppContext.operador.bmodifExpBaja && expediente.estado == "Cerrado";
            NotaMaximizada frm = new NotaMaximizada(new string[] { notas.getTextoNotas() }, noModificarBaja,
                NotaMaximizada.getTituloVentana(), true, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Only on OK is the edited text written back to the panel; a cancelled dialog
                // leaves the notes as they were.
                notas.CargarDatos(frm.getTxtNota(), true, false);
            }
        }

        private void RecargarPestañaDocumentacion()
        {
            // Returns early once the form is disposed, so a late call does not touch its panels.
            if (IsDisposed) return;
            pnlPestañaDocumentacion.HabilitarEdicion = editarExpCerrados;
            pnlPestañaDocumentacion.CargarDatosExpediente(contexto, inumexp, iyear, true);
        }

        private bool PanelesNotasConCambios()
        {
            // Counts only visible notes panels, so a hidden panel with changes does not make this
            // true.
            return (pnlPestañaNotas1.Visible && pnlPestañaNotas1.NotasModificadas)
            || (pnlPestañaNotas2.Visible && pnlPestañaNotas2.NotasModificadas)
            || (pnlPestañaNotas3.Visible && pnlPestañaNotas3.NotasModificadas)
            || (pnlPestañaNotas4.Visible && pnlPestañaNotas4.NotasModificadas)
            || (pnlPestañaNotas5.Visible && pnlPestañaNotas5.NotasModificadas)
            || (pnlPestañaNotas6.Visible && pnlPestañaNotas6.NotasModificadas);
        }

        private void CargarDatosConfigBotones()
        {
            // Copies the saved history and accounts visibility settings onto the menu check marks.
            historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Exp;
            económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Exp;
        }
        
        private void GuardarDatosConfigBotones()
        {
            // Writes nothing unless one of the two change flags is set; when either is set, both
            // settings are updated in memory and saved through ServicioComun.
            if (!cambioConfigEconomico && !cambioConfigHisto)
            {
                return;
            }
            configuracion.setValorConfigVisualizacion("bVerHistorial_Exp", historialToolStripMenuItem.Checked);
            ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, historialToolStripMenuItem.Checked, "bVerHistorial_Exp");
            configuracion.setValorConfigVisualizacion("bVerEconomico_Exp", económicoToolStripMenuItem.Checked);
            ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, económicoToolStripMenuItem.Checked, "bVerEconomico_Exp");

        }
        private void CrearBotonCuentasSplit()
        {
            // Runs once: later calls find the split button already created and return.
            if (this.btnCuentasSplit != null) return;

            this.btnCuentasSplit = new MNSplitButton();
            this.btnCuentasSplit.Name = "btnCuentasSplit";
            this.btnCuentasSplit.Text = btnCuentas.Text;
            this.btnCuentasSplit.Click += btnCuentas_Click;
            this.btnCuentasSplit.Margin = new Padding(0, 0, 5, 0);
            this.btnCuentasSplit.Size = new System.Drawing.Size(90, 40);
            // The drop-down has two entries: one runs the same handler as the button, the other
            // prints the economic follow-up.
            this.btnCuentasSplit.SplitMenuStrip = Comun.Auxiliar.Disenho.CrearMenuDesplegable("mnuBtnCuentasSplit",
                new Dictionary<string, KeyValuePair<string, EventHandler>>()
                {
                    { "mnuIrAEconomico", new KeyValuePair<string, EventHandler>("Económico", (sender, args) => btnCuentas_Click(sender, args)) },
                    { "mnuSegEconomico", new KeyValuePair<string, EventHandler>("Seguimiento Económico", (sender, args) => ImprimirSeguimientoEconomico()) }
                });
            this.btnCuentasSplit.AllButtonAsSplitRegion = true;
            this.btnCuentasSplit.AutoSize = false;
            this.btnCuentasSplit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCuentasSplit.TabIndex = 4;

            pnlbtnizq.Controls.Add(this.btnCuentasSplit);
            // The split button takes the old button's child index before that button is removed,
            // so it keeps the old button's place in the panel.
            pnlbtnizq.Controls.SetChildIndex(this.btnCuentasSplit, pnlbtnizq.Controls.GetChildIndex(this.btnCuentas));
            pnlbtnizq.Controls.Remove(this.btnCuentas);
        }

        private void CrearBoton(string texto, string nombre, EventHandler metodo)
        {
            // Button names act as keys, so a second request with the same name is ignored and
            // keeps the first handler.
            if (botones.ContainsKey(nombre))
                return;
            DaltaVia_WinForms newBoton = new DaltaVia_WinForms
            {
                Name = nombre,
                Text = texto,
                TabIndex = ButtonTabIndex++
            };
            newBoton.Click += metodo;
            newBoton.Margin = new Padding(0, 0, 5, 0);
            newBoton.Size = new System.Drawing.Size(90, 40);
            botones.Add(nombre, newBoton);
            mostrarBoton(newBoton);
        }

        private void mostrarBoton(System.Windows.Forms.Control boton, bool mostrar = true)
        {
            // Adds the control only if missing, so the same method both shows and hides buttons;
            // passing false hides a button without removing it.
            if (!pnlbtnizq.Controls.Contains(boton))
                pnlbtnizq.Controls.Add(boton);
            boton.Visible = mostrar;
        }


        public void tareaEliminada(object sender, int codopor) {
            // Drops the deleted task's code from the general-data panel's list of codes tied to
            // the record type.
            if(pnlDatosGeneralesExp.icodOporPorTipoExp.Contains(codopor))
            {
                pnlDatosGeneralesExp.icodOporPorTipoExp.Remove(codopor);
            }
        }
        public void tipoExpCambiado(object sender, bool comprobarIcodcli)
        {
            if(comprobarIcodcli)
            {
                // When the new record type has related tasks, the message and client picker repeat
                // until the record has a client; cancelling the picker just shows them again.
                while (expediente.codcliente == null)
                {
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo("Este tipo de {0} tiene tareas relacionadas. Es necesario seleccionar un cliente.",
                        AppContext.AppContext.EtiquetasIni.ExpTitulo2);
                    frmSeleccionarFicha frmbudCli = new frmSeleccionarFicha(AppContext.AppContext.ContextoUsu, frmSeleccionarFicha.tipoSeleccion.SoloClientes,
                        false, false, -1, false, false);
                    if (frmbudCli.ShowDialog() == DialogResult.OK)
                        expediente.codcliente = frmbudCli.icodcliSeleccionado;
                }
            } else if (_pnlPestanaOporcli != null)
            {
                // Without the client check, only the client-tasks panel is reloaded, and only if
                // it has been created.
                _pnlPestanaOporcli.recargarTabla();
            }
        }
  
        private void IrAFichaCuentas()
        {
            // Returns without action when the number or year is negative.
            if ((inumexp < 0) || (iyear < 0)) return;

            // With the app setting TempActivarEconomicoDELPHI equal to "1", the accounts are
            // opened through EnviarDatos instead of the frmEconomico form.
            if (ConfigurationManager.AppSettings["TempActivarEconomicoDELPHI"] == "1")
            {
                EnviarDatos.irACuentas(operador, inumexp, numEmpresa, iyear);
                return;
            }

            frmEconomico frm = frmEconomico.CrearFormEconomico(contexto, inumexp, iyear);
            // The form is opened through the single-window helper rather than shown directly.
            Comun.Clientes.Auxiliar.GestionVentanas.AbrirVentanaUnica(frm);
        }

        private void AbrirNotas(object sender, EventArgs e)
        {

            Comun.Pestañas.pnlPestañaNotas notas = (Comun.Pestañas.pnlPestañaNotas)sender;
            frmArchivarNotas frmNotas = new frmArchivarNotas();
            // The archive dialog receives the panel's current text along with the record's user
            // code, number and year.
            frmNotas.Inicializar(instancia, numEmpresa, notas.getTextoNotas(), expediente.codsubusu, expediente.inumexp, expediente.iyear);
            if (frmNotas.ShowDialog() == DialogResult.OK)
            {
                // The panel name picks which notes field to clear; a name outside the six listed
                // clears nothing, but the template step and reload below still run.
                switch (notas.Name)
                {
                    case "pnlPestañaNotas1":
                        expediente.notas = string.Empty;
                        break;
                    case "pnlPestañaNotas2":
                        expediente.notas2 = string.Empty;
                        break;
                    case "pnlPestañaNotas3":
                        expediente.notas3 = string.Empty;
                        break;
                    case "pnlPestañaNotas4":
                        expediente.notas4 = string.Empty;
                        break;
                    case "pnlPestañaNotas5":
                        expediente.notas5 = string.Empty;
                        break;
                    case "pnlPestañaNotas6":
                        expediente.notas6 = string.Empty;
                        break;

                }
                ServicioExpedientes.AsignarNotasPlantilla(instancia, numEmpresa, configuracion, expediente); // Habia que coger si en el historial habia añadido una plantilla
                // Reloads the notes panels from the record after clearing and template assignment.
                CargarDatosNotas();
            }
        }

        private void RefrescarTrasCierreHistorial(object sender, FormClosedEventArgs e)
        {
            // Refreshes the budget totals only when that panel is visible and already built.
            if (pnlPestañaPresupuestosTR1.Visible && pnlPestañaPresupuestosTR1.inicializado) pnlPestañaPresupuestosTR1.RefrescarTotales(); 
                //las actuaciones pueden tener datos de trad que afectan la pestañatrad
        }
        #endregion


        private void frmEditarExpediente_Load(object sender, EventArgs e)
        {
            // Setup, button visibility and bulk-creation settings come before CargarDatos, so the
            // data load finds the form configured.
            Inicializar();
            MostrarOcultarBotones();
            ConfigurarCreacionEnBloque();
            CargarDatos();
        }


        private void frmEditarExpediente_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so cursor placement and history positioning act on loaded
            // data.
            PosicionarCursor();
            this.PosicionarEnHistorial();
        }

    }
}
