/*
 * Shows the version, date and title of one attachment as a single row in a read-only details list.
 * Each call to Inicializar replaces the previous row.
 */
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Adjuntos
{
    /// <summary>
    /// Versiones de un adjunto (con el versionado de documentos activo): número de versión, fecha y título.
    /// </summary>
    public class pnlHistorialVersionAdjuntos : UserControl
    {
        private readonly ListView lista = new ListView();

        public pnlHistorialVersionAdjuntos()
        {
            lista.Dock = DockStyle.Fill;
            lista.View = View.Details;
            lista.FullRowSelect = true;
            lista.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lista.Columns.Add("Versión", 70);
            lista.Columns.Add("Fecha", 130);
            lista.Columns.Add("Título", 280);
            Controls.Add(lista);
        }

        public void Inicializar(IAdjunto adjunto)
        {
            lista.Items.Clear();
            // A null attachment leaves the list empty.
            if (adjunto == null) return;
            // A missing version number is shown as 1. The date is shown as dd/MM/yyyy with hours
            // and minutes.
            ListViewItem item = new ListViewItem((adjunto.version ?? 1).ToString());
            item.SubItems.Add(adjunto.fecha.ToString("dd/MM/yyyy HH:mm"));
            item.SubItems.Add(adjunto.titulo);
            lista.Items.Add(item);
        }
    }
}
