using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Desplegable cuyos valores puede modificar el usuario cuando la aplicación lo permite.
    /// </summary>
    public class CustomizableComboBox : ComboBox
    {
        /// <summary>
        /// Permite editar los valores de los desplegables desde su menú contextual.
        /// </summary>
        public static bool permitirEditarDesplegable = false;
        public static bool ordenAlfabetico = false;

        /// <summary>
        /// Se lanza cuando el usuario pide añadir un elemento a la lista.
        /// </summary>
        public event EventHandler OnAnhadirElementoCombo;

        /// <summary>
        /// Se lanza al pulsar con el botón derecho sobre el desplegable.
        /// </summary>
        public event MouseEventHandler OnClickDerecho;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && OnClickDerecho != null)
                OnClickDerecho(this, e);
        }

        public void AsignarDataSource(List<string> valores)
        {
            DataSource = valores;
        }

        public void AsignarDataSource(DataTable tabla, string campoValor, string campoTexto)
        {
            DisplayMember = campoTexto;
            ValueMember = campoValor;
            DataSource = tabla;
        }

        /// <summary>
        /// Menú contextual con una sola opción; al pulsarla se llama a accion con el MenuItem como
        /// sender, cuyo menú tiene este combo como SourceControl.
        /// </summary>
        public void CrearContextMenu(string texto, EventHandler accion)
        {
            ContextMenu = new ContextMenu(new[] { new MenuItem(texto, accion) });
        }
    }
}
