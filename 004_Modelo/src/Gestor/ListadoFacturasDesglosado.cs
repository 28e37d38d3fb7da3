/*
 * Builds a DevExpress master-detail invoice report from two DataTables, one of invoice headers and
 * one of invoice lines. The constructor names both tables, puts them in one DataSet and links them
 * with a relation: a single id column for received invoices, or a four-column key for issued ones.
 * It then binds labels for the chosen mode, sets the grouping, and points the report at the header
 * table and the detail band at the relation. In received mode, labels for columns the two modes do
 * not share are taken out of their bands. The expediente label is filled at print time from two
 * values of the current row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace Modelo.Gestor
{
    public partial class ListadoFacturasDesglosado : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// The two-argument form always builds the issued-invoice layout.
        /// </summary>
        public ListadoFacturasDesglosado(DataTable tabla, DataTable tabladetalle)
            : this(tabla, tabladetalle, false)
        {
        }

        // nombre de las tablas
        string nombreTablaFacturas = "facturas";
        /// <summary>
        /// Binding paths are built as nombreRelacion + ".column", so the relation name and the
        /// binding strings always agree.
        /// </summary>
        string nombreTablaConceptos = "conceptos";
        // nombre de la relación
        string nombreRelacion = "relacion";

        // constructor
        public ListadoFacturasDesglosado(DataTable tabla, DataTable tabladetalle, bool esRecibida)
        {
            // poner los nombres a las tablas
            tabla.TableName = nombreTablaFacturas;
            // Renaming changes the caller's own DataTable objects, not copies.
            tabladetalle.TableName = nombreTablaConceptos;
            // declarar un dataset
            DataSet conjunto = new DataSet();
            // meter las tablas en el dataset
            if (tabla.DataSet != null) conjunto = tabla.DataSet;
            else conjunto.Tables.Add(tabla);
            // An existing DataSet of tabla is reused, and the line table is added only when no
            // table named "conceptos" is already there, so building the report twice on the same
            // tables does not add it again.
            if (!conjunto.Tables.Contains(nombreTablaConceptos))
                conjunto.Tables.Add(tabladetalle);
            // la relación
            // The relation is created only once per DataSet, so a DataSet that already holds
            // it is reused as is.
            if (!conjunto.Relations.Contains(nombreRelacion))
            {
                // Issued lines join their header only when inumfactura, yearfact, codsubusu and
                // serie all match, so two invoices with the same number in different series keep
                // separate lines.
                if (esRecibida)
                    conjunto.Relations.Add(nombreRelacion,
                        new DataColumn[] { tabla.Columns["id"] },
                        new DataColumn[] { tabladetalle.Columns["id"] });
                else
                    conjunto.Relations.Add(nombreRelacion,
                        new DataColumn[] { tabla.Columns["inumfactura"], tabla.Columns["yearfact"], tabla.Columns["codsubusu"], tabla.Columns["serie"] },
                        new DataColumn[] { tabladetalle.Columns["inumfactura"], tabladetalle.Columns["yearfact"], tabladetalle.Columns["codsubusu"], tabladetalle.Columns["serie"] });
            }
            // The bindings below target labels created here, so this call must come before them.
            InitializeComponent();
            // rellenar el listado
            if (esRecibida) listaFacturasRecibidas();
            else listaFacturasEmitidas();
            // crear el grouping para la primera banda (quitar si hay)
            GroupHeaderFacturas.GroupFields.Clear();
            // Clearing first means the grouping is set up from scratch here rather than added on
            // top of grouping defined in the layout.
            GroupHeaderConceptos.GroupFields.Clear();
            DevExpress.XtraReports.UI.GroupField campofactura = new DevExpress.XtraReports.UI.GroupField("serie");
            GroupHeaderFacturas.GroupFields.Add(campofactura);
            campofactura = new DevExpress.XtraReports.UI.GroupField("inumfactura");
            GroupHeaderFacturas.GroupFields.Add(campofactura);
            campofactura = new DevExpress.XtraReports.UI.GroupField("yearfact");
            GroupHeaderFacturas.GroupFields.Add(campofactura);
            campofactura = new DevExpress.XtraReports.UI.GroupField("codsubusu");
            GroupHeaderFacturas.GroupFields.Add(campofactura);
            // crear el grouping para la segunda banda (quitar si hay)
            var campoconcepto = new DevExpress.XtraReports.UI.GroupField("idfactura");
            // The line group starts a new group each time idfactura changes.
            GroupHeaderConceptos.GroupFields.Add(campoconcepto);
            // asociar el dataset a la banda principal
            Report.DataSource = conjunto;
            // The report iterates the facturas rows, and for each one DetailReport walks the child
            // rows reached through the relation.
            Report.DataMember = nombreTablaFacturas;
            DetailReport.DataMember = nombreRelacion;
        }

        // métodos para facilitar la asignación
        private void addText(XRLabel label, string text)
        {
            // Binds the label's Text to the named column; a "relacion." prefix reaches columns of
            // the child rows.
            label.DataBindings.Add("Text", DataSource, text);
        }
        private void addRange(XRLabel labelCampo, string text, string format)
        {
            // Applies the format to the bound value; for example "{0:c2}" shows 12.5 as currency
            // with two decimals in the current culture.
            labelCampo.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, text, format) });
        }
        private void remove(XRLabel label)
        {
            // Only these three bands are checked, and the label is removed from whichever of them
            // directly holds it.
            if (ReportHeader.Controls.Contains(label))
                ReportHeader.Controls.Remove(label);
            if (DetailFacturas.Controls.Contains(label))
                DetailFacturas.Controls.Remove(label);
            if (DetailReport.Controls.Contains(label))
                DetailReport.Controls.Remove(label);
        }

        /// <summary>
        /// Header labels bind to top-level columns and line labels to relation-prefixed ones.
        /// </summary>
        private void listaFacturasEmitidas()
        {
            addText(xrSerie, "serie");
            addText(xrNumFact, "inumfactura");
            addText(xrYear, "yearfact");
            addText(xrCliente, "nombrecli");
            addText(xrNif, "nifcli");
            addText(xrOrigen, "origen");
            addText(xrExp, "inumexpediente");
            addText(xrTipoExp, "tipoexp");

            addRange(xrFechaC, nombreRelacion + ".fechaconcep", "{0:dd/MM/yyyy}");
            addText(xrConceptoC, nombreRelacion + ".descripcion");
            addText(xrTipoC, nombreRelacion + ".tipocuenta");
            addRange(xrUdC, nombreRelacion + ".unidades", "{0:0}");
            addRange(xrEntradasC, nombreRelacion + ".entradaeuro", "{0:c2}");
            addRange(xrSalidasC, nombreRelacion + ".salidaeuro", "{0:c2}");
            addRange(xrTotalC, nombreRelacion + ".totaleuro", "{0:c2}");
        }
        /// <summary>
        /// Unlike issued mode, the line labels here bind to column names with no relation prefix.
        /// </summary>
        private void listaFacturasRecibidas()
        {
            addText(xrNumFact, "numfactura");
            addText(xrYear, "ejercicio");
            addText(xrCliente, "nombre");
            addText(xrNif, "snifcli");

            addRange(xrFechaC, "fecha", "{0:dd/MM/yyyy}");
            addText(xrConceptoC, "concepto");
            addRange(xrUdC, "unidades", "{0:c2}");
            addRange(xrTotalC, "totallineaeuro", "{0:c2}");

            // las que no son comunes se eliminan en esRecibida
            remove(xrSerie);
            remove(xrLabelSerie);
            remove(xrOrigen);
            remove(xrLabelOrigen);
            remove(xrExp);
            remove(xrLabelExp);
            remove(xrTipoExp);
            remove(xrLabelTipoExp);
            remove(xrTipoC);
            remove(xrLabelTipo);
            remove(xrEntradasC);
            remove(xrLabelEntradas);
            remove(xrSalidasC);
            remove(xrLabelSalidas);
        }

        private void xrExp_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            XRLabel label = sender as XRLabel;
            object campoExp = GetCurrentColumnValue("inumexpediente");
            object campoYear = GetCurrentColumnValue("iyearexpediente");
            // For example, 45 and 2019 print as "45/2019"; if either value is empty or DBNull, the
            // label is left blank.
            label.Text = (string.IsNullOrEmpty(campoExp.ToString()) || string.IsNullOrEmpty(campoYear.ToString()) ?
                "" : campoExp + "/" + campoYear);
        }
    }
}
