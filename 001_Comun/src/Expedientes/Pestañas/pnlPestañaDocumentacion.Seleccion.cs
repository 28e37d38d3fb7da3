/*
 * Reads the selected row of the documents grid and turns its columns into the values the
 * attachment operations need: line number, attachment id, table id, date, file name and full path.
 * Most helpers switch on the control's tipo field, because each attachment kind keeps these values
 * under different column names. Kinds a helper does not handle yield -1, null, DateTime.MinValue
 * or an exception. When no row is passed, the row-reading helpers use the first selected row and
 * return a sentinel if nothing is selected. A path is built by mapping the row's origin to a
 * directory kind through ServicioAdjuntos, resolving that directory for instancia and numEmpresa,
 * and appending the stored file name.
 */
#region

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Comun.Adjuntos;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

#endregion

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaDocumentacion : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Gives the origin label that ServicioAdjuntos.obtenerTipoCarpeta maps to a folder kind.
        /// Some kinds always return the same label and ignore the row. Others read the row's
        /// "origen" text. The Previas kinds translate a numeric origin. Any kind not listed, such
        /// as ListaAdjuntosEnMemoria, returns null, and callers treat null as "no configured
        /// directory".
        /// </summary>
        private static string getOrigen(AdjuntosAuxiliar.TipoAdjunto tipo, DataGridViewRow dgvrRow = null)
        {

            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                case AdjuntosAuxiliar.TipoAdjunto.Notaria:
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
                    return "Adjunto";
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                    return "Adjunto de Actuación Predefinida";
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    return getValue(dgvrRow, "origen") as string;
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    // The unboxing cast needs the "origen" cell to hold a boxed int, so a DBNull
                    // or other numeric type throws InvalidCastException here.
                    return ObtenerOrigenAdjuntosPrevias((int)getValue(dgvrRow, "origen"));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Instance counterpart of getDirectorioFichero: it takes the origin from
        /// getOrigenSeleccionado instead of an explicit kind. A null origin passes straight through
        /// as a null directory kind.
        /// </summary>
        private ObtenerConfiguracion.tipoDirectorio? getDirectorioFicheroSeleccionado(DataGridViewRow dgvrRow = null)
        {
            var strOrigen = getOrigenSeleccionado(dgvrRow);

            if (strOrigen == null)
                return null;

            return ServicioAdjuntos.obtenerTipoCarpeta(strOrigen);
        }

        /// <summary>
        /// Static variant driven by an explicit attachment kind, so getRutaFichero can resolve
        /// folders for the kind it receives as a parameter.
        /// </summary>
        private static ObtenerConfiguracion.tipoDirectorio? getDirectorioFichero(AdjuntosAuxiliar.TipoAdjunto taTipoAdjunto, DataGridViewRow dgvrRow = null)
        {
            var strOrigen = getOrigen(taTipoAdjunto, dgvrRow);

            if (strOrigen == null)
                return null;

            return ServicioAdjuntos.obtenerTipoCarpeta(strOrigen);
        }

        private int getLineaSeleccionada(DataGridViewRow col = null)
        {
            // The selection check runs even when a row is passed explicitly, so with an empty
            // selection the result is -1 whatever row was given. The same holds for the id, table
            // and date helpers below.
            if (grid.SelectedRows.Count == 0)
                return -1;
            if (col == null)
                col = grid.SelectedRows[0];

            // Starting from DBNull means kinds missing from the switch, such as ActuacionPredef or
            // ListaAdjuntosEnMemoria, reach the final conversion with no value.
            object valor = DBNull.Value;
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    valor = getValue(col, "lineadcto");
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                    valor = getValue(col, "Linea2");
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                case AdjuntosAuxiliar.TipoAdjunto.Notaria:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    valor = getValue(col, "linea");
                    break;
            }
            // Any value the conversion turns into null becomes -1. For example, a "Linea2" cell
            // holding 3 gives 3, and an empty cell gives -1.
            return FactoriaConexionSqlServer.getNullableInt(valor) ?? -1;
        }

        /// <summary>
        /// Reads the attachment id from the column named by GetCampoIdAdj. Every kind listed here
        /// also has a case there, so the NotSupportedException cannot come from this path; a kind
        /// added to one switch must be added to the other. Convert.ToInt32 returns 0 for null but
        /// throws for DBNull.
        /// </summary>
        private int getIdAdjunSeleccionada(DataGridViewRow row = null)
        {
            if (grid.SelectedRows.Count == 0)
                return -1;
            if (row == null)
                row = grid.SelectedRows[0];

            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    return Convert.ToInt32(getValue(row, GetCampoIdAdj()));
            }
            // Kinds without an id column, such as Notaria or Vehiculos, fall through to -1.
            return -1;
        }

        /// <summary>
        /// Column holding the attachment id for the control's current kind: "idadjunto", "idadjun"
        /// or "id". Kinds not listed throw NotSupportedException instead of returning a default.
        /// </summary>
        private string GetCampoIdAdj()
        {
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    return "idadjunto";

                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    return "idadjun";

                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                    return "id";

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Some kinds return fixed table ids (22, 23 or 5) without reading the row. Every other
        /// kind reads the row's "idtabla" column, where Convert.ToInt32 gives 0 for null and throws
        /// for DBNull.
        /// </summary>
        private int getIdTablaSeleccionada(DataGridViewRow fila = null)
        {
            if (grid.SelectedRows.Count == 0)
                return -1;

            if (fila == null)
                fila = grid.SelectedRows[0];
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                    return 22;
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                    return 23;
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    return 5;
                default:
                    return Convert.ToInt32(getValue(fila, "idtabla"));
            }
        }

        /// <summary>
        /// Passes the control's own instancia, numEmpresa, grid and tipo into getRutaFichero, so
        /// callers only choose the row and whether they want the folder.
        /// </summary>
        private string getRutaFicheroSeleccionado(DataGridViewRow dgvrRow = null, bool soloCarpeta = false)
        {
            return getRutaFichero(instancia, numEmpresa, grid, tipo, dgvrRow, soloCarpeta);
        }

        /// <summary>
        /// Stored file name of a row. In-memory list entries take it from "rutaOrigen". All other
        /// listed kinds take it from the document-name column. Unlisted kinds return null, and so
        /// does a cell that is not a string.
        /// </summary>
        private string GetNombreFichero(DataGridViewRow dgvrRow)
        {
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                case AdjuntosAuxiliar.TipoAdjunto.Notaria:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    return getValue(dgvrRow, this.COL_NOMBRE_DOCUMENTO) as string;

                case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
                    return getValue(dgvrRow, "rutaOrigen") as string;
                    

                default:
                    return null;
            }
            
        }

        /// <summary>
        /// Unlike the other helpers, the selection is checked only when no row is passed, so an
        /// explicit row works with an empty selection. GetNombreFichero reads the control's tipo
        /// field, while the folder lookup below uses the tipo parameter.
        /// </summary>
        private string getRutaFichero(string instancia, int numEmpresa, DataGridView dgvGrid, AdjuntosAuxiliar.TipoAdjunto tipo, DataGridViewRow dgvrRow, bool soloCarpeta = false)
        {
            if (dgvrRow == null)
            {
                if (dgvGrid.SelectedRows.Count == 0)
                    return null;
                dgvrRow = dgvGrid.SelectedRows[0];
            }

            var label3 = GetNombreFichero(dgvrRow);
            ObtenerConfiguracion.tipoDirectorio? tipoDirectorio = getDirectorioFichero(tipo, dgvrRow);

            // With no directory kind, or for in-memory entries, there is no base folder to
            // prepend, so the stored name is returned unchanged. A blank or whitespace-only name
            // becomes null.
            if (tipoDirectorio == null || tipo == AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria)
                return string.IsNullOrWhiteSpace(label3)
                    ? null
                    : label3;

            // The route type comes from the DataRow behind the grid row. If the row is not bound
            // to a DataRowView, null is passed to tipoRutaFromDataRow.
            propiedadesAdjun.ETipoRuta tipoRuta = tipo == AdjuntosAuxiliar.TipoAdjunto.FacturaRecibida
                ? propiedadesAdjun.ETipoRuta.Clásica
                : propiedadesAdjun.tipoRutaFromDataRow((dgvrRow.DataBoundItem as DataRowView)?.Row);

            // Base folder for this company instance and directory kind. The route type can change
            // which folder is chosen for the same kind.
            var strPath = ObtenerConfiguracion.directorio(instancia, numEmpresa, tipoDirectorio.Value,
                tipoRuta);

            string result = Ficheros.PathCombine(strPath, label3, true);

            // The parent is taken from the combined path, so subfolders inside the stored name are
            // kept. For example, base "D:\Adj" with name "sub\a.pdf" gives "D:\Adj\sub".
            if (soloCarpeta)
                result = Directory.GetParent(result).FullName;

            return result;
        }

        /// <summary>
        /// Kinds listed first read "fechadcto", the rest read the COL_FECHA column. An empty
        /// selection or an unlisted kind gives DateTime.MinValue. Convert.ToDateTime throws on a
        /// DBNull cell instead of returning the sentinel.
        /// </summary>
        private DateTime getFechaSeleccionada(DataGridViewRow col = null)
        {
            if (grid.SelectedRows.Count == 0)
                return DateTime.MinValue;
            if (col == null)
                col = grid.SelectedRows[0];

            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    return Convert.ToDateTime(getValue(col, "fechadcto"));
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                case AdjuntosAuxiliar.TipoAdjunto.Notaria:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    return Convert.ToDateTime(getValue(col, COL_FECHA));
                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Looks the row up by grid index, not by selection, so it works for any visible row. An
        /// index out of range throws from the Rows indexer.
        /// </summary>
        private string getNombreDocumento(int RowIndex)
        {
            var row = grid.Rows[RowIndex].DataBoundItem as DataRowView;
            // Interpolation turns a missing DataRowView or a DBNull cell into an empty string, so
            // this never returns null.
            return $"{row?[COL_NOMBRE_DOCUMENTO]}";
        }
    }
}
