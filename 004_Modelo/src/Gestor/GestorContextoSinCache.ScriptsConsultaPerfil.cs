/*
 * Applies SQL update scripts from disk to a database instance and records, in gestorvalores
 * entries, the newest file time applied for each script origin and gestor, so a script only runs
 * again after its file changes. Each script goes through obtenerDatosScript (read and date check),
 * then EjecutarConsulta (run it and store the date). The file also reads global configuration
 * values with built-in defaults. It rewrites report queries by swapping the profile placeholders
 * for SQL that brings in customer profile values, as per-field joins or as one pivoted or grouped
 * subquery, depending on the ModoMarcasPerfil setting. Finally, it works out which columns the
 * current operator must not see.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Configuration;
using System.Text.RegularExpressions;
using System.IO;

using Modelo.Conversores;
using Modelo.Logs;
using Modelo.Entidades;

using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioPerfil;

using System.Text;
using static Modelo.Entidades.Firmas;

namespace Modelo.Gestor
{
    public partial class GestorContextoSinCache
    {
        #region Métodos de inicio
        /// <summary>
        /// Runs the general 0.sql script once its file is newer than the stored date. The date
        /// check happens inside obtenerDatosScript, which returns empty for an older file. The
        /// outcome of EjecutarConsulta is not checked, so this returns false only when an exception
        /// reaches the catch here.
        /// </summary>
        public static bool VerificarVersionGeneral(string instancia, int numEmpresa, int IdTipoGestor)
        {
            try
            {
                // Obtengo datos del script
                string datos = obtenerDatosScript(instancia, "0.sql", true, IdTipoGestor, origenScript.gestorGeneral);
                if (!String.IsNullOrWhiteSpace(datos))
                {
                    string ruta = GetRutaScript("0.sql", origenScript.gestorGeneral);
                    DateTime? date = null;
                    if (File.Exists(ruta))
                    {
                        date = File.GetLastWriteTime(ruta);
                    }
                    // The file's own write time becomes the stored date. If the file vanished
                    // between the read and this check, date stays null and nothing runs.
                    if (date != null)
                        EjecutarConsulta(instancia, numEmpresa, IdTipoGestor, datos, date.Value, origenScript.gestorGeneral);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the general suggestions folder is not processed when
        /// the first call returns false.
        /// </summary>
        public static bool VerificarVersionesSugerencias(string instancia, int numEmpresa, int idGestor)
        {
            return VerificarVersionPropia(instancia, numEmpresa, idGestor, origenScript.sugerencias) &&
                    VerificarVersionPropia(instancia, numEmpresa, idGestor, origenScript.sugerenciasGeneral);
        }

        /// <summary>
        /// Applies, oldest first, every matching file newer than the stored date for this gestor
        /// and origin, then stores the newest time applied. A missing folder counts as success. For
        /// most origins a failing script stops the run and returns false; suggestion origins skip
        /// it and go on.
        /// </summary>
        public static bool VerificarVersionPropia(string instancia, int numEmpresa, int idGestor, origenScript origen = origenScript.gestor)
        {
            try
            {
                //Recorro y meto fechas en un mapa. Saco la ultima fecha.
                DateTime? ultimaModificacion = null;
                string carpeta = obtenerCarpetaScripts(origen);
                string patronFicheros = ObtenerPatronFicheros(origen, idGestor);
                string fullPath = Path.Combine(GetDirectorioRaizScripts(), carpeta);
                if (!Directory.Exists(fullPath))
                    return true;
                string[] files = Directory.GetFiles(fullPath, patronFicheros);
                Dictionary<string, DateTime> fechasfich = new Dictionary<string, DateTime>();

                //Fecha de ultima actualización
                DateTime fechaGlobal = obtenerFechaUltimaActualizacion(instancia, idGestor, origen);

                //Pongo todos las fechas en mapa donde la clave es el path del fichero
                foreach (var elemento in files)
                {
                    DateTime fichDate = File.GetLastWriteTime(elemento);
                    // The time is cut to whole seconds because the stored date is written with
                    // DateTime.ToString, which keeps no fractions. For example, a file at
                    // 10:00:00.750 becomes 10:00:00 and equals a stored 10:00:00, so it is not
                    // applied twice.
                    DateTime fichDateTrunc = new DateTime(fichDate.Year, fichDate.Month, fichDate.Day, fichDate.Hour, fichDate.Minute, fichDate.Second);
                    if (fichDateTrunc > fechaGlobal)
                        fechasfich.Add(elemento, fichDateTrunc);
                }
                //Ahora recorro la lista de fechas sacadas del directorio (las que no estén en tabla control)
                // Files are applied from the oldest write time to the newest; among equal times, in
                // descending order of full path.
                foreach (var path in fechasfich.OrderBy(v => v.Value).ThenByDescending(v => v.Key).Select(v => v.Key).ToList())
                {
                    //Recojo los datos del fichero y actualizo control de ejecucion
                    bool consultaActualizada = actualizarControl(instancia, numEmpresa, idGestor, path, fechasfich[path], origen);
                    // EjecutarConsulta has already stored each successful file's date. After a
                    // later success, an earlier failed file is no longer newer than the stored
                    // date and is not picked again.
                    if (!consultaActualizada)
                    {
                        if (!esSugerencias(origen))
                                return false;
                    }
                    else
                        ultimaModificacion = !ultimaModificacion.HasValue ? fechasfich[path] : (DateTime.Compare(ultimaModificacion.Value, fechasfich[path]) > 0 ? ultimaModificacion.Value : fechasfich[path]);
                }
                // ultimaModificacion holds the latest successful time. For example, files applied
                // at 10:05 then 10:00 leave 10:05, which is written once more here under this
                // origin's key.
                if (ultimaModificacion.HasValue)
                    AnotarFechaActualizacion(instancia, idGestor, ultimaModificacion.Value, origen);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.Message + " Trace: " + e.StackTrace, LogManager.MessageType.ERROR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only a cuadroMandos origin that ComprobarActualizarCuadroMandos approves does any work.
        /// Every other case, and every per-file result, still ends in true.
        /// </summary>
        public static bool ComprobarScriptsCuadroMandos(string instancia, int numEmpresa, int idGestor, origenScript origen)
        {
            //Si es un cuadro de mandos de los que tiene los scripts que han de ir como estan por paginas (es decir con una carpeta en la que hay un sql por TipoGestor-Orden, como los de configuracion
            //Hay que comprobar los ficheros de la carpeta aunque no haya columnas nuevas.
            if (origen == origenScript.cuadroMandos && ServicioGestorConsultas.ComprobarActualizarCuadroMandos(instancia))
            {
                //Primero obtener la carpeta donde estan los scripts para ese cuadro de mandos
                string carpeta = obtenerCarpetaScripts(origen);
                string fullPath = Path.Combine(GetDirectorioRaizScripts(), carpeta);
                string patronFicheros = "C*.sql";
                if (!Directory.Exists(fullPath))
                    return true;
                string[] files = Directory.GetFiles(fullPath, patronFicheros);
                foreach (var path in files)
                {
                    //Recojo los datos del fichero y actualizo control de ejecucion
                    FileInfo fichero = new FileInfo(path);
                    // With this origin, actualizarControl reads the file without comparing dates,
                    // so every C*.sql file runs on each call, in the order GetFiles returns them.
                    // The untruncated write time is what gets recorded.
                    actualizarControl(instancia, numEmpresa, idGestor, path, fichero.LastWriteTime, origen);
                }
                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Builds four batches. The first two set the default-visible flag on columns and filters
        /// of the given gestor type whose gestorvalores entry starts with "1|". The last two are
        /// not limited to that type: any group with no visible column gets its first 10 columns by
        /// idcolumna, and any type with no visible filter gets its first 3 filters.
        /// </summary>
        private static string getConsultaVisibilidadDefecto(int IdTipoGestor)
        {
            // Each statement sits inside EXEC('...'), so the quotes inside it are doubled.
            var consulta = string.Format(
            @"
			EXEC('UPDATE C
			set C.verColumnaDefecto = 1
			FROM gestorcolumna C
			LEFT JOIN gestorgrupo G ON C.idgrupo = G.idgrupo 
			LEFT JOIN gestorvalores V ON cast(V.dato as int) = G.idtipogestor AND CAST(V.llave as int) = C.idcolumna
			WHERE V.tabla = ''SystemDefaultColumnasConfig'' AND V.valor like ''1|%'' AND G.idtipogestor = {0}')

			EXEC('UPDATE F
			set F.verFiltroDefecto = 1
			FROM filtro F
			LEFT JOIN gestorvalores V ON cast(V.dato as int) = F.idtipogestor AND CAST(V.llave as int) = F.idfiltro
			WHERE V.tabla = ''FiltroConfig'' AND V.valor like ''1|%'' AND F.idtipogestor = {1}')

			-- Se ponen por defecto visibles las 10 primeras columnas de cada grupo que no tenga configuración por defecto
			EXEC('UPDATE T
			SET verColumnaDefecto = 1
			FROM
			(
				SELECT idcolumna,idgrupo,verColumnaDefecto,ROW_NUMBER() OVER (PARTITION BY idgrupo ORDER BY idgrupo, idcolumna ASC) AS RowNumber
				FROM gestorcolumna
				WHERE verColumnaDefecto = 0 AND idgrupo NOT IN (select DISTINCT idgrupo FROM gestorcolumna WHERE verColumnaDefecto = 1)
			) T
			WHERE RowNumber <= 10')

			EXEC('UPDATE T
			SET verFiltroDefecto = 1
			FROM
			(
				SELECT idfiltro, idtipogestor,verFiltroDefecto, ROW_NUMBER() OVER (PARTITION BY idtipogestor ORDER BY idtipogestor, idfiltro ASC) AS RowNumber
				FROM filtro where verFiltroDefecto = 0 AND idtipogestor NOT IN (select DISTINCT idtipogestor FROM filtro WHERE verFiltroDefecto = 1)
			) T
			WHERE RowNumber <= 3')
			", IdTipoGestor, IdTipoGestor);
            return consulta;
        }

        /// <summary>
        /// Reads the script, checking its date unless the origin is cuadroMandos, then executes it
        /// and records the given date.
        /// </summary>
        public static bool actualizarControl(string instancia, int numEmpresa, int idGestor, string nombre, DateTime fecha, origenScript origen)
        {
            string consulta = obtenerDatosScript(instancia, nombre, origen != origenScript.cuadroMandos, idGestor, origen);
            // The default-visibility batch is added only to a non-empty gestor script, so the
            // flags are recomputed right after the columns or filters change.
            if (origen == origenScript.gestor && !string.IsNullOrWhiteSpace(consulta))
                consulta += Environment.NewLine + getConsultaVisibilidadDefecto(idGestor);


            return EjecutarConsulta(instancia, numEmpresa, idGestor, consulta, fecha, origen);
        }

        /// <summary>
        /// Maps the flag to an origin: true means the general gestor origin, false the per-gestor
        /// origin.
        /// </summary>
        public static bool ejecutarConsulta(string instancia, int numEmpresa, int idGestor, string consulta, DateTime fecha, bool general)
        {
            origenScript origen = general ? origenScript.gestorGeneral : origenScript.gestor;
            return EjecutarConsulta(instancia, numEmpresa, idGestor, consulta, fecha, origen);
        }
        /// <summary>
        /// Runs the SQL text against the company and then stores the date under the origin's key.
        /// Empty text returns true without touching the stored date. If the SQL fails, the error is
        /// logged, false is returned, and the date is not stored.
        /// </summary>
        public static bool EjecutarConsulta(string instancia, int numEmpresa, int idGestor, string consulta, DateTime fecha, origenScript origen)
        {
            try
            {
                if (Cadenas.strVacio(consulta))
                    return true;

                ServicioGestorConsultas.modificarDatos(instancia, true, numEmpresa, consulta);
                string tabla = obtenerClaveActualizacion(origen);
                string llave = obtenerLlaveActualizacion(origen, idGestor);
                // The key used here has no fallback to the gestor id, unlike the public
                // AnotarFechaActualizacion overload.
                AnotarFechaActualizacion(instancia, fecha, tabla, llave);
            }
            catch (Exception e)
            {
                LogManager.RecordError(String.Format("Error en el gestor {0}", idGestor), e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike EjecutarConsulta, this records no date. A failure is passed on to the caller
        /// instead of being turned into false.
        /// </summary>
        public static bool EjecutarActualizacionModulo(string instancia, int numEmpresa, string consulta)
        {
            try
            {
                if (!Cadenas.strVacio(consulta))
                    ServicioGestorConsultas.modificarDatos(instancia, true, numEmpresa, consulta);
            }
            catch (Exception e)
            {
                throw e;
                
            }
            return true;
        }

        public static void AnotarFechaActualizacion(string instancia, int idGestor, DateTime fecha, origenScript origen)
        {
            string tabla = obtenerClaveActualizacion(origen);
            string llave = obtenerLlaveActualizacion(origen, idGestor);
            // When the origin has no key of its own, the gestor id as text is used as the key.
            AnotarFechaActualizacion(instancia, fecha, tabla, llave ?? idGestor.ToString());
        }

        /// <summary>
        /// Deleting the old entry before creating the new one keeps a single date per table and
        /// key.
        /// </summary>
        private static void AnotarFechaActualizacion(string instancia, DateTime fecha, string tabla, string llave)
        {
            ServicioGestorConsultas.borrarValorPorLlave(instancia, tabla, llave);
            gestorvalores nuevoValor = new gestorvalores();
            nuevoValor.tabla = tabla;
            nuevoValor.llave = llave;
            // The date is stored as culture-dependent text with seconds but no fractions, which is
            // why file times are compared at whole seconds.
            nuevoValor.valor = fecha.ToString();

            ServicioGestorConsultas.crearValor(instancia, nuevoValor);
        }

        private static string GetRutaScript(string nombre, origenScript origen)
        {
            string ruta = GetDirectorioRaizScripts();
            ruta = Path.Combine(ruta, obtenerCarpetaScripts(origen));
            ruta = Path.Combine(ruta, nombre);
            return ruta;
        }

        /// <summary>
        /// Returns the script text, or an empty string when the file is missing, is not newer than
        /// the stored date (when comprobar is set), or cannot be read. Read errors are logged.
        /// Callers treat empty as nothing to run.
        /// </summary>
        private static string obtenerDatosScript(string instancia, string nombre, bool comprobar, int IdTipoGestor, origenScript origen = origenScript.gestorGeneral)
        {
            try
            {
                string ruta = GetRutaScript(nombre, origen);
                if (!File.Exists(ruta))
                    return "";
                if (comprobar)
                {
                    DateTime fechaGlobal = obtenerFechaUltimaActualizacion(instancia, IdTipoGestor, origen);
                    DateTime fichDate = File.GetLastWriteTime(ruta);
                    DateTime fichDateTrunc = new DateTime(fichDate.Year, fichDate.Month, fichDate.Day, fichDate.Hour, fichDate.Minute, fichDate.Second);
                    if (fichDateTrunc <= fechaGlobal)
                        return "";
                }
                using (FileStream fs = new FileStream(ruta, FileMode.Open, FileAccess.Read))
                {
                    // A file longer than Int32.MaxValue bytes makes Convert.ToInt32 throw, which
                    // the catch turns into an empty result.
                    int tamanio = Convert.ToInt32(fs.Length);
                    byte[] byteData = new byte[tamanio];
                    fs.Read(byteData, 0, tamanio);
                    // The bytes are decoded with Encoding.Default, so script files must be saved
                    // in that encoding.
                    return System.Text.Encoding.Default.GetString(byteData);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                return "";
            }
        }
        #endregion
        #region Métodos de la clase

        /// <summary>
        /// Looks up the value whose key matches the enum name, ignoring case, in the preloaded
        /// list. Missing values fall back to fixed defaults.
        /// </summary>
        private static string auxObtenerConfiguracionGlobal(string instancia, int idtipogestor, ConfiguracionGlobal tipo, List<gestorvalores> cachevalores)
        {
            var registro = cachevalores.FirstOrDefault(x => string.Equals(x.llave, tipo.ToString(), StringComparison.CurrentCultureIgnoreCase));
            if (registro != null)
            {
                return registro.valor;
            }
            switch (tipo)
            {
                case ConfiguracionGlobal.DiasDormidoHistorial:
                case ConfiguracionGlobal.DiasDormidoEconomico:
                case ConfiguracionGlobal.DiasDormidoOportunidad:
                    return "180";
                case ConfiguracionGlobal.TiempoEsperaConsulta:
                    return "90";
                case ConfiguracionGlobal.FechasIndicadoresDesde:
                    // The date range defaults to the current calendar year as dd/MM/yyyy text, for
                    // example 01/01/2024 to 31/12/2024.
                    return String.Format("01/01/{0}", DateTime.Today.Year);
                case ConfiguracionGlobal.FechasIndicadoresHasta:
                    return String.Format("31/12/{0}", DateTime.Today.Year);
            }
            // Any other setting without a stored value yields null.
            return null;
        }

        /// <summary>
        /// Makes one query for all stored values and then resolves every enum member from that
        /// list. The dictionary therefore has an entry for each member, with null where neither a
        /// stored value nor a default exists.
        /// </summary>
        public static Dictionary<ConfiguracionGlobal, string> ObtenerConfiguracionesGlobales(string instancia, int idtipogestor)
        {
            //Cargo todos los valores globales a la vez en esta consulta, y luego ya sacar.
            List<gestorvalores> cachevalores = ServicioGestorConsultas.obtenerValores(instancia, CONFIGURACION_GENERAL, idtipogestor.ToString());

            Dictionary<ConfiguracionGlobal, string> Retorno = new Dictionary<ConfiguracionGlobal, string>();
            foreach (ConfiguracionGlobal tipo in Enum.GetValues(typeof(ConfiguracionGlobal)))
            {
                Retorno.Add(tipo, auxObtenerConfiguracionGlobal(instancia, idtipogestor, tipo, cachevalores));
            }
            return Retorno;
        }

        /// <summary>
        /// Saves under the enum name, the same key auxObtenerConfiguracionGlobal matches when
        /// reading.
        /// </summary>
        public void GuardarConfiguracionGlobal(int idtipogestor, ConfiguracionGlobal tipo, string valor)
        {
            salvarConfiguracion(CONFIGURACION_GENERAL, idtipogestor.ToString(), tipo.ToString(), valor);
        }


        private static string ModoMarcasPerfil
        {
            get { return ConfigurationManager.AppSettings["ModoMarcasPerfil"]; }
        }

        /// <summary>
        /// "1" selects Marcas and "2" selects Pivot. Any other value, or a missing setting, selects
        /// Lateral.
        /// </summary>
        internal static EEstiloConsultaPerfil modoConsultaPerfil
        {
            get
            {
                return ModoMarcasPerfil == "1" ? EEstiloConsultaPerfil.Marcas :
                       ModoMarcasPerfil == "2" ? EEstiloConsultaPerfil.Pivot : EEstiloConsultaPerfil.Lateral;
            }
        }


        /// <summary>
        /// Returns an empty or null base query unchanged. Otherwise both profile placeholders are
        /// replaced with text built for the configured mode.
        /// </summary>
        public string incluirConsultaPerfil(string consultaBase, List<campoPerfil> listaCamposPerfil, int numeroEmpresa)
        {
            if (Cadenas.strVacio(consultaBase))
                return consultaBase;

            string marcaCamposPerfil = null, leftjoinPerfil = null;

            // Pivot and Lateral both go through obtenerMarcasPerfilConPivot, which picks between a
            // pivot and a GROUP BY.
            if (modoConsultaPerfil == EEstiloConsultaPerfil.Marcas)
                obtenerMarcasPerfilConMultiLeftJoin(consultaBase, listaCamposPerfil, numeroEmpresa, ref marcaCamposPerfil, ref leftjoinPerfil);
            else
                obtenerMarcasPerfilConPivot(consultaBase, listaCamposPerfil, numeroEmpresa, ref marcaCamposPerfil, ref leftjoinPerfil);

            // If a builder left a part null, String.Replace with a null value removes that
            // placeholder from the query.
            consultaBase = consultaBase.Replace(MARCA_CAMPOS_PERFIL, marcaCamposPerfil);
            consultaBase = consultaBase.Replace(MARCA_JOIN_PERFIL, leftjoinPerfil);

            return consultaBase;

        }

        /// <summary>
        /// Builds one subquery with a row per customer, aliased perfil, and joins it to the
        /// customer table. It is built only when visible fields exist and the base query has the
        /// join placeholder. Otherwise null-valued columns keep the expected column names.
        /// </summary>
        private void obtenerMarcasPerfilConPivot(string consultaBase, List<campoPerfil> listaCamposPerfil, int numeroEmpresa, ref string marcaCamposPerfil, ref string leftjoinPerfil)
        {
            #region InicializaciOn
            string consultaPerfiles = null;
            if (listaCamposPerfil != null && listaCamposPerfil.Count > 0)
            {
                if (consultaBase.Contains(MARCA_JOIN_PERFIL))
                {
                    string consultaBasePerfil = ConstruirConsultaBasePerfil(listaCamposPerfil);

                    if (!Cadenas.strVacio(consultaBasePerfil))
                    {
                        if (modoConsultaPerfil == EEstiloConsultaPerfil.Pivot)
                        {
                            // The {3} argument is the company number, so the pivot alias becomes,
                            // for example, pivote12.
                            string pivotBase = "select {0} from " + Environment.NewLine + "({1}) as tabla " + Environment.NewLine +
                               "pivot (min([valor]) for [campo] in ({2})) as pivote{3}";
                            string campoIdPerfil = "codcliperfil";
                            string listaCampos = ConstruirForPivot(listaCamposPerfil, ref campoIdPerfil);

                            // The base query keeps a literal {0} from ConstruirConsultaBasePerfil,
                            // and this second format puts the company number into the database
                            // name.
                            consultaBasePerfil = string.Format(consultaBasePerfil, numeroEmpresa);
                            consultaPerfiles = string.Format(pivotBase, campoIdPerfil, consultaBasePerfil, listaCampos, numeroEmpresa);
                        }
                        else
                        {
                            string groupBase = "select {0} from " + Environment.NewLine + "({1}) as tabla GROUP BY codcliperfil ";
                            string campos = ConstruirSelectCamposPerfil(listaCamposPerfil);

                            consultaBasePerfil = string.Format(consultaBasePerfil, numeroEmpresa);
                            consultaPerfiles = string.Format(groupBase, campos, consultaBasePerfil);

                        }
                    }
                }
            }

            // Finds the alias given to the customer table so the profile join uses that alias's
            // icodcli. Newlines are flattened first so an alias and the following ON or JOIN on
            // the next line still match.
            Regex exp = new Regex(@"(?<=dbo[.]clientes)( as)? (?<tabla>\w*[0-9]*) (?=on|join|inner join|left join)", RegexOptions.IgnoreCase); //En estos otros casos: [advaboa100].Dbo.clientes as D1 on; [advaboa100].Dbo.clientes join; [advaboa100].Dbo.clientes on
            Match m = exp.Match(consultaBase.Replace(Environment.NewLine, " "));
            var campoIcodCli = "C";
            // An empty captured alias, or no match at all, keeps the default alias C.
            if (m.Success && !String.IsNullOrEmpty((m.Groups["tabla"]?.Value ?? "")))
                campoIcodCli = m.Groups["tabla"].Value;

            #endregion

            if (!Cadenas.strVacio(consultaPerfiles))
            {
                // codcliperfil joins the subquery to the customer table. The select list adds
                // every perfil column through perfil.*.
                leftjoinPerfil = string.Format("left join ({0}) {1}as perfil on {2}.icodcli = codcliperfil", consultaPerfiles, Environment.NewLine, campoIcodCli);
                marcaCamposPerfil = ", perfil.* ";
            }
            else
            {
                //Y ahora claro, hay que poner null donde no tenga nada y con alias.
                marcaCamposPerfil = listarNullCamposPerfil(listaCamposPerfil);
            }
        }

        /// <summary>
        /// Adds one left join and one output column, named by the field id, for each visible
        /// profile field. Plain fields read cliValoresPerfil. Multi-choice fields join a subquery
        /// that concatenates their list values. Every join assumes the customer table alias is C.
        /// </summary>
        private void obtenerMarcasPerfilConMultiLeftJoin(string consultaBase, List<campoPerfil> listaCamposPerfil, int numeroEmpresa, ref string camposPerfil, ref string joinPerfil)
        {
            camposPerfil = ", null as codcliperfil";
            joinPerfil = null;
            if (consultaBase.Contains(MARCA_JOIN_PERFIL))
            {
                if (listaCamposPerfil != null && listaCamposPerfil.Count > 0)
                {
                    foreach (campoPerfil campo in listaCamposPerfil)
                    {
                        if (campo.visualizar > 0)
                        {
                            if (!servPerfil.esCampoComboMultiple(campo))
                            {
                                if (servPerfil.esCampoFecha(campo))
                                {
                                    // Style 103 reads the text as dd/mm/yyyy. Text that ISDATE
                                    // rejects becomes null instead of failing the query.
                                    string formated = ", (CASE WHEN ISDATE(perfil{0}.valor) = 1 THEN CONVERT(datetime, perfil{0}.valor, 103) ELSE null END ) as [{0}]";
                                    camposPerfil += string.Format(formated, campo.id);
                                }
                                else
                                    camposPerfil += string.Format(", perfil{0}.valor as [{0}]", campo.id);
                                // Each field gets its own alias perfil plus the id, for example
                                // perfil42, so several joins can sit in one query.
                                joinPerfil += Environment.NewLine + string.Format("left join [" + instancia + "advAboUsu{0}].dbo.clivaloresperfil perfil{1} on C.icodcli = perfil{1}.icodcli and perfil{1}.idcampo = {1}", numeroEmpresa, campo.id);
                            }
                            else
                            {
                                string nombreCampo = servPerfil.getNombreComboMultiple(campo);
                                camposPerfil += string.Format(", perfil{0}.valor as [{0}]", campo.id);
                                joinPerfil += Environment.NewLine + "left join (select icodcli as codcliperfil, campo,";
                                joinPerfil += Environment.NewLine + "     substring((select ', ' + valor from [" + instancia + "advAboUsu{0}].dbo.clilistavalores B where B.campo = A.campo ";
                                joinPerfil += Environment.NewLine + "     and B.icodcli = A.icodcli for XML Path, TYPE).value(N'.[1]', N'nvarchar(max)'),2,8000) as valor ";
                                joinPerfil += Environment.NewLine + "     from [" + instancia + "advAboUsu{0}].dbo.clilistavalores A ";
                                joinPerfil += Environment.NewLine + "     where campo = '{1}'";
                                joinPerfil += Environment.NewLine + "     group by icodcli, campo)";
                                joinPerfil += Environment.NewLine + "     as perfil{2} on C.icodcli = perfil{2}.codcliperfil";
                                // This format covers the whole accumulated join text, so earlier
                                // segments must already be free of braces. The FOR XML PATH
                                // subquery joins values as ", a, b", and SUBSTRING from position 2
                                // drops the leading comma, up to 8000 characters.
                                joinPerfil = string.Format(joinPerfil, numeroEmpresa, nombreCampo, campo.id);
                            }
                        }
                    }

                }
            }

            // With no join built, each visible field still gets a null column under its id, so the
            // result keeps the same columns.
            if (Cadenas.strVacio(joinPerfil))
            {
                //Y ahora claro, hay que poner null donde no tenga nada y con alias.
                foreach (campoPerfil campo in listaCamposPerfil)
                {
                    if (campo.visualizar > 0)
                    {
                        camposPerfil += string.Format(", null as [{0}]", Convert.ToString(campo.id));
                    }
                }
            }



        }

        /// <summary>
        /// Returns SQL text yielding rows of customer, field id and value, or null when no field is
        /// visible. The company number stays as a literal {0} for the caller to fill in.
        /// </summary>
        private string ConstruirConsultaBasePerfil(List<campoPerfil> listaCamposPerfil)
        {
            string consultabaseCombo = "select icodcli as codcliperfil, idcampo as campo, valor " + Environment.NewLine +
                    "from [" + instancia + "advAboUsu{0}].dbo.cliValoresPerfil " + Environment.NewLine +
                    "where valor is not null and idcampo in ({1})";

            // The field id is parsed from the list name: SUBSTRING starts after the comboMulti
            // prefix, so comboMulti42 yields 42.
            string consultabaseComboMulti = "select icodcli as codcliperfil, cast(substring(campo, " + (1 + "comboMulti".Length) + ", 10) as int) as campo, " + Environment.NewLine +
                    "substring((select ', ' + valor from [" + instancia + "advAboUsu{0}].dbo.clilistavalores B where B.campo = A.campo and B.icodcli = A.icodcli for XML Path, TYPE).value(N'.[1]', N'nvarchar(max)'),2,8000) as valor " + Environment.NewLine +
                    "from [" + instancia + "advAboUsu{0}].dbo.clilistavalores A " + Environment.NewLine +
                    "where campo in ({1})" + Environment.NewLine +
                    "group by icodcli, campo";

            string parteCombo = null, partComboMulti = null;

            foreach (var campo in listaCamposPerfil)
            {
                if (campo.visualizar > 0)
                {
                    if (!servPerfil.esCampoComboMultiple(campo))
                        parteCombo = actualizarParteIn(parteCombo, campo.id + "");
                    else
                        partComboMulti = actualizarParteIn(partComboMulti, servPerfil.getNombreComboMultiple(campo), '\'', '\'');

                }

            }

            string consultaPerfil = null;
            if (!Cadenas.strVacio(parteCombo))
            {
                // Passing "{0}" as the first argument puts the placeholder back, so only the field
                // list is filled in at this point.
                consultaPerfil = string.Format(consultabaseCombo, "{0}", parteCombo);
            }
            // When there are both plain and multi-choice fields, the two row sets are merged with
            // UNION ALL into one value column.
            if (!Cadenas.strVacio(partComboMulti))
            {
                if (!Cadenas.strVacio(consultaPerfil))
                    consultaPerfil += Environment.NewLine + " UNION ALL " + Environment.NewLine;
                consultaPerfil += string.Format(consultabaseComboMulti, "{0}", partComboMulti);
            }
            return consultaPerfil;
        }

        /// <summary>
        /// Produces codcliperfil and one column per visible field, all null, for queries that get
        /// no profile join.
        /// </summary>
        private string listarNullCamposPerfil(List<campoPerfil> listaCamposPerfil)
        {
            string camposperfil = ", null as codcliperfil";
            foreach (campoPerfil campo in listaCamposPerfil)
            {
                if (campo.visualizar > 0)
                {
                    camposperfil += string.Format(", null as [{0}]", Convert.ToString(campo.id));
                }
            }

            return camposperfil;
        }

        /// <summary>
        /// Always builds the pivot form, whatever the configured mode. Returns an empty string when
        /// no field is given or none is visible. The join uses the lowercase alias c.
        /// </summary>
        public string AgregarJoinPerfilConsulta(int numeroEmpresa, List<campoPerfil> listaCamposPerfil)
        {
            if (listaCamposPerfil == null || listaCamposPerfil.Count == 0)
                return "";

            string consultabaseSinEmpresa = ConstruirConsultaBasePerfil(listaCamposPerfil);
            if (Cadenas.strVacio(consultabaseSinEmpresa))
                return "";
            string consultabase = string.Format(consultabaseSinEmpresa, numeroEmpresa);

            string pivotBase = "left join (select {0} from " + Environment.NewLine + "({1}) as tabla " + Environment.NewLine +
                "pivot (min([valor]) for [campo] in ({2})) as pivote{3}";
            string campoIdPerfil = "codcliperfil";
            string listaCampos = ConstruirForPivot(listaCamposPerfil, ref campoIdPerfil);

            // This closes the parenthesis opened by "left join (" in pivotBase and names the
            // subquery perfil.
            string parteFinal = ")as perfil on c.icodcli = perfil.codcliperfil ";

            string consultaCampos = string.Format(pivotBase, campoIdPerfil, consultabase, listaCampos, numeroEmpresa);

            return consultaCampos + parteFinal;
        }


        private void cargarCamposIndicadoresOcultables(int codOpe)
        {
            // Gestor type ids are one higher than the ModulosControl values, so type 1 maps to the
            // member with value 0.
            ModulosControl tipoGestor = (ModulosControl)(IdTipoGestor - 1);
            Operador Operador = ServicioOperador.buscarOperador(instancia, codOpe);
            // Nothing is computed when no operator matches codOpe.
            if (Operador != null)
            {
                //Primero cargar las columnas que estan ocutas dependiendo del opeador-gestor creado por el inicio
                ObtenerCamposOcultablesPorOperador(tipoGestor);

                //Guardar todos los indicadores ecónomicos
                if (Operador.bOcultarIndicadoresEconom)
                    obtenerCamposIndicadoresEconomicos(tipoGestor);

                //Guardar todos los indicadores del historial
                if (Operador.bOcultarIndicadoresHisto)
                    obtenerCamposIndicadoresHistorial(tipoGestor);

                // The time-report fields are gathered when the operator does not show that tab.
                if (!Operador.bMostrarPestanaTR)
                    obtenerCamposIndicadoresTimeReport(tipoGestor);

            }
        }

        /// <summary>
        /// Rebuilds the list on each call, so modules other than the two handled here end with an
        /// empty list.
        /// </summary>
        private void ObtenerCamposOcultablesPorOperador(ModulosControl modulo)
        {
            columnasOcultasOperador = new List<string>();
            if (modulo == ModulosControl.Historial)
            {
                // The price flag hides unit, price and amount columns together. The cost flag
                // hides only the cost column.
                if (operador.bOcultarPrecioHist)
                {
                    columnasOcultasOperador.AddRange(new string[] { "unidad", "precio", "importe" });
                }

                if (operador.bOcultarCosteHist)
                    columnasOcultasOperador.Add("preciocoste");
            }
            else if (modulo == ModulosControl.ControlClientes)
            {
                // The operator may see names only, so every column of the first group is hidden
                // except the identifier, name and database-type columns. With no groups the list
                // stays empty.
                if (operador.bverSoloNomCli)
                {
                    DataTable grupos = ServicioGestorConsultas.obtenerGrupos(instancia, IdTipoGestor);
                    if (grupos.Rows.Count > 0)
                    {
                        List<String> camposAMantener = new List<string>() { "icodcli", "snombrecli", "tipobd" };
                        int idGrupo = Convert.ToInt32(grupos.Rows[0]["idgrupo"]);
                        DataTable columnas = ServicioGestorConsultas.obtenerColumnas(instancia, idGrupo);
                        //Hay que obtener el nombre de las columnas menos aquellas que son: icodcli,snombrecli,tipobd (campos de sistema)
                        columnasOcultasOperador = columnas.AsEnumerable()
                            .Select(x => Convert.ToString(x["campo"]))
                            .Where(y => !camposAMantener.Contains(y))
                            .ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene los campos de la ficha de cliente desde el 1ª del panel de Indic.Econom resumen finanzas hasta el 36 del panel resumen económico
        /// que son comunes para todos los tipos de gestores
        /// </summary>
        private void obtenerCamposIndicadoresEconomicos(ModulosControl modulo)
        {
            // For any module not listed, indicadoresEconomicos is left unchanged.
            switch (modulo)
            {
                case ModulosControl.ControlClientes:
                case ModulosControl.ControlAlumnos:
                case ModulosControl.ControlPacientes:
                case ModulosControl.ControlPotenciales:
                case ModulosControl.ControlProveedores:
                    indicadoresEconomicos = new List<String> { "totalcobradoexp", "totalcobrado",
                    "totalcosteexp", "totalcosteact", "totalprovisionesexp", "ftotalprovisiones", "diasmorosidad",
                    "diasultimocobro", "fechaproximocobro", "saldovencidonocobrado", "saldopendiente", "dormidoeconomico", "totalbeneficio", "porcentajebeneficio",
                    "totalfacturacion, totalbaseimponible", "totalcobradocli", "totalfacturacion","totalbaseimponible" };
                    break;
                //campos comunes a etiquetar con la categoria de indicadores economicos en control de expedientes
                case ModulosControl.ControlExpedientes:
                    indicadoresEconomicos = new List<String> { "totalcobrado", "cobrosproforma",
                    "totalcosteact", "preciototalrealiz", "ftotalprovisiones", "diasultimocobro", "fechaproximocobro",
                    "totalfacturacion", "saldovencidonocobrado", "saldopendiente", "saldovarios", "fsaldovarios", "dormidoeconomico", "totalbeneficio","porcentajebeneficio",
                    "diasmorosidad", "TotalProvSolicitadasPdtes", "totalbaseimponible", "TotalProvSolicitadas","totalSuplidos"};
                    break;
            }
        }


        #endregion
    }
}
