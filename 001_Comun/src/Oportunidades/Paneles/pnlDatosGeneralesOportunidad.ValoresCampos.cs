/*
 * Reads and writes the values shown in an opportunity's general-data panel, keyed by
 * CamposFichaOportunidad through the controles dictionary of MNCampo wrappers. Combo options and
 * product autocomplete data are loaded from services on first use and cached in fields, the
 * autocomplete data per opportunity type. Setup picks the VAT and, for a new opportunity, fills
 * the hour, date and creator. A chosen predefined product pushes its defaults into the visible
 * fields. Before saving, GuardarDatosDeCamposNoVisibles copies into the oporcli entity the values
 * that have no visible control, such as state, user, closing date, creator and economic figures,
 * while other helpers fill linked client or file fields, the next action, time indicators and
 * recovery balances.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using static Modelo.DAOs.PreviCliXDao.PreviCliXDaoSqlServer;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.AppContext;
using Controles;
using Controles.IxraLix;
using Comun.Oportunidades.Pestañas;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;
using static Modelo.Configuracion.Visualizacion;
using static Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad;

namespace Comun.Oportunidades.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGeneralesOportunidad: UserControl
    {
        /// <summary>
        /// Filters the cached combo-values table down to the options for one field in the panel's
        /// current state. The table is loaded only on first use or when forzarRecarga is true, and
        /// every later call reuses it. A row matches when its campo equals the field name, ignoring
        /// case, and its estado equals _estado. Rows with an empty estado count only while _estado
        /// is ESTADO_DEFECTO. Returns an empty list when nothing matches.
        /// </summary>
        private List<string> ObtenerValoresPorEstado(string campo, bool forzarRecarga = false)
        {
            if (ComboValores == null | forzarRecarga)
                ComboValores = ServicioComun.obtenerDatosComboValores(_instancia, _tablaCombovalores);
            List<string> valores = new List<string>();
            foreach (DataRow iteracion_loopVariable in ComboValores.Rows)
            {
                var fila = iteracion_loopVariable;
                if (campo.Equals(fila["campo"] as string, StringComparison.CurrentCultureIgnoreCase))
                {
                    // For example, with _estado equal to ESTADO_DEFECTO, a row for this field with
                    // an empty estado is offered as an option. The same row is skipped in any
                    // other state.
                    if (_estado.Equals(fila["estado"] as string, StringComparison.CurrentCultureIgnoreCase) | (_estado == ESTADO_DEFECTO && fila["estado"].ToString() == ""))
                        valores.Add(fila["valor"].ToString());
                }
            }
            return valores;
        }
        /// <summary>
        /// Returns the wrapper registered for the field, or null when the panel has no control for
        /// it. The callers below use that null to skip fields that are not shown.
        /// </summary>
        public MNCampo ObtenerCampo(CamposFichaOportunidad campo)
        {
            return controles.ContainsKey(campo) ?
                controles[campo] : null;
        }

        /// <summary>
        /// Builds two caches once per opportunity type: an autocomplete list and a map from the
        /// displayed text to the product code. Both dictionaries are created on the first call and
        /// filled together, so they always hold the same types. A type that is already present is
        /// not reloaded.
        /// </summary>
        private void CargarProductosAutocompletado()
        {
            if (_DescripcionesAutocompletado == null)
                _DescripcionesAutocompletado = new Dictionary<TipoOportunidad, Dictionary<string, int>>();

            if (_TextosBusquedaDescripcion == null)
                _TextosBusquedaDescripcion = new Dictionary<TipoOportunidad, AutoCompleteStringCollection>();


            if (!_DescripcionesAutocompletado.ContainsKey(tipoOportunidad))
            {
                Dictionary<string, int> productos = new Dictionary<string, int>();
                AutoCompleteStringCollection cadenas = new AutoCompleteStringCollection();
                int? idTipoExpediente = null;
                // Type 0 and General pass null, so products are not filtered by expedient type.
                // Any other type passes its numeric value.
                if (tipoOportunidad != 0 && tipoOportunidad != TipoOportunidad.General)
                    idTipoExpediente = (int)tipoOportunidad;

                var datos = ServicioProductos.obtenerTodosLosProductosHabilitados(_instancia, _numEmpresa, idTipoExpediente);
                foreach (DataRow r in datos.Rows)
                {
                    string nombre = Convert.ToString(r["nombre"]);
                    string tipo = Convert.ToString(r[TIPO_COMBOVALORES]);
                    // Appends the type in parentheses when it is not empty. For example, nombre
                    // "Alta" with tipo "Anual" shows "Alta (Anual)". An empty tipo becomes null,
                    // and formatting null adds nothing, so only "Alta" is shown.
                    tipo = (Modelo.Conversores.Cadenas.strVacio(tipo) == false ? string.Format(" ({0})", tipo) : null);
                    string cadena = string.Format("{0}{1}", nombre, tipo);     // Lo que se mostrará en el AutoCompletar

                    // The first product with a given display text wins. Later duplicates are
                    // neither listed nor mapped, so a chosen text always resolves to a single
                    // product code.
                    if (!productos.ContainsKey(cadena))     // Puede darse el caso de que la clave ya exista
                    {
                        cadenas.Add(cadena);
                        productos.Add(cadena, Convert.ToInt32(r["icodproducto"]));
                    }
                }

                // Both caches are added only after the loop, which keeps them in step. Adding the
                // same type twice would throw, and the ContainsKey check above prevents that.
                _TextosBusquedaDescripcion.Add(tipoOportunidad, cadenas);
                _DescripcionesAutocompletado.Add(tipoOportunidad, productos);
            }
        }
        /// <summary>
        /// Applies a predefined product's defaults. It sets the product code on Oportunidad and
        /// records the user: the product's subusu, or else the logged user. It selects the type
        /// combo, then walks every visible field and fills it from the product. Fields without a
        /// control are not in controles, so nothing is written for them.
        /// </summary>
        private void CargarProductoPredefinido(productos pred)
        {
            Oportunidad.icodpro = pred.icodproducto;
            // _usuario is later copied into the entity by CubrirUsuario when the panel has no user
            // control.
            _usuario = (pred.subusu != null ? pred.subusu : Comun.AppContext.AppContext.Codusu);

            if (!string.IsNullOrEmpty(pred.tipo))
            {
                var m = ObtenerMNCampo(CamposFichaOportunidad.TipoCombo);
                if (m != null)
                    ((ComboBox)m.CampoCombo).SelectedItem = pred.tipo;
            }

            foreach (KeyValuePair<CamposFichaOportunidad, MNCampo> c in controles)
            {
                var mnCampo = c.Value;
                switch (c.Key)
                {
                    case CamposFichaOportunidad.Descripcion:
                        ((Control)mnCampo.CampoAutoCompletado).Text = pred.nombre;
                        break;
                    case CamposFichaOportunidad.fuente:
                        if (!string.IsNullOrEmpty(pred.fuente))
                            ((ComboBox)mnCampo.CampoCombo).SelectedItem = pred.fuente;
                        break;
                    case CamposFichaOportunidad.etapa:
                        if (!string.IsNullOrEmpty(pred.etapa))
                            ((ComboBox)mnCampo.CampoCombo).SelectedItem = pred.etapa;
                        break;
                    case CamposFichaOportunidad.Informacion:
                        ((Control)mnCampo.CampoTexto).Text = pred.referencia;
                        break;
                    case CamposFichaOportunidad.Previsord:
                        // The price is copied only while the order forecast is still zero, so an
                        // amount the user has already typed is kept.
                        if (mnCampo.CampoNumeroNoEntero.DecimalValue == (decimal)0)
                            mnCampo.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(pred.precio);
                        break;
                    case CamposFichaOportunidad.usuario:
                        // A product user of 0 counts as no user, and the logged user is used
                        // instead. If that is also 0, the field is left unchanged.
                        if (pred.subusu != null && ((long)pred.subusu) != 0L)
                            EstablecerUsuarioOportunidad((int)pred.subusu, mnCampo);
                        else if (Comun.AppContext.AppContext.Codusu != 0)
                            EstablecerUsuarioOportunidad(Comun.AppContext.AppContext.Codusu, mnCampo);
                        break;
                    case CamposFichaOportunidad.TipoNumero:
                        ((Control)mnCampo.CampoNumero).Text = pred.puntos + "";
                        break;
                    case CamposFichaOportunidad.TiempoPrevisto:
                        mnCampo.CampoTiempo.TotalSeconds = pred.tiempoPrevisto;
                        break;
                    case CamposFichaOportunidad.ColorCombo:
                        if (pred.backcolor != null)
                            mnCampo.CampoColor.SelectedValue = Modelo.Conversores.Colores.DelphiIntColorToColor((int)pred.backcolor, false, true);
                        break;
                    case CamposFichaOportunidad.Orden:
                        if (pred.orden != null)
                            mnCampo.CampoNumero.Text = ((int)pred.orden).ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// Handles a product choice. It refreshes the commission type combo first, then raises
        /// PredefinidaCambiada with the product code so listeners can load that product.
        /// </summary>
        private void CambiarProductoSeleccionado(object sender, productos producto)
        {
            CambiarValorComboTipoComision();
            var args = new ProductoEventArg
            {
                codProducto = producto.icodproducto
            };
            PredefinidaCambiada(sender, args);
        }
        /// <summary>
        /// Sets the user field and links the user to the opportunity. With in-memory concepts the
        /// code is kept on the entity; otherwise the link is written at once through the service.
        /// The control always gets the code as its internal value and the user's name as its text,
        /// or null text when the user is not found.
        /// </summary>
        private void EstablecerUsuarioOportunidad(int icodusu, MNCampo campo)
        {
            // Si el alta de Oportunidades se está realizando en conjunto con la del Cliente o Gestor
            // asegurarse de que existirá el registro del usuario en la tabla "usuarioexpediente",
            // (la clave principal de esa tabla es el Número del Expediente que NO se puede saber antes de haberla guardado)

            // De esta forma además se evita tener registros innecesarios en la BD.
            if (Oportunidad != null)
            {
                if (_esconceptosEnMemoria)
                    ((IOpor)Oportunidad).icodusu = icodusu;
                else
                    ServicioOportunidades.crearUsuarioOportunidad(_instancia, _numEmpresa, Oportunidad.icodopor, icodusu);
            }

            campo.CampoTexto.ValorInterno = icodusu;
            ((Control)campo.CampoTexto).Text = ServicioUsuarios.obtenerUsuario(_instancia, _numEmpresa, icodusu)?.nombre;
        }
        /// <summary>
        /// Reads a field's current value in the type its control holds: text for the description,
        /// type and stage, decimal for the two forecast amounts, and double for units. Returns null
        /// when the field has no control, and an empty string for any field not listed here.
        /// </summary>
        public object ObtenerValor(CamposFichaOportunidad campo)
        {
            MNCampo mnCampo = ObtenerCampo(campo);
            if (mnCampo == null)
                return null;

            switch (campo)
            {
                case CamposFichaOportunidad.Descripcion:
                    return ((Control)mnCampo.CampoAutoCompletado).Text;
                case CamposFichaOportunidad.prevision:
                case CamposFichaOportunidad.Previsord:
                    // 2020.10.15 Se cambia el servicio a DecimalValue por precisión, ya que hay usos donde 
                    // se puede lanzar el recalculate() más de una vez y perder precisión.
                    return mnCampo.CampoNumeroNoEntero.DecimalValue;
                case CamposFichaOportunidad.unidades:
                    return mnCampo.CampoNumeroNoEntero.DoubleValue;
                case CamposFichaOportunidad.TipoCombo:
                case CamposFichaOportunidad.etapa:
                    return ((Control)mnCampo.CampoCombo).Text;
            }
            return "";
        }
        /// <summary>
        /// Writes through MNCampo.Valor, which hands the value to the wrapped control. Fields
        /// without a control are ignored without error.
        /// </summary>
        public void EstablecerValor(CamposFichaOportunidad campo, object valor)
        {
            MNCampo mnCampo = ObtenerCampo(campo);
            if (mnCampo != null)
                mnCampo.Valor = valor;
        }
        /// <summary>
        /// Loads the VAT stored on an existing opportunity. A stored account takes priority and
        /// selects the combo by account. Otherwise a stored percentage selects it by percentage.
        /// With neither, the combo is left as it is.
        /// </summary>
        private void EstablecerIVAOportunidad(int codOpor)
        {
            MNCampo campo = ObtenerCampo(CamposFichaOportunidad.DesplegableIVA);
            if (campo == null)
                return;

            // _ctaIvaPerso and iva keep their previous values when the opportunity has none
            // stored.
            if (Oportunidad.ctaiva != null)
                _ctaIvaPerso = Oportunidad.ctaiva;
            if (Oportunidad.poriva != null)
                iva = Convert.ToDecimal(Oportunidad.poriva);

            if (Oportunidad.ctaiva != null)
                SeleccionarIva(_ctaIvaPerso);
            else if (Oportunidad.poriva != null)
                SeleccionarPorcentajeIva(Convert.ToString(Oportunidad.poriva));
        }
        /// <summary>
        /// Resolves the VAT in up to three steps: from the expedient when iyear is positive,
        /// otherwise from the client with that code, and otherwise from the company's default
        /// account for _ejercicio. Each lookup sets both iva and _ctaIvaPerso, and a missing record
        /// leaves them null so the default step runs. The combo is then selected by account.
        /// </summary>
        private void EstablecerIVA(int codigo, int iyear = -1)
        {
            MNCampo campo = ObtenerCampo(CamposFichaOportunidad.DesplegableIVA);
            if (campo == null)
                return;
            if (iyear > 0)
            {
                // Coger el IVA del expediente
                expedien exp = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, codigo, iyear);
                iva = exp?.iva;
                _ctaIvaPerso = exp == null ? null : exp.ctaiva;
            }
            else
            {
                // Coger el IVA del Cliente
                clientes cli = ServicioClientes.buscarCliente(_instancia, _numEmpresa, codigo);
                iva = cli?.iva;
                _ctaIvaPerso = cli == null ? null : cli.ctaiva;
            }

            // Coger el IVA por defecto
            if (iva == null)
            {
                cueconta conta = ServicioContabilidad.ObtenerConfiguracionCuentas(_instancia, _numEmpresa, _ejercicio);
                // Takes the first percentage returned for the default VAT account.
                iva = Modelo.Facturacion.Auxiliar.obtenerPorcientoIva(_instancia, _numEmpresa, conta.iva)[0];
                _ctaIvaPerso = conta.iva;
            }

            if (iva != null)
                SeleccionarIva(_ctaIvaPerso);
        }
        /// <summary>
        /// VAT is always set up. For a new opportunity the hour, date and creator are also filled;
        /// an existing opportunity keeps its loaded values.
        /// </summary>
        private void InicializarCampos()
        {
            InicializarIVA();         // SI HAY UNA OPORTUNIDAD EXISTENTE SE ESTABLECE EL IVA QUE CONTIENE

            if (Oportunidad == null)
            {
                // Seconds since midnight. For example, 14:05:30 gives 14*3600 + 5*60 + 30 = 50730.
                // Each part is read from a separate DateTime.Now call.
                var ahora = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
                EstablecerValor(CamposFichaOportunidad.hora, ahora);
                EstablecerValor(CamposFichaOportunidad.Fecha, DateTime.Today);

                CubrirCreadoPor();
            }
        }
        /// <summary>
        /// Chooses the VAT source. In-memory concepts pass -1 as the client code, and if no client
        /// is found the company default applies. A new opportunity uses the client icodcli. An
        /// existing one uses its own stored VAT.
        /// </summary>
        private void InicializarIVA()
        {
            if (_esconceptosEnMemoria)
                EstablecerIVA(-1);
            else if (Oportunidad == null)
                EstablecerIVA(icodcli);
            else
                EstablecerIVAOportunidad(Oportunidad.icodopor);
        }
        public void CrearActuacionUsuarioOportunidad(oporcli oportunidad, int usuarioAnteriorTareaNoGestionada = -1)
        {
            ServicioHistorial.CrearActuacionUsuarioOportunidad(_instancia, _numEmpresa, oportunidad, usuarioAnteriorTareaNoGestionada);
        }
        /// <summary>
        /// Replaces the field's label with the custom one cached in CacheEtiexcel, if there is one.
        /// It also adds a context menu to rename the label. A confirmed rename is shown at once and
        /// saved through escribirEtiquetaExcel under the same field name, with maxLongitud passed
        /// on to the dialog.
        /// </summary>
        private void ColocarEtiqueta(MNCampo mnCampo, String campo, int? maxLongitud = null)
        {
            String _label = pnlPestañaOtrosDatosOportunidades.BuscarEtiqueta(CacheEtiexcel, campo);
            mnCampo.Etiqueta = string.IsNullOrEmpty(_label) ? mnCampo.Etiqueta : _label;

            // A new menu is created each time, replacing any context menu the control already had.
            ContextMenu miMenuContextual = new ContextMenu();
            MenuItem cambiarTexto = new MenuItem("Cambiar Etiqueta", (sender, args) =>
            {
                frmCambiarLabel cambio = new frmCambiarLabel(mnCampo.Etiqueta, maxLongitud);
                if (cambio.ShowDialog() == DialogResult.OK)
                {
                    mnCampo.Etiqueta = cambio.Texto;
                    Modelo.Factorias.Servicios.ServicioComun.escribirEtiquetaExcel(_instancia, _tablaCombovalores, campo, cambio.Texto);
                }
            });

            miMenuContextual.MenuItems.Add(cambiarTexto);
            ((Control)mnCampo).ContextMenu = miMenuContextual;
        }
        /// <summary>
        /// Runs before saving. The order matters: CubrirFechaCierre reads oportunidad.estado after
        /// CubrirEstado may have just set it from _estado.
        /// </summary>
        private void GuardarDatosDeCamposNoVisibles(oporcli oportunidad)
        {
            CubrirEstado(oportunidad);                             // Estado (OBLIGARTORIO)
            CubrirUsuario(oportunidad);                            // Usuario (OBLIGARTORIO)
            CubrirFechaCierre(oportunidad.estado, oportunidad);    // FechaCierre
            CubrirCreadoPor(oportunidad);                          // CreadoPor (OBLIGARTORIO)
            CubrirEconomico(oportunidad);                          // Previsión
        }

        /// <summary>
        /// Fills the related-record search field. With iyear, it shows an expedient and stores
        /// "code&amp;year" as the internal value; otherwise it shows a client and stores the code.
        /// Nothing is set when icod is 0 or less or when the record is not found. For sales
        /// opportunities the client's NIF, phone and mobile also fill their fields, if those
        /// controls exist.
        /// </summary>
        private void CubrirRelacionado(int icod, int? iyear = null)
        {
            if (icod > 0)
            {
                var campo = ObtenerMNCampo(CamposFichaOportunidad.Busqueda);
                if (iyear != null)
                {
                    expedien exp = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, icod, (int)iyear);
                    if (exp != null)
                    {
                        // For example, icod 15 and iyear 24 store "15&24".
                        campo.CampoTexto.ValorInterno = icod + "&" + iyear;
                        campo.Valor = exp.descripcion;
                    }
                }
                else
                {
                    clientes cli = ServicioClientes.buscarCliente(_instancia, _numEmpresa, icod);
                    if (cli != null)
                    {
                        campo.CampoTexto.ValorInterno = icod;
                        campo.Valor = cli.snombrecli;
                        if (tipoOportunidad == TipoOportunidad.Ventas)
                        {
                            // En caso de ser una oportunidad de tipo Venta, se rellenan el NIF, el teléfono y el móvil del cliente seleccionado.
                            campo = ObtenerMNCampo(CamposFichaOportunidad.NIF);
                            if (campo != null)
                                campo.Valor = cli.snifcli;
                            campo = ObtenerMNCampo(CamposFichaOportunidad.Telefono);
                            if (campo != null)
                                campo.Valor = cli.stelefonocli;
                            campo = ObtenerMNCampo(CamposFichaOportunidad.Movil);
                            if (campo != null)
                                campo.Valor = cli.smovilcli;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shows a recovery expedient using the same "number&amp;year" internal value. It is
        /// skipped when either number is below 1 or when the expedient is not found.
        /// </summary>
        private void CubrirExpRecobro(int inumexp, int iyear)
        {
            if (inumexp < 1 || iyear < 1)
                return;
            MNCampo campo = ObtenerMNCampo(CamposFichaOportunidad.ExpedienteRecobro);
            expedien exp = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, inumexp, iyear);
            if (exp != null)
            {
                campo.CampoTexto.ValorInterno = inumexp + "&" + iyear + "";
                campo.Valor = exp.descripcion;
            }
        }

        /// <summary>
        /// Without a state control, the entity's state is forced to the panel's current _estado.
        /// </summary>
        private void CubrirEstado(oporcli oportunidad)
        {
            if (!controles.ContainsKey(CamposFichaOportunidad.estado))   // Si no hay un control visual que rellene el campo Estado
            {
                if (oportunidad.estado != _estado)
                    oportunidad.estado = _estado;
            }
        }
        /// <summary>
        /// Acts only when a user was recorded, for example from a predefined product, and there is
        /// no user control. When the control exists, it supplies the value instead.
        /// </summary>
        private void CubrirUsuario(oporcli oportunidad)
        {
            if (_usuario == null)
                return;
            if (!controles.ContainsKey(CamposFichaOportunidad.usuario)) // Si no hay un control visual que rellene el campo IDUsuario
                ((IOpor)oportunidad).icodusu = (int)_usuario;
        }
       

        /// <summary>
        /// Static, so it can be called without a panel instance. For ESTADO_CERRADA it fills a
        /// missing closing date with today and a missing hour with now. Values that are already set
        /// are kept.
        /// </summary>
        public static void CubrirFechaCierreOportunidad(string estado, oporcli oportunidad)
        {
            if (estado == ESTADO_CERRADA)
            {
                if (oportunidad.fechacierre == null)
                    oportunidad.fechacierre = DateTime.Today;
                if (oportunidad.hora == null)
                    oportunidad.hora = Modelo.Conversores.Fechas.obtenerHoraEnDateTime(DateTime.Now);
            }
        }

        /// <summary>
        /// With an entity, it delegates to the static method. Without one, it works on the visible
        /// controls. An empty date, equal to the editor's MinValue, becomes today with no prompt
        /// and the hour is untouched. An existing date is replaced by today, and the hour by now if
        /// that control exists, only when the user confirms in frmModificarFechaCierre.
        /// </summary>
        private void CubrirFechaCierre(string estado, oporcli oportunidad = null)
        {
            if (estado == ESTADO_CERRADA)
            {
                if (oportunidad != null)
                {
                    CubrirFechaCierreOportunidad(estado, oportunidad);
                }
                else
                {
                    var mnFechaCierre = ObtenerMNCampo(CamposFichaOportunidad.fechacierre);   // Si hay un control visual para Fecha de Cierre
                    var mnHoraCierre = ObtenerMNCampo(CamposFichaOportunidad.HoraCierre);     // Si hay un control visual para Hora de Cierre
                    if (mnFechaCierre != null)
                    {
                        if (mnFechaCierre.CampoFecha.DateTime == mnFechaCierre.CampoFecha.Properties.MinValue)
                            mnFechaCierre.CampoFecha.DateTime = DateTime.Today;
                        else
                        {
                            Comun.Oportunidades.Formularios.frmModificarFechaCierre frm = new Comun.Oportunidades.Formularios.frmModificarFechaCierre();
                            frm.StartPosition = FormStartPosition.CenterParent;
                            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                mnFechaCierre.CampoFecha.DateTime = DateTime.Today;
                                if (mnHoraCierre != null)  // Si hay un control visual para Hora de Cierre
                                    mnHoraCierre.CampoTiempo.Text = DateTime.Now.ToString("HH:mm:ss");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With an entity, sets creadopor from the current operator's user code, but only when it
        /// is empty. Without an entity, shows that user in the creator control, if present, as
        /// read-only.
        /// </summary>
        private void CubrirCreadoPor(oporcli oportunidad = null)
        {
            if (oportunidad != null)
            {
                if (oportunidad.creadopor == null)
                    oportunidad.creadopor = ServicioOperador.obtenerCodUsuOperador(_instancia, _operador.CodOpe, _numEmpresa);
            }
            else
            {
                var control = ObtenerCampo(CamposFichaOportunidad.creadopor);
                if (control != null)
                {
                    int codusu = (int)ServicioOperador.obtenerCodUsuOperador(_instancia, _operador.CodOpe, _numEmpresa);
                    CubrirControlUsuario(control, codusu);
                }
            }
        }

        /// <summary>
        /// Copies the panel's stored economic values into the entity only when none of the four
        /// economic fields has a control; otherwise those controls carry the values. The forecast
        /// is rounded to two decimals, so 1234.567 becomes 1234.57. The discount is copied only
        /// when the forecast is positive.
        /// </summary>
        private void CubrirEconomico(oporcli oportunidad = null)
        {
            if (oportunidad != null)
            {
                var prevision = (MNCampo)((controles.ContainsKey(CamposFichaOportunidad.prevision)) ? controles[CamposFichaOportunidad.prevision] : null);
                var previsord = (MNCampo)((controles.ContainsKey(CamposFichaOportunidad.Previsord)) ? controles[CamposFichaOportunidad.Previsord] : null);
                var importe_cierre = (MNCampo)((controles.ContainsKey(CamposFichaOportunidad.importecierre)) ? controles[CamposFichaOportunidad.importecierre] : null);
                var unidades = (MNCampo)((controles.ContainsKey(CamposFichaOportunidad.unidades)) ? controles[CamposFichaOportunidad.unidades] : null);

                if ((prevision == null) && (previsord == null) && (importe_cierre == null) && (unidades == null))
                {
                    if (_importePrevisto > 0)
                        oportunidad.dcto = _dcto;
                    ((IOpor)oportunidad).prevision = Conversions.ToDouble(Math.Round(_importePrevisto, 2));
                    ((IOpor)oportunidad).unidades = _unidades;
                    ((IOpor)oportunidad).importecierre = _importecierre;
                }
            }
        }

        /// <summary>
        /// Reads the named integer property of Oportunidad by reflection and shows that user.
        /// Oportunidad must not be null and must have a property with that name.
        /// </summary>
        private void CubrirControlUsuario(MNCampo control, string campo, bool usarDespacho = true)
        {
            System.Object cod = Convert.ToInt32(((object)Oportunidad).GetType().GetProperty(campo).GetValue(Oportunidad, null));

            CubrirControlUsuario(control, (int)cod, usarDespacho);
        }
        /// <summary>
        /// Shows a user code as read-only text. A positive code shows the user's name; zero or a
        /// negative code shows "Despacho", or an empty text when usarDespacho is false. The code is
        /// always kept as the internal value.
        /// </summary>
        private void CubrirControlUsuario(MNCampo control, int codusu, bool usarDespacho = true)
        {
            control.CampoTexto.ValorInterno = codusu;
            if (codusu > 0)
                ((Control)control.CampoTexto).Text = ServicioUsuarios.obtenerUsuario(_instancia, _numEmpresa, codusu)?.nombre;
            else
                ((Control)control.CampoTexto).Text = (usarDespacho ? "Despacho" : "");
            control.CampoTexto.ReadOnly = true;
        }
        /// <summary>
        /// Saves only the tiempo value of an opportunity that is already loaded; nothing happens
        /// when Oportunidad is null.
        /// </summary>
        public void GuardarTiempoOportunidad()
        {
            if (Oportunidad != null)
                ServicioOportunidades.actualizarTiempoOportunidad(_instancia, _numEmpresa, Oportunidad.icodopor, Oportunidad.tiempo);
        }
        /// <summary>
        /// Shows the date or the hour of the opportunity's next action as read-only. The lookup
        /// runs once and is cached in proximaActuacionOpor and proximaActuBuscada, so the date and
        /// hour controls share one query. Oportunidad must not be null here.
        /// </summary>
        private void CubrirFechaHoraProximaActuacion(MNCampo control, bool campoFecha = true)
        {
            control.SoloLectura = true;
            if (!proximaActuBuscada)
            {
                var pactu = ServicioHistorial.ObtenerProximaActuacionOportunidad(_instancia, _numEmpresa, Oportunidad.icodopor);
                proximaActuacionOpor = pactu;
                proximaActuBuscada = true;
            }
            if (campoFecha)
                control.CampoFecha.NullableDateTime = proximaActuacionOpor?.dfechaact;
            else
            {
                // Le cargo la máscara para que si la variable contiene null lo pinte bien
                control.CampoTiempo.Mask = "00:00:00";
                if (proximaActuacionOpor?.horainiact != null)
                    control.Valor = proximaActuacionOpor.horainiact.Value.Hour * 3600 + proximaActuacionOpor.horainiact.Value.Minute * 60;
            }
        }
        /// <summary>
        /// For a saved opportunity, recalculates and then reads the total TR time of its related
        /// actions and shows it. The deviation is planned minus that total. The pending time is
        /// planned × (1 − progress/100); for example, planned 10000 with 25 progress gives 0.75 ×
        /// 10000 = 7500.
        /// </summary>
        private void ActualizarValorIndicadoresTiempo(MNCampo tiempoTR)
        {
            if (Oportunidad != null && Oportunidad.icodopor > 0)
            {
                ServicioOporResumen.recalcularTiempoTRActuacionesRelacionadas(_instancia, _numEmpresa, Oportunidad.icodopor);
                int valor = ServicioOporResumen.obtenerTiempoTRActuacionesRelacionadas(_instancia, _numEmpresa, Oportunidad.icodopor);
                tiempoTR.Valor = valor;
                if (campoDesviacionTiempo != null)
                    campoDesviacionTiempo.Valor = Oportunidad.tiempoprev - valor;
                if (campoTiempoPendiente != null)
                {
                    var menosDecimal = decimal.One - Conversions.ToDecimal(Oportunidad.porprogreso) / 100;
                    campoTiempoPendiente.Valor = Conversions.ToInteger(menosDecimal * Oportunidad.tiempoprev);
                }
            }
        }
        /// <summary>
        /// Event handler; it does nothing unless the panel shows the TR time sum field.
        /// </summary>
        public void ActualizarValorIndicadores(object sender, EventArgs e)
        {
            if (campoSumaTiempoTR != null)
                ActualizarValorIndicadoresTiempo(campoSumaTiempoTR);
        }

        // Saldos Recobros ----------------------------------------------------------------------------------
        public void recalcularSaldosRecobros()
        {
            // The recovery totals are reset first. Each of the three fields below is then filled
            // from SaldosRecobros.
            _saldosRecobros = null;

            var campo = ObtenerCampo(CamposFichaOportunidad.entradasRecobros);
            if (campo != null)
            {
                // Writes the same amount into DecimalValue, its nullable form and DValue so that
                // all three values of the editor agree.
                campo.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(SaldosRecobros.totEntradas);
                campo.CampoNumeroNoEntero.DecimalValueNullable = campo.CampoNumeroNoEntero.DecimalValue;
                campo.CampoNumeroNoEntero.DValue = (double)campo.CampoNumeroNoEntero.DecimalValue;
            }

            campo = ObtenerCampo(CamposFichaOportunidad.salidasRecobros);
            if (campo != null)
            {
                campo.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(SaldosRecobros.totSalidas);
                campo.CampoNumeroNoEntero.DecimalValueNullable = campo.CampoNumeroNoEntero.DecimalValue;
                campo.CampoNumeroNoEntero.DValue = (double)campo.CampoNumeroNoEntero.DecimalValue;
            }

            campo = ObtenerCampo(CamposFichaOportunidad.saldoRecobros);
            if (campo != null)
            {
                campo.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(SaldosRecobros.saldo);
                campo.CampoNumeroNoEntero.DecimalValueNullable = campo.CampoNumeroNoEntero.DecimalValue;
                campo.CampoNumeroNoEntero.DValue = (double)campo.CampoNumeroNoEntero.DecimalValue;
            }
        }
        // -------------------------------------------------------------------------------------------------
    }
}
