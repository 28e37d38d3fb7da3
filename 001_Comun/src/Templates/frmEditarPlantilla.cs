/*
 * Edits one template in a Windows Forms dialog. The constructor hands the instance, company number
 * and template id to the OuterTemplateBox. Then cargarPlantilla looks the template up and, when it
 * has icodcli or inumexp set, fills the thumbnail strip with that owner's image files. Toolbar
 * clicks and keyboard shortcuts are forwarded to the template box. The box's events flow back:
 * style changes update the toolbar, modifications mark the title, an added image reloads the
 * strip, and an opened image launches the image editor.
 */
using Comun.Templates;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Gestor.Imagenes;
using Modelo.Entidades;
using System.Drawing;
using Comun.Images.Edition;

namespace Comun.Templates
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarPlantilla : System.Windows.Forms.Form
    {
        private int idPlantilla;
        private string instancia;
        private int numEmpresa;
        private Controles.Images.ThumbBar.ThumbnailsSequence thumbBar;
        private System.Windows.Forms.Panel panelContent;
        private OuterTemplateBox templatePanel1;
        private Controles.Images.Edition.Controls.ActionBar toolbar;
        private string nombrePlantilla = "";

        private System.ComponentModel.IContainer components = null;

        public frmEditarPlantilla(string instancia, int numEmpresa, int idPlantilla)
        {

            this.InitializeComponent();

            this.idPlantilla = idPlantilla;
            this.numEmpresa = numEmpresa;
            this.instancia = instancia;
            // These must be assigned after InitializeComponent, which sets the panel's IdPlantilla
            // to 0 and instancia to null.
            templatePanel1.instancia = instancia;
            templatePanel1.numEmpresa = numEmpresa;
            templatePanel1.IdPlantilla = idPlantilla;

            // Runs last because it reads idPlantilla, numEmpresa and instancia.
            this.cargarPlantilla();
        }

        private void frmEditarPlantilla_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Yes saves and lets the form close, No closes and discards the changes, and Cancel
            // keeps the form open.
            if (templatePanel1.HasChanges)
            {
                var resultado = MessageBox.Show("Desea guardar los cambios realizados?", "Guardar plantilla", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (resultado == DialogResult.Yes)
                    templatePanel1.save();
                else if (resultado == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }


        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Several checks can match in one call, and none of them returns true. The result is
            // whatever the base implementation returns. Ctrl+S and Ctrl+G both save.
            if (keyData == (Keys.Z | Keys.Control))
                templatePanel1.undo();

            if (keyData == (Keys.Y | Keys.Control))
                templatePanel1.redo();

            if (keyData == (Keys.S | Keys.Control) || keyData == (Keys.G | Keys.Control))
                templatePanel1.save();

            // Arrow keys move through the thumbnails only while the strip is visible and focus is
            // on neither the strip nor one of its ThumbnailBox controls.
            if (keyData == (Keys.Right) && thumbBar.Visible && this.ActiveControl != thumbBar && !(this.ActiveControl is Controles.Images.ThumbBar.ThumbnailBox))
                thumbBar.MoveToNextThumbnail();

            if (keyData == (Keys.Left) && thumbBar.Visible && this.ActiveControl != thumbBar && !(this.ActiveControl is Controles.Images.ThumbBar.ThumbnailBox))
                thumbBar.MoveToPreviousThumbnail();

            // Delete goes to the template box whatever control has focus.
            if (keyData == (Keys.Delete))
                templatePanel1.delete();

            if (keyData == Keys.Escape)
                this.Close();

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void templatePanel1_ImageAdded(object sender, OpenImageEventArgs e)
        {
            // A full reload rebuilds the thumbnail strip so the new image shows up.
            this.cargarPlantilla();
        }

        private void templatePanel1_TemplateModified(object sender, EventArgs e)
        {
            // Gives, for example, "Plantillas - X *" while there are unsaved changes and
            // "Plantillas - X" once there are none.
            this.Text = nombrePlantilla + (templatePanel1.HasChanges ? " *" : "");
        }

        private void templatePanel1_ImageOpened(object source, OpenImageEventArgs e)
        {
            // Paths that are empty or point to a missing file are ignored; otherwise the editor
            // opens modally.
            if (string.IsNullOrEmpty(e.Path) || !System.IO.File.Exists(e.Path)) return;

            frmImageEdition frm = new frmImageEdition(e.Path);
            frm.ShowDialog();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolbar_Save(object sender, EventArgs e)
        {
            templatePanel1.save();
        }

        private void toolbar_Undo(object sender, EventArgs e)
        {
            templatePanel1.undo();
        }

        private void toolbar_Redo(object sender, EventArgs e)
        {
            templatePanel1.redo();
        }

        private void toolbar_Next(object sender, EventArgs e)
        {
            thumbBar.MoveToNextThumbnail();
        }

        private void toolbar_Previous(object sender, EventArgs e)
        {
            thumbBar.MoveToPreviousThumbnail();
        }

        private void toolbar_TextBox(object sender, EventArgs e)
        {
            templatePanel1.createTextBox();
        }

        private void toolbar_ImageBox(object sender, EventArgs e)
        {
            templatePanel1.createImageBox();
        }

        private void toolbar_ZoomIn(object sender, EventArgs e)
        {
            templatePanel1.zoomIn();
        }

        private void toolbar_ZoomOut(object sender, EventArgs e)
        {
            templatePanel1.zoomOut();
        }

        private void toolbar_TextStyleChanged(object sender, EventArgs e)
        {
            templatePanel1.setStyle(toolbar.TextStyle);
        }

        private void templatePanel1_TextStyleChanged(object source, TextStyleEventArgs e)
        {
            // Together with toolbar_TextStyleChanged, this keeps the toolbar and the selected box
            // on the same text style in both directions.
            toolbar.TextStyle = e.Style;
        }

        private void cargarPlantilla()
        {
            gesimagPlantilla plantilla = ServicioGestorImagenes.buscarPlantilla(instancia, numEmpresa, idPlantilla);
            // The base title is kept in nombrePlantilla so that templatePanel1_TemplateModified
            // can append the asterisk to it.
            this.Text = nombrePlantilla = "Plantillas - " + plantilla.descripcion;

            FilesAdapter filesAdapter = null;
            // icodcli wins over inumexp. The inumexp branch reads iyear.Value, so iyear must be
            // set whenever inumexp is.
            if (plantilla.icodcli.HasValue)
                filesAdapter = new ClienteFilesAdapter(instancia, numEmpresa, plantilla.icodcli.Value);
            else if (plantilla.inumexp.HasValue)
                filesAdapter = new ExpedienteFilesAdapter(instancia, numEmpresa, plantilla.inumexp.Value, plantilla.iyear.Value);
            else
            {
                // When there is no owner, the strip and the move buttons are hidden and the
                // content panel moves to the top. With the designer values, the panel goes from Y
                // 76 and height 630 to Y 0 and height 700. The Y check keeps a second call from
                // adding the strip's height again.
                toolbar.ShowMoveButtons = false;
                thumbBar.Visible = false;
                if (panelContent.Location.Y != 0)
                    panelContent.Height += thumbBar.Height;
                panelContent.Location = new Point(panelContent.Location.X, 0);
                return;
            }

            List<ImageData> imageFiles = ImageFileManager.getImageFiles(filesAdapter);

            // Keys are the ImageData objects and values their absolute paths. Dictionary.Add
            // throws if the same key appears twice.
            Dictionary<object, string> files = new Dictionary<object, string>();
            foreach (ImageData data in imageFiles)
                files.Add(data, data.AbsolutePath);

            // Stops any thumbnail generation still running and disposes of the old thumbnails
            // first, so that a reload replaces the set instead of mixing with it.
            thumbBar.StopThumbnailsGeneration();
            thumbBar.DisposeOfPreviousThumbnails();
            thumbBar.ShowThumbnails(files);
        }

        #region Código generado por el Diseñador de Windows Forms

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the thumbnail strip (70 high) sits at the top, and below it
        /// panelContent holds the toolbar docked at the top and the template box filling the rest.
        /// Every toolbar and template box event is wired here to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditarPlantilla));
            this.panelContent = new System.Windows.Forms.Panel();
            this.toolbar = new Controles.Images.Edition.Controls.ActionBar();
            this.thumbBar = new Controles.Images.ThumbBar.ThumbnailsSequence();

            this.templatePanel1 = new OuterTemplateBox();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContent.Controls.Add(this.templatePanel1);
            this.panelContent.Controls.Add(this.toolbar);
            this.panelContent.Location = new System.Drawing.Point(12, 76);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(766, 630);
            this.panelContent.TabIndex = 296;
            // 
            // toolbar
            // 
            this.toolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.ShowMoveButtons = true;
            this.toolbar.Size = new System.Drawing.Size(766, 35);
            this.toolbar.TabIndex = 293;
            this.toolbar.TemplateMode = true;
            this.toolbar.TextStyle = null;
            this.toolbar.Save += new System.EventHandler(this.toolbar_Save);

            this.toolbar.ZoomOut += new System.EventHandler(this.toolbar_ZoomOut);
            this.toolbar.Previous += new System.EventHandler(this.toolbar_Previous);
            this.toolbar.Redo += new System.EventHandler(this.toolbar_Redo);

            this.toolbar.TextBox += new System.EventHandler(this.toolbar_TextBox);
            this.toolbar.Undo += new System.EventHandler(this.toolbar_Undo);

            this.toolbar.ZoomIn += new System.EventHandler(this.toolbar_ZoomIn);
            this.toolbar.ImageBox += new System.EventHandler(this.toolbar_ImageBox);
            this.toolbar.Next += new System.EventHandler(this.toolbar_Next);
            this.toolbar.TextStyleChanged += new System.EventHandler(this.toolbar_TextStyleChanged);
            // 
            // thumbBar
            // 
            this.thumbBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thumbBar.CurrentThumbnail = null;
            this.thumbBar.InvalidImageThumbnail = ((System.Drawing.Image)(resources.GetObject("thumbBar.InvalidImageThumbnail")));
            this.thumbBar.LoadingImageThumbnail = ((System.Drawing.Image)(resources.GetObject("thumbBar.LoadingImageThumbnail")));
            this.thumbBar.Location = new System.Drawing.Point(12, 0);
            this.thumbBar.Name = "thumbBar";
            this.thumbBar.Size = new System.Drawing.Size(766, 70);
            this.thumbBar.TabIndex = 293;
            this.thumbBar.ThumbnailWidthAndHeight = 64;
            this.thumbBar.TooLargeImageThumbnail = ((System.Drawing.Image)(resources.GetObject("thumbBar.TooLargeImageThumbnail")));

            // 
            // templatePanel1
            // 
            this.templatePanel1.AutoScroll = true;
            this.templatePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.templatePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templatePanel1.IdPlantilla = 0;
            this.templatePanel1.instancia = null;
            this.templatePanel1.Location = new System.Drawing.Point(0, 35);
            this.templatePanel1.Name = "templatePanel1";
            this.templatePanel1.numEmpresa = 0;
            this.templatePanel1.ShowImages = false;
            this.templatePanel1.Size = new System.Drawing.Size(766, 595);
            this.templatePanel1.TabIndex = 294;
            this.templatePanel1.Zoom = 100;
            this.templatePanel1.ImageOpened += new OuterTemplateBox.OpenImageEventHandler(this.templatePanel1_ImageOpened);
            this.templatePanel1.TemplateModified += new System.EventHandler(this.templatePanel1_TemplateModified);
            this.templatePanel1.ImageAdded += new OuterTemplateBox.ImageAddedEventHandler(this.templatePanel1_ImageAdded);
            this.templatePanel1.TextStyleChanged += new OuterTemplateBox.TextStyleChangedEventHandler(this.templatePanel1_TextStyleChanged);

            // 
            // frmEditarPlantilla
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(790, 718);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.thumbBar);

            this.Name = "frmEditarPlantilla";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editar Plantilla";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarPlantilla_FormClosing);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
