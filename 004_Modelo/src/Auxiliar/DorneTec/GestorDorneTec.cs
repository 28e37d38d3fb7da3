/*
 * Keeps per-user settings for the credit-and-caution Excel export and manages the user's two
 * history queries. Settings live in configuration section ExcelDorneTec.CREDITO_CAUCION under keys
 * suffixed with the user code, so each user has a separate gestor number, language and two on/off
 * flags. ComprobarConsultasControlHistorial is the entry point for the queries: it reads the
 * tracking rows, then creates whichever query is missing or deletes the existing ones. Creating a
 * query follows a fixed order: build the base consulta, load the default columns, create the
 * query, store its columns, link it to the user, save any filters and, last, write the tracking
 * row.
 */
using Modelo.DAOs.Interfaces;
using Modelo.DAOs.Mysql;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Gestor;
using Modelo.InformesPlantilla.Utilidades;
using Modelo.Informes;
using Modelo.Logs;
using System;
using System.Collections.Generic;

namespace Modelo.Auxiliar.DorneTec
{
    /// <summary>
    /// Keeps the user's two history queries in step with configuracion.bVerDorneTec. Each
    /// created query is recorded as a gestorvalores row under GV_TABLA, with GV_INFORMES or
    /// GV_LIQUID as dato and the user code as key. That row is how later calls know the query
    /// exists.
    /// </summary>
    public class GestorDorneTec
    {
        private const string GV_TABLA = "DorneTec";
        private const string GV_INFORMES = "Informe";
        private const string GV_LIQUID = "Liquid";

        private const string PESTANA_INFORMES = "Informes Crédito y Caución";
        private const string PESTANA_LIQUIDACIONES = "Liquidaciones Crédito y Caución";
        private const int GRUPO = 1;

        private string instancia;
        private config configuracion;
        /// <summary>
        /// Suffix of every per-user configuration key and the llave of the tracking rows.
        /// </summary>
        private int Codusu;
        /// <summary>
        /// Used only by GuardarConsulta to store a new query's columns.
        /// </summary>
        private GestorContextoSinCache gestor;

        public GestorDorneTec(string instancia, config configuracion, int Codusu, GestorContextoSinCache gestor)
        {
            this.instancia = instancia;
            this.configuracion = configuracion;
            this.Codusu = Codusu;
            this.gestor = gestor;
        }

        /// <summary>
        /// Resolves the user code from the context's operator and company, and passes no
        /// GestorContextoSinCache.
        /// </summary>
        public GestorDorneTec(Modelo.Contexto.ContextoUsu contexto)
            : this(contexto.instancia, contexto.configuracion, ServicioOperador.obtenerCodUsuOperador(contexto.instancia, contexto.operador.CodOpe, contexto.numEmpresa), null)
        {
        }

        /// <summary>
        /// Fila y columna de la plantilla Excel donde va el número de gestor (el idioma va en la columna siguiente).
        /// </summary>
        public int? FilaNumGestor { get { return ServicioComun.obtenerConfiguracion<int?>(instancia, ExcelDorneTec.CREDITO_CAUCION, "filanumgestor"); } }
        public int? ColNumGestor { get { return ServicioComun.obtenerConfiguracion<int?>(instancia, ExcelDorneTec.CREDITO_CAUCION, "colnumgestor"); } }

        public string ObtenerNumeroGestor()
        {
            // The null-conditional returns null when this user has no stored entry.
            return ServicioComun.buscarConfiguracion(instancia, ExcelDorneTec.CREDITO_CAUCION, "numgestor" + Codusu)?.valor;
        }

        public string IdiomaSeleccionado()
        {
            return ServicioComun.buscarConfiguracion(instancia, ExcelDorneTec.CREDITO_CAUCION, "idioma" + Codusu)?.valor;
        }

        public void GuardarNumeroGestor(string numGestor)
        {
            // Example: user 15 writes key "numgestor15".
            ServicioComun.guardarConfiguracion<string>(instancia, ExcelDorneTec.CREDITO_CAUCION, "numgestor" + Codusu, numGestor, true);
        }

        public void GuardarIdioma(string idioma)
        {
            ServicioComun.guardarConfiguracion<string>(instancia, ExcelDorneTec.CREDITO_CAUCION, "idioma" + Codusu, idioma, true);
        }

        /// <summary>
        /// Idiomas que se pueden elegir (lista de valores "DorneTec"/"IdiomaCC").
        /// </summary>
        public List<string> ObtenerListaIdiomas()
        {
            return ServicioComun.obtenerComboValores(instancia, "DorneTec", "IdiomaCC");
        }

        public bool SelOcultarColumnas()
        {
            // Stored as an int, and only the value 1 counts as true.
            return ServicioComun.obtenerConfiguracion<int>(instancia, ExcelDorneTec.CREDITO_CAUCION, "ocultarcolumnas" + Codusu) == 1;
        }

        public void GuardarSelOcultarColumnas(bool ocultar)
        {
            // Written as 1 or 0 so that SelOcultarColumnas reads it back correctly.
            ServicioComun.guardarConfiguracion<int>(instancia, ExcelDorneTec.CREDITO_CAUCION, "ocultarcolumnas" + Codusu, ocultar ? 1 : 0, true);
        }

        public bool SelRealizarActusExcel()
        {
            return ServicioComun.obtenerConfiguracion<int>(instancia, ExcelDorneTec.CREDITO_CAUCION, "realizaractusexcel" + Codusu) == 1;
        }

        public void GuardarRealizarActuExcel(bool realizar)
        {
            ServicioComun.guardarConfiguracion<int>(instancia, ExcelDorneTec.CREDITO_CAUCION, "realizaractusexcel" + Codusu, realizar ? 1 : 0, true);
        }

        /// <summary>
        /// Deja guardada la configuración de la plantilla Excel que falte (cabeceras, fila y columna iniciales).
        /// </summary>
        public void ComprobarConfiguracionPlantillaExcel()
        {
            // Each key is written with 1 only when absent, so existing values are kept and
            // repeated calls change nothing.
            if (ServicioComun.buscarConfiguracion(instancia, ExcelDorneTec.CREDITO_CAUCION, ExcelDorneTec.CABECERAS) == null)
                ServicioComun.guardarConfiguracion<int>(instancia, ExcelDorneTec.CREDITO_CAUCION, ExcelDorneTec.CABECERAS, 1);
            if (ServicioComun.buscarConfiguracion(instancia, ExcelDorneTec.CREDITO_CAUCION, ExcelDorneTec.FILA_INI) == null)
                ServicioComun.guardarConfiguracion<int>(instancia, ExcelDorneTec.CREDITO_CAUCION, ExcelDorneTec.FILA_INI, 1);
            if (ServicioComun.buscarConfiguracion(instancia, ExcelDorneTec.CREDITO_CAUCION, ExcelDorneTec.COL_INI) == null)
                ServicioComun.guardarConfiguracion<int>(instancia, ExcelDorneTec.CREDITO_CAUCION, ExcelDorneTec.COL_INI, 1);
        }

        public void ComprobarConsultasControlHistorial()
        {
            string llaveUsuario = Codusu.ToString();
            // These lookups sit outside the try, so an exception thrown by them reaches the caller
            // instead of being logged.
            var consultaInforme = ServicioGestorConsultas.buscarValor(instancia, GV_TABLA, GV_INFORMES, llaveUsuario);
            var consultaLiquid = ServicioGestorConsultas.buscarValor(instancia, GV_TABLA, GV_LIQUID, llaveUsuario);

            try
            {
                // With the flag on, each call creates only the missing queries. With it off, the
                // existing ones are removed, so repeated calls settle in the same state.
                if (configuracion.bVerDorneTec)
                    CrearConsultas(consultaInforme, consultaLiquid);
                else
                    EliminarConsultas(consultaInforme, consultaLiquid);

            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown.
                LogManager.RecordError("Error al comprobar consultas DorneTec", ex);
            }
        }

        /// <summary>
        /// Both queries share these settings, sorted by Actuacion descending on the dfechaact date
        /// field. orden is 1 for the reports query and 2 for the settlements query.
        /// </summary>
        private consulta CrearBaseConsulta(int orden)
        {
            consulta con = new consulta();
            con.Codusu = Codusu;
            con.fechaconsulta = DateTime.Now;
            con.tipoconsulta = (int)TipoConsulta.Seguimiento;
            con.idtipogestor = (int)TipoGestor.Expedientes;
            con.campoFecha = "dfechaact";
            con.columnaOrden = "Actuacion";
            con.tipoOrden = (int)TipoOrden.Descendente;
            con.orden = orden;
            con.idgrupo = GRUPO;
            return con;
        }

        private void CrearConsultas(gestorvalores consultaInforme, gestorvalores consultaLiquid)
        {
            if (consultaInforme == null)
                CrearConsultaInformes();
            if (consultaLiquid == null)
                CrearConsultaLiquidaciones();
        }

        private void CrearConsultaInformes()
        {
            var consulta = CrearBaseConsulta(1);
            consulta.nombre = PESTANA_INFORMES;
            consulta.periodo = (int)PeridoFechas.Todos;
            // The order of this list becomes the column display order, because
            // CargarColumnasPorDefecto numbers the columns in sequence.
            List<int> idColumnasDefecto = new List<int>(){(int)ColumnasControlHistorial.LegalSier,
                                                        (int)ColumnasControlHistorial.CodCli,
                                                        (int)ColumnasControlHistorial.NombreCli,
                                                        (int)ColumnasControlHistorial.RefCiaMasiva,
                                                        (int)ColumnasControlHistorial.NumExpediente,
                                                        (int)ColumnasControlHistorial.Codusu,
                                                        (int)ColumnasControlHistorial.FechaAccion,
                                                        (int)ColumnasControlHistorial.Actuacion,
                                                        (int)ColumnasControlHistorial.Origen,};
            GuardarConsulta(consulta, idColumnasDefecto, GV_INFORMES);

        }

        private void CrearConsultaLiquidaciones()
        {
            var consulta = CrearBaseConsulta(2);
            consulta.nombre = PESTANA_LIQUIDACIONES;
            consulta.periodo = (int)PeridoFechas.Todos;
            List<int> idColumnasDefecto = new List<int>(){(int)ColumnasControlHistorial.LegalSier,
                                                        (int)ColumnasControlHistorial.CodCli,
                                                        (int)ColumnasControlHistorial.NombreCli,
                                                        (int)ColumnasControlHistorial.RefCiaMasiva,
                                                        (int)ColumnasControlHistorial.NumExpediente,
                                                        (int)ColumnasControlHistorial.FechaAccion,
                                                        (int)ColumnasControlHistorial.Importe,
                                                        (int)ColumnasControlHistorial.Saldo,
                                                        (int)ColumnasControlHistorial.Origen};

            // Two saved filters restrict the query to actions still pending and to type 'Cobro a
            // Contrario'. GuardarConsulta attaches them once the new query's id is known.
            var filtro = new filtrosalvado();
            filtro.nombrefiltro = "ActuPendientes";
            filtro.datos = "acturealizada = 0";
            var filtro2 = new filtrosalvado();
            filtro2.nombrefiltro = "TipoActuacion";
            filtro2.datos = "tipo like 'Cobro a Contrario'";
            List<filtrosalvado> filtros = new List<filtrosalvado>(){filtro,filtro2};
            GuardarConsulta(consulta, idColumnasDefecto, GV_LIQUID, filtros);
        }

        private void GuardarConsulta(consulta nueva, List<int> idColumnasDefecto, string gestorValorDato, List<filtrosalvado> filtros = null)
        {
            try
            {
                #region Creamos la columna
                List<gestorcolumna> defectoColumnas = CargarColumnasPorDefecto(idColumnasDefecto);
                // When no default column is found, nothing is created and no tracking row is
                // written, so the next check tries again.
                if (defectoColumnas.Count == 0)
                    return;
                // The id returned here is needed by every later step. The tracking row is written
                // last, so a failure at an earlier step leaves no row and a later check creates
                // the query again.
                nueva.idconsulta = ServicioGestorConsultas.crearConsulta(instancia, nueva);
                gestor.ActualizarColumnas(nueva.guidConsulta, nueva.idconsulta, (int)TipoGestor.Expedientes, defectoColumnas, Codusu);
                ServicioGestorConsultas.crearConsultaUsuario(instancia, nueva.idconsulta, nueva.guidConsulta, Codusu, nueva.orden, null);
                if (filtros?.Count > 0)
                {
                    foreach (var filtro in filtros)
                    {
                        filtro.idconsulta = nueva.idconsulta;
                        filtro.guidConsulta = nueva.guidConsulta;
                        ServicioGestorConsultas.crearSalva(instancia, filtro);
                    }
                }
                var consulta = new gestorvalores();
                consulta.tabla = GV_TABLA;
                consulta.dato = gestorValorDato;
                consulta.llave = Codusu.ToString();
                // The query id is stored as text, and EliminarConsulta parses it back.
                consulta.valor = nueva.idconsulta.ToString();
                ServicioGestorConsultas.crearValor(instancia, consulta);
                #endregion
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al crear consulta", ex);
            }

        }

        /// <summary>
        /// orden counts only the columns that were found, so gaps close up. Example: if the second
        /// of three ids is missing, the others get orden 0 and 1. An exception from a single lookup
        /// only skips that column.
        /// </summary>
        private List<gestorcolumna> CargarColumnasPorDefecto(List<int> idsColumnas)
        {
            var defectoColumnas = new List<gestorcolumna>();
            int orden = 0;
            foreach (int idcol in idsColumnas)
            {
                try
                {
                    var columna = ServicioGestorConsultas.buscarColumna(instancia, idcol);
                    if (columna != null)
                    {
                        columna.orden = orden;
                        defectoColumnas.Add(columna);
                        orden++;
                    }
                }
                catch
                {
                }
            }
            return defectoColumnas;
        }

        private void EliminarConsultas(gestorvalores consultaInforme, gestorvalores consultaLiquid)
        {
            EliminarConsulta(consultaInforme);
            EliminarConsulta(consultaLiquid);
        }

        private void EliminarConsulta(gestorvalores valorconsulta)
        {
            if (valorconsulta == null)
                return;
            int idConsulta;
            // A non-numeric valor deletes nothing and keeps the tracking row. The query is deleted
            // before its tracking row, so if the query delete throws, the row remains for a later
            // attempt.
            if (int.TryParse(valorconsulta.valor, out idConsulta))
            {
                ServicioGestorConsultas.borrarConsulta(instancia, idConsulta);
                ServicioGestorConsultas.borrarValor(instancia, valorconsulta.id);
            }
        }
    }
}
