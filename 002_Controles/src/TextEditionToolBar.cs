/*
 * Provides a floating DevExpress ribbon mini-toolbar for editing a text style: font family, size,
 * background and foreground color, bold/italic/underline, and left/center/right alignment. One
 * static instance is kept and rebuilt whenever a different parent control is requested. The static
 * Show method loads a TextStyle into the controls and displays the toolbar at a point, and Style
 * reads the controls back into a new TextStyle. User edits raise FontChanged, except while
 * loadStyle is filling the controls, so a listener can react by reading Style.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting.Export.Html;
using System.Drawing;

namespace Controles
{
    public class TextEditionToolBar
    {
        DevExpress.XtraBars.Ribbon.RibbonControl RibbonControl1;
        DevExpress.XtraBars.Ribbon.RibbonMiniToolbar rtb;
        DevExpress.XtraBars.BarEditItem barEditFontSize;
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxFontSize;
        DevExpress.XtraBars.BarEditItem barEditFontFamilies;
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxFontFamilies;
        DevExpress.XtraBars.BarEditItem barEditBackColor;
        DevExpress.XtraEditors.Repository.RepositoryItemColorEdit cbxBackColor;
        DevExpress.XtraBars.BarEditItem barEditForeColor;
        DevExpress.XtraEditors.Repository.RepositoryItemColorEdit cbxForeColor;
 
        /// <summary>
        /// The single shared instance; GetToolBar disposes it and replaces it when asked for a
        /// different parent.
        /// </summary>
        private static TextEditionToolBar toolbar = null;
 
        /// <summary>
        /// Set by Show to the parent control most recently passed in.
        /// </summary>
        public  static Control Parent = null;
 
        /// <summary>
        /// True only while loadStyle writes values, so that the change events those writes trigger
        /// do not raise FontChanged.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Set to true by ShowToolbar and cleared by rtb_Hiding; IsOpen reports it.
        /// </summary>
        private bool visible = false;

        /// <summary>
        /// The control this instance was built for; GetToolBar compares against it to decide
        /// whether to reuse the instance.
        /// </summary>
        public Control ParentControl = null;

        public event EventHandler FontChanged = null;

        private DevExpress.XtraBars.BarCheckItem itemBold = null;
        private DevExpress.XtraBars.BarCheckItem itemItalic = null;
        private DevExpress.XtraBars.BarCheckItem itemUnderline = null;

        private DevExpress.XtraBars.BarCheckItem itemLeft = null;
        private DevExpress.XtraBars.BarCheckItem itemCenter = null;
        private DevExpress.XtraBars.BarCheckItem itemRight = null;

        /// <summary>
        /// Returns null until the first GetToolBar or Show call; after that, each read returns a
        /// fresh snapshot of the current control values.
        /// </summary>
        public static TextStyle Style
        {
            get{
                if (toolbar == null) return null;
                return toolbar.InternalStyle;
            }
        }

        /// <summary>
        /// Builds a new TextStyle on every read. The size goes through Convert.ToInt32, so the
        /// combo text "12" gives 12 and a null value gives 0. The colors are unboxed, so both color
        /// editors must hold a Color value or the cast throws.
        /// </summary>
        public TextStyle InternalStyle
        {
            get{
                TextStyle style = new TextStyle();
                style.Bold = itemBold.Checked;
                style.Italic = itemItalic.Checked;
                style.Underline = itemUnderline.Checked;

                style.FontFamily = (string)barEditFontFamilies.EditValue;
                style.Size = Convert.ToInt32(barEditFontSize.EditValue);
                style.BackColor = (System.Drawing.Color)barEditBackColor.EditValue;
                style.ForeColor = (System.Drawing.Color)barEditForeColor.EditValue;

                // Left is the fallback. Center is checked first, so if both Center and Right were
                // somehow checked the result would be Center.
                style.HAlign = HorizontalAlign.Left;
                if (itemCenter.Checked) style.HAlign = HorizontalAlign.Center;
                else if (itemRight.Checked) style.HAlign = HorizontalAlign.Right;

                return style;
            }
        }

        #region Eventos

        /// <summary>
        /// Each alignment handler checks its own item and clears the other two, so exactly one
        /// alignment stays checked. It then raises FontChanged.
        /// </summary>
        private void itemLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            itemLeft.Checked = true;
            itemRight.Checked = false;
            itemCenter.Checked = false;
            OnFontChanged();
        }

        private void itemRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            itemLeft.Checked = false;
            itemRight.Checked = true;
            itemCenter.Checked = false;
            OnFontChanged();
        }

        private void itemCenter_ItemClick(object sender, ItemClickEventArgs e)
        {
            itemLeft.Checked = false;
            itemRight.Checked = false;
            itemCenter.Checked = true;
            OnFontChanged();
        }

        /// <summary>
        /// Shared by the family, size and two color editors. It also fires when loadStyle assigns
        /// EditValue, and the loading flag suppresses those calls.
        /// </summary>
        private void barEdit_EditValueChanged(object sender, EventArgs e)
        {
            OnFontChanged();
        }

        /// <summary>
        /// Central place for raising FontChanged; it does nothing during loadStyle or when nobody
        /// is subscribed.
        /// </summary>
        private void OnFontChanged()
        {
            if (loading) return;
            if (FontChanged != null) FontChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// Used by bold, italic and underline. Their checked state is not read here but later,
        /// through InternalStyle.
        /// </summary>
        private void item_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnFontChanged();           
        }

        /// <summary>
        /// Runs whenever the mini-toolbar hides, including hides caused by CloseToolbar, so IsOpen
        /// turns false.
        /// </summary>
        private void rtb_Hiding(object sender, CancelEventArgs e)
        {
            visible = false;
        }
        #endregion

        #region Metodos

        /// <summary>
        /// Calling Show(a) twice reuses the same instance. Calling Show(b) afterwards hides and
        /// disposes a's toolbar and builds a new one for b, whose controls hold no style until
        /// loadStyle runs.
        /// </summary>
        public static TextEditionToolBar GetToolBar(Control parent)
        {
            if (toolbar == null || toolbar.ParentControl != parent)
            {
                if (toolbar != null) toolbar.ReleaseToolbar();
                toolbar = new TextEditionToolBar(parent);
            }
            return toolbar;
        }

        /// <summary>
        /// Hides the toolbar before disposing the mini-toolbar, the ribbon, the edit items and
        /// their repository editors.
        /// </summary>
        private void ReleaseToolbar()
        {
            CloseToolbar();
            rtb.Dispose();
            RibbonControl1.Dispose();
            barEditFontFamilies.Dispose();
            barEditFontSize.Dispose();
            barEditBackColor.Dispose();
            barEditForeColor.Dispose();
            cbxFontFamilies.Dispose();
            cbxFontSize.Dispose();
            cbxBackColor.Dispose();
            cbxForeColor.Dispose();
        }

        /// <summary>
        /// Records the parent, gets or rebuilds the instance for it, then loads the style and shows
        /// the toolbar.
        /// </summary>
        public static void Show(Control parent,Point location,TextStyle style)
        {
            Parent = parent;
            GetToolBar(parent).ShowToolbar(location, style);
        }

        /// <summary>
        /// Does nothing if no instance has been built yet; the visible flag is reset through the
        /// Hiding event.
        /// </summary>
        public static void Close()
        {
            if (toolbar != null) toolbar.CloseToolbar();
        }

        /// <summary>
        /// Returns false if no instance has been built yet.
        /// </summary>
        public static bool IsOpen()
        {
            if (toolbar != null) return toolbar.visible;
            return false;
        }

        /// <summary>
        /// Private, so instances come only from GetToolBar, which keeps the single shared instance
        /// consistent.
        /// </summary>
        private TextEditionToolBar(Control parent)
        {
            ParentControl = parent;
            InitComponents(parent);
        } 

        /// <summary>
        /// Creates every editor and check item, wires each one's change or click handler, and adds
        /// each to the mini-toolbar with its caption. The order is important: the ribbon must exist
        /// first, because its Manager is passed to each check item.
        /// </summary>
        private void InitComponents(Control parent)
        {
            this.RibbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();

            this.barEditFontFamilies = new DevExpress.XtraBars.BarEditItem();
            this.cbxFontFamilies = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditFontFamilies = new DevExpress.XtraBars.BarEditItem();
            this.cbxFontFamilies = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditFontSize = new DevExpress.XtraBars.BarEditItem();
            this.cbxFontSize = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barEditBackColor = new DevExpress.XtraBars.BarEditItem();
            this.cbxBackColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditForeColor = new DevExpress.XtraBars.BarEditItem();
            this.cbxForeColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();

            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl1)).BeginInit();

            this.RibbonControl1.ExpandCollapseItem.Id = 0;
            this.RibbonControl1.ExpandCollapseItem.Name = "";
            this.RibbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {this.RibbonControl1.ExpandCollapseItem});
            this.RibbonControl1.Location = new System.Drawing.Point(0, 1);
            this.RibbonControl1.MaxItemId = 1;
            this.RibbonControl1.Name = "RibbonControl1";
            this.RibbonControl1.Size = new System.Drawing.Size(1113, 142);
            // The ribbon is never added to a form here and stays invisible. It serves as the host
            // for the mini-toolbar and as the manager of the check items.
            this.RibbonControl1.Visible = false;

            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl1)).EndInit();

            // 
            // rtb
            // 
            this.rtb = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar();
            // Ties the mini-toolbar to the given parent control, which is why a different parent
            // requires a new instance.
            this.rtb.ParentControl = parent;
            this.rtb.Hiding += new System.ComponentModel.CancelEventHandler(this.rtb_Hiding);
            this.RibbonControl1.MiniToolbars.Add(this.rtb);
            // 
            // barEditFamilies
            // 
            this.barEditFontFamilies.Edit = this.cbxFontFamilies;
            this.barEditFontFamilies.Id = 6;
            this.barEditFontFamilies.Name = "barEditFontFamilies";
            this.barEditFontFamilies.Width = 120;
            this.barEditFontFamilies.EditValueChanged+=new EventHandler(barEdit_EditValueChanged);
            this.cbxFontFamilies.AutoHeight = false;
            this.cbxFontFamilies.Name = "cbxFontFamilies";
            // Fills the font list with the name of each installed font family.
            foreach (System.Drawing.FontFamily f in System.Drawing.FontFamily.Families)
                this.cbxFontFamilies.Items.Add(f.Name);
            
            this.rtb.ItemLinks.Add(this.barEditFontFamilies, "Fuente");
            // 
            // barEditSize
            // 
            this.barEditFontSize.Edit = this.cbxFontSize;
            this.barEditFontSize.Id = 7;
            this.barEditFontSize.Name = "barEditFontSize";
            this.barEditFontSize.EditValueChanged += new System.EventHandler(this.barEdit_EditValueChanged);
            this.cbxFontSize.AutoHeight = false;
            this.cbxFontSize.Name = "cbxFontSize";
            // Offers the even sizes from 8 to 38, which is 16 entries; 40 is excluded by the
            // strict comparison.
            for (int i = 8; i < 40; i += 2)
                this.cbxFontSize.Items.Add(i.ToString());

            this.rtb.ItemLinks.Add(this.barEditFontSize, "Tamaño");
            // 
            // barEditBackColor
            // 
            this.barEditBackColor.Edit = this.cbxBackColor;
            this.barEditBackColor.Id = 8;
            this.barEditBackColor.Name = "barEditBackColor";
            this.barEditBackColor.Width = 50;
            this.barEditBackColor.EditValueChanged += new System.EventHandler(this.barEdit_EditValueChanged);
            this.cbxBackColor.AutoHeight = false;
            this.cbxBackColor.Name = "cbxBackColor";

            this.rtb.ItemLinks.Add(this.barEditBackColor, "Color Fondo");
            // 
            // barEditForeColor
            // 
            this.barEditForeColor.Edit = this.cbxForeColor;
            this.barEditForeColor.Id = 8;
            this.barEditForeColor.Name = "barEditForeColor";
            this.barEditForeColor.Width = 50;
            this.barEditForeColor.EditValueChanged += new System.EventHandler(this.barEdit_EditValueChanged);
            this.cbxForeColor.AutoHeight = false;
            this.cbxForeColor.Name = "cbxForeColor";

            this.rtb.ItemLinks.Add(this.barEditForeColor, "Color Letra");
            // 
            // itemBold
            // 
            this.itemBold = new DevExpress.XtraBars.BarCheckItem(RibbonControl1.Manager);
            this.itemBold.Caption = "Negrita";
            this.itemBold.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.item_ItemClick);
            this.rtb.ItemLinks.Add(this.itemBold);
            // 
            // itemItalic
            //  
            this.itemItalic = new DevExpress.XtraBars.BarCheckItem(RibbonControl1.Manager);
            this.itemItalic.Caption = "Cursiva";
            this.itemItalic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.item_ItemClick);
            this.rtb.ItemLinks.Add(this.itemItalic);
            // 
            // itemUnderline
            // 
            this.itemUnderline = new DevExpress.XtraBars.BarCheckItem(RibbonControl1.Manager);
            this.itemUnderline.Caption = "Subrayado";
            this.itemUnderline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.item_ItemClick);
            this.rtb.ItemLinks.Add(this.itemUnderline);
            // 
            // itemLeft
            // 
            this.itemLeft = new DevExpress.XtraBars.BarCheckItem(RibbonControl1.Manager);
            this.itemLeft.Caption = "Izquierda";
            this.itemLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemLeft_ItemClick);
            this.rtb.ItemLinks.Add(this.itemLeft);
            // 
            // itemCenter
            // 
            this.itemCenter = new DevExpress.XtraBars.BarCheckItem(RibbonControl1.Manager);
            this.itemCenter.Caption = "Centrado";
            this.itemCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemCenter_ItemClick);
            this.rtb.ItemLinks.Add(this.itemCenter);
            // 
            // itemRight
            // 
            this.itemRight = new DevExpress.XtraBars.BarCheckItem(RibbonControl1.Manager);
            this.itemRight.Caption = "Derecha";
            this.itemRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.itemRight_ItemClick);
            this.rtb.ItemLinks.Add(this.itemRight);
        }

        /// <summary>
        /// Loads the style before showing, so the toolbar appears with those values, and marks it
        /// visible afterwards.
        /// </summary>
        public void ShowToolbar(Point location,TextStyle style)
        {
            loadStyle(style);
            rtb.Show(location);
            visible = true;
        }

        /// <summary>
        /// Hides the mini-toolbar if it exists, which fires rtb_Hiding.
        /// </summary>
        private void CloseToolbar()
        {
            if (rtb != null) rtb.Hide();
        }

        /// <summary>
        /// The style must not be null. All three alignment items are cleared first, then the one
        /// matching HAlign is checked. If HAlign matches none of the three cases, nothing stays
        /// checked and InternalStyle reports Left.
        /// </summary>
        private void loadStyle(TextStyle style)
        {
            loading = true;

            itemBold.Checked = style.Bold;
            itemItalic.Checked = style.Italic;
            itemUnderline.Checked = style.Underline;
            barEditFontSize.EditValue = style.Size;
            barEditFontFamilies.EditValue = style.FontFamily;
            barEditBackColor.EditValue = style.BackColor;
            barEditForeColor.EditValue = style.ForeColor;
            itemLeft.Checked = false;
            itemRight.Checked = false;
            itemCenter.Checked = false;
            switch (style.HAlign)
            {
                case HorizontalAlign.Left: itemLeft.Checked = true; break;
                case HorizontalAlign.Right: itemRight.Checked = true; break;
                case HorizontalAlign.Center: itemCenter.Checked = true; break;
            }
            // Turns change notifications back on, so later user edits raise FontChanged again.
            loading = false;
        }

        #endregion        
    }
}
