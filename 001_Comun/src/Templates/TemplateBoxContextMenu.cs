/*
 * Builds and shows the right-click menu for one template section box, picking its items from the
 * section type and acting on each choice. The constructor fills the menu, wires the Click handlers
 * and then sets which image items are enabled from whether the box's image file exists. Image
 * actions cast the box to TemplateImageBox and text editing casts it to TemplateTextBox, so the
 * box passed in must match the section type. Removing the panel or the image goes through
 * TemplateDataManager before listeners or the box are updated. Display pops the menu up at the
 * current mouse position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Controles.Images.ImageView;
using Controles.Images.Auxiliar;

using Modelo.Entidades;
using Modelo.Servicios.ServicioGestorImagenes;
using Modelo.Gestor.Imagenes;

namespace Comun.Templates
{
	/**
	 * Context menu genérico para uso en las plantillas
	 */
	public class TemplateBoxContextMenu
	{
		/// <summary>
		/// Instance and company values, passed unchanged to the data and file adapter calls.
		/// </summary>
		private string instancia;
		private int numEmpresa;
		/// <summary>
		/// Zero when no client code was given. In menuImportar_Click it takes precedence over
		/// inumexp.
		/// </summary>
		private int icodcli;
		private int inumexp;
		/// <summary>
		/// Used only together with inumexp when building the file adapter.
		/// </summary>
		private int iyear;
		/// <summary>
		/// Box the menu belongs to. Display also casts it to Control to place the menu.
		/// </summary>
		public ITemplateBox box;

		/// <summary>
		/// Its TipoSeccion picks the menu items, and its id is used by the delete and update calls.
		/// </summary>
		private gesimagSeccion seccion;

		public event EventHandler ImageOpened;
		public event EventHandler TemplateBoxDeleted;
		public event ImageAddedEventHandler ImageAdded;

        /// <summary>
        /// Carries the chosen file name to ImageAdded listeners through OpenImageEventArgs.
        /// </summary>
        public delegate void ImageAddedEventHandler(object source, OpenImageEventArgs e);

		private ContextMenu contextMenu = new ContextMenu();

		/// <summary>
		/// Two separate separator items are needed because the image menu shows two separators at
		/// once.
		/// </summary>
		private MenuItem menuSep1 = new MenuItem("-");
		private MenuItem menuSep2 = new MenuItem("-");


		private MenuItem menuVerImagen = new MenuItem("Ver Imagen");
		private MenuItem menuTratarImagen = new MenuItem("Tratar Imagen");

        private MenuItem menuImportar = new MenuItem("Importar");

		private MenuItem menuBorrarPanel = new MenuItem("Borrar Panel");
		private MenuItem menuBorrarImagen = new MenuItem("Borrar Imagen");

        private MenuItem menuEditarTexto = new MenuItem("Editar");

		/**
		 * Constructor que crea el menu genérico
		 * Para poder hacer el Open de las imagenes puede recibir un codcliente o número de expediente o en su defecto, los dos valores se encuentran a cero
		 */
		public TemplateBoxContextMenu(string instancia, int numEmpresa, int? icodcli, int? inumexp, int? iyear, ITemplateBox box, gesimagSeccion seccion, bool showImages)
		{
			this.box = box;
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			// Nulls become zero, so later code can test for a value above zero to see which entity
			// is set.
			this.icodcli = icodcli.HasValue ? icodcli.Value : 0;
            this.inumexp = inumexp.HasValue ? inumexp.Value : 0;
			this.iyear = iyear.HasValue ? iyear.Value : 0;
			this.seccion = seccion;

            // A section of any type other than Imagen or Texto gets an empty menu, although the
            // handlers below are still attached.
            if (seccion.TipoSeccion == gesimagTipoSeccion.Imagen)
			{
				// MENÚ PARA LAS SECCIONES A LAS QUE SE LES PUEDE ASIGNAR UNA IMAGEN (VERSE, TRATARSE...)
				if (showImages)
				{
					contextMenu.MenuItems.AddRange(
						new MenuItem[] {	menuVerImagen,
                                            menuTratarImagen,
                                            menuSep1,
                                            menuImportar,
                                            menuSep2,
                                            menuBorrarImagen,
											menuBorrarPanel
                                        });
                }
                else
                {
                    // Without showImages only the delete-panel item is offered, so enabling the
                    // image items has no visible effect.
                    contextMenu.MenuItems.AddRange(
                        new MenuItem[] {	menuBorrarPanel
                                        });
                }
            }
            else if (seccion.TipoSeccion == gesimagTipoSeccion.Texto)
			{
                contextMenu.MenuItems.AddRange(
					new MenuItem[] {	menuEditarTexto,
                                        menuSep1,
										menuBorrarPanel
					                });
            }

            // Handlers are attached for every item, including items that were not added to this
            // menu.
            menuVerImagen.Click			    += new EventHandler(menuVerImagen_Click);
			menuTratarImagen.Click		    += new EventHandler(menuTratarImagen_Click);
            menuImportar.Click			    += new EventHandler(menuImportar_Click);
            menuBorrarPanel.Click		    += new EventHandler(menuBorrarPanel_Click);
            menuBorrarImagen.Click		    += new EventHandler(menuBorrarImagen_Click);
            menuEditarTexto.Click		    += new EventHandler(menuEditarTexto_Click);

            // Runs only here, so the enabled state reflects the image path as it was at
            // construction.
            activarItems();
		}

		/**
		 * Este método activa o desactiva las opciones del menú contextual dependiendo del estado en el que se encuentra la caja
		 * que lo ha generado. De esta forma las opciones de ver o borrar imagen, sólo se pueden seleccionar cuando la imagen
		 * esté seleccionada.
		 */
		private void activarItems()
		{
            // Text sections have no image items to enable.
            if (seccion.TipoSeccion != gesimagTipoSeccion.Imagen) return;

            TemplateImageBox imagebox = (TemplateImageBox)box;

			// The image must have a non-empty path whose file exists on disk. If the stored file
			// is gone, the view, treat and delete-image items are disabled.
			bool b = imagebox.ImagePath != null && imagebox.ImagePath != "" && File.Exists(imagebox.ImagePath);

			menuVerImagen.Enabled = b;
			menuTratarImagen.Enabled = b;
			menuBorrarImagen.Enabled = b;
			
		}

		// CARGAR IMAGEN Y MOSTRAR EN UN FORM
		private void menuVerImagen_Click(object sender, EventArgs e)
		{
			if (seccion.TipoSeccion != gesimagTipoSeccion.Imagen) return;

            TemplateImageBox imagebox = (TemplateImageBox)box;

			// Opens a modal 800x600 viewer, centred on screen and titled with the file name only.
			Form frm = new Form();
			frm.Size = new Size(800, 600);
			frm.Text = Path.GetFileName(imagebox.ImagePath);
			frm.ShowIcon = false;
			frm.ShowInTaskbar = false;
			frm.StartPosition = FormStartPosition.CenterScreen;
		
			ImageBox ib = new ImageBox();
			ib.Dock = DockStyle.Fill;
			ib.GridDisplayMode = ImageBoxGridDisplayMode.None;
			// Shows the box's in-memory Image rather than loading it again from ImagePath.
			ib.Image = imagebox.Image;

			frm.Controls.Add(ib);

			frm.ShowDialog();
		}

		// ABRIR FORM PROPIO PARA TRATAR IMÁGENES
		private void menuTratarImagen_Click(object sender, EventArgs e)
		{
			// Image treatment is handed entirely to listeners of ImageOpened.
			if (ImageOpened != null) ImageOpened(this, EventArgs.Empty);
		}

		// ABRIR SELECTOR DE ARCHIVOS PARA FIJAR LA IMAGEN
		private void menuImportar_Click(object sender, EventArgs e)
		{
			FilesAdapter adapter = null;
			// Client code wins over file number. If neither is above zero, the import stops before
			// any dialog opens.
			if (icodcli > 0) adapter = new ClienteFilesAdapter(instancia, numEmpresa, icodcli);
            else if (inumexp > 0) adapter = new ExpedienteFilesAdapter(instancia, numEmpresa, inumexp, iyear);
            else return;
			
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// Offers only the extensions listed in ImageFileManager.supportedExtensions.
			openFileDialog.Filter = ImageInfo.GetImageFilter(ImageFileManager.supportedExtensions);

            if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// SELECCIONAR CARPETA DE DESTINO
				frmImageInfo frm = new frmImageInfo(instancia, numEmpresa, openFileDialog.FileName, adapter);

				// After the second dialog is confirmed, the box and the ImageAdded listeners
				// receive the path read back from frm.FileName.
				if (frm.ShowDialog() == DialogResult.OK)
				{
					if (seccion.TipoSeccion != gesimagTipoSeccion.Imagen) return;
					
					TemplateImageBox imagebox = (TemplateImageBox)box;

					// Sets the bitmap and the path together, then invalidates the box so it
					// repaints with the new image.
					imagebox.Image = ImageHelper.ToImage(frm.FileName);
					imagebox.ImagePath = frm.FileName;
					imagebox.Invalidate();

					if (ImageAdded != null) ImageAdded(this, new OpenImageEventArgs(frm.FileName));
				}
			}
		}

		private void menuPropiedades_Click(object sender, EventArgs e)
		{
		}

		// ELIMINAR EL PANEL
		private void menuBorrarPanel_Click(object sender, EventArgs e)
		{
			// Only the No answer cancels. The section is deleted from storage before
			// TemplateBoxDeleted fires.
			if (MessageBox.Show("Desea eliminar el panel?", "Borrar panel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

			TemplateDataManager.eliminarSeccionPlantilla(instancia, numEmpresa, seccion.id);
			if (TemplateBoxDeleted != null) TemplateBoxDeleted(this, EventArgs.Empty);
		}

		// ELIMINAR LA IMAGEN DEL PANEL
		private void menuBorrarImagen_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Desea desasociar la imagen?", "Borrar imagen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

			// An empty path makes the stored valor for the section empty.
			TemplateDataManager.actualizarSeccionPlantilla(instancia, numEmpresa, seccion.id, "");

			if (seccion.TipoSeccion != gesimagTipoSeccion.Imagen) return;
			
			TemplateImageBox imagebox = (TemplateImageBox)box;

			// Clears both the image and the path, so the box shows empty after it repaints.
			imagebox.Image = null;
			imagebox.ImagePath = "";

			imagebox.Invalidate();
		}

		// COMENZAR EDICIÓN DEL TEXTO
		private void menuEditarTexto_Click(object sender, EventArgs e)
		{
			((TemplateTextBox)box).BeginEdit();
        }

		/// <summary>
		/// Converts the screen mouse position into the box's client coordinates, because
		/// ContextMenu.Show expects a point relative to the control.
		/// </summary>
		public void Display()
		{
			Control ctrl = (Control)box;
			Point location = Control.MousePosition;

			contextMenu.Show(ctrl, ctrl.PointToClient(location));

			// Processes pending window messages before control returns to the caller.
			Application.DoEvents();
		}
    }
}
