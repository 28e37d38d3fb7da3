/*
 * Edits a client's default series in one field whose button opens a series picker dialog.
 * Inicializar stores the instance, company and client, hooks the button and loads the client's
 * value. CargarDatos then hooks text changes, so typing also opens the picker, and GuardarDatos
 * writes the field text back into the client.
 */
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Facturas.Paneles
{
    public partial class pnlConfigSerie : UserControl
    {
        #region Privados
        config _configuracion;
        string _instancia;
        int _numEmpresa;
        clientes cliente;
        #endregion

        public pnlConfigSerie()
        {
            InitializeComponent();
        }

        public void Inicializar(string instancia, int numEmpresa, config config, clientes cliente)
        {
            _configuracion = config;
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            this.cliente = cliente;

            txtSerie.CampoBoton.Click += txtSerie_Click;
            CargarDatos(cliente);
        }

        public void CargarDatos(clientes cliente)
        {
            // With a null client nothing is loaded and text changes stay unhooked.
            if(cliente == null) return;

            txtSerie.Text = cliente.SerieDefecto;
            
            txtSerie.CampoAutoCompletado.TextChanged += txtSerie_TextChanged;
        }

        public void GuardarDatos(clientes cliente)
        {
            if(cliente == null) return;

            cliente.SerieDefecto = txtSerie.Text;
        }

        private void txtSerie_Click(object sender, EventArgs e)
        {
            // Unhooked while the chosen series is written so that change cannot call this handler
            // again; it is hooked back whether or not the dialog returned OK.
            txtSerie.CampoAutoCompletado.TextChanged -= txtSerie_TextChanged;
            var frm = new Forms.frmSeleccionarSerie(_instancia, _numEmpresa);
            if (frm.ShowDialog() == DialogResult.OK) txtSerie.Text = frm.Serie;
            txtSerie.CampoAutoCompletado.TextChanged += txtSerie_TextChanged;
        }

        private void txtSerie_TextChanged(object sender, EventArgs e)
        {
            txtSerie_Click(sender, e);
        }
    }
}
