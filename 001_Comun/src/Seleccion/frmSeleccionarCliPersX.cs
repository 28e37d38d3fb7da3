/*
 * Shows a customer's custom records in a selection grid and returns the chosen one as a full
 * record. The constructor only stores four keys. OnLoad uses those keys to fetch the rows through
 * ServicioCliPersX. Elegir reads the Linea value of the chosen row and fetches the matching record
 * with the same keys, storing it in cliPers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de un registro de un fichero personalizado del cliente (clipersN).
    /// </summary>
    public class frmSeleccionarCliPersX : frmSeleccionRejilla
    {
        /// <summary>
        /// The data column name that the first grid column binds to, also read back in Elegir to
        /// find the record's line number.
        /// </summary>
        private const string COL_LINEA = "Linea";

        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int numCliPers;
        private readonly int icodcli;

        /// <summary>
        /// Registro elegido.
        /// </summary>
        public clipersX cliPers { get; private set; }

        /// <summary>
        /// The service calls take icodcli before numCliPers, unlike this parameter order.
        /// </summary>
        public frmSeleccionarCliPersX(string instancia, int numEmpresa, int numCliPers, int icodcli)
            : base("Seleccionar", 480, 317, false, new List<IColumnaGrid>
            {
                new ColumnaGridNumero("", COL_LINEA, 50, false),
                new ColumnaGridTexto("Dirección", "Perso1", 200),
                new ColumnaGridTexto("Provincia", "Perso2", 100),
                new ColumnaGridTexto("C.P.", "Perso3", 80),
                new ColumnaGridTexto("Población", "Perso4", 120)
            })
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.numCliPers = numCliPers;
            this.icodcli = icodcli;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each row must expose Linea and Perso1 to Perso4 for the columns to bind.
            grid.DataSource = ServicioCliPersX.obtenerCliPersX(instancia, numEmpresa, icodcli, numCliPers);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // Assumes rows are bound as DataRowView; a null Linea value makes Convert.ToInt32
            // throw.
            int linea = Convert.ToInt32(((DataRowView)fila.DataBoundItem)[COL_LINEA]);
            // cliPers stays null until a row is chosen.
            cliPers = ServicioCliPersX.buscarCliPersX(instancia, numEmpresa, icodcli, linea, numCliPers);
        }
    }
}
