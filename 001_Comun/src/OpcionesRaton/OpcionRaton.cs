/*
 * A named menu action with its display text, click handler, enabled state and whether it is
 * preselected by default.
 */
using System;
using System.Windows.Forms;

namespace Comun.OpcionesRaton
{
    public class OpcionRaton
    {
        public string Nombre { get; set; }
        public string Texto { get; set; }
        public EventHandler Click { get; set; }
        public bool Habilitada { get; set; }
        public bool Defecto { get; set; }
    }
}
