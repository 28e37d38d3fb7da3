/*
 * Shows a summary of an expedien record in MNCampo fields, where each field's control name matches
 * an expedien property. cargarDatos fills the fields by reflection and GuardarDatos writes them
 * back the same way; fields hidden by configuration are neither loaded nor saved. The client field
 * works differently: it shows the client's name, and a double-click opens a selection dialog. The
 * chosen client is stored at once through the services and announced through ActuNotificador, and
 * recibirAvisoActualizacion reloads it from the store. inicializar must run before cargarDatos,
 * because the service calls read instancia and numEmpresa from contexto.
 */
using Controles;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Factorias = Modelo.Factorias;

namespace Comun.Expedientes.Paneles
{
    public partial class pnlDatosCombinados : UserControl, IActuNotificable
    {
        /// <summary>
        /// Record from the last load; its inumexp and iyear identify the expediente in every
        /// service call.
        /// </summary>
        private expedien expedien;
        private ContextoUsu contexto;
        /// <summary>
        /// Client code chosen in the dialog or reloaded after a notification; while null,
        /// GuardarDatos keeps the loaded record's code.
        /// </summary>
        private int? codclienteNewValue;
        private bool fInitialized = false;
        private bool creacionEnBloque;
        private String instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }

        public delegate void ParentResizingHandler(Object sender);
        public ParentResizingHandler ParentResizing;
        private ActuNotificador notificador;

        public bool CreacionEnBloque
        {
            get { return creacionEnBloque; }
            set
            {
                if (creacionEnBloque != value)
                {
                    creacionEnBloque = value;
                    // While bulk creation is on, the client field is disabled, so its double-click
                    // dialog cannot change the client.
                    codcliente.Enabled = !creacionEnBloque;
                }
            }
        }

        public pnlDatosCombinados()
        {
            InitializeComponent();
        }

        public void inicializar(ContextoUsu contexto, expedien expedien)
        {
            this.contexto = contexto;
            this.expedien = expedien;
            // Visibility must be set before loading, because cargarDatos and GuardarDatos skip
            // hidden fields.
            SetVisibilidadCampos(contexto.configuracion);
        }

        private void SetVisibilidadCampos(config configuracion)
        {
            // Only the value 1 shows the two location fields.
            sdirArq.Visible = configuracion.bverEmplaza == 1 ? true : false;
            spobArq.Visible = configuracion.bverEmplaza == 1 ? true : false;

            tiempototalccombi.Visible = porejecucioncccombi.Visible = configuracion.bVerProgresoProyecto;
        }

        /// <summary>
        /// Splits the flow panel's width into two columns after removing twice the right margin. At
        /// width 357, (357 - 40) / 2 = 158, so one column gives 158 and two columns give 316 + 8 =
        /// 324.
        /// </summary>
        private int calcularTamañoCampo(int proporcion)
        {
            const int pnlCamposMargenDer = 20;
            int tamañoCampo = (pnlFilasDatos.Width - pnlCamposMargenDer * 2) / 2;
            return proporcion == 2 ? (tamañoCampo * proporcion) + 8 : tamañoCampo * proporcion;
        }

        public void redimensionarPanel()
        {
            foreach (Control control in pnlFilasDatos.Controls)
            {
                // The cast assumes every child of pnlFilasDatos is an MNCampo.
                control.Width = calcularTamañoCampo(((MNCampo)control).ColumnasQueOcupa);
                control.Invalidate();
            }

            int alturaTotalMinima = 20;
            IEnumerable<Control> camposVisibles = pnlFilasDatos.Controls.OfType<Control>().Where(control => control.Visible);
            if (camposVisibles.Any())
            {
                // Minimum height is the bottom of the lowest visible field plus the header and 20.
                // For example, a field at Y 315 and 46 high with the 54-pixel header gives 315 +
                // 46 + 54 + 20 = 435.
                alturaTotalMinima = camposVisibles.Max(control => control.Location.Y + control.Height) + pnlCabecera.Height + 20;
            }
            this.MinimumSize = new System.Drawing.Size(MinimumSize.Width, alturaTotalMinima);

            // Lets the hosting container re-lay itself out with the new minimum size.
            ParentResizing?.Invoke(this);
        }

        public void cargarDatos(expedien expedien)
        {
            this.expedien = expedien;
            foreach (MNCampo campo in pnlFilasDatos.Controls)
            {
                if (!campo.Visible)
                    continue;
                // A field with no property of the same name still gets its event hookup, but no
                // value.
                PropertyInfo nombreCampo = expedien.GetType().GetProperty(campo.Name.ToString());
                inicializarCampos(campo);
                if (nombreCampo == null)
                    continue;

                object matchingValue = nombreCampo.GetValue(expedien, null);
                // For codcliente this sets the raw code; cargarDatosCalculados then replaces it
                // with the client's name.
                campo.Valor = matchingValue;
            }
            cargarDatosCalculados();
            redimensionarPanel();
            fInitialized = true;
        }
        public bool Initialized()
        {
            return fInitialized;
        }

        private void cargarDatosCalculados()
        {
            // A null codcliente compares false, so records without a client skip the lookup.
            if (expedien.codcliente > 0 && codcliente.Visible)
            {
                clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, expedien.codcliente.Value, true);
                if (cliente != null) codcliente.Valor = cliente.snombrecli;
            }
        }

        private void inicializarCampos(MNCampo campo)
        {
            switch (campo.Name)
            {
                case "codcliente":
                    campo.CampoTexto.DoubleClick += codcliente_DoubleClick;
                    break;
                default:
                    break;
            }
        }

        private void guardarDatosCalculados(MNCampo campo, expedien expediente)
        {
            switch (campo.Name)
            {
                case "codcliente":
                    // Falls back to the code of the record this panel loaded, not of the record
                    // passed in.
                    expediente.codcliente = codclienteNewValue ?? expedien.codcliente;
                    break;
                default:
                    break;
            }
        }

        public void GuardarDatos(Modelo.Entidades.expedien expediente)
        {
            // codcliente is read-only, but it is still saved through guardarDatosCalculados,
            // because its shown value is a name and not the code.
            List<string> camposDondeModificaSoloLectura = new List<string>() { "codcliente" };
            foreach (MNCampo campo in pnlFilasDatos.Controls)
            {
                if (!campo.Visible)
                    continue;

                if (campo.SoloLectura && !camposDondeModificaSoloLectura.Contains(campo.Name))
                    continue;

                PropertyInfo nombreCampo = expediente.GetType().GetProperty(campo.Name);
                if (nombreCampo != null)
                {
                    // Uses the underlying type so Convert.ChangeType converts to int rather than
                    // int?, which it cannot target.
                    var t = Nullable.GetUnderlyingType(nombreCampo.PropertyType) ?? nombreCampo.PropertyType;

                    object valor = campo.Valor;
                    object safeValue = null;
                    if (camposDondeModificaSoloLectura.Contains(campo.Name))
                        guardarDatosCalculados(campo, expediente);
                    else
                    {
                        // An empty string is stored as null instead of being converted.
                        if (valor is string)
                            safeValue = String.IsNullOrEmpty((string)campo.Valor) ? null : Convert.ChangeType((string)campo.Valor, t);
                        else
                            safeValue = (campo.Valor == null) ? null : Convert.ChangeType((object)campo.Valor, t);
                        nombreCampo.SetValue(expediente, safeValue, null);
                    }
                }
            }
        }

        private void codcliente_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFicha form = new frmSeleccionarFicha(contexto, default(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente), false, false, false))
            {
                DialogResult dr = form.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // A result of OK with no code, or with a code of zero or less, clears the
                    // client in the store.
                    codclienteNewValue = form.icodcliSeleccionado;
                    if (codclienteNewValue.HasValue && codclienteNewValue.Value > 0)
                    {
                        codcliente.Valor = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codclienteNewValue.Value, true).snombrecli;
                        // The change is written to the store right away, before any GuardarDatos
                        // call.
                        Factorias.Servicios.ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, this.expedien.inumexp, this.expedien.iyear, "codcliente", this.codclienteNewValue);
                        Factorias.Servicios.ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, this.expedien.inumexp, this.expedien.iyear, codclienteNewValue.Value, null, null, null, null, null, null, null, null, true, null);
                    }
                    else Factorias.Servicios.ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, this.expedien.inumexp, this.expedien.iyear, "codcliente", null);
                    // Notifies in both the set and the cleared case, so other panels reload their
                    // clients.
                    notificarAvisoActualizacion();
                }
            }
        }

        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Only "clientes" notices matter; the code is read back from the store instead of
            // trusting local state.
            if (tipoActualizacion == "clientes")
            {
                expedien.codcliente = ((int?)Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "codcliente"));
                if (expedien.codcliente.HasValue)
                {
                    codclienteNewValue = expedien.codcliente;
                    clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codclienteNewValue.Value, true);
                    // If the client lookup finds nothing, the numeric code is shown instead of a
                    // name.
                    codcliente.Valor = cliente != null ? cliente.snombrecli : codclienteNewValue.Value.ToString();
                }
                else
                {
                    codclienteNewValue = null;
                    codcliente.Valor = "";
                }
            }
        }
        public void notificarAvisoActualizacion()
        {
            // With no notifier set, nothing is announced.
            if (notificador != null) notificador.notificarAvisoActualizacion(this, "clientes");
        }
    }
}
