/*
 * Edits one policy collection record (cobro) in a fixed-size dialog, either loading an existing
 * record by id or starting a new one for a given vencimiento. The constructor stores the ids and
 * the instancia/numEmpresa pair that every service call takes. On Load the form fills its
 * controls, shows read-only policy and client data, then hides fields according to the company
 * configuration. TextChanged handlers recompute derived amounts such as diferencia, variation,
 * commission split, IRPF total, líquido and receipt total; the cargando flag keeps most of them
 * quiet while stored values are being loaded. Aceptar copies every control back into the entity
 * and either creates or updates it through the collections service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Logs;
using Controles;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo;

namespace Comun
{
    /// <summary>
    /// Dialog form for creating or modifying a cobrosPolizaVen; the caller reads DialogResult,
    /// which is OK only after a successful save.
    /// </summary>
    public class frmEditarCobroPoliza : Controles.IxraLix.MNAdjustableForm
    {
        #region Variables

        /// <summary>
        /// True only while cargarDatos runs, so the calcular methods return early and leave the
        /// stored amounts as loaded instead of recomputing them.
        /// </summary>
        private bool cargando = false;

        /// <summary>
        /// Vencimiento the cobro belongs to; in edit mode it is replaced by the value stored on the
        /// loaded cobro.
        /// </summary>
        private int? idcliven = null;
        /// <summary>
        /// A value above zero selects edit mode; null or zero selects create mode.
        /// </summary>
        private int? idcobro = null;
        private Modelo.Servicios.ServicioCobrosPolizas.ServicioCobrosPolizas servicio = null;
        /// <summary>
        /// Stays null in create mode until recuperarDatos builds a new entity; btnAceptar_Click
        /// tests this null to choose between create and update.
        /// </summary>
        private cobrosPolizaVen objCobro = null;
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Worker client code found for the selected user by the last calcularComision call; it is
        /// only read inside that method.
        /// </summary>
        int icod;

        #endregion

        #region Constructores

        /// <summary>
        /// Passes instancia and numEmpresa to the user selector before Load, so the selector has
        /// them when cargarDatos sets its Usuario.
        /// </summary>
        public frmEditarCobroPoliza(string instancia, int numEmpresa, int? idcliven, int? idcobro)
        {
            InitializeComponent();

            this.idcliven = idcliven;
            this.idcobro = idcobro;

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;

            this.ctrlSeleccionUsuarios1.instancia = instancia;
            this.ctrlSeleccionUsuarios1.numEmpresa = numEmpresa;

            // Service used to read, create and update the cobro itself; the vencimiento, client
            // and configuration lookups use other services from the same factory.
            servicio = Modelo.Factorias.Servicios.ServicioCobrosPolizas;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Load order matters: values are loaded with recalculation suppressed, then the flag is
        /// cleared, then field visibility is applied from the company configuration.
        /// </summary>
        private void frmEditarCobroPoliza_Load(object sender, EventArgs e)
        {
            cargando = true;

            this.cargarDatos();

            // Clearing the flag recomputes nothing by itself; derived amounts change only on the
            // next edit of a source field.
            cargando = false;

            mostrarOcultarCampos();
            
        }

        /// <summary>
        /// Fills the controls from the stored cobro in edit mode or with today's dates in create
        /// mode, then, in both modes, shows the vencimiento and client details when a vencimiento
        /// id is known.
        /// </summary>
        private void cargarDatos()
        {
            // Same test as the constructor comment describes; any id of zero or less falls through
            // to create mode.
            if (idcobro.HasValue && idcobro.Value > 0)
            {
                this.Text = "Modificar Cobro";

                objCobro = servicio.buscarCobrospolizaven(instancia, numEmpresa, idcobro.Value);
                // The stored vencimiento overrides whatever the caller passed, so the details
                // shown below match the record being edited.
                idcliven = objCobro.idcliven;

                txtNumRecibo.Text = objCobro.numrecibo;
                if (objCobro.dfechaalta.HasValue)
                    dtFechaAlta.DateTime = objCobro.dfechaalta.Value;
                if (objCobro.dfechaefecto.HasValue)
                    dtFechaEfecto.DateTime = objCobro.dfechaefecto.Value;
                if (objCobro.dfechavencimiento.HasValue)
                    dtFechaVencimiento.DateTime = objCobro.dfechavencimiento.Value;
                // A cobro without a user sets the selector to 0; its UsuarioCambiado handler may
                // recompute the commission split, but the stored propia and cedida values are
                // assigned further down and so remain.
                if (objCobro.icodusu.HasValue) 
                    ctrlSeleccionUsuarios1.Usuario = objCobro.icodusu.Value; 
                else
                    ctrlSeleccionUsuarios1.Usuario = 0;
                
                // These combo boxes are drop-down lists, so a stored text that is not one of their
                // items does not become the selection.
                cbxFormaPago.Text = objCobro.formapago;
                cbxFormaCobro.Text = objCobro.formacobro;
                cbxACobrarPor.Text = objCobro.acobrarpor;
                cbxEstadoCobro.Text = objCobro.estadocobro;

                txtPrimaTotal.DecimalValueNullable = objCobro.primatotal;
                txtPrimaNetaAnterior.DecimalValueNullable = objCobro.primanetaanterior;

                txtPrimaTotalSuplementos.DecimalValueNullable = objCobro.primatotalsplmtos;
                txtPrimaNetaAnteriorSuplementos.DecimalValueNullable = objCobro.primanetaanteriorsplmtos;

                txtPrimaAnterior.DecimalValueNullable = objCobro.primaanterior;
                txtDiferencia.DecimalValueNullable = objCobro.diferencia;

                txtPrimaTotalAnteriorSuplementos.DecimalValueNullable = objCobro.primaanteriorsplmtos;
                txtPorcientoVariacion.DecimalValueNullable = objCobro.porvariacion;

                txtPrimaNetaBase.DecimalValueNullable = objCobro.primaneta;
                txtLiquido.DecimalValueNullable = objCobro.liquido;

                txtPrimaNetaSuplementos.DecimalValueNullable = objCobro.primanetasplmtos;
                txtConsorcio.DecimalValueNullable = objCobro.consorcio;

                txtIVA.DecimalValueNullable = objCobro.iva;
                txtIRPF.DecimalValueNullable = objCobro.irpf;

                txtIRPFAuxiliar.DecimalValueNullable = objCobro.irpfaux;
                txtBonificacion.DecimalValueNullable = objCobro.bonificacion;

                txtPorcientoComision.DecimalValueNullable = objCobro.porcomision;
                txtTotalComision.DecimalValueNullable = objCobro.totalcomision;

                txtComisionAuxiliar.DecimalValueNullable = objCobro.comauxiliar;
                txtComisionLiqAuxiliar.DecimalValueNullable = objCobro.comliqauxiliar;
                txtDiferenciaComision.DecimalValueNullable = objCobro.difcomision;

                txtComisionPropia.DecimalValueNullable = objCobro.comisionpropia;
                txtComisionCedida.DecimalValueNullable = objCobro.comisioncedida;

                // The totals row mirrors the entered prima total and consorcio.
                txtPrimaTotalTotal.DecimalValueNullable = txtPrimaTotal.DecimalValueNullable;
                txtConsorcioTotal.DecimalValueNullable = txtConsorcio.DecimalValueNullable;
                txtIVA.DecimalValueNullable = txtIVATotal.DecimalValueNullable;
                // Computed directly because calcularTotalIRPF returns early while cargando is
                // true; for example IRPF 5 plus auxiliary IRPF 2 gives 7.
                txtIRPFTotal.DecimalValue = txtIRPF.DecimalValue + txtIRPFAuxiliar.DecimalValue;

                // Assigned last so the stored receipt total, not a recomputed one, is what the
                // form shows after loading, because calcularTotal is suppressed during this step.
                txtTotalRecibido.DecimalValueNullable = objCobro.totalrecibo;
            }
            else
            {
                // Create mode leaves every amount box at its designer value and sets all three
                // dates to now; ObtenerFecha later drops the time part.
                this.Text = "Crear Cobro";
                dtFechaAlta.DateTime = DateTime.Now;
                dtFechaEfecto.DateTime = DateTime.Now;
                dtFechaVencimiento.DateTime = DateTime.Now;
            }

            // Runs in both modes; an id of null or zero leaves the read-only policy fields empty.
            if (idcliven.HasValue && idcliven.Value > 0)
            {
                clivencimientos objVencimiento = Modelo.Factorias.Servicios.ServicioClientes.buscarVencimiento(instancia, numEmpresa, idcliven.Value, true);

                txtDescripcionVencimiento.Text = objVencimiento.descripcion;
                txtRamo.Text = objVencimiento.grupo;
                txtCompany.Text = objVencimiento.company;
                txtNumPoliza.Text = objVencimiento.numpoliza;

                // Only a new cobro takes its payment form from the vencimiento; an edited one
                // keeps the stored text set earlier.
                if (!this.idcobro.HasValue || this.idcobro.Value == 0)
                    cbxFormaPago.Text = objVencimiento.formapago;

                if (objVencimiento.icodcli.HasValue)
                {
                    // A failed client lookup is only logged, leaving the name box empty while the
                    // form still opens; the vencimiento lookup above has no such guard.
                    try
                    {
                        clientes objCliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, objVencimiento.icodcli.Value, true);

                        txtNombre.Text = objCliente.snombrecli;
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordError(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Copies every control into objCobro, creating a new entity tied to idcliven when none was
        /// loaded; it must run after btnAceptar_Click has checked objCobro for null.
        /// </summary>
        private void recuperarDatos()
        {
            if (objCobro == null)
            {
                objCobro = new cobrosPolizaVen();
                // Only a new entity gets idcliven here; an edited one keeps the vencimiento it was
                // loaded with.
                objCobro.idcliven = idcliven;
            }

            objCobro.numrecibo = txtNumRecibo.Text;
            objCobro.dfechaalta = this.ObtenerFecha(dtFechaAlta);
            objCobro.dfechaefecto = this.ObtenerFecha(dtFechaEfecto);
            objCobro.dfechavencimiento = this.ObtenerFecha(dtFechaVencimiento);
            // Stores the selector value as is, so a cobro saved with no user chosen gets 0 rather
            // than null.
            objCobro.icodusu = this.ctrlSeleccionUsuarios1.Usuario;
            objCobro.formapago = cbxFormaPago.Text;
            objCobro.formacobro = cbxFormaCobro.Text;
            objCobro.acobrarpor = cbxACobrarPor.Text;
            objCobro.estadocobro = cbxEstadoCobro.Text;

            // Amounts are saved from the nullable values, so an empty box is stored as null and is
            // not turned into zero.
            objCobro.primatotal = (decimal?)txtPrimaTotal.DecimalValueNullable;
            objCobro.primanetaanterior = (decimal?)txtPrimaNetaAnterior.DecimalValueNullable;

            objCobro.primatotalsplmtos = (decimal?)txtPrimaTotalSuplementos.DecimalValueNullable;
            objCobro.primanetaanteriorsplmtos = (decimal?)txtPrimaNetaAnteriorSuplementos.DecimalValueNullable;

            objCobro.primaanterior = (decimal?)txtPrimaAnterior.DecimalValueNullable;
            objCobro.diferencia = (decimal?)txtDiferencia.DecimalValueNullable;

            objCobro.primaanteriorsplmtos = (decimal?)txtPrimaTotalAnteriorSuplementos.DecimalValueNullable;
            objCobro.porvariacion = (decimal?)txtPorcientoVariacion.DecimalValueNullable;

            objCobro.primaneta = (decimal?)txtPrimaNetaBase.DecimalValueNullable;
            objCobro.liquido = (decimal?)txtLiquido.DecimalValueNullable;

            objCobro.primanetasplmtos = (decimal?)txtPrimaNetaSuplementos.DecimalValueNullable;
            objCobro.consorcio = (decimal?)txtConsorcio.DecimalValueNullable;

            objCobro.iva = (decimal?)txtIVA.DecimalValueNullable;
            objCobro.irpf = (decimal?)txtIRPF.DecimalValueNullable;

            objCobro.irpfaux = (decimal?)txtIRPFAuxiliar.DecimalValueNullable;
            objCobro.bonificacion = (decimal?)txtBonificacion.DecimalValueNullable;

            objCobro.porcomision = (decimal?)txtPorcientoComision.DecimalValueNullable;
            objCobro.totalcomision = (decimal?)txtTotalComision.DecimalValueNullable;

            objCobro.comauxiliar = (decimal?)txtComisionAuxiliar.DecimalValueNullable;
            objCobro.comliqauxiliar = (decimal?)txtComisionLiqAuxiliar.DecimalValueNullable;
            objCobro.difcomision = (decimal?)txtDiferenciaComision.DecimalValueNullable;

            objCobro.comisionpropia = (decimal?)txtComisionPropia.DecimalValueNullable;
            objCobro.comisioncedida = (decimal?)txtComisionCedida.DecimalValueNullable;

            // Saves whatever the receipt total box shows, whether it was loaded or recomputed from
            // the totals row.
            objCobro.totalrecibo = (decimal?)txtTotalRecibido.DecimalValueNullable;
        }

        /// <summary>
        /// Reads the company configuration once and shows each optional amount, with its label,
        /// only when its flag equals 1; any other value hides both.
        /// </summary>
        private void mostrarOcultarCampos()
        {
            config cfg = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            // Chained assignment: the label and the box always receive the same visibility.
            lblPrimaTotalSuplementos.Visible = txtPrimaTotalSuplementos.Visible = (cfg.bverprimatotalsplmtos == 1);

            lblPrimaAnterior.Visible = txtPrimaAnterior.Visible = (cfg.bverprimaanterior == 1);

            lblPrimaTotalAnteriorSuplementos.Visible = txtPrimaTotalAnteriorSuplementos.Visible = (cfg.bverprimaanteriorsplmtos == 1);

            lblPrimaNetaBase.Visible = txtPrimaNetaBase.Visible = (cfg.bverprimaneta == 1);

            lblPrimaNetaSuplementos.Visible = txtPrimaNetaSuplementos.Visible = (cfg.bverprimanetasplmentos == 1);

            lblPrimaNetaAnterior.Visible = txtPrimaNetaAnterior.Visible = (cfg.bverprimanetaanterior == 1);

            lblPrimaNetaAnteriorSuplementos.Visible = txtPrimaNetaAnteriorSuplementos.Visible = (cfg.bverprimanetaanteriorsplmtos == 1);

            lblDiferencia.Visible = txtDiferencia.Visible = (cfg.bverdiferencia == 1);

            lblPorcientoVariacion.Visible = txtPorcientoVariacion.Visible = (cfg.bverporvariacion == 1);

            lblLiquido.Visible = txtLiquido.Visible = (cfg.bverliquido == 1);

            lblConsorcio.Visible = txtConsorcio.Visible = (cfg.bverconsorcio == 1);

            lblIVA.Visible = txtIVA.Visible = (cfg.bveriva == 1);

            lblIRPF.Visible = txtIRPF.Visible = (cfg.bverirpf == 1);

            lblIRPFAuxiliar.Visible = txtIRPFAuxiliar.Visible = (cfg.bverirpfaux == 1);

            lblBonificacion.Visible = txtBonificacion.Visible = (cfg.bverbonificacionpol == 1);

            lblPorcientoComision.Visible = txtPorcientoComision.Visible = (cfg.bverporcomision == 1);

            lblTotalComision.Visible = txtTotalComision.Visible = (cfg.bvertotalcomision == 1);

            lblComisionAuxiliar.Visible = txtComisionAuxiliar.Visible = (cfg.bvercomauxiliar == 1);

            lblComisionLiqAuxiliar.Visible = txtComisionLiqAuxiliar.Visible = (cfg.bvercomliqauxiliar == 1);

            lblDiferenciaComision.Visible = txtDiferenciaComision.Visible = (cfg.bverdifcomision == 1);
            
            // Comisión propia and cedida have no flags of their own and follow the total
            // commission visibility.
            lblComisionPropia.Visible = lblTotalComision.Visible;
            lblComisonCedida.Visible = lblTotalComision.Visible;
            txtComisionPropia.Visible = txtTotalComision.Visible;
            txtComisionCedida.Visible = txtTotalComision.Visible;

            // Each section header appears when at least one of the five flags listed for it equals
            // 1.
            lblComisionesHeader.Visible = ((cfg.bverporcomision == 1) || (cfg.bvertotalcomision == 1) || (cfg.bvercomauxiliar == 1) || (cfg.bvercomliqauxiliar == 1) || (cfg.bverdifcomision == 1));
            lblImpuestosHeader.Visible = ((cfg.bverconsorcio == 1) || (cfg.bveriva == 1) || (cfg.bverirpf == 1) || (cfg.bverirpfaux == 1) || (cfg.bverbonificacionpol == 1));
            lblPrimasHeader.Visible = ((cfg.bverprimaanterior == 1) || (cfg.bverprimaanteriorsplmtos == 1) || (cfg.bverdiferencia == 1) || (cfg.bverporvariacion == 1) || (cfg.bverliquido == 1));

            // The vertical separators follow the taxes and commissions headers, so a hidden
            // section loses its bar as well.
            barra1.Visible = lblImpuestosHeader.Visible;
            barra2.Visible = lblComisionesHeader.Visible;

            // The label over the ramo box comes from configuration instead of the designer text.
            lblGrupo.Text = Modelo.Configuracion.EtiquetasIni.EtiqGrupoVencimiento(cfg, false);
        }

        /// <summary>
        /// Returns the editor's date with the time removed, or null when the editor holds
        /// DateTime.MinValue; for example 14:30 on any day is saved as midnight of that day.
        /// </summary>
        private DateTime? ObtenerFecha(DevExpress.XtraEditors.DateEdit editor)
        {
            //Si está vacío, el valor es null
            if (!editor.DateTime.Equals(DateTime.MinValue))
                return editor.DateTime.Date;

            return null;
        }

        /// <summary>
        /// Wired in the designer to the consorcio, IVA and IRPF total boxes, but not to the prima
        /// total total box.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            this.calcularTotal();
        }

        /// <summary>
        /// Keeps the totals row in step with prima total and then recomputes diferencia.
        /// </summary>
        private void txtPrimaTotal_TextChanged(object sender, EventArgs e)
        {
            // This copy has no cargando check, so it also happens while values are being loaded.
            txtPrimaTotalTotal.DecimalValueNullable = txtPrimaTotal.DecimalValueNullable;
            this.calcularDiferencia();
        }

        private void txtPrimaAnterior_TextChanged(object sender, EventArgs e)
        {
            this.calcularDiferencia();
        }

        /// <summary>
        /// Receipt total equals prima total plus consorcio plus IVA minus IRPF, all read from the
        /// totals row; for example 100 + 2 + 21 − 7 = 116.
        /// </summary>
        private void calcularTotal()
        {
            if (cargando)
                return;

            txtTotalRecibido.DecimalValue = txtPrimaTotalTotal.DecimalValue + txtConsorcioTotal.DecimalValue 
                + txtIVATotal.DecimalValue - txtIRPFTotal.DecimalValue;
        }

        /// <summary>
        /// Diferencia equals prima total minus prima anterior; for example 120 − 100 = 20, which in
        /// turn triggers the variation percentage in txtDiferencia_TextChanged.
        /// </summary>
        private void calcularDiferencia()
        {
            if (cargando)
                return;

            txtDiferencia.DecimalValue = txtPrimaTotal.DecimalValue - txtPrimaAnterior.DecimalValue;
        }

        /// <summary>
        /// Sums both IRPF boxes into the totals row and then recomputes líquido, which subtracts
        /// the same two amounts.
        /// </summary>
        private void calcularTotalIRPF()
        {
            if (cargando)
                return;

            txtIRPFTotal.DecimalValue = txtIRPF.DecimalValue + txtIRPFAuxiliar.DecimalValue;
            calcularLiquido();
        }

        /// <summary>
        /// A zero percentage clears total commission and leaves the propia/cedida split untouched;
        /// otherwise total commission is recomputed and split. Líquido is recomputed in both cases.
        /// </summary>
        private void calcularTotalComision()
        {
            if (cargando)
                return;

            if (txtPorcientoComision.DecimalValue == 0)
                txtTotalComision.DecimalValueNullable = null;
            else
            {
                // Rounded to cents; for example a base of 500 at 12.5 % gives 62.50.
                txtTotalComision.DecimalValue = Math.Round(txtPrimaNetaBase.DecimalValue * txtPorcientoComision.DecimalValue / 100, 2);
                calcularComision(); 
            }
            calcularLiquido();
        }
        /// <summary>
        /// Líquido equals total commission minus both IRPF amounts; for example 62.50 − 5 − 2 =
        /// 55.50.
        /// </summary>
        private void calcularLiquido()
        {
            if (cargando)
                return;

            txtLiquido.DecimalValue = txtTotalComision.DecimalValue - txtIRPF.DecimalValue - txtIRPFAuxiliar.DecimalValue;
        }

        /// <summary>
        /// Mirrors the value into the totals row, whose own TextChanged handler then recalculates
        /// the receipt total.
        /// </summary>
        private void txtConsorcio_TextChanged(object sender, EventArgs e)
        {
            txtConsorcioTotal.DecimalValueNullable = txtConsorcio.DecimalValueNullable;
        }

        /// <summary>
        /// Same mirroring for IVA; the IVA total box also feeds calcularTotal.
        /// </summary>
        private void txtIVA_TextChanged(object sender, EventArgs e)
        {
            txtIVATotal.DecimalValueNullable = txtIVA.DecimalValueNullable;
        }

        /// <summary>
        /// Both IRPF boxes share calcularTotalIRPF, so editing either refreshes the IRPF total,
        /// líquido and, through the totals row, the receipt total.
        /// </summary>
        private void txtIRPF_TextChanged(object sender, EventArgs e)
        {
            this.calcularTotalIRPF();
        }

        private void txtIRPFAuxiliar_TextChanged(object sender, EventArgs e)
        {
            this.calcularTotalIRPF();
        }

        /// <summary>
        /// Base and percentage both feed the total commission, so a change to either recomputes it.
        /// </summary>
        private void txtPrimaNetaBase_TextChanged(object sender, EventArgs e)
        {
            this.calcularTotalComision();
        }

        private void txtPorcientoComision_TextChanged(object sender, EventArgs e)
        {
            this.calcularTotalComision();
        }

        /// <summary>
        /// Variation is diferencia over prima total, floored to a whole percent: 20 / 120 × 100 =
        /// 16.67 gives 16, and −5 / 95 × 100 = −5.26 gives −6. A zero prima total clears the box
        /// instead of dividing by zero. This handler has no cargando check; cargarDatos assigns the
        /// stored porvariacion after diferencia, so the stored value is what remains after loading.
        /// </summary>
        private void txtDiferencia_TextChanged(object sender, EventArgs e)
        {
            if (txtPrimaTotal.DecimalValue == 0)
                txtPorcientoVariacion.DecimalValueNullable = null;
            else
            {
                //Se muestra en poorcentaje entero. El campo porvariacion necesita un redondeo de integarl para poder reanudar correctametne los datos
                txtPorcientoVariacion.DecimalValue = Convert.ToInt32(Math.Floor(txtDiferencia.DecimalValue / txtPrimaTotal.DecimalValue * 100));
            }
        }

        /// <summary>
        /// Create or update is decided before recuperarDatos runs, because recuperarDatos fills
        /// objCobro and would make every save look like an update.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            bool nuevo = (objCobro == null);

            this.recuperarDatos();

            if (nuevo)
                servicio.crearCobrospolizaven(instancia, numEmpresa, objCobro);
            else
                servicio.actualizarCobrospolizaven(instancia, numEmpresa, objCobro);

            // Reached only when the service call returns; an exception from it leaves DialogResult
            // unset and the form open.
            this.DialogResult = DialogResult.OK;
        }

        private void btnSeleccionarCliente_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Splits total commission between the agency's own share and the share ceded to the worker
        /// linked to the selected user. When that worker has a nonzero porcomision, for example a
        /// total of 62.50 at 40 %, cedida is 25.00 and propia is 37.50. With no linked worker, or a
        /// null or zero percentage, all of it is propia.
        /// </summary>
        private void calcularComision()
        {
            // Looks up the worker client for the selected user code; a result of zero or less
            // means no worker, and the whole commission stays propia.
            icod = Modelo.Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, ctrlSeleccionUsuarios1.Usuario);
            if (icod > 0)
            {
                clientes cli;
                cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icod,true);
                if (cli.porcomision == 0 || cli.porcomision == null)
                {
                    this.txtComisionPropia.DecimalValue = this.txtTotalComision.DecimalValue;
                    this.txtComisionCedida.DecimalValue = 0;
                }
                else
                {
                    // Cedida is rounded first and propia is the rounded remainder, so the two
                    // always add up exactly to the total.
                    this.txtComisionCedida.DecimalValue = Math.Round((this.txtTotalComision.DecimalValue * (decimal)cli.porcomision) / 100, 2);
                    this.txtComisionPropia.DecimalValue = Math.Round(this.txtTotalComision.DecimalValue - this.txtComisionCedida.DecimalValue, 2);
                }
            }
            else
            {
                this.txtComisionPropia.DecimalValue = this.txtTotalComision.DecimalValue;
                this.txtComisionCedida.DecimalValue = 0;
            }

        }

        #endregion



        /// <summary>
        /// A user change re-splits the current total commission; this path has no cargando check.
        /// </summary>
        private void ctrlSeleccionUsuarios1_UsuarioCambiado(object sender, EventArgs e)
        {
            calcularComision();
        }

        #region Diseñador
        /// <summary>
        /// Standard designer disposal of the components container, followed by the base form
        /// disposal.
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
        /// Designer-managed container; InitializeComponent never assigns it, so Dispose skips it
        /// while it stays null.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        private Controles.Marco3D marco3D7;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnAceptar;
        private Controles.Marco3D marco3D8;
        private Controles.Marco3D marco3D10;
        private Controles.NumericTextBox txtDiferenciaComision;
        private System.Windows.Forms.Label lblDiferenciaComision;
        private Controles.NumericTextBox txtComisionLiqAuxiliar;
        private System.Windows.Forms.Label lblComisionLiqAuxiliar;
        private Controles.NumericTextBox txtComisionAuxiliar;
        private System.Windows.Forms.Label lblComisionAuxiliar;
        private Controles.NumericTextBox txtBonificacion;
        private System.Windows.Forms.Label lblBonificacion;
        private Controles.NumericTextBox txtIRPFAuxiliar;
        private System.Windows.Forms.Label lblIRPFAuxiliar;
        private Controles.NumericTextBox txtIRPF;
        private System.Windows.Forms.Label lblIRPF;
        private Controles.NumericTextBox txtTotalComision;
        private System.Windows.Forms.Label lblTotalComision;
        private Controles.NumericTextBox txtIVA;
        private System.Windows.Forms.Label lblIVA;
        private Controles.NumericTextBox txtPrimaNetaSuplementos;
        private System.Windows.Forms.Label lblPrimaNetaSuplementos;
        private Controles.NumericTextBox txtLiquido;
        private System.Windows.Forms.Label lblLiquido;
        private Controles.NumericTextBox txtPrimaNetaBase;
        private System.Windows.Forms.Label lblPrimaNetaBase;
        private Controles.NumericTextBox txtPorcientoVariacion;
        private System.Windows.Forms.Label lblPorcientoVariacion;
        private Controles.NumericTextBox txtPrimaTotalAnteriorSuplementos;
        private System.Windows.Forms.Label lblPrimaTotalAnteriorSuplementos;
        private Controles.NumericTextBox txtDiferencia;
        private System.Windows.Forms.Label lblDiferencia;
        private Controles.NumericTextBox txtPrimaAnterior;
        private System.Windows.Forms.Label lblPrimaAnterior;
        private Controles.NumericTextBox txtPrimaNetaAnteriorSuplementos;
        private System.Windows.Forms.Label lblPrimaNetaAnteriorSuplementos;
        private Controles.NumericTextBox txtPrimaTotalSuplementos;
        private System.Windows.Forms.Label lblPrimaTotalSuplementos;
        private Controles.NumericTextBox txtPorcientoComision;
        private System.Windows.Forms.Label lblPorcientoComision;
        private Controles.NumericTextBox txtConsorcio;
        private System.Windows.Forms.Label lblConsorcio;
        private Controles.NumericTextBox txtPrimaNetaAnterior;
        private System.Windows.Forms.Label lblPrimaNetaAnterior;
        private Controles.NumericTextBox txtPrimaTotal;
        private System.Windows.Forms.Label lblComisionesHeader;
        private System.Windows.Forms.Label lblImpuestosHeader;
        private System.Windows.Forms.Label lblPrimasHeader;
        private Controles.Marco3D marco3D6;
        private System.Windows.Forms.ComboBox cbxEstadoCobro;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbxACobrarPor;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbxFormaCobro;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbxFormaPago;
        private System.Windows.Forms.Label lbEstado;
        private Controles.Marco3D barra2;
        private Controles.Marco3D barra1;
        private Controles.Marco3D marco3D2;
        private Comun.Seleccion.ctrlSeleccionUsuarios ctrlSeleccionUsuarios1;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.DateEdit dtFechaVencimiento;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.DateEdit dtFechaEfecto;
        private System.Windows.Forms.Label lbBaja;
        private DevExpress.XtraEditors.DateEdit dtFechaAlta;
        private System.Windows.Forms.Label lblFecha;
        private Controles.Marco3D marco3D1;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtRamo;
        private System.Windows.Forms.Label lblGrupo;
        private System.Windows.Forms.TextBox txtDescripcionVencimiento;
        private System.Windows.Forms.Label label4;
        private Controles.Marco3D marco3D4;
        private System.Windows.Forms.TextBox txtNombre;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNumPoliza;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNumRecibo;
        private System.Windows.Forms.Label label1;
        private Controles.NumericTextBox txtPrimaTotalTotal;
        private System.Windows.Forms.Label label36;
        private Controles.NumericTextBox txtConsorcioTotal;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label38;
        private Controles.NumericTextBox txtIVATotal;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private Controles.NumericTextBox txtIRPFTotal;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private Controles.NumericTextBox txtTotalRecibido;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label15;
        private Controles.NumericTextBox txtComisionPropia;
        private System.Windows.Forms.Label lblComisionPropia;
        private Controles.NumericTextBox txtComisionCedida;
        private System.Windows.Forms.Label lblComisonCedida;

        /// <summary>
        /// Builds and positions every control and wires the TextChanged, UsuarioCambiado, Click and
        /// Load handlers that drive the recalculations above. The boxes that are computed
        /// (diferencia, variation, líquido, commission split and the totals row) are read-only.
        /// Cancelar closes the form through its DialogResult without touching the service.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.lblDiferenciaComision = new System.Windows.Forms.Label();
            this.lblComisionLiqAuxiliar = new System.Windows.Forms.Label();
            this.lblComisionAuxiliar = new System.Windows.Forms.Label();
            this.lblBonificacion = new System.Windows.Forms.Label();
            this.lblIRPFAuxiliar = new System.Windows.Forms.Label();
            this.lblIRPF = new System.Windows.Forms.Label();
            this.lblTotalComision = new System.Windows.Forms.Label();
            this.lblIVA = new System.Windows.Forms.Label();
            this.lblPrimaNetaSuplementos = new System.Windows.Forms.Label();
            this.lblLiquido = new System.Windows.Forms.Label();
            this.lblPrimaNetaBase = new System.Windows.Forms.Label();
            this.lblPorcientoVariacion = new System.Windows.Forms.Label();
            this.lblPrimaTotalAnteriorSuplementos = new System.Windows.Forms.Label();
            this.lblDiferencia = new System.Windows.Forms.Label();
            this.lblPrimaAnterior = new System.Windows.Forms.Label();
            this.lblPrimaNetaAnteriorSuplementos = new System.Windows.Forms.Label();
            this.lblPrimaTotalSuplementos = new System.Windows.Forms.Label();
            this.lblPorcientoComision = new System.Windows.Forms.Label();
            this.lblConsorcio = new System.Windows.Forms.Label();
            this.lblPrimaNetaAnterior = new System.Windows.Forms.Label();
            this.lblComisionesHeader = new System.Windows.Forms.Label();
            this.lblImpuestosHeader = new System.Windows.Forms.Label();
            this.lblPrimasHeader = new System.Windows.Forms.Label();
            this.cbxEstadoCobro = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbxACobrarPor = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbxFormaCobro = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbxFormaPago = new System.Windows.Forms.ComboBox();
            this.lbEstado = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.dtFechaEfecto = new DevExpress.XtraEditors.DateEdit();
            this.lbBaja = new System.Windows.Forms.Label();
            this.dtFechaAlta = new DevExpress.XtraEditors.DateEdit();
            this.lblFecha = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRamo = new System.Windows.Forms.TextBox();
            this.lblGrupo = new System.Windows.Forms.Label();
            this.txtDescripcionVencimiento = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNumPoliza = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNumRecibo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtTotalRecibido = new Controles.NumericTextBox();
            this.txtIRPFTotal = new Controles.NumericTextBox();
            this.txtIVATotal = new Controles.NumericTextBox();
            this.txtConsorcioTotal = new Controles.NumericTextBox();
            this.txtPrimaTotalTotal = new Controles.NumericTextBox();
            this.txtDiferenciaComision = new Controles.NumericTextBox();
            this.txtComisionLiqAuxiliar = new Controles.NumericTextBox();
            this.txtComisionAuxiliar = new Controles.NumericTextBox();
            this.txtBonificacion = new Controles.NumericTextBox();
            this.txtIRPFAuxiliar = new Controles.NumericTextBox();
            this.txtIRPF = new Controles.NumericTextBox();
            this.txtTotalComision = new Controles.NumericTextBox();
            this.txtIVA = new Controles.NumericTextBox();
            this.txtPrimaNetaSuplementos = new Controles.NumericTextBox();
            this.txtLiquido = new Controles.NumericTextBox();
            this.txtPrimaNetaBase = new Controles.NumericTextBox();
            this.txtPorcientoVariacion = new Controles.NumericTextBox();
            this.txtPrimaTotalAnteriorSuplementos = new Controles.NumericTextBox();
            this.txtDiferencia = new Controles.NumericTextBox();
            this.txtPrimaAnterior = new Controles.NumericTextBox();
            this.txtPrimaNetaAnteriorSuplementos = new Controles.NumericTextBox();
            this.txtPrimaTotalSuplementos = new Controles.NumericTextBox();
            this.txtPorcientoComision = new Controles.NumericTextBox();
            this.txtConsorcio = new Controles.NumericTextBox();
            this.txtPrimaNetaAnterior = new Controles.NumericTextBox();
            this.txtPrimaTotal = new Controles.NumericTextBox();
            this.marco3D6 = new Controles.Marco3D();
            this.barra2 = new Controles.Marco3D();
            this.barra1 = new Controles.Marco3D();
            this.marco3D2 = new Controles.Marco3D();
            this.marco3D1 = new Controles.Marco3D();
            this.marco3D4 = new Controles.Marco3D();
            this.marco3D7 = new Controles.Marco3D();
            this.marco3D8 = new Controles.Marco3D();
            this.marco3D10 = new Controles.Marco3D();
            this.txtComisionPropia = new Controles.NumericTextBox();
            this.lblComisionPropia = new System.Windows.Forms.Label();
            this.txtComisionCedida = new Controles.NumericTextBox();
            this.lblComisonCedida = new System.Windows.Forms.Label();
            this.ctrlSeleccionUsuarios1 = new Comun.Seleccion.ctrlSeleccionUsuarios();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaEfecto.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaEfecto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Image = global::Comun.Properties.Resources.salir_24x24;
            this.btnCancelar.Location = new System.Drawing.Point(412, 615);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(91, 34);
            this.btnCancelar.TabIndex = 26;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(317, 615);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(82, 34);
            this.btnAceptar.TabIndex = 25;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // lblDiferenciaComision
            // 
            this.lblDiferenciaComision.AutoSize = true;
            this.lblDiferenciaComision.Location = new System.Drawing.Point(611, 496);
            this.lblDiferenciaComision.Name = "lblDiferenciaComision";
            this.lblDiferenciaComision.Size = new System.Drawing.Size(100, 13);
            this.lblDiferenciaComision.TabIndex = 412;
            this.lblDiferenciaComision.Text = "Diferencia Comisión";
            // 
            // lblComisionLiqAuxiliar
            // 
            this.lblComisionLiqAuxiliar.AutoSize = true;
            this.lblComisionLiqAuxiliar.Location = new System.Drawing.Point(611, 451);
            this.lblComisionLiqAuxiliar.Name = "lblComisionLiqAuxiliar";
            this.lblComisionLiqAuxiliar.Size = new System.Drawing.Size(105, 13);
            this.lblComisionLiqAuxiliar.TabIndex = 410;
            this.lblComisionLiqAuxiliar.Text = "Comisión Liq. Auxiliar";
            // 
            // lblComisionAuxiliar
            // 
            this.lblComisionAuxiliar.AutoSize = true;
            this.lblComisionAuxiliar.Location = new System.Drawing.Point(611, 406);
            this.lblComisionAuxiliar.Name = "lblComisionAuxiliar";
            this.lblComisionAuxiliar.Size = new System.Drawing.Size(85, 13);
            this.lblComisionAuxiliar.TabIndex = 408;
            this.lblComisionAuxiliar.Text = "Comisión Auxiliar";
            // 
            // lblBonificacion
            // 
            this.lblBonificacion.AutoSize = true;
            this.lblBonificacion.Location = new System.Drawing.Point(409, 406);
            this.lblBonificacion.Name = "lblBonificacion";
            this.lblBonificacion.Size = new System.Drawing.Size(65, 13);
            this.lblBonificacion.TabIndex = 406;
            this.lblBonificacion.Text = "Bonificación";
            // 
            // lblIRPFAuxiliar
            // 
            this.lblIRPFAuxiliar.AutoSize = true;
            this.lblIRPFAuxiliar.Location = new System.Drawing.Point(409, 364);
            this.lblIRPFAuxiliar.Name = "lblIRPFAuxiliar";
            this.lblIRPFAuxiliar.Size = new System.Drawing.Size(85, 13);
            this.lblIRPFAuxiliar.TabIndex = 404;
            this.lblIRPFAuxiliar.Text = "I. R. P. F Auxiliar";
            // 
            // lblIRPF
            // 
            this.lblIRPF.AutoSize = true;
            this.lblIRPF.Location = new System.Drawing.Point(409, 322);
            this.lblIRPF.Name = "lblIRPF";
            this.lblIRPF.Size = new System.Drawing.Size(49, 13);
            this.lblIRPF.TabIndex = 402;
            this.lblIRPF.Text = "I. R. P. F";
            // 
            // lblTotalComision
            // 
            this.lblTotalComision.AutoSize = true;
            this.lblTotalComision.Location = new System.Drawing.Point(611, 280);
            this.lblTotalComision.Name = "lblTotalComision";
            this.lblTotalComision.Size = new System.Drawing.Size(76, 13);
            this.lblTotalComision.TabIndex = 400;
            this.lblTotalComision.Text = "Total Comisión";
            // 
            // lblIVA
            // 
            this.lblIVA.AutoSize = true;
            this.lblIVA.Location = new System.Drawing.Point(409, 280);
            this.lblIVA.Name = "lblIVA";
            this.lblIVA.Size = new System.Drawing.Size(36, 13);
            this.lblIVA.TabIndex = 398;
            this.lblIVA.Text = "I. V. A";
            // 
            // lblPrimaNetaSuplementos
            // 
            this.lblPrimaNetaSuplementos.AutoSize = true;
            this.lblPrimaNetaSuplementos.Location = new System.Drawing.Point(24, 451);
            this.lblPrimaNetaSuplementos.Name = "lblPrimaNetaSuplementos";
            this.lblPrimaNetaSuplementos.Size = new System.Drawing.Size(144, 13);
            this.lblPrimaNetaSuplementos.TabIndex = 396;
            this.lblPrimaNetaSuplementos.Text = "Prima Neta con Suplementos";
            // 
            // lblLiquido
            // 
            this.lblLiquido.AutoSize = true;
            this.lblLiquido.Location = new System.Drawing.Point(210, 406);
            this.lblLiquido.Name = "lblLiquido";
            this.lblLiquido.Size = new System.Drawing.Size(43, 13);
            this.lblLiquido.TabIndex = 394;
            this.lblLiquido.Text = "Líquido";
            // 
            // lblPrimaNetaBase
            // 
            this.lblPrimaNetaBase.AutoSize = true;
            this.lblPrimaNetaBase.Location = new System.Drawing.Point(24, 406);
            this.lblPrimaNetaBase.Name = "lblPrimaNetaBase";
            this.lblPrimaNetaBase.Size = new System.Drawing.Size(97, 13);
            this.lblPrimaNetaBase.TabIndex = 392;
            this.lblPrimaNetaBase.Text = "Prima  Neta / Base";
            // 
            // lblPorcientoVariacion
            // 
            this.lblPorcientoVariacion.AutoSize = true;
            this.lblPorcientoVariacion.Location = new System.Drawing.Point(210, 364);
            this.lblPorcientoVariacion.Name = "lblPorcientoVariacion";
            this.lblPorcientoVariacion.Size = new System.Drawing.Size(77, 13);
            this.lblPorcientoVariacion.TabIndex = 390;
            this.lblPorcientoVariacion.Text = "% de Variación";
            // 
            // lblPrimaTotalAnteriorSuplementos
            // 
            this.lblPrimaTotalAnteriorSuplementos.AutoSize = true;
            this.lblPrimaTotalAnteriorSuplementos.Location = new System.Drawing.Point(24, 364);
            this.lblPrimaTotalAnteriorSuplementos.Name = "lblPrimaTotalAnteriorSuplementos";
            this.lblPrimaTotalAnteriorSuplementos.Size = new System.Drawing.Size(184, 13);
            this.lblPrimaTotalAnteriorSuplementos.TabIndex = 388;
            this.lblPrimaTotalAnteriorSuplementos.Text = "Prima Total Anterior con Suplementos";
            // 
            // lblDiferencia
            // 
            this.lblDiferencia.AutoSize = true;
            this.lblDiferencia.Location = new System.Drawing.Point(210, 322);
            this.lblDiferencia.Name = "lblDiferencia";
            this.lblDiferencia.Size = new System.Drawing.Size(55, 13);
            this.lblDiferencia.TabIndex = 386;
            this.lblDiferencia.Text = "Diferencia";
            // 
            // lblPrimaAnterior
            // 
            this.lblPrimaAnterior.AutoSize = true;
            this.lblPrimaAnterior.Location = new System.Drawing.Point(24, 322);
            this.lblPrimaAnterior.Name = "lblPrimaAnterior";
            this.lblPrimaAnterior.Size = new System.Drawing.Size(72, 13);
            this.lblPrimaAnterior.TabIndex = 384;
            this.lblPrimaAnterior.Text = "Prima Anterior";
            // 
            // lblPrimaNetaAnteriorSuplementos
            // 
            this.lblPrimaNetaAnteriorSuplementos.AutoSize = true;
            this.lblPrimaNetaAnteriorSuplementos.Location = new System.Drawing.Point(210, 280);
            this.lblPrimaNetaAnteriorSuplementos.Name = "lblPrimaNetaAnteriorSuplementos";
            this.lblPrimaNetaAnteriorSuplementos.Size = new System.Drawing.Size(183, 13);
            this.lblPrimaNetaAnteriorSuplementos.TabIndex = 382;
            this.lblPrimaNetaAnteriorSuplementos.Text = "Prima Neta Anterior con Suplementos";
            // 
            // lblPrimaTotalSuplementos
            // 
            this.lblPrimaTotalSuplementos.AutoSize = true;
            this.lblPrimaTotalSuplementos.Location = new System.Drawing.Point(24, 280);
            this.lblPrimaTotalSuplementos.Name = "lblPrimaTotalSuplementos";
            this.lblPrimaTotalSuplementos.Size = new System.Drawing.Size(145, 13);
            this.lblPrimaTotalSuplementos.TabIndex = 380;
            this.lblPrimaTotalSuplementos.Text = "Prima Total con Suplementos";
            // 
            // lblPorcientoComision
            // 
            this.lblPorcientoComision.AutoSize = true;
            this.lblPorcientoComision.Location = new System.Drawing.Point(611, 238);
            this.lblPorcientoComision.Name = "lblPorcientoComision";
            this.lblPorcientoComision.Size = new System.Drawing.Size(60, 13);
            this.lblPorcientoComision.TabIndex = 378;
            this.lblPorcientoComision.Text = "% Comisión";
            // 
            // lblConsorcio
            // 
            this.lblConsorcio.AutoSize = true;
            this.lblConsorcio.Location = new System.Drawing.Point(409, 238);
            this.lblConsorcio.Name = "lblConsorcio";
            this.lblConsorcio.Size = new System.Drawing.Size(54, 13);
            this.lblConsorcio.TabIndex = 376;
            this.lblConsorcio.Text = "Consorcio";
            // 
            // lblPrimaNetaAnterior
            // 
            this.lblPrimaNetaAnterior.AutoSize = true;
            this.lblPrimaNetaAnterior.Location = new System.Drawing.Point(210, 238);
            this.lblPrimaNetaAnterior.Name = "lblPrimaNetaAnterior";
            this.lblPrimaNetaAnterior.Size = new System.Drawing.Size(98, 13);
            this.lblPrimaNetaAnterior.TabIndex = 374;
            this.lblPrimaNetaAnterior.Text = "Prima Neta Anterior";
            // 
            // lblComisionesHeader
            // 
            this.lblComisionesHeader.AutoSize = true;
            this.lblComisionesHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComisionesHeader.Location = new System.Drawing.Point(671, 216);
            this.lblComisionesHeader.Name = "lblComisionesHeader";
            this.lblComisionesHeader.Size = new System.Drawing.Size(70, 13);
            this.lblComisionesHeader.TabIndex = 371;
            this.lblComisionesHeader.Text = "Comisiones";
            // 
            // lblImpuestosHeader
            // 
            this.lblImpuestosHeader.AutoSize = true;
            this.lblImpuestosHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImpuestosHeader.Location = new System.Drawing.Point(431, 216);
            this.lblImpuestosHeader.Name = "lblImpuestosHeader";
            this.lblImpuestosHeader.Size = new System.Drawing.Size(145, 13);
            this.lblImpuestosHeader.TabIndex = 370;
            this.lblImpuestosHeader.Text = "Impuestos / Otros Datos";
            // 
            // lblPrimasHeader
            // 
            this.lblPrimasHeader.AutoSize = true;
            this.lblPrimasHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimasHeader.Location = new System.Drawing.Point(185, 216);
            this.lblPrimasHeader.Name = "lblPrimasHeader";
            this.lblPrimasHeader.Size = new System.Drawing.Size(44, 13);
            this.lblPrimasHeader.TabIndex = 369;
            this.lblPrimasHeader.Text = "Primas";
            // 
            // cbxEstadoCobro
            // 
            this.cbxEstadoCobro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEstadoCobro.FormattingEnabled = true;
            this.cbxEstadoCobro.Items.AddRange(new object[] {
            "Cobrado",
            "Pendiente"});
            this.cbxEstadoCobro.Location = new System.Drawing.Point(609, 181);
            this.cbxEstadoCobro.Name = "cbxEstadoCobro";
            this.cbxEstadoCobro.Size = new System.Drawing.Size(185, 21);
            this.cbxEstadoCobro.TabIndex = 366;
            this.cbxEstadoCobro.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(606, 165);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 13);
            this.label11.TabIndex = 367;
            this.label11.Text = "Estado del Cobro";
            // 
            // cbxACobrarPor
            // 
            this.cbxACobrarPor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxACobrarPor.FormattingEnabled = true;
            this.cbxACobrarPor.Items.AddRange(new object[] {
            "Compañía",
            "Agente"});
            this.cbxACobrarPor.Location = new System.Drawing.Point(405, 181);
            this.cbxACobrarPor.Name = "cbxACobrarPor";
            this.cbxACobrarPor.Size = new System.Drawing.Size(190, 21);
            this.cbxACobrarPor.TabIndex = 364;
            this.cbxACobrarPor.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(402, 165);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(66, 13);
            this.label10.TabIndex = 365;
            this.label10.Text = "A Cobrar por";
            // 
            // cbxFormaCobro
            // 
            this.cbxFormaCobro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFormaCobro.FormattingEnabled = true;
            this.cbxFormaCobro.Items.AddRange(new object[] {
            "Cheque",
            "Contado",
            "Recibo",
            "Tarjeta",
            "Transferencia"});
            this.cbxFormaCobro.Location = new System.Drawing.Point(213, 181);
            this.cbxFormaCobro.Name = "cbxFormaCobro";
            this.cbxFormaCobro.Size = new System.Drawing.Size(180, 21);
            this.cbxFormaCobro.TabIndex = 362;
            this.cbxFormaCobro.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(210, 167);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(82, 13);
            this.label9.TabIndex = 363;
            this.label9.Text = "Forma de Cobro";
            // 
            // cbxFormaPago
            // 
            this.cbxFormaPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFormaPago.FormattingEnabled = true;
            this.cbxFormaPago.Items.AddRange(new object[] {
            "Mensual",
            "Bimensual",
            "Trimestral",
            "Cuatrimestral",
            "Semestral",
            "Anual"});
            this.cbxFormaPago.Location = new System.Drawing.Point(27, 181);
            this.cbxFormaPago.Name = "cbxFormaPago";
            this.cbxFormaPago.Size = new System.Drawing.Size(181, 21);
            this.cbxFormaPago.TabIndex = 360;
            this.cbxFormaPago.TabStop = false;
            // 
            // lbEstado
            // 
            this.lbEstado.AutoSize = true;
            this.lbEstado.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEstado.Location = new System.Drawing.Point(24, 167);
            this.lbEstado.Name = "lbEstado";
            this.lbEstado.Size = new System.Drawing.Size(79, 13);
            this.lbEstado.TabIndex = 361;
            this.lbEstado.Text = "Forma de Pago";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(402, 118);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 355;
            this.label8.Text = "Usuario";
            // 
            // dtFechaVencimiento
            // 
            this.dtFechaVencimiento.EditValue = null;
            this.dtFechaVencimiento.Location = new System.Drawing.Point(275, 133);
            this.dtFechaVencimiento.Name = "dtFechaVencimiento";
            this.dtFechaVencimiento.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaVencimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaVencimiento.Properties.EditValueChangedDelay = 2000;
            this.dtFechaVencimiento.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaVencimiento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaVencimiento.Properties.NullText = "  /  /    ";
            this.dtFechaVencimiento.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaVencimiento.Size = new System.Drawing.Size(118, 20);
            this.dtFechaVencimiento.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(272, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 13);
            this.label7.TabIndex = 354;
            this.label7.Text = "Fecha Vencimiento";
            // 
            // dtFechaEfecto
            // 
            this.dtFechaEfecto.EditValue = null;
            this.dtFechaEfecto.Location = new System.Drawing.Point(151, 133);
            this.dtFechaEfecto.Name = "dtFechaEfecto";
            this.dtFechaEfecto.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaEfecto.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaEfecto.Properties.EditValueChangedDelay = 2000;
            this.dtFechaEfecto.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaEfecto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaEfecto.Properties.NullText = "  /  /    ";
            this.dtFechaEfecto.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaEfecto.Size = new System.Drawing.Size(118, 20);
            this.dtFechaEfecto.TabIndex = 2;
            // 
            // lbBaja
            // 
            this.lbBaja.AutoSize = true;
            this.lbBaja.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBaja.Location = new System.Drawing.Point(148, 118);
            this.lbBaja.Name = "lbBaja";
            this.lbBaja.Size = new System.Drawing.Size(69, 13);
            this.lbBaja.TabIndex = 352;
            this.lbBaja.Text = "Fecha Efecto";
            // 
            // dtFechaAlta
            // 
            this.dtFechaAlta.EditValue = null;
            this.dtFechaAlta.Location = new System.Drawing.Point(27, 133);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaAlta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaAlta.Properties.EditValueChangedDelay = 2000;
            this.dtFechaAlta.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaAlta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaAlta.Properties.NullText = "  /  /    ";
            this.dtFechaAlta.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaAlta.Size = new System.Drawing.Size(118, 20);
            this.dtFechaAlta.TabIndex = 1;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(24, 118);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(57, 13);
            this.lblFecha.TabIndex = 351;
            this.lblFecha.Text = "Fecha Alta";
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.SystemColors.Window;
            this.txtCompany.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtCompany.Location = new System.Drawing.Point(549, 86);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(245, 20);
            this.txtCompany.TabIndex = 347;
            this.txtCompany.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(546, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 346;
            this.label5.Text = "Compañía";
            // 
            // txtRamo
            // 
            this.txtRamo.BackColor = System.Drawing.SystemColors.Window;
            this.txtRamo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtRamo.Location = new System.Drawing.Point(405, 86);
            this.txtRamo.Name = "txtRamo";
            this.txtRamo.ReadOnly = true;
            this.txtRamo.Size = new System.Drawing.Size(138, 20);
            this.txtRamo.TabIndex = 345;
            this.txtRamo.TabStop = false;
            // 
            // lblGrupo
            // 
            this.lblGrupo.AutoSize = true;
            this.lblGrupo.Location = new System.Drawing.Point(402, 70);
            this.lblGrupo.Name = "lblGrupo";
            this.lblGrupo.Size = new System.Drawing.Size(35, 13);
            this.lblGrupo.TabIndex = 344;
            this.lblGrupo.Text = "Ramo";
            // 
            // txtDescripcionVencimiento
            // 
            this.txtDescripcionVencimiento.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescripcionVencimiento.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtDescripcionVencimiento.Location = new System.Drawing.Point(27, 86);
            this.txtDescripcionVencimiento.Name = "txtDescripcionVencimiento";
            this.txtDescripcionVencimiento.ReadOnly = true;
            this.txtDescripcionVencimiento.Size = new System.Drawing.Size(366, 20);
            this.txtDescripcionVencimiento.TabIndex = 3;
            this.txtDescripcionVencimiento.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 342;
            this.label4.Text = "Descripción Vencimiento";
            // 
            // txtNombre
            // 
            this.txtNombre.BackColor = System.Drawing.SystemColors.Window;
            this.txtNombre.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtNombre.Location = new System.Drawing.Point(405, 38);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.ReadOnly = true;
            this.txtNombre.Size = new System.Drawing.Size(389, 20);
            this.txtNombre.TabIndex = 2;
            this.txtNombre.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(402, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 339;
            this.label3.Text = "Nombre";
            // 
            // txtNumPoliza
            // 
            this.txtNumPoliza.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumPoliza.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtNumPoliza.Location = new System.Drawing.Point(215, 38);
            this.txtNumPoliza.Name = "txtNumPoliza";
            this.txtNumPoliza.ReadOnly = true;
            this.txtNumPoliza.Size = new System.Drawing.Size(178, 20);
            this.txtNumPoliza.TabIndex = 1;
            this.txtNumPoliza.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(215, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 337;
            this.label2.Text = "Nº Póliza";
            // 
            // txtNumRecibo
            // 
            this.txtNumRecibo.Location = new System.Drawing.Point(27, 38);
            this.txtNumRecibo.Name = "txtNumRecibo";
            this.txtNumRecibo.Size = new System.Drawing.Size(182, 20);
            this.txtNumRecibo.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 335;
            this.label1.Text = "Nº Recibo";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(85, 546);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(60, 13);
            this.label36.TabIndex = 414;
            this.label36.Text = "Prima Total";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(215, 546);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(54, 13);
            this.label37.TabIndex = 416;
            this.label37.Text = "Consorcio";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(204, 562);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(13, 13);
            this.label41.TabIndex = 424;
            this.label41.Text = "+";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(334, 565);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(13, 13);
            this.label38.TabIndex = 427;
            this.label38.Text = "+";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(345, 546);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(30, 13);
            this.label39.TabIndex = 425;
            this.label39.Text = "I.V.A";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(464, 565);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(10, 13);
            this.label40.TabIndex = 430;
            this.label40.Text = "-";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(475, 546);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(40, 13);
            this.label42.TabIndex = 428;
            this.label42.Text = "I.R.P.F";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(594, 565);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(13, 13);
            this.label43.TabIndex = 433;
            this.label43.Text = "=";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(604, 546);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(68, 13);
            this.label44.TabIndex = 431;
            this.label44.Text = "Total Recibo";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(24, 238);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 13);
            this.label15.TabIndex = 434;
            this.label15.Text = "Prima Total";
            // 
            // txtTotalRecibido
            // 
            this.txtTotalRecibido.AllowNegativeNumbers = false;
            this.txtTotalRecibido.AllowNull = true;
            this.txtTotalRecibido.AllowSpace = false;
            this.txtTotalRecibido.BackColor = System.Drawing.SystemColors.ControlDark;
            this.txtTotalRecibido.DecimalValue = 0M;
            this.txtTotalRecibido.DecimalValueNullable = null;
            this.txtTotalRecibido.DoubleValue = 0D;
            this.txtTotalRecibido.DoubleValueNullable = null;
            this.txtTotalRecibido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalRecibido.ForeColor = System.Drawing.SystemColors.Window;
            this.txtTotalRecibido.IntValue = 0;
            this.txtTotalRecibido.IntValueNullable = null;
            this.txtTotalRecibido.Location = new System.Drawing.Point(607, 562);
            this.txtTotalRecibido.MaxDigitosDecimales = 2;
            this.txtTotalRecibido.MaxValue = null;
            this.txtTotalRecibido.MinValue = null;
            this.txtTotalRecibido.Name = "txtTotalRecibido";
            this.txtTotalRecibido.ReadOnly = true;
            this.txtTotalRecibido.Size = new System.Drawing.Size(115, 20);
            this.txtTotalRecibido.TabIndex = 432;
            this.txtTotalRecibido.TabStop = false;
            this.txtTotalRecibido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIRPFTotal
            // 
            this.txtIRPFTotal.AllowNegativeNumbers = false;
            this.txtIRPFTotal.AllowNull = true;
            this.txtIRPFTotal.AllowSpace = false;
            this.txtIRPFTotal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.txtIRPFTotal.DecimalValue = 0M;
            this.txtIRPFTotal.DecimalValueNullable = null;
            this.txtIRPFTotal.DoubleValue = 0D;
            this.txtIRPFTotal.DoubleValueNullable = null;
            this.txtIRPFTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIRPFTotal.ForeColor = System.Drawing.SystemColors.Window;
            this.txtIRPFTotal.IntValue = 0;
            this.txtIRPFTotal.IntValueNullable = null;
            this.txtIRPFTotal.Location = new System.Drawing.Point(478, 562);
            this.txtIRPFTotal.MaxDigitosDecimales = 2;
            this.txtIRPFTotal.MaxValue = null;
            this.txtIRPFTotal.MinValue = null;
            this.txtIRPFTotal.Name = "txtIRPFTotal";
            this.txtIRPFTotal.ReadOnly = true;
            this.txtIRPFTotal.Size = new System.Drawing.Size(115, 20);
            this.txtIRPFTotal.TabIndex = 429;
            this.txtIRPFTotal.TabStop = false;
            this.txtIRPFTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIRPFTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            // 
            // txtIVATotal
            // 
            this.txtIVATotal.AllowNegativeNumbers = false;
            this.txtIVATotal.AllowNull = true;
            this.txtIVATotal.AllowSpace = false;
            this.txtIVATotal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.txtIVATotal.DecimalValue = 0M;
            this.txtIVATotal.DecimalValueNullable = null;
            this.txtIVATotal.DoubleValue = 0D;
            this.txtIVATotal.DoubleValueNullable = null;
            this.txtIVATotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIVATotal.ForeColor = System.Drawing.SystemColors.Window;
            this.txtIVATotal.IntValue = 0;
            this.txtIVATotal.IntValueNullable = null;
            this.txtIVATotal.Location = new System.Drawing.Point(348, 562);
            this.txtIVATotal.MaxDigitosDecimales = 2;
            this.txtIVATotal.MaxValue = null;
            this.txtIVATotal.MinValue = null;
            this.txtIVATotal.Name = "txtIVATotal";
            this.txtIVATotal.ReadOnly = true;
            this.txtIVATotal.Size = new System.Drawing.Size(115, 20);
            this.txtIVATotal.TabIndex = 426;
            this.txtIVATotal.TabStop = false;
            this.txtIVATotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIVATotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            // 
            // txtConsorcioTotal
            // 
            this.txtConsorcioTotal.AllowNegativeNumbers = false;
            this.txtConsorcioTotal.AllowNull = true;
            this.txtConsorcioTotal.AllowSpace = false;
            this.txtConsorcioTotal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.txtConsorcioTotal.DecimalValue = 0M;
            this.txtConsorcioTotal.DecimalValueNullable = null;
            this.txtConsorcioTotal.DoubleValue = 0D;
            this.txtConsorcioTotal.DoubleValueNullable = null;
            this.txtConsorcioTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConsorcioTotal.ForeColor = System.Drawing.SystemColors.Window;
            this.txtConsorcioTotal.IntValue = 0;
            this.txtConsorcioTotal.IntValueNullable = null;
            this.txtConsorcioTotal.Location = new System.Drawing.Point(218, 562);
            this.txtConsorcioTotal.MaxDigitosDecimales = 2;
            this.txtConsorcioTotal.MaxValue = null;
            this.txtConsorcioTotal.MinValue = null;
            this.txtConsorcioTotal.Name = "txtConsorcioTotal";
            this.txtConsorcioTotal.ReadOnly = true;
            this.txtConsorcioTotal.Size = new System.Drawing.Size(115, 20);
            this.txtConsorcioTotal.TabIndex = 417;
            this.txtConsorcioTotal.TabStop = false;
            this.txtConsorcioTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtConsorcioTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            // 
            // txtPrimaTotalTotal
            // 
            this.txtPrimaTotalTotal.AllowNegativeNumbers = false;
            this.txtPrimaTotalTotal.AllowNull = true;
            this.txtPrimaTotalTotal.AllowSpace = false;
            this.txtPrimaTotalTotal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.txtPrimaTotalTotal.DecimalValue = 0M;
            this.txtPrimaTotalTotal.DecimalValueNullable = null;
            this.txtPrimaTotalTotal.DoubleValue = 0D;
            this.txtPrimaTotalTotal.DoubleValueNullable = null;
            this.txtPrimaTotalTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrimaTotalTotal.ForeColor = System.Drawing.SystemColors.Window;
            this.txtPrimaTotalTotal.IntValue = 0;
            this.txtPrimaTotalTotal.IntValueNullable = null;
            this.txtPrimaTotalTotal.Location = new System.Drawing.Point(88, 562);
            this.txtPrimaTotalTotal.MaxDigitosDecimales = 2;
            this.txtPrimaTotalTotal.MaxValue = null;
            this.txtPrimaTotalTotal.MinValue = null;
            this.txtPrimaTotalTotal.Name = "txtPrimaTotalTotal";
            this.txtPrimaTotalTotal.ReadOnly = true;
            this.txtPrimaTotalTotal.Size = new System.Drawing.Size(115, 20);
            this.txtPrimaTotalTotal.TabIndex = 415;
            this.txtPrimaTotalTotal.TabStop = false;
            this.txtPrimaTotalTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDiferenciaComision
            // 
            this.txtDiferenciaComision.AllowNegativeNumbers = false;
            this.txtDiferenciaComision.AllowNull = true;
            this.txtDiferenciaComision.AllowSpace = false;
            this.txtDiferenciaComision.DecimalValue = 0M;
            this.txtDiferenciaComision.DecimalValueNullable = null;
            this.txtDiferenciaComision.DoubleValue = 0D;
            this.txtDiferenciaComision.DoubleValueNullable = null;
            this.txtDiferenciaComision.IntValue = 0;
            this.txtDiferenciaComision.IntValueNullable = null;
            this.txtDiferenciaComision.Location = new System.Drawing.Point(614, 512);
            this.txtDiferenciaComision.MaxDigitosDecimales = 2;
            this.txtDiferenciaComision.MaxValue = null;
            this.txtDiferenciaComision.MinValue = null;
            this.txtDiferenciaComision.Name = "txtDiferenciaComision";
            this.txtDiferenciaComision.Size = new System.Drawing.Size(180, 20);
            this.txtDiferenciaComision.TabIndex = 26;
            this.txtDiferenciaComision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtComisionLiqAuxiliar
            // 
            this.txtComisionLiqAuxiliar.AllowNegativeNumbers = false;
            this.txtComisionLiqAuxiliar.AllowNull = true;
            this.txtComisionLiqAuxiliar.AllowSpace = false;
            this.txtComisionLiqAuxiliar.DecimalValue = 0M;
            this.txtComisionLiqAuxiliar.DecimalValueNullable = null;
            this.txtComisionLiqAuxiliar.DoubleValue = 0D;
            this.txtComisionLiqAuxiliar.DoubleValueNullable = null;
            this.txtComisionLiqAuxiliar.IntValue = 0;
            this.txtComisionLiqAuxiliar.IntValueNullable = null;
            this.txtComisionLiqAuxiliar.Location = new System.Drawing.Point(614, 467);
            this.txtComisionLiqAuxiliar.MaxDigitosDecimales = 2;
            this.txtComisionLiqAuxiliar.MaxValue = null;
            this.txtComisionLiqAuxiliar.MinValue = null;
            this.txtComisionLiqAuxiliar.Name = "txtComisionLiqAuxiliar";
            this.txtComisionLiqAuxiliar.Size = new System.Drawing.Size(180, 20);
            this.txtComisionLiqAuxiliar.TabIndex = 25;
            this.txtComisionLiqAuxiliar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtComisionAuxiliar
            // 
            this.txtComisionAuxiliar.AllowNegativeNumbers = false;
            this.txtComisionAuxiliar.AllowNull = true;
            this.txtComisionAuxiliar.AllowSpace = false;
            this.txtComisionAuxiliar.DecimalValue = 0M;
            this.txtComisionAuxiliar.DecimalValueNullable = null;
            this.txtComisionAuxiliar.DoubleValue = 0D;
            this.txtComisionAuxiliar.DoubleValueNullable = null;
            this.txtComisionAuxiliar.IntValue = 0;
            this.txtComisionAuxiliar.IntValueNullable = null;
            this.txtComisionAuxiliar.Location = new System.Drawing.Point(614, 422);
            this.txtComisionAuxiliar.MaxDigitosDecimales = 2;
            this.txtComisionAuxiliar.MaxValue = null;
            this.txtComisionAuxiliar.MinValue = null;
            this.txtComisionAuxiliar.Name = "txtComisionAuxiliar";
            this.txtComisionAuxiliar.Size = new System.Drawing.Size(180, 20);
            this.txtComisionAuxiliar.TabIndex = 24;
            this.txtComisionAuxiliar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBonificacion
            // 
            this.txtBonificacion.AllowNegativeNumbers = false;
            this.txtBonificacion.AllowNull = true;
            this.txtBonificacion.AllowSpace = false;
            this.txtBonificacion.DecimalValue = 0M;
            this.txtBonificacion.DecimalValueNullable = null;
            this.txtBonificacion.DoubleValue = 0D;
            this.txtBonificacion.DoubleValueNullable = null;
            this.txtBonificacion.IntValue = 0;
            this.txtBonificacion.IntValueNullable = null;
            this.txtBonificacion.Location = new System.Drawing.Point(412, 422);
            this.txtBonificacion.MaxDigitosDecimales = 2;
            this.txtBonificacion.MaxValue = null;
            this.txtBonificacion.MinValue = null;
            this.txtBonificacion.Name = "txtBonificacion";
            this.txtBonificacion.Size = new System.Drawing.Size(180, 20);
            this.txtBonificacion.TabIndex = 19;
            this.txtBonificacion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIRPFAuxiliar
            // 
            this.txtIRPFAuxiliar.AllowNegativeNumbers = false;
            this.txtIRPFAuxiliar.AllowNull = true;
            this.txtIRPFAuxiliar.AllowSpace = false;
            this.txtIRPFAuxiliar.DecimalValue = 0M;
            this.txtIRPFAuxiliar.DecimalValueNullable = null;
            this.txtIRPFAuxiliar.DoubleValue = 0D;
            this.txtIRPFAuxiliar.DoubleValueNullable = null;
            this.txtIRPFAuxiliar.IntValue = 0;
            this.txtIRPFAuxiliar.IntValueNullable = null;
            this.txtIRPFAuxiliar.Location = new System.Drawing.Point(412, 380);
            this.txtIRPFAuxiliar.MaxDigitosDecimales = 2;
            this.txtIRPFAuxiliar.MaxValue = null;
            this.txtIRPFAuxiliar.MinValue = null;
            this.txtIRPFAuxiliar.Name = "txtIRPFAuxiliar";
            this.txtIRPFAuxiliar.Size = new System.Drawing.Size(180, 20);
            this.txtIRPFAuxiliar.TabIndex = 18;
            this.txtIRPFAuxiliar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIRPFAuxiliar.TextChanged += new System.EventHandler(this.txtIRPFAuxiliar_TextChanged);
            // 
            // txtIRPF
            // 
            this.txtIRPF.AllowNegativeNumbers = false;
            this.txtIRPF.AllowNull = true;
            this.txtIRPF.AllowSpace = false;
            this.txtIRPF.DecimalValue = 0M;
            this.txtIRPF.DecimalValueNullable = null;
            this.txtIRPF.DoubleValue = 0D;
            this.txtIRPF.DoubleValueNullable = null;
            this.txtIRPF.IntValue = 0;
            this.txtIRPF.IntValueNullable = null;
            this.txtIRPF.Location = new System.Drawing.Point(412, 338);
            this.txtIRPF.MaxDigitosDecimales = 2;
            this.txtIRPF.MaxValue = null;
            this.txtIRPF.MinValue = null;
            this.txtIRPF.Name = "txtIRPF";
            this.txtIRPF.Size = new System.Drawing.Size(180, 20);
            this.txtIRPF.TabIndex = 17;
            this.txtIRPF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIRPF.TextChanged += new System.EventHandler(this.txtIRPF_TextChanged);
            // 
            // txtTotalComision
            // 
            this.txtTotalComision.AllowNegativeNumbers = false;
            this.txtTotalComision.AllowNull = true;
            this.txtTotalComision.AllowSpace = false;
            this.txtTotalComision.DecimalValue = 0M;
            this.txtTotalComision.DecimalValueNullable = null;
            this.txtTotalComision.DoubleValue = 0D;
            this.txtTotalComision.DoubleValueNullable = null;
            this.txtTotalComision.IntValue = 0;
            this.txtTotalComision.IntValueNullable = null;
            this.txtTotalComision.Location = new System.Drawing.Point(614, 296);
            this.txtTotalComision.MaxDigitosDecimales = 2;
            this.txtTotalComision.MaxValue = null;
            this.txtTotalComision.MinValue = null;
            this.txtTotalComision.Name = "txtTotalComision";
            this.txtTotalComision.Size = new System.Drawing.Size(180, 20);
            this.txtTotalComision.TabIndex = 21;
            this.txtTotalComision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIVA
            // 
            this.txtIVA.AllowNegativeNumbers = false;
            this.txtIVA.AllowNull = true;
            this.txtIVA.AllowSpace = false;
            this.txtIVA.DecimalValue = 0M;
            this.txtIVA.DecimalValueNullable = null;
            this.txtIVA.DoubleValue = 0D;
            this.txtIVA.DoubleValueNullable = null;
            this.txtIVA.IntValue = 0;
            this.txtIVA.IntValueNullable = null;
            this.txtIVA.Location = new System.Drawing.Point(412, 296);
            this.txtIVA.MaxDigitosDecimales = 2;
            this.txtIVA.MaxValue = null;
            this.txtIVA.MinValue = null;
            this.txtIVA.Name = "txtIVA";
            this.txtIVA.Size = new System.Drawing.Size(180, 20);
            this.txtIVA.TabIndex = 16;
            this.txtIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIVA.TextChanged += new System.EventHandler(this.txtIVA_TextChanged);
            // 
            // txtPrimaNetaSuplementos
            // 
            this.txtPrimaNetaSuplementos.AllowNegativeNumbers = false;
            this.txtPrimaNetaSuplementos.AllowNull = true;
            this.txtPrimaNetaSuplementos.AllowSpace = false;
            this.txtPrimaNetaSuplementos.DecimalValue = 0M;
            this.txtPrimaNetaSuplementos.DecimalValueNullable = null;
            this.txtPrimaNetaSuplementos.DoubleValue = 0D;
            this.txtPrimaNetaSuplementos.DoubleValueNullable = null;
            this.txtPrimaNetaSuplementos.IntValue = 0;
            this.txtPrimaNetaSuplementos.IntValueNullable = null;
            this.txtPrimaNetaSuplementos.Location = new System.Drawing.Point(27, 467);
            this.txtPrimaNetaSuplementos.MaxDigitosDecimales = 2;
            this.txtPrimaNetaSuplementos.MaxValue = null;
            this.txtPrimaNetaSuplementos.MinValue = null;
            this.txtPrimaNetaSuplementos.Name = "txtPrimaNetaSuplementos";
            this.txtPrimaNetaSuplementos.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaNetaSuplementos.TabIndex = 9;
            this.txtPrimaNetaSuplementos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLiquido
            // 
            this.txtLiquido.AllowNegativeNumbers = false;
            this.txtLiquido.AllowNull = true;
            this.txtLiquido.AllowSpace = false;
            this.txtLiquido.BackColor = System.Drawing.SystemColors.Window;
            this.txtLiquido.DecimalValue = 0M;
            this.txtLiquido.DecimalValueNullable = null;
            this.txtLiquido.DoubleValue = 0D;
            this.txtLiquido.DoubleValueNullable = null;
            this.txtLiquido.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtLiquido.IntValue = 0;
            this.txtLiquido.IntValueNullable = null;
            this.txtLiquido.Location = new System.Drawing.Point(213, 422);
            this.txtLiquido.MaxDigitosDecimales = 2;
            this.txtLiquido.MaxValue = null;
            this.txtLiquido.MinValue = null;
            this.txtLiquido.Name = "txtLiquido";
            this.txtLiquido.ReadOnly = true;
            this.txtLiquido.Size = new System.Drawing.Size(180, 20);
            this.txtLiquido.TabIndex = 14;
            this.txtLiquido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPrimaNetaBase
            // 
            this.txtPrimaNetaBase.AllowNegativeNumbers = false;
            this.txtPrimaNetaBase.AllowNull = true;
            this.txtPrimaNetaBase.AllowSpace = false;
            this.txtPrimaNetaBase.DecimalValue = 0M;
            this.txtPrimaNetaBase.DecimalValueNullable = null;
            this.txtPrimaNetaBase.DoubleValue = 0D;
            this.txtPrimaNetaBase.DoubleValueNullable = null;
            this.txtPrimaNetaBase.IntValue = 0;
            this.txtPrimaNetaBase.IntValueNullable = null;
            this.txtPrimaNetaBase.Location = new System.Drawing.Point(27, 422);
            this.txtPrimaNetaBase.MaxDigitosDecimales = 2;
            this.txtPrimaNetaBase.MaxValue = null;
            this.txtPrimaNetaBase.MinValue = null;
            this.txtPrimaNetaBase.Name = "txtPrimaNetaBase";
            this.txtPrimaNetaBase.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaNetaBase.TabIndex = 8;
            this.txtPrimaNetaBase.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrimaNetaBase.TextChanged += new System.EventHandler(this.txtPrimaNetaBase_TextChanged);
            // 
            // txtPorcientoVariacion
            // 
            this.txtPorcientoVariacion.AllowNegativeNumbers = false;
            this.txtPorcientoVariacion.AllowNull = true;
            this.txtPorcientoVariacion.AllowSpace = false;
            this.txtPorcientoVariacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtPorcientoVariacion.DecimalValue = 0M;
            this.txtPorcientoVariacion.DecimalValueNullable = null;
            this.txtPorcientoVariacion.DoubleValue = 0D;
            this.txtPorcientoVariacion.DoubleValueNullable = null;
            this.txtPorcientoVariacion.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtPorcientoVariacion.IntValue = 0;
            this.txtPorcientoVariacion.IntValueNullable = null;
            this.txtPorcientoVariacion.Location = new System.Drawing.Point(213, 380);
            this.txtPorcientoVariacion.MaxDigitosDecimales = 2;
            this.txtPorcientoVariacion.MaxValue = null;
            this.txtPorcientoVariacion.MinValue = null;
            this.txtPorcientoVariacion.Name = "txtPorcientoVariacion";
            this.txtPorcientoVariacion.ReadOnly = true;
            this.txtPorcientoVariacion.Size = new System.Drawing.Size(180, 20);
            this.txtPorcientoVariacion.TabIndex = 13;
            this.txtPorcientoVariacion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPrimaTotalAnteriorSuplementos
            // 
            this.txtPrimaTotalAnteriorSuplementos.AllowNegativeNumbers = false;
            this.txtPrimaTotalAnteriorSuplementos.AllowNull = true;
            this.txtPrimaTotalAnteriorSuplementos.AllowSpace = false;
            this.txtPrimaTotalAnteriorSuplementos.DecimalValue = 0M;
            this.txtPrimaTotalAnteriorSuplementos.DecimalValueNullable = null;
            this.txtPrimaTotalAnteriorSuplementos.DoubleValue = 0D;
            this.txtPrimaTotalAnteriorSuplementos.DoubleValueNullable = null;
            this.txtPrimaTotalAnteriorSuplementos.IntValue = 0;
            this.txtPrimaTotalAnteriorSuplementos.IntValueNullable = null;
            this.txtPrimaTotalAnteriorSuplementos.Location = new System.Drawing.Point(27, 380);
            this.txtPrimaTotalAnteriorSuplementos.MaxDigitosDecimales = 2;
            this.txtPrimaTotalAnteriorSuplementos.MaxValue = null;
            this.txtPrimaTotalAnteriorSuplementos.MinValue = null;
            this.txtPrimaTotalAnteriorSuplementos.Name = "txtPrimaTotalAnteriorSuplementos";
            this.txtPrimaTotalAnteriorSuplementos.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaTotalAnteriorSuplementos.TabIndex = 7;
            this.txtPrimaTotalAnteriorSuplementos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDiferencia
            // 
            this.txtDiferencia.AllowNegativeNumbers = false;
            this.txtDiferencia.AllowNull = true;
            this.txtDiferencia.AllowSpace = false;
            this.txtDiferencia.BackColor = System.Drawing.SystemColors.Window;
            this.txtDiferencia.DecimalValue = 0M;
            this.txtDiferencia.DecimalValueNullable = null;
            this.txtDiferencia.DoubleValue = 0D;
            this.txtDiferencia.DoubleValueNullable = null;
            this.txtDiferencia.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtDiferencia.IntValue = 0;
            this.txtDiferencia.IntValueNullable = null;
            this.txtDiferencia.Location = new System.Drawing.Point(213, 338);
            this.txtDiferencia.MaxDigitosDecimales = 2;
            this.txtDiferencia.MaxValue = null;
            this.txtDiferencia.MinValue = null;
            this.txtDiferencia.Name = "txtDiferencia";
            this.txtDiferencia.ReadOnly = true;
            this.txtDiferencia.Size = new System.Drawing.Size(180, 20);
            this.txtDiferencia.TabIndex = 12;
            this.txtDiferencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiferencia.TextChanged += new System.EventHandler(this.txtDiferencia_TextChanged);
            // 
            // txtPrimaAnterior
            // 
            this.txtPrimaAnterior.AllowNegativeNumbers = false;
            this.txtPrimaAnterior.AllowNull = true;
            this.txtPrimaAnterior.AllowSpace = false;
            this.txtPrimaAnterior.DecimalValue = 0M;
            this.txtPrimaAnterior.DecimalValueNullable = null;
            this.txtPrimaAnterior.DoubleValue = 0D;
            this.txtPrimaAnterior.DoubleValueNullable = null;
            this.txtPrimaAnterior.IntValue = 0;
            this.txtPrimaAnterior.IntValueNullable = null;
            this.txtPrimaAnterior.Location = new System.Drawing.Point(27, 338);
            this.txtPrimaAnterior.MaxDigitosDecimales = 2;
            this.txtPrimaAnterior.MaxValue = null;
            this.txtPrimaAnterior.MinValue = null;
            this.txtPrimaAnterior.Name = "txtPrimaAnterior";
            this.txtPrimaAnterior.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaAnterior.TabIndex = 6;
            this.txtPrimaAnterior.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrimaAnterior.TextChanged += new System.EventHandler(this.txtPrimaAnterior_TextChanged);
            // 
            // txtPrimaNetaAnteriorSuplementos
            // 
            this.txtPrimaNetaAnteriorSuplementos.AllowNegativeNumbers = false;
            this.txtPrimaNetaAnteriorSuplementos.AllowNull = true;
            this.txtPrimaNetaAnteriorSuplementos.AllowSpace = false;
            this.txtPrimaNetaAnteriorSuplementos.DecimalValue = 0M;
            this.txtPrimaNetaAnteriorSuplementos.DecimalValueNullable = null;
            this.txtPrimaNetaAnteriorSuplementos.DoubleValue = 0D;
            this.txtPrimaNetaAnteriorSuplementos.DoubleValueNullable = null;
            this.txtPrimaNetaAnteriorSuplementos.IntValue = 0;
            this.txtPrimaNetaAnteriorSuplementos.IntValueNullable = null;
            this.txtPrimaNetaAnteriorSuplementos.Location = new System.Drawing.Point(213, 296);
            this.txtPrimaNetaAnteriorSuplementos.MaxDigitosDecimales = 2;
            this.txtPrimaNetaAnteriorSuplementos.MaxValue = null;
            this.txtPrimaNetaAnteriorSuplementos.MinValue = null;
            this.txtPrimaNetaAnteriorSuplementos.Name = "txtPrimaNetaAnteriorSuplementos";
            this.txtPrimaNetaAnteriorSuplementos.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaNetaAnteriorSuplementos.TabIndex = 11;
            this.txtPrimaNetaAnteriorSuplementos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPrimaTotalSuplementos
            // 
            this.txtPrimaTotalSuplementos.AllowNegativeNumbers = false;
            this.txtPrimaTotalSuplementos.AllowNull = true;
            this.txtPrimaTotalSuplementos.AllowSpace = false;
            this.txtPrimaTotalSuplementos.DecimalValue = 0M;
            this.txtPrimaTotalSuplementos.DecimalValueNullable = null;
            this.txtPrimaTotalSuplementos.DoubleValue = 0D;
            this.txtPrimaTotalSuplementos.DoubleValueNullable = null;
            this.txtPrimaTotalSuplementos.IntValue = 0;
            this.txtPrimaTotalSuplementos.IntValueNullable = null;
            this.txtPrimaTotalSuplementos.Location = new System.Drawing.Point(27, 296);
            this.txtPrimaTotalSuplementos.MaxDigitosDecimales = 2;
            this.txtPrimaTotalSuplementos.MaxValue = null;
            this.txtPrimaTotalSuplementos.MinValue = null;
            this.txtPrimaTotalSuplementos.Name = "txtPrimaTotalSuplementos";
            this.txtPrimaTotalSuplementos.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaTotalSuplementos.TabIndex = 5;
            this.txtPrimaTotalSuplementos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPorcientoComision
            // 
            this.txtPorcientoComision.AllowNegativeNumbers = false;
            this.txtPorcientoComision.AllowNull = true;
            this.txtPorcientoComision.AllowSpace = false;
            this.txtPorcientoComision.DecimalValue = 0M;
            this.txtPorcientoComision.DecimalValueNullable = null;
            this.txtPorcientoComision.DoubleValue = 0D;
            this.txtPorcientoComision.DoubleValueNullable = null;
            this.txtPorcientoComision.IntValue = 0;
            this.txtPorcientoComision.IntValueNullable = null;
            this.txtPorcientoComision.Location = new System.Drawing.Point(614, 254);
            this.txtPorcientoComision.MaxDigitosDecimales = 2;
            this.txtPorcientoComision.MaxValue = null;
            this.txtPorcientoComision.MinValue = null;
            this.txtPorcientoComision.Name = "txtPorcientoComision";
            this.txtPorcientoComision.Size = new System.Drawing.Size(180, 20);
            this.txtPorcientoComision.TabIndex = 20;
            this.txtPorcientoComision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPorcientoComision.TextChanged += new System.EventHandler(this.txtPorcientoComision_TextChanged);
            // 
            // txtConsorcio
            // 
            this.txtConsorcio.AllowNegativeNumbers = false;
            this.txtConsorcio.AllowNull = true;
            this.txtConsorcio.AllowSpace = false;
            this.txtConsorcio.DecimalValue = 0M;
            this.txtConsorcio.DecimalValueNullable = null;
            this.txtConsorcio.DoubleValue = 0D;
            this.txtConsorcio.DoubleValueNullable = null;
            this.txtConsorcio.IntValue = 0;
            this.txtConsorcio.IntValueNullable = null;
            this.txtConsorcio.Location = new System.Drawing.Point(412, 254);
            this.txtConsorcio.MaxDigitosDecimales = 2;
            this.txtConsorcio.MaxValue = null;
            this.txtConsorcio.MinValue = null;
            this.txtConsorcio.Name = "txtConsorcio";
            this.txtConsorcio.Size = new System.Drawing.Size(180, 20);
            this.txtConsorcio.TabIndex = 15;
            this.txtConsorcio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtConsorcio.TextChanged += new System.EventHandler(this.txtConsorcio_TextChanged);
            // 
            // txtPrimaNetaAnterior
            // 
            this.txtPrimaNetaAnterior.AllowNegativeNumbers = false;
            this.txtPrimaNetaAnterior.AllowNull = true;
            this.txtPrimaNetaAnterior.AllowSpace = false;
            this.txtPrimaNetaAnterior.DecimalValue = 0M;
            this.txtPrimaNetaAnterior.DecimalValueNullable = null;
            this.txtPrimaNetaAnterior.DoubleValue = 0D;
            this.txtPrimaNetaAnterior.DoubleValueNullable = null;
            this.txtPrimaNetaAnterior.IntValue = 0;
            this.txtPrimaNetaAnterior.IntValueNullable = null;
            this.txtPrimaNetaAnterior.Location = new System.Drawing.Point(213, 254);
            this.txtPrimaNetaAnterior.MaxDigitosDecimales = 2;
            this.txtPrimaNetaAnterior.MaxValue = null;
            this.txtPrimaNetaAnterior.MinValue = null;
            this.txtPrimaNetaAnterior.Name = "txtPrimaNetaAnterior";
            this.txtPrimaNetaAnterior.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaNetaAnterior.TabIndex = 10;
            this.txtPrimaNetaAnterior.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPrimaTotal
            // 
            this.txtPrimaTotal.AllowNegativeNumbers = false;
            this.txtPrimaTotal.AllowNull = true;
            this.txtPrimaTotal.AllowSpace = false;
            this.txtPrimaTotal.DecimalValue = 0M;
            this.txtPrimaTotal.DecimalValueNullable = null;
            this.txtPrimaTotal.DoubleValue = 0D;
            this.txtPrimaTotal.DoubleValueNullable = null;
            this.txtPrimaTotal.IntValue = 0;
            this.txtPrimaTotal.IntValueNullable = null;
            this.txtPrimaTotal.Location = new System.Drawing.Point(27, 254);
            this.txtPrimaTotal.MaxDigitosDecimales = 2;
            this.txtPrimaTotal.MaxValue = null;
            this.txtPrimaTotal.MinValue = null;
            this.txtPrimaTotal.Name = "txtPrimaTotal";
            this.txtPrimaTotal.Size = new System.Drawing.Size(180, 20);
            this.txtPrimaTotal.TabIndex = 4;
            this.txtPrimaTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrimaTotal.TextChanged += new System.EventHandler(this.txtPrimaTotal_TextChanged);
            // 
            // marco3D6
            // 
            this.marco3D6.Location = new System.Drawing.Point(21, 208);
            this.marco3D6.Name = "marco3D6";
            this.marco3D6.Size = new System.Drawing.Size(780, 3);
            this.marco3D6.TabIndex = 368;
            this.marco3D6.TabStop = false;
            this.marco3D6.Text = "marco3D6";
            // 
            // barra2
            // 
            this.barra2.Location = new System.Drawing.Point(602, 228);
            this.barra2.Name = "barra2";
            this.barra2.Size = new System.Drawing.Size(3, 309);
            this.barra2.TabIndex = 359;
            this.barra2.TabStop = false;
            this.barra2.Text = "marco3D5";
            // 
            // barra1
            // 
            this.barra1.Location = new System.Drawing.Point(401, 228);
            this.barra1.Name = "barra1";
            this.barra1.Size = new System.Drawing.Size(3, 309);
            this.barra1.TabIndex = 358;
            this.barra1.TabStop = false;
            this.barra1.Text = "marco3D3";
            // 
            // marco3D2
            // 
            this.marco3D2.Location = new System.Drawing.Point(21, 161);
            this.marco3D2.Name = "marco3D2";
            this.marco3D2.Size = new System.Drawing.Size(780, 3);
            this.marco3D2.TabIndex = 357;
            this.marco3D2.TabStop = false;
            this.marco3D2.Text = "marco3D2";
            // 
            // marco3D1
            // 
            this.marco3D1.Location = new System.Drawing.Point(21, 112);
            this.marco3D1.Name = "marco3D1";
            this.marco3D1.Size = new System.Drawing.Size(780, 3);
            this.marco3D1.TabIndex = 348;
            this.marco3D1.TabStop = false;
            this.marco3D1.Text = "marco3D1";
            // 
            // marco3D4
            // 
            this.marco3D4.Location = new System.Drawing.Point(21, 64);
            this.marco3D4.Name = "marco3D4";
            this.marco3D4.Size = new System.Drawing.Size(780, 3);
            this.marco3D4.TabIndex = 341;
            this.marco3D4.TabStop = false;
            this.marco3D4.Text = "marco3D4";
            // 
            // marco3D7
            // 
            this.marco3D7.Location = new System.Drawing.Point(12, 12);
            this.marco3D7.Name = "marco3D7";
            this.marco3D7.Size = new System.Drawing.Size(796, 586);
            this.marco3D7.Style = Controles.BevelStyle.Lowered;
            this.marco3D7.TabIndex = 334;
            this.marco3D7.TabStop = false;
            this.marco3D7.Text = "marco3D7";
            // 
            // marco3D8
            // 
            this.marco3D8.Location = new System.Drawing.Point(6, 610);
            this.marco3D8.Name = "marco3D8";
            this.marco3D8.Size = new System.Drawing.Size(807, 44);
            this.marco3D8.TabIndex = 333;
            this.marco3D8.TabStop = false;
            this.marco3D8.Text = "marco3D8";
            // 
            // marco3D10
            // 
            this.marco3D10.Location = new System.Drawing.Point(6, 7);
            this.marco3D10.Name = "marco3D10";
            this.marco3D10.Size = new System.Drawing.Size(807, 597);
            this.marco3D10.TabIndex = 332;
            this.marco3D10.TabStop = false;
            this.marco3D10.Text = "marco3D10";
            // 
            // txtComisionPropia
            // 
            this.txtComisionPropia.AllowNegativeNumbers = false;
            this.txtComisionPropia.AllowNull = true;
            this.txtComisionPropia.AllowSpace = false;
            this.txtComisionPropia.DecimalValue = 0M;
            this.txtComisionPropia.DecimalValueNullable = null;
            this.txtComisionPropia.DoubleValue = 0D;
            this.txtComisionPropia.DoubleValueNullable = null;
            this.txtComisionPropia.IntValue = 0;
            this.txtComisionPropia.IntValueNullable = null;
            this.txtComisionPropia.Location = new System.Drawing.Point(614, 338);
            this.txtComisionPropia.MaxDigitosDecimales = 2;
            this.txtComisionPropia.MaxValue = null;
            this.txtComisionPropia.MinValue = null;
            this.txtComisionPropia.Name = "txtComisionPropia";
            this.txtComisionPropia.ReadOnly = true;
            this.txtComisionPropia.Size = new System.Drawing.Size(180, 20);
            this.txtComisionPropia.TabIndex = 22;
            this.txtComisionPropia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblComisionPropia
            // 
            this.lblComisionPropia.AutoSize = true;
            this.lblComisionPropia.Location = new System.Drawing.Point(611, 322);
            this.lblComisionPropia.Name = "lblComisionPropia";
            this.lblComisionPropia.Size = new System.Drawing.Size(82, 13);
            this.lblComisionPropia.TabIndex = 436;
            this.lblComisionPropia.Text = "Comisión Propia";
            // 
            // txtComisionCedida
            // 
            this.txtComisionCedida.AllowNegativeNumbers = false;
            this.txtComisionCedida.AllowNull = true;
            this.txtComisionCedida.AllowSpace = false;
            this.txtComisionCedida.DecimalValue = 0M;
            this.txtComisionCedida.DecimalValueNullable = null;
            this.txtComisionCedida.DoubleValue = 0D;
            this.txtComisionCedida.DoubleValueNullable = null;
            this.txtComisionCedida.IntValue = 0;
            this.txtComisionCedida.IntValueNullable = null;
            this.txtComisionCedida.Location = new System.Drawing.Point(614, 380);
            this.txtComisionCedida.MaxDigitosDecimales = 2;
            this.txtComisionCedida.MaxValue = null;
            this.txtComisionCedida.MinValue = null;
            this.txtComisionCedida.Name = "txtComisionCedida";
            this.txtComisionCedida.ReadOnly = true;
            this.txtComisionCedida.Size = new System.Drawing.Size(180, 20);
            this.txtComisionCedida.TabIndex = 23;
            this.txtComisionCedida.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblComisonCedida
            // 
            this.lblComisonCedida.AutoSize = true;
            this.lblComisonCedida.Location = new System.Drawing.Point(611, 364);
            this.lblComisonCedida.Name = "lblComisonCedida";
            this.lblComisonCedida.Size = new System.Drawing.Size(85, 13);
            this.lblComisonCedida.TabIndex = 438;
            this.lblComisonCedida.Text = "Comisión Cedida";
            // 
            // ctrlSeleccionUsuarios1
            // 
            this.ctrlSeleccionUsuarios1.BackColor = System.Drawing.Color.Transparent;
            this.ctrlSeleccionUsuarios1.Location = new System.Drawing.Point(405, 131);
            this.ctrlSeleccionUsuarios1.Name = "ctrlSeleccionUsuarios1";
            this.ctrlSeleccionUsuarios1.Size = new System.Drawing.Size(389, 24);
            this.ctrlSeleccionUsuarios1.TabIndex = 356;
            this.ctrlSeleccionUsuarios1.TabStop = false;
            this.ctrlSeleccionUsuarios1.Usuario = 0;
            this.ctrlSeleccionUsuarios1.UsuarioCambiado += new System.EventHandler(this.ctrlSeleccionUsuarios1_UsuarioCambiado);
            // 
            // frmEditarCobroPoliza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 659);
            this.ControlBox = false;
            this.Controls.Add(this.txtComisionCedida);
            this.Controls.Add(this.lblComisonCedida);
            this.Controls.Add(this.txtComisionPropia);
            this.Controls.Add(this.lblComisionPropia);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.txtTotalRecibido);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.txtIRPFTotal);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.txtIVATotal);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.txtConsorcioTotal);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.txtPrimaTotalTotal);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.txtDiferenciaComision);
            this.Controls.Add(this.lblDiferenciaComision);
            this.Controls.Add(this.txtComisionLiqAuxiliar);
            this.Controls.Add(this.lblComisionLiqAuxiliar);
            this.Controls.Add(this.txtComisionAuxiliar);
            this.Controls.Add(this.lblComisionAuxiliar);
            this.Controls.Add(this.txtBonificacion);
            this.Controls.Add(this.lblBonificacion);
            this.Controls.Add(this.txtIRPFAuxiliar);
            this.Controls.Add(this.lblIRPFAuxiliar);
            this.Controls.Add(this.txtIRPF);
            this.Controls.Add(this.lblIRPF);
            this.Controls.Add(this.txtTotalComision);
            this.Controls.Add(this.lblTotalComision);
            this.Controls.Add(this.txtIVA);
            this.Controls.Add(this.lblIVA);
            this.Controls.Add(this.txtPrimaNetaSuplementos);
            this.Controls.Add(this.lblPrimaNetaSuplementos);
            this.Controls.Add(this.txtLiquido);
            this.Controls.Add(this.lblLiquido);
            this.Controls.Add(this.txtPrimaNetaBase);
            this.Controls.Add(this.lblPrimaNetaBase);
            this.Controls.Add(this.txtPorcientoVariacion);
            this.Controls.Add(this.lblPorcientoVariacion);
            this.Controls.Add(this.txtPrimaTotalAnteriorSuplementos);
            this.Controls.Add(this.lblPrimaTotalAnteriorSuplementos);
            this.Controls.Add(this.txtDiferencia);
            this.Controls.Add(this.lblDiferencia);
            this.Controls.Add(this.txtPrimaAnterior);
            this.Controls.Add(this.lblPrimaAnterior);
            this.Controls.Add(this.txtPrimaNetaAnteriorSuplementos);
            this.Controls.Add(this.lblPrimaNetaAnteriorSuplementos);
            this.Controls.Add(this.txtPrimaTotalSuplementos);
            this.Controls.Add(this.lblPrimaTotalSuplementos);
            this.Controls.Add(this.txtPorcientoComision);
            this.Controls.Add(this.lblPorcientoComision);
            this.Controls.Add(this.txtConsorcio);
            this.Controls.Add(this.lblConsorcio);
            this.Controls.Add(this.txtPrimaNetaAnterior);
            this.Controls.Add(this.lblPrimaNetaAnterior);
            this.Controls.Add(this.txtPrimaTotal);
            this.Controls.Add(this.lblComisionesHeader);
            this.Controls.Add(this.lblImpuestosHeader);
            this.Controls.Add(this.lblPrimasHeader);
            this.Controls.Add(this.marco3D6);
            this.Controls.Add(this.cbxEstadoCobro);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cbxACobrarPor);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cbxFormaCobro);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbxFormaPago);
            this.Controls.Add(this.lbEstado);
            this.Controls.Add(this.barra2);
            this.Controls.Add(this.barra1);
            this.Controls.Add(this.marco3D2);
            this.Controls.Add(this.ctrlSeleccionUsuarios1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dtFechaVencimiento);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dtFechaEfecto);
            this.Controls.Add(this.lbBaja);
            this.Controls.Add(this.dtFechaAlta);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.marco3D1);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtRamo);
            this.Controls.Add(this.lblGrupo);
            this.Controls.Add(this.txtDescripcionVencimiento);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.marco3D4);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNumPoliza);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumRecibo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.marco3D7);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.marco3D8);
            this.Controls.Add(this.marco3D10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmEditarCobroPoliza";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cobro";
            this.Load += new System.EventHandler(this.frmEditarCobroPoliza_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaEfecto.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaEfecto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
