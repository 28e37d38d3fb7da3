/*
 * Shows the judicial districts linked to one procurador code in a grid and lets the user add, edit
 * or delete them. Inicializar stores the context, instance, company number and code, then builds
 * the grid and loads it. CargarDatos, Altas, EliminarElemento and ModificarElemento override
 * members of MNElementList, and all of them use the values Inicializar stored. Records are keyed
 * by the code together with the row's "linea" value.
 */
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaPartidosJudiciales : Comun.Auxiliar.MNElementList
    {
        /// <summary>
        /// Passed to CrearRejilla as the grid's key, together with the column list and "nombre".
        /// </summary>
        private static string CLAVE_REGISTRO_GRID = "Comun\\pnlPestañaPartidosJudiciales";

        /// <summary>
        /// Procurador code that filters the loaded rows, is set as codigo on new records, and
        /// selects records for deletion and lookup.
        /// </summary>
        private int _icodprocu;

        public pnlPestañaPartidosJudiciales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields must be assigned before CargarTabla, because CargarDatos reads them. The cast
        /// throws InvalidCastException if contexto is not a ContextoCom.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodprocu)
        {
            this.bco = contexto;
            this._instancia = ((ContextoCom)contexto).instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._icodprocu = icodprocu;

            CrearRejilla(CrearColumnas(), CLAVE_REGISTRO_GRID, "nombre", true);
            CargarTabla(true);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            var columnas = new List<IColumnaGrid>();
            // Narrow column with no header that holds "linea", which the edit and delete methods
            // read from the selected row.
            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 250));
            columnas.Add(new ColumnaGridTexto("Dirección", "direccion", 250));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 130));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 80));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 130));
            columnas.Add(new ColumnaGridTexto("Teléfono", "telefono", 110));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 200));
            columnas.Add(new ColumnaGridTexto("Ayuntamientos", "ayuntamientos", 250));
            columnas.Add(new ColumnaGridTexto("Servicios Comunes", "serviciosComunes", 250));
            return columnas;
        }

        protected override System.Data.DataTable CargarDatos()
        {
            return ServicioProcuradores.obtenerPartidosJudiciales(this._instancia, this._numEmpresa, this._icodprocu);
        }

        protected override void Altas()
        {
            string instancia = this._instancia;
            int numeroempresa = this._numEmpresa;
            // Only codigo is preset, so the dialog starts with an empty record for this
            // procurador.
            partidosjudi pj = new partidosjudi();
            pj.codigo = _icodprocu;
            using (var f = new Juridico.frmEditarPartidoJudicial(instancia, numeroempresa, pj))
            {
                if(f.ShowDialog() == DialogResult.OK)
                {
                    // The grid reloads only when the dialog returns OK, so cancelling leaves the
                    // grid unchanged.
                    CargarTabla(true);
                }
            }            
        }

        protected override void EliminarElemento()
        {
            // Expects a selected row whose "linea" is a non-null int.
            var fila = this.GetFilaSeleccionada().Row;
            var linea = fila.Field<int>("linea");
            ServicioProcuradores.borrarPartidoJudicial(this._instancia, this._numEmpresa, this._icodprocu, linea);
        }

        protected override void ModificarElemento()
        {
            var fila = this.GetFilaSeleccionada().Row;
            var linea = fila.Field<int>("linea");
            // Loads the stored record by code and linea so the dialog edits the full entity, not
            // the grid row.
            partidosjudi pj = ServicioProcuradores.buscarPartidoJudicial(this._instancia, this._numEmpresa, this._icodprocu, linea);
            using (var f = new Juridico.frmEditarPartidoJudicial(this._instancia, this._numEmpresa, pj))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    CargarTabla(true);
                }
            }
        }
    }
}
