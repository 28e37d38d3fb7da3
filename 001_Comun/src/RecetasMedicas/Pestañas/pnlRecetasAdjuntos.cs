/*
 * A grid tab that lists the attachments of one medical prescription and lets the user add, delete,
 * edit and open them. The base list class calls CargarDatos to fill the grid and calls Altas,
 * EliminarElemento and ModificarElemento for its actions, and each action reloads the grid
 * afterwards. A new attachment is made by printing a Word template of the Recetas type for the
 * prescription. The prescription is identified by _codigo and is loaded lazily through Receta.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using Controles;
using Controles.Grid;
using Modelo.Configuracion;
using Modelo.Entidades;

using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Comun.PantillasWord;

namespace Comun.RecetasMedicas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public class pnlRecetasAdjuntos : MNElementList
    {
        private recetasMedicas _receta;
        public recetasMedicas Receta
        {
            get
            {
                // The prescription is fetched only when it is not cached and _codigo is positive,
                // so with no id or an id of -1 this returns null and callers stop early.
                if (_receta == null && _codigo > 0) _receta = ServicioRecetasMedicas.buscarRecetaMedica(_instancia, _numEmpresa, _codigo);
                return _receta;
            }
            set
            {
                _receta = value;
                // This keeps _codigo in step with the entity; a null value stores -1, which turns
                // off loading in the getter.
                _codigo = _receta?.id ?? -1;
            }
        }

        public event EventHandler OnAltaAdjunto;

        private System.ComponentModel.IContainer components = null;

        public pnlRecetasAdjuntos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the grid is used: it sets the prescription id that CargarDatos
        /// queries with and builds the grid keyed on the id column.
        /// </summary>
        public void Inicializar(int idReceta)
        {
            _codigo = idReceta;
            PK_UNO = "id";
            CrearRejilla(CrearColumnas(), "Comun\\Clientes\\RecetasAdjuntos", "adjunto", true, DataGridViewAutoSizeColumnsMode.None);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", nameof(recetasAdjuntos.id), 5, false));
            columnas.Add(new ColumnaGridFecha("Fecha", nameof(recetasAdjuntos.fecha)));
            columnas.Add(new ColumnaGridTexto("Nombre", nameof(recetasAdjuntos.adjunto), 50));
            columnas.Add(new ColumnaGridTexto("Descripción", nameof(recetasAdjuntos.descripcion), 75));

            return columnas;
        }

        internal bool TieneAdjuntosCreados()
        {
            // Returns false when the table has not been loaded yet, because a null count compared
            // with 0 is false.
            return tabla?.Rows.Count > 0;
        }

        protected override DataTable CargarDatos()
        {
            return ServicioAdjuntos.buscarAdjuntosDeRecetaDT(_instancia, _numEmpresa, _codigo);
        }

        protected override void Altas()
        {
            // Subscribers are notified before any check, so the event fires even when no
            // prescription is available and the method returns next.
            OnAltaAdjunto?.Invoke(this, null);

            if (Receta == null) return;
            frmSelecPlantilla formulario = new frmSelecPlantilla(_instancia, _numEmpresa, new[] { tipoPlantilla.Recetas.ToString() });
            if (formulario.ShowDialog() != DialogResult.OK) return;

            int idPlan = formulario.SelectedId(true);
            string rutaPlan = formulario.SelectedFile();
            // An id of -1 means no template was selected, so nothing is printed.
            if (idPlan == -1) return;

            ImprimirPlantilla(idPlan, rutaPlan);
            CargarTabla(true);
        }

        private string ObtenerNombrePlantilla()
        {
            // For example, a prescription with NumReceta 12 produces the name "Receta Médica 12".
            return $"Receta Médica {Receta?.NumReceta}";
        }

        public void ImprimirPlantilla(int idplantilla, string rutaPlan)
        {
            if (Receta == null) return;
            WordHelper.imprimirPlantilla(bco, rutaPlan, idplantilla, tipoPlantilla.Recetas, Receta.icodcli, _codigo,
                Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Recetas, null, null, -1,
                ObtenerNombrePlantilla(), false, null, false, WordHelper.accionImprimir.imprimir, null, true, Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp.Otro);
        }

        protected override void EliminarElemento()
        {
            // The id of the selected row is used, with -1 as the default when none can be read.
            ServicioAdjuntos.eliminarRecetasadjuntos(_instancia, _numEmpresa, getElementoGrid(nameof(recetasAdjuntos.id), -1));
            CargarTabla(true);
        }

        protected override void ModificarElemento()
        {
            frmEditarReceta formulario = new frmEditarReceta(_codigo);
            // The dialog is built with the prescription id and is then given the selected
            // attachment's id; the grid reloads only if it returns OK.
            formulario.idReceta = getElementoGrid(nameof(recetasAdjuntos.id), -1);
            if (formulario.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }

        protected string getRutaFicheroSeleccionado()
        {
            // The stored attachment file name is joined to the instance's attachments directory;
            // for example, "receta.pdf" becomes that directory plus "\receta.pdf". A blank name
            // returns null.
            string docname = getElementoGrid<string>("adjunto", -1) ?? "";
            if (string.IsNullOrWhiteSpace(docname)) return null;
            return Path.Combine(ObtenerConfiguracion.directorio(_instancia, _numEmpresa,
                ObtenerConfiguracion.tipoDirectorio.Adjuntos, ObtenerConfiguracion.TipoRutaDefecto(_instancia)), docname);
        }
        protected override void GridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string rutaFichero = getRutaFicheroSeleccionado();
            // Rows with no file name are ignored, so a double click on them does nothing.
            if (string.IsNullOrEmpty(rutaFichero)) return;

            AppContext.AppContext.GestorDocumentacion.Abrir(rutaFichero);
        }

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
            this.SuspendLayout();
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 291);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 223);
            this.pnlIndicadores.Size = new System.Drawing.Size(708, 30);
            // 
            // pnlRecetasAdjuntos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlRecetasAdjuntos";
            this.PermiteModificar = false;
            this.Size = new System.Drawing.Size(784, 294);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
