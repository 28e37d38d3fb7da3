/*
 * Shows the injured persons of a case file in a read-only grid built on MNElementList. CargarDatos
 * stores the context and the case keys, defines the columns, loads the rows from ServicioLesionad
 * and then disables editing. Adding opens frmAltaSeguros and reloads only when that dialog returns
 * OK. Deleting reads the "linea" of the selected row, removes that line through ServicioLesionad
 * and reloads. inumexp and iyear must be set by CargarDatos before any load, add or delete,
 * because every query uses them.
 */
using Comun.Auxiliar;
using Comun.Seguros;
using Controles.Grid;
using Modelo.Entidades;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lesionados del expediente (tabla lesionad). El alta se hace con la misma ventana que los
    /// seguros, que guarda el lesionado junto a la póliza.
    /// </summary>
    public class pnlPestañaLesionados : MNElementList
    {
        /// <summary>
        /// Together with iyear this identifies the case file. It is written only by CargarDatos and
        /// read by every service call below.
        /// </summary>
        private int inumexp;
        private int iyear;

        /// <summary>
        /// When true, every CargarDatos call passes true to CargarTabla, whatever the caller sends
        /// in forzarRecarga.
        /// </summary>
        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        public pnlPestañaLesionados()
        {
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonModificar = false;
            // "linea" is the column EliminarElemento reads to know which line to delete.
            PK_UNO = "linea";
        }

        public void CargarDatos(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, bool forzarRecarga)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;

            CrearRejilla();
            // For example, forzarRecarga false with RecargarSiempre true still passes true.
            CargarTabla(forzarRecarga || RecargarSiempre);
            DeshabilitarEdicion();
        }

        private void CrearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Lesionado", "lesionado", 250));
            columnas.Add(new ColumnaGridTexto("DNI", "dni", 90));
            columnas.Add(new ColumnaGridTexto("Teléfono", "telefono", 90));
            columnas.Add(new ColumnaGridFecha("Fecha Nacimiento", "fechanac", 80, true));
            columnas.Add(new ColumnaGridTexto("Domicilio", "domicilio", 180));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 110));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 110, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "cpostal", 80, false));
            columnas.Add(new ColumnaGridTexto("Compañía de Seguros", "ciaseguros", 180));
            columnas.Add(new ColumnaGridCheckBox("CI", "ciapropia", 60, false));
            // The narrow "linea" column must stay in the grid, because deletion reads the line
            // number from it.
            columnas.Add(new ColumnaGridTexto("", "linea", 30, false));
            CrearRejilla(columnas, "Comun\\EditarExpediente\\gridLesionados", "lesionado");
        }

        protected override DataTable CargarDatos()
        {
            return ServicioLesionad.obtenerListaLesionados(_instancia, _numEmpresa, inumexp, iyear);
        }

        protected override void Altas()
        {
            frmAltaSeguros f = new frmAltaSeguros(_instancia, _numEmpresa, _configuracion, _operador, inumexp, iyear, null, "");
            if (f.ShowDialog() == DialogResult.OK)
                CargarTabla(true);
        }

        protected override void EliminarElemento()
        {
            // -1 is the fallback when no value can be read, and deletion then stops without
            // calling the service.
            int linea = getElementoGrid<int>("linea", -1);
            if (linea == -1) return;
            ServicioLesionad.eliminarLesionad(_instancia, _numEmpresa, inumexp, iyear, linea);
            CargarTabla(true);
        }
    }
}
