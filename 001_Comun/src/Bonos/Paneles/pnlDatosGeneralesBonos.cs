/*
 * Edits the general data of a voucher (bono) in a WinForms user control. A host calls Inicializar
 * first to store the instance, company, voucher id, new-or-existing flag and configuration, then
 * CargarDatos to copy the voucher's properties into the MNCampo fields by matching each field's
 * Name to a property name through reflection, and later GuardarDatos to copy them back the same
 * way. The voucher-type combo decides which one of units, balance or time is shown, mirrored in
 * the recharge panel when the recargable box is ticked. Events report a chosen predefined voucher,
 * a new commission and a type change to the host.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Controles;
using Modelo.Entidades;

namespace Comun.Bonos.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGeneralesBonos : UserControl
    {
        /// <summary>
        /// Filled once per panel, so the instancia and numEmpresa of this panel decide the
        /// predefined vouchers it offers.
        /// </summary>
        private Dictionary<string, bonopredef> _DescripcionesAutocompletado = null;
        private AutoCompleteStringCollection _TextosBusquedaDescripcion = null;
        /// <summary>
        /// Raised from aplicarComision when the commission field loses focus; the host does the
        /// recalculation.
        /// </summary>
        public delegate void recalcularComisionHandler(object sender, decimal nuevaComision);
        public event recalcularComisionHandler recalcularComision;
        /// <summary>
        /// Raised with the new combo index whenever the voucher type changes, after the visible
        /// fields have been switched.
        /// </summary>
        public delegate void visualizarSesionesHandler(object sender, int indexTipoBono);
        public event visualizarSesionesHandler visualizarSesiones;

        /// <summary>
        /// instancia and numEmpresa are set only by Inicializar and passed to every service call,
        /// so Inicializar must run before CargarDatos or any lookup.
        /// </summary>
        private string instancia { get; set; }
        private int numEmpresa { get; set; }
        private bonopredef bonopredefinido = null;
        /// <summary>
        /// Set by CargarDatos; cargarDatosUsuario and guardarDatosUsuario read bono.id from it.
        /// </summary>
        private bonos bono { get; set; }

        private int idbono;
        private config configuracion;

        /// <summary>
        /// codsubusuNew is the user picked in the dialog during this session, codsubusu the one
        /// read from storage; guardarDatosUsuario writes only when they differ.
        /// </summary>
        private int? codsubusuNew { get; set; }
        private int? codsubusu { get; set; }
        
        /// <summary>
        /// Deberemos deshabilitar el campo de sesiones si el bono es nuevo y no es una recarga o
        /// Si es una recarga y no tiene las unidades consumidas autorizadas.
        /// </summary>
        private bool DeshabilitarCampoSesiones
        {
            get
            {
                // True for any existing voucher. For a new one it is true only when the
                // configuration flag is set and the service reports authorized units;
                // short-circuiting means that service call happens only in that case. Reads
                // configuracion, so Inicializar must have run.
                return (!EsNuevoBono || (EsNuevoBono && configuracion.bveractuautobonofinal && ServicioBonos.tieneUnidadesBonosAutorizados(instancia, numEmpresa, idbono)));
            }
        }

        private bool EsNuevoBono { get; set; }

        #region Autocompletado

        public delegate void BonoSeleccionadoHandler(object sender, int idBono);
        public event BonoSeleccionadoHandler BonoSeleccionado;

        /// <summary>
        /// Diccionario con las actuaciones predefinidas para autocompletar. El key es el texto del
        /// autocompletado y el value es la actuación predefinida
        /// </summary>
        private Dictionary<string, bonopredef> DescripcionesAutocompletado
        {
            get
            {
                // Both lazy properties fill through the same loader, which builds the dictionary
                // and the string collection together, so either getter leaves both ready.
                if(_DescripcionesAutocompletado == null)
                {
                    CargarActuacionesPredefinidasAutocompletado();
                }
                return _DescripcionesAutocompletado;
            }
        }

        /// <summary>
        /// Colección de los 'textos' posibles de autocompletado
        /// </summary>
        private AutoCompleteStringCollection TextosBusquedaDescripcion
        {
            get
            {
                if(_TextosBusquedaDescripcion == null)
                {
                    CargarActuacionesPredefinidasAutocompletado();
                }
                return _TextosBusquedaDescripcion;
            }
        }

        #endregion

        public pnlDatosGeneralesBonos()
        {
            InitializeComponent();
        }

        private void cargarDatosCalculados()
        {
            cargarDatosUsuario();
        }

        public void cargarDatosUsuario()
        {
            String nombreUsuario = null;
            // The stored user is shown by name only when the code has a value above zero;
            // otherwise the field gets null.
            this.codsubusu = ServicioBonos.obtenerUsuarioBono(instancia, numEmpresa, bono.id);
            if (!this.codsubusu.HasValue == false && codsubusu > 0)
            {
                subusu usuario = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, codsubusu.Value);
                if (!(usuario == null)) nombreUsuario = usuario.nombre;
            }
            icodusu.Valor = nombreUsuario;
        }

        private void guardarDatosUsuario()
        {
            // Null to null or equal codes write nothing; a pick that clears the user is never
            // written because only a value is sent.
            if (this.codsubusuNew != this.codsubusu)
            {
                if (this.codsubusuNew.HasValue == true)
                {
                    ServicioBonos.altaUsuarioBono(instancia, numEmpresa, bono.id, codsubusuNew.Value);
                }
            }
        }


        private void visualizarTipoBono(int selectedindex)
        {
            // Hides every child first so exactly one type field stays visible; an index outside 0
            // to 2, such as -1 from an empty combo, leaves all three hidden.
            foreach (Control c in pnlTipos.Controls)
                c.Visible = false;

            switch (selectedindex)
            {
                case 0:
                    unidades.Visible = true;
                    break;

                case 1:
                    saldo.Visible = true;
                    break;

                case 2:
                    duracion.Visible = true;
                    duracion.CampoTiempo.Mask = "00:00:00";
                    // Only a new voucher gets its time reset to zero; an existing voucher keeps
                    // the loaded duration.
                    if (EsNuevoBono)
                        duracion.CampoTiempo.Text = "00:00:00";
                    break;
            }
            visualizarTipoRecarga(selectedindex);
        }

        private void visualizarTipoRecarga(int selectedindex)
        {
            if(recargable.CampoCheck.Checked)
            {
                pnlRecarga.Visible = true;
                // The cast in this loop requires every child of pnlRecarga to be an MNCampo, or it
                // throws InvalidCastException.
                foreach (MNCampo c in pnlRecarga.Controls)
                    c.Visible = false;

                switch (selectedindex)
                {
                    case 0:
                        unidadesRecarga.Visible = true;
                        break;

                    case 1:
                        saldoRecarga.Visible = true;
                        break;

                    case 2:
                        duracionRecarga.Visible = true;
                        break;
                }
            }
            else
            {
                pnlRecarga.Visible = false;
            }   
        }

        private void inicializarCampos(MNCampo campo)
        {
            // After the first CargarDatos sets camposinicializados, later loads skip this, so
            // handlers are not hooked a second time.
            if (camposinicializados) return;

            switch (campo.Name)
            {
                case "icodusu":
                    campo.CampoTexto.DoubleClick += new EventHandler(codsubusu_DoubleClick);
                    // The same handler serves double click and key press; it tells them apart by
                    // the event args type.
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codsubusu_DoubleClick);
                    break;
                case "duracion":
                    campo.CampoTiempo.Mask = "00:00:00";
                    // Duration, type and balance are editable only while creating; units follow
                    // DeshabilitarCampoSesiones instead.
                    campo.SoloLectura = !EsNuevoBono;
                    break;
                case "duracionRecarga":
                    campo.CampoTiempo.Mask = "00:00:00";
                    break;
                case "descuento":
                    // Leaving either price or discount recomputes the total.
                    campo.CampoNumeroNoEntero.Leave += new EventHandler(aplicarDescuento);
                    break;
                case "Importe":
                    campo.CampoMoney.Leave += new EventHandler(aplicarDescuento);
                    break;
                case "cboTipoBono":
                    campo.CampoCombo.SelectedIndexChanged += new EventHandler(cboTipoBono_SelectedIndexChanged);
                    campo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    campo.SoloLectura = !EsNuevoBono;
                    break;
                case "cboEstado":
                    campo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    break;
                case "unidades":
                    campo.SoloLectura = DeshabilitarCampoSesiones;
                    break;
                case "saldo":
                    campo.SoloLectura = !EsNuevoBono;
                    break;
                case "total":
                    campo.SoloLectura = true;
                    break;
                case "recargable":
                    campo.CampoCheck.Click += new EventHandler(recargable_Click);
                    break;
                case "comision":
                    // The commission field is visible and hooked only when the configuration
                    // enables it.
                    campo.Visible = configuracion.bverComisionBono;
                    if (configuracion.bverComisionBono)
                        campo.CampoNumeroNoEntero.Leave += new EventHandler(aplicarComision);
                    break;
            }
        }

        private void CargarActuacionesPredefinidasAutocompletado()
        {
            if (_DescripcionesAutocompletado == null)
            {
                _DescripcionesAutocompletado = new Dictionary<string, bonopredef>();
                _TextosBusquedaDescripcion = new AutoCompleteStringCollection();
                // Descatalogued predefined vouchers are included. Each key is "Descripcion
                // (Referencia)", e.g. description Bono 10 and reference B10 give "Bono 10 (B10)";
                // when two entries produce the same key only the first is kept.
                List<bonopredef> bonospredef = Modelo.Factorias.Servicios.ServicioBonos.obtenerListaBonosPredefinidos(instancia, numEmpresa, mostrarDescatalogados: true);
                foreach(var bp in bonospredef)
                {
                    var textoAutocompletado = string.Format("{0} ({1})", bp.Descripcion, bp.Referencia);
                    if(!_DescripcionesAutocompletado.ContainsKey(textoAutocompletado))
                    {
                        _TextosBusquedaDescripcion.Add(textoAutocompletado);
                        _DescripcionesAutocompletado.Add(textoAutocompletado, bp);
                    }
                }
            }
        }

        private void txtDescripcion_Enter(object sender, EventArgs e)
        {
            // The source is assigned once per panel; removing before adding the selection handler
            // keeps it subscribed exactly once across repeated Enter events.
            if(Descripcion.CampoAutoCompletado.AutoCompleteCustomSource != TextosBusquedaDescripcion)
            {
                Descripcion.CampoAutoCompletado.AutoCompleteCustomSource = TextosBusquedaDescripcion;
                Descripcion.CampoAutoCompletado.ElementoSeleccionado -= txtDescripcion_ElementoSeleccionado;
                Descripcion.CampoAutoCompletado.ElementoSeleccionado += txtDescripcion_ElementoSeleccionado;
            }
        }

        private void txtDescripcion_ElementoSeleccionado(object sender, string texto)
        {
            var textoAutocompletado = texto;
            if (string.IsNullOrEmpty(textoAutocompletado)) return;
            // Text typed by hand that matches no predefined key is ignored and raises nothing.
            if(DescripcionesAutocompletado.ContainsKey(textoAutocompletado))
            {
                var bonoPredefinido = DescripcionesAutocompletado[textoAutocompletado];
                //Lanzamos el evento BonoSeleccionado con el id del bonoPredefinido seleccionado
                BonoSeleccionado?.Invoke(this, bonoPredefinido.id);
                //Posicionamos el cursor al final del texto, en la descripción
                if (!string.IsNullOrEmpty(Descripcion.CampoAutoCompletado.Text))
                    Descripcion.CampoAutoCompletado.SelectionStart = Descripcion.CampoAutoCompletado.Text.Length;
                // Focus goes back to the description so typing continues after the host handles
                // the selection.
                ActiveControl = Descripcion.CampoAutoCompletado;
            }
        }

        public void Inicializar(string instancia, int numEmpresa, int idbono, bool nuevaAlta, EventHandler selecPredefinida, EventHandler selecPredefinidaRef, config configuracion)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idbono = idbono;
            this.EsNuevoBono = nuevaAlta;
            this.configuracion = configuracion;

            if (EsNuevoBono)
            {
                // The autocomplete and the predefined-voucher button are wired only for new
                // vouchers; the host supplies the button handler.
                Descripcion.CampoAutoCompletado.Enter += new EventHandler(txtDescripcion_Enter);
                // Fills this panel's cache now instead of on the first Enter.
                this.CargarActuacionesPredefinidasAutocompletado();
                btnBonoPredef.Click += selecPredefinida;
            }
            else
                OcultarBtnPredef();

            // The reference handler is hooked in both modes.
            Referencia.Leave += selecPredefinidaRef;

            ActiveControl = Referencia;
        }

        private void OcultarBtnPredef()
        {
            btnBonoPredef.Visible = false;
            // The description takes over the button's space: 324 designer width plus the 24-pixel
            // button gives 348.
            Descripcion.Size = new Size(348, Descripcion.Size.Height);
        }

        public void CargarDatos(bonos bono)
        {
            this.bono = bono;
            camposNoCargados.Clear();

            // The predefined voucher, when linked, supplies the reference shown after the fields
            // are loaded.
            if(this.bono.idBonosPredef.HasValue)
                bonopredefinido = ServicioBonos.obtenerBonoPredefinido(instancia, numEmpresa, this.bono.idBonosPredef.Value);

            cargarComboTipoBono();
            foreach (Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono e in Enum.GetValues(typeof(Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono)))
                cboEstado.CampoCombo.Items.Add(e.ToString());


            // An out-of-range stored type leaves the combo selection as it was, so on a first load
            // no type field is shown.
            if (bono.TipoBono < cboTipoBono.CampoCombo.Items.Count)
                cboTipoBono.CampoCombo.SelectedIndex = bono.TipoBono;

            // The type field is made visible before the loop below, because hidden fields are
            // neither loaded nor, while still hidden, saved.
            visualizarTipoBono(cboTipoBono.CampoCombo.SelectedIndex);

            recargable.CampoCheck.Checked = this.bono.recargable;
            visualizarTipoRecarga(cboTipoBono.CampoCombo.SelectedIndex);

            // These three are initialized explicitly, whatever the reflection loop finds. Hooking
            // the type combo after SelectedIndex is set keeps that first assignment from firing
            // cboTipoBono_SelectedIndexChanged and the visualizarSesiones event.
            inicializarCampos(cboTipoBono);
            inicializarCampos(cboEstado);
            inicializarCampos(icodusu);
            btnBonoPredef.Enabled = EsNuevoBono;

            Dictionary<string, object> listaIni = new Dictionary<string, object>();

            foreach (Control c in this.pnlDatos.Controls)
            {
                List<MNCampo> listaCampos = new List<MNCampo>();
                if (c is MNCampo)
                {
                    MNCampo campo = (MNCampo)c;
                    listaCampos.Add(campo);
                    listaIni.Add(campo.Name, campo.Valor);
                }
                else if (c is Panel)
                {
                    foreach (Control cPanel in c.Controls)
                    {
                        if (cPanel is MNCampo)
                        {
                            MNCampo campo = (MNCampo)cPanel;
                            listaCampos.Add(campo);
                            listaIni.Add(campo.Name, campo.Valor);
                        }
                    }
                }

                foreach (var campo in listaCampos)
                {
                    // Hidden fields are recorded so GuardarDatos can leave their properties
                    // untouched.
                    if (!campo.Visible) { camposNoCargados.Add(campo.Name); continue; }

                    // A field whose Name matches no property of the voucher is skipped entirely,
                    // including its initialization.
                    PropertyInfo propInfo = this.bono.GetType().GetProperty(campo.Name.ToString());
                    if (propInfo == null)
                       continue;

                    inicializarCampos(campo);

                    object val = propInfo.GetValue(this.bono);
                    campo.Valor = val;
                }
            }

            // The state is set as text after the loop, matching one of the enum names added above.
            cboEstado.CampoCombo.Text = bono.estado;

            if (bonopredefinido != null)
                Referencia.Text = bonopredefinido.Referencia;

            cargarDatosCalculados();

            // Set last, so inicializarCampos runs for every field during the first load and never
            // again.
            camposinicializados = true;
        }

        private bool camposinicializados = false;
        private HashSet<string> camposNoCargados = new HashSet<string>();

        private void cargarComboTipoBono()
        {
            cboTipoBono.CampoCombo.Items.Clear();
            foreach (Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono e in Enum.GetValues(typeof(Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono)))
                cboTipoBono.CampoCombo.Items.Add(e.ToString());
        }
        public void GuardarDatos(bonos bono)
        {
            // Fields that were not filled at load and are still hidden are not written back.
            foreach(Control c in pnlDatos.Controls)
            {
                List<MNCampo> listaCampos = new List<MNCampo>();
                if (c is MNCampo)
                    listaCampos.Add((MNCampo)c);
                else if (c is System.Windows.Forms.Panel)
                {
                    foreach (Control cPanel in c.Controls)
                    {
                        if (cPanel is MNCampo)
                            listaCampos.Add((MNCampo)cPanel);
                    }
                }

                foreach (var campo in listaCampos)
                {
                    PropertyInfo p = bono.GetType().GetProperty(campo.Name);
                    if(p == null)
                        continue;
                    if (!campo.Visible && camposNoCargados.Contains(campo.Name))
                        continue;

                    // Nullable properties convert to their underlying type, e.g. text "5" becomes
                    // 5 for an int? property.
                    Type tipo = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;

                    object valorCampo = campo.Valor;
                    object valor = null;
                    if (valorCampo is string)
                    {
                        try
                        {
                            // Empty text becomes null and text that fails conversion, such as
                            // "abc" for a number, also becomes null instead of throwing.
                            valor = string.IsNullOrEmpty(campo.Valor as string) ? null : Convert.ChangeType(campo.Valor, tipo);
                        }
                        catch
                        {
                            valor = null;
                        }
                    }
                    else
                    {
                        // Non-string values have no catch around the conversion, so a failure here
                        // propagates to the caller.
                        valor = campo.Valor == null ? null : Convert.ChangeType(campo.Valor, tipo);
                    }
                    p.SetValue(bono, valor, null);
                }

                // The type and state come from the combos rather than from reflection.
                bono.TipoBono = cboTipoBono.CampoCombo.SelectedIndex;
                bono.estado = cboEstado.Text;
            }
        }

        public int obtenerCodigoUsuario()
        {
            // Returns 0 when no user was picked in the dialog during this session.
            return !codsubusuNew.HasValue ? 0 : codsubusuNew.Value;
        }

        public void cargarDatosUnidad(bonos bono)
        {
            unidades.Valor = bono.unidades;
        }

        public void recalcularSesiones(int nuevaSesion)
        {
            // A value of -1 or less means no new count: an existing voucher is reset to 0, a new
            // one keeps its units; read-only is then re-evaluated.
            if(nuevaSesion > -1)
                unidades.Valor = nuevaSesion;
            else if (!EsNuevoBono)
                unidades.Valor = 0;

            unidades.SoloLectura = DeshabilitarCampoSesiones;
        }
        
        private void codsubusu_DoubleClick(object sender, EventArgs e)
        {
            frmUsuarios f = null;
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs k = (KeyPressEventArgs)e;
                // Printable keys open the user picker pre-filtered by the typed character; control
                // keys such as Backspace or Enter do nothing.
                if (!char.IsControl(k.KeyChar))
                     f = new frmUsuarios(instancia, numEmpresa, null, false, false, null, false, k.KeyChar.ToString(), true, false, false, true);
                else
                    return;
            }
            else
                 f = new frmUsuarios(instancia, numEmpresa,null,false,false,null,false,"",true,false,false,true);

            if (f.ShowDialog(this) == DialogResult.OK)
            {
                codsubusuNew = f.CodigoUsuario;
                icodusu.Valor = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia,numEmpresa,codsubusuNew.Value);
                // The picked user is written immediately, not on GuardarDatos, using bono.id from
                // the last CargarDatos.
                guardarDatosUsuario();                
            }
        }

        private void aplicarDescuento(object sender, EventArgs e)
        {
            if (descuento.CampoNumeroNoEntero.HasValue && Importe.Valor!=null)
            {
                // Example: price 50 and discount 10 give desc = 50 * 10 / 100 = 5, so the total is
                // 45. Without a discount the total equals the price.
                decimal desc = (decimal)Importe.CampoMoney.ValorInterno * Convert.ToDecimal(descuento.Valor) / 100;
                total.Valor = ((decimal)Importe.Valor - desc);
            }
            else if(Importe.Valor!=null)
                total.Valor = (decimal)Importe.Valor;
        }

        private void aplicarComision(object sender, EventArgs e)
        {
            // An empty commission converts to 0 through Convert.ToDecimal.
            recalcularComision?.Invoke(this, Convert.ToDecimal(comision.Valor));
        }

        private void cboTipoBono_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fields are switched before listeners hear of the change, so they see the new
            // visibility.
            visualizarTipoBono(cboTipoBono.CampoCombo.SelectedIndex);
            visualizarSesiones?.Invoke(this, cboTipoBono.CampoCombo.SelectedIndex);
        }

        private void recargable_Click(object sender, EventArgs e)
        {
            // Re-applies recharge visibility against the current type each time the box is
            // clicked.
            visualizarTipoRecarga(cboTipoBono.CampoCombo.SelectedIndex);
        }

        private void lblRecarga_Click(object sender, EventArgs e)
        {
            recargable.CampoCheck.Checked = true;
        }
    }
}
