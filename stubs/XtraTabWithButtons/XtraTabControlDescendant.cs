// Stand-in for XtraTabWithButtons: a tab control that shows the selected page's visible header buttons at the right end of its header strip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;

namespace XtraTabWithButtons
{
    public class XtraTabControlDescendant : XtraTabControl
    {
        private readonly List<Button> botones = new List<Button>();

        protected override void OnTabPageAdded(XtraTabPage page)
        {
            base.OnTabPageAdded(page);
            OnTagPagesCollectionChanged(TabPages, new CollectionChangeEventArgs(CollectionChangeAction.Add, page));
            MostrarBotones();
        }

        protected virtual void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
        }

        protected override void RaiseSelectedPageChanged(TabPageChangedEventArgs e)
        {
            base.RaiseSelectedPageChanged(e);
            MostrarBotones();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            MostrarBotones();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            foreach (Button b in botones) b.Visible = Visible;
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            ColocarBotones();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ColocarBotones();
        }

        private void MostrarBotones()
        {
            QuitarBotones();
            XtraTabPageDescendant pagina = SelectedTabPage as XtraTabPageDescendant;
            if (pagina == null || Parent == null) return;

            foreach (CustomHeaderButton boton in pagina.CustomButtons)
            {
                if (!boton.Visible) continue;
                CustomHeaderButton pulsado = boton;
                Button b = new Button
                {
                    Text = boton.Caption,
                    Image = boton.Image,
                    Enabled = boton.Enabled,
                    FlatStyle = FlatStyle.Flat,
                    TabStop = false,
                    Visible = Visible
                };
                b.Click += (s, e) => pagina.PulsarBoton(pulsado);
                botones.Add(b);
                Parent.Controls.Add(b);
                b.BringToFront();
            }
            ColocarBotones();
        }

        private void ColocarBotones()
        {
            int alto = ItemSize.Height > 0 ? ItemSize.Height : Font.Height + 6;
            int x = Right - 2;
            for (int i = botones.Count - 1; i >= 0; i--)
            {
                Button b = botones[i];
                int ancho = string.IsNullOrEmpty(b.Text) ? alto : TextRenderer.MeasureText(b.Text, b.Font).Width + 10;
                x -= ancho;
                b.SetBounds(x, Top + 1, ancho, alto);
            }
        }

        private void QuitarBotones()
        {
            foreach (Button b in botones)
            {
                b.Parent?.Controls.Remove(b);
                b.Dispose();
            }
            botones.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) QuitarBotones();
            base.Dispose(disposing);
        }
    }
}
