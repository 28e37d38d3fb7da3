/*
 * A DevExpress SimpleButton, marked obsolete, that forces a fixed skin, accepts mnemonics with Alt
 * alone, and can show a small "new" badge over its top-right corner. Turning TieneIconoNuevo on
 * attaches event handlers. The badge PictureBox is created lazily on the first paint, and only
 * when the button sits in a FlowLayoutPanel. It is added to that panel's parent so it can overlap
 * the panel's edge. Later hover, visibility and location events swap its image, show or hide it,
 * and move it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using System.Drawing;

namespace Controles.IxraLix
{
    [Obsolete("Utilizar DaltaVia_WinForms")]
    public class DaltaVia:SimpleButton
    {
        /// <summary>
        /// Stays null until the first paint inside a FlowLayoutPanel creates it, so every handler
        /// checks it before use.
        /// </summary>
        public PictureBox PctNuevo
        {
            get;
            internal set;
        }

        /// <summary>
        /// Set once the badge exists and is placed; it stops repeated Paint events from creating
        /// more badges and guards the VisibleChanged handler wired in InitializeComponent.
        /// </summary>
        private bool initialized
        {
            get;
            set;
        }

        private bool tieneIconoNuevo = false;
        [System.ComponentModel.DefaultValue(false)]
        public bool TieneIconoNuevo
        {
            get { return tieneIconoNuevo; }
            // Each assignment of true attaches another full set of handlers; assigning false only
            // clears the flag and leaves attached handlers in place.
            set
            {
                tieneIconoNuevo = value;
                if (value)
                {
                    MouseEnter += (object sender, EventArgs e) =>
                    {
                        if (PctNuevo != null) PctNuevo.Image = Controles.Properties.Resources.nuevo_grisclaro;
                    };
                    MouseLeave += (object sender, EventArgs e) =>
                    {
                        if (PctNuevo != null) PctNuevo.Image = Controles.Properties.Resources.nuevo_2;
                    };
                    this.VisibleChanged += (object sender, EventArgs e) =>
                    {
                        if (PctNuevo != null)
                        {
                            PctNuevo.Visible = this.Visible;
                        }
                    };
                    this.LocationChanged += (object sender, EventArgs e) => {
                        if (PctNuevo != null)
                        {
                            // A FlowLayoutPanel reflow changes Location, and the badge does not
                            // follow by itself, so it is moved here.
                            if (Parent != null && Parent.GetType() == typeof(FlowLayoutPanel))
                            {
                                ReubicarIconoNuevo();
                            }
                        }
                    };
                    
                    this.Paint += (object sender, PaintEventArgs e) =>
                        {
                            if (!initialized)
                            {
                                // Parent is read without a null check, so the button must already
                                // be parented when it first paints.
                                if (Parent.GetType() == typeof(FlowLayoutPanel))
                                {
                                    PctNuevo = new PictureBox()
                                    {
                                        Size = new Size(15, 15),
                                        Image = Controles.Properties.Resources.nuevo_2,
                                        Name = "pctNuevo" + this.Name,
                                        BackColor = Color.Transparent
                                    };
                                    // Adding the badge to the grandparent keeps it out of the flow
                                    // layout and lets it extend past the panel bounds;
                                    // BringToFront keeps it above the panel.
                                    Parent.Parent.Controls.Add(PctNuevo);
                                    PctNuevo.BringToFront();
                                    initialized = true;
                                    ReubicarIconoNuevo();
                                }
                            }
                        };
                }
                
            }
        }

        private void ReubicarIconoNuevo()
        {
            Point location = Point.Empty;
            if (Parent.Parent != null)
            {
                // Maps the button's top-left from panel coordinates through screen coordinates
                // into the grandparent's. For example, a button at (10,20) in a border-less panel
                // at (100,50) gives (110,70); with Width 75 the badge lands at (175,65).
                location = Parent.Parent.PointToClient(Parent.PointToScreen(this.Location));
                location = new Point(location.X + this.Width - 10,location.Y - 5);
                PctNuevo.Location = location;
            }
            
        }

        /// <summary>
        /// Unlike DaltaVia_WinForms, this requires Alt alone. Alt+Shift returns false.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (ModifierKeys == Keys.Alt)
                return base.ProcessMnemonic(charCode);
            else
                return false;
        }

        IContainer components = null;
        public DaltaVia()
        {
            initialized = false;
            // The skin name set below only applies because UseDefaultLookAndFeel is then turned
            // off.
            InitializeComponent();

            Appearance.Options.UseTextOptions = true;
            LookAndFeel.SkinName = "WelleToBotones";
            LookAndFeel.UseDefaultLookAndFeel = false;
        }

        private void DaltaVia_VisibleChanged(object sender, EventArgs e)
        {
            if (initialized) PctNuevo.Visible = this.Visible;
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
            this.VisibleChanged += DaltaVia_VisibleChanged;
            this.ResumeLayout(false);

        }
    }
}
