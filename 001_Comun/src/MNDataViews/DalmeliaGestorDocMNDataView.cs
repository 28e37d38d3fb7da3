/*
 * Shows a list of DalmeliaGestorDoc records in a grid: a hidden id column, the send date, two
 * counts, the user and the state. The constructor passes the data source to MNDataView and keeps
 * instancia and numEmpresa. generateColumns needs those two values because the user cell is filled
 * for each row by a formatter that calls the user service.
 */
using Controles.Grid;
using Controles.IxraLix;
using System.Collections.Generic;

namespace Comun.MNDataViews
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lists document batches. Every column binds directly to a DalmeliaGestorDoc field except the
    /// user name, which the formatter resolves from codsubusu.
    /// </summary>
    public class DalmeliaGestorDocMNDataView : MNDataView
    {
        private string instancia;
        private int numEmpresa;

        public DalmeliaGestorDocMNDataView(string instancia, int numEmpresa, object dataSource)
            : base(dataSource)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
        }

        protected override void generateColumns(GarraNix gridView)
        {
            List<IColumnaGrid> listaColumnas = new List<IColumnaGrid>()
            {
                new ColumnaGridTexto("", "id", 100, mostrarColumna:false),
                new ColumnaGridFecha("Fecha Envío", "timestamp", true),
                new ColumnaGridNumero("Núm. Exp. Afectados", "expedientesAfectados", 120, true),
                new ColumnaGridNumero("Núm. Documentos", "numDocumentos", 100, true),
                new ColumnaGridTexto("Usuario", "NombreUsuario", 140),
                new ColumnaGridTexto("Estado", "estado", 80)
            };

            gridView.añadirColumnas(listaColumnas);

            // The name here matches the field name of the Usuario column above, so a rename of one
            // must be made in the other as well.
            addCellFormatter(gridView, "NombreUsuario", getNombreUsuario);
        }
        private string getNombreUsuario(object objGestorDoc)
        {
            // The cast throws if the grid passes a row of another type, so the data source must
            // hold DalmeliaGestorDoc items.
            DalmeliaGestorDoc gestorDoc = (DalmeliaGestorDoc)objGestorDoc;
            return ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, gestorDoc.codsubusu, true);
        }
    }
}
