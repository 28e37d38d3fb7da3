/*
 * Factory delegate that creates a form, optionally given a Colores.IdTipos value that defaults to
 * null.
 */
using System.Windows.Forms;
using Modelo.Conversores;

namespace Controles.PopUp
{   
    public delegate Form FormCreateHandler(Colores.IdTipos? tabla = null);
}
