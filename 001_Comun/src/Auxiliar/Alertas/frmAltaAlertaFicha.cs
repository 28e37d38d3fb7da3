/*
 * Edits the alert flag and alert text of one record and saves it through the matching service when
 * Aceptar is pressed. The record is a client, a case file, or a lawyer, procurator, opposing party
 * or collaborator. Each public constructor chains to the private one, which stores the connection
 * data and builds the controls, and then fills the checkbox and text from the record. At most one
 * of cliente, expediente or fichero is set, and the click handler picks the update to call from
 * that. The checkbox enables the text box, which starts disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Activa o quita la alerta de una ficha de cliente, de un expediente o de un fichero (abogado, procurador, contrario, colaborador) (balerta, textoalerta) y la guarda.
    /// </summary>
    public class frmAltaAlertaFicha : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Connection data passed on to every search and update call.
        /// </summary>
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly config configuracion;
        private readonly clientes cliente;
        private readonly expedien expediente;
        /// <summary>
        /// Holds the record loaded by the fichero constructor; its runtime type selects the update
        /// service in btnAceptar_Click.
        /// </summary>
        private readonly object fichero;

        private CheckBox chkAlerta;
        private TextBox txtAlerta;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmAltaAlertaFicha(string instancia, int numEmpresa, config configuracion, clientes cliente, ServicioClientes.tipoCliente tipoCliente)
            : this(instancia, numEmpresa, configuracion)
        {
            this.cliente = cliente;
            // The title uses the label configured for the client type rather than a fixed word.
            Text = "Alerta de " + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false);
            // Only a balerta of 1 counts as checked. Setting Checked raises CheckedChanged, which
            // InitializeComponent has already wired in the chained constructor, so a record with
            // an active alert opens with its text box enabled.
            chkAlerta.Checked = cliente.balerta == 1;
            txtAlerta.Text = cliente.textoalerta;
        }

        public frmAltaAlertaFicha(string instancia, int numEmpresa, config configuracion, expedien expediente)
            : this(instancia, numEmpresa, configuracion)
        {
            this.expediente = expediente;
            Text = "Alerta del expediente";
            chkAlerta.Checked = expediente.balerta == 1;
            txtAlerta.Text = expediente.textoalerta;
        }

        public frmAltaAlertaFicha(string instancia, int numEmpresa, config configuracion, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipoFichero, int icodigo)
            : this(instancia, numEmpresa, configuracion)
        {
            Text = "Alerta de " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(tipoFichero, false);
            // Loads the record by code for the chosen type. A type outside these four leaves
            // fichero null, so Aceptar then saves nothing.
            switch (tipoFichero)
            {
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados:
                    Modelo.abogados abogado = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, icodigo);
                    fichero = abogado;
                    chkAlerta.Checked = abogado.balerta == 1;
                    txtAlerta.Text = abogado.textoalerta;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                    Modelo.procurad procurador = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, icodigo);
                    fichero = procurador;
                    chkAlerta.Checked = procurador.balerta == 1;
                    txtAlerta.Text = procurador.textoalerta;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios:
                    Modelo.cliecont contrario = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, icodigo);
                    fichero = contrario;
                    chkAlerta.Checked = contrario.balerta == 1;
                    txtAlerta.Text = contrario.textoalerta;
                    break;
                case Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores:
                    colabora colaborador = Modelo.Factorias.Servicios.ServicioColaboradores.buscarColaborador(instancia, numEmpresa, icodigo);
                    fichero = colaborador;
                    chkAlerta.Checked = colaborador.balerta == 1;
                    txtAlerta.Text = colaborador.textoalerta;
                    break;
            }
        }

        /// <summary>
        /// Runs before each public constructor's body, so the controls exist when those bodies set
        /// the checkbox and text.
        /// </summary>
        private frmAltaAlertaFicha(string instancia, int numEmpresa, config configuracion)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The checkbox state becomes 1 or 0 as a short.
            short balerta = (short)(chkAlerta.Checked ? 1 : 0);
            // The text is saved even when the alert is off, so unchecking keeps the written text
            // in the record.
            if (cliente != null)
            {
                cliente.balerta = balerta;
                cliente.textoalerta = txtAlerta.Text;
                Modelo.Factorias.Servicios.ServicioClientes.actualizarCliente(instancia, numEmpresa, cliente);
            }
            else if (expediente != null)
            {
                expediente.balerta = balerta;
                expediente.textoalerta = txtAlerta.Text;
                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, expediente);
            }
            else if (fichero is Modelo.abogados abogado)
            {
                abogado.balerta = balerta;
                abogado.textoalerta = txtAlerta.Text;
                Modelo.Factorias.Servicios.ServicioAbogados.actualizarAbogado(instancia, numEmpresa, abogado);
            }
            else if (fichero is Modelo.procurad procurador)
            {
                procurador.balerta = balerta;
                procurador.textoalerta = txtAlerta.Text;
                Modelo.Factorias.Servicios.ServicioProcuradores.actualizarProcurador(instancia, numEmpresa, procurador);
            }
            else if (fichero is Modelo.cliecont contrario)
            {
                contrario.balerta = balerta;
                contrario.textoalerta = txtAlerta.Text;
                Modelo.Factorias.Servicios.ServicioContrarios.actualizarContrario(instancia, numEmpresa, contrario);
            }
            else if (fichero is colabora colaborador)
            {
                colaborador.balerta = balerta;
                colaborador.textoalerta = txtAlerta.Text;
                Modelo.Factorias.Servicios.ServicioColaboradores.actualizarColaborador(instancia, numEmpresa, colaborador);
            }
            // OK is set in code here because btnAceptar has no DialogResult of its own; Cancelar
            // closes with Cancel and saves nothing.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void chkAlerta_CheckedChanged(object sender, EventArgs e)
        {
            // The text can be edited only while the alert is on, but it is not cleared when the
            // alert is turned off.
            txtAlerta.Enabled = chkAlerta.Checked;
        }

        private void InitializeComponent()
        {
            chkAlerta = new CheckBox();
            txtAlerta = new TextBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();
            // 
            // chkAlerta
            // 
            chkAlerta.AutoSize = true;
            chkAlerta.Location = new Point(12, 12);
            chkAlerta.Name = "chkAlerta";
            chkAlerta.Size = new Size(170, 17);
            chkAlerta.TabIndex = 0;
            chkAlerta.Text = "Mostrar alerta al abrir la ficha";
            chkAlerta.CheckedChanged += new EventHandler(chkAlerta_CheckedChanged);
            // 
            // txtAlerta
            // 
            txtAlerta.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtAlerta.Enabled = false;
            txtAlerta.Location = new Point(12, 36);
            txtAlerta.Multiline = true;
            txtAlerta.Name = "txtAlerta";
            txtAlerta.ScrollBars = ScrollBars.Vertical;
            txtAlerta.Size = new Size(410, 126);
            txtAlerta.TabIndex = 1;
            // 
            // btnAceptar
            // 
            btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAceptar.Location = new Point(266, 172);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(75, 27);
            btnAceptar.TabIndex = 2;
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(347, 172);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(75, 27);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "Cancelar";
            // 
            // frmAltaAlertaFicha
            // 
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(434, 211);
            Controls.Add(chkAlerta);
            Controls.Add(txtAlerta);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAltaAlertaFicha";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
