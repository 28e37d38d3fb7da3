/*
 * Manages the attachment list of an email template editor and inserts field macros into the
 * template text at the cursor. Each attachment is copied through servicioCorreo, registered
 * against the current template id and shown in lstAdjuntos. Each list item keeps its full local
 * path as its Name and an adjuntos record, with the stored id and file name, in its Tag. Deleting
 * reads that Tag back, so items must enter the list through anhadirAdjunto. The menu handlers each
 * build a CampoPersonalizadoPlantilla from an entity, a table and a column, and insert its Valor
 * through insertarTextoCursor.
 */
using Comun.Auxiliar;
using Modelo;
using Modelo.Conversores;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCorreo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Does nothing when no item is selected. Otherwise it asks once for confirmation, then
        /// deletes each selected attachment through servicioCorreo and removes it from the list.
        /// </summary>
        private void eliminarAdjunto()
        {
            if (lstAdjuntos.SelectedItems.Count > 0)
            {
                // The wording follows the count: with 3 items selected the prompt reads "los 3
                // adjuntos seleccionados".
                var tipoFichero = lstAdjuntos.SelectedItems.Count == 1 ? "el adjunto seleccionado" : "los " + lstAdjuntos.SelectedItems.Count + " adjuntos seleccionados";
                if (MessageBox.Show("¿Estás seguro de que deseas eliminar " + tipoFichero + "?", "Atención",  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
                {
                    // Items are collected here and removed only after the loop, because removing
                    // them while enumerating SelectedItems would change the collection being
                    // iterated.
                    var paraBorrar = new List<ListViewItem>();
                    foreach (ListViewItem a in lstAdjuntos.SelectedItems)
                    {
                        // Tag must hold the adjuntos record set by anhadirAdjunto, since its Id
                        // and Archivo identify what to delete.
                        adjuntos adj = (adjuntos)a.Tag;
                        servicioCorreo.eliminarAdjuntosPlantillas(instancia, adj.Id, adj.Archivo, emailer);
                        paraBorrar.Add(a);
                    }
                    foreach (ListViewItem p in paraBorrar)
                    {
                        lstAdjuntos.Items.Remove(p);
                    }
                }
            }
        }

        /// <summary>
        /// Opens every selected item using the local path stored in its Name. A missing file shows
        /// an error for that item only, and the loop moves on to the rest.
        /// </summary>
        private void abrirAdjunto()
        {
            foreach (ListViewItem a in lstAdjuntos.SelectedItems)
            {
                var archivo = a.Name;
                if (File.Exists(archivo))
                    Ficheros.OpenFile(archivo);
                else
                    MessageBox.Show("No se ha encontrado el fichero", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Because this is async void, callers return before the copy finishes, and the list
        /// updates later. The item is added and registered only if the path returned by the copy
        /// exists.
        /// </summary>
        public async void anhadirAdjunto(string adjunto)
        {
            var archivo = await servicioCorreo.copiarAdjuntoPlantilla(instancia, adjunto, AppContext.AppContext.GraphContext);
            if (File.Exists(archivo))
            {
                var nombre = Path.GetFileName(archivo);
                // The display text adds the formatted size to the file name, for example
                // "informe.pdf (…)".
                nombre = nombre + " (" + Ficheros.FormatearTamaño(Ficheros.GetTamaño(archivo)) + ")";
                // The full path becomes the item key (Name), which abrirAdjunto later opens.
                lstAdjuntos.Items.Add(archivo, nombre, IconHelper.ObtenerIndicePorExtension(Path.GetExtension(archivo)));
                // The record is created only after the copied file is confirmed to exist. The id
                // it returns is kept in the Tag, so a later delete can refer to it.
                int id = servicioCorreo.crearAdjuntosPlantilla(instancia, plantilla.id, Path.GetFileName(archivo), emailer);
                adjuntos temp = new adjuntos();
                temp.Id = id;
                temp.Archivo = Path.GetFileName(archivo);
                // This relies on Items.Add having just appended the new item at the end of the
                // list.
                lstAdjuntos.Items[lstAdjuntos.Items.Count - 1].Tag = temp;
            }
        }

        public void anhadirMacroPerfil(campoPerfil p)
        {
            // For profile fields, the profile id takes the place of a column name.
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.CLIENTE, "cliValoresPerfil", (p.id).ToString());
            insertarTextoCursor(cp.Valor);
        }

        private void notasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the other macros, this one passes the FICHERO_TEXTO action.
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EXPEDIENTE, "expedien", "notas", AccionCampoPersonalizadoPlantilla.FICHERO_TEXTO);
            insertarTextoCursor(cp.Valor);
        }

        /// <summary>
        /// Shared by the email handlers, which all use the "email" column. The abogados and
        /// procurad tables each serve own and opposing parties, told apart only by tipoEntidad.
        /// </summary>
        private void insertarMacroEmail(EntidadPlantilla tipoEntidad, string tabla)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(tipoEntidad, tabla, "email");
            insertarTextoCursor(cp.Valor);
        }
        
        private void mnuEmailAboPro_Click(object sender, EventArgs e)
        {
            insertarMacroEmail(EntidadPlantilla.ABOGADO_PROPIO, "abogados");
        }

        private void mnuEmailCliente_Click(object sender, EventArgs e)
        {
            insertarMacroEmail(EntidadPlantilla.CLIENTE, "clientes");
        }

        private void mnuEmailProcuradorPro_Click(object sender, EventArgs e)
        {
            insertarMacroEmail(EntidadPlantilla.PROCURADOR_PROPIO, "procurad");
        }

        private void cmnuEmailAbogCont_Click(object sender, EventArgs e)
        {
            insertarMacroEmail(EntidadPlantilla.ABOGADO_CONTRARIO, "abogados");
        }

        private void mnuEmailProcCont_Click(object sender, EventArgs e)
        {
            insertarMacroEmail(EntidadPlantilla.PROCURADOR_CONTRARIO, "procurad");
        }

        private void mnuEmailJuzgado_Click(object sender, EventArgs e)
        {
            insertarMacroEmail(EntidadPlantilla.EXPEDIENTE, "juzgado");
        }

        private void mnuNombreEmp_Click(object sender, EventArgs e)
        {
            // All company fields are read from the "director" table under
            // EntidadPlantilla.EMPRESA.
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "snombreprocu");
            insertarTextoCursor(cp.Valor);
        }

        private void mnuNifEmp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "nif");
            insertarTextoCursor(cp.Valor);
        }

        private void mnuDirEmp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "direccion");
            insertarTextoCursor(cp.Valor);
        }

        private void mnuCPEmp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "codpostal");
            insertarTextoCursor(cp.Valor);
        }

        private void mnuPoblacionEmp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "poblacion");
            insertarTextoCursor(cp.Valor);
        }

        private void mnuProvEmp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "provincia");
            insertarTextoCursor(cp.Valor);
        }

        private void mnuEmailEmp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "email");
            insertarTextoCursor(cp.Valor);
        }

        private void mnuTlfoEmp_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla cp = new CampoPersonalizadoPlantilla(EntidadPlantilla.EMPRESA, "director", "telefono");
            insertarTextoCursor(cp.Valor);
        }        

        /// <summary>
        /// Releases the designer components container, if one was created, before the base form
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
