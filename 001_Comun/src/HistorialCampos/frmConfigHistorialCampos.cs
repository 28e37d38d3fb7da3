/*
 * Lets the user attach a predefined action to each field of a module's change history, or remove
 * it, and saves all the fields together on accept. The constructor loads the field list once into
 * campos and fills the grid, keeping each camposHistorial object in its row's Tag. The assign and
 * remove buttons edit that object and the visible cell together. Nothing reaches storage until
 * Aceptar passes the whole list to GuardarCamposHistorial, so Cancelar simply drops the in-memory
 * edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Gestor;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.HistorialCampos
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Campos del historial de cambios de un módulo (fichas de clientes o de expedientes) y la actuación predefinida
    /// que se crea cuando cambia cada uno (camposHistorial.idActuaci, que usa CamposHistorialAux.CrearActuacionDesdePredefinida).
    /// </summary>
    public partial class frmConfigHistorialCampos : LorreVik
    {
        private const string COL_ETIQUETA = "etiqueta";
        private const string COL_ACTUACION = "actuacion";

        private readonly ModulosControl modulo;
        private readonly Modelo.Contexto.ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        private List<camposHistorial> campos;

        private string Instancia => AppContext.AppContext.instancia;
        private int NumEmpresa => AppContext.AppContext.numEmpresa;

        public frmConfigHistorialCampos(ModulosControl modulo) : base()
        {
            InitializeComponent();
            this.modulo = modulo;
            CargarCampos();
        }

        private void CargarCampos()
        {
            // Reloads the full list for this module from storage, replacing any unsaved edits, and
            // then rebuilds the grid rows from it.
            campos = Modelo.Auxiliar.HistorialCampos.CamposHistorialAux.ObtenerCamposHistorial(Instancia, NumEmpresa, modulo, 0);
            gridCampos.Rows.Clear();
            foreach (camposHistorial campo in campos)
            {
                // Cell values follow the grid's column order: label first, then the action
                // description, found with one lookup per field.
                int fila = gridCampos.Rows.Add(campo.etiqueta, DescripcionActuacion(campo.idActuaci));
                // The Tag holds the same object that sits in campos, so edits made through the
                // selected row also change the list that Aceptar saves.
                gridCampos.Rows[fila].Tag = campo;
            }
        }

        private string DescripcionActuacion(int? idActuaci)
        {
            // A field with no action shows an empty cell, and so does an id whose action lookup
            // returns null.
            if (idActuaci == null) return "";
            actuaci actuacion = ServicioHistorial.buscarActuacionPredefinida(Instancia, NumEmpresa, idActuaci.Value);
            return actuacion?.descripcion ?? "";
        }

        private camposHistorial CampoSeleccionado()
        {
            // Null when no row is current, in which case the assign and remove handlers return
            // without doing anything.
            return gridCampos.CurrentRow?.Tag as camposHistorial;
        }

        private void btnAsignar_Click(object sender, EventArgs e)
        {
            camposHistorial campo = CampoSeleccionado();
            if (campo == null) return;
            using (frmActuacionesPredefinidas frmPred = new frmActuacionesPredefinidas(contexto))
            {
                // Closing the picker without OK, or with nothing chosen, leaves the field
                // unchanged.
                if (frmPred.ShowDialog(this) != DialogResult.OK || frmPred.EntidadActuacionSeleccionada == null) return;
                // Only the in-memory field changes here; storage is written in btnAceptar_Click.
                campo.idActuaci = frmPred.EntidadActuacionSeleccionada.codigo;
                gridCampos.CurrentRow.Cells[COL_ACTUACION].Value = frmPred.EntidadActuacionSeleccionada.descripcion;
            }
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            camposHistorial campo = CampoSeleccionado();
            if (campo == null) return;
            campo.idActuaci = null;
            gridCampos.CurrentRow.Cells[COL_ACTUACION].Value = "";
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The panel id is taken from the first field, so the list is saved as belonging to one
            // panel. An empty list saves nothing, which also keeps First from being called on an
            // empty sequence.
            if (campos.Count > 0)
                ServicioCamposHistorial.GuardarCamposHistorial(Instancia, NumEmpresa, (IdPaneles)campos.First().idPanel, campos);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
