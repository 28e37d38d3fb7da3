/*
 * An image box that reroutes mouse input by edition mode: in any mode other than Normal, mouse
 * down, move and up go only to the OnEdition events, and in Normal they go to the base ImageBox
 * handlers. The mode, the calibration flag and the measurement list are plain properties set by
 * callers. Control returns the box itself for IPictureBox users.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Controles.Images.ImageView;

namespace Controles.Images.Edition
{
    public class EditableImageBox : ImageBox, IPictureBox
    {

        private bool calibrated = false;
        /// <summary>
        /// Stays null until a list is assigned, and the getter returns it as is.
        /// </summary>
        private List<MeassureInfo> meassures;
        /// <summary>
        /// Starting in Normal means mouse input reaches the base handlers until a caller changes
        /// the mode.
        /// </summary>
        private ImageEditionMode editionMode = ImageEditionMode.Normal;
        private System.ComponentModel.IContainer components = null;
        public event MouseEventHandler OnEditionMouseDown;
        public event MouseEventHandler OnEditionMouseMove;
        public event MouseEventHandler OnEditionMouseUp;

        public EditableImageBox()
        {
            InitializeComponent();

        }

        public Control Control
        {
            get { return this; }
        }

        public bool Calibrated
        {
            get { return calibrated; }
            set { calibrated = value; }
        }

        public List<MeassureInfo> Meassures
        {
            get { return meassures; }
            set { meassures = value; }
        }

        public ImageEditionMode EditionMode
        {
            get { return editionMode; }
            set { editionMode = value; }
        }

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // In edition modes the base handler is skipped entirely, so its mouse behaviour does
            // not run.
            if (EditionMode != ImageEditionMode.Normal)
            {
                // With no subscriber the event is simply dropped.
                if (OnEditionMouseDown != null) OnEditionMouseDown(this, e);
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (EditionMode != ImageEditionMode.Normal)
            {
                if (OnEditionMouseMove != null) OnEditionMouseMove(this, e);
            }
            else
            {
                base.OnMouseMove(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (EditionMode != ImageEditionMode.Normal)
            {
                if (OnEditionMouseUp != null) OnEditionMouseUp(this, e);
            }
            else
            {
                base.OnMouseUp(e);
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
        /// <summary>
        /// Creates the container that Dispose releases when disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
