/*
 * Shows a modal list of X509 certificates and returns the one the user picks. On load it sets up
 * three columns and runs Modelo.Certificados.Certificados.ObtenerCertificados through a
 * ProgressForm. It then adds one row per certificate and keeps the certificate object in the row's
 * Tag. Accepting, by button or double-click, copies the selected row's Tag into
 * certificadoSeleccionado and returns DialogResult.OK. Cancelling closes the form and leaves that
 * property unset.
 */
using System;
using System.Windows.Forms;


using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;

namespace Comun.Certificados
{
    public class frmCertificados : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by the constructor and passed unchanged to ObtenerCertificados when the form
        /// loads.
        /// </summary>
        private bool mostrarTodosCertificados; // en lugar de solo los válidos y no caducados
        internal System.Windows.Forms.Button btnCancelar;
        internal System.Windows.Forms.Button btnAceptar;
        internal System.Windows.Forms.ListView lstCertificados;
        internal System.Windows.Forms.Label lblCertificadoRequerido;

        public X509Certificate2 certificadoSeleccionado { get; internal set; }

        public string TextoInformativo
        {
            get
            {
                return this.lblCertificadoRequerido.Text;
            }
            set
            {
                this.lblCertificadoRequerido.Text = value;
            }
        }
        public bool mostrarEnBarra
        {
            set
            {
                this.ShowInTaskbar = value;
            }
        }


        // Propiedad que contendrá la lista de certificados
        List<X509Certificate2> certificadosTarjeta = null;


        #region " Código generado por el Diseñador de Windows Forms "

        //Windows Forms reemplaza la llamada al método Dispose() por la declaración del método
        //para limpiar los recursos.
        protected override void Dispose(bool disposing)
        {
            if (disposing && !(components == null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCertificados));
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.lstCertificados = new System.Windows.Forms.ListView();
            this.lblCertificadoRequerido = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Image = global::Comun.Properties.Resources.salir_24x24;
            this.btnCancelar.Location = new System.Drawing.Point(281, 366);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 34);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = " &Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Image = ((System.Drawing.Image)(resources.GetObject("btnAceptar.Image")));
            this.btnAceptar.Location = new System.Drawing.Point(150, 366);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(100, 34);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // lstCertificados
            // 
            this.lstCertificados.HideSelection = false;
            this.lstCertificados.Location = new System.Drawing.Point(23, 69);
            this.lstCertificados.MultiSelect = false;
            this.lstCertificados.Name = "lstCertificados";
            this.lstCertificados.Size = new System.Drawing.Size(490, 281);
            this.lstCertificados.TabIndex = 5;
            this.lstCertificados.UseCompatibleStateImageBehavior = false;
            this.lstCertificados.View = System.Windows.Forms.View.Details;
            this.lstCertificados.DoubleClick += new System.EventHandler(this.lstCertificados_DoubleClick);
            // 
            // lblCertificadoRequerido
            // 
            this.lblCertificadoRequerido.Location = new System.Drawing.Point(43, 29);
            this.lblCertificadoRequerido.Name = "lblCertificadoRequerido";
            this.lblCertificadoRequerido.Size = new System.Drawing.Size(450, 18);
            this.lblCertificadoRequerido.TabIndex = 4;
            this.lblCertificadoRequerido.Text = "Para conectarse a Lexnet necesita proporcionar un certificado digital";
            this.lblCertificadoRequerido.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmCertificados
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(534, 419);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.lstCertificados);
            this.Controls.Add(this.lblCertificadoRequerido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCertificados";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selección de Certificado";
            this.Load += new System.EventHandler(this.frmCertificados_Load);
            this.ResumeLayout(false);
        }

        #endregion

        public frmCertificados(bool mostrarTodosCertificados)
        {
            //El Diseñador de Windows Forms requiere esta llamada.
            this.mostrarTodosCertificados = mostrarTodosCertificados;
            InitializeComponent();
        }

        /// <summary>
        /// DoWork handler for the progress dialog; it only stores the list, which
        /// frmCertificados_Load reads after ShowDialog returns OK.
        /// </summary>
        void AsyncCargarCertificados(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            certificadosTarjeta = Modelo.Certificados.Certificados.ObtenerCertificados(mostrarTodosCertificados);
        }

        private void frmCertificados_Load(object sender, System.EventArgs e)
        {
            TopMost = true;
            try
            {
                // Clearing columns and items first means the column set and row indices start from
                // zero each time Load runs.
                lstCertificados.Columns.Clear();
                lstCertificados.Items.Clear();
                lstCertificados.Columns.Add("Nombre", 250);
                lstCertificados.Columns.Add("Emitido Por", 125);
                lstCertificados.Columns.Add("Fecha de expiración", 110);

                ProgressForm fp = new ProgressForm("Cargando certificados...");
                fp.DoWork += AsyncCargarCertificados;
                // On any result other than OK the list stays empty, and certificadosTarjeta is
                // never iterated, since it may still be null.
                if (fp.ShowDialog() != DialogResult.OK)
                {
                    fp.ShowErrorMessage();
                    return;
                }
                // Matches the index of the row just added, because Items was cleared above and
                // rows are only appended.
                int i = 0;

                foreach (X509Certificate2 cert in certificadosTarjeta)
                {
                    // With false GetNameInfo reads the subject name; with true, on the next
                    // sub-item, it reads the issuer name.
                    lstCertificados.Items.Add(cert.GetNameInfo(X509NameType.SimpleName, false));
                    lstCertificados.Items[i].Tag = cert;
                    lstCertificados.Items[i].SubItems.Add(cert.GetNameInfo(X509NameType.SimpleName, true));
                    lstCertificados.Items[i].SubItems.Add(cert.NotAfter.ToString("dd/MM/yyyy"));

                    //Si el certificado está a punto de expirar (30 días antes), se muestra la fecha en rojo negrita
                    if (cert.NotAfter < DateTime.Today.AddDays(30))
                    {
                        // Without this the row's style overrides sub-item styles, and the red bold
                        // date would not show. For example, if today is 1 Jan and NotAfter is 20
                        // Jan, then 20 Jan < 31 Jan, so the date is highlighted; already expired
                        // certificates qualify too.
                        this.lstCertificados.Items[i].UseItemStyleForSubItems = false;
                        var subItm = this.lstCertificados.Items[i].SubItems[2];
                        subItm.ForeColor = System.Drawing.Color.Red;
                        subItm.Font = new System.Drawing.Font(subItm.Font, System.Drawing.FontStyle.Bold);
                    }
                    i++;
                }

                // Preselecting the first row lets Aceptar or Enter work without a click.
                if (lstCertificados.Items.Count > 0) lstCertificados.Items[0].Selected = true;
            }

            catch (Exception ex)
            {
                // Rows added before the exception stay in the list.
                Modelo.Logs.LogManager.RecordError(ex.ToString());
                MessageBox.Show("Ha ocurrido un error al obtener los certificados. Asegúrese de haber insertado correctamente la tarjeta en el lector.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAceptar_Click(object sender, System.EventArgs e)
        {
            if (lstCertificados.SelectedIndices.Count == 0)
            {
                MessageBox.Show(this, "Debe seleccionar un certificado de la lista", "Seleccione un certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                this.certificadoSeleccionado = (X509Certificate2)lstCertificados.SelectedItems[0].Tag;
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancelar_Click(object sender, System.EventArgs e)
        {
            // btnCancelar's DialogResult is already Cancel, so ShowDialog returns Cancel and
            // certificadoSeleccionado keeps its previous value.
            Close();
        }

        private void lstCertificados_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking goes through the same selection check as Aceptar.
            btnAceptar_Click(sender, e);
        }
    }
}
