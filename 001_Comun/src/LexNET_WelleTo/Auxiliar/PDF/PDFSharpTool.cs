/*
 * Merges a list of files into one PDF by driving Word through COM interop and rasterizing every
 * page. Word opens each file in order, and each page's enhanced metafile is loaded as a GDI+
 * image. The image is re-encoded as PNG and drawn onto a new PdfSharp page of the same size.
 * ConvertirPDF renders whole pages from the window's page collection and records time and memory
 * marks in a Statistics object. ConvertirPDFFallback walks the pages with GoTo ranges and draws
 * each page's content inside the left and right margins. WordHelper holds the boxed constants that
 * both methods pass by reference to Word.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.Office.Interop.Word;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace LexNET_WelleTo.Auxiliar.PDF
{
    static class PDFSharpTool
    {
        /// <summary>
        /// Transforma un conjunto de archivos en un único archivo PDF, declarado en destino como valor de salida. 
        /// </summary>
        /// <param name="origenes">Conjunto de PAths de archivos, en orden.</param>
        /// <param name="destino">Archivo PDF resultante</param>
        /// <param name="stats">Estadísticas de tiempo y memoria del proceso</param>
        /// <returns></returns>
        public static bool ConvertirPDF(List<string> origenes, string destino, out Statistics stats)
        {
            // This only becomes true after every file is rendered and the PDF is saved. Failures
            // are not caught here: they propagate after the finally blocks close the PDF and quit
            // Word, so a normal return always yields true.
            bool bRes = false;

            // Created before Word starts, so its construction-time memory reading is the baseline
            // reported as mark 0.
            stats = new Statistics();

            // One Word instance serves all source files and is quit in the outer finally, even
            // when a file fails to open or render.
            Microsoft.Office.Interop.Word.Application wdApplication = new Microsoft.Office.Interop.Word.ApplicationClass();

            try
            {
                // Creamos el documento PDF
                PdfDocument pdfDocument = new PdfDocument();

                try
                {

                    // Por cada archivo de origen, lo abrimos en Word, convertimos sus páginas en imagenes
                    // y las adjuntamos al documento PDF de salida.
                    foreach (String actualFilePath in origenes)
                    {
                        // Word's Open takes every argument as ref object, so the path is boxed;
                        // the remaining optional arguments are passed as Type.Missing through
                        // WordHelper.Null.
                        object filename = (object)actualFilePath;

                        Document wdDocument = wdApplication.Documents.Open(
                            ref filename,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null);

                        // The document is closed without saving in the finally below even if a
                        // page fails, so Word is not left holding the file.
                        try
                        {

                            //Count the number of pages in the document.
                            for(int nPage = 1; nPage <= wdDocument.ActiveWindow.ActivePane.Pages.Count; ++nPage)
                            {
                                //Obtenemos la página
                                Microsoft.Office.Interop.Word.Page wdPage = wdDocument.ActiveWindow.ActivePane.Pages[nPage];
                                //Obtenemos tamaño de la página
                                float fPageWidth = wdDocument.PageSetup.PageWidth;
                                // Width and height come from the document's PageSetup, not from
                                // the page, so every page of one file gets the same size in
                                // points.
                                float fPageHeight = wdDocument.PageSetup.PageHeight;
                                //Obtenemos la página como un arreglo de bytes
                                byte[] cByte = (byte[])wdPage.EnhMetaFileBits;
                                // Marks 1 to 6 overwrite the same fields on every page, so after
                                // the loop the statistics describe only the last page processed.
                                stats.markStat(1);

                                //Puntero a documento de memoria
                                using (MemoryStream ms = new MemoryStream(cByte))
                                {

                                    stats.markStat(2);

                                    //Convertimos el documento de Memoria en una imagen
                                    System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                                    // Rasterizes the metafile to a bitmap whose pixel size is the
                                    // page size in points, truncated: 595.3 × 841.9 pt gives 595 ×
                                    // 841 px. The null callback and IntPtr.Zero are the arguments
                                    // GetThumbnailImage requires.
                                    img = img.GetThumbnailImage((Int32)Math.Truncate(fPageWidth), (Int32)Math.Truncate(fPageHeight), null, System.IntPtr.Zero);
                                    // A forced full collection lets the image data dropped by
                                    // reassigning img be reclaimed before the next large
                                    // allocation; marks 3 and 6 record the memory after such
                                    // collections.
                                    System.GC.Collect(System.GC.MaxGeneration, GCCollectionMode.Forced);

                                    // Copies the thumbnail into a plain bitmap before it is handed
                                    // to XImage.FromStream.
                                    img = new Bitmap(img);
                                    System.GC.Collect(System.GC.MaxGeneration, GCCollectionMode.Forced);
                                    stats.markStat(3);

                                    //Creamos una neuva página del PDF donde se agregara la imagen, con el tamaño de la página de Word 
                                    PdfPage pdfDocPage = pdfDocument.AddPage();
                                    // The PDF page is given the Word page size in points, so the
                                    // image drawn at full size covers the page exactly.
                                    pdfDocPage.Width = XUnit.FromPoint(fPageWidth);
                                    pdfDocPage.Height = XUnit.FromPoint(fPageHeight);

                                    //Creamos un objeto que será el que metera la página
                                    XGraphics graphPage = XGraphics.FromPdfPage(pdfDocPage);
                                    //El método XImage.FromStream, solo requiere de la imagen, entonces la pasamos en PNG
                                    MemoryStream imagenPng = new MemoryStream();
                                    // The bitmap is encoded as PNG in memory because XImage is
                                    // built from a stream.
                                    img.Save(imagenPng, System.Drawing.Imaging.ImageFormat.Png);
                                    // Saving leaves imagenPng positioned at its end, so its bytes
                                    // are copied into a fresh stream that starts at position 0 for
                                    // XImage to read.
                                    XImage graphImage = XImage.FromStream(new MemoryStream(imagenPng.ToArray()));
                                    stats.markStat(4);

                                    //Dibujamos la imagen a partir de la posición (0,0) con el tamaño de la página de Word
                                    graphPage.DrawImage(graphImage, 0, 0, fPageWidth, fPageHeight);
                                    // Drawing at (0,0) with the page's own width and height
                                    // stretches the raster over the whole page, with no margins.
                                    stats.markStat(5);

                                    // Clearing these references makes the page's image objects
                                    // unreachable, so the collection after the using block can
                                    // reclaim them.
                                    pdfDocPage = null;
                                    img = null;
                                    graphPage = null;
                                    graphImage = null;
                                } // using ms

                                cByte = null;

                                // A second full collection after the metafile bytes are released
                                // keeps memory from building up across pages of long documents.
                                System.GC.Collect(System.GC.MaxGeneration, GCCollectionMode.Forced);

                                stats.markStat(6);
                            } // for actualPage
                        }
                        finally
                        {
                            // Closing without saving leaves the source file unchanged.
                            wdDocument.Close(
                                ref WordHelper.wdDoNotSaveChanges,
                                ref WordHelper.Null,
                                ref WordHelper.Null);
                        }

                    } // foreach para cada archivo

                    //Guardamos el PDF
                    pdfDocument.Save(destino);
                }
                finally
                {
                    // Runs whether or not the save succeeded. The save happens only after every
                    // source file has been rendered, so the destination is written once, in full,
                    // or not at all.
                    pdfDocument.Close();
                }

                bRes = true;

            }
            finally
            {
                // Word is quit without saving changes in all cases, including when a page or the
                // PDF save throws.
                wdApplication.Quit(ref WordHelper.wdDoNotSaveChanges,
                                   ref WordHelper.Null, ref WordHelper.Null);
            }

            // Statistics are handed back through the out parameter; the caller formats them with
            // ToString.
            return bRes;
        }

        /// <summary>
        /// Version de la conversión mediante extracción por páginas en bajo nivel de Word.
        /// </summary>
        public static bool ConvertirPDFFallback(List<string> origenes, string destino)
        {
            // Like ConvertirPDF, this returns true whenever it returns normally; errors propagate
            // after PDF and Word are closed.
            bool bRes = false;

            Microsoft.Office.Interop.Word.Application wdApplication = new Microsoft.Office.Interop.Word.ApplicationClass();

            try
            {
                // Creamos el documento PDF				
                PdfDocument pdfDocument = new PdfDocument();

                try
                {
                    // Por cada archivo de origen, lo abrimos en Word, convertimos sus páginas en imagenes
                    // y las adjuntamos al documento PDF de salida.
                    foreach (String actualFilePath in origenes)
                    {
                        object filename = (object)actualFilePath;

                        Document wdDocument = wdApplication.Documents.Open(
                            ref filename,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null,
                            ref WordHelper.Null);

                        try
                        {
                            Microsoft.Office.Interop.Word.WdStatistic statistic = Microsoft.Office.Interop.Word.WdStatistic.wdStatisticPages;
                            // The page count comes from Word's page statistic for the whole
                            // document, not from a window's page collection.
                            int actualNumPages = wdDocument.ComputeStatistics(statistic, ref WordHelper.Null);

                            for (int actualPage = 1; actualPage <= actualNumPages; ++actualPage)
                            {
                                object oPageNum = actualPage;
                                // The next page number, boxed for GoTo. On the last page it points
                                // one past the end, which the check below handles.
                                object wdNextPage = (actualPage + 1);

                                // Desplazamos la vista al principio de la pagina actual.
                                Microsoft.Office.Interop.Word.Range currentPagesRange =
                                    wdApplication.Selection.GoTo(
                                        ref WordHelper.wdGoToPage,
                                        ref WordHelper.wdGoToAbsolute, ref oPageNum, ref WordHelper.Null);
                                                                                                
                                // obtenemos el tamaño de la pagina
                                float pageWidht = wdDocument.PageSetup.PageWidth;
                                float pageHeigt = wdDocument.PageSetup.PageHeight;
                                float topMargin = wdDocument.PageSetup.TopMargin;
                                float leftMargin = wdDocument.PageSetup.LeftMargin;
                                // The bottom margin is not read: the image is scaled to the width
                                // between the left and right margins and placed below the top
                                // margin.
                                float rightMargin = wdDocument.PageSetup.RightMargin;

                                // Desplazamos la vista al principio de la pagina siguiente.
                                Microsoft.Office.Interop.Word.Range nextPagesRange = wdApplication.Selection.GoTo(
                                        ref WordHelper.wdGoToPage,
                                        ref WordHelper.wdGoToAbsolute, ref wdNextPage, ref WordHelper.Null);

                                // Si no hay pagina siguiente, vamos a la ultima linea del documento
                                if (nextPagesRange.Start == currentPagesRange.Start)
                                {
                                    nextPagesRange = wdApplication.Selection.GoTo(ref WordHelper.wdGoToLine, ref WordHelper.wdGoToLast, ref wdNextPage, ref WordHelper.Null);
                                }

                                // Extendemos el rango desde el principio de la pagina actual.
                                nextPagesRange.SetRange(currentPagesRange.Start, nextPagesRange.End);

                                // Guardamos la página actual como un MetaArchivo
                                byte[] pageMeta = (byte[])nextPagesRange.EnhMetaFileBits;
                                using (MemoryStream ms = new MemoryStream(pageMeta))
                                {
                                    System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                                    
                                    PdfPage page = pdfDocument.AddPage();
                                    page.Width = XUnit.FromPoint(pageWidht);
                                    page.Height = XUnit.FromPoint(pageHeigt);

                                    XGraphics graph = XGraphics.FromPdfPage(page);
                                    MemoryStream imagenMetafile = new MemoryStream();
                                    // The metafile is copied into a Bitmap before PNG encoding,
                                    // and the PNG bytes are re-wrapped in a new stream starting at
                                    // position 0 for XImage.
                                    new Bitmap(img).Save(imagenMetafile, System.Drawing.Imaging.ImageFormat.Png);
                                    XImage xImg = XImage.FromStream(new MemoryStream(imagenMetafile.ToArray()));
                                    XUnit newImageWidht = XUnit.FromPoint(xImg.PointWidth);
                                    XUnit newImageHeight = XUnit.FromPoint(xImg.PointHeight);
                                    XUnit pageX = XUnit.FromPoint(pageWidht) - XUnit.FromPoint(leftMargin) - XUnit.FromPoint(rightMargin);
                                    // The height keeps the image's aspect ratio at the new width.
                                    // For a 595 pt page with 85 pt left and right margins, pageX
                                    // is 425; an image of 500 × 300 pt is drawn 425 × 255 pt.
                                    XUnit pageY = (pageX/ newImageWidht) * newImageHeight;

                                    XUnit marginX = XUnit.FromPoint(leftMargin);
                                    // The absolute value keeps the image below the top edge even
                                    // when Word reports a negative top margin.
                                    XUnit marginY = Math.Abs(XUnit.FromPoint(topMargin));
                                                                      
                                    // The image is placed at the left and top margins. The height
                                    // is not clipped to the page, so very tall content can extend
                                    // past the bottom edge.
                                    graph.DrawImage(xImg, marginX,marginY, pageX, pageY);
                                }
                            } // for actualPage
                        }
                        finally
                        {
                            // Each document is closed without saving in every case, so Word never
                            // writes back to the source files.
                            wdDocument.Close(
                                ref WordHelper.wdDoNotSaveChanges,
                                ref WordHelper.Null,
                                ref WordHelper.Null);
                        }

                    } // foreach para cada archivo
                    
                    //Guardamos el PDF						
                    pdfDocument.Save(destino);
                }
                finally
                {
                    pdfDocument.Close();
                }

                bRes = true;

            } 
            finally
            {
                wdApplication.Quit(ref WordHelper.wdDoNotSaveChanges,
                                   ref WordHelper.Null, ref WordHelper.Null);
            }

            return (bRes);
        }
    }

    /// <summary>
    /// Records elapsed milliseconds and process memory at fixed points in the page rendering of
    /// ConvertirPDF. Each mark keeps only its most recent value.
    /// </summary>
    class Statistics
    {
        DateTime initTime;
        /// <summary>
        /// Mark 0 is the starting point, so its time offset stays 0; only its memory value is set,
        /// in the constructor.
        /// </summary>
        double offsetBeforeBuffer = 0;
        long memBeforeBuffer = 0;
        double offsetAfterBuffer = 0;
        long memAfterBuffer = 0;
        double offsetAfterMemStream = 0;
        long memAfterMemStream = 0;
        double offsetAfterGDIImage = 0;
        long memAfterGDIImage = 0;
        double offsetAfterXImage = 0;
        long memAfterXImage = 0;
        double offsetAfterDraw = 0;
        long memAfterDraw = 0;
        double offsetAfterGC = 0;
        long memAfterGC = 0;


        public Statistics()
        {
            initTime = DateTime.Now;
            memBeforeBuffer = getMemUsage();
        }

        /// <summary>
        /// The index i selects which pair of fields the current time offset and memory reading
        /// overwrite. Values outside 1 to 6 are measured and then discarded.
        /// </summary>
        public void markStat(int i)
        {
            double offsetTime = (DateTime.Now - initTime).TotalMilliseconds;
            long memUsage = getMemUsage();

            switch (i)
            {
                case 1:
                    {
                        offsetAfterBuffer = offsetTime;
                        memAfterBuffer = memUsage;
                    }
                    break;

                case 2:
                    {
                        offsetAfterMemStream = offsetTime;
                        memAfterMemStream = memUsage;
                    }
                    break;

                case 3:
                    {
                        offsetAfterGDIImage = offsetTime;
                        memAfterGDIImage = memUsage;
                    }
                    break;

                case 4:
                    {
                        offsetAfterXImage = offsetTime;
                        memAfterXImage = memUsage;
                    }
                    break;

                case 5:
                    {
                        offsetAfterDraw = offsetTime;
                        memAfterDraw = memUsage;
                    }
                    break;

                case 6:
                    {
                        offsetAfterGC = offsetTime;
                        memAfterGC = memUsage;
                    }
                    break;

            }
            
        } // markStat

        /// <summary>
        /// Returns one line per mark, 0 to 6, with time offsets in milliseconds since construction
        /// and memory readings in whole megabytes.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder()
                .AppendLine(string.Format("Mark 0: {0} ms, {1} MBs", offsetBeforeBuffer, memBeforeBuffer))
                .AppendLine(string.Format("Mark 1: {0} ms, {1} MBs", offsetAfterBuffer, memAfterBuffer))
                .AppendLine(string.Format("Mark 2: {0} ms, {1} MBs", offsetAfterMemStream, memAfterMemStream))
                .AppendLine(string.Format("Mark 3: {0} ms, {1} MBs", offsetAfterGDIImage, memAfterGDIImage))
                .AppendLine(string.Format("Mark 4: {0} ms, {1} MBs", offsetAfterXImage, memAfterXImage))
                .AppendLine(string.Format("Mark 5: {0} ms, {1} MBs", offsetAfterDraw, memAfterDraw))
                .AppendLine(string.Format("Mark 6: {0} ms, {1} MBs", offsetAfterGC, memAfterGC));

            return sb.ToString();
        }

        private long getMemUsage()
        {
            // The process's virtual memory size in bytes is divided down to whole megabytes with
            // integer division; 1,610,612,736 bytes gives 1536.
            return (Process.GetCurrentProcess().VirtualMemorySize64) / 1024 / 1024;
        }
    }

    /// <summary>
    /// Boxed Word constants shared with interop calls, which take optional and enum arguments as
    /// ref object.
    /// </summary>
    static class WordHelper
    {
        /// <summary>
        /// Type.Missing makes Word use its default for each omitted optional argument.
        /// </summary>
        public static object Null = System.Type.Missing;

        public static object wdDoNotSaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
        public static object wdFormatPDF = (int)Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatPDF;
        public static object wdCollapseEnd = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd;
        public static object wdPageBreak = Microsoft.Office.Interop.Word.WdBreakType.wdPageBreak;
        public static object wdGoToPage = Microsoft.Office.Interop.Word.WdGoToItem.wdGoToPage;
        public static object wdGoToLine = Microsoft.Office.Interop.Word.WdGoToItem.wdGoToLine;

        public static object wdGoToAbsolute = Microsoft.Office.Interop.Word.WdGoToDirection.wdGoToAbsolute;
        public static object wdGoToLast = Microsoft.Office.Interop.Word.WdGoToDirection.wdGoToLast;

    }
}
