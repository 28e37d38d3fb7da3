/*
 * Resolves which databases a query may use, filters and labels databases and columns, stores each
 * user's column layout for a query, and manages the query tabs shown in a gestor. Column layouts
 * flow from stored per-user rows or from system default values (kept as "visible|order|width"
 * strings) through ActualizarColumnas, which creates, updates or hides the per-user rows. Tab
 * listing reads the general and active queries, creates missing fixed tabs (All, Recoveries,
 * Implantology, Surgery, opportunity tabs), then removes duplicate fixed tabs. Methods share the
 * partial class state: instancia, numEmpresa, operador, configuracion and the
 * consultasConfigComprobadas flag. CrearConsulta must store the query before saving its order and
 * columns, because both look the query up by its new id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades;
using Modelo.Conversores;
using static Modelo.Factorias.Servicios;
using Modelo.Auxiliar.DorneTec;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Auxiliar;
using Modelo.Servicios.ServicioPerfil;

namespace Modelo.Gestor
{
    /// <summary>
    /// Gestor de todo lo que hacen los gestores sin usar la caché
    /// </summary>
    public partial class GestorContextoSinCache
    {
        /// <summary>
        /// Obtiene los identificadores de las bases de datos que está usando en ese gestor
        /// </summary>
        /// <returns></returns>
        public List<int> ObtenerIdsBasesDatos(string bases_datos, int idgrupo)
        {
            // Builds the list of database ids for group idgrupo from a config string. A null or
            // empty string means every database the service lists for the group. Otherwise the
            // string is narrowed to the part for idgrupo and split on '|'.
            List<int> ids = new List<int>();
            if (string.IsNullOrEmpty(bases_datos))
            {
                List<gestorbasedatos> bases = ServicioGestorConsultas.obtenerListaBasedatos(instancia, idgrupo);
                foreach (gestorbasedatos bd in bases)
                    ids.Add(bd.id);
            }
            else
            {
                //Puede ser de la forma
                //1|2|3|5 => Lista de bases de datos
                //1:1|2|3|5 => Bases de datos restringidas al grupo 1
                //1:1|2|3|5;2:1|2|3|5 => Bases de datos para el grupo 1 y el grupo 2
                if(bases_datos.Contains(";"))
                {
                    // Each ';'-separated entry is "group:ids" and the first entry whose group
                    // equals idgrupo is used. Example: "1:1|2;2:4|6" with idgrupo 2 keeps "4|6"
                    // and returns [4, 6]. With idgrupo 3 no entry matches, so the string becomes
                    // empty.
                    string[] vTemp = bases_datos.Split(';');
                    bool encontradoGrupo = false;
                    foreach (string temp in vTemp)
                    {
                        string[] vTemp2 = temp.Split(':');
                        // Every entry must begin with a numeric group id, or int.Parse throws.
                        int idgrupo2 = int.Parse(vTemp2[0]);
                        if (idgrupo == idgrupo2)
                        {
                            bases_datos = vTemp2[1];
                            encontradoGrupo = true;
                            break;
                        }
                    }
                    if (!encontradoGrupo)
                        bases_datos = "";
                }
                // Handles the single "group:ids" form. Example: "1:1|2|3|5" with idgrupo 1 gives
                // [1, 2, 3, 5], and with idgrupo 2 it gives an empty list.
                if(bases_datos.Contains(":"))
                {
                    string[] vTemp2 = bases_datos.Split(':');
                    int idgrupo2 = int.Parse(vTemp2[0]);
                    if (idgrupo == idgrupo2)
                        bases_datos = vTemp2[1];
                    else
                        bases_datos = "";
                }
                // An empty string here means the group restriction excluded this group. The result
                // is then an empty list, unlike the null/empty input case, which returns every
                // database of the group.
                if (string.IsNullOrEmpty(bases_datos)) return ids;
                string[] vBases = bases_datos.Split('|');
                foreach (string temp in vBases)
                {
                    // Each '|'-separated piece must be an integer, or int.Parse throws.
                    int idBase = int.Parse(temp);
                    ids.Add(idBase);
                }
            }
            return ids;
        }


        /// <summary>
        /// Obtiene la lista de bases después de ocultar las bases ocultas
        /// </summary>
        /// <param name="bases"></param>
        /// <returns></returns>
        public List<gestorbasedatos> OcultarBases(List<gestorbasedatos> bases)
        {
            // Keeps only the databases the current operator may see. A database is dropped when it
            // has a visibility field that ObtenerVisibilidad rejects, or when the operator lacks
            // permission on its group and table.
            List<gestorbasedatos> basesOk = new List<gestorbasedatos>();
            foreach (gestorbasedatos basedatos in bases)
            {
                if(!string.IsNullOrEmpty(basedatos.campoVisualizacion))
                    if(!ObtenerVisibilidad(basedatos.campoVisualizacion))
                        continue;

                // The permission check runs even when there is no visibility field, so both
                // conditions must pass.
                if(!obtenerPermisoBDOperador(basedatos.idgrupo, basedatos.tabla, operador))
                    continue;
                
                basesOk.Add(basedatos);
            }
            return basesOk;
        }

        /// <summary>
        /// Coloca las etiquetas personalizadas de las bases
        /// </summary>
        /// <param name="bases"></param>
        private void ColocarEtiquetasIniBases(List<gestorbasedatos> bases)
        {
            // Replaces each database's text in place with the label from Etiquetas, treating a
            // null usarEtiquetasIni as 0. It passes null as the field name, whereas the column
            // version passes the column's field.
            foreach (gestorbasedatos bd in bases)
            {
                int usaEtiquetas = bd.usarEtiquetasIni.HasValue ? bd.usarEtiquetasIni.Value : 0;
                bd.texto = Etiquetas.ObtenerEtiqueta(instancia, numEmpresa, bd.tabla, bd.texto, usaEtiquetas, null);
            }
        }
        public void ActualizarColumnas(string guidConsulta, int idConsulta, int idGrupo, List<gestorcolumna> columnas, int codusu)
        {
            // Syncs the user's stored column rows for one query and group with the given columns.
            // Matching rows are updated, missing ones are created, and stored rows with no
            // matching column are hidden afterwards.
            List<columnaconfig> config = servicio.obtenerColumnaConfigPorGrupo(instancia, idConsulta, codusu, idGrupo);
            bool error = false;
            foreach (gestorcolumna columna in columnas)
            {
                try
                {
                    // SingleOrDefault throws if two stored rows share an idcolumna. Like any other
                    // exception in this block, that is caught below and flags the error.
                    columnaconfig columConfig = config.SingleOrDefault(c => c.idcolumna == columna.idcolumna);
                    if (columConfig == null)
                    {
                        columConfig = new columnaconfig();
                        columConfig.guidConsulta = guidConsulta;
                        columConfig.idconsulta = idConsulta;
                        columConfig.idcolumna = columna.idcolumna;
                        // New rows need an order. A column whose orden is null throws here, so its
                        // row is not created.
                        columConfig.orden = columna.orden.Value;
                        columConfig.codusu = codusu;
                        // Width falls back from ancho to anchoPropio to 100. Example: ancho null
                        // and anchoPropio 150 store 150, and both null store 100.
                        if (columna.ancho.HasValue)
                            columConfig.ancho = columna.ancho.Value;
                        else if (columna.anchoPropio.HasValue)
                            columConfig.ancho = columna.anchoPropio.Value;
                        else
                            columConfig.ancho = 100;
                        columConfig.vercolumna = columna.visible ? 1 : 0;
                        ServicioGestorConsultas.crearColumnaConfig(instancia, columConfig);
                    }
                    else
                    {
                        if (columna.ancho.HasValue)
                            columConfig.ancho = columna.ancho.Value;
                        else if (columna.anchoPropio.HasValue)
                            columConfig.ancho = columna.anchoPropio.Value;
                        else
                            columConfig.ancho = 100;
                        columConfig.vercolumna = columna.visible ? 1 : 0;
                        // When updating, a null orden keeps the stored order, unlike creation,
                        // which requires one.
                        if(columna.orden.HasValue)
                            columConfig.orden = columna.orden.Value;

                        ServicioGestorConsultas.actualizarColumnaConfig(instancia, columConfig);
                        // Removing each matched row leaves in config only the stored rows that no
                        // incoming column matched. The hiding step after the loop relies on this.
                        config.Remove(columConfig);
                    }
                }
                catch 
                {
                    // An exception marks the whole call as failed, but the loop still processes
                    // the remaining columns.
                    error = true;
                }
            }
            // On error the hiding step is skipped. A row whose update threw was never removed from
            // config, so it would otherwise be hidden by mistake.
            if (!error)
            {
                //Las que nos quedan en la lista no deberían de estar visibles
                //Ponemos la variable en 0
                foreach (columnaconfig conf in config)
                {
                    // Writes only the rows that are still visible, so rows that are already hidden
                    // are not saved again.
                    if (conf.vercolumna != 0)
                    {
                        conf.vercolumna = 0;
                        ServicioGestorConsultas.actualizarColumnaConfig(instancia, conf);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene la lista de columnas teniendo en cuenta las configuradas por el usuario
        /// </summary>
        /// <param name="idconsulta"></param>
        /// <returns></returns>
        public List<gestorcolumna> ListarColumnas(int idconsulta, int idgrupo, int codusu)
        {
            // Loads the user's stored columns, drops the ones hidden by visibility or indicator
            // lists, then applies labels. The order matters because labelling also removes profile
            // columns.
            List<gestorcolumna> columnas;
            columnas = ServicioGestorConsultas.obtenerColumnaConfig(instancia, idgrupo, idconsulta, codusu);
            columnas = OcultarColumnas(columnas);
            return ColocarEtiquetasColumnas(columnas);
        }

        /// <summary>
        /// Coloca las etiquetas en las columnas (tanto del sistema como las generales y las personalizadas del perfil)
        /// </summary>
        /// <param name="columnas"></param>
        /// <returns></returns>
        public List<gestorcolumna> ColocarEtiquetasColumnas(List<gestorcolumna> columnas)
        {
            // Mutates and returns the same list. Init labels are applied first, so profile labels
            // set by ActualizarColumnasPerfil override them. Without a profile, every ValorPerfil
            // column is removed.
            ColocarEtiquetasIniColumnas(columnas);
            if (PerfilDisponible)
                ActualizarColumnasPerfil(columnas);
            else
                columnas.RemoveAll(x => x.Tipo == TipoColumna.ValorPerfil);
            return columnas;
        }
        public static bool EsCampoObsoleto(string szCampo)
        {
            // Matching is exact and case-sensitive. OcultarColumnas lowercases the field before
            // calling this.
            switch (szCampo)
            {
                case "totalbeneficio":
                case "porcentajebeneficio":
                    return true;
            }
            return false;
        }
        public List<gestorcolumna> OcultarColumnas(List<gestorcolumna> columnas)
        {
            // Null indicator lists are replaced by one shared empty list, so the Contains checks
            // below never see null.
            List<string> temp = new List<string>();
            List<string> indicadoresEco = (indicadoresEconomicos ?? temp);
            List<string> indicadoresHis = (indicadoresHistorial ?? temp);
            List<string> indicadoresTR = (indicadoresTimeReport ?? temp);
            List<string> oculColOpe = (columnasOcultasOperador ?? temp);

            List<gestorcolumna> columnasOk = new List<gestorcolumna>();
            foreach (gestorcolumna columna in columnas)
            {
                if (!string.IsNullOrEmpty(columna.campoVisualizacion))
                    if (!ObtenerVisibilidad(columna.campoVisualizacion))
                        continue;
                // Lowercased so that lookups match lowercase entries. A null campo becomes "" and
                // is checked like any other value.
                string szCampo = (columna.campo ?? "").ToLower();

                // A column is dropped if its field is obsolete or appears in any of the economic,
                // history, time-report or operator-hidden lists. List.Contains is case-sensitive,
                // so only lowercase list entries can match.
                if (EsCampoObsoleto(szCampo) || indicadoresEco.Contains(szCampo) || indicadoresHis.Contains(szCampo) || indicadoresTR.Contains(szCampo) || oculColOpe.Contains(szCampo))
                    continue;
                columnasOk.Add(columna);
            }
            return columnasOk;
        }
        /// <summary>
        /// Coloca las etiquetas personalizadas de las columnas
        /// </summary>
        /// <param name="columnas"></param>
        private void ColocarEtiquetasIniColumnas(List<gestorcolumna> columnas)
        {
            foreach (gestorcolumna columna in columnas)
            {
                int usaEtiquetas = columna.usarEtiquetasIni.HasValue ? columna.usarEtiquetasIni.Value : 0;
                columna.texto = Etiquetas.ObtenerEtiqueta(instancia, numEmpresa, columna.tabla, columna.texto, usaEtiquetas, columna.campo);
            }
        }

        /// <summary>
        /// Actualiza las columnas que están en modo VALOR
        /// </summary>
        /// <param name="columnas"></param>
        private void ActualizarColumnasPerfil(List<gestorcolumna> columnas)
        {
            // Applies profile field settings to ValorPerfil columns, matching column nombre to the
            // profile field id as text. Example: field id 12 matches a column named "12". Columns
            // with no matching field are left unchanged.
            List<campoPerfil> campos = servPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, false);
            List<gestorcolumna> noVisibles = new List<gestorcolumna>();
            foreach (gestorcolumna col in columnas)
            {
                if (col.Tipo == TipoColumna.ValorPerfil)
                    foreach (campoPerfil campo in campos)
                    {
                        if (col.nombre == Convert.ToString(campo.id))
                        {
                            // A profile field with visualizar 0 hides its column and queues it for
                            // removal from the list.
                            if (campo.visualizar == 0)
                            {
                                col.visible = false;
                                noVisibles.Add(col);
                            }
                            else
                            {
                                if (!Cadenas.strVacio(campo.etiqueta))
                                    col.texto = campo.etiqueta;
                                // Visible profile columns get the date type 6 when the service
                                // reports a date field, and type 0 otherwise.
                                if (!servPerfil.esCampoFecha(campo))
                                    col.tipo = 0;
                                else
                                    col.tipo = 6;
                            }
                            // Stops at the first matching field, so any later field with the same
                            // id is ignored.
                            break;
                        }
                    }
            }
            // Removal happens after the loop because changing a List while a foreach runs over it
            // throws InvalidOperationException.
            if (noVisibles.Count > 0)
            {
                foreach (gestorcolumna col in noVisibles)
                    columnas.Remove(col);
            }
        }
        /// <summary>
        /// Actualiza las columnas por las predeterminadas del sistema
        /// </summary>
        /// <param name="columnas"></param>
        public void ActualizarColumnasPredeterminadas(List<gestorcolumna> columnas, int codusu)
        {
            // Key is "IdTipoGestor|codusu", for example "3|15". RestablecerConfigColumnas uses the
            // same format to delete these values.
            string llave = string.Format("{0}|{1}", IdTipoGestor, codusu);
            // Existing values under this key are deleted first, so columns no longer in the list
            // do not keep old entries.
            servicio.borrarValor(instancia, USER_DEFAULT_COLUMNA_CONFIG, llave);

            foreach (gestorcolumna columna in columnas)
            {
                int ancho = columna.ancho.HasValue ? columna.ancho.Value : columna.anchoPropio.HasValue ? columna.anchoPropio.Value : 100;
                // Value layout is "visible|order|width", the same layout CrearColumnaConfig
                // parses. Example: a visible column with orden 3, ancho null and anchoPropio 150
                // is stored as "1|3|150". A null orden is stored as 0.
                string valores = string.Format("{0}|{1}|{2}", columna.visible ? 1 : 0,
                    columna.orden.HasValue ? columna.orden.Value : 0, ancho);
                gestorvalores val = new gestorvalores();
                val.tabla = USER_DEFAULT_COLUMNA_CONFIG;
                val.dato = llave;
                // One value row per column, keyed by the column id.
                val.llave = columna.idcolumna.ToString();
                val.valor = valores;

                servicio.crearValor(instancia, val);
            }
        }
        /// <summary>
        /// Configura las columnas della consulta que les pasemos
        /// </summary>
        /// <param name="idconsulta"></param>
        /// <param name="codusu"></param>
        public void ConfigurarColumnasPorDefecto(int idconsulta, int codusu, int idgrupo, bool esOpor=false)
        {
            // Resets a query's columns to the system defaults. Because ActualizarColumnas hides
            // stored rows it was not given, every column missing from the defaults becomes hidden,
            // unless an error occurs during the update.
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idconsulta, codusu);
            List<gestorcolumna> columnas = ObtenerConfigPredeterminada(objConsulta, codusu, idgrupo, esOpor);
            ActualizarColumnas(objConsulta.guidConsulta, idconsulta, idgrupo, columnas, codusu);
        }
        /// <summary>
        /// Obtiene la configuración de las columnas desde la tabla de valores
        /// </summary>
        /// <returns></returns>
        private List<gestorcolumna> ObtenerConfigPredeterminada(Modelo.Entidades.consulta objConsulta, int codusu, int idgrupo, bool esOpor)
        {
            string llave = string.Format("{0}|{1}", IdTipoGestor, codusu);
            List<gestorvalores> config = new List<gestorvalores>();
            // Opportunity queries read their own default set, and all others read the general
            // column defaults, both filtered by IdTipoGestor.
            if(esOpor)
                config = servicio.obtenerValores(instancia, SYSTEM_DEFAULT_OPORTUNIDADES,IdTipoGestor.ToString());
            else
                config = servicio.obtenerValores(instancia, SYSTEM_DEFAULT_COLUMNA_CONFIG, IdTipoGestor.ToString());
            
            List<gestorcolumna> columnas = new List<gestorcolumna>();
            int maxOrden = 1;
            foreach (gestorvalores val in config)
            {
                // A non-numeric key makes int.Parse throw and aborts the whole call, whereas the
                // parameterless overload skips such entries.
                int idcolumna = int.Parse(val.llave);
                gestorcolumna columna = CrearColumnaConfig(idcolumna, val.valor);

                if (columna != null)
                {
                    columnas.Add(columna);
                    if (columna.orden.HasValue)
                        maxOrden = Convert.ToInt32(Math.Max(maxOrden, columna.orden.Value)) + 1;
                }
            }
            return columnas;
        }

        private List<gestorcolumna> ObtenerConfigPredeterminada()
        {
            // Reads the general system column defaults for this gestor type. Each entry is parsed
            // inside its own try, so a bad entry is skipped and the rest are still returned.
            List<gestorcolumna> columnas = new List<gestorcolumna>();
            List<gestorvalores> config = servicio.obtenerValores(instancia, SYSTEM_DEFAULT_COLUMNA_CONFIG, IdTipoGestor.ToString());
            foreach (gestorvalores val in config)
            {
                try
                {
                    int idcolumna = int.Parse(val.llave);
                    gestorcolumna columna = CrearColumnaConfig(idcolumna, val.valor);
                    columnas.Add(columna);
                }
                catch { }
            }
            return columnas;
        }
        /// <summary>
        /// Crea una columna de configuración a partir de los datos cacheados
        /// </summary>
        /// <param name="datos"></param>
        /// <returns></returns>
        private gestorcolumna CrearColumnaConfig(int idcolumna, string datos)
        {
            // Parses "visible|order|width" with defaults 0, 1000 and 100 for missing parts.
            // int.TryParse writes 0 on failure, so a part that is present but not numeric gives 0,
            // not the default. Example: "1|3" gives visible, order 3 and width 100. "" gives
            // hidden, order 1000 and width 100.
            string[] vValores = datos.Split('|');
            int vercolumna = 0;
            int orden = 1000;
            int ancho = 100;
            if (vValores.Length > 0)
                int.TryParse(vValores[0], out vercolumna);
            if (vValores.Length > 1)
                int.TryParse(vValores[1], out orden);
            if (vValores.Length > 2)
                int.TryParse(vValores[2], out ancho);

            gestorcolumna columna = new gestorcolumna();
            columna.idcolumna = idcolumna;
            columna.ancho = ancho;
            columna.orden = orden;
            // Only the exact value 1 makes the column visible.
            columna.visible = vercolumna == 1;
            return columna;
        }

        /// <summary>
        /// Copia la configuración de columnas de una consulta a otra
        /// </summary>
        /// <param name="idConsultaOrigen"></param>
        /// <param name="idConsultaDestino"></param>
        public void CopiarConfiguracion(int codusu, int idgrupo, int idConsultaOrigen, int idConsultaDestino)
        {
            // Copies the source query's column rows onto the destination for the same user and
            // group. Destination rows for columns absent from the source are hidden by
            // ActualizarColumnas.
            List<gestorcolumna> columnas = servicio.obtenerColumnaConfig(instancia, idgrupo, idConsultaOrigen, codusu);
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idConsultaDestino, codusu);
            ActualizarColumnas(objConsulta.guidConsulta, idConsultaDestino, idgrupo, columnas, codusu);
        }

        /// <summary>
        /// Reestablece la configuración de columnas del usuario a los valores predefinidos del sistema
        /// </summary>
        /// <param name="codusu"></param>
        public void RestablecerConfigColumnas(int codusu)
        {
            // Deletes the user's saved default columns stored by ActualizarColumnasPredeterminadas
            // under the "IdTipoGestor|codusu" key.
            servicio.borrarValor(instancia, USER_DEFAULT_COLUMNA_CONFIG, string.Format("{0}|{1}", IdTipoGestor, codusu));
        }

        /// <summary>
        /// Busca una consulta concreta por su id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Modelo.Entidades.consulta BuscarConsulta(int id, int? codusu = null)
        {
            // With codusu null, the user value passed to the service is null. SalvarOrden and
            // SalvarCarpeta pass the user.
            return ServicioGestorConsultas.buscarConsulta(instancia, id, codusu);
        }

        /// <summary>
        /// Lista las consultas activas
        /// </summary>
        /// <param name="Codusu"></param>
        /// <param name="idTipoGestor"></param>
        /// <param name="idGrupo"></param>
        /// <param name="incluirGenerales"></param>
        /// <returns></returns>
        public List<Modelo.Entidades.consulta> ListarConsultasActivas(int Codusu, int idTipoGestor, int idGrupo, bool incluirGenerales)
        {
            // Runs the one-time configuration check, copies general queries that need a user copy,
            // then loads the active queries. It adds any missing fixed tabs for the gestor type
            // and removes duplicate fixed tabs before returning.
            CrearConsultasPorConfiguracion();
            List<Modelo.Entidades.consulta> listaActivas = ListarConsultasGenerales(Codusu, idTipoGestor);
            int orden = 1;
            foreach (Modelo.Entidades.consulta consulta in listaActivas)
            {
                // A general query of type 1 with no owner is copied for this user. The copy gets
                // the next order, and a CONSULTA_PERSONAL value is saved for the user with the
                // original query's id.
                if (consulta.tipoconsulta == 1 && !consulta.Codusu.HasValue)
                {
                    Modelo.Entidades.consulta temp = CopiarConsulta(consulta.idconsulta, Codusu);
                    SalvarOrden(temp.idconsulta, orden, Codusu);
                    orden++;
                    salvarConfiguracion(CONSULTA_PERSONAL, Codusu.ToString(), consulta.idconsulta.ToString(), orden.ToString());
                }
            }
            // This list is reloaded after each fixed tab is created below, so the new tab is
            // included in later checks.
            List<Modelo.Entidades.consulta> consultas = ServicioGestorConsultas.obtenerConsultasActivas(instancia,Codusu, IdTipoGestor, incluirGenerales);

            // Comprobar si existe pestaña "Todos" y borrar duplicidades de pestañas fijas
            if (MODULOS_PESTAÑATODOS.Contains((ModulosControl)(idTipoGestor - 1)))
            {
                // The All tab is expected first in the list. If it is not there, one is created
                // and the list reloaded before duplicates are removed.
                if (consultas.Count == 0 || !consultas[0].esPestañaTodos)
                {
                    CrearPestanhaTodos(Codusu, idGrupo);
                    consultas = ServicioGestorConsultas.obtenerConsultasActivas(instancia,Codusu, IdTipoGestor, incluirGenerales);
                }
                // Keeps only the first All tab and deletes the rest from storage.
                EliminarPestañasFijasDuplicadas(consultas, Modelo.Entidades.consulta.ETipoConsulta.Pestaña_Todos);
            }
            // Gestor type 50 gets a Recoveries tab (type 5) when the module is enabled and none
            // exists.
            if (idTipoGestor == 50)
            {
                int pestanhasRecobros = consultas.Where(x => x.tipoconsulta == 5).Count();
                if (configuracion.bVerModuloRecobros && pestanhasRecobros < 1)
                {
                    CrearPestanhaRecobros(Codusu, 86);
                    consultas = ServicioGestorConsultas.obtenerConsultasActivas(instancia, Codusu, IdTipoGestor, incluirGenerales);
                }
                EliminarPestañasFijasDuplicadas(consultas, Modelo.Entidades.consulta.ETipoConsulta.Pestaña_Recobros);
                // With the module disabled, Recoveries tabs are only filtered out of the returned
                // list and are not deleted.
                if (!configuracion.bVerModuloRecobros)
                    consultas = consultas.Where(x => x.tipoconsulta != 5).ToList();
            }

			//Comprobamos si existen pestañas fijas de implantología y cirugía
			if(IdTipoGestor == 17)
			{
				// For gestor type 17, the odontogram settings decide whether Implantology (type 6)
				// and Surgery (type 7) tabs are created or filtered out.
				Modelo.Odontogramas.Auxiliar.Config s = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
				int pestanhasImp = consultas.Where(x => x.tipoconsulta == 6).Count();
				int pestanhasCir = consultas.Where(x => x.tipoconsulta == 7).Count();

				if (s.MostrarPestImplantologia && pestanhasImp < 1)
                {
                    CrearPestanhaImplantologia(Codusu, 38);
                    consultas = ServicioGestorConsultas.obtenerConsultasActivas(instancia, Codusu, IdTipoGestor, incluirGenerales);
                }
                if (s.MostrarPestCirugia && pestanhasCir < 1)
                {
                    CrearPestanhaCirugia(Codusu, 38);
                    consultas = ServicioGestorConsultas.obtenerConsultasActivas(instancia, Codusu, IdTipoGestor, incluirGenerales);
				}
				// Comprobar si existe pestaña "Implantología" "Cirugía" y borrar duplicidades de pestañas fijas
				EliminarPestañasFijasDuplicadas(consultas, Modelo.Entidades.consulta.ETipoConsulta.Pestaña_Implantologia);
				EliminarPestañasFijasDuplicadas(consultas, Modelo.Entidades.consulta.ETipoConsulta.Pestaña_Cirugia);
				// Disabled tabs are filtered from the returned list only, after duplicates have
				// been removed from storage.
				if (!s.MostrarPestImplantologia)
					consultas = consultas.Where(x => x.tipoconsulta != 6).ToList();
				if (!s.MostrarPestCirugia)
					consultas = consultas.Where(x => x.tipoconsulta != 7).ToList();
			}

			if (IdTipoGestor == 52)
			{
				GestionarPestanhasTiposCompras(Codusu, consultas);
			}

			// Si no existe ya una pestaña nacional (siempre debe de haber solo una)
			bool esPestanhaMN = ServicioGestorConsultas.existePestanhaMN(instancia, idTipoGestor);
			// For gestor type 2 with no national tab yet, the five opportunity queries are
			// created.
			if ((IdTipoGestor == 2) && (!esPestanhaMN))
			{
				CrearConsultasOportunidad(pestanhasOpor.oportunidadesAbiertas);
				CrearConsultasOportunidad(pestanhasOpor.cierresDia);
				CrearConsultasOportunidad(pestanhasOpor.presupuestosAbiertos);
				CrearConsultasOportunidad(pestanhasOpor.ventas);
				CrearConsultasOportunidad(pestanhasOpor.oportunidadesPerdidas);
			}

			// A time-report tab found at the head of the list is deleted from storage and dropped
			// from the result.
			if (consultas.Count > 0 && consultas[0].esPestañaTR)
			{
				EliminarConsulta(consultas[0].idconsulta);
				consultas.Remove(consultas[0]);
			}
			return consultas;
		}
		/// <summary>
		/// Pasada una lista con las pestañas del gestor, elimina las pestañas fijas duplicadas del tipo indicado (Se queda siempre una pestaña)
		/// </summary>
		/// <param name="listado"></param>
		private void EliminarPestañasFijasDuplicadas(List<Modelo.Entidades.consulta> listado, Modelo.Entidades.consulta.ETipoConsulta tipo)
        {
			// Keeps the first query of the given fixed type in list order, and deletes every later
			// one from storage and from the list. Example: three All tabs leave only the first. A
			// null list does nothing.
			if (listado == null)
				return;
            List<Modelo.Entidades.consulta> lista = listado.Where(x => x.TipoConsulta == tipo).ToList();
            // Starting at index 1 is what keeps the first match.
            for (int i = 1; i < lista.Count; i++)
            {
                EliminarConsulta(lista[i].idconsulta);
                listado.Remove(lista[i]);
            }
        }
		/// <summary>
		/// Lista las consultas salvadas
		/// </summary>
		/// <param name="Codusu"></param>
		/// <returns></returns>
		public List<Modelo.Entidades.consulta> ListarConsultasSalvadas(int Codusu, int idTipoGestor, bool incluirGenerales)
        {
            return ServicioGestorConsultas.obtenerConsultasSalvadas(instancia, Codusu, IdTipoGestor, incluirGenerales);
        }

        /// <summary>
        /// Lista todas las consultas generales
        /// </summary>
        /// <param name="Codusu"></param>
        /// <param name="idTipoGestor"></param>
        /// <returns></returns>
        public List<Modelo.Entidades.consulta> ListarConsultasGenerales(int Codusu, int idTipoGestor)
        {
            // Builds the general queries for the gestor type from CONSULTA_GENERAL values, where
            // the key is the query id and the value is its order. The result is sorted by that
            // order.
            List<Modelo.Entidades.consulta> lista = new List<Modelo.Entidades.consulta>();
            List<gestorvalores> consultasOrden = servicio.obtenerValores(instancia, CONSULTA_GENERAL, idTipoGestor.ToString());
            List<gestorvalores> consultasPersonales = servicio.obtenerValores(instancia, CONSULTA_PERSONAL, Codusu.ToString());
            foreach(gestorvalores consulta in consultasOrden)
            {
                // Skips any general query that has an entry among this user's CONSULTA_PERSONAL
                // values.
                if (obtenerConfiguracion(consultasPersonales, consulta.llave) != null)
                    continue;
                int idConsulta = int.Parse(consulta.llave);
                // Both key and value must be integers, or int.Parse throws.
                int orden = int.Parse(consulta.valor);
                Modelo.Entidades.consulta obCons = BuscarConsulta(idConsulta, null);
                // Ids with no stored query are skipped.
                if (obCons != null)
                {
                    obCons.orden = orden;
                    lista.Add(obCons);
                }
            }
            // OrderBy is stable, so queries with equal order keep the order they were read in.
            List<Modelo.Entidades.consulta> listaOrdenada = lista.OrderBy(c => c.orden).ToList();
            return listaOrdenada;
        }
        public void CrearConsultasPorConfiguracion()
        {
            // The check runs once per instance of this class.
            if (consultasConfigComprobadas)
                return;
            Modelo.Entidades.config config = configuracion;
            // With no configuration the method returns without setting the flag, so the check runs
            // again on the next call.
            if (config == null)
                return;
            // Tenemos que comprobar si existen las pestañas configuradas
            if (IdTipoGestor == 1)
            {
                // Only gestor type 1 has configured queries to verify, through the history control
                // check.
                GestorDorneTec gCredito = new GestorDorneTec(instancia, config, Codusu, this);
                gCredito.ComprobarConsultasControlHistorial();
            }

            // Set only after the check has run, so an exception in the check leaves it to run
            // again.
            consultasConfigComprobadas = true;
        }

        /// <summary>
        /// Crea una consulta para el tipo de gestor que estamos
        /// </summary>
        /// <param name="codusu"></param>
        /// <param name="orden"></param>
        /// <returns></returns>
        public consulta CrearConsulta(int codusu, int orden, int idgrupo, string nombre = null,
            consulta.ETipoConsulta tipoconsulta = consulta.ETipoConsulta.Normal, int? idCuadroMandos = null, string objetivo = null, int? periodo = null)
        {
            // Creates and stores a query for the current gestor type. An empty name becomes
            // "[Nueva]", and an All tab gets its name and date field from the module.
            if (string.IsNullOrEmpty(nombre))
                nombre = "[Nueva]";
            consulta objConsulta = new consulta();
            objConsulta.idtipogestor = IdTipoGestor;
            objConsulta.idgrupo = idgrupo;
            objConsulta.nombre = nombre;
            objConsulta.Codusu = codusu;
            objConsulta.fechaconsulta = DateTime.Now;
            objConsulta.tipoconsulta = (int)tipoconsulta;
            if (tipoconsulta == consulta.ETipoConsulta.Pestaña_Todos)
                EstablecerConsultaTodosDelDia(ref objConsulta);
            // Date filters are kept (mantenerFecha 1) for gestor types that use the cache, except
            // time-report tabs. The second ActualizarFiltroFecha overload saves dates only when
            // this is 1.
            if (esGestorConCache(IdTipoGestor) && tipoconsulta != consulta.ETipoConsulta.Pestaña_TR)
                objConsulta.mantenerFecha = 1;
            else
                objConsulta.mantenerFecha = 0;
            objConsulta.idCuadroMandos = idCuadroMandos;
            objConsulta.ObjetivoConsulta = objetivo;
            objConsulta.periodo = periodo;

            // The service returns the new id. SalvarOrden and ConfigurarColumnasPorDefecto both
            // look the query up by this id, so they must run after creation.
            objConsulta.idconsulta = ServicioGestorConsultas.crearConsulta(instancia, objConsulta);
            objConsulta.orden = orden;

            SalvarOrden(objConsulta.idconsulta, orden, codusu);
            ConfigurarColumnasPorDefecto(objConsulta.idconsulta, codusu, idgrupo);
            return objConsulta;
        }
        public static void EstablecerConsultaTodosDelDia(ref consulta objConsulta)
		{
			// The module is idtipogestor minus 1. Each listed module gets a fixed name and date
			// field, and some also get period 10.
			switch ((ModulosControl)(objConsulta.idtipogestor - 1))
			{
				case ModulosControl.Historial:
					objConsulta.nombre = "Historial";
					objConsulta.campoFecha = "dfechaact";
					break;
				case ModulosControl.Oportunidades:
					objConsulta.nombre = "Oportunidades";
					objConsulta.campoFecha = "fechaseguimiento";
					break;
				case ModulosControl.AtencionCliente:
					objConsulta.nombre = "Tareas";
					objConsulta.campoFecha = "fechaseguimiento";
					break;
				case ModulosControl.Obligaciones:
					objConsulta.nombre = "Obligaciones";
					objConsulta.campoFecha = "fecha";
					break;
				case ModulosControl.PrevisionCobros:
					objConsulta.nombre = "Cobros";
					objConsulta.campoFecha = "fechagasing";
					objConsulta.periodo = 10;	//esto sirve para coger aux.dia del dia de la solicitud
					break;
				case ModulosControl.Tratamientos:
					objConsulta.nombre = "Tratamientos";
					objConsulta.campoFecha = "dfechaact";
					objConsulta.periodo = 10;	//esto sirve para coger aux.dia del dia de la solicitud
					break;
				// These modules, and any module not listed, leave the query unchanged.
				case ModulosControl.Cuentas:
				case ModulosControl.Vencimientos:
					break;
			}
		}
        public void ActualizarFiltroFecha(int idConsuulta, DateTime desde, DateTime hasta, DateTime desde2, DateTime hasta2)
        {
            // Sets both date ranges and clears desestimarAnno whatever the value of mantenerFecha,
            // then saves the query.
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idConsuulta, null);
            objConsulta.desde = desde;
            objConsulta.hasta = hasta;
            objConsulta.desde2 = desde2;
            objConsulta.hasta2 = hasta2;
            objConsulta.desestimarAnno = 0;
            SalvarConsulta(objConsulta);
        }
        public consulta ActualizarFiltroFecha(int idConsuulta, string filtro, DateTime desde, DateTime hasta, bool desestimarAnno)
        {
            // Always stores the date field name. The range and the year flag are stored only when
            // mantenerFecha is 1, otherwise the stored dates stay as they are.
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idConsuulta, null);
            objConsulta.campoFecha = filtro;
            if (objConsulta.mantenerFecha == 1)
            {
                objConsulta.desde = desde;
                objConsulta.hasta = hasta;
                objConsulta.desestimarAnno = desestimarAnno ? 1 : 0;
            }
            SalvarConsulta(objConsulta);
            return objConsulta;
        }
        public void ActualizarBasesDatos(int idConsuulta, string bases)
        {
            // Stores the database config string as given, with no parsing or checks.
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idConsuulta, null);
            objConsulta.basedatos = bases;
            SalvarConsulta(objConsulta);
        }
        public void SalvarOperacion(int idConsulta, int operacion)
        {
            // The stored value is later read by ObtenerOperacion, where 1 means OR and any other
            // value means AND.
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idConsulta, null);
            objConsulta.operacion = operacion;
            SalvarConsulta(objConsulta);
        }
        public void SalvarOrden(int idConsulta, int orden, int codUsu)
        {
            // Saves the order and keeps the current folder. If the query is not found, it does
            // nothing.
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idConsulta, codUsu);

            if (objConsulta == null)
                return;
            SalvarConsultaUsuario(objConsulta.guidConsulta, idConsulta, codUsu, orden, objConsulta.idcarpeta);
        }
        public void SalvarCarpeta(int idConsulta, int codUsu, int idCarpeta)
        {
            // Saves the folder and keeps the query's current order.
            Modelo.Entidades.consulta objConsulta = BuscarConsulta(idConsulta, codUsu);
            SalvarConsultaUsuario(objConsulta.guidConsulta, idConsulta, codUsu, objConsulta.orden, idCarpeta);

        }
        private void SalvarConsultaUsuario(string guidConsulta, int idConsulta, int codUsu, int orden, int? idCarpeta)
        {
            //Antes de guardar comprobamos si existe el registro
            if (ServicioGestorConsultas.buscarConsultaUsuario(instancia, idConsulta, guidConsulta, codUsu) != null)
                ServicioGestorConsultas.actualizarConsultaUsuario(instancia, idConsulta, guidConsulta, codUsu, orden, idCarpeta);
            else
                ServicioGestorConsultas.crearConsultaUsuario(instancia, idConsulta, guidConsulta, codUsu, orden, idCarpeta);
        }
        public string ObtenerOperacion(int operacion)
        {
            // Returns a connector padded with spaces so it can sit between two conditions. Only 1
            // gives OR, and every other value gives AND.
            if (operacion == 1)
                return " OR ";
            else
                return " AND ";
        }
    }
}
