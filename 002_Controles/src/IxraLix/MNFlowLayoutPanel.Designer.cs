using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    public class MNFlowLayoutPanel : FlowLayoutPanel, IAnchoAutoAjustable
    {
        [DefaultValue(false)]
        public bool AutoAjustarAnchoCampos
        {
            get { return _autoAjustarAnchoCampos; }
            set
            {
                this.Resize -= this.AjustarCampos;

                if (value == true)
                    this.Resize += this.AjustarCampos;

                _autoAjustarAnchoCampos = value;
            }
        }
        bool _autoAjustarAnchoCampos = false;

        [DefaultValue(1)]
        public int NumeroColumnas { get; set; } = 1;

        [DefaultValue(3)]
        public int MargenCampos { get; set; } = 3;

        [DefaultValue(1)]
        public int ColumnasQueOcupa { get; set; } = 1;

        private System.ComponentModel.IContainer components = null;

        public MNFlowLayoutPanel()
        {
            InitializeComponent();
        }

        public void AjustarCampos(Object sender, EventArgs e)
        {
            int anchoNuevoContenedor = this.Width - this.Padding.Horizontal - NumeroColumnas * 2 * MargenCampos;
            int anchoNuevoCampo = anchoNuevoContenedor / NumeroColumnas;

            foreach (var item in this.Controls)
            {
                var control = item as IAnchoAutoAjustable;
                if (control != null)
                {
                    if(control.Margin.Left != MargenCampos || control.Margin.Right != MargenCampos)
                        control.Margin = new Padding(MargenCampos, control.Margin.Top, MargenCampos, control.Margin.Bottom);

                    int columnasControl = Math.Min(Math.Max(control.ColumnasQueOcupa, 1), NumeroColumnas);
                    int anchoControl;
                    
                    anchoControl = columnasControl * anchoNuevoCampo;
                    anchoControl += 2 * (columnasControl - 1) * MargenCampos;

                    control.Width = anchoControl;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.White;
            this.ResumeLayout(false);
        }

        #region IAnchoAutoAjustable

        int IAnchoAutoAjustable.Width { get => this.Width; set => this.Width = value; }
        Padding IAnchoAutoAjustable.Margin { get => this.Margin; set => this.Margin = value; }
        
        #endregion
    }

}
