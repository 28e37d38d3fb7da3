/*
 * Lets the user pick and maintain the folders that group RPA mail shortcuts. It reuses a generic
 * combo-values selection form, keyed by "RpaCorreo" and "carpeta". It overrides add, delete and
 * modify so that folder names stay unique. Shortcuts that point at a folder follow it: deleting a
 * folder moves them to "General", and renaming it rewrites their folder to the new name.
 */
using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades.Generic.Comun;
using System.Data;
using System.Windows.Forms;

namespace Comun.Correo.Forms.RPA
{
    using static Modelo.Factorias.Servicios;
    public class frmSeleccionarCarpetaRPA : Comun.frmSeleccionarComboValores
    {
        /// <summary>
        /// Kept from the constructor because the service calls in the overrides need it.
        /// </summary>
        private ContextoUsu contexto;
        private System.ComponentModel.IContainer components = null;

        public frmSeleccionarCarpetaRPA(ContextoUsu contexto)
            : base(contexto.instancia, 0, "RpaCorreo", "carpeta", null, null, false, false, "", "", default(TipoCampo), default(TipoCampo), false, "", "Carpetas RPA", null, false, false, null, "", "Tipo", false, null, "", true, false, false, false)
        {
            this.contexto = contexto;
        }

        #region Altas / Bajas / Modificar
        public override bool Altas()
        {
            frmNombre formAlta = GetFormAlta();
            if (formAlta.ShowDialog() == DialogResult.OK)
            {
                // The duplicate check runs after the name dialog closes. If a value with the same
                // name already exists under the same keys, the method stops with a warning and
                // nothing is created.
                var existe = ServicioComun.buscarCombovalores(contexto.instancia, "RpaCorreo", "carpeta", formAlta.Nombre);
                if (existe != null)
                {
                    Auxiliar.MessageBoxHelper.ShowWarning("Ya existe una carpeta con ese nombre.");
                    return false;
                }
                return DoAlta(formAlta);
            }
            return false;
        }

        public override bool Bajas()
        {
            // The folder name comes from the "Valor" column of the selected grid row. With no
            // selection or an empty name, nothing happens.
            var carpeta = getElementoGrid<string>("Valor");
            if (string.IsNullOrEmpty(carpeta)) return false;

            var lista = ServicioRpaCorreo.obtenerListaRpaCorreo(contexto, carpeta: carpeta);
            // The question is asked only when shortcuts still use the folder. Answering anything
            // but Yes leaves both the folder and its shortcuts untouched.
            if (lista.Rows.Count > 0)
            {
                if (Auxiliar.MessageBoxHelper.ShowQuestion("Esta carpeta contiene Atajos. Se moverán todos a la carpeta General. ¿Deseas continuar?") != DialogResult.Yes) return false;
                // The folder row is removed first. Each shortcut is then loaded by its id, given
                // Carpeta "General" and saved one at a time. The deletion result is what gets
                // returned.
                var result = base.DoBaja(false);
                foreach (DataRow item in lista.Rows)
                {
                    var atajo = ServicioRpaCorreo.buscarRpacorreo(contexto, (int)item["id"]);
                    atajo.Carpeta = "General";
                    ServicioRpaCorreo.actualizarRpacorreo(contexto, atajo);
                }
                return result;
            }
            else
            {
                return base.DoBaja(true);
            }
        }

        public override bool Modificar(int nId = -1)
        {
            var carpetaGrid = getElementoGrid<string>("Valor");
            if (string.IsNullOrEmpty(carpetaGrid)) return false;

            // The id is taken before base.Modificar runs, so the same row can be read again after
            // the edit.
            var id = nId == -1 ? getElementoGrid<int>() : nId;
            var result = base.Modificar(nId);
            var carpetaEditada = getElementoGridById<string>(id, "Valor");
            // For example, if "Clientes" is edited to "Ventas", carpetaGrid still holds "Clientes"
            // and carpetaEditada reads "Ventas". Every shortcut found in "Clientes" is then saved
            // with Carpeta "Ventas". An unchanged or empty name skips this step.
            if (!string.IsNullOrEmpty(carpetaEditada) && carpetaGrid != carpetaEditada)
            {
                var lista = ServicioRpaCorreo.obtenerListaRpaCorreo(contexto, carpeta: carpetaGrid);

                foreach (DataRow item in lista.Rows)
                {
                    var atajo = ServicioRpaCorreo.buscarRpacorreo(contexto, (int)item["id"]);
                    atajo.Carpeta = carpetaEditada;
                    ServicioRpaCorreo.actualizarRpacorreo(contexto, atajo);
                }
            }

            return result;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "frmSeleccionarCarpetaRPA";
        }
    }
}
