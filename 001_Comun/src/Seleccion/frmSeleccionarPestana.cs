using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos;

namespace Comun
{
    /// <summary>
    /// Elige una pestaña de los honorarios predefinidos: IdPestanaSeleccionada es su id y IdIndiceSeleccionada su
    /// posición en la lista, que es el índice de grupo de los derechos (el que migra ServicioPredefinidos a cada pestaña).
    /// </summary>
    public partial class frmSeleccionarPestana : LorreVik
    {
        private readonly List<pestanasPredefinidas> pestanas;

        public int IdPestanaSeleccionada { get; private set; } = -1;
        public int IdIndiceSeleccionada { get; private set; } = -1;

        public frmSeleccionarPestana(string instancia, int numEmpresa)
        {
            InitializeComponent();
            pestanas = Modelo.Factorias.Servicios.ServicioPredefinidos.obtenerListaPestanasPredefinidas(instancia, numEmpresa, eTipoPredefinido.Honorarios);
            foreach (pestanasPredefinidas pestana in pestanas)
                lstPestanas.Items.Add(pestana.nombre);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (lstPestanas.SelectedIndex < 0) return;
            IdIndiceSeleccionada = lstPestanas.SelectedIndex;
            IdPestanaSeleccionada = pestanas[lstPestanas.SelectedIndex].id;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
