/*
 * Shows a read-only summary of a case record whose visible fields come from a per-case-type
 * configuration. Inicializar stores the record and its type and loads its summary data. It then
 * calls recargarInterfaz, which builds one MNCampo per visible, non-separator configured field
 * inside pnlFilasDatos. Three loaders then fill those fields in order: by reflection on the
 * record's properties, by custom values matched on a numeric Tag, and by computed or looked-up
 * values matched on the Tag text. A later loader overwrites an earlier one for the same field.
 * redimensionarPanel recalculates widths and the minimum height and then raises ParentResizing so
 * the host can re-layout.
 */
using Controles;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Comun.AppContext;
using MNStyle = Controles.IxraLix;

namespace Comun.Expedientes.Paneles
{
    public class pnlResumenPersonalizado : UserControl
    {
        Dictionary<VisualizacionFichaExp.IndicadoresFichaExp, MNStyle.MNIndicador> controlesIndicadores = new Dictionary<VisualizacionFichaExp.IndicadoresFichaExp, MNStyle.MNIndicador>();
        /// <summary>
        /// Field controls keyed by configuration id; recargarInterfaz clears and refills it on each
        /// rebuild.
        /// </summary>
        Dictionary<IdCampos, MNCampo> controles = new Dictionary<IdCampos, MNCampo>();
        Dictionary<VisualizacionFichaExp.IndicadoresFichaExp, IndicadorFicha> indicadores { get; set; }
        Modelo.Entidades.expedien expedien;
        Modelo.Entidades.tipoexp tipoExpedien;
        /// <summary>
        /// Per-case summary record, which may be null when none exists; the indicator cases in
        /// cargarDatosCalculados fall back to null or "" in that case.
        /// </summary>
        expedienteresumen expedienResumen;
        public delegate void CampoFichaHandler(MNCampo campo, object param);
        public delegate void ParentResizingHandler(object sender);
        /// <summary>
        /// Raised at the end of redimensionarPanel with this control as sender; having no
        /// subscriber is allowed because the call is null-conditional.
        /// </summary>
        public ParentResizingHandler ParentResizing;

        /// <summary>
        /// Static, so every instance shares it, and each call to recargarInterfaz replaces it.
        /// cargarDatos reads it, so it must be loaded before cargarDatos runs.
        /// </summary>
        public static Dictionary<IdCampos, CampoFicha> datosPersonalizados;

        bool verTimeReport;

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel pnlFilasDatos;
        private Panel pnlCabecera;
        private Label lblResumenPersonalizado;

        public pnlResumenPersonalizado()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The order matters: the interface must be rebuilt before the loaders run, because they
        /// only walk the controls that recargarInterfaz has just added to pnlFilasDatos.
        /// </summary>
        public void Inicializar(Modelo.Entidades.expedien expediente, Modelo.Entidades.tipoexp tipoExpediente)
        {
            this.expedien = expediente;
            this.tipoExpedien = tipoExpediente;
            // The summary record is looked up by case number and year.
            this.expedienResumen = Modelo.Factorias.Servicios.ServicioExpedientesResumen.buscarExpedienteresumen(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, this.expedien.inumexp, this.expedien.iyear);
            verTimeReport = Modelo.Factorias.Servicios.ServicioHistorial.TimeReportVisible(AppContext.AppContext.operador, AppContext.AppContext.configuracion);
            recargarInterfaz();
            this.cargarDatos();
            this.cargarDatosPerso();
            this.cargarDatosCalculados();
        }
        /// <summary>
        /// Writes custom field values into each control whose Tag parses as an integer field id.
        /// Controls with text tags such as "codcliente" are skipped here.
        /// </summary>
        void cargarDatosPerso()
        {
            // The custom values are keyed by number * 10000 + year; for example, case 25 of year
            // 2023 gives 252023.
            List<persoValores> personalizados = Modelo.Factorias.Servicios.ServicioPerso.ObtenerPersoValores(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, (long)(this.expedien.inumexp * 10000 + this.expedien.iyear)); 
            foreach (MNCampo control in this.pnlFilasDatos.Controls )
            {
                string valorPerso = string.Empty;
                // añadido campos personalizados
                int idCampo = -1;
                if (int.TryParse(Convert.ToString(control.Tag), out idCampo))
                {
                    List<Modelo.Entidades.persoValores> lsPerso = personalizados.Where(p => p.idCampo == idCampo).ToList();
                    if (lsPerso != null && lsPerso.Count > 0)
                    {
                        // With a single value, a date field gets it only if DateTime.TryParse
                        // succeeds; otherwise the control keeps whatever it already held. Other
                        // fields get the raw text.
                        if (lsPerso.Count == 1)
                        {
                            if (control.CampoFecha == null)
                                control.Valor = lsPerso[0].valor;
                            else
                            {
                                DateTime d;
                                if (DateTime.TryParse(lsPerso[0].valor, out d))
                                    control.Valor = d;
                            }
                        }
                        else
                        {
                            // With several values, each is appended to the control's current
                            // Valor, with ";" before every value except the first. valorPerso only
                            // tracks whether a value has been appended yet, and it starts empty
                            // for each control. For example, "A" and "B" append "A;B".
                            foreach (persoValores p in lsPerso)
                            {
                                control.Valor += (!string.IsNullOrEmpty(valorPerso) ? ";" + p.valor : p.valor);
                                valorPerso += p.valor;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Hides each control whose Name does not map to a key in datosPersonalizados. For each
        /// remaining visible control, it copies the public property of the record whose name
        /// exactly matches the control's Name (reflection lookup is case-sensitive).
        /// </summary>
        void cargarDatos()
        {
            foreach (MNCampo control in pnlFilasDatos.Controls)
            {
                if (!pnlResumenPersonalizado.datosPersonalizados.ContainsKey(VisualizacionFichaExp.ParseEnum<IdCampos>(control.Name)))
                    control.Visible = false;
                if (!control.Visible)
                    continue;
                PropertyInfo propierty = expedien.GetType().GetProperty(control.Name.ToString());
                // A field with no matching property keeps its value here; the later loaders may
                // fill it.
                if (propierty == null)
                {
                    continue;
                }
                var value = propierty.GetValue(expedien, null);
                control.Valor = value;
            }
        }
        /// <summary>
        /// Fills fields whose Tag names a code or a derived value. Each code is resolved to a
        /// display name through a service, and Valor is set to null when the code is missing, out
        /// of range or not found. The tags are matched with exact case, so "sdirarq" and "smuniArq"
        /// must match the configured field names as written.
        /// </summary>
        void cargarDatosCalculados()
        {
            foreach (MNCampo control in pnlFilasDatos.Controls)
            {
                switch (Convert.ToString(control.Tag))
                {
                    case "codcliente":
                        string cliente = null;
                        // The codes are nullable, so a null code fails the comparison and no
                        // lookup happens.
                        if (expedien.codcliente > 0)
                        {
                            Modelo.Entidades.clientes aux = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codcliente.Value, false);
                            if (aux != null) cliente = aux.snombrecli;
                        }
                        control.Valor = cliente;
                        break;
                    case "codcontrario":
                        string contrario = null;
                        if (expedien.codcontrario > 0)
                        {
                            cliecont aux = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codcontrario.Value);
                            if (aux != null) contrario = aux.snombreclicon;
                        }
                        control.Valor = contrario;
                        break;
                    case "codabopro":
                        string procurador = null;
                        // The procurador, abogado and colitigante codes accept 0 (> -1), unlike
                        // the cliente and juzgado codes, which need > 0.
                        if (expedien.codabopro > -1)
                        {
                            procurad aux = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codabopro.Value);
                            if (aux != null) procurador = aux.snombrepro;
                        }
                        control.Valor = procurador;
                        break;
                    case "codabocon":
                        string abogado = null;
                        if (expedien.codabocon > -1)
                        {
                            abogados aux = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codabocon.Value);
                            if (aux != null) abogado = aux.snombreabo;
                        }
                        control.Valor = abogado;
                        break;
                    case "codjuzga":
                        string juzgado = null;
                        if (expedien.codjuzga > 0)
                        {
                            Modelo.Entidades.juzgado aux = Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codjuzga.Value, false);
                            if (aux != null) juzgado = aux.juzgado1;
                        }
                        control.Valor = juzgado;
                        break;
                    // The NIG, the case number and the procedural phase each come from the
                    // record's main court, which is queried separately for each field. Valor is
                    // cleared first so that no earlier value remains when there is no court or no
                    // match.
                    case "nig":
                        control.Valor = null;
                        if (expedien.codjuzga > 0)
                        {
                            expjuzga aux = Modelo.Factorias.Servicios.ServicioExpedientes.buscarJuzgadoPrincipalExpediente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.inumexp, expedien.iyear);
                            if (aux != null)
                            {
                                control.Valor = aux.NIG;
                            }
                        }
                        break;
                    case "snumasunto":
                        control.Valor = null;
                        if (expedien.codjuzga > 0)
                        {
                            expjuzga aux = Modelo.Factorias.Servicios.ServicioExpedientes.buscarJuzgadoPrincipalExpediente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.inumexp, expedien.iyear);
                            if (aux != null)
                            {
                                control.Valor = aux.numasunto;
                            }
                        }
                        break;
                    case "codcontacto":
                        // Shows the "nombre" column of the first row returned for the case's
                        // contacts.
                        System.Data.DataTable contactos = Modelo.Factorias.Servicios.ServicioContactos.obtenerTop1ContactoDeExpediente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.inumexp, expedien.iyear);
                        if ((contactos != null) && (contactos.Rows.Count > 0))
                            control.Valor = contactos.Rows[0]["nombre"];
                        else
                            control.Valor = null;
                        break;
                    case "codcliotro":
                        string otroscliente = null;
                        if (expedien.codcliotro > 0)
                        {
                            Modelo.Entidades.clientes aux = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codcliotro.Value, true);
                            if (aux != null) otroscliente = aux.snombrecli;
                        }
                        control.Valor = otroscliente;
                        break;
                    case "codpropro":
                        string propro = null;
                        if (expedien.codpropro > -1)
                        {
                            abogados aux = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codpropro.Value);
                            if (aux != null) propro = aux.snombreabo;
                        }
                        control.Valor = propro;
                        break;
                    case "codprocon":
                        string procon = null;
                        if (expedien.codprocon > -1)
                        {
                            procurad aux = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codprocon.Value);
                            if (aux != null) procon = aux.snombrepro;
                        }
                        control.Valor = procon;
                        break;
                    case "codcolitiga":
                        string nombreColitiga = null;
                        if (expedien.codcolitiga > -1)
                        {
                            Modelo.Entidades.colitiga aux = Modelo.Factorias.Servicios.ServicioColitigantes.buscarColitiga(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.codcolitiga.Value);
                            if (aux != null) nombreColitiga = aux.snombrecol;
                        }
                        control.Valor = nombreColitiga;
                        break;
                    // The address fields are copied straight from the record without any lookup.
                    case "sdirarq":
                        control.Valor = expedien.sdirArq;
                        break;
                    case "smuniArq":
                        control.Valor = expedien.smuniArq;
                        break;
                    case "spaisArq":
                        control.Valor = expedien.spaisArq;
                        break;
                    case "spobarq":
                        control.Valor = expedien.spobArq;
                        break;
                    case "sprovArq":
                        control.Valor = expedien.sprovArq;
                        break;
                    case "scpArq":
                        control.Valor = expedien.scpArq;
                        break;

                    #region Indicadores
                    // The indicator fields read the summary record loaded in Inicializar.
                    case "indiFechaultimaactu":
                        control.Valor = expedienResumen != null ? expedienResumen.fechaUltimaActuacion : (DateTime?)null;
                        break;
                    case "indiDescripcionultimaactu":
                        control.Valor = expedienResumen != null ? expedienResumen.descripcionultimaactu : "";
                        break;
                    case "indiFechaproximaactu":
                        control.Valor = expedienResumen != null ? expedienResumen.fechaProximaActuacion : (DateTime?)null;
                        break;
                    case "indiDescripcionproximaactu":
                        control.Valor = expedienResumen != null ? expedienResumen.descripcionproximaactu : "";
                        break;

                    case "expfaseproc":
                        control.Valor = null;
                        if (expedien.codjuzga > 0)
                        {
                            expjuzga aux = Modelo.Factorias.Servicios.ServicioExpedientes.buscarJuzgadoPrincipalExpediente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, expedien.inumexp, expedien.iyear);
                            if (aux != null)
                            {
                                control.Valor = aux.faseproc;
                            }
                        }
                        break;
                    
                    // These fields are copied straight from the record's project date and cost
                    // properties.
                    case "expcostefinArq":
                        control.Valor = expedien.costefinArq;
                        break;
                    case "expfencargo":
                        control.Valor = expedien.fencargoArq;
                        break;
                    case "expfvisado":
                        control.Valor = expedien.fvisadoArq;
                        break;
                    case "expflicencia":
                        control.Valor = expedien.flicenciaArq;
                        break;
                    case "expfcomienzo":
                        control.Valor = expedien.finicioObraArq;
                        break;
                    case "expffinal":
                        control.Valor = expedien.ffinobraArq;
                        break;
                    case "expfcierre":
                        control.Valor = expedien.fcierreobraArq;
                        break;

                    #endregion Indicadores
                }
            }
        }
        /// <summary>
        /// Width is a quarter of the flow panel width times the number of columns; 2 columns get an
        /// extra 8 px. For example, a width of 357 gives 89 for 1 column, 186 for 2 and 356 for 4.
        /// Unlike calcularTamañoCampo, this does not subtract the side padding, so widths change
        /// after the first resize.
        /// </summary>
        int calcularWidthCampo(int proporcion)
        {
            int ancho = pnlFilasDatos.Width / 4;
            return proporcion == 2 ? ancho * proporcion + 8 : ancho * proporcion;
        }
        int calcularHeightCampo(int proporcion)
        {
            int alto = (pnlFilasDatos.Height - 22) / 6;
            return alto * proporcion;
        }
        /// <summary>
        /// Recomputes each field's width from ColumnasQueOcupa. It then raises the minimum height
        /// so that every visible field fits, keeping the current minimum width.
        /// </summary>
        public void redimensionarPanel()
        {
            foreach (Control control in pnlFilasDatos.Controls)
            {
                // The cast assumes that every child is an MNCampo, which holds because
                // recargarInterfaz only adds MNCampo controls.
                control.Width = calcularWidthCampo(((MNCampo)control).ColumnasQueOcupa);
                control.Invalidate();
            }
            // Refresh runs before positions are read, so the bottom-edge measurement reflects the
            // new widths.
            this.Refresh();

            int height = 20;
            // Control.Visible reads false while any parent is hidden, so a panel that is not shown
            // falls back to a height of 20.
            IEnumerable<Control> visibles = pnlFilasDatos.Controls.OfType<Control>().Where(c => c.Visible == true);
            if (visibles.Any())
                height = visibles.Max(control => control.Location.Y + control.Height) + pnlCabecera.Height + 20;

            this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, height);
            ParentResizing?.Invoke(this);
        }
        /// <summary>
        /// Rebuilds the field controls from the configuration loaded for the current operator and
        /// case type. Separators are skipped, and fields marked not visible get no control at all.
        /// </summary>
        void recargarInterfaz()
        {
            pnlFilasDatos.Controls.Clear();
            controles.Clear();
            datosPersonalizados = VisualizacionFichaExp.CargarConfiguracionCamposResumenPersonalizado(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.operador, AppContext.AppContext.configuracion, tipoExpedien);
            foreach (IdCampos id in datosPersonalizados.Keys)
            {
                CampoFicha c = datosPersonalizados[id];
                if (c.tipo == TipoCampo.Separador)
                    continue;
                if (controles.ContainsKey(id) && pnlFilasDatos.Controls.ContainsKey(id.ToString()))
                {
                    if (c.visible)
                        controles[id].SendToBack();
                    else
                        controles[id].Visible = false;
                }
                else if (c.visible)
                {
                    // Every created field is read-only and takes its label, type and border
                    // setting from the configuration.
                    MNCampo control = new MNCampo(c.etiqueta, c.tipo, Modelo.Configuracion.ObtenerConfiguracion.OcultarBordesFicha);
                    // A proportion of 0 is stored back as 1 in the shared configuration entry, so
                    // the field takes one column.
                    if (c.proporcion == 0)
                        c.proporcion = 1;
                    control.Width = calcularTamañoCampo(c.proporcion);
                    control.ColumnasQueOcupa = c.proporcion;
                    // Name holds the configuration id, which cargarDatos uses for the dictionary
                    // check and the reflection lookup. Tag holds the configured field name, which
                    // the other two loaders use.
                    control.Name = id.ToString();
                    control.Tag = c.nombreCampo;
                    control.Visible = c.visible;
                    control.SoloLectura = true;
                    controles[id] = control;
                    pnlFilasDatos.Controls.Add(control);
                    // SendToBack moves the new control to the end of the child collection, which
                    // the flow panel lays out in order, so fields appear in configuration order.
                    control.SendToBack();
                }
            }

        }
        /// <summary>
        /// This is the initial width: the 40 px of left and right padding is removed before
        /// dividing by 4. For example, a width of 357 gives (357 - 40) / 4 = 79, so a 2-column
        /// field is 79 * 2 + 8 = 166.
        /// </summary>
        int calcularTamañoCampo(int proporcion)
        {
            int ancho = (pnlFilasDatos.Width - 40) / 4;
            return proporcion == 2 ? ancho * proporcion + 8 : ancho * proporcion;
        }

        /// <summary>
        /// Disposes the designer container, if one was created, before the base control is
        /// disposed.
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
        /// Designer layout: a 54 px header docked at the top holds the title label, and the field
        /// panel fills the rest. The field panel has 20 px side padding, which calcularTamañoCampo
        /// subtracts, and 50 px top padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFilasDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.lblResumenPersonalizado = new System.Windows.Forms.Label();
            this.pnlCabecera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFilasDatos
            // 
            this.pnlFilasDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFilasDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilasDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlFilasDatos.Name = "pnlFilasDatos";
            this.pnlFilasDatos.Padding = new System.Windows.Forms.Padding(20, 50, 20, 0);
            this.pnlFilasDatos.Size = new System.Drawing.Size(357, 321);
            this.pnlFilasDatos.TabIndex = 0;
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCabecera.Controls.Add(this.lblResumenPersonalizado);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(357, 54);
            this.pnlCabecera.TabIndex = 14;
            // 
            // lblResumenPersonalizado
            // 
            this.lblResumenPersonalizado.AutoSize = true;
            this.lblResumenPersonalizado.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblResumenPersonalizado.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblResumenPersonalizado.Location = new System.Drawing.Point(5, 31);
            this.lblResumenPersonalizado.Name = "lblResumenPersonalizado";
            this.lblResumenPersonalizado.Size = new System.Drawing.Size(203, 20);
            this.lblResumenPersonalizado.TabIndex = 0;
            this.lblResumenPersonalizado.Tag = "Inf";
            this.lblResumenPersonalizado.Text = "Resumen Personalizado";
            this.lblResumenPersonalizado.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlResumenPersonalizado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCabecera);
            this.Controls.Add(this.pnlFilasDatos);
            this.Name = "pnlResumenPersonalizado";
            this.Size = new System.Drawing.Size(357, 321);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
