/*
 * Fills the concept editing form: it builds the option lists of its combos from configuration
 * flags, the window type and service lookups, then copies one concept's values into the controls.
 * rellenarComboTipo decides which type labels exist for the current window type. cargarCampos
 * later finds its type by searching those same labels, and it selects IVA and IRPF entries by
 * account key in the lists that rellenarComboPorIva and rellenarComboIrpf bound. If those combos
 * are empty when cargarCampos runs, its lookups find nothing, so they must be filled first.
 * cargarCampos also resolves each account field: form-level defaults such as ivapordef, irpfpordef
 * and ctacontra take priority over the values stored on the concept. It then shows the related
 * case file, client and user panels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.Conversores;
using Comun.Facturas.Clases;

namespace Comun.Historial
{
    public partial class frmEditarConceptoActu : Controles.IxraLix.MNAdjustableForm
    {
        #region Funciones Privadas

        /// <summary>
        /// Rebuilds the type combo for the current TipoVentana and configuration flags. The order
        /// of the additions fixes each label's index, and the stored registry index read in
        /// cargarCampos depends on that. Example for FacturasRecibidas with bverArticulos = 1 and
        /// bverprovsup = 1: GASTO is index 0, EtiquetaArticulos 1, SUPLIDO 2 and PROVISION 3;
        /// services are not added.
        /// </summary>
        void rellenarComboTipo()
        {
            // Cleared first so that calling this again does not duplicate entries.
            comboTipo.CampoCombo.Items.Clear();

            // GASTO is offered only for these window types, or whenever TiposCuentaExtendido is
            // set.
            if (TipoVentana == EVisualizacion.Oportunidad || TipoVentana == EVisualizacion.FacturasRecibidas ||
                TipoVentana == EVisualizacion.Cuentas || TipoVentana == EVisualizacion.Pedidos || TiposCuentaExtendido )
                comboTipo.CampoCombo.Items.Add(GASTO);

            // The services label is left out for received invoices and orders.
            if (TipoVentana != EVisualizacion.FacturasRecibidas && TipoVentana != EVisualizacion.Pedidos)
                comboTipo.CampoCombo.Items.Add(EtiquetaServicios);
            if (configuracion.bverArticulos == 1)
                comboTipo.CampoCombo.Items.Add(EtiquetaArticulos);
            
            //Anulamos la opcion de suplidos y anticipos para perspectiva
            if (TipoVentana != EVisualizacion.PrevisionCobros && TipoVentana != EVisualizacion.Pedidos && TipoVentana != EVisualizacion.Oportunidad)
            {
                // SUPLIDO and PROVISION share one flag, so they are always added together and in
                // this order.
                if (configuracion.bverprovsup == 1)
                {
                    comboTipo.CampoCombo.Items.Add(SUPLIDO);
                    comboTipo.CampoCombo.Items.Add(PROVISION);
                }
                if (configuracion.bveranticipo)
                    comboTipo.CampoCombo.Items.Add(ANTICIPO);
                // This literal must match the "VARIOS" text that cargarCampos searches for with
                // getIndiceComboTipo.
                if (configuracion.bvervarios && TiposCuentaExtendido || esSaldos)
                    comboTipo.CampoCombo.Items.Add("VARIOS");
            }
        }
        /// <summary>
        /// Rellena el combo del irpf
        /// </summary>
        void rellenarComboIrpf()
        {
            // Binds a dictionary keyed by IRPF account number. Its empty first entry with key -1
            // lets the combo show no value.
            cbirpf.CampoCombo.Items.Clear();
            // Each returned row supplies numcta, irpf and tipoirpf for one entry.
            DataTable tabla = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, AppContext.AppContext.ejercicio, "473");
            DataRowCollection filas = tabla.Rows;

            Dictionary<long, string> comboDictionary = new Dictionary<long, string>();

            BindingSource source = new BindingSource();

            // Keys must be unique, because Dictionary.Add throws when a numcta repeats or equals
            // -1.
            comboDictionary.Add(-1, "");
            foreach (DataRow filaComun in filas)
            {
                // The display text is the irpf value followed by the enum description of tipoirpf
                // in brackets, for example "15(description)".
                comboDictionary.Add(Convert.ToInt64(filaComun["numcta"]), filaComun["irpf"].ToString() + "(" + ((Modelo.Servicios.ServicioFacturacion.ETiposIrpf)Convert.ToInt32(filaComun["tipoirpf"])).ToDescription() + ")");
            }

            // The BindingSource exposes the dictionary's KeyValuePair items, which is why
            // DisplayMember is "Value" and ValueMember is "Key".
            source.DataSource = comboDictionary;
            cbirpf.CampoCombo.DisplayMember = "Value";
            cbirpf.CampoCombo.ValueMember = "Key";
            cbirpf.CampoCombo.DataSource = source;
            // Set after binding so that nothing is selected until cargarCampos picks an account.
            cbirpf.CampoCombo.SelectedIndex = -1;
        }
        void rellenarComboPorIva()
        {
            // Same scheme as the IRPF combo. The key comes from column 5, and the display is
            // column 1 followed by column 6 in brackets.
            cmbPorIva.CampoCombo.Items.Clear();
            DataTable tabla = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerClasesIva(instancia, numEmpresa, AppContext.AppContext.ejercicio);
            DataRowCollection filas = tabla.Rows;

            Dictionary<long, string> comboDictionary = new Dictionary<long, string>();

            BindingSource source = new BindingSource();

            comboDictionary.Add(-1, "");
            foreach (DataRow filaComun in filas)
            {
                // Columns are read by position, so the combo depends on the column order that
                // obtenerClasesIva returns.
                comboDictionary.Add(Convert.ToInt64(filaComun[5]), filaComun[1].ToString() + "(" + filaComun[6].ToString() + ")");
            }

            source.DataSource = comboDictionary;
            cmbPorIva.CampoCombo.DisplayMember = "Value";
            cmbPorIva.CampoCombo.ValueMember = "Key";
            cmbPorIva.CampoCombo.DataSource = source;
            cmbPorIva.CampoCombo.SelectedIndex = -1;
        }
        /// <summary>
        /// Carga el combo de TipoProv con RECIBIDA, SOLICITADA y DEVUELTA
        /// </summary>
        private void RellenarComboTipoProv()
        {
            // The current value is remembered because replacing DataSource resets the selection.
            object seleccionado = cbTipoProv.CampoCombo.SelectedValue;
            Dictionary<string, short> valores = new Dictionary<string, short>();
            // The dictionary is keyed by the display text; each value is the short cast of the
            // matching TipoComunPrevision member.
            valores.Add("RECIBIDA", (short)TipoComunPrevision.RECIBIDA);
            valores.Add("SOLICITADA", (short)TipoComunPrevision.SOLICITADA);
            valores.Add("DEVUELTA", (short)TipoComunPrevision.DEVUELTA);
            cbTipoProv.CampoCombo.DataSource = new BindingSource(valores, null);
            cbTipoProv.CampoCombo.DisplayMember = "Key";
            cbTipoProv.CampoCombo.ValueMember = "Value";
            // The previous selection is restored only when one existed.
            if (seleccionado != null) cbTipoProv.CampoCombo.SelectedValue = seleccionado;
        }
        /// <summary>
        /// Carga el combo de TipoProv con ENTRADA y SALIDA
        /// </summary>
        private void RellenarComboTipoVarios()
        {
            // Binds the same cbTipoProv as RellenarComboTipoProv, so whichever of the two ran last
            // decides the list.
            object seleccionado = cbTipoProv.CampoCombo.SelectedValue;
            Dictionary<string, short> valores = new Dictionary<string, short>();
            valores.Add("ENTRADA", (short)TipoComunPrevision.ENTRADA);
            valores.Add("SALIDA", (short)TipoComunPrevision.SALIDA);
            cbTipoProv.CampoCombo.DataSource = new BindingSource(valores, null);
            cbTipoProv.CampoCombo.DisplayMember = "Key";
            cbTipoProv.CampoCombo.ValueMember = "Value";
            if (seleccionado != null) cbTipoProv.CampoCombo.SelectedValue = seleccionado;
        }
        /// <summary>
        /// Rellena los Combos predefinidos con unos valores determinados en BD y con valores fijos
        /// </summary>
        void rellenarCombosCampos()
        {
            // Loads the fixed option lists from generic value tables. Items are appended to
            // whatever the combos already hold.
            var servicio = Modelo.Factorias.Servicios.ServicioComun;

            // Rellenamos los campos de la pestaña del expediente 
            if (TipoVentana == EVisualizacion.Actuacion)
            {
                //Cargamos el datatable de los valores por defecto
                string claveTabla = "segclider";

                // "segclider" is the same key that ColocarEtiqueta uses for these fields' labels.
                // Campo3 and Campo4 are loaded only in the Actuacion view, which is the only view
                // where cargarCampos fills them.
                DataTable tablaValorCampos =servicio.obtenerDatosComboValores(instancia, claveTabla);

                //Cargamos los valores del combo Campo3
                List<string> valoresCampo = GetValores(tablaValorCampos, "Campo3");
                foreach (var valor in valoresCampo)
                {
                    cbxCampo3.Items.Add(valor);
                }
                //Cargamos los valores del combo Campo4
                valoresCampo = GetValores(tablaValorCampos, "Campo4");
                foreach (var valor in valoresCampo)
                {
                    cbxCampo4.Items.Add(valor);
                }
            }
            // The unit list is loaded for every window type.
            DataTable tabla = servicio.obtenerDatosComboValores(instancia, "articulos");
            //Cargamos los valores de Unidades
            List<string> valores = GetValores(tabla, "tipounidad");
            foreach (var valor in valores)
            {
                cbxUnidades.CampoCombo.Items.Add(valor);
            }

            //Cargamos los valores de forma de pago
            tabla = servicio.obtenerDatosComboValores(instancia, "formapago");
            // Payment methods come from the "formapago" table and its "formapago" field.
            valores = GetValores(tabla, "formapago");
            foreach (var valor in valores)
            {
                ((ComboBox)comboPagoProv.CampoCombo).Items.Add(valor);
            }
        }

        private void CargarComboArea()
        {
            // The area combo takes its editable values from the "area" field of "cuencli".
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, cbArea, "cuencli", "area", null, Comun.Auxiliar.TipoComboEditable.ComboValores);
        }

        private void CargarComboCapituloConcepto()
        {
            // The chapter and subchapter combos are both built from "cuencli" fields, and both are
            // shown only when mostrarCapituloConcepto is set.
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, cbCapituloConcepto, "cuencli", 
                "capituloconcepto", null, Comun.Auxiliar.TipoComboEditable.ComboValores);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, cbSubCapituloConcepto, "cuencli",
                "subcapitulo", null, Comun.Auxiliar.TipoComboEditable.ComboValores);
        }

        /// <summary>
        /// Resolves the concept's user code into codsubusu and shows that user's name.
        /// </summary>
        private void rellenarUsuario()
        {
            string nombreUsuario = null;

            // A null user code becomes 0.
            codsubusu = concepto.icodusu ?? 0; //El usuario que existe en el concepto guardado
            // Only a new concept whose user code is null (read as -1) gets the logged-in
            // operator's user. A new concept with code 0 keeps 0, so no name is looked up.
            if (concepto.estado == Concepto.estadoConcepto.NUEVO && (concepto.icodusu ?? -1) < 0) //Si el concepto es nuevo le asignamos el operador que se ha logueado
                codsubusu = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodUsuOperador(instancia, ((Modelo.Entidades.OperadorLogin)operador).CodOpe, numEmpresa);

            // Only positive codes are looked up; for any other code the field is set to null.
            if (codsubusu > 0)
            {
                var usu = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, codsubusu.Value);
                if (usu != null)
                    nombreUsuario = usu.nombre;
            }

            icodusu.Valor = nombreUsuario;
        }

        /// <summary>
        /// Returns the "valor" of every row whose "campo" matches nombreCampo, ignoring case under
        /// the current culture, in table order. A "campo" that is not a string becomes null through
        /// "as", so that row is skipped.
        /// </summary>
        List<string> GetValores(DataTable tabla, string nombreCampo)
        {
            List<string> l_valores = new List<string>();
            foreach (DataRow fila in tabla.Rows)
            {
                if (nombreCampo.Equals(fila["campo"] as string, StringComparison.CurrentCultureIgnoreCase))
                    l_valores.Add(fila["valor"].ToString());
            }
            return l_valores;
        }

        /// <summary>
        /// Reads the label text stored under "segclider" with the key "lbl" plus the field name;
        /// for "Campo3" the key is "lblCampo3". An empty or null result keeps the control's current
        /// text.
        /// </summary>
        void ColocarEtiqueta(Control ctl, string campo)
        {
            string valor = "";

            valor = Modelo.Factorias.Servicios.ServicioComun.ObtenerEtiquetaArticulos(instancia, "segclider", "lbl"+ campo);
            
            if (!string.IsNullOrEmpty(valor))
                    ctl.Text = valor;
        }
        /// <summary>
        /// Carga las etiquetas que le pongan a las tablas de cuencli en los parámetros
        /// </summary>
        void cargarEtiquetas()
        {
            ColocarEtiqueta(lblCampo1, "Campo1");
            ColocarEtiqueta(lblCampo2, "Campo2");
            ColocarEtiqueta(lblCampo3, "Campo3");
            ColocarEtiqueta(lblCampo4, "Campo4");
            ColocarEtiqueta(lblCampo5, "Campo5");
            ColocarEtiqueta(lblCampo6, "Campo6");
        }

        /// <summary>
        /// Returns the first item whose string form equals etiqueta, or -1. Returns -1 at once when
        /// etiqueta is null or empty.
        /// </summary>
        int getIndiceComboTipo(string etiqueta)
        {
            if (!string.IsNullOrEmpty(etiqueta))
            {
                for (int i = 0; i < comboTipo.CampoCombo.Items.Count; i++)
                {
                    if (Convert.ToString(comboTipo.CampoCombo.Items[i]) == etiqueta)
                        return i;
                }
            }
            return -1;
        }

        #endregion

        #region Funciones Públicas


        /// <summary>
        /// With a concept, copies its values into the controls. With no concept, creates a new one
        /// dated today and selects only its type.
        /// </summary>
        public void cargarCampos()
        {
            if (concepto != null)
            {
                // Non-blank accounts from the accounting configuration replace the contra fields;
                // blank ones leave those fields as they were. The cuentas object itself is read
                // again further down.
                Modelo.Entidades.cueconta cuentas = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
                if (!string.IsNullOrWhiteSpace(cuentas.contvar1)) ctacontravar = cuentas.contvar1;
                if (!string.IsNullOrWhiteSpace(cuentas.contvar2)) ctacontravar2 = cuentas.contvar2;
                if (!string.IsNullOrWhiteSpace(cuentas.contprsu)) ctacontrasupl = cuentas.contprsu;

                int index = 0;

                // Maps the stored type to a combo label, testing in this order, so an article flag
                // beats any stipo. VARIOS with subtipo > 0 is shown as PROVISION, and cbTipoProv
                // gets the subtipo. A stored GASTO is shown under SUPLIDO. HONORARIO with
                // honogasto 1 is shown as GASTO. Every other type falls to services.
                if (!string.IsNullOrWhiteSpace(concepto.stipo))
                {
                    if ((concepto.bhonoarticulo ?? 0) == 1)
                    {
                        index = getIndiceComboTipo(EtiquetaArticulos);
                    }
                    else if (concepto.stipo == "VARIOS" && (concepto.subtipo ?? 0) > 0)
                    {
                        index = getIndiceComboTipo(PROVISION);
                        cbTipoProv.CampoCombo.SelectedValue = concepto.subtipo;
                    }
                    else if (concepto.stipo == "VARIOS" && (concepto.subtipo ?? 0) == 0)
                    {
                        index = getIndiceComboTipo("VARIOS");
                    }
                    else if (concepto.stipo == GASTO || concepto.stipo == SUPLIDO)
                    {
                        index = getIndiceComboTipo(SUPLIDO);
                    }
                    else if (concepto.stipo == PROVISION)
                    {
                        index = getIndiceComboTipo(PROVISION);
                    }
                    else if (concepto.stipo == ANTICIPO)
                    {
                        index = getIndiceComboTipo(ANTICIPO);
                    }
                    else if (concepto.stipo == HONORARIO && (concepto.honogasto ?? 0) == 1)
                    {
                        index = getIndiceComboTipo(GASTO);
                    }
                    else if (concepto.stipo == ANTICIPO)
                    {
                        index = getIndiceComboTipo(ANTICIPO);
                    }
                    else
                    {
                        index = getIndiceComboTipo(EtiquetaServicios);
                    }

                    // When the chosen label is not offered in this view, the first item is
                    // selected instead, for example GASTO in a view that omits it. With an empty
                    // combo the index stays -1.
                    if (index == -1 && comboTipo.CampoCombo.Items.Count > 0)
                        index = 0;
                    comboTipo.CampoCombo.SelectedIndex = index;

                }
                else
                {
                    // An untyped concept gets the articles label, the services label in Actuacion,
                    // or otherwise the last index saved in the registry. The first two paths do
                    // not fall back to index 0.
                    if ((concepto.bhonoarticulo ?? 0) == 1)
                    {
                        index = getIndiceComboTipo(EtiquetaArticulos);
                        comboTipo.CampoCombo.SelectedIndex = index;
                    }
                    else
                    {
                        if (TipoVentana == EVisualizacion.Actuacion)
                        {
                            index = getIndiceComboTipo(EtiquetaServicios);
                            comboTipo.CampoCombo.SelectedIndex = index;
                        }
                        else
                        {
                            // A blank registry value gives 0, and an index past the end falls back
                            // to 0. For example, a stored 5 with 4 items gives 0. A non-numeric
                            // value makes Convert.ToInt32 throw.
                            int ild = string.IsNullOrWhiteSpace(Modelo.Configuracion.Registro.leerClave(CLAVE_REG, RegConceptos)) ? 0 : Convert.ToInt32(Modelo.Configuracion.Registro.leerClave(CLAVE_REG, RegConceptos));
                            comboTipo.CampoCombo.SelectedIndex = ild < comboTipo.CampoCombo.Items.Count ? ild : 0;
                        }
                    }
                }

                // A missing or MinValue date becomes today before it is shown, so the next check
                // is always true.
                if (!concepto.fecha.HasValue || concepto.fecha.Value == DateTime.MinValue) concepto.fecha = DateTime.Today;
                if (concepto.fecha.HasValue) dtFechaAlta.CampoFecha.DateTime = concepto.fecha.Value;
                txtDescripcion.CampoAutoCompletado.Text = concepto.descripcion;
                txtReferencia.CampoTexto.Text = concepto.referencia;

                //Si el concepto es nuevo miraremos en la configuracion general si hay que marcarlo o no.
                if (concepto.estado == Concepto.estadoConcepto.NUEVO) chkFacturar.CampoCheck.Checked = configuracion.bcobrarconceptos;
                else if (concepto.facturar.HasValue) chkFacturar.CampoCheck.Checked = concepto.facturar.Value;

                // A positive importeEntrada replaces baseImponible before the amount below is
                // computed.
                if (concepto.importeEntrada > 0) concepto.baseImponible = Convert.ToDouble(concepto.importeEntrada);

                // Units and unit price are rounded to two decimals before they are shown.
                asignarUnidadesSinEvento(Math.Round(concepto.unidades, 2));

                asignarPrecioUnidadSinEvento(Math.Round(concepto.preciounitario, 2));
                // Opportunity views show precio. Other views show baseImponible, or importeventa
                // when the base is null or 0. For example, a null base with importeventa 120.456
                // shows 120.46.
                decimal valorImporte = 0;
                if (VisualizacionTipoOpor) valorImporte = concepto.precio;
                else
                    valorImporte = (concepto.baseImponible ?? 0) == 0 ? concepto.importeventa : Convert.ToDecimal(concepto.baseImponible);
                asignarImporteSinEvento(Math.Round(valorImporte, 2));
                asignarDescuentoSinEvento(concepto.descuento);

                //No mostramos ese control en ciertas visualizaciones (perspectivas)
                if (TipoVentana != EVisualizacion.Oportunidad)
                    asignarImporteVentaSinEvento(Math.Round(concepto.importeventa, 2));

                // Notes go to the control as plain text, or through ManualBindings when HTML is
                // enabled.
                if (!txtNotas.HabilitarHtml)
                    txtNotas.Text = concepto.notas;
                else
                    ManualBindings.asignarNota(txtNotas, concepto.notas);

                #region Asignación cuentas


                // The form default ivapordef takes priority over the concept's ctaiva. In PGC mode
                // the account is stored on the concept; otherwise it selects the combo entry with
                // that numeric key, and a non-numeric value makes Convert.ToInt64 throw. With
                // neither value, both the combo and ctaiva are cleared.
                if (!string.IsNullOrWhiteSpace(ivapordef) || !string.IsNullOrWhiteSpace(concepto.ctaiva))
                {
                    string iva = "";
                    if (!string.IsNullOrWhiteSpace(ivapordef))
                        iva = ivapordef;
                    else
                        iva = concepto.ctaiva;
                    if (configuracion.bverContPGC == 1)
                        concepto.ctaiva = iva;
                    else
                        cmbPorIva.CampoCombo.SelectedValue = Convert.ToInt64(iva);
                }
                else
                {
                    cmbPorIva.Valor = "";
                    concepto.ctaiva = "";
                }

                // Same priority and PGC rule for IRPF, with irpfpordef first and then the
                // concept's ctairpf.
                if (!string.IsNullOrWhiteSpace(irpfpordef) || !string.IsNullOrWhiteSpace(concepto.ctairpf))
                {
                    string irpf = "";
                    if (!string.IsNullOrWhiteSpace(irpfpordef))
                        irpf = irpfpordef;
                    else
                        irpf = concepto.ctairpf;
                    if (configuracion.bverContPGC == 1)
                        concepto.ctairpf = Convert.ToString(irpf);
                    else
                        cbirpf.CampoCombo.SelectedValue = Convert.ToInt64(irpf);
                }
                else
                {
                    cbirpf.Valor = "";
                    concepto.ctairpf = "";
                }

                // The default income account is applied only in PGC mode.
                if (!string.IsNullOrWhiteSpace(ctaingreso) && configuracion.bverContPGC == 1)
                {
                    ctaIngresoGasto.Cuenta = ctaingreso;
                    concepto.ctaingreso = ctaingreso;
                }
                // ctasuplidos is used only for suplido or provision concepts. Otherwise the
                // suplido control and ctaContraP2 get ctacontra2, which may be blank.
                if (!string.IsNullOrWhiteSpace(ctasuplidos) && (esSuplidos || esProvision))
                {
                    ctaSuplido.Cuenta = ctasuplidos;
                    concepto.ctaProvSupl = ctasuplidos;
                }
                else
                {
                    ctaSuplido.Cuenta = ctacontra2;
                    concepto.ctaContraP2 = ctacontra2;
                }
                // For an untyped concept, ctacontra is applied to suplidos and provisions. For
                // other untyped concepts that already hold a contra account, that account is
                // replaced by contvar1.
                if (string.IsNullOrWhiteSpace(concepto.stipo))
                {
                    if (!string.IsNullOrWhiteSpace(ctacontra))
                    {
                        if (esSuplidos || esProvision)
                        {
                            ctaContraPartida.Cuenta = ctacontra;
                            concepto.ctaContraP = ctacontra;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(concepto.ctaContraP))
                            {
                                ctaContraPartida.Cuenta = cuentas.contvar1;
                                concepto.ctaContraP = cuentas.contvar1;
                            }
                        }
                    }
                }
                else
                {
                    // For a typed concept, a non-blank ctacontra always overrides. A blank
                    // ctacontra2 is filled from contvar2 only after ctaSuplido was set above, so
                    // the new value affects only later uses.
                    if (!string.IsNullOrWhiteSpace(ctacontra))
                    {
                        ctaContraPartida.Cuenta = ctacontra;
                        concepto.ctaContraP = ctacontra;
                    }
                    if (string.IsNullOrWhiteSpace(ctacontra2) && !string.IsNullOrWhiteSpace(cuentas.contvar2))
                        ctacontra2 = cuentas.contvar2;

                }

                #endregion

                // The lot panel receives the concept's article, lot, stock and warehouse data.
                pnlLote.idarticulo = concepto.idarticulo;
                pnlLote.bselloteauto = concepto.bselloteauto;
                pnlLote.lote = concepto.lote;
                pnlLote.bmovstock = concepto.bmovstock;
                pnlLote.idalmacen = concepto.idalmacen;

                // The custom fields exist only in the Actuacion view. A null date leaves its
                // control unchanged.
                if (TipoVentana == EVisualizacion.Actuacion)
                {
                    txtCampo1.Text = concepto.campo1;
                    txtCampo2.Text = concepto.campo2;
                    cbxCampo3.Text = concepto.campo3;
                    cbxCampo4.Text = concepto.campo4;
                    if (concepto.campo5 != null)
                        dtCampo5.DateTime = concepto.campo5.Value;
                    if (concepto.campo6 != null)
                        dtCampo6.DateTime = concepto.campo6.Value;
                }

                if (TipoVentana == EVisualizacion.FacturasRecibidas)
                {
                    // Prorrata is checked only when iprorrata equals 1.
                    chkProrrata.Checked = concepto.iprorrata == 1;
                }


                // In these views the account controls show the concept's own accounts, replacing
                // the defaults applied above. Received invoices show CtaServArt as the income or
                // expense account.
                if (TipoVentana ==EVisualizacion.Cuentas || TipoVentana == EVisualizacion.FacturasRecibidas
                                    || TipoVentana == EVisualizacion.PrevisionCobros ||  TipoVentana == EVisualizacion.Oportunidad)
                {
                    cbxUnidades.CampoCombo.Text = concepto.tipounidad;
                    ctaIRPF.Cuenta = concepto.ctairpf;
                    ctaIVA.Cuenta = concepto.ctaiva;
                    ctaIngresoGasto.Cuenta = TipoVentana == EVisualizacion.FacturasRecibidas ?  concepto.CtaServArt : concepto.ctaingreso;
                }

                // Suplidos, provisions and VARIOS concepts show their stored contra account.
                if (concepto.stipo == SUPLIDO || concepto.stipo == PROVISION || concepto.stipo == "VARIOS")
                {
                    ctaContraPartida.Cuenta = concepto.ctaContraP;
                }
                else if(concepto.stipo == "VARIOS")
                {
                    ctaSuplido.Cuenta = concepto.ctaContraP2;
                }
                else if (concepto.stipo == HONORARIO || concepto.stipo == ANTICIPO)
                {
                    ctaIngresoGasto.Cuenta = concepto.ctaingreso;
                    ctaIVA.Cuenta = concepto.ctaiva;
                    cbirpf.CampoCombo.SelectedIndexChanged -= cbIrpf_SelectedIndexChanged;
                    if (string.IsNullOrWhiteSpace(ctaIRPF.Cuenta)) cbirpf.CampoCombo.SelectedIndex = -1; else cbirpf.CampoCombo.SelectedValue = Convert.ToInt64(ctaIRPF.Cuenta);
                    cbirpf.CampoCombo.SelectedIndexChanged += cbIrpf_SelectedIndexChanged;
                    cmbPorIva.CampoCombo.SelectedIndexChanged -= cmbPorIva_SelectedIndexChanged;
                    if (string.IsNullOrWhiteSpace(ctaIVA.Cuenta)) cmbPorIva.CampoCombo.SelectedIndex = -1; else cmbPorIva.CampoCombo.SelectedValue = Convert.ToInt64(ctaIVA.Cuenta);
                    cmbPorIva.CampoCombo.SelectedIndexChanged += cmbPorIva_SelectedIndexChanged;
                }

                // The related case file panel needs a positive number and year and
                // MostrarDatosExpediente to return true. It hides the client panel, which the
                // check below can show again.
                if (concepto.inumexprelacionado > 0 && concepto.iyearrelacionado > 0 && MostrarDatosExpediente())
                {
                    pnlDatosExpediente.Visible = true;
                    pnlAlumno.Visible = false;
                    Modelo.Entidades.expedien aux = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, Convert.ToInt32(concepto.inumexprelacionado), Convert.ToInt32(concepto.iyearrelacionado), true);
                    txtIyear.Valor = aux.iyear;
                    txtNumExp.Valor = aux.expediente;
                    txtExpediente.Valor = aux.descripcion;

                    // A positive line number copies the relation into the alumno fields. The
                    // client code is copied only when it is positive.
                    if (concepto.lineaexpalum > 0)
                    {
                        inumexpalum = concepto.inumexprelacionado.Value;
                        iyearalum = concepto.iyearrelacionado.Value;
                        ilinealum = concepto.lineaexpalum;
                        if (concepto.icodclirelacionado != null && concepto.icodclirelacionado > 0)
                            icodclialum = concepto.icodclirelacionado.Value;
                    }
                }

                // A positive related client is shown and copied into icodclialum. A zero or
                // negative code is reset to null on the concept.
                if (concepto.icodclirelacionado != null && concepto.icodclirelacionado > 0)
                {
                    pnlAlumno.Visible = true;
                    Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, concepto.icodclirelacionado ?? 0, true);
                    txtAlumno.Valor = cli.snombrecli;
                    icodclialum = cli.icodcli;
                }
                else concepto.icodclirelacionado = null;

                rellenarUsuario();

                #region Datos Opcionales Proveedor

                // Optional supplier data is loaded only for gastos with generarFRProv set to 1, or
                // for suplidos with generarAsientoSupProv set to 1.
                if ((esGasto && (concepto.generarFRProv != null && concepto.generarFRProv.Value == 1)) || (esSuplidos && (concepto.generarAsientoSupProv != null && concepto.generarAsientoSupProv.Value == 1)))
                    rellenarDatosOpcionesProveedor(false);

                #endregion

                // Area and chapter values are written only when their controls are enabled by
                // mostrarArea and mostrarCapituloConcepto.
                if (mostrarArea)
                    cbArea.CampoCombo.Text = concepto.area;

                if (mostrarCapituloConcepto)
                {
                    cbCapituloConcepto.CampoCombo.Text = concepto.capituloconcepto;
                    cbSubCapituloConcepto.CampoCombo.Text = concepto.subcapitulo;
                }

            }
            else
            {
                // Only the date and the type are set up for a new concept. The type uses the same
                // registry index rule as above, with a fallback to 0.
                concepto = new Comun.Facturas.Clases.Concepto();
                concepto.fecha = DateTime.Today;
                dtFechaAlta.CampoFecha.EditValue = DateTime.Today;
                int ild = string.IsNullOrWhiteSpace(Modelo.Configuracion.Registro.leerClave(CLAVE_REG, RegConceptos)) ? 0 : Convert.ToInt32(Modelo.Configuracion.Registro.leerClave(CLAVE_REG, RegConceptos));

                comboTipo.CampoCombo.SelectedIndex = ild < comboTipo.CampoCombo.Items.Count ? ild : 0;
            }
        }

        #endregion

        #region Propiedades Públicas

        /// <summary>
        /// Returns the _Conceptos list itself, so callers share the same instance.
        /// </summary>
        public List<Concepto> Conceptos
        {
            get { return _Conceptos; }
        }

        #endregion
    }
}
