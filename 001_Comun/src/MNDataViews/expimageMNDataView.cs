/*
 * Shows the attachments of a case file in a grid, one row per expimage, next to details of the
 * history action each one is linked to. Only the date and the document name bind straight to
 * expimage fields. The description, reference, document type and user cells are filled by
 * formatters, which are registered after the columns are added. Each formatter reads the action's
 * fields through ServicioHistorial, using the row's inumexp and iyear plus the action date and
 * line from IAdjuntoActuacion, along with the instancia and numEmpresa kept from the constructor.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;
using System.Collections.Generic;

namespace Comun.MNDataViews
{
    using static Modelo.Factorias.Servicios;
    public class expimageMNDataView : MNDataView
    {
        private string instancia;
        private int numEmpresa;

        public expimageMNDataView(string instancia, int numEmpresa, object dataSource)
            : base(dataSource)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
        }

        /// <summary>
        /// The Nombre Documento column is built with width 0 and marked descriptive and expandable,
        /// unlike the fixed-width columns around it.
        /// </summary>
        protected override void generateColumns(GarraNix gridView)
        {
            List<IColumnaGrid> listaColumnas = new List<IColumnaGrid>()
            {
                new ColumnaGridFecha("Fecha Actuación", "dfechaactuacion"),
                new ColumnaGridTexto("Descripción Actuación", "cDescripcion", 100),
                new ColumnaGridTexto("Referencia Actuación", "cReferencia", 30),
                new ColumnaGridTexto("Tipo Documento", "cTipoDoc", 30),
                new ColumnaGridTexto("Nombre Documento", "descripcion", anchoGrid:0, esColumnaDescriptiva:true, esColumnaAmpliable:true),
                new ColumnaGridTexto("Usuario Actuación", "cUsuario", 50)
            };

            gridView.añadirColumnas(listaColumnas);

            // Each formatter makes its own service calls, so one row can cost up to seven lookups:
            // one for the description, two each for the reference and the type, and two for the
            // user.
            addCellFormatter(gridView, "cDescripcion", getDescripcionActuacion);
            addCellFormatter(gridView, "cReferencia", getReferenciaActuacion);
            addCellFormatter(gridView, "cTipoDoc", getTipoDocActuacion);
            addCellFormatter(gridView, "cUsuario", getUsuarioActuacion);
        }
        private string getTipoDocActuacion(object objExpimage)
        {
            expimage adjunto = (expimage)objExpimage;
            // The action's icodigoactupredef field links it to a predefined action, and the
            // document type shown is that predefined action's campo2.
            int? icodigoactupredef = (int?)ServicioHistorial.buscarActuacionExpedienteCampo(instancia, numEmpresa,
                                                        adjunto.inumexp, adjunto.iyear, ((IAdjuntoActuacion)adjunto).dfechaactuacion,
                                                        ((IAdjuntoActuacion)adjunto).lineaactu, "icodigoactupredef");
            // An action with no predefined code, or with a code that finds no predefined action,
            // shows an empty cell; a campo2 that is not a string also comes back as null through
            // as.
            if (icodigoactupredef != null)
            {
                var actuacionPredefinida = ServicioHistorial.buscarActuacionPredefinidaPorCodigo(instancia, numEmpresa, icodigoactupredef.Value);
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

            if (codigousuario == null)
                return "";
            // The name lookup runs only once a user code is found; for example, an action with
            // subusu 12 shows the name returned for code 12.
            return ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, codigousuario.Value, true);
        }
        private string getReferenciaActuacion(object objExpimage)
        {
            expimage adjunto = (expimage)objExpimage;
            // Follows the same path as getTipoDocActuacion but returns the predefined action's
            // Referencia, so a reference appears only for actions built from a predefined one.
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
            // The sactuacion value is returned as it is: a null field gives a null cell, and a
            // value that is not a string makes the cast throw.
            return (string)ServicioHistorial.buscarActuacionExpedienteCampo(instancia, numEmpresa,
                                                        adjunto.inumexp, adjunto.iyear, ((IAdjuntoActuacion)adjunto).dfechaactuacion,
                                                        ((IAdjuntoActuacion)adjunto).lineaactu, "sactuacion");
        }
    }
}
