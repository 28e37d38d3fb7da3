using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.Oportunidades.Paneles;
using Comun.WhatsApp;
using Controles;
using Controles.IxraLix;
using Florentis;
using Modelo;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Servicios.ServicioCobros;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Modelo.Gestor.ModulosControl;
using Factorias = Modelo.Factorias;

namespace Comun.Acciones_Rápidas
{
    /// <summary>
    /// Quick actions started from module headers. Each public method loads its own record and shows
    /// a warning or an info message instead of throwing when the record is missing or already in
    /// the requested state.
    /// </summary>
    public static class AuxAccionesRapidas
    {
        //enum para entender las acciones rapidas
        public enum AccionRapida
        {
            CambiarEtapa,
            MailAcceptDocumento,
            MailAcceptCorreo,
            FirmarCertificadoDigital,
            FirmarWacom,
            FirmarTablet,
            CobrarTarjetaCorreo,
            CobrarTarjetaWhatsapp,
            Correo,
            CorreoPlantilla,
            Whatsapp,
            CambiarEstadoCobro,
            CambiarEstadoIFactura,
            CambiarCampoEstadoProforma,
            ConfirmacionCorreo,
            ConfirmacionWhatsapp,
        }

        // al meter una nueva accion rapida:
        // antes de empezar meter la accion en el enum ModulosControl.enumAccionesRapidas
        // meter en el enum de AccionesRapidas el nombre de la acción rapida
        // crear el método del botón AccRap
        // lo mismo con el header del modulo pero aquí se puede usar la misma accion rapida
        // indicar todos los módulos que son compatibles con esta acción
        //   hay dos sitios donde hay que indicarlo, en este fichero en ModulosAccionesRapidas y en Modelo.Servicio.GestorAccionesRapidas en EsMasivo
        // código de la acción rapida:
        //   si se hace con el botón, os creáis la acción propia (necesitaréis ver que tipo de módulo se recibe y que tipo de documento son,
        //   para ello usar los métodos: DevolverTipoContacto y DevolverTipoDocumento que cogen el modulo y te reciben el tipo asociado al contacto y el documento
        //   la otra forma es contextual, para esto os hace falta el evento del programador que os avisa con el código y el tipo de documento, con esto ya es fácil hacer la funcionalidad pertinente
        // no se pueden lanzar varias acciones rapidas de diferentes tipos a la vez, por ello habrá que fraccionarlas
        // Puede ser que se cierre el módulo al lanzar la acción rápida, en este caso, al ser un chequeo externo, habrá que llamar a otro controlador de sincronización

        /// <summary>
        /// mapea la lista de ModelosControl a la de accionesrapidas para poder usarlas por el contexto
        /// </summary>
        public static ModulosControl[] ModulosAccionesRapidas;

        /// <summary>
        /// crea un boton que podemos meter en la cabecera de los módulos
        /// </summary>
        /// <param name="texto"></param>
        /// <param name="color"></param>
        /// <param name="click"></param>
        /// <returns></returns>
        public static DaltaVia_WinForms CrearBoton(string texto, Color color, EventHandler click)
        {
            DaltaVia_WinForms boton = new DaltaVia_WinForms();
            boton.Estilo = DaltaVia_WinForms.EEstilo.blanco;

            string espacios = string.Empty;
            // White means no colour marker: no dot is drawn and no padding is added. Any other
            // colour gets a 10x10 dot plus two leading spaces so the text doesn't touch the image.
            if (color != Color.White)
            {
                espacios = "  ";
                boton.Image = new Bitmap(Imagenes.CrearImagenCirculo(color, false), new Size(10, 10));
            }

            boton.ImageAlign = ContentAlignment.MiddleLeft;
            boton.Text = string.Format("{0}{1}", espacios, texto);
            boton.TextAlign = ContentAlignment.MiddleCenter;
            boton.TextImageRelation = TextImageRelation.ImageBeforeText;
            boton.Dock = DockStyle.Left;
            boton.AutoSize = true;
            // A width of 0 leaves the width unlimited while the height stays at its current value,
            // so AutoSize can only grow the button sideways to fit the text.
            boton.MaximumSize = new Size(0, boton.Height);
            boton.ForeColor = Color.Black;

            boton.FlatAppearance.MouseOverBackColor = DaltaVia_WinForms.azul_claro;

            // A null handler is allowed and gives a button that does nothing when clicked.
            if (click != null)
                boton.Click += click;

            return boton;
        }

        /// <summary>
        /// metodo que mueve el estado de la oportunidad
        /// </summary>
        /// <param name="numEmpresa">codigo de la empresa</param>
        /// <param name="configuracion">configuracion de la empresa</param>
        /// <param name="icodopor">codigo de la oportunidad</param>
        /// <param name="etapa">la etapa a la que se quiere ir</param>
        /// <returns>no retorna nada</returns>
        public static async Task CambiarEtapa(int numEmpresa, config configuracion, int icodopor, string etapa)
        {
            // Instance and operator come from the global application context, not from the caller.
            string instancia = AppContext.AppContext.instancia;
            Operador operador = AppContext.AppContext.operador;

            // buscar la oportunidad
            oporcli oportunidad = Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor, false);
            if (oportunidad == null)
            {
                MessageBoxHelper.ShowWarning("Oportunidad no encontrada");
                return;
            }

            // si son las mismas etapas no hacer nada 
            if (oportunidad.etapa == etapa)
                return;

            // cambiar la etapa
            string tabla = string.Empty;
            ServicioOportunidades.TipoOportunidad tipo = oportunidad.Tipooportunidad;
            // The opportunity type selects the table name passed to CambiarEstadoSegunEtapa. For
            // any type not listed, tabla stays empty.
            switch (tipo)
            {
                case ServicioOportunidades.TipoOportunidad.Productos:
                    tabla = "oporcli";
                    break;
                case ServicioOportunidades.TipoOportunidad.Servicios:
                    tabla = "oporcliserv";
                    break;
                case ServicioOportunidades.TipoOportunidad.Pedidos:
                    tabla = "oporclipedido";
                    break;
                case ServicioOportunidades.TipoOportunidad.cliprevcobro:
                    tabla = "oporclirecobro";
                    break;
            }

            // The new stage is set on the object before the state is worked out, because
            // CambiarEstadoSegunEtapa receives the opportunity itself.
            oportunidad.etapa = etapa;
            string nuevoEstado = pnlDatosGeneralesOportunidad.CambiarEstadoSegunEtapa(instancia, numEmpresa, tabla, oportunidad, etapa, tipo);
            // This runs before estado is stored on the object, so it gets the new state as an
            // argument rather than reading it from the opportunity.
            pnlDatosGeneralesOportunidad.CubrirFechaCierreOportunidad(nuevoEstado, oportunidad);

            oportunidad.estado = nuevoEstado;
            Factorias.Servicios.ServicioOportunidades.ActualizarOportunidad(instancia, numEmpresa, configuracion, oportunidad);

            // crear actuacion, excepto para oportunidades de pedido
            if (tipo != ServicioOportunidades.TipoOportunidad.Pedidos)
            {
                // obtener contacto
                if (frmEditarOportunidad.CrearActuacionActivado(tipo, configuracion))
                {
                    contacto contacto = BuscarContacto(instancia, numEmpresa, oportunidad);
                    await frmEditarOportunidad.CrearActuacionOportunidad(instancia, numEmpresa, operador, configuracion, tipo, oportunidad, oportunidad.etapa, contacto);
                }
            }
        }

        /// <summary>
        /// metodo que cambia el estado de la previsión de cobro
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="idprevision">el id de la previsión</param>
        /// <param name="estado">el estado hacia el que se quiere mover</param>
        /// <returns>no retorna nada</returns>
        public static async Task CambiarEstadoCobro(ContextoUsu contexto, int idprevision, string estado)
        {
            prevcobros cobro = Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(contexto.instancia, contexto.numEmpresa, idprevision, false);
            if (cobro == null)
            {
                MessageBoxHelper.ShowWarning("Previsión no encontrada");
                return;
            }

            // The state text must match one of these labels exactly. Any other value does nothing
            // and shows no message. The labels here are masculine, while CambiarEstadoIFactura
            // expects the feminine forms.
            switch (estado)
            {
                case "No Cobrado":
                    await EstadoNoCobrado(contexto, cobro);
                    break;
                case "Cobrado":
                    await EstadoCobrado(contexto, cobro);
                    break;
                case "Impagado":
                    await EstadoImpagado(contexto, cobro);
                    break;
                case "Vuelto a Cobrar":
                    // Both "Vuelto a Cobrar" and "Impagado Definitivo" go through the same path
                    // and differ only in the tipoimpago text they set.
                    await EstadoVueltoCobrar(contexto, cobro, "Vuelto a cobrar");
                    break;
                case "Impagado Definitivo":
                    await EstadoVueltoCobrar(contexto, cobro, "Perdido definitivo");
                    break;
            }
        }

        /// <summary>
        /// metodo para saber el estado de la previsión de cobro
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="ifactura"></param>
        /// <returns>devuleve la previsión de cobro asociada a la ifactura</returns>
        private static prevcobros ObtenerPrevisionIFactura(ContextoUsu contexto, IFactura ifactura)
        {
            DataTable datos;

            facturas factura = null;
            proforma proforma = null;
            int inumcliprov;
            ClaseCuenta tipo;

            if (ifactura is facturas)
            {
                factura = (facturas)ifactura;
                datos = Factorias.Servicios.ServicioCobros.obtenerPrevisionesCobro(contexto.instancia, contexto.numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie);
            }
            else
            {
                // Anything that is not a facturas is treated as a proforma. Any other IFactura
                // type throws InvalidCastException here.
                proforma = (proforma)ifactura;
                // Proformas are looked up without a series and by their tipoprof, unlike invoices,
                // which use their serie.
                datos = Factorias.Servicios.ServicioCobros.obtenerPrevisionesCobro(contexto.instancia, contexto.numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, null, proforma.tipoprof);
            }

            // No forecasts gives null. Exactly one is reloaded by its id. With several, the user
            // has to choose one, and only for customer documents.
            if (datos == null || datos.Rows.Count == 0)
                return null;
            else if (datos.Rows.Count == 1)
            {
                // solo tenemos una prevision
                int idPrevision = Convert.ToInt32(datos.Rows[0]["id"]);
                return Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(contexto.instancia, contexto.numEmpresa, idPrevision, false);
            }

            // tenemos varias previsiones
            //  si no es de cliente no devolvemos ninguna
            if (ifactura.origen != "cli")
                return null;

            //obtenemos el tipo de la cuenta y el código del cliente
            if (factura != null)
            {
                // An invoice without inumexp looks up customer -1.
                inumcliprov = factura.inumexp ?? -1;
                tipo = ClaseCuenta.OFICIAL;
            }
            else
            {
                inumcliprov = proforma.inumexp;
                // The proforma's tipoprof value is used directly as the account class for the
                // selection form.
                tipo = (ClaseCuenta)proforma.tipoprof;
            }

            clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, inumcliprov, true);

            //mostramos el formulario de los masivos de cobro y pago
            using (frmCobros frmCobros = new frmCobros(contexto, ifactura, AppContext.AppContext.ejercicio, tipo, cliente))
            {
                frmCobros.ModoSeleccionCobro = true;
                frmCobros.ShowDialog();

                // The result is whatever the modal form leaves selected, so the caller has to
                // handle null.
                return frmCobros.CobroSeleccionado;
            }
        }

        #region Cambios de estado cobro

        /// <summary>
        /// These handlers contain no await, so they run to completion on the caller's thread,
        /// dialogs included, and return an already finished Task.
        /// </summary>
        private static async Task EstadoNoCobrado(ContextoUsu contexto, prevcobros prevision)
        {
            // The unpaid flag is checked before the collected flag, so a forecast with both flags
            // set goes through the unpaid path.
            if (prevision.impagado == 1)
            {
                //cargamos un impago
                AuxCobros auxCobros = new AuxCobros(contexto, false, null);
                auxCobros.Impagado(prevision, null, contexto.configuracion, AppContext.AppContext.Codusu);
            }
            else if (prevision.cobrado == 1)
            {
                //cargamos un cobro
                AuxCobros auxCobros = new AuxCobros(contexto, false, null);
                // The factura flag is passed as a bool (1 means true). The returned formacobro
                // value is not used.
                auxCobros.Cobrar(prevision, out bool formacobro, ClaseCuenta.NoConstar, prevision.factura == 1);
            }
            else
                MessageBoxHelper.ShowInfo("El estado de este cobro ya es No Cobrado");
        }
        private static async Task EstadoCobrado(ContextoUsu contexto, prevcobros prevision)
        {
            // Unlike EstadoNoCobrado, an already collected forecast is reported and left
            // unchanged.
            if (prevision.cobrado == 1)
                MessageBoxHelper.ShowInfo("El estado de este cobro ya es Cobrado");
            else
            {
                //cargamos un cobro
                AuxCobros auxCobros = new AuxCobros(contexto, false, null);
                auxCobros.Cobrar(prevision, out bool formacobro, ClaseCuenta.NoConstar, prevision.factura == 1);
            }
        }
        private static async Task EstadoImpagado(ContextoUsu contexto, prevcobros prevision)
        {
            if (prevision.impagado == 1)
            {
                MessageBoxHelper.ShowInfo("El estado de este cobro ya es Impagado");
                return;
            }

            //cargamos un impago
            AuxCobros auxCobros = new AuxCobros(contexto, false, null);
            auxCobros.Impagado(prevision, null, contexto.configuracion, AppContext.AppContext.Codusu);
        }
        private static async Task EstadoVueltoCobrar(ContextoUsu contexto, prevcobros prevision, string tipoimpago)
        {
            //creamos un impago para poder modificar el tipo de impagado
            if (prevision.impagado != 1)
            {
                //cargamos un impago
                AuxCobros auxCobros = new AuxCobros(contexto, false, null);
                auxCobros.Impagado(prevision, null, contexto.configuracion, AppContext.AppContext.Codusu);
            }

            // The flag is read again after Impagado, so the state form only opens if the forecast
            // now counts as unpaid.
            if (prevision.impagado == 1)
            {
                if (Factorias.Servicios.ServicioCobros.EsEstaodImpagadoModificable(prevision, out string mensaje))
                {
                    // The requested type is set on the in-memory forecast before the form is
                    // created, so the form starts from that value.
                    prevision.tipoimpago = tipoimpago;

                    using (frmCambiarEstadoImpagado frmCambiarEstadoImp = new frmCambiarEstadoImpagado(contexto.instancia, contexto.numEmpresa, contexto.configuracion, prevision))
                    {
                        frmCambiarEstadoImp.ShowDialog();
                    }
                }
                else
                    MessageBoxHelper.ShowInfo(mensaje);
            }
        }

        #endregion

        /// <summary>
        /// metodo que cambia el estado de la ifactura
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="factura">la ifactura</param>
        /// <param name="estado">estado a donde se quiere mover</param>
        /// <returns></returns>
        public static async Task CambiarEstadoIFactura(ContextoUsu contexto, IFactura factura, string estado)
        {
            prevcobros cobro = ObtenerPrevisionIFactura(contexto, factura);
            if (cobro == null)
            {
                MessageBoxHelper.ShowWarning("No se ha encontrado ninguna previsión de cobro");
                return;
            }

            // The feminine labels here lead to the same handlers as the masculine labels in
            // CambiarEstadoCobro. "Vuelto a Cobrar" is the same in both.
            switch (estado)
            {
                case "No Cobrada":
                    await EstadoNoCobrado(contexto, cobro);
                    break;
                case "Cobrada":
                    await EstadoCobrado(contexto, cobro);
                    break;
                case "Impagada":
                    await EstadoImpagado(contexto, cobro);
                    break;
                case "Vuelto a Cobrar":
                    await EstadoVueltoCobrar(contexto, cobro, "Vuelto a cobrar");
                    break;
                case "Impagada Definitivo":
                    await EstadoVueltoCobrar(contexto, cobro, "Perdido definitivo");
                    break;
            }
        }

        /// <summary>
        /// metodo que cambia el estado de la IFactura del propio documento
        /// </summary>
        /// <param name="numEmpresa"></param>
        /// <param name="configuracion"></param>
        /// <param name="ifactura">ifactura</param>
        /// <param name="estado">estado a cambiar</param>
        /// <returns></returns>
        public static async Task CambiarCampoEstadoProforma(int numEmpresa, config configuracion, IFactura ifactura, string estado)
        {
            string instancia = AppContext.AppContext.instancia;
            Operador operador = AppContext.AppContext.operador;

            // The direct cast requires the caller to pass a proforma. Any other IFactura throws
            // InvalidCastException.
            proforma prof = (proforma)ifactura;
            prof.estado = estado;

            // Proformas are keyed by year, number, codsubusu and tipoprof, so these must not
            // change between loading and saving.
            Factorias.Servicios.ServicioFacturacion.actualizarProforma(instancia, numEmpresa, prof.yearfact, prof.inumfactura, prof.codsubusu, prof.tipoprof, prof);
        }
        /// <summary>
        /// busca el contacto que se tiene que usar en una actuación
        /// </summary>
        /// <param name="instancia">instancia</param>
        /// <param name="numEmpresa">numero de empresa</param>
        /// <param name="oportunidad">oportunidad de origen (cuentas o oportunidades)</param>
        /// <returns>retorna el contacto</returns>
        public static contacto BuscarContacto(string instancia, int numEmpresa, oporcli oportunidad)
        {
            contacto contacto = null;
            // Only a positive contact code is looked up. An opportunity with no code returns null
            // without checking the customer.
            if (oportunidad.codContacto != null && oportunidad.codContacto > 0)
            {
                contacto = Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, oportunidad.codContacto.Value);
                // The customer's own contact is used only when the opportunity's contact code
                // points to a contact that cannot be found.
                if (contacto == null)
                {
                    // buscar cliente 
                    clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, oportunidad.icodcli);
                    // buscar contacto
                    if (cliente != null && cliente.codcontacto != null && cliente.codcontacto > 0)
                        contacto = Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, cliente.codcontacto.Value);
                }
            }

            return contacto;
        }
    }
}
