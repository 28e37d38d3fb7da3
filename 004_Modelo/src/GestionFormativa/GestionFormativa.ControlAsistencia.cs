using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Modelo.GestionFormativa
{
    /// <summary>
    /// Control de asistencia de los cursos. Las columnas de sesión de la rejilla de asistencia se llaman
    /// "texto *inumexp;iyear;linea;campo;horaini;horafin;precio;tiempo;unidad*" (ver la consulta de
    /// HistorialExpedientesDao): en la vista por clases el texto es "dd/MM/yyyy HH:mm" y campo va vacío; en la
    /// vista antigua el texto es la etiqueta de gridasistencia, linea es 0 y campo el campo de la etiqueta.
    /// </summary>
    public static partial class GestionFormativa
    {
        private const string ESTADO_ASISTENCIA = "Asistencia";
        private const string ESTADO_AUSENCIA = "Ausencia";
        private const string SIN_ESTADO = "SinEstado";
        private const string SIN_MATRICULA = "SinMatricula";

        /// <summary>
        /// Registro de asistencia de la celda (columna de sesión, ficha icodcli) con el estado dado. En la vista
        /// antigua la fecha es la del control (fechaControl) y no hay línea de actuación.
        /// </summary>
        public static ControlAsistencia InicializarControlAsistencia(string nombreColumna, int icodcli, string descripcion, string estado, bool vistaAntigua, DateTime fechaControl)
        {
            string[] partes = nombreColumna.Split('*');
            string[] datos = partes.Length > 1 ? partes[1].Split(';') : new string[0];
            Func<int, string> dato = i => datos.Length > i ? datos[i] : "";

            ControlAsistencia ca = new ControlAsistencia();
            ca.inumexp = Convert.ToInt32(dato(0));
            ca.iyear = Convert.ToInt32(dato(1));
            ca.icodcli = icodcli;
            ca.estado = estado;
            ca.descripcionActuacion = descripcion;

            if (vistaAntigua)
            {
                ca.dfechaact = fechaControl;
                ca.linea = null;
                ca.campo = escaparNombreColumnaCA(dato(3));
            }
            else
            {
                ca.dfechaact = DateTime.ParseExact(partes[0].Substring(0, 10), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                ca.linea = Convert.ToInt32(dato(2));
                ca.campo = string.IsNullOrEmpty(dato(3)) ? null : escaparNombreColumnaCA(dato(3));
                decimal precio;
                if (decimal.TryParse(dato(6), NumberStyles.Any, CultureInfo.InvariantCulture, out precio))
                    ca.precio = precio;
                int tiempo;
                if (int.TryParse(dato(7), NumberStyles.Any, CultureInfo.InvariantCulture, out tiempo))
                    ca.tiempo = tiempo;
                double unidad;
                if (double.TryParse(dato(8), NumberStyles.Any, CultureInfo.InvariantCulture, out unidad))
                    ca.unidad = unidad;
            }
            ca.horainiact = HoraColumna(dato(4));
            ca.horafinact = HoraColumna(dato(5));
            return ca;
        }

        private static DateTime HoraColumna(string hora)
        {
            TimeSpan t;
            if (TimeSpan.TryParseExact(hora?.Trim() ?? "", @"hh\:mm", CultureInfo.InvariantCulture, out t))
                return new DateTime(1899, 12, 30).Add(t);
            return new DateTime(1899, 12, 30);
        }

        /// <summary>
        /// Deja en el historial de cada ficha una actuación con el estado de asistencia del registro (tipo = estado,
        /// a la fecha y hora de la sesión, notas = comentario) y guarda su línea en lineaCli.
        /// </summary>
        public static void registraModificacionesCA(string instancia, int numEmpresa, List<ControlAsistencia> registros, expedien expediente)
        {
            if (registros == null) return;
            foreach (ControlAsistencia ca in registros)
            {
                if (string.IsNullOrEmpty(ca.estado) || ca.estado == SIN_ESTADO || ca.estado == SIN_MATRICULA) continue;
                segcli actuacion = new segcli();
                actuacion.icodcli = ca.icodcli;
                actuacion.dfechaact = ca.dfechaact.Date;
                actuacion.horainiact = ca.horainiact;
                actuacion.horafinact = ca.horafinact;
                actuacion.tiempo = ca.tiempo;
                actuacion.precio = ca.precio;
                actuacion.unidad = ca.unidad;
                actuacion.tipo = ca.estado;
                actuacion.sactuacion = ca.estado + ". " + ca.descripcionActuacion;
                actuacion.notas = ca.comentario;
                actuacion.acturealizada = 1;
                actuacion.agenda = 0;
                actuacion.facturable = 0;
                if (expediente != null)
                    actuacion.subusu = expediente.codsubusu;
                Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actuacion);
                ca.lineaCli = actuacion.linea;
            }
        }

        /// <summary>
        /// Registros de las celdas de sesión aún sin control (SinEstado) de la tabla de asistencia, con el estado por
        /// defecto (ausencia con bausenciasdefecto, asistencia si no); sus actuaciones quedan en el historial de cada ficha.
        /// </summary>
        public static List<ControlAsistencia> insertarNoExistentesCA(string instancia, int numEmpresa, config config, expedien expediente, DateTime fechaControl, DataTable clientes)
        {
            List<ControlAsistencia> nuevos = new List<ControlAsistencia>();
            if (clientes == null) return nuevos;
            string estadoDefecto = config.bausenciasdefecto ? ESTADO_AUSENCIA : ESTADO_ASISTENCIA;
            foreach (DataRow fila in clientes.Rows)
            {
                foreach (DataColumn columna in clientes.Columns)
                {
                    if (!columna.ColumnName.Contains("*") || fila[columna].ToString() != SIN_ESTADO) continue;
                    string descripcion = (config.VerControlAsistenciaOld ? columna.ColumnName.Split('*')[0].Trim() + ". " : "") + expediente.descripcion;
                    nuevos.Add(InicializarControlAsistencia(columna.ColumnName, Convert.ToInt32(fila["icodcli"]), descripcion, estadoDefecto, config.VerControlAsistenciaOld, fechaControl));
                }
            }
            registraModificacionesCA(instancia, numEmpresa, nuevos, expediente);
            return nuevos;
        }

        /// <summary>
        /// Actuación realizada del curso que deja constancia del control de asistencia (a la que se adjunta la hoja).
        /// </summary>
        public static segexp CrearActuacionCA(string instancia, int numEmpresa, expedien expediente, DataTable clientes, string vista, int codope, DateTime fechaControl, bool vistaAntigua)
        {
            segexp actuacion = new segexp();
            actuacion.dfechaact = fechaControl.Date;
            actuacion.fechaaltar = DateTime.Now;
            actuacion.fecharealizacion = DateTime.Now;
            actuacion.dfechanotificacion = DateTime.Now;
            actuacion.horainiact = DateTime.Now;
            actuacion.horafinact = DateTime.Now;
            actuacion.sactuacion = "Control de Asistencia" + (vistaAntigua || string.IsNullOrEmpty(vista) ? "" : " " + vista) + " " + fechaControl.ToShortDateString()
                + ". " + (clientes?.Rows.Count ?? 0) + " asistentes";
            actuacion.acturealizada = 1;
            actuacion.agenda = 0;
            actuacion.subusu = codope;
            Factorias.Servicios.ServicioHistorial.ColocarValoresPredeterminados(actuacion);
            actuacion.inumexp = expediente.inumexp;
            actuacion.iyear = expediente.iyear;
            actuacion.tipo = "Control de Asistencia";
            actuacion.facturable = 0;
            Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion);
            return actuacion;
        }

        /// <summary>
        /// Copia de la tabla de asistencia para imprimir: cada celda de sesión con el texto de su estado (SinEstado con el
        /// estado por defecto, SinMatricula en blanco); con asistenciaVacia, todas en blanco (hoja para rellenar a mano).
        /// </summary>
        public static DataTable obtenerDataTableReport(DataTable clientes, bool asistenciaVacia, bool ausenciasDefecto)
        {
            DataTable tabla = clientes.Copy();
            List<DataColumn> sesiones = tabla.Columns.Cast<DataColumn>().Where(c => c.ColumnName.Contains("*")).ToList();
            foreach (DataRow fila in tabla.Rows)
            {
                foreach (DataColumn columna in sesiones)
                {
                    string valor = fila[columna].ToString();
                    if (asistenciaVacia || valor == SIN_MATRICULA)
                        fila[columna] = "";
                    else if (valor == SIN_ESTADO)
                        fila[columna] = ausenciasDefecto ? ESTADO_AUSENCIA : ESTADO_ASISTENCIA;
                }
            }
            return tabla;
        }

        /// <summary>
        /// Hoja en blanco del informe de asistencia (apaisada): cabecera con el logo de la empresa, su nombre y los datos
        /// del curso (horario, profesor, cliente, fechas), y el detalle en el que ConversorReport.crearTablaGrid pone la
        /// tabla de asistentes.
        /// </summary>
        public static XtraReport CrearReport(string instancia, int numEmpresa, string logoEmpresa, expedien expediente, Font fuenteEntidad)
        {
            XtraReport report = new XtraReport();
            report.Landscape = true;
            report.PageWidth = 1100;
            report.PageHeight = 850;
            report.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            report.Bands.AddRange(new Band[] { new ReportHeaderBand() { HeightF = 150 }, new DetailBand() { HeightF = 20 } });
            ConversorReport.EstiloFilas(report, Color.White, Color.WhiteSmoke);

            int x = 0;
            if (!string.IsNullOrEmpty(logoEmpresa))
            {
                string rutaLogo = Conversores.Ficheros.PathCombine(ObtenerConfiguracion.directorioLogo(instancia), logoEmpresa, true);
                if (File.Exists(rutaLogo))
                {
                    ConversorReport.crearImagen(report, BandKind.ReportHeader, new Point(0, 0), new Size(150, 60), rutaLogo, ImageSizeMode.ZoomImage);
                    x = 160;
                }
            }

            director empresa = Factorias.Servicios.ServicioComun.buscarEmpresa(instancia, numEmpresa);
            ConversorReport.crearLabel(report, BandKind.ReportHeader, "lblEntidad", empresa?.snombreprocu ?? "", new Point(x, 0), new Size(600, 25), fuenteEntidad);
            ConversorReport.crearLabel(report, BandKind.ReportHeader, "lblTitulo", "Control de Asistencia: " + expediente.descripcion, new Point(x, 30), new Size(600, 25), fuenteEntidad);

            PaddingInfo padding = new PaddingInfo(3, 0, 10, 0);
            List<CeldasValores> cabecera = new List<CeldasValores>();
            cabecera.Add(new CeldasValores(1, 1, "Curso", TextAlignment.MiddleLeft, padding));
            cabecera.Add(new CeldasValores(2, 1, "Horario", TextAlignment.MiddleLeft, padding));
            cabecera.Add(new CeldasValores(3, 1, "Profesor", TextAlignment.MiddleLeft, padding));
            cabecera.Add(new CeldasValores(1, 2, expediente.descripcion, TextAlignment.MiddleCenter, padding));
            cabecera.Add(new CeldasValores(2, 2, expediente.campotipo3, TextAlignment.MiddleCenter, padding));
            subusu profesor = Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, expediente.codsubusu);
            cabecera.Add(new CeldasValores(3, 2, profesor?.nombre, TextAlignment.MiddleCenter, padding));
            cabecera.Add(new CeldasValores(1, 3, "Cliente", TextAlignment.MiddleLeft, padding));
            cabecera.Add(new CeldasValores(2, 3, "Fecha de Inicio - Fecha Fin", TextAlignment.MiddleLeft, padding));
            if (expediente.codcliente != null)
                cabecera.Add(new CeldasValores(1, 4, Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, expediente.codcliente.Value, false)?.snombrecli?.Trim(), TextAlignment.MiddleCenter, padding));
            if (expediente.campofechatipo1 != null)
                cabecera.Add(new CeldasValores(2, 4, expediente.campofechatipo1.Value.ToShortDateString()
                    + (expediente.campofechatipo2 != null ? " - " + expediente.campofechatipo2.Value.ToShortDateString() : ""), TextAlignment.MiddleCenter, padding));
            ConversorReport.crearTabla(report, BandKind.ReportHeader, new Dictionary<int, int> { { 0, 34 }, { 1, 33 }, { 2, 33 } }, 4, new Point(0, 60), cabecera, 80, 100, TextAlignment.MiddleCenter);
            return report;
        }
    }
}
