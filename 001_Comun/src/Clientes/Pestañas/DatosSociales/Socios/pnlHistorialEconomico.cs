/*
 * Shows a partner's share movements in a grid loaded by obtenerMovsDeSocio for the client code and
 * partner line. Inicializar stores those values, builds the columns and loads at once. After every
 * load, ExecDespuesDeCarga rebuilds datos from the first row and raises historialCambiado, so
 * listeners can read the current holding right after any reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;

namespace Comun.Clientes.Pestañas.DatosSociales.Socios
{
    /// <summary>
    /// Movimientos (compras y ventas de acciones) de un socio, el más reciente primero. datos guarda la
    /// situación que resulta del último movimiento.
    /// </summary>
    public class pnlHistorialEconomico : Comun.Auxiliar.MNElementList
    {
        /// <summary>
        /// The partner's line, passed with the client code to obtenerMovsDeSocio.
        /// </summary>
        private int _linea;

        public event EventHandler historialCambiado;

        /// <summary>
        /// Keys are acciones, valorAcc, prima and valAccTotal; the dictionary is empty when there
        /// are no movements.
        /// </summary>
        public Dictionary<string, double> datos { get; } = new Dictionary<string, double>();

        public void Inicializar(string instancia, int numEmpresa, int icodcli, int linea)
        {
            this._instancia = instancia;
            this._numEmpresa = numEmpresa;
            this._codigo = icodcli;
            this._linea = linea;

            CrearRejilla(CrearColumnas(), "Comun\\DatosSociales\\historialEconomico", "descripcion", true, DataGridViewAutoSizeColumnsMode.None);
            CargarTabla(true);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha", 75));
            columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 60));
            columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 160));
            columnas.Add(new ColumnaGridNumero("Acciones", "acciones", 70));
            columnas.Add(new ColumnaGridMoneda("Valor acción", "valorAcc", 80));
            columnas.Add(new ColumnaGridMoneda("Prima", "prima", 70));
            columnas.Add(new ColumnaGridMoneda("Valor total", "valAccTotal", 80));
            columnas.Add(new ColumnaGridNumero("Acciones totales", "accionestotales", 80));
            return columnas;
        }

        protected override DataTable CargarDatos()
        {
            return Modelo.Factorias.Servicios.ServicioDatosSociales.obtenerMovsDeSocio(_instancia, _numEmpresa, _codigo, _linea);
        }

        protected override void ExecDespuesDeCarga()
        {
            // Cleared first so that stale figures never survive a reload that returns no rows.
            datos.Clear();

            if (tabla != null && tabla.Rows.Count > 0)
            {
                // Row 0 is taken as the latest movement, which relies on the service returning the
                // newest first.
                DataRow ultimo = tabla.Rows[0];
                // A null cell counts as 0.
                double acciones = ultimo["accionestotales"] == DBNull.Value ? 0 : Convert.ToDouble(ultimo["accionestotales"]);
                double valorAcc = ultimo["valorAcc"] == DBNull.Value ? 0 : Convert.ToDouble(ultimo["valorAcc"]);
                double prima = ultimo["prima"] == DBNull.Value ? 0 : Convert.ToDouble(ultimo["prima"]);

                datos["acciones"] = acciones;
                datos["valorAcc"] = valorAcc;
                datos["prima"] = prima;
                // Recomputed rather than read from the grid. For example, 100 shares at 10 with a
                // premium of 2 give 100 × 12 = 1200.
                datos["valAccTotal"] = acciones * (valorAcc + prima);
            }

            // Raised even when the table is empty, so listeners also see the cleared state.
            historialCambiado?.Invoke(this, EventArgs.Empty);
        }
    }
}
