/*
 * Holds the data of dragged mail entries: the selected grid rows, an IMAP flag, an optional
 * account line, a folder and the mail ids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Controles.DragDrop
{
    [Serializable]
    public class DragDropCorreos
    {
        public DataGridViewSelectedRowCollection Filas { get; set; }
        public bool EsImap { get; set; }
        public int? LineaCuenta { get; set; }
        public string Carpeta { get; set; }
        public List<string> IdsCorreo { get; set; }
    }
}
