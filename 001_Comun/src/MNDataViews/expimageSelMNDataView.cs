/*
 * Shows the same attachment grid as the plain expimage view, with two checkbox columns added: a
 * selection column bound to seleccionada at the start and a previously-processed column bound to
 * exportado at the end. canSelect is kept from the constructor and passed as one of the selection
 * column's settings. The description, reference, document type and user cells are filled for each
 * row by formatters. These formatters query ServicioHistorial and ServicioUsuarios with the
 * instancia and numEmpresa given at construction.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;
using System.Collections.Generic;

namespace Comun.MNDataViews
{
    using static Modelo.Factorias.Servicios;
    public class expimageSelMNDataView : MNDataView
    {
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Read only in generateColumns, where it goes to the selection column.
        /// </summary>
        private bool canSelect;

        public expimageSelMNDataView(string instancia, int numEmpresa, object dataSource, bool canSelect)
            : base(dataSource)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.canSelect = canSelect;
        }

        /// <summary>
        /// Both checkbox columns bind straight to expimage fields; formatters are registered only
        /// for the four computed text columns.
        /// </summary>
        protected override void generateColumns(GarraNix gridView)
        {
            List<IColumnaGrid> listaColumnas = new List<IColumnaGrid>()
            {
                new ColumnaGridCheckBox("Sel.", "seleccionada", 40,true,canSelect,true),
                new ColumnaGridFecha("Fecha Actuación", "dfechaactuacion"),
                new ColumnaGridTexto("Descripción Actuación", "cDescripcion", 100),
                new ColumnaGridTexto("Referencia Actuación", "cReferencia", 30),
                new ColumnaGridTexto("Tipo Documento", "cTipoDoc", 30),
                new ColumnaGridTexto("Nombre Documento", "descripcion", anchoGrid:0, esColumnaDescriptiva:true, esColumnaAmpliable:true),
                new ColumnaGridTexto("Usuario Actuación", "cUsuario", 50),
                new ColumnaGridCheckBox("Procesado previamente", "exportado", anchoGrid:140,mostrarSeleccionTodos:true,marcarSeleccionTodosActivo:true)
            };

            gridView.añadirColumnas(listaColumnas);

            // The names passed here must match the field names of the columns above, and across
            // the four formatters one row can cost up to seven service calls.
            addCellFormatter(gridView, "cDescripcion", getDescripcionActuacion);
            addCellFormatter(gridView, "cReferencia", getReferenciaActuacion);
            addCellFormatter(gridView, "cTipoDoc", getTipoDocActuacion);
            addCellFormatter(gridView, "cUsuario", getUsuarioActuacion);
        }
        private string getTipoDocActuacion(object objExpimage)
        {
            expimage adjunto = (expimage)objExpimage;
            // A null icodigoactupredef means no predefined action lies behind the action, and the
            // type cell stays empty.
            int? icodigoactupredef = (int?)ServicioHistorial.buscarActuacionExpedienteCampo(instancia, numEmpresa,
                                                        adjunto.inumexp, adjunto.iyear, ((IAdjuntoActuacion)adjunto).dfechaactuacion,
                                                        ((IAdjuntoActuacion)adjunto).lineaactu, "icodigoactupredef");
            if (icodigoactupredef != null)
            {
                var actuacionPredefinida = ServicioHistorial.buscarActuacionPredefinidaPorCodigo(instancia, numEmpresa, icodigoactupredef.Value);
                // campo2 is read with as, so a value that is not a string shows as a null cell
                // instead of throwing.
                if (actuacionPredefinida != null)
                    return actuacionPredefinida.campo2 as string;
                else
                    return "";
            }
            else
                return "";
        }
        private string getUsuarioActuacion(object objExpimage)
        {
            expimage adjunto = (expimage)objExpimage;
            // This cast is to int?, like the other lookups, so a null subusu gives a blank cell.
            int? codigousuario = (int?)ServicioHistorial.buscarActuacionExpedienteCampo(instancia, numEmpresa,
                                                        adjunto.inumexp, adjunto.iyear, ((IAdjuntoActuacion)adjunto).dfechaactuacion,
                                                        ((IAdjuntoActuacion)adjunto).lineaactu, "subusu");

            // Without a user code no name lookup is attempted; otherwise the code, for example 12,
            // is passed to obtenerNombreUsuario with true as the last argument.
            if (codigousuario == null)
                return "";
            return ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, codigousuario.Value, true);
        }
        private string getReferenciaActuacion(object objExpimage)
        {
            expimage adjunto = (expimage)objExpimage;
            // Repeats the icodigoactupredef lookup of getTipoDocActuacion rather than sharing it,
            // so each of the two cells pays for it separately.
            int? icodigoactupredef = (int?)ServicioHistorial.buscarActuacionExpedienteCampo(instancia, numEmpresa,
                                                        adjunto.inumexp, adjunto.iyear, ((IAdjuntoActuacion)adjunto).dfechaactuacion,
                                                        ((IAdjuntoActuacion)adjunto).lineaactu, "icodigoactupredef");
            if (icodigoactupredef != null)
            {
                var actuacionPredefinida = ServicioHistorial.buscarActuacionPredefinidaPorCodigo(instancia, numEmpresa, icodigoactupredef.Value);
                if (actuacionPredefinida != null)
                    return actuacionPredefinida.Referencia as string;
                else
                    return "";
            }
            else
                return "";
        }
        private string getDescripcionActuacion(object objExpimage)
        {
            expimage adjunto = (expimage)objExpimage;
            // The hard cast leaves a null sactuacion as null but throws for any value that is not
            // a string.
            return (string)ServicioHistorial.buscarActuacionExpedienteCampo(instancia, numEmpresa,
                                                        adjunto.inumexp, adjunto.iyear, ((IAdjuntoActuacion)adjunto).dfechaactuacion,
                                                        ((IAdjuntoActuacion)adjunto).lineaactu, "sactuacion");
        }
    }
}
