/*
 * Part of the panel that shows an opportunity's general data. It declares the event delegates and
 * argument classes the panel uses, plus two static caches keyed by opportunity type.
 * CrearActuacionGasto and CrearTareaDesdeProducto read current values from the panel's fields
 * through ObtenerMNCampo and write new records through the Modelo.Factorias.Servicios services.
 * RecalcularIngresosTRCliente pushes the client's collected total into the TR summary and is
 * guarded by a flag so it does its work once. The designer section builds a one-second timer and a
 * flow panel docked at the top.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Comun.AppContext;

using Controles;

using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Logs;

namespace Comun.Oportunidades.Paneles
{
    public partial class pnlDatosGeneralesOportunidad : UserControl
    {
        #region Propiedades

        /// <summary>
        /// Static, so a single dictionary is shared by every instance of the panel. It starts as
        /// null and maps each opportunity type to a string-to-int table.
        /// </summary>
        private static Dictionary<Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad, Dictionary<string, int>> _DescripcionesAutocompletado = null;

        /// <summary>
        /// Static like the dictionary above: it holds one autocomplete string collection per
        /// opportunity type and starts as null.
        /// </summary>
        private static Dictionary<Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad, AutoCompleteStringCollection> _TextosBusquedaDescripcion = null;

        public delegate void TipoCambiadoEventHandler(object sender, TipoEventArg args);

        public class TipoEventArg : EventArgs
        {
            public string tipo { get; set; }
        }

        public delegate void RecalcularResumenEventHandler(object sender, RecalcularResumenEventArg e);

        /// <summary>
        /// The fields mix decimal and double, so handlers must convert before combining them.
        /// </summary>
        public class RecalcularResumenEventArg : EventArgs
        {
            public decimal dcto;
            public double importeCierre;
            public decimal unidades;
            public double prevision;
        }

        /// <summary>
        /// Besides the usual sender and args, it passes the name of the changed field and its
        /// pending date text as a string.
        /// </summary>
        public delegate void FechaModificadaEventHandler(object sender, EventArgs e, string campo, string valorTmpFecha);

        public delegate void ComponentesCambiadosEventHandler(object sender, EventArgs args);
        public delegate void IVACambiadoEventHandler(object sender, IVAEventArg args);


        public class IVAEventArg : EventArgs
        {
            public string cuentaIVA { get; set; }
        }

        public delegate void ProductoEventHandler(object sender, ProductoEventArg e);

        public class ProductoEventArg : EventArgs
        {
            public int codProducto { get; set; }
        }

        public delegate void ParentResizingHandler(object sender);

        public delegate void RecalcularEconomicoEventHandler(object sender, EventArgs args);


        #endregion

        #region Métodos
        /// <summary>
        /// A non-null iyear sends the actuation to a case, with codigo as inumexp. Without a year
        /// it goes to a client, with codigo as icodcli. For example, CrearActuacionGasto(15) builds
        /// a segcli with icodcli 15.
        /// </summary>
        private void CrearActuacionGasto(int codigo, int? iyear = null)
        {
            IActuacion objActu;

            if (iyear != null)
            {
                var exp = new segexp();
                exp.inumexp = codigo;
                exp.iyear = (int)iyear;
                objActu = exp;
            }
            else
            {
                var cli = new segcli();
                cli.icodcli = codigo;
                objActu = cli;
            }

            MNCampo campo = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.tActuacion);
            // Falls back to "Compra" when the field is missing or its value is null.
            objActu.sactuacion = Convert.ToString(campo?.Valor ?? "Compra"); // Valor por defecto qué escribir;

            // Notification, actuation and realization dates are all set to today.
            objActu.dfechanotificacion = objActu.dfechaact = DateTime.Today;
            objActu.tipo = "Gasto";
            objActu.acturealizada = 1;
            objActu.fecharealizacion = DateTime.Today;
            campo = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.cmbResponsable);
            // The cast to object lets ?? fall back to 0 when the field, its text editor or its
            // internal value is null.
            objActu.subusu = Convert.ToInt32((object)campo?.CampoTexto?.ValorInterno ?? 0); // Valor por defecto;
            objActu.tipohistotr = 2;

            // The runtime type chosen above decides which history service stores the record.
            if (objActu is segcli)
                Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, (segcli)objActu, AppContext.AppContext.ContextoUsu);
            else
                Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(_instancia, _numEmpresa, (segexp)objActu, AppContext.AppContext.ContextoUsu);
        }

        /// <summary>
        /// Debe actualizarse forzosamente el campo ingresos_reales de la TR del cliente
        /// </summary>
        private void RecalcularIngresosTRCliente()
        {
            // Once the flag is set, later calls return immediately.
            if (ingresosClienteRecalculados)
                return;

            try
            {
                // Reads the client's totals row. Only a parsable "totalCobrado" value triggers the
                // update, so if parsing fails nothing is written.
                DataRow totalIngresosReales = Modelo.Factorias.Servicios.ServicioCobros.obtenerTotalPrevisionesCliente(_instancia, _numEmpresa, ((IOpor)Oportunidad).icodcli, false, null);
                decimal ingresosReales;
                if (decimal.TryParse(totalIngresosReales["totalCobrado"].ToString(), out ingresosReales))
                {
                    Modelo.Factorias.Servicios.ServicioOporResumen.ActualizarIngresosRealesTR(_instancia, _numEmpresa, Oportunidad.icodopor, ingresosReales);
                }


            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The flag below is still set, so a failed
                // attempt is not retried.
                LogManager.RecordError(ex);
            }

            ingresosClienteRecalculados = true;
        }

        private void CrearTareaDesdeProducto(productos prod)
        {
            // A code of 0 means no current user, and creadopor and the fallback responsible then
            // stay unset.
            int icodusu = AppContext.AppContext.Codusu;
            var oportunidad = new oporcli();
            oportunidad.tipooportunidad = 1;
            ((IOpor)oportunidad).icodcli = icodcli;
            oportunidad.inumexp = Oportunidad.inumexp;
            oportunidad.iyear = Oportunidad.iyear;
            ((IOpor)oportunidad).dfecha = DateTime.Today;
            oportunidad.fechacreacion = DateTime.Now;

            MNCampo campo = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.dProxAccion);
            if (campo != null)
            {
                // An editor left at its MinValue counts as empty. The editor is then set to today
                // and the task keeps today's date. Otherwise the task takes the chosen date.
                if (campo.CampoFecha.DateTime == campo.CampoFecha.Properties.MinValue)
                    campo.CampoFecha.DateTime = DateTime.Today;
                else
                    ((IOpor)oportunidad).dfecha = campo.CampoFecha.DateTime;
            }

            if (icodusu != 0)
                oportunidad.creadopor = icodusu;

            oportunidad.tipo = prod.tipo;
            ((IOpor)oportunidad).oportunidad = prod.nombre;
            oportunidad.fuente = prod.fuente;
            oportunidad.etapa = prod.etapa;
            ((IOpor)oportunidad).referencia = prod.referencia;

            // With no product price, prevision keeps its default.
            if (prod.precio != null)
                ((IOpor)oportunidad).prevision = Convert.ToDouble(prod.precio.Value);

            // The responsible user is the product's subusu when it is non-null and non-zero.
            // Otherwise it is the current user when that code is non-zero, and otherwise it stays
            // unset.
            if (prod.subusu != null && prod.subusu != 0)
                ((IOpor)oportunidad).icodusu = prod.subusu.Value;
            else
            {
                if (icodusu != 0)
                    ((IOpor)oportunidad).icodusu = icodusu;
            }

            oportunidad.tiempoprev = prod.tiempoPrevisto;

            ((IOpor)oportunidad).referencia = prod.referencia;
            ((IOpor)oportunidad).importecierre = prod.precioventa;
            oportunidad.puntos = prod.puntos;

            oportunidad.tiempoprev = prod.tiempoPrevisto;

            if (prod.backcolor != null)
                oportunidad.backcolor = prod.backcolor.Value;

            oportunidad.ordenprioridad = prod.orden;

            // The returned id links each concept created below to this new task.
            int id = Modelo.Factorias.Servicios.ServicioOportunidades.crearOportunidadConId(_instancia, _numEmpresa, oportunidad);

            // Concepts are copied only when this configuration flag is on. A product with no
            // predefined rows adds nothing.
            if (_configuracion.bMostrarConceptosEnTareas)
            {
                var tabla = Modelo.Factorias.Servicios.ServicioOporPredefCuentas.obtenerCuentasOporPredef(_instancia, _numEmpresa, prod.icodproducto);
                if (tabla.Rows.Count > 0)
                {
                    foreach (DataRow fila in tabla.Rows)
                    {
                        oporPredefCuentas concepto = new oporPredefCuentas();
                        concepto = oporPredefCuentas.FromDataRow(fila);

                        var conceptoNuevo = new Modelo.Entidades.oporcuentas();
                        conceptoNuevo.icodopor = id;
                        ((IOpor)conceptoNuevo).dfecha = DateTime.Now;
                        ((IOpor)conceptoNuevo).oportunidad = concepto.sdescripcion;
                        ((IOpor)conceptoNuevo).unidades = concepto.unidades;
                        ((IOpor)conceptoNuevo).precio = concepto.fpreciounitario;
                        conceptoNuevo.dctolinea = concepto.dcto;
                        ((IOpor)conceptoNuevo).importecierre = concepto.total;
                        ((IOpor)conceptoNuevo).prevision = Convert.ToDouble(concepto.previsto);
                        // totaltarifa stays null when the concept has no total.
                        conceptoNuevo.totaltarifa = concepto.total != null ? (double)concepto.total.Value : (double?)null;

                        // The discount amount is units × unit price × discount percent / 100, and
                        // it is computed only when price and discount are both positive. For
                        // example, 2 units at 50 with 10 gives 2 × 50 × 10 / 100 = 10.
                        if (concepto.fpreciounitario != null && concepto.dcto != null && concepto.fpreciounitario > 0 && concepto.dcto > 0)
                            conceptoNuevo.totaldctoeuro = Convert.ToDouble(concepto.unidades) * Convert.ToDouble(concepto.fpreciounitario) * Convert.ToDouble(concepto.dcto) / 100;

                        conceptoNuevo.tipocuenta = concepto.tipocuenta;

                        // A null or empty account type defaults to "HONORARIO".
                        if (string.IsNullOrEmpty(conceptoNuevo.tipocuenta))
                            conceptoNuevo.tipocuenta = "HONORARIO";

                        conceptoNuevo.capituloconcepto = concepto.capituloconcepto;
                        conceptoNuevo.subcapitulo = concepto.subcapitulo;
                        ((IOpor)conceptoNuevo).icodcli = icodcli;

                        Modelo.Factorias.Servicios.ServicioOportunidades.crearConceptoOportunidad(_instancia, _numEmpresa, conceptoNuevo);
                    }
                }
            }
        }

        /// <summary>
        /// Metodo que devuelve el campo que debe mostrarse
        /// campo numOpor
        /// </summary>
        public MNCampo ObtenerCampoNumopor(Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipo)
        {
            // Each of the four handled types maps to its own numbering field, and any other type
            // throws.
            switch (tipo)
            {
                case Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidad:
                    return ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.NumOportunidad);
                case Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras:
                    return ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.NumCompra);
                case Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Servicio:
                    return ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.NumServicio);
                case Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Ventas:
                    return ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.NumVenta);
                default:
                    throw new Exception("Funcionalidad no implementada.");
            }
        }

        private void btnCambiarEconomico_Click(object sender, EventArgs e)
        {
            // Forwards the click with the same sender and args. Nothing happens when no handler is
            // attached.
            RecalcularEconomico?.Invoke(sender, e);
        }

        #endregion

        #region Diseñador

        /// <summary>
        /// Disposes the designer container before the base class releases the control.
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
        /// The timer fires timer1_Tick every 1000 ms once enabled. pnlDatos starts with zero height
        /// below the 6-pixel top padding, and the control itself is AutoSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.timer1 = new System.Windows.Forms.Timer();
            this.pnlDatos = new Controles.IxraLix.MNFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatos.Location = new System.Drawing.Point(0, 6);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(711, 0);
            this.pnlDatos.TabIndex = 0;
            // 
            // pnlDatosGeneralesOportunidad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlDatos);
            this.Name = "pnlDatosGeneralesOportunidad";
            this.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.Size = new System.Drawing.Size(711, 100);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
