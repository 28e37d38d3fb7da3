/*
 * Shows a read-only summary of an expedient's main parties and court as a flow of MNCampo fields,
 * and lets the user replace each of them by double-clicking or typing into it. The host calls
 * inicializar to supply the context and expedient keys, then cargarDatos, which applies the
 * per-type summary configuration and forced visibilities, copies same-named expedien properties
 * into the visible fields, turns codes into display names and resizes the panel. On OK, each
 * field's handler opens a selection dialog, writes the choice through the services in most cases,
 * keeps it in a matching NewValue field and announces the change kind through the ActuNotificador.
 * Incoming notifications re-read the stored codes and refresh both the fields and the held
 * expedien. GuardarDatos then copies pending or loaded codes into an expedient being saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Comisiones.Auxiliar;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;

namespace Comun.Expedientes.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlResumen : UserControl, IActuNotificable
    {
        #region Atributos

        /// <summary>
        /// The expedient currently shown. cargarDatos replaces it and cargarDatosCalculados reads
        /// its codes. GuardarDatos uses its codes as fallbacks when nothing new was picked, and
        /// recibirAvisoActualizacion writes refreshed codes back into it.
        /// </summary>
        private expedien expedien;
        /// <summary>
        /// Set only by inicializar. Every derived property below reads through it, so a service
        /// call made before inicializar fails with a null reference.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// The cast requires the context given to inicializar to be a ContextoCom. With any other
        /// ContextoUsu, every service call in this class throws InvalidCastException.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Expedient number and year from inicializar, used as the key in most handler service
        /// calls. Other paths use expedien.inumexp and expedien.iyear instead, so both must name
        /// the same expedient.
        /// </summary>
        private int inumexp;
        private int iyear;

        /// <summary>
        /// Summary field configuration for the current expedient type, keyed by field. cargarDatos
        /// hides any field missing from it, whatever its other settings.
        /// </summary>
        private Dictionary<VisualizacionFichaExp.CamposResumen, CampoFicha> resumenPestañas;
        /// <summary>
        /// Visibility overrides set by ForzarVisibilidadCampos. They win over the configured
        /// visibility and last across reloads until the next call replaces them.
        /// </summary>
        private Dictionary<VisualizacionFichaExp.CamposResumen, bool> visibilidadesForzadas;
        /// <summary>
        /// Kept between loads and reassigned only when the expedient has an itipoexp. An expedient
        /// without one is configured with the previous type, or with null on the first load.
        /// </summary>
        private tipoexp tipoexp;

        /// <summary>
        /// Codes picked in this session's dialogs or refreshed by notifications. Null means no
        /// newer value is known, and GuardarDatos then falls back to the code held on expedien.
        /// </summary>
        private int? codclienteNewValue;
        private int? codcontrarioNewValue;
        private int? codaboproNewValue;
        private int? codproproNewValue;
        private int? codjuzgaNewValue;
        private int? codcontactoNewValue;
        private int? codcliotroNewValue;

        /// <summary>
        /// Becomes true only when cargarDatos completes, and is never reset.
        /// </summary>
        private bool fInitialized = false;
        /// <summary>
        /// Procedure type passed to the court editor opened from codjuzga_DoubleClick.
        /// </summary>
        public int? TipoProcediActual = null;

        #endregion

        #region Eventos

        public delegate void ParentResizingHandler(object sender);
        /// <summary>
        /// Raised at the end of each redimensionarPanel so the host can lay itself out again after
        /// the minimum height changes.
        /// </summary>
        public ParentResizingHandler ParentResizing;

        /// <summary>
        /// Set through establecerNotificador. While it is null, change announcements are dropped.
        /// </summary>
        private ActuNotificador notificador;
        /// <summary>
        /// Kind of the last change. cambioElementoPrincipal stores it and
        /// notificarAvisoActualizacion resends it.
        /// </summary>
        private String tipoCambio;

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the designer layout. Every field starts hidden and empty until cargarDatos
        /// runs.
        /// </summary>
        public pnlResumen()
        {
            InitializeComponent();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Sets each field's width from its column span, then grows the minimum height to fit the
        /// lowest visible field. The foreach casts every child to MNCampo, so any other control
        /// type added to pnlFilasDatos would throw InvalidCastException.
        /// </summary>
        public void redimensionarPanel()
        {
            foreach (MNCampo campo in this.pnlFilasDatos.Controls)
            {
                campo.Width = calcularTamañoCampo(campo.ColumnasQueOcupa);
                campo.Invalidate();
            }
            this.Refresh();

            // Only visible fields count. Example: the lowest visible field at Y=107 with height 46
            // inside pnlFilasDatos gives 107 + 46 + 54 (header height) + 20 = 227. With no visible
            // field the minimum height stays 20.
            int heightMax = 20;
            var column = from control in this.pnlFilasDatos.Controls.OfType<MNCampo>()
                         where control.Visible == true
                         select control;

            if (column.Count() > 0)
                heightMax = column.Max(control => control.Location.Y + control.Height) + pnlCabecera.Height + 20;

            // Only the height changes; the width keeps the current minimum.
            this.MinimumSize = new Size(this.MinimumSize.Width, heightMax);
            if (ParentResizing != null)
            {
                ParentResizing(this);
            }
        }

        /// <summary>
        /// Must run before cargarDatos or any handler, because it supplies the context used by
        /// every service call and the number/year keys. It loads and displays nothing itself.
        /// </summary>
        public void inicializar(ContextoUsu contexto, int inumexp, int iyear, expedien expedien)
        {
            this.contexto = contexto;
            this.expedien = expedien;
            this.iyear = iyear;
            this.inumexp = inumexp;
        }

        /// <summary>
        /// The order matters. recargarInterfaz first decides visibility and order. The loop then
        /// hides unconfigured fields and fills the visible ones. cargarDatosCalculados replaces raw
        /// codes with names, and only then is the panel resized to the final visible set.
        /// </summary>
        public void cargarDatos(expedien expedien)
        {
            this.expedien = expedien;
            recargarInterfaz();

            foreach (MNCampo campo in this.pnlFilasDatos.Controls)
            {
                // The control's Name serves as both the CamposResumen key and the expedien
                // property name, so renaming a field breaks both lookups.
                if (!resumenPestañas.ContainsKey(VisualizacionFichaExp.ParseEnum<VisualizacionFichaExp.CamposResumen>(campo.Name)))
                    campo.Visible = false;

                // Hidden fields get no handlers and no value, and keep whatever they showed
                // before.
                if (!campo.Visible)
                    continue;

                // GetProperty matches names case-sensitively. Fields such as codcliente receive
                // the raw code here, which cargarDatosCalculados later replaces with a name.
                System.Reflection.PropertyInfo fieldInfo = expedien.GetType().GetProperty(campo.Name.ToString());
                // Handlers are wired before the property check, so fields without a matching
                // property still respond to double-click and key press.
                inicializarCampos(campo);
                if (fieldInfo == null) continue;
                var valor = fieldInfo.GetValue(expedien, null);
                campo.Valor = valor;
            }
            cargarDatosCalculados();
            redimensionarPanel();
            fInitialized = true;
        }

        /// <summary>
        /// Lets the host tell whether cargarDatos has completed at least once.
        /// </summary>
        public bool Initialized()
        {
            return fInitialized;
        }
 
        /// <summary>
        /// Only records the overrides; they take effect on the next cargarDatos through
        /// recargarInterfaz. The single emplazamiento flag drives both the address field and the
        /// town field.
        /// </summary>
        public void ForzarVisibilidadCampos(bool mostrarContacto, bool mostrarTercero, bool mostrarEmplazamiento)
        {
            visibilidadesForzadas = visibilidadesForzadas ?? new Dictionary<VisualizacionFichaExp.CamposResumen, bool>();
            // Clearing and refilling means each call replaces all four overrides instead of adding
            // to earlier ones.
            visibilidadesForzadas.Clear();
            visibilidadesForzadas.Add(VisualizacionFichaExp.CamposResumen.codcontacto, mostrarContacto);
            visibilidadesForzadas.Add(VisualizacionFichaExp.CamposResumen.codcliotro, mostrarTercero);
            visibilidadesForzadas.Add(VisualizacionFichaExp.CamposResumen.spobarq, mostrarEmplazamiento);
            visibilidadesForzadas.Add(VisualizacionFichaExp.CamposResumen.sdirarq, mostrarEmplazamiento);
        }

        /// <summary>
        /// Splits the flow panel into two columns after reserving 40 pixels, and a two-column field
        /// also covers the 8-pixel gap. With the designer width of 357: (357 - 40) / 2 = 158 for
        /// one column, and 158 * 2 + 8 = 324 for two. Any other span is a plain multiple, so a span
        /// of 0 gives width 0.
        /// </summary>
        private int calcularTamañoCampo(int proporcion)
        {
            int tamanyoBase = (pnlFilasDatos.Width - 40) / 2;
            return (proporcion == 2) ? (tamanyoBase * proporcion) + 8 : (tamanyoBase * proporcion);
        }        

        /// <summary>
        /// Loads the summary configuration for the expedient's type, then applies visibility and
        /// display order to the matching fields.
        /// </summary>
        private void recargarInterfaz()
        {
            if (expedien.itipoexp.HasValue)
            {
                tipoexp = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, expedien.itipoexp.Value);
            }
            resumenPestañas = VisualizacionFichaExp.cargarConfiguracionResumen(instancia, numEmpresa, configuracion, tipoexp);
            // Sorting by orden and rebuilding the dictionary makes the Keys loop below visit
            // fields in display order.
            resumenPestañas = resumenPestañas.OrderBy(entry => entry.Value.orden).ToDictionary(x => x.Key, x => x.Value);
            visibilidadesForzadas = visibilidadesForzadas ?? new Dictionary<VisualizacionFichaExp.CamposResumen, bool>();

            int i = 0;
            foreach (VisualizacionFichaExp.CamposResumen campoEnum in resumenPestañas.Keys)
            {
                CampoFicha campoFicha = resumenPestañas[campoEnum];

                // Configured fields that have no control of that name in the panel are skipped.
                if (!pnlFilasDatos.Controls.ContainsKey(campoEnum.ToString()))
                    continue;

                Control control = null;

                control = pnlFilasDatos.Controls[campoEnum.ToString()];

                // The configured visibility applies first, then the forced value if one exists for
                // this field.
                control.Visible = campoFicha.visible;
                if (visibilidadesForzadas.ContainsKey(campoEnum))
                    control.Visible = visibilidadesForzadas[campoEnum];

                // TabIndex starts at 1 and follows orden. SendToBack moves each control to the end
                // of the panel's control collection. After the loop the configured fields
                // therefore stand in orden sequence, and the flow layout shows them that way.
                control.TabIndex = ++i;
                control.SendToBack();
            }
        }

        /// <summary>
        /// Se cargan los valores de los campos que no coinciden en nombre con el de la tabla expediente
        /// </summary>
        private void cargarDatosCalculados()
        {
            // Each lookup runs only for a visible field. A zero, negative or null code, or a
            // missing record, leaves the field showing null; comparisons such as codcliente > 0
            // are false for a null code.
            if (this.codcliente.Visible)
            {
                String clie = null;
                if (expedien.codcliente > 0)
                {
                    clientes cli = ServicioClientes.buscarCliente(instancia, numEmpresa, expedien.codcliente.Value, true);
                    if (cli != null)
                        clie = cli.snombrecli;
                }
                codcliente.Valor = clie;
            }

            if (this.codcontrario.Visible)
            {
                String contr = null;
                if (expedien.codcontrario > 0)
                {
                    cliecont cntr = ServicioContrarios.buscarContrario(instancia, numEmpresa, expedien.codcontrario.Value);
                    if (cntr != null)
                        contr = cntr.snombreclicon;
                }
                codcontrario.Valor = contr;
            }

            if (this.codabopro.Visible)
            {
                String proc = null;
                // Procurador and abogado codes use > -1, so code 0 is looked up as a real record,
                // unlike client, contrario, tercero and court codes.
                if (expedien.codabopro > -1)
                {
                    procurad abo = ServicioProcuradores.buscarProcurador(instancia, numEmpresa, expedien.codabopro.Value);
                    if (abo != null)
                        proc = abo.snombrepro;
                }
                codabopro.Valor = proc;
            }

            if (this.codjuzga.Visible)
            {
                String juz = null;
                if (expedien.codjuzga > 0)
                {
                    juzgado juzgado = ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, expedien.codjuzga.Value, false);
                    if (juzgado != null)
                        juz = juzgado.juzgado1;
                }
                codjuzga.Valor = juz;
            }

            // NIG and case number are reset whatever their visibility. They are filled only when a
            // main court code exists and its principal court link is found.
            this.nig.Valor = null;
            this.snumasunto.Valor = null;
            if (expedien.codjuzga > 0)
            {
                expjuzga expJuzga = ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear);
                if (expJuzga != null)
                {
                    this.nig.Valor = expJuzga.NIG;
                    this.snumasunto.Valor = expJuzga.numasunto;
                }
            }

            if (this.codcontacto.Visible)
            {
                // Shows the nombre column of the first row returned; with no rows the field is
                // cleared.
                System.Data.DataTable contacto = ServicioContactos.obtenerTop1ContactoDeExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear);
                if (contacto != null && contacto.Rows.Count > 0)
                    codcontacto.Valor = contacto.Rows[0]["nombre"];
                else
                    this.codcontacto.Valor = null;
            }

            if (this.codcliotro.Visible)
            {
                String cliot = null;
                if (expedien.codcliotro > 0)
                {
                    clientes cli = ServicioClientes.buscarCliente(instancia, numEmpresa, expedien.codcliotro.Value, true);
                    if (cli != null)
                        cliot = cli.snombrecli;
                }
                codcliotro.Valor = cliot;
            }

            if (this.codpropro.Visible)
            {
                String prop = null;
                if (expedien.codpropro > -1)
                {
                    abogados cli = ServicioAbogados.buscarAbogado(instancia, numEmpresa, expedien.codpropro.Value);
                    if (cli != null)
                        prop = cli.snombreabo;
                }
                codpropro.Valor = prop;
            }
        }

        /// <summary>
        /// Wires the field's inner text box to its handler for both double-click and key press;
        /// each handler takes EventArgs, so one method serves both events. Removing before adding
        /// stops repeated cargarDatos calls from stacking duplicate subscriptions, because a
        /// delegate for the same method and instance compares equal.
        /// </summary>
        private void inicializarCampos(MNCampo campo)
        {
            switch (campo.Name)
            {
                case "codcliente":
                    campo.CampoTexto.DoubleClick -= new EventHandler(codcliente_DoubleClick);
                    campo.CampoTexto.KeyPress -= new KeyPressEventHandler(codcliente_DoubleClick);
                    campo.CampoTexto.DoubleClick += new EventHandler(codcliente_DoubleClick);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codcliente_DoubleClick);
                    // Under BELRATOR, the client and opposing party fields each get their own
                    // colour pair.
                    if (ObtenerConfiguracion.BELRATOR)
                        campo.CambiarColores(Color.Black, Color.White);
                    break;
                case "codcontrario":
                    campo.CampoTexto.DoubleClick -= new EventHandler(codcontrario_DoubleClick);
                    campo.CampoTexto.KeyPress -= new KeyPressEventHandler(codcontrario_DoubleClick);
                    campo.CampoTexto.DoubleClick += new EventHandler(codcontrario_DoubleClick);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codcontrario_DoubleClick);
                    if (ObtenerConfiguracion.BELRATOR)
                        campo.CambiarColores(Color.DarkGray, Color.Black);
                    break;
                case "codabopro":
                    campo.CampoTexto.DoubleClick -= new EventHandler(codabopro_DoubleClick);
                    campo.CampoTexto.KeyPress -= new KeyPressEventHandler(codabopro_DoubleClick);
                    campo.CampoTexto.DoubleClick += new EventHandler(codabopro_DoubleClick);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codabopro_DoubleClick);
                    break;
                case "codpropro":
                    campo.CampoTexto.DoubleClick -= new EventHandler(codpropro_DoubleClick);
                    campo.CampoTexto.KeyPress -= new KeyPressEventHandler(codpropro_DoubleClick);
                    campo.CampoTexto.DoubleClick += new EventHandler(codpropro_DoubleClick);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codpropro_DoubleClick);
                    break;
                case "codjuzga":
                    campo.CampoTexto.DoubleClick -= new EventHandler(codjuzga_DoubleClick);
                    campo.CampoTexto.KeyPress -= new KeyPressEventHandler(codjuzga_DoubleClick);
                    campo.CampoTexto.DoubleClick += new EventHandler(codjuzga_DoubleClick);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codjuzga_DoubleClick);
                    break;
                case "codcliotro":
                    campo.CampoTexto.DoubleClick -= new EventHandler(codcliotro_DoubleClick);
                    campo.CampoTexto.KeyPress -= new KeyPressEventHandler(codcliotro_DoubleClick);
                    campo.CampoTexto.DoubleClick += new EventHandler(codcliotro_DoubleClick);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codcliotro_DoubleClick);
                    break;
                case "codcontacto":
                    campo.CampoTexto.DoubleClick -= new EventHandler(codcontacto_DoubleClick);
                    campo.CampoTexto.KeyPress -= new KeyPressEventHandler(codcontacto_DoubleClick);
                    campo.CampoTexto.DoubleClick += new EventHandler(codcontacto_DoubleClick);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codcontacto_DoubleClick);
                    break;
            }

            // Every field's text box is made read-only, including fields with no handler, so
            // values change only through the selection dialogs.
            campo.CampoTexto.Properties.ReadOnly = true;
        }        

        /// <summary>
        /// Fills the given expediente with each field's pending code, or with the loaded expedien's
        /// code when nothing new was picked. It walks all panel fields whatever their visibility. A
        /// pending contact is written through the contact service instead of being set as a
        /// property.
        /// </summary>
        public void GuardarDatos(expedien expediente)
        {            
            foreach (MNCampo campo in this.pnlFilasDatos.Controls)
            {
                switch (campo.Name)
                {
                    case "codcliente":
                        expediente.codcliente = (codclienteNewValue) ?? expedien.codcliente;
                        break;
                    case "codcontrario":
                        expediente.codcontrario = (codcontrarioNewValue) ?? expedien.codcontrario;
                        break;
                    case "codabopro":
                        expediente.codabopro = (codaboproNewValue) ?? expedien.codabopro;
                        break;
                    case "codpropro":
                        expediente.codpropro = (codproproNewValue) ?? expedien.codpropro;
                        break;
                    case "codjuzga":
                        expediente.codjuzga = (codjuzgaNewValue) ?? expedien.codjuzga;
                        break;
                    case "codcliotro":
                        expediente.codcliotro = (codcliotroNewValue) ?? expedien.codcliotro;
                        break;
                    case "codcontacto":
                        if (codcontactoNewValue.HasValue)
                            ServicioContactos.anhadirContactoAExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear, (int)codcontactoNewValue);
                        break;
                }
            }            
        }

        #endregion

        #region Eventos generales

        /// <summary>
        /// Picks a new main client. The handlers below share one shape: a double-click opens the
        /// selector empty, and a key press with a printable character opens it with that character
        /// pre-typed as the search start. A control character such as Enter or Backspace returns
        /// without opening it. Nothing further happens unless the dialog returns OK.
        /// </summary>
        private void codcliente_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFicha frmSelFicha = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente))
            {
                frmSelFicha.seleccionMultiple = false;
                // Lets the user create a new client from inside the selector.
                frmSelFicha.MostrarBotonAltas = true;

                if (e.GetType() == typeof(KeyPressEventArgs))
                {
                    KeyPressEventArgs ev = (KeyPressEventArgs)e;
                    if (!Char.IsControl(ev.KeyChar)) frmSelFicha.txtIniTecleado = ev.KeyChar.ToString();
                    else return;
                }

                DialogResult resultado = frmSelFicha.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // Stored before it is validated, so a null or non-positive pick is still kept
                    // as the pending value that GuardarDatos uses.
                    this.codclienteNewValue = frmSelFicha.icodcliSeleccionado;
#warning AQUÍ SE CAMBIA EL CLIENTE PRINCIPAL DEL EXPEDIENTE
                    if (codclienteNewValue.HasValue && codclienteNewValue.Value > 0)
                    {
                        clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, (int)codclienteNewValue, true);
                        codcliente.Valor = cliente.snombrecli;

                        // The link record is filled through the IExclipro interface. The
                        // commission step depends on anhadirClienteAExpediente returning a value
                        // above 0.
                        exclipro nuevoExclipro = new exclipro();
                        ((IExclipro)nuevoExclipro).inumexp = this.inumexp;
                        ((IExclipro)nuevoExclipro).iyear = this.iyear;
                        ((IExclipro)nuevoExclipro).icodcli = cliente.icodcli;
                        int resultADevolver = ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, nuevoExclipro, true, true, null);
                        // Commissions are copied from client to expedient only when the link
                        // returned above 0, the record is of client type, and the configuration
                        // enables commissions.
                        if (resultADevolver > 0 && ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente)
                        {
                            if (configuracion.bVerComisiones == true)
                            {
                                AuxComisiones.GetInstance().TraspasarComisionesCliAExp(cliente.icodcli, inumexp, iyear);
                            }
                        }
                    }
                    else
                    {
                        // A null or non-positive selection clears the display and sets codcliente
                        // to null in storage.
                        codcliente.Valor = "";
                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, expedien.inumexp,
                            expedien.iyear, "codcliente", null);
                    }
                    // The announcement comes after storage is updated, so panels that re-read on
                    // notification see the new value.
                    cambioElementoPrincipal("clientes");
                }
            }
        }

        private void codcontrario_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFichero frmSelFicha = new frmSeleccionarFichero(contexto, TipoFichero.Contrarios))
            {
                frmSelFicha.FiltrarEnSQL = true;

                if (e.GetType() == typeof(KeyPressEventArgs))
                {
                    KeyPressEventArgs ev = (KeyPressEventArgs)e;
                    if (!Char.IsControl(ev.KeyChar)) frmSelFicha.txtIniTecleado = ev.KeyChar.ToString();
                    else return;
                }

                DialogResult resultado = frmSelFicha.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // Picks a new main opposing party: stores the code on the expedient, links the
                    // party as principal, then marks it as principal intervener.
                    this.codcontrarioNewValue = frmSelFicha.idSeleccionado;
#warning AQUÍ SE CAMBIA EL CONTRARIO PRINCIPAL DEL EXPEDIENTE
                    if (codcontrarioNewValue.HasValue && codcontrarioNewValue.Value > 0)
                    {
                        int nuevoCodContrarioInt = -1;
                        int.TryParse(codcontrario.Valor + "", out nuevoCodContrarioInt);

                        cliecont contrario = ServicioContrarios.buscarContrario(instancia, numEmpresa, (int)codcontrarioNewValue);
                        codcontrario.Valor = contrario.snombreclicon;

                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codcontrario", codcontrarioNewValue);

                        expjuzga expJuzga = null;
                        // With interveners per phase, the link is tied to the principal court
                        // link; otherwise idExpJuzga stays null in both calls below.
                        if (configuracion.bIntervinientesPorFase) expJuzga = ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear);
                        exclicon excliconNuevo = new exclicon();
                        excliconNuevo.inumexp = this.inumexp;
                        excliconNuevo.iyear = this.iyear;
                        excliconNuevo.icodclicon = contrario.icodclicon;
                        excliconNuevo.idExpJuzga = expJuzga?.idExpJuzga;
                        excliconNuevo.principal = true;

                        ServicioContrarios.anhadirContrarioAExpediente(instancia, numEmpresa, excliconNuevo, true);
                        ServicioJuzgados.marcarPrincipalInterviniente(instancia, numEmpresa, contrario.icodclicon, inumexp,
                                iyear, Modelo.Servicios.ServicioJuzgados.ServicioJuzgados.TipoInterviniente.Contrario, expJuzga?.idExpJuzga);
                    }
                    else
                    {
                        codcontrario.Valor = "";
                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, expedien.inumexp,
                            expedien.iyear, "codcontrario", null);
                    }
                    cambioElementoPrincipal("contrarios");
                }
            }
        }

        private void codabopro_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFichero frmSelFicha = new frmSeleccionarFichero(contexto, TipoFichero.Procuradores))
            {
                if (e.GetType() == typeof(KeyPressEventArgs))
                {
                    KeyPressEventArgs ev = (KeyPressEventArgs)e;
                    if (!Char.IsControl(ev.KeyChar)) frmSelFicha.txtIniTecleado = ev.KeyChar.ToString();
                    else return;
                }

                DialogResult resultado = frmSelFicha.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // Picks the expedient's procurador: records the code on the expedient, then
                    // links it as own procurador. Code 0 counts as a valid choice here.
                    this.codaboproNewValue = frmSelFicha.idSeleccionado;
#warning AQUÍ SE CAMBIA EL PROCURADOR PRINCIPAL DEL EXPEDIENTE
                    if (codaboproNewValue.HasValue && codaboproNewValue.Value > -1)
                    {
                        codabopro.Valor = ServicioProcuradores.buscarProcurador(instancia, numEmpresa, (int)codaboproNewValue).snombrepro;

                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codabopro", codaboproNewValue);
                        ServicioProcuradores.anhadirProcuradorPropioAExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear, (int)codaboproNewValue, true);
                    }
                    else
                    {
                        codabopro.Valor = "";
                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codabopro", null);
                    }
                    cambioElementoPrincipal("procuradores");
                }
            }
        }

        private void codpropro_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFichero frmSelFicha = new frmSeleccionarFichero(contexto, TipoFichero.Abogados))
            {
                if (e.GetType() == typeof(KeyPressEventArgs))
                {
                    KeyPressEventArgs ev = (KeyPressEventArgs)e;
                    if (!Char.IsControl(ev.KeyChar)) frmSelFicha.txtIniTecleado = ev.KeyChar.ToString();
                    else return;
                }

                DialogResult resultado = frmSelFicha.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // Picks the expedient's abogado the same way as the procurador handler, with
                    // code 0 also accepted.
                    this.codproproNewValue = frmSelFicha.idSeleccionado;
#warning AQUÍ SE CAMBIA EL ABOGADO PRINCIPAL DEL EXPEDIENTE
                    if (codproproNewValue.HasValue && codproproNewValue.Value > -1)
                    {
                        codpropro.Valor = ServicioAbogados.buscarAbogado(instancia, numEmpresa, (int)codproproNewValue).snombreabo;

                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codpropro", codproproNewValue);
                        ServicioAbogados.anhadirAbogadoPropioAExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear, (int)codproproNewValue, true);
                    }
                    else
                    {
                        codpropro.Valor = "";
                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codpropro", null);
                    }
                    cambioElementoPrincipal("abogados");
                }
            }
        }

        private void codjuzga_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFichero frmSelFicha = new frmSeleccionarFichero(contexto, TipoFichero.Juzgados))
            {
                if (e.GetType() == typeof(KeyPressEventArgs))
                {
                    KeyPressEventArgs ev = (KeyPressEventArgs)e;
                    if (!Char.IsControl(ev.KeyChar)) frmSelFicha.txtIniTecleado = ev.KeyChar.ToString();
                    else return;
                }

                DialogResult resultado = frmSelFicha.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // Picks the main court. It makes sure an expedient-court link exists,
                    // optionally lets the user edit it, shows its NIG and case number, and finally
                    // makes it the principal court.
                    this.codjuzgaNewValue = frmSelFicha.idSeleccionado;
#warning AQUÍ SE CAMBIA EL JUZGADO PRINCIPAL DEL EXPEDIENTE
                    if (codjuzgaNewValue.HasValue && codjuzgaNewValue.Value > 0)
                    {
                        codjuzga.Valor = ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, (int)codjuzgaNewValue, true)
                            .juzgado1;

                        //SE COMPRUEBA SI ESTE JUZGADO Y EL EXPEDIENTE TIENEN RELACIÓN
                        int? idExpjuzga = ServicioJuzgados.buscarRelacionJuzgadoExpediente(instancia, numEmpresa, (int)inumexp, (int)iyear,
                        (int)codjuzgaNewValue);
                        // When no link exists yet, anhadirJuzgadoAExpediente creates one and its
                        // returned id is used from here on.
                        if (!idExpjuzga.HasValue)
                        {
                            expjuzga exJuzgaTemp = new expjuzga();
                            exJuzgaTemp.numexp = (int)inumexp;
                            exJuzgaTemp.iyear = (int)iyear;
                            exJuzgaTemp.codjuzga = codjuzgaNewValue;

                            idExpjuzga = ServicioJuzgados.anhadirJuzgadoAExpediente(instancia, numEmpresa, (int)inumexp, (int)iyear,
                            (int)codjuzgaNewValue, false);
                        }
                        if (idExpjuzga.HasValue)
                        {
                            // The selector is hidden while the court editor is open, and the
                            // editor receives TipoProcediActual as the new procedure type.
                            if (Registro.MostrarVentanaJuzgadosEnAltas)
                            {
                                frmSelFicha.Visible = false;
                                frmEditarJuzgadoExpediente frmJuzgadoExpediente = new frmEditarJuzgadoExpediente(instancia, numEmpresa, configuracion, operador, this.inumexp, this.iyear, (int)idExpjuzga);
                                frmJuzgadoExpediente.NuevoCodTipoProcedi = TipoProcediActual;
                                frmJuzgadoExpediente.ShowDialog();
                            }
                            // Read after the editor closes so any NIG or case number entered there
                            // appears in the summary.
                            expjuzga expedienteJuzgado = ServicioJuzgados.obtenerEnlaceJuzgadoExpediente(instancia, numEmpresa, this.inumexp, this.iyear, (int)idExpjuzga);
                            this.nig.Valor = expedienteJuzgado.NIG;
                            this.snumasunto.Valor = expedienteJuzgado.numasunto;
                            ServicioJuzgados.hacerJuzgadoPrincipal(instancia, numEmpresa, inumexp, iyear, (int)idExpjuzga);
                        }
                    }
                    else
                    {
                        // A null or non-positive pick only clears the display; this branch writes
                        // nothing to storage.
                        codjuzga.Valor = "";
                    }
                    cambioElementoPrincipal("juzgados");
                }
            }
        }

        private void codcliotro_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFicha frmSelFicha = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero))
            {
                frmSelFicha.seleccionMultiple = false;

                if (e.GetType() == typeof(KeyPressEventArgs))
                {
                    KeyPressEventArgs ev = (KeyPressEventArgs)e;
                    if (!Char.IsControl(ev.KeyChar)) frmSelFicha.txtIniTecleado = ev.KeyChar.ToString();
                    else return;
                }

                DialogResult resultado = frmSelFicha.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // Picks the third party: stores the code on the expedient, and adds the
                    // third-party link only when this client is not already linked to the
                    // expedient.
                    this.codcliotroNewValue = frmSelFicha.icodcliSeleccionado;
#warning AQUÍ SE CAMBIA EL TERCERO PRINCIPAL DEL EXPEDIENTE
                    if (codcliotroNewValue.HasValue && codcliotroNewValue.Value > 0)
                    {
                        codcliotro.Valor = ServicioClientes.buscarCliente(instancia, numEmpresa, (int)codcliotroNewValue, true)
                            .snombrecli;
                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "codcliotro", codcliotroNewValue);

                        exclipro excliproTercero = ServicioExpedientes.buscarExcliproPorCodCliente(instancia, numEmpresa, inumexp, iyear, (int)codcliotroNewValue);
                        if (excliproTercero == null)
                            ServicioExpedientes.anhadirTerceroAExpediente(instancia, numEmpresa, inumexp, iyear, (int)codcliotroNewValue);
                    }
                    else
                    {
                        codcliotro.Valor = "";
                        ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp,
                                iyear, "codcliotro", null);
                    }
                    cambioElementoPrincipal("terceros");
                }
            }
        }

        private void codcontacto_DoubleClick(object sender, EventArgs e)
        {
            using (Seleccion.frmSeleccionContactos frmSelFicha = new Seleccion.frmSeleccionContactos(contexto))
            {
                DialogResult resultado = frmSelFicha.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // This handler does not look at the event arguments, so any key press,
                    // including control keys, opens the contact selector.
                    this.codcontactoNewValue = frmSelFicha.CodigoContacto;
#warning AQUÍ SE CAMBIA EL CONTACTO PRINCIPAL DEL EXPEDIENTE
                    if (codcontactoNewValue.HasValue && codcontactoNewValue.Value > 0)
                    {
                        codcontacto.Valor = ServicioContactos.buscarContacto(instancia, numEmpresa, codcontactoNewValue.Value, true).nombre;
                        // The contact's existing link is removed before it is added again, so the
                        // contact is not linked twice.
                        ServicioContactos.eliminarContactoDeExpediente(instancia, numEmpresa, inumexp, iyear, (int)codcontactoNewValue);
                        ServicioContactos.anhadirContactoAExpediente(instancia, numEmpresa, inumexp, iyear, (int)codcontactoNewValue);
                    }
                    else
                    {
                        // A null or non-positive pick clears the display only; the stored contact
                        // links are left as they are.
                        this.codcontacto.Valor = "";
                    }
                    cambioElementoPrincipal("contactos");
                }
            }
        }
        #endregion

        #region Eventos de recepción de notificaciones

        /// <summary>
        /// Without this call the panel never announces its changes.
        /// </summary>
        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        /// <summary>
        /// Re-syncs one field from storage for the given change kind. Client, contrario, abogado,
        /// procurador and tercero codes are re-read by column name. Courts come from the principal
        /// court link, and contacts from the first linked contact.
        /// </summary>
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            switch (tipoActualizacion)
            {
                case "clientes":
                    // The returned code becomes both the pending value (through ref) and the held
                    // expedien's code, so a later GuardarDatos keeps it.
                    expedien.codcliente = actualizarCodigoYCampo("codcliente", ref codclienteNewValue, ref this.codcliente);
                    break;
                case "contrarios":
                    expedien.codcontrario = actualizarCodigoYCampo("codcontrario", ref codcontrarioNewValue, ref this.codcontrario);
                    break;
                case "abogados":
                    expedien.codpropro = actualizarCodigoYCampo("codpropro", ref codproproNewValue, ref this.codpropro);
                    break;
                case "procuradores":
                    expedien.codabopro = actualizarCodigoYCampo("codabopro", ref codaboproNewValue, ref this.codabopro);
                    break;
                case "juzgados":
                    actualizarDatosJuzgado();
                    break;
                case "terceros":
                    expedien.codcliotro = actualizarCodigoYCampo("codcliotro", ref codcliotroNewValue, ref this.codcliotro);
                    break;
                case "contactos":
                    // Unlike cargarDatosCalculados, an empty result here sets an empty string
                    // rather than null.
                    System.Data.DataTable contacto = ServicioContactos.obtenerTop1ContactoDeExpediente(instancia, numEmpresa, inumexp, iyear);
                    if (contacto != null && contacto.Rows.Count > 0)
                        codcontacto.Valor = contacto.Rows[0]["nombre"];
                    else
                        this.codcontacto.Valor = "";
                    break;
            }
        }

        /// <summary>
        /// Compares the stored code with the pending one and refreshes the field only when they
        /// differ. Example: pending null and stored 15 gives pending 15, with the field showing
        /// record 15's name. Stored null with pending 15 clears both, and equal values leave the
        /// field untouched. The cast needs storage to return a boxed int or null.
        /// </summary>
        private int? actualizarCodigoYCampo(String nomCampo, ref int? codigoActual, ref MNCampo campo)
        {
            int? exxpCodigo = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, nomCampo);

            if (exxpCodigo != codigoActual)
            {
                if (exxpCodigo.HasValue)
                {
                    codigoActual = exxpCodigo;
                    campo.Valor = obtenerValorCampo(nomCampo, exxpCodigo.Value);
                }
                else
                {
                    codigoActual = null;
                    campo.Valor = "";
                }
            }
            return codigoActual;
        }

        /// <summary>
        /// Copies the principal court link into the field, NIG, case number, pending code and held
        /// expedien. With no link, or a link without a court code, all of them are cleared.
        /// </summary>
        private void actualizarDatosJuzgado()
        {
            expjuzga expedienteJuzgado = ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, inumexp, iyear);
            if (expedienteJuzgado != null && expedienteJuzgado.codjuzga.HasValue)
            {
                this.codjuzgaNewValue = expedienteJuzgado.codjuzga;
                this.codjuzga.Valor = obtenerValorCampo("codjuzga", (int)expedienteJuzgado.codjuzga);
                this.nig.Valor = expedienteJuzgado.NIG;
                this.snumasunto.Valor = expedienteJuzgado.numasunto;

                expedien.codjuzga = codjuzgaNewValue;
                expedien.NIG = expedienteJuzgado.NIG;
                expedien.snumasunto = expedienteJuzgado.numasunto;
            }
            else
            {
                codjuzgaNewValue = null;
                codjuzga.Valor = null;
                this.nig.Valor = null;
                this.snumasunto.Valor = null;

                expedien.codjuzga = null;
                expedien.NIG = null;
                expedien.snumasunto = null;
            }
        }

        /// <summary>
        /// Turns a code into its display name; unknown field names and missing records both return
        /// null. Client and tercero share the client lookup.
        /// </summary>
        private String obtenerValorCampo(String campoExp, int codigo)
        {
            switch (campoExp)
            {
                case "codcliente":
                case "codcliotro":
                    clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, codigo, true);
                    return (cliente == null) ? null : cliente.snombrecli;
                case "codcontrario":
                    cliecont contrario = ServicioContrarios.buscarContrario(instancia, numEmpresa, codigo);
                    return (contrario == null) ? null : contrario.snombreclicon;
                case "codpropro":
                    abogados abo = ServicioAbogados.buscarAbogado(instancia, numEmpresa, codigo);
                    return (abo == null) ? null : abo.snombreabo;
                case "codabopro":
                    procurad proc = ServicioProcuradores.buscarProcurador(instancia, numEmpresa, codigo);
                    return (proc == null) ? null : proc.snombrepro;
                case "codjuzga":
                    juzgado juzgado = ServicioJuzgados.buscarJuzgado(instancia, numEmpresa, codigo, false);
                    return (juzgado == null) ? null : juzgado.juzgado1;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The kind string uses the same values that recibirAvisoActualizacion switches on.
        /// </summary>
        private void cambioElementoPrincipal(string tipoElemento)
        {
            tipoCambio = tipoElemento;
            notificarAvisoActualizacion();
        }

        /// <summary>
        /// Public so the host can resend the last change kind. tipoCambio is null if no change has
        /// happened yet.
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            if(notificador != null)
                notificador.notificarAvisoActualizacion(this, tipoCambio);
        }
        #endregion
    }
}
