/*
 * Dialog for creating or editing a counter: the user names it and ticks which date fields of a tab
 * it counts. The date candidates are the tab's values in column 0. They are shown in a
 * CheckedListBox in the same order as the fechas list, and GuardarDato relies on that index match.
 * Saving writes one persoCampos in column 2 with the ticked ids joined into info. The campo is
 * created or updated depending on whether an id above zero was passed in. CalcularValorIndicador
 * works on its own: it counts how many of a given set of fields have a value.
 */
namespace Comun.Pestañas.FechasClave
{
    using Modelo.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Alta o modificación de un contador de la pestaña: cuenta cuántas de las fechas elegidas tienen
    /// valor. info guarda los ids de esas fechas, "id1|id2|".
    /// </summary>
    public class FrmEditarContador : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Each id is followed by the separator, trailing one included, so ids 3 and 7 give "3|7|".
        /// </summary>
        private const char SEPARADOR_INFO = '|';
        /// <summary>
        /// Counters are stored in column 2, while the dates they count are read from column 0.
        /// </summary>
        private const int COLUMNA_CONTADORES = 2;

        protected string instancia = Comun.AppContext.AppContext.instancia;
        protected int numEmpresa = Comun.AppContext.AppContext.numEmpresa;

        private bool esModifica;
        private long codigo;
        private persoPestanas pestaña;
        private List<persoCampos> fechas;
        private int orden;
        public int idCampo;

        private TextBox txtNombreIndicador;
        private CheckedListBox lstFechas;
        private Button btnAceptar;
        private Button btnCancelar;

        public FrmEditarContador(persoPestanas pestaña, long codigo, int orden) : this(pestaña, codigo, 0, null, null, orden)
        {
        }

        public FrmEditarContador(persoPestanas pestaña, long codigo, int idCampo, string etiqueta, string info, int orden)
        {
            this.pestaña = pestaña;
            this.codigo = codigo;
            this.idCampo = idCampo;
            // An id above zero means the campo already exists; the short constructor passes 0, so
            // it always creates.
            this.esModifica = idCampo > 0;
            this.orden = orden;

            this.InitializeComponent();

            if (!string.IsNullOrEmpty(etiqueta))
                this.txtNombreIndicador.Text = etiqueta;

            this.InicializarFechas(info);
        }

        private void InicializarFechas(string info)
        {
            // Splitting "3|7|" leaves an extra empty element after the last separator, and it
            // matches no fecha id.
            List<string> marcadas = string.IsNullOrEmpty(info) ? new List<string>() : info.Split(SEPARADOR_INFO).ToList();

            this.fechas = Modelo.Factorias.Servicios.ServicioPerso
                .ObtenerPersoValores(this.instancia, this.numEmpresa, this.pestaña, this.codigo)
                .Where(x => x.columna == 0)
                .ToList();

            // Items are added in fechas order, so item i always corresponds to fechas[i].
            foreach (persoCampos fecha in this.fechas)
                this.lstFechas.Items.Add(fecha.etiqueta, marcadas.Contains(fecha.id.ToString()));
        }

        /// <summary>
        /// Número de las fechas indicadas (ids) que tienen valor.
        /// </summary>
        public static int CalcularValorIndicador(int idCampo, long codigo, List<persoCampos> fechas, List<int> ids)
        {
            // Example: fechas with ids 1, 2, 3 and values "a", "", "b", and ids {1, 2}: only id 1
            // is listed and has a value, so the result is 1.
            return fechas.Count(x => ids.Contains(x.id) && !string.IsNullOrEmpty(x.valor));
        }

        private void GuardarDato()
        {
            string info = "";
            // Walks the list by index and relies on the item order set in InicializarFechas.
            for (int i = 0; i < this.lstFechas.Items.Count; i++)
                if (this.lstFechas.GetItemChecked(i))
                    info += this.fechas[i].id + SEPARADOR_INFO.ToString();

            var nuevoCampo = new persoCampos();
            nuevoCampo.id = this.idCampo;
            nuevoCampo.columna = COLUMNA_CONTADORES;
            nuevoCampo.etiqueta = this.txtNombreIndicador.Text;
            nuevoCampo.idPestana = this.pestaña.id;
            nuevoCampo.tipoCampo = 0;
            nuevoCampo.visualizar = 1;
            nuevoCampo.info = info;
            nuevoCampo.orden = this.orden;

            if (this.esModifica)
                Modelo.Factorias.Servicios.ServicioPerso.ActualizarCampo(this.instancia, nuevoCampo);
            else
                this.idCampo = Modelo.Factorias.Servicios.ServicioPerso.CrearCampo(this.instancia, nuevoCampo);

            // Setting DialogResult on a modal form closes it; the service calls come first, so an
            // exception there leaves the dialog open.
            this.DialogResult = DialogResult.OK;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.GuardarDato();
        }

        private void InitializeComponent()
        {
            Label lblNombre = new Label();
            Label lblFechas = new Label();
            this.txtNombreIndicador = new TextBox();
            this.lstFechas = new CheckedListBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            lblNombre.AutoSize = true;
            lblNombre.Location = new Point(12, 15);
            lblNombre.Text = "Nombre";
            // 
            // txtNombreIndicador
            // 
            this.txtNombreIndicador.Location = new Point(12, 32);
            this.txtNombreIndicador.Name = "txtNombreIndicador";
            this.txtNombreIndicador.Size = new Size(360, 20);
            // 
            // lblFechas
            // 
            lblFechas.AutoSize = true;
            lblFechas.Location = new Point(12, 62);
            lblFechas.Text = "Fechas que cuenta";
            // 
            // lstFechas
            // 
            this.lstFechas.CheckOnClick = true;
            this.lstFechas.Location = new Point(12, 79);
            this.lstFechas.Name = "lstFechas";
            this.lstFechas.Size = new Size(360, 139);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(216, 230);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(297, 230);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // FrmEditarContador
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(384, 267);
            this.Controls.Add(lblNombre);
            this.Controls.Add(this.txtNombreIndicador);
            this.Controls.Add(lblFechas);
            this.Controls.Add(this.lstFechas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditarContador";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Contador";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
