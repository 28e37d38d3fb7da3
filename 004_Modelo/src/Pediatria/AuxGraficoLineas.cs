/*
 * Draws a percentile growth chart on either a WinForms ChartControl or an ASP.NET WebChartControl,
 * whichever one the constructor receives. leerDataSourceBase reads a semicolon-separated table of
 * P3 to P97 values per period, adds five reference line series and sets the axis ranges and
 * titles. añadirSeriePrincipal then plots the measured values as points, turning dates into weeks
 * or months since birth. It relies on DataSourceBase and tipoPeriodo left by the read, so the read
 * must come first. The CustomDrawSeriesPoint handler colours each measured point against the
 * reference row for its period, and cambiarEstiloGrafico switches fonts, marker sizes and axis
 * titles between the normal and maximized looks.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraCharts.Web;
using GenericParsing;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Pediatria.AuxGraficoLineas;

namespace Modelo.Pediatria
{
    public class AuxGraficoLineas
    {

        /// <summary>
        /// Used for the P50 reference line and for measured points that fall inside the P15 to P85
        /// band.
        /// </summary>
        public static Color verde = Color.FromArgb(145, 210, 60);
        /// <summary>
        /// Set by leerDataSourceBase and read by getPeriodo's switch, so points are converted with
        /// the period type of the last table read.
        /// </summary>
        private eTipoPeriodo tipoPeriodo;
        /// <summary>
        /// Returns whichever control the constructor kept, or null when it received neither
        /// supported type.
        /// </summary>
        public IChartContainer ChartContainer
        {
            get
            {
                if (winforms != null)
                    return winforms;
                else if (aspnet != null)
                    return aspnet;
                else
                    return null;
            }
        }
        private ChartControl winforms = null;
        private WebChartControl aspnet = null;
        /// <summary>
        /// Reference rows in file order, and the same list instance that sits in cacheMedidas.
        /// First and Last are used as the X axis bounds, and the draw handler takes the first row
        /// with Periodo at or above a point, so rows are expected in ascending Periodo.
        /// </summary>
        private List<medidas> DataSourceBase = null;
        /// <summary>
        /// Last series added by añadirSeriePrincipal; only this series is resized by
        /// cambiarEstiloGrafico.
        /// </summary>
        private Series seriePrincipal = null;
        private bool _estaMaximizado = false;
        private string carpetaCSVs;

        /// <summary>
        /// Keyed by full CSV path, held per instance, and locked while it is checked or filled.
        /// </summary>
        private Dictionary<string, List<medidas>> cacheMedidas = new Dictionary<string, List<medidas>>();

        public AuxGraficoLineas(object control, string carpetaCSVs)
        {
            this.carpetaCSVs = carpetaCSVs;
            if (control is ChartControl)
            {
                winforms = control as ChartControl;
                winforms.Legend.Visible = false;
                // The handler runs for the points of every series; it returns early for series
                // tagged "base", so only measured points get recoloured.
                winforms.CustomDrawSeriesPoint += grafico_CustomDrawSeriesPoint;
            }
            else if (control is WebChartControl)
            {
                aspnet = control as WebChartControl;
                aspnet.Legend.Visible = false;
                aspnet.CustomDrawSeriesPoint += grafico_CustomDrawSeriesPoint;
            }            
        }
        public bool EstaMaximizado
        {
            get
            {
                return _estaMaximizado;
            }
        }
        /// <summary>
        /// Returns without touching the chart when the file does not exist, leaving DataSourceBase
        /// as it was (null before any successful read). An unknown period type throws before any
        /// file access.
        /// </summary>
        public void leerDataSourceBase(string nombreCsv, eTipoPeriodo tipoPeriodo, eTipoEjeY tipoEjeY)
        {
            string rutaCompleta = System.IO.Path.Combine(carpetaCSVs, nombreCsv);
            if (!System.IO.File.Exists(rutaCompleta))
                return;
            this.tipoPeriodo = tipoPeriodo;            
            string tituloEjeX = null;
            string tituloEjeY = null;
            // Start values chosen so that the first row's P3 and P97 replace them through Math.Min
            // and Math.Max.
            decimal percentil3 = new decimal(9999999);
            decimal percentil97 = new decimal(0);
            switch (tipoEjeY)
            {
                case eTipoEjeY.Peso: tituloEjeY = "PESO (kg)"; break;
                case eTipoEjeY.Longitud: tituloEjeY = "LONGITUD (cm)"; break;
                case eTipoEjeY.Estatura: tituloEjeY = "ESTATURA (cm)"; break;
                case eTipoEjeY.IMC: tituloEjeY = "IMC (kg/m2)"; break;
                case eTipoEjeY.Perímetro_Cefálico: tituloEjeY = "PERÍMETRO CEFÁLICO (cm)"; break;
            }
            string cabeceraCampoPeriodo;
            switch (tipoPeriodo)
            {
                case eTipoPeriodo.Mensual: cabeceraCampoPeriodo = "Month"; tituloEjeX = "EDAD (meses)"; break;
                case eTipoPeriodo.Semanal: cabeceraCampoPeriodo = "Week"; tituloEjeX = "EDAD (semanas)"; break;
                case eTipoPeriodo.Longitud: cabeceraCampoPeriodo = "Length"; tituloEjeX = "LONGITUD (cm)"; break;
                case eTipoPeriodo.Estatura: cabeceraCampoPeriodo = "Height"; tituloEjeX = "ESTATURA (cm)"; break;
                default: throw new Exception("Tipo Periodo incorrecto");
            }

            lock (cacheMedidas)
            {
                if (cacheMedidas.ContainsKey(rutaCompleta))
                {
                    DataSourceBase = cacheMedidas[rutaCompleta];
                    // The extremes are not cached, so on a cache hit they are recomputed from the
                    // cached rows.
                    percentil3 = DataSourceBase.Min(x => x.P3);
                    percentil97 = DataSourceBase.Max(x => x.P97);
                }
                else
                {
                    // Antes de utilizar el DataSource, lo leo del archivo CSV correspondiente
                    DataSourceBase = new List<medidas>();
                    using (GenericParser parser = new GenericParser())
                    {
                        parser.SetDataSource(rutaCompleta);
                        // Fields are split on semicolons with double-quote qualifiers, and the
                        // header row lets each value be fetched by column name.
                        parser.ColumnDelimiter = ';';
                        parser.FirstRowHasHeader = true;
                        parser.TextQualifier = '\"';

                        while (parser.Read())
                        {
                            // The period column name comes from the switch above, so a weekly file
                            // must have a "Week" header, a monthly one a "Month" header, and so
                            // on.
                            medidas m = new medidas()
                            {
                                Periodo = Convert.ToDecimal(parser[cabeceraCampoPeriodo]),
                                P3 = Convert.ToDecimal(parser["P3"]),
                                P15 = Convert.ToDecimal(parser["P15"]),
                                P50 = Convert.ToDecimal(parser["P50"]),
                                P85 = Convert.ToDecimal(parser["P85"]),
                                P97 = Convert.ToDecimal(parser["P97"])
                            };
                            // When both P15 and P85 read as zero, the row is filled from the P10
                            // and P90 columns instead, and those values then play the P15 and P85
                            // role in the lines and point colours.
                            if (m.P15 == 0 && m.P85 == 0)
                            {
                                // No coge las columnas correctas. Así que me lo invento.
                                m.P15 = Convert.ToDecimal(parser["P10"]);
                                m.P85 = Convert.ToDecimal(parser["P90"]);
                            }
                            percentil3 = Math.Min(percentil3, m.P3);
                            percentil97 = Math.Max(percentil97, m.P97);
                            DataSourceBase.Add(m);
                            
                        }
                    }
                    // The list itself is stored, so later reads of the same path share this
                    // instance.
                    cacheMedidas.Add(rutaCompleta, DataSourceBase);
                }
            }
            
            // Marcar los rangos del eje Y y X
            foreach (string nom in new string[] { "P97", "P85", "P50", "P15", "P3" })
            {
                // Red for P3 and P97, the green for P50, orange for P15 and P85, matching the
                // bands the draw handler uses to colour points.
                var color = (nom == "P3" || nom == "P97") ? Color.Red : ((nom == "P50") ? verde : Color.Orange);

                // Each call adds five more series to the control without removing ones already
                // there.
                añadirSerieBase($"{nom}", nom, color);
            }


            // First and Last throw InvalidOperationException when the CSV has no data rows.
            var primerPeriodo = DataSourceBase.First();
            var ultimoPeriodo = DataSourceBase.Last();

            XYDiagram diagram = (XYDiagram)getCtrlDiagram();
            // The Y range is padded by a tenth of the spread on each side and floored at 0. For
            // example, P3 minimum 2.0 and P97 maximum 12.0 give dif 1.0 and a range of 1.0 to
            // 13.0; with 0.5 and 10.5 the lower bound -0.5 becomes 0.
            decimal dif = (percentil97 - percentil3) / 10;
            diagram.AxisX.Range.SetMinMaxValues(primerPeriodo.Periodo, ultimoPeriodo.Periodo);
            diagram.AxisY.Range.SetMinMaxValues(Math.Max(0, percentil3 - dif), percentil97 + dif);
            diagram.AxisX.Title.Text = tituloEjeX;
            diagram.AxisY.Title.Text = tituloEjeY;
        }
        /// <summary>
        /// Table rows are read in order. Rows before the first reference period are skipped, and
        /// the first row past the last period ends the loop, so the table is expected sorted by the
        /// argument. The series is added even when DataSourceBase is null, just with no points.
        /// </summary>
        public void añadirSeriePrincipal(DataTable tabla, string campoArgumento, string campoValor, DateTime fechaNacimiento, int factorConversionValor)
        {
            Series serie = new Series("Real", ViewType.Point);
            serie.View.Color = Color.Transparent;
            PointSeriesLabel label = (PointSeriesLabel)serie.Label;
            // Labels show the argument, and the value is formatted with one decimal.
            label.PointOptions.PointView = PointView.Argument;
            label.PointOptions.ValueNumericOptions.Format = NumericFormat.FixedPoint;
            label.PointOptions.ValueNumericOptions.Precision = 1;
            label.LineVisible = true;                        
            label.TextOrientation = TextOrientation.Horizontal;
            label.Angle = 90;
            // Size 7 matches the non-maximized size set by cambiarEstiloGrafico.
            label.Font = new Font(label.Font.FontFamily, 7);
            label.TextColor = Color.FromArgb(51, 51, 51);
                        
            PointSeriesView view = (PointSeriesView)serie.View;
            view.Color = Color.Transparent;            
            

            if (DataSourceBase != null)
            {
                decimal primerPeriodoBase = DataSourceBase.First().Periodo;
                decimal ultimoPeriodoBase = DataSourceBase.Last().Periodo;
                foreach (DataRow registro in tabla.Rows)
                {
                    decimal periodo = getPeriodo(registro[campoArgumento], tipoPeriodo, fechaNacimiento);

                    // getPeriodo returns -1 for a missing date or one before birth, so such rows
                    // fall below any first period of zero or more and are skipped here.
                    if (periodo < primerPeriodoBase)
                        continue;
                    else if (periodo > ultimoPeriodoBase)
                        break;

                    // Rows with no value are skipped rather than plotted as zero.
                    var cerosReales = FactoriaConexionSqlServer.getNullableDecimal(registro[campoValor]);
                    if (cerosReales == null)
                    {
                        continue;
                    }
                    // The value is divided by the integer factor in decimal arithmetic; for
                    // example, 3500 with factor 1000 plots as 3.5.
                    serie.Points.Add(new SeriesPoint(periodo, new object[] { cerosReales.Value / factorConversionValor }));

                }
            }

            seriePrincipal = serie;
            getCtrlSeries().Add(serie);
        }

        /// <summary>
        /// Axis titles are shown only when maximized, label font 11 against 7, marker size 14
        /// against 10. The point-series part is skipped when añadirSeriePrincipal has not run.
        /// </summary>
        public void cambiarEstiloGrafico(bool maximizado)
        {
            _estaMaximizado = maximizado;
            var diagram = (XYDiagram)getCtrlDiagram();
            diagram.AxisX.Title.Visible = maximizado;
            diagram.AxisY.Title.Visible = maximizado;

            if (seriePrincipal != null)
            {
                PointSeriesLabel label = (PointSeriesLabel)seriePrincipal.Label;
                if (maximizado)
                    label.Font = new Font(label.Font.FontFamily, 11);
                else
                    label.Font = new Font(label.Font.FontFamily, 7);

                PointSeriesView view = (PointSeriesView)seriePrincipal.View;
                if (maximizado)
                    view.PointMarkerOptions.Size = 14;
                else
                    view.PointMarkerOptions.Size = 10;
            }
        }

        /// <summary>
        /// The series is bound by member name to DataSourceBase, so fieldValor must be one of the
        /// medidas property names and "Periodo" supplies the argument. Nothing is added when no
        /// table has been read.
        /// </summary>
        private void añadirSerieBase(string titulo, string fieldValor, Color color)
        {
            string argumentField = "Periodo";
            if (DataSourceBase != null)
            {
                Series serie = new Series(titulo, ViewType.Line);
                serie.ValueDataMembers.AddRange(new string[] { fieldValor });
                serie.ArgumentDataMember = argumentField;
                serie.DataSource = DataSourceBase;
                serie.Label.Visible = false;
                serie.View.Color = color;
                // The "base" tag is what the draw handler checks to leave reference lines
                // uncoloured.
                serie.Tag = "base";

                var view = (LineSeriesView)serie.View;
                view.LineMarkerOptions.Visible = false;
                view.LineStyle.Thickness = 1;
                // Numerical scale spaces arguments by value, so fractional periods from measured
                // points land between reference rows.
                serie.ArgumentScaleType = ScaleType.Numerical;


                getCtrlSeries().Add(serie);
            }
        }
        /// <summary>
        /// For length or height periods the argument value is used as is, and null becomes 0. For
        /// weekly or monthly periods the argument is a date turned into elapsed time since birth.
        /// The inner switch reads the field, which añadirSeriePrincipal also passes as the
        /// parameter.
        /// </summary>
        private decimal getPeriodo(object oargumento, eTipoPeriodo periodo, DateTime fechaNacimiento)
        {
            if (periodo == eTipoPeriodo.Longitud || periodo == eTipoPeriodo.Estatura)
            {
                var valor = FactoriaConexionSqlServer.getNullableDecimal(oargumento);
                return (valor != null ? valor.Value : 0);
            }
            else if (periodo == eTipoPeriodo.Mensual || periodo == eTipoPeriodo.Semanal)
            {
                // Periodo es de tipo fecha
                var fechaMedicion = FactoriaConexionSqlServer.getNullableDateTime(oargumento);
                if (fechaMedicion == null || fechaMedicion.Value < fechaNacimiento)
                    return -1;
                DateTime fecha = fechaMedicion.Value;
                switch (tipoPeriodo)
                {
                    // Months are counted as 30-day blocks in decimal division: 45 days gives 1.5
                    // months, and weekly 10 days gives about 1.43 weeks.
                    case eTipoPeriodo.Mensual: return (decimal)(fecha - fechaNacimiento).Days / 30;
                    case eTipoPeriodo.Semanal: return (decimal)(fecha - fechaNacimiento).Days / 7;
                }
            }
            return 0;
        }
        private Diagram getCtrlDiagram()
        {
            if (winforms != null)
                return winforms.Diagram;
            else if (aspnet != null)
                return aspnet.Diagram;
            else
                return null;
        }

        private SeriesCollection getCtrlSeries()
        {
            if (winforms != null)
                return winforms.Series;
            else if (aspnet != null)
                return aspnet.Series;
            else
                return null;
        }
        /// <summary>
        /// The point's argument is rounded with decimal Math.Round, where a midpoint goes to the
        /// even number, so 4.6 becomes 5 and 2.5 becomes 2. The first reference row at or above
        /// that period is used, or the last row when the point lies past the table. A value above
        /// P97 or below P3 is red, one outside P15 to P85 is orange, and anything else is green.
        /// For example, at period 5 with P3 = 5.0, a value of 4.8 is drawn red.
        /// </summary>
        private void grafico_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            if (e.Series.Tag != null && e.Series.Tag.ToString() == "base")
                return;
            if (DataSourceBase == null)
                return;
            int periodo = Convert.ToInt32(Math.Round(Convert.ToDecimal(e.SeriesPoint.Argument), 0));

            // Buscar periodo en DataSourceBase
            medidas medidasBase = null;
            foreach (medidas medida in DataSourceBase)
            {
                if (medida.Periodo >= periodo)
                {
                    medidasBase = medida;
                    break;
                }
            }
            if (medidasBase == null)
                medidasBase = DataSourceBase.Last();

            if (medidasBase == null)
                return;

            PointDrawOptions pointOptions = e.SeriesDrawOptions as PointDrawOptions;
            if (e.SeriesPoint.Values[0] > (double)medidasBase.P97 || e.SeriesPoint.Values[0] < (double)medidasBase.P3)
                pointOptions.Color = Color.Red;
            else if (e.SeriesPoint.Values[0] > (double)medidasBase.P85 || e.SeriesPoint.Values[0] < (double)medidasBase.P15)
                pointOptions.Color = Color.Orange;
            else
                pointOptions.Color = verde;

            // The white border keeps coloured markers distinct where they overlap the reference
            // lines.
            pointOptions.Marker.BorderColor = Color.White;
        }
        /// <summary>
        /// Chooses the CSV column read as Periodo and the X axis title.
        /// </summary>
        public enum eTipoPeriodo { Semanal, Mensual, Longitud, Estatura }
        public enum eTipoEjeY { Peso = 0, Longitud, Estatura, IMC, Perímetro_Cefálico }
        /// <summary>
        /// One reference row: the X value (week, month, length or height) and the five percentile
        /// values at it.
        /// </summary>
        class medidas
        {
            public medidas()
            {
            }
            public decimal Periodo { get; set; }
            public decimal P3 { get; set; }
            public decimal P15 { get; set; }
            public decimal P50 { get; set; }
            public decimal P85 { get; set; }
            public decimal P97 { get; set; }
        }
    }
}
