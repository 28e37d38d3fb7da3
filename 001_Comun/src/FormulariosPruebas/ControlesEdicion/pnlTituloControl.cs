/*
 * The title row for an editor block: a title text field, an optional dropdown of field types, and
 * delete, up and down icons. The icons pass ControlPadre to ControladorEdicion, so nothing happens
 * until a parent block is assigned. The dropdown is filled or hidden at load, based on
 * MostrarCampoTipo.
 */
using Controles;
using Controles.IxraLix;
using Modelo.Conversores;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Modelo.Servicios.ServicioPruebasForms;

namespace Comun.FormulariosPruebas.ControlesEdicion
{
    public partial class pnlTituloControl : UserControl
    {
        public pnlTituloControl()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public string Titulo
        {
            get => mnTitulo.Text;
            set => mnTitulo.Text = value;
        }

        [Browsable(false)]
        [DefaultValue(ServicioPruebasForms.TipoCampoPrueba.Texto)]
        public ServicioPruebasForms.TipoCampoPrueba Tipo
        { 
            // When the dropdown was never filled, because MostrarCampoTipo was false at load, this
            // returns Texto in place of reading an empty list.
            get => (mnTipo.CampoCombo.Items.Count > 0) ? (ServicioPruebasForms.TipoCampoPrueba)mnTipo.CampoCombo.SelectedValue : ServicioPruebasForms.TipoCampoPrueba.Texto;
            set => mnTipo.CampoCombo.SelectedValue = value;
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool MostrarCampoTipo { get; set; }

        [Browsable(false)]
        [DefaultValue(null)]
        public Control ControlPadre { get; set; }

        private void Inicializar()
        {
            if(MostrarCampoTipo)
            {
                mnTipo.CampoCombo.AsignarEnumDataSource<ServicioPruebasForms.TipoCampoPrueba>();
                mnTipo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            } else
            {
                // This widens the title to end where the dropdown ended; with the designer values,
                // 416 + 162 - 20 = 558 pixels.
                mnTitulo.Width = mnTipo.Location.X + mnTipo.Width - mnTitulo.Location.X;
                mnTipo.Visible = false;
            }
        }

        private void pnlTituloControl_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        private void pbEliminar_Click(object sender, EventArgs e)
        {
            if (ControlPadre != null) ControladorEdicion.EliminarControl(ControlPadre);
        }

        private void pbSubir_Click(object sender, EventArgs e)
        {
            // The up arrow passes -1 and the down arrow passes +1 to MoverControl.
            if (ControlPadre != null) ControladorEdicion.MoverControl(ControlPadre, -1);
        }

        private void pbBajar_Click(object sender, EventArgs e)
        {
            if (ControlPadre != null) ControladorEdicion.MoverControl(ControlPadre, 1);
        }
    }
}
