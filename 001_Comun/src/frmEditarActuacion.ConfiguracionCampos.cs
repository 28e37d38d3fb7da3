/*
 * Sets up the edit form for an actuación, a form that also implements IRefrescable. It gives the
 * numeric, time and combo fields of the General, Expediente and Plazo tabs their starting
 * properties. It subscribes the form's change, focus and key handlers to those controls. It also
 * handles the all-day check and the renaming of the user field's label. cargarPropiedades and
 * eventos work on the same controls. The Text assignments in cargarPropiedades raise the
 * TextChanged handlers that eventos attaches only if eventos has already run.
 */
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Informes;
using Controles;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Entidades;
using Modelo.Factorias;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {
        /// <summary>
        /// Sets the starting properties of the controls, one region per tab. The numeric fields all
        /// allow null and reject spaces. Only Importe and Precio accept negative numbers. Orden
        /// allows 0 decimal digits and the rest allow 2. Orden's nullable values are set to null,
        /// while the other numeric fields' nullable values are set to zero.
        /// </summary>
        private void cargarPropiedades()
        {

            #region Pestaña General

            this.mnCbxTipoPlazo.CampoCombo.FormattingEnabled = true;
            this.mnTxtOrden.CampoNumero.AllowNegativeNumbers = false;
            this.mnTxtOrden.CampoNumero.AllowNull = true;
            this.mnTxtOrden.CampoNumero.AllowSpace = false;
            // This decimal(int[]) form with all four parts zero builds the value 0 with scale 0,
            // so Orden starts with a zero decimal value but with null nullable values.
            this.mnTxtOrden.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtOrden.CampoNumero.DecimalValueNullable = null;
            this.mnTxtOrden.CampoNumero.DoubleValue = 0D;
            this.mnTxtOrden.CampoNumero.DoubleValueNullable = null;
            this.mnTxtOrden.CampoNumero.DValue = 0D;
            this.mnTxtOrden.CampoNumero.IntValue = 0;
            this.mnTxtOrden.CampoNumero.IntValueNullable = null;
            this.mnTxtOrden.CampoNumero.MaxDigitosDecimales = 0;
            this.mnTxtOrden.CampoNumero.MaxValue = null;
            this.mnTxtOrden.CampoNumero.MinValue = null;
            this.mnTxtOrden.CampoNumero.SuspendeOnTextChange = false;
            // Both clock fields type over their text, allow up to 24 hours and keep prompt and
            // literal characters in Text. They start at 0 seconds, and the Value carries the time
            // on a fixed base date with midnight as its time part.
            this.mnTxtHoraInicio.CampoTiempo.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mnTxtHoraInicio.CampoTiempo.MaximoHoras = 24;
            this.mnTxtHoraInicio.CampoTiempo.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.mnTxtHoraInicio.CampoTiempo.TotalSeconds = new int?(0);
            this.mnTxtHoraInicio.CampoTiempo.Value = new DateTime?(new DateTime(1899, 12, 30, 0, 0, 0));
            this.mnTxtHoraFinal.CampoTiempo.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mnTxtHoraFinal.CampoTiempo.MaximoHoras = 24;
            this.mnTxtHoraFinal.CampoTiempo.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.mnTxtHoraFinal.CampoTiempo.TotalSeconds = new int?(0);
            this.mnTxtHoraFinal.CampoTiempo.Value = new DateTime?(new DateTime(1899, 12, 30, 0, 0, 0));
            this.mncbxEmergente.CampoCombo.FormattingEnabled = true;
            this.mnTxtUnidades.CampoNumero.AllowNegativeNumbers = false;
            this.mnTxtUnidades.CampoNumero.AllowNull = true;
            this.mnTxtUnidades.CampoNumero.AllowSpace = false;
            this.mnTxtUnidades.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtUnidades.CampoNumero.DecimalValueNullable = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtUnidades.CampoNumero.DoubleValue = 0D;
            this.mnTxtUnidades.CampoNumero.DoubleValueNullable = 0D;
            this.mnTxtUnidades.CampoNumero.DValue = 0D;
            this.mnTxtUnidades.CampoNumero.IntValue = 0;
            this.mnTxtUnidades.CampoNumero.IntValueNullable = 0;
            // Two decimal digits are allowed here, as in Importe, Coste and Precio. Orden allows
            // none.
            this.mnTxtUnidades.CampoNumero.MaxDigitosDecimales = 2;
            this.mnTxtUnidades.CampoNumero.MaxValue = null;
            this.mnTxtUnidades.CampoNumero.MinValue = null;
            this.mnTxtUnidades.CampoNumero.SuspendeOnTextChange = false;
            this.mnTxtImporte.CampoNumero.AllowNegativeNumbers = true;
            this.mnTxtImporte.CampoNumero.AllowNull = true;
            this.mnTxtImporte.CampoNumero.AllowSpace = false;
            this.mnTxtImporte.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtImporte.CampoNumero.DecimalValueNullable = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtImporte.CampoNumero.DoubleValue = 0D;
            this.mnTxtImporte.CampoNumero.DoubleValueNullable = 0D;
            this.mnTxtImporte.CampoNumero.DValue = 0D;
            this.mnTxtImporte.CampoNumero.IntValue = 0;
            this.mnTxtImporte.CampoNumero.IntValueNullable = 0;
            this.mnTxtImporte.CampoNumero.MaxDigitosDecimales = 2;
            this.mnTxtImporte.CampoNumero.MaxValue = null;
            this.mnTxtImporte.CampoNumero.MinValue = null;
            this.mnTxtImporte.CampoNumero.SuspendeOnTextChange = false;
            // Text is set last, after the value properties, so the field shows "0". If eventos has
            // already subscribed txtImporte_TextChanged, this assignment raises it.
            this.mnTxtImporte.CampoNumero.Text = "0";
            this.mnTxtCoste.CampoNumero.AllowNegativeNumbers = false;
            this.mnTxtCoste.CampoNumero.AllowNull = true;
            this.mnTxtCoste.CampoNumero.AllowSpace = false;
            this.mnTxtCoste.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtCoste.CampoNumero.DecimalValueNullable = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtCoste.CampoNumero.DoubleValue = 0D;
            this.mnTxtCoste.CampoNumero.DoubleValueNullable = 0D;
            this.mnTxtCoste.CampoNumero.DValue = 0D;
            this.mnTxtCoste.CampoNumero.IntValue = 0;
            this.mnTxtCoste.CampoNumero.IntValueNullable = 0;
            this.mnTxtCoste.CampoNumero.MaxDigitosDecimales = 2;
            this.mnTxtCoste.CampoNumero.MaxValue = null;
            this.mnTxtCoste.CampoNumero.MinValue = null;
            this.mnTxtCoste.CampoNumero.SuspendeOnTextChange = false;
            // Coste gets TabIndex 39 and Precio gets 38, so tabbing reaches Precio before Coste.
            this.mnTxtCoste.CampoNumero.TabIndex = 39;
            this.mnTxtCoste.CampoNumero.Text = "0";
            this.mnTxtPrecio.CampoNumero.AllowNegativeNumbers = true;
            this.mnTxtPrecio.CampoNumero.AllowNull = true;
            this.mnTxtPrecio.CampoNumero.AllowSpace = false;
            this.mnTxtPrecio.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtPrecio.CampoNumero.DecimalValueNullable = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnTxtPrecio.CampoNumero.DoubleValue = 0D;
            this.mnTxtPrecio.CampoNumero.DoubleValueNullable = 0D;
            this.mnTxtPrecio.CampoNumero.DValue = 0D;
            this.mnTxtPrecio.CampoNumero.IntValue = 0;
            this.mnTxtPrecio.CampoNumero.IntValueNullable = 0;
            this.mnTxtPrecio.CampoNumero.MaxDigitosDecimales = 2;
            this.mnTxtPrecio.CampoNumero.MaxValue = null;
            this.mnTxtPrecio.CampoNumero.MinValue = null;
            this.mnTxtPrecio.CampoNumero.SuspendeOnTextChange = false;
            this.mnTxtPrecio.CampoNumero.TabIndex = 38;
            this.mnTxtPrecio.CampoNumero.Text = "0";
            this.mnCmbEstado.CampoCombo.FormattingEnabled = true;
            // The estado combos have their items added in code. A combo's SelectedIndex picks an
            // item by its position in this list.
            this.mnCmbEstado.CampoCombo.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento",
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.mnTxtHoraAviso.CampoTiempo.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            // The alarm time defaults to 08:00:00. The same default is set four ways: mask, Text
            // "080000", TotalSeconds and Value. 28800 = 8 × 3600 seconds, which matches the
            // 8:00:00 time in Value. All four must be changed together to move the default.
            this.mnTxtHoraAviso.MaskTime = "00:00:00";
            this.mnTxtHoraAviso.CampoTiempo.MaximoHoras = 24;
            this.mnTxtHoraAviso.CampoTiempo.TabIndex = 51;
            this.mnTxtHoraAviso.CampoTiempo.Text = "080000";
            this.mnTxtHoraAviso.CampoTiempo.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.mnTxtHoraAviso.CampoTiempo.TotalSeconds = new int?(28800);
            this.mnTxtHoraAviso.CampoTiempo.Value = new DateTime?(new DateTime(1899, 12, 30, 8, 0, 0));
            #endregion

            #region Pestaña Expediente

            this.mnCmbEstado5.CampoCombo.FormattingEnabled = true;
            this.mnCmbEstado5.CampoCombo.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento",
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            // DropDownList style restricts the combo to its listed items, with no free text.
            // Estado7, Estado9 and Estado11 set it, while Estado and Estado5 here do not.
            this.mnCmbEstado7.CampoCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnCmbEstado7.CampoCombo.FormattingEnabled = true;
            this.mnCmbEstado7.CampoCombo.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento",
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.mnCmbEstado9.CampoCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnCmbEstado9.CampoCombo.FormattingEnabled = true;
            this.mnCmbEstado9.CampoCombo.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento",
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.mnCmbEstado11.CampoCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnCmbEstado11.CampoCombo.FormattingEnabled = true;
            this.mnCmbEstado11.CampoCombo.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento",
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.mnTxtEvolucionPIA.CampoNumero.AllowNegativeNumbers = false;
            this.mnTxtEvolucionPIA.CampoNumero.AllowNull = true;
            this.mnTxtEvolucionPIA.CampoNumero.AllowSpace = false;
            // Here the fourth int is 131072 = 2 × 65536. In System.Decimal's int[] layout, bits
            // 16–23 of that element hold the scale, so the value is 0 with scale 2, that is 0.00.
            // This matches the "0,00" text set below.
            this.mnTxtEvolucionPIA.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.mnTxtEvolucionPIA.CampoNumero.DecimalValueNullable = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.mnTxtEvolucionPIA.CampoNumero.DoubleValue = 0D;
            this.mnTxtEvolucionPIA.CampoNumero.DoubleValueNullable = 0D;
            this.mnTxtEvolucionPIA.CampoNumero.DValue = 0D;
            this.mnTxtEvolucionPIA.CampoNumero.IntValue = 0;
            this.mnTxtEvolucionPIA.CampoNumero.IntValueNullable = 0;
            this.mnTxtEvolucionPIA.CampoNumero.MaxDigitosDecimales = 2;
            this.mnTxtEvolucionPIA.CampoNumero.MaxValue = null;
            this.mnTxtEvolucionPIA.CampoNumero.MinValue = null;
            this.mnTxtEvolucionPIA.CampoNumero.SuspendeOnTextChange = false;
            // TabStop false makes keyboard tabbing skip the EvolucionPIA field. It can still be
            // focused with the mouse.
            this.mnTxtEvolucionPIA.TabStop = false;
            // Text uses a comma decimal separator with two decimals, consistent with
            // MaxDigitosDecimales 2 and the scale-2 zero above.
            this.mnTxtEvolucionPIA.CampoNumero.Text = "0,00";
            this.mnTxtEvolucionPIA.CampoNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Ponderación is configured like EvolucionPIA: non-negative, two decimals, starting at
            // 0,00 right-aligned. Unlike EvolucionPIA, its TabStop is left unchanged.
            this.mnTxtPonderacion.CampoNumero.AllowNegativeNumbers = false;
            this.mnTxtPonderacion.CampoNumero.AllowNull = true;
            this.mnTxtPonderacion.CampoNumero.AllowSpace = false;
            this.mnTxtPonderacion.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.mnTxtPonderacion.CampoNumero.DecimalValueNullable = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.mnTxtPonderacion.CampoNumero.DoubleValue = 0D;
            this.mnTxtPonderacion.CampoNumero.DoubleValueNullable = 0D;
            this.mnTxtPonderacion.CampoNumero.DValue = 0D;
            this.mnTxtPonderacion.CampoNumero.IntValue = 0;
            this.mnTxtPonderacion.CampoNumero.IntValueNullable = 0;
            this.mnTxtPonderacion.CampoNumero.MaxDigitosDecimales = 2;
            this.mnTxtPonderacion.CampoNumero.MaxValue = null;
            this.mnTxtPonderacion.CampoNumero.MinValue = null;
            this.mnTxtPonderacion.CampoNumero.SuspendeOnTextChange = false;
            this.mnTxtPonderacion.CampoNumero.Text = "0,00";
            this.mnTxtPonderacion.CampoNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            #endregion Pestaña Expediente          

            #region Pestaña Plazo

            this.mnCbxTipoPlazo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5F);
            this.mnCbxTipoPlazo.CampoCombo.FormattingEnabled = true;
            // The plazo type combo gets exactly three entries. Index 0 is Actuación, 1 is
            // Vencimiento and 2 is Señalamiento, so code reading SelectedIndex depends on this
            // order.
            this.mnCbxTipoPlazo.CampoCombo.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            // EstadoPIA takes the same setup as EvolucionPIA, including the scale-2 zero and
            // TabStop false, so tabbing skips it too.
            this.mnTxtEstadoPIA.CampoNumero.AllowNegativeNumbers = false;
            this.mnTxtEstadoPIA.CampoNumero.AllowNull = true;
            this.mnTxtEstadoPIA.CampoNumero.AllowSpace = false;
            this.mnTxtEstadoPIA.CampoNumero.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.mnTxtEstadoPIA.CampoNumero.DecimalValueNullable = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.mnTxtEstadoPIA.CampoNumero.DoubleValue = 0D;
            this.mnTxtEstadoPIA.CampoNumero.DoubleValueNullable = 0D;
            this.mnTxtEstadoPIA.CampoNumero.DValue = 0D;
            this.mnTxtEstadoPIA.CampoNumero.IntValue = 0;
            this.mnTxtEstadoPIA.CampoNumero.IntValueNullable = 0;
            this.mnTxtEstadoPIA.CampoNumero.MaxDigitosDecimales = 2;
            this.mnTxtEstadoPIA.CampoNumero.MaxValue = null;
            this.mnTxtEstadoPIA.CampoNumero.MinValue = null;
            this.mnTxtEstadoPIA.CampoNumero.SuspendeOnTextChange = false;
            this.mnTxtEstadoPIA.TabStop = false;
            this.mnTxtEstadoPIA.CampoNumero.Text = "0,00";
            this.mnTxtEstadoPIA.CampoNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mnCmbEstado3.CampoCombo.FormattingEnabled = true;
            this.mnCmbEstado3.CampoCombo.Items.AddRange(new object[] {
            "Actuación",
            "Vencimiento",
            "Señalamiento",
            "Actuación",
            "Vencimiento",
            "Señalamiento"});
            this.mnTxtTiempo.CampoTiempo.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            // MaximoHoras is 0 for both duration fields, Tiempo and TiempoPrevisto. The clock
            // fields HoraInicio, HoraFinal and HoraAviso use 24.
            this.mnTxtTiempo.CampoTiempo.MaximoHoras = 0;
            this.mnTxtTiempo.CampoTiempo.TabIndex = 17;
            // Text "000000" gives the mask digits only, and the mask fills in its literals around
            // them. TotalSeconds 0 and the midnight Value describe the same zero duration.
            this.mnTxtTiempo.CampoTiempo.Text = "000000";
            this.mnTxtTiempo.CampoTiempo.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.mnTxtTiempo.CampoTiempo.TotalSeconds = new int?(0);
            this.mnTxtTiempo.CampoTiempo.Value = new DateTime?(new DateTime(1899, 12, 30, 0, 0, 0));
            this.mnTxtTiempoPrevisto.CampoTiempo.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.mnTxtTiempoPrevisto.CampoTiempo.Mask = "00:00:00";
            this.mnTxtTiempoPrevisto.CampoTiempo.MaximoHoras = 0;
            // The inner time control is renamed, so any lookup of controls by name finds it as
            // "txtTiempoPrevisto".
            this.mnTxtTiempoPrevisto.CampoTiempo.Name = "txtTiempoPrevisto";
            this.mnTxtTiempoPrevisto.CampoTiempo.TabIndex = 18;
            this.mnTxtTiempoPrevisto.CampoTiempo.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
            this.mnTxtTiempoPrevisto.CampoTiempo.TotalSeconds = new int?(0);
            this.mnTxtTiempoPrevisto.CampoTiempo.Value = new DateTime?(new DateTime(1899, 12, 30, 0, 0, 0));
            #endregion


        }

        /// <summary>
        /// Attaches the form's handlers to its controls. Only the días hábiles handler is removed
        /// before it is added. Every other subscription here is a plain +=, so each further call of
        /// eventos attaches those handlers again, and each would then run once more per event.
        /// </summary>
        private void eventos()
        {

            // Removing first leaves at most one subscription of this handler, however often
            // eventos runs. Removing a handler that is not attached does nothing.
            mnChkDiasHabiles.CampoCheck.CheckedChanged -= new System.EventHandler(chkDiasHabiles_CheckedChanged);
            mnChkDiasHabiles.CampoCheck.CheckedChanged += new System.EventHandler(chkDiasHabiles_CheckedChanged);
            this.mnTxtNumOrden.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumOrden_KeyPress);
            this.mnTxtRef.Enter += new EventHandler(txtRef_Enter);
            this.mnTxtRef.Leave += new EventHandler(txtRef_Leave);
            this.mnTxtDescripcion.Enter += new EventHandler(txtDescripcion_Enter);
            this.mnTxtHoraInicio.TextChanged += new EventHandler(txtHoraInicio_TextChanged);
            // One shared Leave handler serves HoraInicio, HoraFinal and Tiempo, while each field
            // keeps its own TextChanged or Enter handler.
            this.mnTxtHoraInicio.Leave += new EventHandler(txtHora_Leave);
            this.mnTxtHoraFinal.TextChanged += new EventHandler(txtHoraFinal_TextChanged);
            this.mnTxtHoraFinal.Leave += new EventHandler(txtHora_Leave);
            chkTodoElDia.CampoCheck.CheckedChanged += new EventHandler(chkTodoElDia_CheckedChanged);
            mnChkAviso.CampoCheck.CheckedChanged += new EventHandler(chkEmergente_CheckedChanged);
            mnDtRealizacion.CampoFecha.EditValueChanged += new EventHandler(dtRealizacion_EditValueChanged);
            mnChkRealizada.CampoCheck.CheckedChanged += new EventHandler(this.chkRealizada_CheckedChanged);
            // Two handlers are attached to the same CheckedChanged of mnChkTr. They run in
            // subscription order, chkTR_CheckedChanged first and then chkWeb_CheckedChanged, on
            // every change of the check.
            mnChkTr.CampoCheck.CheckedChanged += new
               System.EventHandler(this.chkTR_CheckedChanged);
            mnChkTr.CampoCheck.CheckedChanged += new EventHandler(chkWeb_CheckedChanged);
            #region Eventos de control variado

            // The four amount fields react to every text change, including text set from code.
            // Coste uses txtCostePanel_TextChanged, not a handler named after Coste.
            this.mnTxtUnidades.CampoNumero.TextChanged += new EventHandler(txtUnidades_TextChanged);
            this.mnTxtImporte.CampoNumero.TextChanged += new EventHandler(txtImporte_TextChanged);
            this.mnTxtPrecio.CampoNumero.TextChanged += new EventHandler(txtPrecio_TextChanged);
            this.mnTxtCoste.CampoNumero.TextChanged += new EventHandler(txtCostePanel_TextChanged);

            this.mnCbxTipoActuacion.CampoCombo.OnAnhadirElementoCombo += new EventHandler(cbxControl_OnAnhadirElementoCombo);

            // permitirEditarDesplegable is read only when eventos runs. Changing it afterwards
            // neither adds nor removes the right-click handler on combos already wired.
            if (CustomizableComboBox.permitirEditarDesplegable)
                this.mnCbxTipoActuacion.CampoCombo.OnClickDerecho += new MouseEventHandler(cbxTipoActuacion_OnClickDerecho);

            this.mnCbxTipoActuacion.CampoCombo.TextChanged += new EventHandler(cbxTipoActuacion_TextChanged);
            // Adding an element to the aula combo runs modificarAulasMenuItem_Click, the same
            // handler as a menu item.
            this.mnTxtAula.CampoCombo.OnAnhadirElementoCombo += new EventHandler(modificarAulasMenuItem_Click);

            if (CustomizableComboBox.permitirEditarDesplegable)
                this.mnTxtAula.CampoCombo.OnClickDerecho += new MouseEventHandler(txtAula_OnClickDerecho);

            // The juzgado editor is wired on EditValueChanged, so cbxJuzgado_SelectedIndexChanged
            // runs on every value change despite its name.
            this.cbxJuzgado.EditValueChanged += new EventHandler(cbxJuzgado_SelectedIndexChanged);

            // Because this is CheckedChanged, chkCancel_Click runs whenever Checked changes, also
            // when code sets it, not only on user clicks.
            this.mnChkCancel.CampoCheck.CheckedChanged += new System.EventHandler(this.chkCancel_Click);
            
            // All twelve estado combos share one SelectedIndexChanged handler. Inside it, sender
            // is the inner CampoCombo that changed, not the wrapper control.
            this.mnCmbEstado.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado2.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);            
            this.mnCmbEstado3.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado4.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado5.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado6.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado7.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado8.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado9.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado10.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado11.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);
            this.mnCmbEstado12.CampoCombo.SelectedIndexChanged += new EventHandler(cmbEstado_SelectedIndexChanged);

            // The duration field gets its own Enter handler but shares the Leave handler with the
            // two clock fields.
            this.mnTxtTiempo.Enter += new EventHandler(txtTiempo_Enter);
            this.mnTxtTiempo.Leave += new EventHandler(txtHora_Leave);
            this.mnCbxTipoCosteTrabajador.CampoCombo.SelectedIndexChanged += new EventHandler(mnCbxTipoCosteTrabajador_SelectedIndexChanged);

            #endregion

        }

        /// <summary>
        /// Si el check de todo el día está presionado, el tiempo total se establece a cero y la hora de inicio
        /// y la hora final se ponen 0:00:00
        /// En caso contrario, se ponen la hora de inicio y la hora final con la hora actual y se llama al
        /// método CargarTiempoPredefinidoActuacion()
        /// </summary>
        private void chkTodoElDia_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the duration, start time and end time are all set to zero.
            if (chkTodoElDia.CampoCheck.Checked)
            {
                mnTxtTiempo.CampoTiempo.Text = "00:00:00";
                mnTxtHoraInicio.CampoTiempo.Text = "00:00:00";
                mnTxtHoraFinal.CampoTiempo.Text = "00:00:00";
            }
            else
            {
                // The chained assignment gives both fields the same current time, formatted as a
                // 24-hour time. For example, at 14:05:09 both show "14:05:09". The duration field
                // is not reset in this branch; CargarTiempoPredefinidoActuacion then runs with
                // start and end equal.
                mnTxtHoraInicio.CampoTiempo.Text = mnTxtHoraFinal.CampoTiempo.Text = DateTime.Now.ToString("HH:mm:ss");
                CargarTiempoPredefinidoActuacion();
            }

        }

        /// <summary>
        /// Opens a one-item context menu for renaming the user label. The cast needs the event args
        /// to be MouseEventArgs. Only the right button opens the menu, and any other button does
        /// nothing.
        /// </summary>
        private void labelUsuario_Click(object sender, EventArgs e)
        {
            if (((System.Windows.Forms.MouseEventArgs)e).Button == System.Windows.Forms.MouseButtons.Right)
            {
                ContextMenu cm = new ContextMenu();

                cm.MenuItems.Add(new MenuItem("Modificar Etiqueta", new EventHandler(modificarEtiquetaUsuarioClick)));

                // The menu appears at the click location, which is relative to the clicked
                // control, so it opens where the user right-clicked.
                cm.Show((Control)sender, ((System.Windows.Forms.MouseEventArgs)e).Location);
            }
        }

        private void modificarEtiquetaUsuarioClick(object sender, EventArgs e)
        {
            // Reads the stored label for the user field, looked up with the keys "CodPerso" and
            // "cliUsuario". When no entry is found, or its value is null, the text "Usuario" is
            // used instead.
            Modelo.Entidades.etiquetasini etique = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "cliUsuario");
            // The rename dialog opens pre-filled with the current label, or "Usuario" when none is
            // stored.
            Controles.frmCambiarLabel frmCLabel = new Controles.frmCambiarLabel(etique?.valor ?? "Usuario");
            // Only OK applies the change. Any other result leaves the stored labels and the
            // on-screen label as they were.
            if (frmCLabel.ShowDialog() == DialogResult.OK)
            {
                // The old label is worked out with the same fallback as the dialog's starting
                // text. The updates below therefore replace exactly the text the user saw,
                // "Usuario" when nothing was stored.
                string viejaEtiqueta = etique?.valor ?? "Usuario";
                // The new label is first written to the label store and the Excel label data. Then
                // the display configuration is reloaded from the instance, and last the field on
                // this form is relabelled, so the reload reads the values just written.
                ServicioEtiquetasIni.actualizarEtiquetasUsuarios(instancia, viejaEtiqueta, frmCLabel.Texto);
                ServicioComun.actualizarEtiexcelCompletoUsuarios(instancia, viejaEtiqueta, frmCLabel.Texto);
                Modelo.Configuracion.Visualizacion.actualizarEtiquetasUsuario(instancia);
                mnTxtUsuario.Etiqueta = frmCLabel.Texto;
            }
        }
    }
}
