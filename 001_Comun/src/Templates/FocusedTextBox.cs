using System;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Templates
{
    /// <summary>
    /// Esta clase implementa un textbox que captura todos los mouseDowns en las sucesivas pulsaciones que se
    /// producen en la aplicación, mientras que capture el cursor, pone un force a true, que sirve para que el
    /// MouseCaptureChange sólo se produzca cuando se ha lanzado una excepción para "escapar" a esta. 
    /// Al liberar el capture, mira tb si está en su área y si no está lanza el evento OutsideClick
    /// </summary>
    public class FocusedTextBox : TextBox
    {

        #region Events

        public event EventHandler OutsideClick;

        #endregion

        /// <summary>
        /// While true, losing the mouse capture takes it straight back; it is only ever cleared, so
        /// after one outside click the box stops holding capture.
        /// </summary>
        private bool force = true;

        public FocusedTextBox()
        {
            InitializeComponent();
        }


        #region Override Methods

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            base.OnMouseCaptureChanged(e);

            // Retaking capture routes mouse downs anywhere in the application to this box, which
            // is how outside clicks are seen.
            if (force && !this.Capture) this.Capture = true;
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (!ClientRectangle.Contains(e.Location))
            {
                // force must be cleared before releasing Capture, otherwise OnMouseCaptureChanged
                // would grab it again.
                force = false;
                Capture = false;
                if (OutsideClick != null) OutsideClick(this, EventArgs.Empty);
            }

        }

        #endregion

        #region From VS.NET

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion
    }
}
