/*
 * A WinForms user control for the cost analysis of an actuación, fed either from a predefined
 * `actuaci` or from an `IActuacion` and written back to either type. `Inicializar` must run first:
 * it stores the instance and company used by the label lookups, fills the "Aplicar Coste" combo,
 * right-aligns the numeric editors and darkens the totals. The designer wires `Leave` on the ten
 * cost fields to `mnCampoCoste_Leave`, which recomputes the totals row. It wires `Enter` on the
 * four read-only totals to send focus back to the last cost field. The combo choice, together with
 * `DeshabilitarCampoCoste`, decides whether "Coste Acto" can be edited.
 */
namespace Comun.Historial.Pestañas
{
    using AppContext;
    using Controles;
    using Controles.IxraLix;
    using static Modelo.Configuracion.Visualizacion;
    using Modelo.Entidades;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Meta = Modelo.Auxiliar.Metadatos;
    using Mod = Modelo.Auxiliar;


    public partial class pnlCostes : UserControl
    {
        #region Atributos

        /// <summary>
        /// Set by `Inicializar`. It is passed to every `obtenerEtiqueta` lookup and to both
        /// `GuardarEtiquetas` calls when a label is renamed.
        /// </summary>
        private string instancia;
        /// <summary>
        /// Used only for label lookups. `GuardarEtiqueta` passes 0 as the company instead.
        /// </summary>
        private int numEmpresa;
        private config configuracion;
        private Operador operador;
        /// <summary>
        /// The cost field last left by the user, which `mnCosteTotal_Enter` refocuses. It stays
        /// null until `AlinearCampos` sets it to `mnCosteActo` during `Inicializar`.
        /// </summary>
        private Control ultimoCampo;
        /// <summary>
        /// Backing value for `PorRetencion`. `RecalcularTotales` never reads it; it is only stored
        /// here and copied out by `GuardarDatos`.
        /// </summary>
        private decimal _PorRetencion = 0;

        #endregion

        #region Propiedades

        /// <summary>
        /// Importe del "Precio" del acto.
        /// </summary>
        [Browsable(false)]
        public decimal Precio
        {
            // `Convert.ToDecimal` of the field's `Valor`, so a null `Valor` reads as 0.
            get { return Convert.ToDecimal(mnCostePrecio.Valor); }
            set
            {
                mnCostePrecio.Valor = value;
                // Recalculates right away, so "T. Precio", "T. Beneficio" and "% Beneficio" follow
                // every programmatic price change.
                RecalcularTotales();
            }
        }

        /// <summary>
        /// Importe de "Coste Acto".
        /// </summary>
        [Browsable(false)]
        public decimal Coste
        {
            // Reads "Coste Acto" the same way as `Precio`, with null giving 0.
            get { return Convert.ToDecimal(mnCosteActo.Valor); }
            set
            {
                mnCosteActo.Valor = value;
                // Recalculating here also re-runs `SincronizarCampoCoste`, so the field's
                // read-only state is refreshed with its value.
                RecalcularTotales();
            }
        }

        /// <summary>
        /// Porcentaje de retención de presupuesto actual.
        /// </summary>
        [Browsable(false)]
        public decimal PorRetencion
        {
            get { return _PorRetencion; }
            set
            {
                // Storing the value has no effect on the totals; the recalculation that follows
                // runs only because of the setter.
                _PorRetencion = value;
                RecalcularTotales();
            }
        }

        /// <summary>
        /// Campo "Aplicar Coste" del acto.
        /// </summary>
        [Browsable(false)]
        public string AplicarCoste => cbxAplicarCoste.Text;

        /// <summary>
        /// Por defecto, el campo "Coste Acto" no está deshabilitado.
        /// </summary>
        [DefaultValue(false), Browsable(false)]
        public bool DeshabilitarCampoCoste { get; set; } = false;

        #endregion

        #region Eventos

        /// <summary>
        /// Raised with no data; subscribers read `AplicarCoste` to learn the new choice.
        /// </summary>
        public delegate void AplicarCosteCambiadoHandler();
        public delegate void PrecioCosteCambiadoHandler(decimal preciocoste);

        /// <summary>
        /// Raised from `cbxAplicarCoste_SelectedIndexChanged` after the Coste Acto field has been
        /// re-synchronised.
        /// </summary>
        public event AplicarCosteCambiadoHandler AplicarCosteCambiado;
        /// <summary>
        /// Raised only when the user leaves the "Coste Acto" field. It carries `Coste`, which is 0
        /// when the field is blank.
        /// </summary>
        public event PrecioCosteCambiadoHandler PrecioCosteCambiado;

        #endregion

        #region Métodos

        public pnlCostes()
        {
            // Builds only the designer layout. The combo items, labels and field state come later
            // from `Inicializar`.
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa el combo y las etiquetas de este pestaña.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, config configuracion, Operador operador, bool esActuacionPredefinida = false)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.operador = operador;

            // Runs before the labels are loaded. The combo is still empty here, so
            // `SincronizarCampoCoste` leaves "Coste Acto" read-only until "Coste Acto Predefinido"
            // is chosen.
            this.InicializarCombo();
            // Depends on `instancia` and `numEmpresa` being assigned just above.
            this.CargarEtiquetas();

            // Also sets `ultimoCampo`, which the totals' `Enter` handler needs.
            this.AlinearCampos();
            this.OscurecerTotales();
            // For predefined actuaciones the price row and three of the totals are hidden, leaving
            // only "T. Costes".
            if (esActuacionPredefinida)
                this.OcultarControlesPredefinida();
        }

        /// <summary>
        /// Carga datos en el análisis coste de la acción predefinida.
        /// </summary>
        public void CargarDatos(actuaci actuacion)
        {
            // Delegates to the predefined-actuación loader.
            this.AsignarDatosDesdePredefinida(actuacion);
        }

        /// <summary>
        /// Carga datos en el análisis coste de la actuación.
        /// </summary>
        public void CargarDatos(IActuacion actuacion)
        {
            // Delegates to the actuación loader.
            this.AsignarDatosDesdeActuacion(actuacion);
        }

        /// <summary>
        /// Inicializa campos de este pestaña con los datos de la predefinida como si se tratara de una acción,
        /// ya que son -casi- las mismas propiedades.
        /// </summary>
        public void AsignarDatosDesdePredefinida(actuaci actuacion)
        {
            // Setting the combo text to one of its two items can change the selection and fire
            // `cbxAplicarCoste_SelectedIndexChanged`.
            this.cbxAplicarCoste.Text = actuacion.aplicarcoste;
            // `preciocoste` reaches "Coste Acto" only when the stored choice is exactly "Coste
            // Acto Predefinido". Otherwise the field keeps whatever it already showed.
            if (actuacion.aplicarcoste == "Coste Acto Predefinido")
                if (actuacion.preciocoste.HasValue)
                    this.mnCosteActo.Valor = actuacion.preciocoste.Value;

            // Each field is assigned only when the source has a value. A null property leaves the
            // field's previous content in place, so nothing is cleared.
            if (actuacion.fcostemateriales.HasValue)
                this.mnCosteMateriales.Valor = actuacion.fcostemateriales.Value;
            if (actuacion.fcosteamortizacion.HasValue)
                this.mnCosteAmortiza.Valor = actuacion.fcosteamortizacion.Value;
            if (actuacion.fcosteterceros.HasValue)
                this.mnCosteTerceros.Valor = actuacion.fcosteterceros.Value;
            if (actuacion.fcosteotros.HasValue)
                this.mnCosteOtros.Valor = actuacion.fcosteotros.Value;
            if (actuacion.fcampolibre6.HasValue)
                this.mnCosteLibre6.Valor = actuacion.fcampolibre6.Value;
            if (actuacion.fcampolibre7.HasValue)
                this.mnCosteLibre7.Valor = actuacion.fcampolibre7.Value;
            if (actuacion.fcampolibre8.HasValue)
                this.mnCosteLibre8.Valor = actuacion.fcampolibre8.Value;
            if (actuacion.fcampolibre9.HasValue)
                this.mnCosteLibre9.Valor = actuacion.fcampolibre9.Value;
            if (actuacion.fcampolibre10.HasValue)
                this.mnCosteLibre10.Valor = actuacion.fcampolibre10.Value;
            // Stored totals are shown as saved. They survive only until the next
            // `RecalcularTotales`.
            if (actuacion.fcostetotalcoste.HasValue)
                this.mnCosteTotalCoste.Valor = actuacion.fcostetotalcoste.Value;
            if (actuacion.fcostetotalbeneficio.HasValue)
                this.mnCosteTotalBenef.Valor = actuacion.fcostetotalbeneficio.Value;
            if (actuacion.fcosteporbeneficio.HasValue)
                this.mnCostePorBenef.Valor = actuacion.fcosteporbeneficio.Value;

            // Assigning through the property runs `RecalcularTotales`. So whenever `porretencion`
            // has a value, the totals just loaded are replaced by recomputed ones; when it is
            // null, the stored totals stay on screen.
            if (actuacion.porretencion.HasValue)
                this.PorRetencion = actuacion.porretencion.Value;
        }

        /// <summary>
        /// Inicializa campos de este pestaña con los datos de la actuación.
        /// </summary>
        public void AsignarDatosDesdeActuacion(IActuacion actuacion)
        {
            // panel "Ingreso"
            this.cbxAplicarCoste.Text = actuacion.aplicarcoste;

            // Unlike the predefined loader, `preciocoste` is loaded here whatever the "Aplicar
            // Coste" choice is.
            if (actuacion.preciocoste.HasValue)
                this.mnCosteActo.Valor = actuacion.preciocoste.Value;

            // panel "Coste"
            if (actuacion.fcostemateriales.HasValue)
                this.mnCosteMateriales.Valor = actuacion.fcostemateriales.Value;
            if (actuacion.fcosteamortizacion.HasValue)
                this.mnCosteAmortiza.Valor = actuacion.fcosteamortizacion.Value;
            if (actuacion.fcosteterceros.HasValue)
                this.mnCosteTerceros.Valor = actuacion.fcosteterceros.Value;
            if (actuacion.fcosteotros.HasValue)
                this.mnCosteOtros.Valor = actuacion.fcosteotros.Value;
            if (actuacion.fcampolibre6.HasValue)
                this.mnCosteLibre6.Valor = actuacion.fcampolibre6.Value;
            if (actuacion.fcampolibre7.HasValue)
                this.mnCosteLibre7.Valor = actuacion.fcampolibre7.Value;
            if (actuacion.fcampolibre8.HasValue)
                this.mnCosteLibre8.Valor = actuacion.fcampolibre8.Value;
            if (actuacion.fcampolibre9.HasValue)
                this.mnCosteLibre9.Valor = actuacion.fcampolibre9.Value;
            if (actuacion.fcampolibre10.HasValue)
                this.mnCosteLibre10.Valor = actuacion.fcampolibre10.Value;

            // panel "Total"
            if (actuacion.fcostetotalcoste.HasValue)
                this.mnCosteTotalCoste.Valor = actuacion.fcostetotalcoste;
            if (actuacion.fcostetotalbeneficio.HasValue)
                this.mnCosteTotalBenef.Valor = actuacion.fcostetotalbeneficio;
            if (actuacion.fcosteporbeneficio.HasValue)
                this.mnCostePorBenef.Valor = actuacion.fcosteporbeneficio;

            // Same recalculation effect as in the predefined loader: a present retention value
            // recomputes all totals.
            if (actuacion.porretencion.HasValue)
                this.PorRetencion = actuacion.porretencion.Value;
        }

        /// <summary>
        /// Obliga seleccionar "Coste Acto Predefinido" para el combo "Aplicar Coste".
        /// </summary>
        public void FijarCosteActoPredefinido()
        {
            // Selects the item by its exact text; the selection-change handler then
            // re-synchronises the "Coste Acto" field.
            this.cbxAplicarCoste.Text = "Coste Acto Predefinido";
        }

        /// <summary>
        /// Guarda el estado de las propiedades al objeto pasado en su campo correspondiente de la actuación.
        /// </summary>
        public void GuardarDatos(actuaci actuacion)
        {
            actuacion.aplicarcoste = this.cbxAplicarCoste.Text;
            // Read from the inner numeric editor's `DecimalValue` rather than through
            // `ValorCampo`, so a blank field is not mapped to null by this method.
            actuacion.preciocoste = this.mnCosteActo.CampoNumeroNoEntero.DecimalValue;
            // `ValorCampo` without `noNulo` stores null for a blank field instead of 0.
            actuacion.fcostemateriales = this.ValorCampo(this.mnCosteMateriales);
            actuacion.fcosteamortizacion = this.ValorCampo(this.mnCosteAmortiza);
            actuacion.fcosteterceros = this.ValorCampo(this.mnCosteTerceros);
            actuacion.fcosteotros = this.ValorCampo(this.mnCosteOtros);
            actuacion.fcampolibre6 = this.ValorCampo(this.mnCosteLibre6);
            actuacion.fcampolibre7 = this.ValorCampo(this.mnCosteLibre7);
            actuacion.fcampolibre8 = this.ValorCampo(this.mnCosteLibre8);
            actuacion.fcampolibre9 = this.ValorCampo(this.mnCosteLibre9);
            actuacion.fcampolibre10 = this.ValorCampo(this.mnCosteLibre10);
            actuacion.fcostetotalcoste = this.ValorCampo(this.mnCosteTotalCoste);
            actuacion.fcostetotalbeneficio = this.ValorCampo(this.mnCosteTotalBenef);
            actuacion.fcosteporbeneficio = this.ValorCampo(this.mnCostePorBenef);
            // Always written, so an untouched panel saves the default 0.
            actuacion.porretencion = this.PorRetencion;
        }

        /// <summary>
        /// Guarda el estado de las propiedades al objeto pasado en su campo correspondiente de la actuación.
        /// En vez de <see cref="actuaci"/> recibe <see cref="Modelo.Entidades.IActuacion"/>.
        /// </summary>
        public void GuardarDatos(IActuacion actuacion)
        {
            // Unlike the `actuaci` overload, `preciocoste` is not written to the `IActuacion`
            // here.
            actuacion.aplicarcoste = this.cbxAplicarCoste.Text;
            actuacion.fcostemateriales = this.ValorCampo(this.mnCosteMateriales);
            actuacion.fcosteamortizacion = this.ValorCampo(this.mnCosteAmortiza);
            actuacion.fcosteterceros = this.ValorCampo(this.mnCosteTerceros);
            actuacion.fcosteotros = this.ValorCampo(this.mnCosteOtros);
            actuacion.fcampolibre6 = this.ValorCampo(this.mnCosteLibre6);
            actuacion.fcampolibre7 = this.ValorCampo(this.mnCosteLibre7);
            actuacion.fcampolibre8 = this.ValorCampo(this.mnCosteLibre8);
            actuacion.fcampolibre9 = this.ValorCampo(this.mnCosteLibre9);
            actuacion.fcampolibre10 = this.ValorCampo(this.mnCosteLibre10);
            actuacion.fcostetotalcoste = this.ValorCampo(this.mnCosteTotalCoste);
            actuacion.fcostetotalbeneficio = this.ValorCampo(this.mnCosteTotalBenef);
            actuacion.fcosteporbeneficio = this.ValorCampo(this.mnCostePorBenef);
            actuacion.porretencion = this.PorRetencion;
        }

        /// <summary>
        /// Inicializa las propiedades del combo "Aplicar Coste" y asigna la etiqueta correspondiente.<para/>
        /// </summary>
        private void InicializarCombo()
        {
            // The two item texts are compared literally in `AsignarDatosDesdePredefinida`,
            // `FijarCosteActoPredefinido` and `SincronizarCampoCoste`, so renaming one breaks
            // those checks.
            cbxAplicarCoste.CampoCombo.Items.Add("Coste/Hora del Trabajador");
            cbxAplicarCoste.CampoCombo.Items.Add("Coste Acto Predefinido");

            this.cbxAplicarCoste.CampoCombo.SelectedIndexChanged += cbxAplicarCoste_SelectedIndexChanged; // Se asigna manualmente porque el campo Valor se establece después de añadir los items
            // Applies the initial editable state of "Coste Acto" for an empty selection.
            this.SincronizarCampoCoste();
        }

        /// <summary>
        /// Asigna las etiquetas de todos los campos correspondientes.<para/>
        /// Algunas etiquetas están editadas manualmente y no respetan
        /// lo registrado en la BBDD. Quizás haya un método correcto o
        /// el programador las pretendía así.
        /// </summary>
        private void CargarEtiquetas()
        {
            // Los nombres de las entidades deben estar acordes a como se registran en la BBDD
            this.cbxAplicarCoste.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "aplicarcoste", 2);
            // Each label is looked up by instance, company, entity "segcli" and field name. These
            // override the texts set in the designer.
            this.mnCosteActo.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteacto", 2);
            
            // The "Precio" field is labelled here but gets no "Modificar Etiqueta" menu below, and
            // it has no `Tag` key.
            this.mnCostePrecio.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "precio", 2);
            this.mnCosteMateriales.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostemateriales", 2);
            this.mnCosteAmortiza.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteamortizacion", 2);
            this.mnCosteTerceros.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteterceros", 2);
            this.mnCosteLibre6.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre6", 2);
            this.mnCosteLibre7.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre7", 2);
            this.mnCosteLibre8.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre8", 2);
            this.mnCosteLibre9.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre9", 2);
            this.mnCosteLibre10.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre10", 2);
            
            this.mnCosteTotalPrecio.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostetotalprecio", 2);
            this.mnCosteTotalCoste.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostetotalcoste", 2);
            this.mnCosteTotalBenef.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostetotalbeneficio", 2);
            this.mnCostePorBenef.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteporbeneficio", 2);

            this.mnCosteOtros.Etiqueta = Meta.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteotros", 2);

            // Only these ten editable cost fields can have their labels renamed. Each one's
            // designer `Tag` (for example "fcostemateriales") is the key `GuardarEtiqueta`
            // persists under.
            var camposEditables = new List<MNCampo> { this.mnCosteActo, this.mnCosteMateriales, this.mnCosteAmortiza, this.mnCosteTerceros,
                this.mnCosteOtros, this.mnCosteLibre6, this.mnCosteLibre7, this.mnCosteLibre8, this.mnCosteLibre9, this.mnCosteLibre10};
            foreach (var campo in camposEditables)
                campo.crearContextMenu("Modificar Etiqueta", this.EditarEtiquetas);
            
        }

        /// <summary>
        /// Habilita cambiar la etiqueta que sale por defecto
        /// en MN.
        /// </summary>
        private void EditarEtiquetas(object sender, EventArgs args)
        {
            // Walks from the clicked menu item to its `ContextMenu`. The cast assumes the menu's
            // source control sits directly inside the `MNCampo` whose label is changed.
            ContextMenu cm = (ContextMenu)((MenuItem)sender).Parent;
            var campo = (MNCampo)cm.SourceControl.Parent;

            var valorcampo = campo.Etiqueta;
            // The dialog opens pre-filled with the current label.
            using (var frm = new frmNombre("Introduzca el nuevo valor", "Valor", valorcampo))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Persists first, then updates the visible label; on Cancel nothing changes.
                    valorcampo = frm.Nombre;
                    this.GuardarEtiqueta(campo.Tag.ToString(), valorcampo);
                    campo.Etiqueta = valorcampo;
                }
            }
        }

        /// <summary>
        /// Stores a renamed label in three places: the ini file, the static in-memory property and
        /// the database.
        /// </summary>
        private void GuardarEtiqueta(string llave, string valor)
        {
            //*********************************
            // Guardamos donde corresponde 
            //*********************************
            string nombreSeccion = string.Format("Seg{0}", llave);

            // Written under "FormSegExp" in the shared labels ini.
            Comun.AppContext.AppContext.EtiquetasIni.cambiarValor("FormSegExp", nombreSeccion, valor);

            // Actualizamos directamente en memoria
            Type tipoEtiq = typeof(Modelo.Configuracion.EtiquetasIni);
            System.Reflection.PropertyInfo pInfo;
            // Looks for a static property on `EtiquetasIni` named like the section. If none exists
            // the in-memory update is skipped silently; `SetValue` with a null target works only
            // for static properties.
            if ((pInfo = tipoEtiq.GetProperty(nombreSeccion)) != null)
                pInfo.SetValue(null, valor, null);

            // Guardamos en la base de datos
            Modelo.Gestor.Etiquetas.GuardarEtiquetas(instancia, 0, "segcli", llave, 2, valor);
            Modelo.Gestor.Etiquetas.GuardarEtiquetas(instancia, 0, "segexp", llave, 2, valor);

            //*********************************
            // FIN guardar etiquetas
            //*********************************
        }

        /// <summary>
        /// Habilita el campo "Coste Acto" cuando seleccionan "Coste Acto Predefinido".
        /// </summary>
        private void SincronizarCampoCoste()
        {
            // Exact, case-sensitive comparison with the combo text.
            bool habilitarCampo = cbxAplicarCoste.Text == "Coste Acto Predefinido";

            // `DeshabilitarCampoCoste` wins over the combo. The field is editable and reachable by
            // Tab only when the flag is false and "Coste Acto Predefinido" is selected; in the
            // other three combinations it is read-only and skipped.
            mnCosteActo.SoloLectura = DeshabilitarCampoCoste || !habilitarCampo;
            mnCosteActo.TabStop = !DeshabilitarCampoCoste && habilitarCampo;
        }

        /// <summary>
        /// Método para no repetir la condición.
        /// </summary>
        private decimal? ValorCampo(MNCampo campo, bool noNulo = false)
        {
            // A field whose text is blank after trimming yields null, or 0 when `noNulo` is true;
            // otherwise its `Valor` is converted. For example, "   " gives null, or 0m with
            // `noNulo`.
            return campo.Text.Trim() != string.Empty ? Convert.ToDecimal(campo.Valor) : noNulo? 0m:(decimal?)null;
        }

        /// <summary>
        /// Si se modifica el coste o la ganancia se recalculan (actulizan) los
        /// campos beneficio y porcentaje de beneficio.
        /// Lo mismo si se modifica el precio.
        /// </summary>
        private void RecalcularTotales()
        {
            // Re-applies the "Coste Acto" edit rule first, so changes to `DeshabilitarCampoCoste`
            // take effect on any value change.
            this.SincronizarCampoCoste();

            // Declared nullable, but every addend uses `noNulo`, so blank fields count as 0 and
            // the sum is never null.
            decimal? totalCoste = 0m;
            totalCoste += this.ValorCampo(this.mnCosteActo, true);
            totalCoste += this.ValorCampo(this.mnCosteMateriales, true);
            totalCoste += this.ValorCampo(this.mnCosteAmortiza, true);
            totalCoste += this.ValorCampo(this.mnCosteTerceros, true);
            totalCoste += this.ValorCampo(this.mnCosteOtros, true);
            totalCoste += this.ValorCampo(this.mnCosteLibre6, true);
            totalCoste += this.ValorCampo(this.mnCosteLibre7, true);
            totalCoste += this.ValorCampo(this.mnCosteLibre8, true);
            totalCoste += this.ValorCampo(this.mnCosteLibre9, true);
            totalCoste += this.ValorCampo(this.mnCosteLibre10, true);

            // The price comes from the "Precio" field through `Precio` (blank gives 0).
            decimal totalPrecio = this.Precio;
            this.mnCosteTotalPrecio.Valor = totalPrecio;
            this.mnCosteTotalCoste.Valor = totalCoste;
            // Benefit is price minus total cost; for example, a price of 100 and costs of 60 and 0
            // give a benefit of 40.
            this.mnCosteTotalBenef.Valor = totalPrecio - totalCoste;
            // A zero price gives 0% and avoids division by zero. A zero total cost also gives 0%,
            // not 100%.
            if (totalPrecio == decimal.Zero)
                this.mnCostePorBenef.Valor = 0;
            else
                this.mnCostePorBenef.Valor = (totalCoste == 0)? 0:((this.ValorCampo(this.mnCosteTotalBenef, true) / totalPrecio) * 100);
        }

        /// <summary>
        /// Ajusta las etiquetas a la izquierda del campo.
        /// </summary>
        private void AlinearCampos()
        {
            // Seeds the refocus target, so a total entered before any cost field is left sends
            // focus to "Coste Acto".
            this.ultimoCampo = this.mnCosteActo;
            MNNumEdit campo1 = this.mnCosteActo.CampoNumeroNoEntero;
            MNNumEdit campo2 = this.mnCosteMateriales.CampoNumeroNoEntero;
            MNNumEdit campo3 = this.mnCosteAmortiza.CampoNumeroNoEntero;
            MNNumEdit campo4 = this.mnCosteTerceros.CampoNumeroNoEntero;
            MNNumEdit campo5 = this.mnCosteOtros.CampoNumeroNoEntero;
            MNNumEdit campo6 = this.mnCosteLibre6.CampoNumeroNoEntero;
            MNNumEdit campo7 = this.mnCosteLibre7.CampoNumeroNoEntero;
            MNNumEdit campo8 = this.mnCosteLibre8.CampoNumeroNoEntero;
            MNNumEdit campo9 = this.mnCosteLibre9.CampoNumeroNoEntero;
            MNNumEdit campo10 = this.mnCosteLibre10.CampoNumeroNoEntero;
            MNNumEdit campo11 = this.mnCosteTotalCoste.CampoNumeroNoEntero;
            MNNumEdit campo12 = this.mnCosteTotalPrecio.CampoNumeroNoEntero;
            MNNumEdit campo13 = this.mnCosteTotalBenef.CampoNumeroNoEntero;
            MNNumEdit campo14 = this.mnCostePorBenef.CampoNumeroNoEntero;

            // A chained assignment that right-aligns all fourteen numeric editors. "Precio" is not
            // among them.
            campo14.TextAlign = campo13.TextAlign = campo12.TextAlign = campo11.TextAlign = campo10.TextAlign = campo9.TextAlign = campo8.TextAlign
                = campo7.TextAlign = campo6.TextAlign = campo5.TextAlign = campo4.TextAlign = campo3.TextAlign = campo2.TextAlign = campo1.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Pinta los totales de un color que no invite a escribir y
        /// permite la lectura de la etiqueta.
        /// </summary>
        private void OscurecerTotales()
        {
            // The four read-only totals get a dark background with white text.
            var camposDeshabilitados = new List<MNCampo> { this.mnCosteTotalPrecio, this.mnCosteTotalCoste, this.mnCosteTotalBenef, this.mnCostePorBenef };
            foreach (var campo in camposDeshabilitados)
            {
                campo.CampoNumeroNoEntero.BackColor = SystemColors.ControlDarkDark;
                campo.CampoNumeroNoEntero.ForeColor = System.Drawing.Color.White;
            }
        }

        private void OcultarControlesPredefinida()
        {
            // Hides the whole "Precio" row and three totals, leaving "T. Costes" visible in its
            // row.
            this.flowFila4.Visible = this.mnCosteTotalPrecio.Visible = this.mnCosteTotalBenef.Visible = this.mnCostePorBenef.Visible = false;
        }

        private void mnCampoCoste_Leave(object sender, EventArgs e)
        {
            // The cast holds because the designer attaches this handler only to `MNCampo` cost
            // fields. Remembering the field lets a totals click return focus to it.
            this.ultimoCampo = (MNCampo)sender;
            // Only leaving "Coste Acto" notifies subscribers of a new cost.
            if (this.ultimoCampo == this.mnCosteActo)
                this.PrecioCosteCambiado?.Invoke(this.Coste);

            // Any cost field's exit refreshes the totals row.
            this.RecalcularTotales();
        }

        /// <summary>
        /// Los totales están deshabilitados por eso se oscurecen, pero se le muestra
        /// al operador el cursor se posiciona en el campo que estuviera activo.
        /// </summary>
        private void mnCosteTotal_Enter(object sender, EventArgs e)
        {
            // Bounces focus back to the last edited cost field, so the read-only totals never keep
            // the caret.
            this.ultimoCampo.Focus();
        }

        private void cbxAplicarCoste_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Updates the "Coste Acto" edit state before subscribers react to the new choice.
            this.SincronizarCampoCoste();
            this.AplicarCosteCambiado?.Invoke();
        }
        #endregion Métodos
    }
}
