/*
 * ComboBox whose items come from a stored value list keyed by table and field, read per company
 * when a company number is set and from the general list otherwise. inicializar stores the keys
 * and the optional type-filter settings and loads the items. A context menu opens an editing
 * dialog with the same keys, then reloads the list while keeping the current text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.Auxiliar;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public class MNComboValores: ComboBox
    {
        private string instancia;
        private int numEmpresa;
        private string tabla;
        private string campo;
        /// <summary>
        /// These four public fields are passed to the dialog only when mostrarFiltroTipo is true.
        /// </summary>
        public bool mostrarFiltroTipo;
        public string textoFiltroTipo;
        public List<string> lstTipos;
        public string etiquetaTipo;
        private IContainer components = null;
        /// <summary>
        /// The menu exists from construction, but its handler reads the keys set by inicializar, so
        /// that call should come first.
        /// </summary>
        public MNComboValores()
        {
            InitializeComponent();
            ContextMenu ccMenu = new ContextMenu();
            MenuItem mnuImportarPlantillaWord = new MenuItem("Modificar Lista Selección...", new EventHandler(seleccionarValores));
            ccMenu.MenuItems.Add(mnuImportarPlantillaWord);
            ContextMenu = ccMenu;
        }
        /// <summary>
        /// A supplied valores list replaces the service query on this first load only; reloads from
        /// the menu always query again.
        /// </summary>
        public void inicializar(string instancia, int numEmpresa, string tabla, string campo,
            List<string> valores = null,
            bool mostrarFiltroTipo = false, List<string> lstTipos = null,
            string textoFiltroTipo = "", string etiquetaTipo = "Tipo")
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tabla = tabla;
            this.campo = campo;
            this.mostrarFiltroTipo = mostrarFiltroTipo;
            this.textoFiltroTipo = textoFiltroTipo;
            this.lstTipos = lstTipos;
            this.etiquetaTipo = etiquetaTipo;
            CargarValores(valores);
        }
        public void CargarValores(List<string> valores = null, bool soloValores = false)
        {
            if (valores == null)
            {
                // Any numEmpresa of zero or below selects the general list, queried with an empty
                // fourth argument.
                if (numEmpresa > 0)
                    valores = ServicioComun
                    .obtenerCombovaloresUsu(instancia, numEmpresa, tabla, campo)
                    .Select((x) => x.valor).ToList();
                else
                    valores = ServicioComun
                    .obtenerCombovalores(instancia, tabla, campo, "")
                    .Select((x) => x.valor).ToList();
            }
            // Binding a DataSource makes the ComboBox select its first item, so the selection is
            // cleared unless soloValores asks to keep it.
            DataSource = valores;
            if (!soloValores)
                SelectedItem = null;
        }
        protected void seleccionarValores(object sender, EventArgs args)
        {
            // Saved because the reload clears the selection; restoring it keeps the user's text
            // after editing.
            string textoAnterior = Text;
            frmSeleccionarComboValores f;
            if (!mostrarFiltroTipo)
                f = new frmSeleccionarComboValores(instancia, numEmpresa, tabla, campo);
            else
                f = new frmSeleccionarComboValores(instancia, numEmpresa, tabla, campo
                , mostrarFiltroTipo: mostrarFiltroTipo, lstTipos: lstTipos, textoFiltroTipo: textoFiltroTipo
                , etiquetaTipo: etiquetaTipo
                );
            // Blocks until the dialog closes; the list is reloaded however it was closed.
            f.ShowDialog();
            CargarValores();
            Text = textoAnterior;
        }
        /// <summary>
        /// Only the components container is released here; the base class disposes the control
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
