using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Templates
{
    /// <summary> Sección de una plantilla de imagen mostrada en TemplatePanel </summary>
    public interface ITemplateBox
    {
        gesimagSeccion Seccion { get; set; }
        bool Selected { get; set; }
        event EventHandler LocationInfoChanged;
        event EventHandler SelectionChanged;
        event MouseEventHandler RightMouseClick;
    }
}
