using Controles.IxraLix;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    public class MNComboBoxImage : Controles.IxraLix.MNComboBox
    {
        public ComboCollectionImage<ComboBoxItemImage> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        private ComboCollectionImage<ComboBoxItemImage> _items;

        private System.ComponentModel.IContainer components = null;

        public MNComboBoxImage()
        {
            InitializeComponent();
            IniciarComboImagen();
        }

        public MNComboBoxImage(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            IniciarComboImagen();
        }

        public void IniciarComboImagen()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawVariable;
            DrawItem += new DrawItemEventHandler(ComboBoxDrawItemEvent);
            MeasureItem += new MeasureItemEventHandler(ComboBox1_MeasureItem);
        }

        protected override ControlCollection CreateControlsInstance()
        {
            _items = new ComboCollectionImage<ComboBoxItemImage> { ItemsBase = base.Items };
            _items.UpdateItems += UpdateItems;
            return base.CreateControlsInstance();
        }

        private void UpdateItems(object sender, EventArgs e)
        {
        }

        private void ComboBox1_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            using (var g = CreateGraphics())
            {
                var maxWidth = 0;
                // get max width of items
                foreach (var s in (from object element in Items.ItemsBase select (int) g.MeasureString(element.ToString(), Font).Width).Where(width => width > maxWidth))
                {
                    maxWidth = s;
                }
                DropDownWidth = maxWidth + 20;
            }
        }

        private void ComboBoxDrawItemEvent(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index != -1)
            {
                var item = Items[e.Index];
                e.Graphics.DrawImage(item.Image, e.Bounds.X + 3, e.Bounds.Y - 2, ItemHeight, ItemHeight);
                e.Graphics.DrawString(Items[e.Index].Value.ToString(), Font, new SolidBrush(e.ForeColor), new RectangleF(e.Bounds.X + ItemHeight + 3, e.Bounds.Y, DropDownWidth, ItemHeight));
            }
            e.DrawFocusRectangle();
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
            this.ResumeLayout(false);
        }
    }
}
