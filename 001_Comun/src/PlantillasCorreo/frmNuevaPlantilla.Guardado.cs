/*
 * Saves the edited mail template and accepts files dropped on the mail area as attachments. On OK
 * the editor content becomes an HTML body plus attachments, then either a new template is created
 * or the loaded one is updated; dropped files join the emailer's attachment list, which the save
 * passes on.
 */
using System;
using System.Windows.Forms;
using Comun;
using Modelo;
using Modelo.Entidades;
using Comun.AppContext;
using Comun.Auxiliar;
using Controles.IxraLix;

namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : LorreVik
    {
		private async void btnOK_Click(object sender, EventArgs e) 
        {
			var exporter = new DevEditor.RichEditMailMessageExporterNoEmbedded((txtFirma.RichEdit)); 
			var mensaje = exporter.ExportToHtmlNoEmbedded(false);
			var cuerpo = mensaje.cuerpo;
			var adjuntos = mensaje.adjuntos;
			
			if (string.IsNullOrEmpty(txtGrupo.Text))
            {
				MessageBoxHelper.ShowInfo("Debe seleccionar un grupo de destino.");
				return;
			}

			// A null template means create, and the service's result is stored in the field.
			if (plantilla == null) 
            {
				plantilla = await servicioCorreo.crearPlantilla(instancia, txtNombre.Text, cmbPermisos.SelectedIndex == 0 ? -1 : ((OperadorLogin)operador).CodOpe, cuerpo, grupo, txtAsunto.Text, adjuntos, emailer, AppContext.AppContext.GraphContext);
			} else 
            {				
				plantilla.nombre = txtNombre.Text;
				plantilla.asunto = txtAsunto.Text;			
				plantilla.grupo = grupo;
				plantilla.texto = cuerpo;
				// Index 0 stores -1 instead of the current operator's code.
				plantilla.operador = cmbPermisos.SelectedIndex == 0 ? -1 : ((OperadorLogin)operador).CodOpe;
				await servicioCorreo.actualizarPlantilla(instancia, plantilla, adjuntos, emailer, AppContext.AppContext.GraphContext);
			};				
			// Set only after the awaited save finishes, marking the dialog as accepted.
			DialogResult = DialogResult.OK;
		}
        private void DivCorreo_DragDrop(object sender, DragEventArgs e)
        {
            bareaMensaje.OculatrBarra();

            var data = e.Data;

            Attachment attach;
            if (emailer != null && data != null)
            {
                if (Emailer.pudoCargar(data, out attach))
                    emailer.adjuntos.Add(attach);
            }
            // Runs even when nothing was loaded, so the attachment display is refreshed on every
            // drop.
            MostrarAdjuntos();
        }
    }
}
