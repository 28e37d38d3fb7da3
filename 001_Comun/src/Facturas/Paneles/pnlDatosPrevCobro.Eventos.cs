using Controles;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Facturas.Paneles
{
  public partial class pnlDatosPrevCobro : Controles.IxraLix.MNUserControl
  {
    private void cmbFormaCobro_SelectedIndexChanged(object sender, EventArgs e)
    {
      MostrarOcultarPanelesFPago();

      //se gestiona el numero de cobro en caso de las formas de cobro que tengan como destino pendiente 1= Recibo o 2= Cobros agrupados. Se solicitará un número de cobro según configuración, en caso de no estar relleno el campo
      if (!esModificar)
        if ((configuracion.bcontindividualcobro && EsFormaCobroRecibo()) || configuracion.basignarnumcobrado)
        {
          // When the number comes from configuration (an individual counter for receipts, or
          // assigned on collection), the field is emptied and locked, and the forecast keeps no
          // number.
          txtNumCobro.Valor = 0;
          prevcobro.inumcobro = null;
          txtNumCobro.Enabled = false;
        }
        else
        {
          int? inumcobro = (int?)txtNumCobro.Valor;
          // A number is requested only when the field is empty or zero, so a number already
          // entered is kept.
          if ((inumcobro ?? 0) == 0)
          {
            int? inumcobrocalc = Modelo.Factorias.Servicios.ServicioCobros.obtenerNumCobro(instancia, numEmpresa, configuracion, cbxFormaCobro.Text, false);
            txtNumCobro.Valor = inumcobrocalc;
            txtNumCobro.Enabled = true;
          }
        }

      //En el caso de que la forma de cobro sea de tipo recibo, se gestiona el número de recibo. En el caso de estar en modificación este se recalcula
      if (EsFormaCobroRecibo() && cmbSelFormaPago.Enabled)
      {
        //limpiamos las casillas correspondientes al cobro
        chkCobrado.Valor = 0;
        // Switching to a receipt method resets the collected and unpaid state, so a receipt never
        // starts marked as paid or unpaid.
        mnChkImpagado.Valor = 0;
        dtImpagado.Valor = null;
        txtImporteImpag.Valor = null;
        //calculamos el número de recibo
        if (!esPeriodica)
        {
          // A new receipt number is calculated only when no receipt exists yet for this forecast.
          // Missing values go in as -1, 0 or today's date.
          Modelo.Entidades.recibos tmprecibo = Modelo.Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevcobro);
          if (tmprecibo == null)
            txtNumRecibo.Valor = Modelo.Factorias.Servicios.ServicioRecibos.CalcularNumRecibo(instancia, numEmpresa,
                                                                                              prevcobro.inumexp ?? -1,
                                                                                              prevcobro.factura ?? 0,
                                                                                              prevcobro.inumfactura ?? -1,
                                                                                              prevcobro.yearfact ?? -1,
                                                                                              prevcobro.serie,
                                                                                              prevcobro.fechaingreso ?? DateTime.Today,
                                                                                              prevcobro.id);
        }
      }

      // The form-of-payment handler is notified only when the combo has a selected item.
      if (((ComboBox)cbxFormaCobro.CampoCombo).SelectedItem?.ToString() != null) FormaCobroHandler(sender, ((ComboBox)cbxFormaCobro.CampoCombo).Text);
    }

    private void ctrlCtaCobro_CuentaModificada(object sender, EventArgs e)
    {
      LanzarEventoCuentaCambiada();
    }

    private void txtTotal_TextChanged(object sender, EventArgs e)
    {
      // The pre-tax amount is total * 100 / (100 + VAT rate). For example, a total of 121 at a
      // rate of 21 gives 100. With no rate or no forecast the rate counts as 0, so the amount
      // equals the total.
      decimal dimporte = (decimal?)((NumericTextBox)txtTotal.CampoNumeroNoEntero).DecimalValueNullable ?? 0.0M;
      decimal diva = prevcobro?.poriva ?? 0.0M;
      ((NumericTextBox)txtCurImporte.CampoNumeroNoEntero).DecimalValueNullable = dimporte * 100.0M / (100.0M + diva);
    }

    private void cmbFrecuencia_SelectedValueChanged(object sender, EventArgs e)
    {
      bool muestra = true;

      // This matches the displayed text. Any frequency other than these two hides the period
      // field.
      if (cbxFrecuencia.Text == "Diario") txtPeriodo.Etiqueta = "Días";
      else if (cbxFrecuencia.Text == "Otros") txtPeriodo.Etiqueta = "Meses";
      else muestra = false;

      MostrarOcultarPeriodo(muestra);
    }

    private void btnCentro_Click(object sender, EventArgs e)
    {
      using (Comun.Seleccion.frmSeleccionarCentro frmseleccioncentro= new Comun.Seleccion.frmSeleccionarCentro(instancia, numEmpresa, "", true, -1, false))
      {
        if (frmseleccioncentro.ShowDialog(this) == DialogResult.OK)
        {
          // If the dialog returns no centre, the previous one stays.
          if (frmseleccioncentro.Centro != null)
          {
            centro = frmseleccioncentro.Centro;
            CargarCentro();
          }
        }
      }
    }

    private void btnUsuario_Click(object sender, EventArgs e)
    {
      SeleccionarUsuario(e);
    }

    private void btnExpediente_Click(object sender, EventArgs e)
    {
      frmSeleccionarFicha frmseleccion;
 
      // The case file list belongs to the student if one is set. Otherwise it belongs to the
      // patient, but only when the student box has text, and failing both it belongs to the
      // invoiced customer.
      if (alumno != null) //en caso de facturación a alumno
        frmseleccion = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, alumno.icodcli, false, false);
      else if (pac != null && txtAlumno.Text != "") //en caso de facturación a paciente
        frmseleccion = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, pac.icodcli, false, false);
      else //en caso de facturación a comercial
        frmseleccion = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, cliente.icodcli, false, false);
      frmseleccion.MostrarBotonAltas = false;
      frmseleccion.MostrarBotonBajas = false;
      frmseleccion.MostrarBotonModificar = false;
      if (frmseleccion.ShowDialog() == DialogResult.OK)
      {
        expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, frmseleccion.inumexpSeleccionado, frmseleccion.iyearSeleccionado, true);
        txtExpediente.Text = expediente.descripcion;
        txtNumExp.Text = Convert.ToString(expediente.expediente);
        txtIyear.Text = Convert.ToString(expediente.iyear);
        ExpedienteCambiado?.Invoke(this, expediente.inumexp, expediente.iyear, frmseleccion.iLineaSeleccionada);

        //IMPACTO EN NUEVOSCOBROS RELACIONADOS CON ESTE MODELO EXPALUMNOS: Son los cobros que tengan iconceptocent el mismo centro que el modelo de expedientes
        //Mantenemos estos valores para que cuando se lancen los siguientes metodos en cmbConcepto_SelectedIndexChanged, no se lance y machaque el expedien del centro
        prevcobro.inumexprelacionado = expediente.inumexp;
        prevcobro.iyearrelacionado = expediente.iyear;
        // The object is created the first time a case file is chosen and is overwritten on later
        // choices.
        if (_prevcobrosexpalumnos == null) _prevcobrosexpalumnos = new Modelo.Entidades.Generic.UsuX.PrevcobrosExpalumnos();
        _prevcobrosexpalumnos.inumexpalum = frmseleccion.inumexpSeleccionado;
        _prevcobrosexpalumnos.iyearexpalum = frmseleccion.iyearSeleccionado;
        _prevcobrosexpalumnos.ilineaexpalum = frmseleccion.iLineaSeleccionada;
      }
    }

    private void btnAlumno_Click(object sender, EventArgs e)
    {
      frmSeleccionarFicha frmseleccion = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, cliente.icodcli, true, true);
      if (frmseleccion.ShowDialog(this) == DialogResult.OK)
      {
        alumno = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, frmseleccion.icodcliSeleccionado, true);
        AlumnoCambiado?.Invoke(this, frmseleccion.icodcliSeleccionado);
        txtAlumno.Text = alumno.snombrecli;
        //Limpiamos el expediente. Así luego no se machaca el relacionado con el alumno en prevcobros
        txtExpediente.Text = "";
        txtNumExp.Text = "";
        txtIyear.Text = "";

        prevcobro.icodclirelacionado = alumno.icodcli;
        // After a student change this is null, until a case file is chosen again.
        _prevcobrosexpalumnos = null;
        prevcobro.inumexprelacionado = null;
        prevcobro.iyearrelacionado = null;

      }
    }

    internal Modelo.Entidades.Generic.UsuX.PrevcobrosExpalumnos ObtenerPrevcobrosExpalumnos()
    {
      return this._prevcobrosexpalumnos;
    }

    #region Notificaciones, Funcionalidades
    private void txtTotal_EnabledChanged(object sender, EventArgs e)
    {
      HabilitarComboTipo();
    }

    private void ComboTipo_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The concept is cleared only in articles mode.
      if (esArticulos) txtConcepto.Valor = null;
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

  }
}
