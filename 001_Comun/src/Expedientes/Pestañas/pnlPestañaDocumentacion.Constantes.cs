/*
 * Declares the column names this panel uses for attachment data, and two public enumerations for
 * filter display and encryption options. Being one part of a partial class, it adds only these
 * members to the control.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraScheduler;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Parser;
using DevExpress.XtraTreeList.Nodes;
using Florentis;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Graph;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfiumViewer;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Font = System.Drawing.Font;
using ICSharpCode.SharpZipLib.Zip;
using LumiSoft.Net;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using DevExpress.XtraWaitForm;
using Microsoft.Office.Interop.Word;
using DevExpress.Pdf.Native;
using Microsoft.VisualBasic;
using QRCoder;
using Control = System.Windows.Forms.Control;
using DataTable = System.Data.DataTable;
using DateTime = System.DateTime;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPivotGrid;
using PlantillasPDF;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaDocumentacion : UserControl
    {
        /// <summary>
        /// Lookups by these names must match the text exactly, including the ñ in Tamaño. The
        /// fields are static, so every panel instance shares one value.
        /// </summary>
        private static string COLUMNA_TAMANIO = "Tamaño";
        private static string COLUMNA_TIPOADJ = "TipoAdj";
        private static string COLUMNA_VERSION = "VersionAdj";
        private static string COLUMNA_GUID_VERSION = "GuidVersion";
        private static string COLUMNA_FECHA_MODIFICACION = "LastWrite";

        /// <summary>
        /// The members take the default values 0, 1 and 2 in declaration order, so reordering them
        /// changes their integer values.
        /// </summary>
        public enum EMostrarFiltros { Siempre, Nunca, BotonFiltrar }
        /// <summary>
        /// These members are likewise numbered 0 to 3 in declaration order.
        /// </summary>
        public enum EOpcCifrado { nuevoPass, nif, nivelPrv, eliminar }
    }
}
