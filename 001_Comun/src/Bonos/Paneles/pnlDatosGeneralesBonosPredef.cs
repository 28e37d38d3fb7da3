/*
 * Edits a predefined bono record (bonopredef) through labelled MNCampo fields that are matched to
 * the record's properties by control Name through reflection. Inicializar must run first: it
 * stores the instance, company, record id and the configuration that the read-only and visibility
 * rules read. CargarDatos fills the type combo and shows only the field that belongs to the
 * selected type. It then copies each visible field's property value in and remembers the hidden
 * ones. GuardarDatos copies values back, converting them to each property's type and skipping
 * fields that were never loaded. Leaving the price or discount field recalculates the total, and a
 * type change re-shows fields and raises visualizarSesiones.
 */
using Controles;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Comun.Bonos.Paneles;
using Modelo.Servicios.ServicioBonos;

namespace Comun.Bonos.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGeneralesBonosPredef : UserControl
    {
        /// <summary>
        /// True only when the configuration flag is set and the bono service reports authorized
        /// units for this predefined bono; a null id is queried as 0. This reads configuracion, so
        /// it needs Inicializar to have run.
        /// </summary>
        private bool DeshabilitarCampoSesiones { get => configuracion.bverbonospestactuauto && Modelo.Factorias.Servicios.ServicioBonos.tieneUnidadesBonoPredefinidoAutorizados(instancia, numEmpresa, idbonoPredef??0); }

        private string instancia;
        private int numEmpresa;
        private int? idbonoPredef;
        private config configuracion;
        private bool EsNuevoBono { get; set; }

        public pnlDatosGeneralesBonosPredef()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides all three type fields in pnlTipos, then shows one by combo index: 0 unidades, 1
        /// saldo, 2 duracion. Any other index, such as -1 when nothing is selected, leaves all
        /// three hidden.
        /// </summary>
        private void visualizarTipoBono(int selectedindex) {
            foreach (Control item in pnlTipos.Controls) item.Visible = false;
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
                    ((MaskedTextBox)duracion.CampoTiempo).Mask = "00:00:00";
                    // Only a new bono gets a zeroed time; an existing one keeps the text loaded
                    // from the record.
                    if(EsNuevoBono) ((MaskedTextBox)duracion.CampoTiempo).Text = "00:00:00";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Set at the end of the first CargarDatos, after which inicializarCampos does nothing, so
        /// event handlers and masks are applied during that first load only.
        /// </summary>
        bool camposinicializados = false;
        /// <summary>
        /// Picks the setup by control Name; a name with no case is left unchanged.
        /// </summary>
        private void inicializarCampos(MNCampo campo) {
            if (camposinicializados) return;
            switch (campo.Name)
            {
                case "duracion":
                    ((MaskedTextBox)campo.CampoTiempo).Mask = "00:00:00";
                    campo.SoloLectura = false;
                    break;
                case "duracionRecarga":
                    ((MaskedTextBox)campo.CampoTiempo).Mask = "00:00:00";
                    break;
                // The total is recalculated when focus leaves either the discount or the price
                // field.
                case "descuento":
                    ((NumericTextBox)descuento.CampoNumeroNoEntero).Leave += aplicarDescuento;
                    break;
                case "Importe":
                    ((Control)Importe.CampoMoney).Leave += aplicarDescuento;
                    break;
                case "cboTipoBono":
                    ((ComboBox)cboTipoBono.CampoCombo).SelectedIndexChanged += cboTipoBono_SelectedIndexChanged;
                    ((ComboBox)cboTipoBono.CampoCombo).DropDownStyle = ComboBoxStyle.DropDownList;
                    cboTipoBono.SoloLectura = false;
                    break;
                case "cboEstado":
                    ((ComboBox)campo.CampoCombo).DropDownStyle = ComboBoxStyle.DropDownList;
                    break;
                case "unidades":
                    // The units field is locked when sessions are updated automatically (see
                    // DeshabilitarCampoSesiones).
                    campo.SoloLectura = DeshabilitarCampoSesiones;
                    break;
                case "saldo":
                    campo.SoloLectura = false;
                    break;
                case "total":
                    total.SoloLectura = true;
                    break;
                case "comision":
                    comision.Visible = configuracion.bverComisionBono;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores context only; it loads no data. Referencia becomes the control that has focus
        /// first.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, int idbonoPredef, bool nuevaAlta, config configuracion)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idbonoPredef = idbonoPredef;
            this.EsNuevoBono = nuevaAlta;
            this.configuracion = configuracion;
            this.ActiveControl = Referencia;
         }

        bonopredef bonoPredef = null;
        private HashSet<string> camposNoCargados = new HashSet<string>();
        /// <summary>
        /// Combo item i is the i-th name returned by Enum.GetValues, so the record's TipoBono is
        /// used directly as the combo index.
        /// </summary>
        public void CargarDatos(bonopredef bonoPredef)  {
            this.bonoPredef = bonoPredef;

            foreach (Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono item in Enum.GetValues(typeof(Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono))) ((ComboBox)cboTipoBono.CampoCombo).Items.Add(item.ToString());
            if(bonoPredef.TipoBono<=((ComboBox)cboTipoBono.CampoCombo).Items.Count)  ((ComboBox)cboTipoBono.CampoCombo).SelectedIndex = bonoPredef.TipoBono;
            // Runs before the field loop so that Visible already reflects the bono type when the
            // loop checks it.
            visualizarTipoBono(((ComboBox)cboTipoBono.CampoCombo).SelectedIndex);

            inicializarCampos(cboTipoBono);
                        
            Dictionary<string, object> valoresIniciales = new Dictionary<string, object>();
            foreach (Control control in pnlDatos.Controls)
            {
                // Collects the control itself, or the MNCampo children one level inside a panel
                // (such as pnlTipos). Deeper nesting is not scanned.
                List<MNCampo> listaCampos = new List<MNCampo>();
                if (control is MNCampo) {
                    MNCampo campo = ((MNCampo)control) ;
                    listaCampos.Add(campo);
                    valoresIniciales.Add(campo.Name, campo.Valor);
                }
                else if (control is Panel) {
                    //campo dentro de un panel
                    foreach (Control campo in control.Controls) {
                        if (campo is MNCampo) {
                            MNCampo camp = (MNCampo)campo;
                            listaCampos.Add(camp);
                            valoresIniciales.Add(camp.Name, camp.Valor);
                        }
                    }
                }
                foreach (MNCampo campo in listaCampos) {
                    // With type 1, for example, unidades and duracion are hidden here, added to
                    // camposNoCargados and left unfilled. The set is never cleared.
                    if (!campo.Visible) { camposNoCargados.Add(campo.Name); continue; }
                    //busco la propiedad que corresponde con el control para poder establecer su valor
                    PropertyInfo propiedad = bonoPredef.GetType().GetProperty(campo.Name.ToString());
                    //si no existe la propiedad lo ignro, es posible que el control que estoy manejando sea uno de los paneles que he añadido pero no tengo propiedad donde guardar ese dato
                    if (propiedad == null){ continue; }
                    // Runs before the value is assigned, so a time mask is in place before the
                    // value is written.
                    inicializarCampos(campo);
                    object valorPropiedad = propiedad.GetValue(bonoPredef, null);
                    campo.Valor = valorPropiedad;
                }
            }
            // From here on, inicializarCampos is a no-op.
            camposinicializados = true;

        }

        /// <summary>
        /// Controls map to record properties by exact Name; fields that were not filled at load and
        /// are still hidden are not saved.
        /// </summary>
        public void GuardarDatos(bonopredef bonoPredef) {
            // Mirrors CargarDatos: the same top-level and one-level-in-panel scan, matched by
            // property name.
            foreach (Control control in pnlDatos.Controls)
            {
                //Puede ser un campo o un panel
                List<MNCampo> campos = new List<MNCampo>();
                //añado el control que sea
                if (control is MNCampo) campos.Add((MNCampo)control);
                else if (control is Panel) {
                    //campo dentro del panel
                    foreach (Control campo in ((Panel)control).Controls) {
                        if (campo is MNCampo) campos.Add((MNCampo)campo);
                    }
                }

                //busco los datos para cada uno de los campos a guardar
                foreach (MNCampo campo in campos)
                {
                    //busco la propiedad que corresponde con el control para poder guardar el valor
                    PropertyInfo propiedad = bonoPredef.GetType().GetProperty(campo.Name);
                    //si no existe la propiedad lo ignro, es posible que el control que estoy manejando sea uno de los paneles que he añadido pero no tengo propiedad donde guardar ese dato
                    if (propiedad == null) { continue; }
                    // A field that was hidden at load and is still hidden keeps the record's
                    // value. If the user switches type so that it is now visible, it is saved.
                    if (!campo.Visible && camposNoCargados.Contains(campo.Name)) { continue; }
                    //puede ser un tipo nullable
                    Type tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;

                    object valorControl = campo.Valor;
                    object valorPropiedad = null;
                    
                    // A string value is converted to the property's underlying type: "" becomes
                    // null, "12" for an int property becomes 12, and text that fails conversion
                    // also becomes null.
                    if (valorControl is string) {
                        try
                        {
                            //si el valorpropiedad es "" y el tipo es nullable, ponemos un null
                            valorPropiedad = string.IsNullOrEmpty(campo.Valor as string) ? null : Convert.ChangeType(campo.Valor, tipo);
                        }
                        catch
                        {
                            //si da fallo al convertirlo se pone a null
                            valorPropiedad = null;

                        }
                           
                    }
                    else
                        valorPropiedad = campo.Valor == null ? null : Convert.ChangeType(campo.Valor, tipo);

                    propiedad.SetValue(bonoPredef, valorPropiedad, null);
                }
                // Written after each top-level control's fields, so it overrides any TipoBono set
                // through reflection. It is -1 when no type is selected.
                bonoPredef.TipoBono = ((ComboBox)cboTipoBono.CampoCombo).SelectedIndex;
            }
        }

        public void cargarDatosUnidad(bonopredef bonoPredef)
        {
            // Keeps the value currently shown when the record has no units.
            unidades.Valor = bonoPredef.unidades ?? unidades.Valor;
        }

        /// <summary>
        /// Sets the units and re-applies the read-only rule, which queries the bono service again.
        /// </summary>
        public void recalcularSesiones(int nuevaSesion)
        {
            unidades.Valor = nuevaSesion;
            unidades.SoloLectura = DeshabilitarCampoSesiones;
        }

        /// <summary>
        /// Total is the price minus price times discount / 100. For example, price 50 and discount
        /// 10 gives 50 - 5 = 45. With no discount value the total equals the price, and with no
        /// price the total is left as it is.
        /// </summary>
        private void aplicarDescuento(object sender, EventArgs e) 
        {
           if(((NumericTextBox)descuento.CampoNumeroNoEntero).HasValue && Importe.Valor != null){
                decimal descuentoPorcentaje = ((decimal)Importe.CampoMoney.ValorInterno) * Convert.ToDecimal(descuento.Valor) / 100 ;
                total.Valor = ((decimal)Importe.Valor) - descuentoPorcentaje;
           }
           else if(Importe.Valor!=null)
                total.Valor = ((decimal)Importe.Valor);
        }

        /// <summary>
        /// Raised after the type fields are re-shown and carries the new combo index, so a listener
        /// can adjust session-related UI.
        /// </summary>
        public delegate void visualizarSesionesHandler(object sender, int indexTipoBono);
        public event visualizarSesionesHandler visualizarSesiones;
        private void cboTipoBono_SelectedIndexChanged(object sender, EventArgs e)
        {
            visualizarTipoBono(((ComboBox)cboTipoBono.CampoCombo).SelectedIndex);
            visualizarSesiones?.Invoke(this, ((ComboBox)cboTipoBono.CampoCombo).SelectedIndex);
        }


    }
}
