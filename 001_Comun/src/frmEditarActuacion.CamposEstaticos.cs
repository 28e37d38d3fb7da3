/*
 * Static fields of frmEditarActuacion, shared by every instance of the form, holding a one-entry
 * list and two description caches that start as null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.Clientes.Auxiliar;

namespace Comun
{
    public partial class frmEditarActuacion : MNMultipleForm, Auxiliar.IRefrescable
    {
        private static readonly List<string> ListaActuacionesPlazo = new List<string>() { "Señalamiento" };
        /// <summary>
        /// Static and null at start, so anything assigned here is shared by all open forms.
        /// </summary>
        private static Dictionary<string, actuaci> _DescripcionesAutocompletado = null;
        private static AutoCompleteStringCollection _TextosBusquedaDescripcion = null;
    }
}
