/*
 * Shows a client's summary inside an opportunity screen: a fixed left column with name, phones and
 * email, and a configurable grid of captioned fields beside it. CargarDatos stores the context and
 * identifiers, then fills the fixed column and builds the grid from the visualization settings for
 * the opportunity type. Client, contact list, file record and individual contacts are loaded
 * lazily from the service factories and cached in fields, so later reads reuse them. When a
 * contact field is configured, its combo drives the current contact, raises ContactoCambiado, can
 * add contacts through a selection dialog, and is saved by GuardarDatosCliente.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Oportunidades.Paneles
{
    public class pnlDatosCliente : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Hides the email label when true; set only by CargarDatos.
        /// </summary>
        private bool _esAltaRapida = false;
        /// <summary>
        /// Set by CargarDatos; the properties below read through it, so using them before
        /// CargarDatos throws a NullReferenceException.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        private string _instancia { get { return contexto.instancia; } }
        private int _numEmpresa { get { return contexto.numEmpresa; } }
        private 
            Modelo.Entidades.Operador _operador { get { return contexto.operador; } }
        private 
            Modelo.Entidades.config _configuracion { get { return contexto.configuracion; } }

        // Variables de paso de parámetros
        public int icodcli;
        /// <summary>
        /// Opportunity code; CargarDatos defaults it to -1 when none is given. Used to look up the
        /// opportunity, to send email and to save the main contact.
        /// </summary>
        public int icodopor;
        /// <summary>
        /// Chooses the visualization panel id in CrearCampos and whether combo changes update the
        /// contact.
        /// </summary>
        private 
            Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad;
        /// <summary>
        /// May be null; the Contacto getter then looks the opportunity up by icodopor.
        /// </summary>
        private
            Modelo.Entidades.oporcli _oportunidad;
        /// <summary>
        /// Cached current contact; the Contacto getter rebuilds it only while it is null.
        /// </summary>
        private Modelo.Entidades.contacto _contacto;

        /// <summary>
        /// El contacto asociado al seguimiento en curso
        /// </summary>
        public Modelo.Entidades.contacto Contacto
        {
            // Resolves the contact in a fixed order: the opportunity's codContacto, then the
            // combo's selected value, then the client's default codcontacto. Once one of them
            // yields a contact it is cached and the later sources are no longer consulted.
            get
            {
                if (_contacto == null)
                {
                    // Nos aseguramos que _oportunidad tiene alimentada contacto.
                    Modelo.Entidades.oporcli oportunidad = _oportunidad ??
                                Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, icodopor, false);
                    // Stays -1 when the combo value does not parse; a null SelectedValue becomes
                    // "" after the concatenation, so TryParse fails rather than throwing.
                    int codigoContacto = -1;
                    if (oportunidad != null && oportunidad.codContacto.HasValue)
                        _contacto = ObtenerContacto((int)oportunidad?.codContacto);
                    else if (cmbContacto != null && int.TryParse(cmbContacto.SelectedValue + "", out codigoContacto))
                        _contacto = ObtenerContacto(codigoContacto);
                    else if (cliente?.codcontacto != null)
                        _contacto = ObtenerContacto((int)cliente?.codcontacto);
                }
                return _contacto;
            }
            // Only SetContacto, CrearCampos, AnadirContacto and ContactoSeleccionado assign it;
            // setting null makes the next read resolve again.
            private set { _contacto = value; }
        }

        /// <summary>
        /// Returns the client's own email, or null when no client is loaded; this is the value
        /// written to lblEmail and passed to the mail sender.
        /// </summary>
        public string EmailSeleccionado
        {
            get
            {
                return cliente?.email;
            }
        }

        /// <summary>
        /// For CRM opportunities with a contact, prefers the first main email address returned for
        /// that contact and falls back to the client's email. Reading it can change the combo
        /// selection as a side effect.
        /// </summary>
        public string _EmailSeleccionado
        {
            get
            {
                // Si es un cliente y hay un contacto, se muestra el email del contacto.
                if (tipoOportunidad == 
                        Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.OPORTUNIDAD_CRM
                        && Contacto != null)
                {
                    // The argument 3 is passed as it stands to the service together with the
                    // contact code.
                    List<Modelo.Entidades.diremail> diremails = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListadoDiremailPrincipal(_instancia, _numEmpresa, 3, Contacto.codcontacto);
                    if (diremails.Count > 0)
                    {
                        // El combo tiene que renovarse
                        if (cmbContacto != null && (Contacto?.codcontacto ?? -1) != (int)(cmbContacto.SelectedValue ?? -1))
                            cmbContacto.SelectedValue = Contacto?.codcontacto;
                        return diremails[0].email;
                    }
                    else
                        return cliente?.email;
                }
                else
                    return cliente?.email;
            }
        }

        /// <summary>
        /// Loads the client by icodcli on first read when CargarDatos was not given one;
        /// IrAFichaCliente replaces it after the client form saves.
        /// </summary>
        private Modelo.Entidades.clientes cliente
        {
            get
            {
                if (_cliente == null)
                    _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, icodcli, true);
                return _cliente;
            }
            set
            {
                _cliente = value;
            }
        }
        /// <summary>
        /// Loaded only when the opportunity is in memory and has both inumexp and iyear; otherwise
        /// stays null.
        /// </summary>
        Modelo.Entidades.expedien expediente
        {
            get
            {
                // Debe estar en memoria junto con cliente
                if (_expediente == null && _oportunidad != null 
                    && _oportunidad.inumexp != null && _oportunidad.iyear != null)
                    _expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(
                        _instancia,
                        _numEmpresa, (int)_oportunidad.inumexp, (int)_oportunidad.iyear, true);
                return _expediente;
            }
        }

        /// <summary>
        /// These three return the label text set by CargarDatosFijos, not the client record, so
        /// they reflect what is shown.
        /// </summary>
        public string nombreCliente
        {
            get
            {
                return lblNombreCliente.Text;
            }
        }

        public string tlfCliente
        {
            get
            {
                return lblTelefono.Text;
            }
        }

        public string mvlCliente
        {
            get
            {
                return lblMovil.Text;
            }
        }

        /// <summary>
        /// The visualization rows that CrearCampos turns into captioned fields, one per visible
        /// row.
        /// </summary>
        private 
            List<Modelo.Entidades.visualizacion> campos = 
                                         new List<Modelo.Entidades.visualizacion>();
        /// <summary>
        /// Cache of contacts by code used by ObtenerContacto; only found contacts are stored, so a
        /// missing code is queried again on each request.
        /// </summary>
        private 
            Dictionary<int, Modelo.Entidades.contacto> contactos = 
                                        new Dictionary<int, Modelo.Entidades.contacto>();
        /// <summary>
        /// Set when CrearCampos builds the contact field; while null, every contact selection step
        /// is skipped.
        /// </summary>
        private Controles.IxraLix.MNComboBox cmbContacto = null;
        /// <summary>
        /// Spacer label created once by CargarDatosFijos and then only shown or hidden.
        /// </summary>
        private Control margenTelefonos = null;
        
        /// <summary>
        /// Raised by ContactoSeleccionado with the combo as sender and the contact it resolved,
        /// which may be null.
        /// </summary>
        public event ContactoCambiadoHandler ContactoCambiado;
        public delegate void ContactoCambiadoHandler(object sender, Modelo.Entidades.contacto contacto);

        /// <summary>
        /// Altura mínima que se debe mostrar
        /// </summary>
        public int? AltoMinimo { get; private set; }

        /// <summary>
        /// Reads cliente, so it also triggers the client lookup when no client was loaded yet.
        /// </summary>
        public DataTable ContactosCliente
        {
            get
            {
                // The table is loaded on first read and kept until a contact is added from the combo.
                if (_contactosCliente == null)
                    _contactosCliente = Modelo.Factorias.Servicios.ServicioContactos.obtenerContactosCliente(_instancia, _numEmpresa, cliente.icodcli, null);
                return _contactosCliente;
            }
        }

        /// <summary>
        /// These backing fields use null to mean "not loaded yet".
        /// </summary>
        private Modelo.Entidades.clientes _cliente = null;
        private Modelo.Entidades.expedien _expediente = null;
        private DataTable _contactosCliente = null;

        /// <summary>
        /// Only builds the designer controls; CargarDatos must run before any data property or
        /// method is used.
        /// </summary>
        public pnlDatosCliente()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces all state for a new client and rebuilds the view; it can be called again on the
        /// same control.
        /// </summary>
        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int icodcli, 
            Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad,
            bool esAltaRapida = false, int icodopor = -1, Modelo.Entidades.oporcli oportunidad = null,
            Modelo.Entidades.clientes cliente = null)
        {
            this.contexto = contexto;
            this.icodcli = icodcli;
            this.icodopor = icodopor;
            this.tipoOportunidad = tipoOportunidad;
            this._esAltaRapida = esAltaRapida;
            this._oportunidad = oportunidad;
            this._cliente = cliente;
            
            // Poner a no visibles los campos exclusivos de la vista completa
            this.lblEmail.Visible = !_esAltaRapida;

            // Must run before CrearCampos: its read of cliente fills _cliente, which CrearCampos
            // reads directly.
            CargarDatosFijos();
            CrearCampos();
        }

        /// <summary>
        /// Cargar los datos de nombres teléfono, móvil y email.
        /// </summary>
        private void CargarDatosFijos()
        {
            // Fills the fixed column from the client record and then hides empty phone labels.
            lblNombreCliente.Text = cliente.snombrecli;
            lblTelefono.Text = cliente.stelefonocli;
            lblMovil.Text = cliente.smovilcli;
            lblTelefono2.Text = cliente.telefono2;
            lblTelefono3.Text = cliente.telefono3;
            // Shows the client's email, not a contact's.
            lblEmail.Text = EmailSeleccionado;

            List<Control> telefonosVisibles = new List<Control>();
            // Hidden first so a repeated call decides afresh from the current phone values.
            if (margenTelefonos != null)
                margenTelefonos.Visible = false;
            // Only LabelMN children count, so the plain Label used as spacer never counts as a
            // phone.
            foreach (Control control in pnlTelefonos.Controls)
            {
                if (control.GetType().Name == "LabelMN")
                {
                    // An empty phone is hidden so the flow layout closes the gap.
                    if (control.Text == "")
                        control.Visible = false;
                    else
                    {
                        control.Visible = true;
                        telefonosVisibles.Add(control);
                    }
                }
            }
            // The spacer shows only with one or two visible phones; with none or three or more it
            // stays hidden. For example, with only phone 1 and mobile filled, two labels are
            // visible and the spacer is shown.
            if (telefonosVisibles.Count > 0 && telefonosVisibles.Count < 3)
            {
                if (margenTelefonos == null) {
                    margenTelefonos = new Label();
                    margenTelefonos.Text = "";
                    margenTelefonos.AutoSize = false;
                    margenTelefonos.Size = new Size(pnlTelefonos.Width, 12);
                    pnlTelefonos.Controls.Add(margenTelefonos);
                    // Index 0 makes it first in flow order, and its full panel width puts it on a
                    // row of its own above the phone labels.
                    pnlTelefonos.Controls.SetChildIndex(margenTelefonos, 0);
                }
                margenTelefonos.Visible = true;
            }
        }

        /// <summary>
        /// Lets the hosting form set the contact; it refreshes the email label and moves the combo
        /// to that contact, or to -1 when the contact is null.
        /// </summary>
        public void SetContacto(Modelo.Entidades.contacto contacto)
        {
            Contacto = contacto;
            lblEmail.Text = EmailSeleccionado;
            if (cmbContacto != null)
                cmbContacto.SelectedValue = Contacto?.codcontacto ?? -1;
        }

        /// <summary>
        /// Crear los campos de forma dinámica como en el formulario de clientes. Además que se aloje en este control.
        /// </summary>
        private void CrearCampos()
        {
            int alturaPanel = 0;

            // The panel id is the numeric value of the opportunity type as text, so each type can
            // have its own layout.
            string idPanelStr = ((int)tipoOportunidad) + "";
            campos = Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion
                (_instancia, _numEmpresa, Modelo.Configuracion.Visualizacion.IdPaneles.camposDatosClienteOportunidad, idPanelStr);
            // An empty configured list falls back to the default layout for this opportunity type.
            if (campos.Count == 0)  // Si no hay, tomar la de por defecto.
                campos = Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.VisualizacionDefecto(_instancia, _numEmpresa, tipoOportunidad);

            // Ocultamos expedientes si está desactivada la opción de los expedientes de la configuración.
            if (!Comun.AppContext.AppContext.configuracion.VerExpedientes)
                campos.RemoveAll(v => v.idPanel == Modelo.Configuracion.Visualizacion.IdPaneles.camposDatosClienteOportunidad
                    && (v.idCampo == (Modelo.Configuracion.Visualizacion.IdCampos)Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.EXPEDIENTE
                        || v.idCampo == (Modelo.Configuracion.Visualizacion.IdCampos)Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.AVISO_EXPEDIENTE));


            // Se oculta el campo del comentario si el cliente no tiene la alerta activada.
            Modelo.Entidades.visualizacion campoComentario =
                campos.Find(p => p.idCampo ==
                (Modelo.Configuracion.Visualizacion.IdCampos)Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.COMENTARIO);
            // The comment field is shown only when the client's balerta is 1; the entry is marked
            // invisible and the loop skips it.
            if (campoComentario != null && _cliente.balerta != 1)
            {
                campoComentario.visible = false;
            }

            // Removing earlier rows lets a rebuild after IrAFichaCliente start from an empty grid.
            pnlDatos.Controls.Clear();
            // Obtener la propiedad de visualizacion de los clientes.
            List<Modelo.Entidades.campoPerfil> propiedadesCamposCli = null;
            // Captions are keyed by panel id and values by the client, both indexed with the field
            // enum below.
            var etiquetasCampos = Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.obtenerEtiquetas(_instancia, _numEmpresa, idPanelStr);
            var valoresCampos = Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.obtenerValores(_instancia, _numEmpresa, _cliente);

            pnlDatos.Padding = new Padding(5, 0, 0, 0);

            foreach (Modelo.Entidades.visualizacion visualizacion in campos)
            {
                if (!visualizacion.visible) continue;
                
                // Sólo un campo por fila.
                FlowLayoutPanel fluPanel = new FlowLayoutPanel();
                fluPanel.AutoScroll = false;
                fluPanel.FlowDirection = FlowDirection.LeftToRight;
                fluPanel.Height = 20;
                
                // With the designer size of 675 by 95 the row is capped at 219 by 25 pixels.
                fluPanel.MaximumSize = new Size((this.Width / 3) - 6, (this.Height / 3) - 6);

                // With pnlDatos at 507 pixels this gives 156, which plus default margins fits
                // three fields per row.
                fluPanel.Width = (pnlDatos.Width / 3) - 13;
                // La altura se controla en la estructura principal de los paneles. Este control se escalará óptimamente.
                fluPanel.Height = (this.Height / 3) - 6;

                // La etiqueta
                Controles.LabelMN label = new Controles.LabelMN();
                label.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
                // The caption font size is given in pixels, not points.
                label.Font = new System.Drawing.Font(label.Font.FontFamily, 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                label.AutoSize = true;
                label.Text = etiquetasCampos[(Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad)(int)visualizacion.idCampo] + ":";
                label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                label.AutoEllipsis = true;
                label.Margin = new Padding(0, 3, 0, 3);
                fluPanel.Controls.Add(label);
                // Adding and then sending to back keeps each new child at the end of the
                // collection, the order the flow layout uses, so the caption comes before its
                // value.
                label.SendToBack();

                // Comprobación si 'visualizacion' se trata de la etiqueta de contacto
                if (visualizacion.idCampo ==
                    (Modelo.Configuracion.Visualizacion.IdCampos)Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.CONTACTO)
                {
                    // Crear el combo con los contactos del cliente, y la opción de añadir contacto.
                    Controles.IxraLix.MNComboBox combo = new Controles.IxraLix.MNComboBox();
                    combo.MostrarToolTip = true;
                    combo.Font = new System.Drawing.Font(combo.Font.FontFamily, combo.Font.Size, FontStyle.Regular);
                    combo.AutoSize = false;

                    // The value takes the row width left after the caption.
                    combo.Size = new Size(fluPanel.Width - label.Width, 13);
                    combo.Margin = new Padding(0, 0, 0, 3);
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    combo.BackColor = Color.White;
                    combo.FlatStyle = FlatStyle.Popup;
                    combo.HideBoxBorder = true;
                    // The data is bound before ContactoSeleccionado is attached, so binding does
                    // not reach that handler.
                    CargarCombo(combo);
                    // The anonymous handler captures this combo, so AnadirContacto always reloads
                    // the combo that raised the request.
                    combo.OnAnhadirElementoCombo += delegate (object s, EventArgs e) {
                        AnadirContacto(combo);
                    };
                    combo.OnCambiarSeleccion += ContactoSeleccionado;
                    fluPanel.Controls.Add(combo);
                    combo.SendToBack();
                    // Kept so the contact steps below, the Contacto getter, SetContacto and
                    // GuardarDatosCliente can reach it.
                    cmbContacto = combo;
                }
                else
                {
                    // Un campo normal
                    Controles.LabelMN labelr = new Controles.LabelMN();
                    // The comment is stored as RTF and shown as plain text.
                    if (visualizacion.idCampo == (Modelo.Configuracion.Visualizacion.IdCampos)Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.COMENTARIO)
                        labelr.Text = Modelo.Conversores.RtfToText.convertirRtfToText(valoresCampos[(Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad)(int)visualizacion.idCampo]);
                    else
                    {
                        string valStr = valoresCampos[(Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad)(int)visualizacion.idCampo];
                        DateTime valDT;
                        // Any value that parses as a date is shown as a short date in the current
                        // culture; other values are shown unchanged.
                        if (DateTime.TryParse(valStr, out valDT))
                            labelr.Text = valDT.ToShortDateString();
                        else
                            labelr.Text = valStr;
                    }
                    labelr.Font = new System.Drawing.Font(labelr.Font.FontFamily, labelr.Font.Size, FontStyle.Regular);
                    labelr.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
                    labelr.AutoSize = false;
                    labelr.Size = new Size(fluPanel.Width - label.Width, 13);
                    labelr.AutoEllipsis = true;
                    labelr.Margin = new Padding(0, 3, 0, 3);
                    labelr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    labelr.FlatStyle = FlatStyle.Standard;
                    fluPanel.Controls.Add(labelr);
                    labelr.SendToBack();
                }
                // Añadir el flowlayout en el panel de los datos
                pnlDatos.Controls.Add(fluPanel);

                // Tracks the lowest bottom edge of all rows, which AltoMinimo is compared against.
                alturaPanel = Math.Max(alturaPanel, fluPanel.Location.Y + fluPanel.Height); // El máximo de la altura (el panel siempre deberá empezar por 0), tiene que tener siempre el tamaño máximo para que no se oculten piezas.
            }
            
            // Seleccionar el contacto en el combo.
            if (cmbContacto != null){
                if (Contacto != null)
                {
                    int codcontacto = Convert.ToInt32(Contacto.codcontacto);
                    cmbContacto.SelectedValue = codcontacto;
                }else
                {
                    string strValorContacto = valoresCampos[Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad.CONTACTO];
                    if (strValorContacto != null)
                    {
                        int codcontacto = Convert.ToInt32(strValorContacto);
                        cmbContacto.SelectedValue = codcontacto;

                        if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.OPORTUNIDAD_CRM)
                            // Esta llamada no debería ser necesaria si el campo
                            // SelectedIndexChanged estuviese asignado después de 
                            // seleccionar el índice del combo. Al principio. era así,
                            // pero se puso delante por el caso del contrato de
                            // mantenimiento para varios CCCs incluido un DNI al que no
                            // llega el contacto por defecto y hay que seleccionarlo
                            // manualmente.
                            Contacto = ObtenerContacto(codcontacto);
                    }
                    else
                        cmbContacto.SelectedIndex = -1;
                }
            }

            // When the grid ends above the email label and the email is empty, the minimum height
            // drops to the email's top, 66 in the designer. If the grid also ends above the middle
            // of the phone panel (27 plus 20, so 47) and phones 2 and 3 are empty, it drops to 47.
            AltoMinimo = null;
            if (alturaPanel < lblEmail.Location.Y && Modelo.Conversores.Cadenas.strVacio(lblEmail.Text))
            {
                AltoMinimo = lblEmail.Location.Y;
                if (alturaPanel < pnlTelefonos.Location.Y + (pnlTelefonos.Height / 2) && Modelo.Conversores.Cadenas.strVacio(lblTelefono2.Text + lblTelefono3.Text))
                    AltoMinimo = pnlTelefonos.Location.Y + (pnlTelefonos.Height / 2);
            }
        }

        /// <summary>
        /// Runs when the combo asks to add an element: opens contact selection, reloads the combo
        /// and selects the chosen contact or clears the selection.
        /// </summary>
        private void AnadirContacto(Controles.IxraLix.MNComboBox combo)
        {
            // Tomar la selección actual, y si el contacto seleccionado es un contacto nuevo, tomarlo también
            int codigoContacto = combo.SelectedValue != null ? Convert.ToInt32(combo.SelectedValue) : -1;
            Comun.Seleccion.frmSeleccionContactos frmSeleccion = new Comun.Seleccion.frmSeleccionContactos(contexto, cliente.icodcli, false);
            // Only an OK result with a positive code replaces the prior selection; cancelling
            // keeps it.
            if (frmSeleccion.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && frmSeleccion.CodigoContacto > 0)
                codigoContacto = frmSeleccion.CodigoContacto;

            // Recargar la información del combo (buscar el contacto del cliente)
            combo.OnCambiarSeleccion -= ContactoSeleccionado;
            // Clearing the cached table forces ContactosCliente to query again, so a newly created
            // contact is listed.
            _contactosCliente = null;
            CargarCombo(combo);
            combo.OnCambiarSeleccion += ContactoSeleccionado;
            // Si el código de contacto es > 0 y hay registro con ese código: seleccionarlo y cambiar el email
            if (codigoContacto > 0 && cmbContacto.SelectedValue != null)
            {
                cmbContacto.SelectedValue = codigoContacto;
                Contacto = ObtenerContacto(codigoContacto);
                lblEmail.Text = EmailSeleccionado;
            }else
            {
                Contacto = null;
                cmbContacto.SelectedIndex = -1;
                lblEmail.Text = EmailSeleccionado;
            }
        }
        /// <summary>
        /// Looks in the contactos cache first and queries the service only on a miss.
        /// </summary>
        private Modelo.Entidades.contacto ObtenerContacto(int codContacto)
        {
            // Obtiene un contacto, si el código es válido. En otro caso, nulo.
            if (codContacto <= 0) return null;

            Modelo.Entidades.contacto resultado;
            if (contactos.ContainsKey(codContacto))
                resultado = contactos[codContacto];
            else
            {
                resultado = Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(_instancia, _numEmpresa, codContacto, false);
                if (resultado != null)
                    contactos.Add(codContacto, resultado);
            }
            return resultado;
        }
        /// <summary>
        /// Resetting DataSource first makes the new binding replace the previous list.
        /// </summary>
        private void CargarCombo(Controles.IxraLix.MNComboBox combo)
        {
            combo.DataSource = null;
            combo.AsignarDataSource(ContactosCliente, "codcontacto", "nombre");
            CambiarAnchoDropDown(combo, ContactosCliente);
        }

        /// <summary>
        /// Usa la información del contenido del ComboBox para obtener la longitud mayor mostrada y que dicha longitud esté visible de forma completa.
        /// </summary>
        private void CambiarAnchoDropDown(Controles.IxraLix.MNComboBox combo, DataTable datos)
        {
            int anchoMaximo = combo.DropDownWidth;
            foreach (DataRow fila in datos.Rows)
            {
                // Obtener el ancho teórico del texto
                int anchoTextoTeorico = TextRenderer.MeasureText(fila.Field<string>("nombre"), combo.Font).Width;
                if (anchoMaximo < anchoTextoTeorico)
                {
                    anchoMaximo = anchoTextoTeorico;
                }
            }
            combo.DropDownWidth = anchoMaximo;
        }

        /// <summary>
        /// Stores the combo's selected contact as the main contact of opportunity icodopor; without
        /// a combo or a selection nothing is saved.
        /// </summary>
        public void GuardarDatosCliente()
        {
            // El tipo existente es el principal
            if (cmbContacto != null && cmbContacto.SelectedValue != null)
            {
                Modelo.Factorias.Servicios.ServicioOportunidades.AsignarContactoPrincipalOportunidad(
                    _instancia, _numEmpresa, _configuracion, icodopor, (int)cmbContacto.SelectedValue);
            }
        }

        /// <summary>
        /// Comportamiento a realizr cuando se cliquea el nombre del cliente, email o etiquetas con enlace a la ficha del cliente.
        /// </summary>
        private void IrAFichaCliente()
        {
            Comun.Auxiliar.AbrirFichasNet.abrirFichaCliente(contexto, cliente.icodcli, null, null,
                delegate (object o, Modelo.Entidades.clientes guardado) {
                    _cliente = guardado;
                    CargarDatosFijos();
                    CrearCampos();
                });
        }
        
        /// <summary>
        /// Método para subrayar una etiqueta. El subrayado se mantiene en caso de que previamente se subraye la labiel.
        /// </summary>
        private void SubrayarEtiqueta(Controles.LabelMN etiqueta, bool subrayar)
        {
            bool negrita = etiqueta.Font.Bold;
            FontStyle? estilo = null;
            if (negrita) estilo = FontStyle.Bold;
            if (subrayar) estilo = negrita ?
                    FontStyle.Bold | FontStyle.Underline: FontStyle.Underline;
            if (estilo != null)
                etiqueta.Font = new System.Drawing.Font(etiqueta.Font.Name, etiqueta.Font.Size, (FontStyle) estilo);
            else
                etiqueta.Font = new System.Drawing.Font(etiqueta.Font.Name, etiqueta.Font.Size);
        }

        /// <summary>
        /// Eventos de formulario
        /// </summary>
        private void lblNombreCliente_Click(object sender, EventArgs e)
        {
            IrAFichaCliente();
        }

        private void copiarNombreDelClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(lblNombreCliente.Text);
        }

        private void irAFichaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IrAFichaCliente();
        }
        
        private void label_MouseEnter(object sender, EventArgs e)
        {
            SubrayarEtiqueta((Controles.LabelMN)sender, true);
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            SubrayarEtiqueta((Controles.LabelMN)sender, false);
        }

        /// <summary>
        /// Only CRM and maintenance opportunities react to a combo change; other types keep the
        /// contact as it was.
        /// </summary>
        private void ContactoSeleccionado(object sender, EventArgs e)
        {
            if (tipoOportunidad != Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.OPORTUNIDAD_CRM &&
                tipoOportunidad !=  Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.MANTENIMIENTO)
                return;
            Controles.IxraLix.MNComboBox combo = (Controles.IxraLix.MNComboBox)sender;

            int codigo = -1;
            // An unparsable value leaves Contacto unchanged; a code of zero or less sets it to
            // null through ObtenerContacto.
            if (int.TryParse(combo.SelectedValue + "", out codigo))
                Contacto = ObtenerContacto(codigo);

            lblEmail.Text = EmailSeleccionado;
            
            if (ContactoCambiado != null)
                ContactoCambiado(sender, Contacto);
        }
        
        /// <summary>
        /// Sends an email to EmailSeleccionado for this client and opportunity; the other arguments
        /// are passed as they stand.
        /// </summary>
        private void lblEmail_Click(object sender, EventArgs e)
        {
            Comun.Auxiliar.EnviarDatos.EnviarCorreo(_numEmpresa,
                _operador, icodcli, -1, -1, EmailSeleccionado, "", "", icodopor);
        }
        
        /// <summary>
        /// Clipboard.SetText rejects an empty string, so an empty phone shows a message instead.
        /// </summary>
        private void copiarTeléfono1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(lblTelefono.Text))
            {
                MessageBox.Show("Esta ficha no dispone de Tlfn.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Clipboard.SetText(lblTelefono.Text);
            }
        }

        private void copiarMóvilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(lblMovil.Text))
            {
                MessageBox.Show("Esta ficha no dispone de Móvil", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                Clipboard.SetText(lblMovil.Text);
            }
        }

        /// <summary>
        /// Owns the context menu, which is created with this container, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel pnlDatos;
        private Controles.IxraLix.MNPanel pnlDatosFijos;
        private Controles.LabelMN lblNombreCliente;
        private Controles.LabelMN lblEmail;
        private System.Windows.Forms.FlowLayoutPanel pnlTelefonos;
        private Controles.LabelMN lblTelefono3;
        private Controles.LabelMN lblTelefono2;
        private Controles.LabelMN lblMovil;
        private Controles.LabelMN lblTelefono;
        private System.Windows.Forms.ContextMenuStrip mnuLblNomCliente;
        private System.Windows.Forms.ToolStripMenuItem copiarNombreDelClienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem irAFichaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copiarTeléfono1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copiarMóvilToolStripMenuItem;

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlDatos, docked Fill, is added before pnlDatosFijos, docked Left, so the left column
        /// docks first and takes 168 pixels while the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.mnuLblNomCliente = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copiarNombreDelClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.irAFichaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDatosFijos = new Controles.IxraLix.MNPanel();
            this.pnlTelefonos = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTelefono = new Controles.LabelMN();
            this.lblMovil = new Controles.LabelMN();
            this.lblTelefono2 = new Controles.LabelMN();
            this.lblTelefono3 = new Controles.LabelMN();
            this.lblEmail = new Controles.LabelMN();
            this.lblNombreCliente = new Controles.LabelMN();
            this.copiarTeléfono1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiarMóvilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLblNomCliente.SuspendLayout();
            this.pnlDatosFijos.SuspendLayout();
            this.pnlTelefonos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(168, 0);
            this.pnlDatos.MaximumSize = new System.Drawing.Size(0, 95);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(507, 95);
            this.pnlDatos.TabIndex = 13;
            // 
            // mnuLblNomCliente
            // 
            this.mnuLblNomCliente.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copiarNombreDelClienteToolStripMenuItem,
            this.copiarTeléfono1ToolStripMenuItem,
            this.copiarMóvilToolStripMenuItem,
            this.irAFichaToolStripMenuItem});
            this.mnuLblNomCliente.Name = "mnuLblNomCliente";
            this.mnuLblNomCliente.Size = new System.Drawing.Size(212, 114);
            // 
            // copiarNombreDelClienteToolStripMenuItem
            // 
            this.copiarNombreDelClienteToolStripMenuItem.Name = "copiarNombreDelClienteToolStripMenuItem";
            this.copiarNombreDelClienteToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.copiarNombreDelClienteToolStripMenuItem.Text = "Copiar nombre del cliente";
            this.copiarNombreDelClienteToolStripMenuItem.Click += new System.EventHandler(this.copiarNombreDelClienteToolStripMenuItem_Click);
            // 
            // irAFichaToolStripMenuItem
            // 
            this.irAFichaToolStripMenuItem.Name = "irAFichaToolStripMenuItem";
            this.irAFichaToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.irAFichaToolStripMenuItem.Text = "Ir a ficha";
            this.irAFichaToolStripMenuItem.Click += new System.EventHandler(this.irAFichaToolStripMenuItem_Click);
            // 
            // pnlDatosFijos
            // 
            this.pnlDatosFijos.AutoScrollMargin = new System.Drawing.Size(3, 3);
            this.pnlDatosFijos.BackColor = System.Drawing.Color.White;
            this.pnlDatosFijos.BorderColor = System.Drawing.Color.White;
            this.pnlDatosFijos.Controls.Add(this.pnlTelefonos);
            this.pnlDatosFijos.Controls.Add(this.lblEmail);
            this.pnlDatosFijos.Controls.Add(this.lblNombreCliente);
            this.pnlDatosFijos.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDatosFijos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosFijos.Name = "pnlDatosFijos";
            this.pnlDatosFijos.Size = new System.Drawing.Size(168, 95);
            this.pnlDatosFijos.TabIndex = 14;
            // 
            // pnlTelefonos
            // 
            this.pnlTelefonos.Controls.Add(this.lblTelefono);
            this.pnlTelefonos.Controls.Add(this.lblMovil);
            this.pnlTelefonos.Controls.Add(this.lblTelefono2);
            this.pnlTelefonos.Controls.Add(this.lblTelefono3);
            this.pnlTelefonos.Location = new System.Drawing.Point(3, 27);
            this.pnlTelefonos.Name = "pnlTelefonos";
            this.pnlTelefonos.Size = new System.Drawing.Size(165, 40);
            this.pnlTelefonos.TabIndex = 6;
            // 
            // lblTelefono
            // 
            this.lblTelefono.campoTipoFicherocli = null;
            this.lblTelefono.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTelefono.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTelefono.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTelefono.LlaveEtiexcel = null;
            this.lblTelefono.LlaveIni = null;
            this.lblTelefono.Location = new System.Drawing.Point(3, 0);
            this.lblTelefono.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblTelefono.MinimumSize = new System.Drawing.Size(75, 17);
            this.lblTelefono.Name = "lblTelefono";
            this.lblTelefono.SeccionIni = null;
            this.lblTelefono.Size = new System.Drawing.Size(75, 17);
            this.lblTelefono.TabIndex = 5;
            this.lblTelefono.TablaEtiexcel = null;
            this.lblTelefono.Text = "Teléfono 1";
            // 
            // lblMovil
            // 
            this.lblMovil.campoTipoFicherocli = null;
            this.lblMovil.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMovil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMovil.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblMovil.LlaveEtiexcel = null;
            this.lblMovil.LlaveIni = null;
            this.lblMovil.Location = new System.Drawing.Point(84, 0);
            this.lblMovil.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblMovil.MinimumSize = new System.Drawing.Size(75, 17);
            this.lblMovil.Name = "lblMovil";
            this.lblMovil.SeccionIni = null;
            this.lblMovil.Size = new System.Drawing.Size(75, 17);
            this.lblMovil.TabIndex = 6;
            this.lblMovil.TablaEtiexcel = null;
            this.lblMovil.Text = "Móvil";
            // 
            // lblTelefono2
            // 
            this.lblTelefono2.campoTipoFicherocli = null;
            this.lblTelefono2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTelefono2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTelefono2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTelefono2.LlaveEtiexcel = null;
            this.lblTelefono2.LlaveIni = null;
            this.lblTelefono2.Location = new System.Drawing.Point(3, 17);
            this.lblTelefono2.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblTelefono2.MinimumSize = new System.Drawing.Size(75, 17);
            this.lblTelefono2.Name = "lblTelefono2";
            this.lblTelefono2.SeccionIni = null;
            this.lblTelefono2.Size = new System.Drawing.Size(75, 17);
            this.lblTelefono2.TabIndex = 7;
            this.lblTelefono2.TablaEtiexcel = null;
            this.lblTelefono2.Text = "Teléfono 2";
            // 
            // lblTelefono3
            // 
            this.lblTelefono3.campoTipoFicherocli = null;
            this.lblTelefono3.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTelefono3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTelefono3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTelefono3.LlaveEtiexcel = null;
            this.lblTelefono3.LlaveIni = null;
            this.lblTelefono3.Location = new System.Drawing.Point(84, 17);
            this.lblTelefono3.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblTelefono3.MinimumSize = new System.Drawing.Size(75, 17);
            this.lblTelefono3.Name = "lblTelefono3";
            this.lblTelefono3.SeccionIni = null;
            this.lblTelefono3.Size = new System.Drawing.Size(75, 17);
            this.lblTelefono3.TabIndex = 8;
            this.lblTelefono3.TablaEtiexcel = null;
            this.lblTelefono3.Text = "Teléfono 3";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoEllipsis = true;
            this.lblEmail.campoTipoFicherocli = null;
            this.lblEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.ForeColor = System.Drawing.Color.Black;
            this.lblEmail.LlaveEtiexcel = null;
            this.lblEmail.LlaveIni = null;
            this.lblEmail.Location = new System.Drawing.Point(5, 66);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.SeccionIni = null;
            this.lblEmail.Size = new System.Drawing.Size(153, 13);
            this.lblEmail.TabIndex = 5;
            this.lblEmail.TablaEtiexcel = null;
            this.lblEmail.Text = "E-mail";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblEmail.Click += new System.EventHandler(this.lblEmail_Click);
            this.lblEmail.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.lblEmail.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // lblNombreCliente
            // 
            this.lblNombreCliente.AutoEllipsis = true;
            this.lblNombreCliente.campoTipoFicherocli = null;
            this.lblNombreCliente.ContextMenuStrip = this.mnuLblNomCliente;
            this.lblNombreCliente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNombreCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblNombreCliente.ForeColor = System.Drawing.Color.Black;
            this.lblNombreCliente.LlaveEtiexcel = null;
            this.lblNombreCliente.LlaveIni = null;
            this.lblNombreCliente.Location = new System.Drawing.Point(3, 8);
            this.lblNombreCliente.Name = "lblNombreCliente";
            this.lblNombreCliente.SeccionIni = null;
            this.lblNombreCliente.Size = new System.Drawing.Size(156, 13);
            this.lblNombreCliente.TabIndex = 0;
            this.lblNombreCliente.TablaEtiexcel = null;
            this.lblNombreCliente.Text = "Nombre Cliente";
            this.lblNombreCliente.Click += new System.EventHandler(this.lblNombreCliente_Click);
            this.lblNombreCliente.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.lblNombreCliente.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            // 
            // copiarTeléfono1ToolStripMenuItem
            // 
            this.copiarTeléfono1ToolStripMenuItem.Name = "copiarTeléfono1ToolStripMenuItem";
            this.copiarTeléfono1ToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.copiarTeléfono1ToolStripMenuItem.Text = "Copiar teléfono 1";
            this.copiarTeléfono1ToolStripMenuItem.Click += new System.EventHandler(this.copiarTeléfono1ToolStripMenuItem_Click);
            // 
            // copiarMóvilToolStripMenuItem
            // 
            this.copiarMóvilToolStripMenuItem.Name = "copiarMóvilToolStripMenuItem";
            this.copiarMóvilToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.copiarMóvilToolStripMenuItem.Text = "Copiar móvil";
            this.copiarMóvilToolStripMenuItem.Click += new System.EventHandler(this.copiarMóvilToolStripMenuItem_Click);
            // 
            // pnlDatosCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlDatosFijos);
            this.Name = "pnlDatosCliente";
            this.Size = new System.Drawing.Size(675, 95);
            this.mnuLblNomCliente.ResumeLayout(false);
            this.pnlDatosFijos.ResumeLayout(false);
            this.pnlTelefonos.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
