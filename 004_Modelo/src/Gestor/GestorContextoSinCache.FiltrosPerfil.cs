/*
 * Tracks, per query id, the active profile filters (keyed by filter name) and merges their SQL
 * into one row-filter string, adjusting each filter for multi-choice columns, empty values and
 * negation. It also builds the filter-button list for a query. It loads the buttons from the
 * service and computes database and company activation. It relabels or drops profile and
 * personalization filters from their field settings, creating multiple-choice filter records as
 * needed, then removes buttons hidden by level, visibility, metadata or database relations. Other
 * helpers resolve per-group database lists (cached), key fields and key values. SalvarFiltroPerfil
 * and obtenerRowFilterPerfil both reassign the shared listaFiltrosPerfil field to the current
 * query's inner dictionary.
 */
using DevExpress.Data.Utils;
using DevExpress.DataAccess.Sql;
using DevExpress.Utils.Menu;
using DevExpress.Web;
using DevExpress.Web.Data;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.VisualBasic;
using Modelo.Configuracion;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Servicios;
using Modelo.Servicios.ServicioPerfil;
using Modelo.Servicios.ServicioPerso;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Compilation;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using ServicioPerso = Modelo.Servicios.ServicioPerso.ServicioPerso;




namespace Modelo.Gestor
{
    public partial class GestorContextoSinCache
    {
        /// <summary>
        /// Creates a filtromultiple record only when the service finds none for filtro.idfiltro; an
        /// existing record is left as it is. A null filtro does nothing, and any exception is
        /// logged and not rethrown.
        /// </summary>
        public void salvarFiltroMultiplePerso(filtro filtro, string nomColumnaPerfil , string campoId)
        {
            if (filtro != null)
            {
                try
                {
                    filtromultiple filM = ServicioGestorConsultas .buscarFiltroMultiple(instancia , filtro.idfiltro);

                    if (filM == null)
                    {
                        filM = new filtromultiple();
                        filM.idfiltro = filtro.idfiltro;
                        // Column spec is the filter text plus a fixed value column and width, e.g.
                        // texto "Color" gives "Color|valor|300".
                        filM.columnas = String.Format("{0}|valor|300", filtro.texto);
                        // The record's campoId receives the column name (nomColumnaPerfil), while
                        // the campoId argument goes into the SQL below.
                        filM.campoId = nomColumnaPerfil;
                        // The bracketed instancia/empresa markers are kept literally in the stored
                        // text. Only the field id varies, e.g. campoId "17" gives ... where tabla
                        // = 'PersoCampos' AND campo = '17'.
                        filM.consultaSql = String.Format("select id, tabla, campo, valor from [[instancia]advabousu[empresa]].dbo.combovalores where tabla = '{0}' AND campo = '{1}'", 
                                                     "PersoCampos" , campoId);

                        filM.campoBusqueda = "";
                        filM.nombreBusqueda = "";
                        filM.usarTablaComun = 0;
                        filM.usarCodigo = 1;
                        filM.incluirFiltro = 0;
                        filM.consultaTablaAparte = "";

                        ServicioGestorConsultas.crearFiltroMultiple(instancia, filM);
                    }  

                }
                catch (Exception ex)
                {
                    LogManager.RecordError("Error al crear un filtro múltiple de perfil: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Returns filtro.nombre as a column reference, bracketed when it is all numeric so it can
        /// be used as a column name. For example "12" becomes "[12]" and "edad" stays "edad". A
        /// null filtro returns null.
        /// </summary>
        public string getNomColumnaPerfil(filtro filtro ,campoPerfil campo)
        {
            int i = 0;
            if (filtro != null)
            {
                string campoDis = filtro.nombre;
                try
                {
                    // Any string int.TryParse accepts is bracketed, so "-5" also becomes "[-5]".
                    if (int.TryParse(campoDis, out i))
                        campoDis = string.Format("[{0}]", campoDis);
                    


                    return campoDis;
                }
                catch (Exception ex)
                {
                    LogManager.RecordError("Error al obtener el nombre de la columna de perfil: " + ex );
                }
            }
            return null;
        }

         /// <summary>
         /// Same as getNomColumnaPerfil, except that for a multi-choice combo field the name is
         /// first swapped for servPerso.getNombreComboMultiple(campo). The bracket check then
         /// applies to that swapped name. Errors are logged and null is returned.
         /// </summary>
         public string getNomColumnaPerso(filtro filtro, persoCampos campo)
        {
            int i = 0;
            if (filtro != null)
            {
                string campoDis = filtro.nombre;
                try
                {
                    if (servPerso.esCampoComboMultiple(campo))
                        campoDis = servPerso.getNombreComboMultiple(campo);
                    
                    if (int.TryParse(campoDis, out i))
                        campoDis = string.Format("[{0}]", campoDis);
                    


                    return campoDis;
                }
                catch (Exception ex)
                {
                    LogManager.RecordError("Error al obtener el nombre de la columna de perso: " + ex );
                }
            }
            return null;
        }

        /// <summary>
        /// Shortcut that stores into the query id 0 slot, the same slot the parameterless
        /// obtenerRowFilterPerfil reads.
        /// </summary>
        public void SalvarFiltroPerfil(string parteConsulta, filtro filtro)
        {
            SalvarFiltroPerfil(parteConsulta, filtro, null, 0, 0);
        }

        /// <summary>
        /// The inner dictionary for idConsulta is created even when filtro is null or not a profile
        /// filter, so existeFiltroPerfil(idConsulta) becomes true after any call. Only the filter's
        /// own fields are used later when the SQL is built.
        /// </summary>
        public void SalvarFiltroPerfil(string parteConsulta, filtro filtro, bool? negacion, int incluirVacios, int idConsulta)
        {
            // Comprobar si existe la key idConsulta. 
            if (!diccionarioListaFiltroPerfil.ContainsKey(idConsulta))
                diccionarioListaFiltroPerfil.Add(idConsulta, new Dictionary<string, filtro>());

            // The shared field now points at the same dictionary object as the entry, so the add
            // and remove below change the stored entry directly.
            listaFiltrosPerfil = diccionarioListaFiltroPerfil[idConsulta];

            if (filtro != null && esFiltroPerfil(filtro))
            {
                // An empty query part clears the filter of that name; a non-empty one stores the
                // filter. The text of parteConsulta itself is not kept; the filter's consultaSql
                // is used later.
                if (Conversores.Cadenas.strVacio(parteConsulta))
                {
                    if (listaFiltrosPerfil.ContainsKey(filtro.nombre))
                        listaFiltrosPerfil.Remove(filtro.nombre) ;

                }
                else
                {
                    // Keyed by filtro.nombre, so each query holds at most one filter per name and
                    // a later save replaces the earlier one.
                    if (listaFiltrosPerfil.ContainsKey(filtro.nombre))
                        listaFiltrosPerfil[filtro.nombre] = filtro;
                    else
                        listaFiltrosPerfil.Add(filtro.nombre, filtro);
                }

            }
            diccionarioListaFiltroPerfil[idConsulta] = listaFiltrosPerfil;
        }


        /// <summary>
        /// Dependiendo de si pertenece a perfil o a personalización, se adapta la consulta pq la información de la tabla de personalizacion o de perfiles 
        /// se encuentra en la misma tabla y se filtra por idfiltro
        /// Perso puede contener consultas múltiples que necesitan el campo valor de la tabla Combovalores
        /// </summary>
        /// <param name="filtro"></param>
        /// <returns></returns>
        private string AdaptarConsultaPerfil(filtro filtro)
        {
            // Steps run in a fixed order: comboMulti column replacement, then the empty-value
            // clause, then negation. For example, with nombre "12" and campo "[12]", "comboMulti12
            // = 'x'" becomes "[12] = 'x'". A null consultaSql skips the replacement.
            string consulta = filtro.consultaSql;
            string nomCampoMulti = "comboMulti" + filtro.nombre;
            if (consulta?.Contains(nomCampoMulti) ?? false)
                consulta = consulta.Replace(nomCampoMulti, filtro.campo);

            if (filtro.incluirVacios != 0)
            {
                // This builds on the adapted query, so the comboMulti replacement made above is
                // carried into this result.
                consulta = incluirValoresVacios(consulta, filtro, filtro.incluirVacios);
            }

            // Negation is applied last, so NOT also covers the empty-value OR. For example, "a =
            // 1" with incluirVacios 1 and negacion true becomes NOT ( ( (a = 1) OR (a is null or a
            // = '') ) ), spacing aside.
            if (filtro.negacion != null && (bool)filtro.negacion)
            {
                consulta = String.Format("NOT ({0})", consulta);
            }

            return consulta;
        }

        /// <summary>
        /// incluirVacios 1 ORs in rows whose column is null (or '' for non-date buttons). -1 ORs in
        /// rows whose column is not null (and not '' for non-date buttons). Any other value returns
        /// sqlBase unchanged.
        /// </summary>
        private string incluirValoresVacios(string sqlBase, filtro filtro, int incluirVacios)
        {
            string sqlVacios = null;


            string campo = filtro.campo;
            if (incluirVacios == 1)
            {
                sqlVacios = String.Format(" {0} is null", campo);
                // Date columns are only tested for null, because comparing them with '' is
                // skipped.
                if (filtro.SubTipoBoton != TipoBoton.Fecha)
                    sqlVacios = String.Format(" {0} or {1} = '' ", sqlVacios, campo);

            }
            else if (incluirVacios == -1)
            {
                sqlVacios = String.Format(" {0} is not null", campo);
                if (filtro.SubTipoBoton != TipoBoton.Fecha)
                    sqlVacios = String.Format(" {0} and {1} <> '' ", sqlVacios, campo);

            }
            if (sqlVacios != null)
                sqlVacios = String.Format("({0})", sqlVacios);

            // The base condition and the empty-value clause are combined with OR and wrapped in
            // parentheses as one unit, e.g. " ( (a = 1) OR ( a is null or a = '' ) ) ".
            if (sqlVacios != null)
                return String.Format(" ( ({0}) OR {1} ) ", sqlBase, sqlVacios);

            return sqlBase;
        }

        /// <summary>
        /// Devuelve el rowfilter con todos los filtros de perfil concatenados mediante el operador ' AND '
        /// </summary>
        /// <returns></returns>
        public string obtenerRowFilterPerfil()
        {
            return obtenerRowFilterPerfil(" AND ", 0);
        }

        /// <summary>
        /// Returns null when the query has no dictionary or no stored filter has a non-empty
        /// consultaSql. Otherwise each adapted query is bracketed and joined in dictionary order.
        /// For example "x=1" and "y=2" with " AND " give "(x=1)  AND  (y=2)" (the format adds a
        /// space on each side of the operator).
        /// </summary>
        public string obtenerRowFilterPerfil(string operador, int idConsulta)
        {
            if (diccionarioListaFiltroPerfil.ContainsKey(idConsulta))
                listaFiltrosPerfil = diccionarioListaFiltroPerfil[idConsulta];
            else
                return null;

            string rowFilter = null;
            foreach (var kv in listaFiltrosPerfil)
            {
                filtro filtro = kv.Value;

                // Filters without SQL are skipped without affecting the join, so the first filter
                // with SQL starts the string.
                if (!Conversores.Cadenas.strVacio(filtro.consultaSql))
                {
                    string consulta = AdaptarConsultaPerfil(filtro);

                    if (rowFilter == null)
                        rowFilter = String.Format("({0})", consulta);
                    else
                        rowFilter = String.Format(rowFilter + " {0} ({1})", operador, consulta);
                }
            }

            return rowFilter;
        }

        /// <summary>
        /// True once SalvarFiltroPerfil has run for the id, even if every filter was later removed.
        /// </summary>
        public bool existeFiltroPerfil(int idConsulta)
        {
            return diccionarioListaFiltroPerfil.ContainsKey(idConsulta);
        }

        /// <summary>
        /// Button lists are loaded from the service, activated for database and company, pruned of
        /// profile/perso filters the manager does not support, then relabelled or hidden by field
        /// settings. Other types load date filters. Both paths then pass the visibility rules and
        /// get initial labels.
        /// </summary>
        public List<filtro> ListarFiltrosPorTipo(int idConsulta, int idGrupo, TipoFiltro tipo, NivelFiltro nivelFiltro)
        {
            List<filtro> filtros;
            if (tipo == TipoFiltro.Boton)
            {
                filtros = ServicioGestorConsultas .obtenerListaFiltrosPorConsulta(instancia, IdTipoGestor, idConsulta, idGrupo, Codusu);
                ActivarFiltroBD(idConsulta, idGrupo, filtros);
                ActivarFiltroEmpresa(idConsulta, filtros);
                // Computed before the removals: OcultarFiltros runs when either profiles are
                // available or the manager type supports perso.
                var excluirPerfil = PerfilDisponible || ServicioPerso.esGestorConPerso(IdTipoGestor);
                if (!PerfilDisponible)
                    filtros.RemoveAll(x => esFiltroPerfil(x)); 
                if (!ServicioPerso.esGestorConPerso(IdTipoGestor))
                    filtros.RemoveAll(x => esFiltroPerso(x));


                if (excluirPerfil)
                    OcultarFiltros(filtros);
            }
            else
            {
                filtros = ServicioGestorConsultas.obtenerListaFechas(instancia, IdTipoGestor, Codusu);
            }

            filtros = ObtenerBotonesVisibles(filtros, idConsulta, idGrupo, nivelFiltro);

            ColocarEtiquetasIni(instancia, numEmpresa, filtros);
            if (tipo == TipoFiltro.Boton)
            {
                // Null texto is sorted as an empty string; ties on orden are broken by trimmed
                // text.
                return filtros.OrderBy(x => x.orden).ThenBy(x => (x.texto ?? "").Trim()).ToList(); //Ordenar igual que win

            }
            else
            {
                // Default date filters are added after visibility filtering and labelling, so they
                // skip ObtenerBotonesVisibles and ColocarEtiquetasIni.
                if (tipo == TipoFiltro.Fecha && filtros.Count == 0)
                    filtros = ObtenerFiltrosFechaPorDefecto();

                return filtros;
            }

        }

        /// <summary>
        /// Matches each profile filter to a profile field by id, and each perso filter to a perso
        /// field by an id built from GetIDBasePerso() and campo.id. Visible fields relabel the
        /// filter: subtype, text and column. Multi-choice ones also get their multiple-filter
        /// record. Fields with visualizar null or 0 mark the filter for removal. Filters with no
        /// matching field are left unchanged. Nothing happens when both field lists are empty or
        /// null.
        /// </summary>
        public void OcultarFiltros(List<filtro> filtros)
        {

            var camposPerfil = servPerfil .obtenerListaCamposPerfil(instancia, numEmpresa , false);


            var camposPerso = servPerso.ObtenerCamposFromModulo(instancia, numEmpresa, IdTipoGestor, true, false, null);


            if ((camposPerfil != null && camposPerfil.Count > 0) || (camposPerso != null && camposPerso.Count > 0))
            {
                List<filtro> filtrosOcultar = new List<filtro>();
                foreach (var filtro in filtros)
                {
                    if (esFiltroPerfil(filtro))
                    {
                        foreach (var campo in camposPerfil)
                        {
                            // Profile filter names hold the field id as text, so the match is a
                            // string comparison with campo.id.
                            if (filtro.nombre == Convert.ToString(campo.id))
                            {
                                if ((campo.visualizar ?? 0) > 0)
                                {
                                    filtro.subTipo = (int)getTipoBotonCampoPerfil(campo);
                                    filtro.texto = campo.etiqueta;
                                    filtro.campo = getNomColumnaPerfil(filtro, campo);

                                    if (filtro.subTipo == (int)TipoBoton.Multiple)
                                    {
                                        // The column name passed is the comboMulti placeholder
                                        // that AdaptarConsultaPerfil later replaces with
                                        // filtro.campo.
                                        salvarFiltroMultiplePerfil(filtro, "comboMulti" + filtro.nombre);
                                    }


                                }
                                else
                                    filtrosOcultar.Add(filtro);

                                // Stops at the first matching field, so a duplicate field id after
                                // it is ignored.
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (esFiltroPerso(filtro))
                        {
                            foreach (var campo in camposPerso)
                            {
                                if (filtro.nombre == Convert.ToString(GetIDBasePerso() + campo.id))
                                {
                                    if ((campo.visualizar ?? 0) > 0)
                                    {
                                        filtro.subTipo = (int)getTipoBotonCampoPerso(campo);
                                        filtro.texto = campo.etiqueta;
                                        // Perso filters use that combined id as the column name
                                        // directly, without getNomColumnaPerso's bracketing.
                                        filtro.campo = Convert.ToString(GetIDBasePerso() + campo.id);

                                        if (filtro.subTipo == (int)TipoBoton.Multiple)
                                        {                                            
                                            salvarFiltroMultiplePerso(filtro, filtro.campo,campo.id.ToString());
                                        }


                                    }
                                    else
                                        filtrosOcultar.Add(filtro);

                                    break;
                                }
                            }
                        }
                    }
                }

                // Removal happens after the loop because removing from filtros while enumerating
                // it with foreach would throw.
                if (filtrosOcultar.Count > 0)
                {
                    //Eliminar los filtros que estén configurados para no mostrarse en el perfil.
                    foreach (var filtro in filtrosOcultar)
                    {
                        filtros.Remove(filtro);
                    }
                }
            }
        }

        /// <summary>
        /// A database-type button counts as active when the query uses a different number of
        /// databases than the group offers. For example, 2 of 5 gives true. A query with no
        /// database list gets the full list back and so is inactive. Both lists are reloaded for
        /// each such button.
        /// </summary>
        private void ActivarFiltroBD(int idConsulta, int idGrupo, List<filtro> filtros)
        {
            foreach (filtro filtro in filtros)
            {
                if (filtro.SubTipoBoton == TipoBoton.BaseDatos)
                {
                    var arrbaseDatosDeConsulta = ObtenerBasesDatosPorConsulta(idConsulta, idGrupo);
                    var arrTotalBaseDatos = ListarBasesDatos(idGrupo);

                    filtro.activado = arrbaseDatosDeConsulta.Count != arrTotalBaseDatos.Count;
                    filtro.campo = "bases";
                    filtro.consultaSql = CosultaBD(arrbaseDatosDeConsulta);
                }
            }
        }

        

        /// <summary>
        /// Leaves every button untouched when the query is not found. A company button is active
        /// when the query's empresas string is non-empty and differs from the current company
        /// number. For example, "3" while numEmpresa is 3 gives false.
        /// </summary>
        private void ActivarFiltroEmpresa(int idConsulta, List<filtro> filtros)
        {
            consulta c = BuscarConsulta(idConsulta);
            if (c == null)
                return;
            
            foreach (filtro filtro in filtros)
            {
                if (filtro.SubTipoBoton == TipoBoton.Empresa)
                {
                    filtro.activado = !string.IsNullOrEmpty(c.empresas) && c.empresas != numEmpresa.ToString();
                    filtro.campo = "empresa";
                    filtro.consultaSql = CosultaEmpresa(c.empresas);
                   
                }
            }
        }


        /// <summary>
        /// Selecciona qué filtros no deben mostrarse en el cuadro de Filtros, porque no contienen campos que pertenezcan a las bases de datos implicadas en la consulta
        /// </summary>
        /// <param name="filtros"></param>
        /// <param name="idconsulta"></param>
        /// <param name="idgrupo"></param>
        public List<filtro> ObtenerBotonesVisibles(List<filtro> filtros, int idconsulta, int idgrupo, NivelFiltro nivelFiltro)
        {
             // Buttons that are activated but hidden are forced visible and a config record with
             // verfiltro 1 is saved. This happens before the level and metadata checks, so it is
             // stored even for buttons those checks then drop.
             List<filtro> filtrosAMostrar = new List<filtro>();
            bool quitarFiltro = false;
            List<filtro> filtrosABorrar = ListarFiltrosOcultos(idconsulta, idgrupo);
          foreach (filtro filtro in filtros)
            {
                if (filtro .activado && !filtro .visible)
                {
                    //Modificar el visible
                    filtro.visible = true;
                    filtroconfig filtroc = new filtroconfig();
                    filtroc.idfiltro = filtro.idfiltro;
                    filtroc.Codusu = Codusu;
                    filtroc.verfiltro = 1;
                    filtroc.orden = (int)filtro.orden;
                    ServicioGestorConsultas.crearBotonConfig(instancia, filtroc);
                 
                }

                if (!(nivelFiltro == NivelFiltro.Todos || filtro.nivelFiltro == nivelFiltro) ||
                    !filtro.visible || (!string.IsNullOrEmpty(filtro.campoVisualizacion) && !ObtenerVisibilidad(filtro.campoVisualizacion)))
                    continue;

                    

                foreach (filtro fil in filtrosABorrar)
                {
                    if (filtro.idfiltro == fil.idfiltro)
                    {
                        quitarFiltro = true;
                        break;
                    }
                }

                if (!quitarFiltro)
                    filtrosAMostrar.Add(filtro);

                // Reset for the next button so one match does not drop the following buttons.
                quitarFiltro = false;
            }
            return filtrosAMostrar;
        }
       
        /// <summary>
        /// Resolves the query's active database ids for the group and delegates. A missing query
        /// yields no ids and therefore no hidden filters.
        /// </summary>
        public List<filtro> ListarFiltrosOcultos(int idConsulta, int idgrupo)
        {
            var arrBaseDatosActivas = ObtenerIdsBasesDatos(idConsulta, idgrupo);
            return ListarFiltrosOcultos(arrBaseDatosActivas, idgrupo);
        }
			
			
		/// <summary>
		/// Builds one condition requiring every active database id to appear in the filter's
		/// basedatosfiltro rows, joined with "and". For example, ids 3 and 7 give "( 3 in (select
		/// ...)) and ( 7 in (select ...))". The service returns the matching filters. With no ids
		/// the list is empty.
		/// </summary>
		public List<filtro> ListarFiltrosOcultos(List<int> listaBaseDatosActivas, int idgrupo)
        {
            List<filtro> filtrosAEliminar = new List<filtro>();
            if (listaBaseDatosActivas != null && listaBaseDatosActivas.Count > 0)
            {
                Dictionary<int, int> dictionaryBDFiltro = new Dictionary<int, int>();
                Dictionary<int, filtro> dictionaryFiltro = new Dictionary<int, filtro>();
                string SqlRelacionarBDFiltrosDeGrupo = "";
                string SqlRelacionarBDFiltro = "( {0} in (select idbasedatos from basedatosfiltro where filtro.idfiltro = basedatosfiltro.idfiltro))";
                foreach (var idbasedatos in listaBaseDatosActivas)
                {
                    var sqlFiltroBD = String.Format(SqlRelacionarBDFiltro, idbasedatos);
                    SqlRelacionarBDFiltrosDeGrupo = SqlRelacionarBDFiltrosDeGrupo + ((SqlRelacionarBDFiltrosDeGrupo != "") ? " and " : "") + sqlFiltroBD;
                }
                filtrosAEliminar = ServicioGestorConsultas .obtenerFiltrosPorBD(instancia , SqlRelacionarBDFiltrosDeGrupo);
            }
            return filtrosAEliminar;

        }

        /// <summary>
        /// The date check runs first, so a field that is both a date and a multi-choice combo maps
        /// to Fecha. Anything else maps to Texto.
        /// </summary>
        public TipoBoton getTipoBotonCampoPerfil(campoPerfil campo)
        {
           if (servPerfil.esCampoFecha(campo))
                return TipoBoton.Fecha;
           else if (servPerfil.esCampoComboMultiple(campo))
                return TipoBoton.Multiple;
           else
                return TipoBoton.Texto;
        }

        /// <summary>
        /// Same precedence for perso fields: date, then multi-choice combo, then text.
        /// </summary>
        public TipoBoton getTipoBotonCampoPerso(persoCampos campo)
        {
           if (servPerso.esCampoFecha(campo))
                return TipoBoton.Fecha;
           else if (servPerso.esCampoComboMultiple(campo))
                return TipoBoton.Multiple;
           else
                return TipoBoton.Texto;
        }

        /// <summary>
        /// Only the AtencionCliente module has a default id list. Ids that BuscarFiltro cannot find
        /// are skipped, and every other module gets an empty list.
        /// </summary>
        private List<filtro> ObtenerFiltrosFechaPorDefecto()
        {

            ModulosControl modulo = (ModulosControl)(IdTipoGestor - 1); // Se resta 1 porque tiene un comportamiento extraño el tipogestor en C#
            List<filtro> arrFiltros = new List<filtro>();

            List<Int32> arrEtiquetas = null;

            switch (modulo)
            {
                case ModulosControl.AtencionCliente:
                    arrEtiquetas = new List<Int32>() { 3526, 3681, 3527, 3625 };
                    break;
            }

            if (arrEtiquetas != null)
            {
                foreach (Int32 id in arrEtiquetas)
                {
                    filtro f = BuscarFiltro(id);

                    if (f != null)
                        arrFiltros.Add(f);
                }
            }

            return arrFiltros;
        }

         /// <summary>
         /// Caches the service result per id, including a null result, so a missing group is not
         /// looked up again.
         /// </summary>
         public grupogestor BuscarGrupo(int id)
        {
            if (!CacheGrupos.ContainsKey(id))
            {
                grupogestor grupo = ServicioGestorConsultas.buscarGrupo(instancia, id);
                CacheGrupos.Add(id, grupo);
            }
            return CacheGrupos[id];
        }
         /// <summary>
         /// Loaded lazily once. A null service result is not cached, so the next call retries the
         /// lookup.
         /// </summary>
         public tipogestor ObtenerTipoGestor()
         {
             if (objTipoGestor == null)
                 objTipoGestor = ServicioGestorConsultas.buscarTipoGestor(instancia, IdTipoGestor);
             return objTipoGestor;
         }
        /// <summary>
        /// Returns a new list holding the groups whose idgrupo is in the id set for Datos or
        /// Informes. Any other subtipo yields an empty list.
        /// </summary>
        public static List<grupogestor> FiltrarPorSubtipo(List<grupogestor> lista, SubtipoModulosControl subtipo)
        {
            List<grupogestor> retorno = new List<grupogestor>();
            switch (subtipo)
            {
                case SubtipoModulosControl.Datos:
                    retorno = lista.Where(x => IDGRUPOS_TIMEREPORT_DATOS.Contains(x.idgrupo)).ToList();
                    break;
                case SubtipoModulosControl.Informes:
                    retorno = lista.Where(x => IDGRUPOS_TIMEREPORT_INFORMES.Contains(x.idgrupo)).ToList();
                    break;
            }
            return retorno;
        }
        public bool ObtenerVisibilidad(string campo)
        {
            return ObtenerVisibilidad(instancia, numEmpresa , operador , campo , Codusu); 
        }
        /// <summary>
        /// If the metadata lookup throws, the error is logged and the field is treated as visible.
        /// </summary>
        public static bool ObtenerVisibilidad (string instancia, int numEmpresa, Operador operador, string campo, int? codusu)
        {
            bool visible;
            try
            {
                visible = Modelo.Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, campo, operador, codusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                visible = true;
            }
            return visible;
        }
        /// <summary>
        /// Exact, case-sensitive name match; any other string returns null.
        /// </summary>
        private static Configuracion.ObtenerConfiguracion.version? Version(string campo)
        {
            switch (campo)
            {
                case "abogados": return ObtenerConfiguracion.version.abogados;
                case "procuradores": return ObtenerConfiguracion.version.procuradores;
                case "asesores": return ObtenerConfiguracion.version.asesores;
                case "CRMgenerico": return ObtenerConfiguracion.version.CRMgenerico;
                case "CRMconsulting": return ObtenerConfiguracion.version.CRMconsulting;
                case "CRMingenieros": return ObtenerConfiguracion.version.CRMingenieros;
                case "CRMarquitectos": return ObtenerConfiguracion.version.CRMarquitectos;
                case "CRMclinicas": return ObtenerConfiguracion.version.CRMclinicas;
                case "CRMONG": return ObtenerConfiguracion.version.CRMONG;
                case "CRMResidencias": return ObtenerConfiguracion.version.CRMResidencias;
                default: return null;
            }
        }
        /// <summary>
        /// An empty tabla is allowed. Only CRM managers are checked, using the same minus-one
        /// offset as ObtenerFiltrosFechaPorDefecto. There tabla must be numeric, because int.Parse
        /// throws otherwise. Listed database ids return the operator's history flag; any other id
        /// is allowed.
        /// </summary>
        private static bool obtenerPermisoBDOperador(int tipogestor, string tabla, Operador Operador )
        {
            if (string.IsNullOrEmpty(tabla))
                return true;
            else if (tipogestor - 1 == (int)TipoModulo.CRM) // Se resta 1 porque tiene un comportamiento extraño el tipogestor en C#
                switch (int.Parse(tabla))
                {
                    case (int)Facturacion.bases_datos.Clientes:
                        return Operador.bMostrarHistorialCli;
                    case (int)Facturacion.bases_datos.Trabajadores:
                        return Operador.bMostrarHistorialTrab;
                    case (int)Facturacion.bases_datos.ClientesPotenciales:
                        return Operador.bMostrarHistorialCliPot;
                    case (int)Facturacion.bases_datos.Terceros:
                        return Operador.bMostrarHistorialTer;
                    case (int)Facturacion.bases_datos.Paciente:
                        return Operador.bMostrarHistorialPac;
                    case (int)Facturacion.bases_datos.Alumnos:
                        return Operador.bMostrarHistorialAlum;
                    case (int)Facturacion.bases_datos.comerciales:
                        return Operador.bMostrarHistorialCom;
                    case (int)Facturacion.bases_datos.mantenimiento:
                        return Operador.bMostrarHistorialMas;
                    case (int)Facturacion.bases_datos.mutualistas:
                        return Operador.bMostrarHistorialMut;
                    case (int)Facturacion.bases_datos.proveedores:
                        return Operador.bMostrarHistorialProv;
                    case (int)Facturacion.bases_datos.voluntarios:
                        return Operador.bMostrarHistorialVol;
                    case (int)Facturacion.bases_datos.financiadores:
                        return Operador.bMostrarHistorialFin;
                    case (int)Facturacion.bases_datos.TercerosEdad:
                        return Operador.bMostrarHistorialTerEdad;
                    default:
                        return true;
                }
            return true;
        }
        /// <summary>
        /// Keys come from the group's llaveExp or the database's llaves and are pipe-separated. For
        /// example "A:x|B:y" gives ["A:x", "B:y"]. A null or empty string gives an empty array.
        /// </summary>
        public string[] ObtenerKeyFields(int id, bool porGrupo)
        {
            string strFields = "";

            if (porGrupo)
            {
                grupogestor grupo = BuscarGrupo(id);


                strFields = grupo.llaveExp;
            }
            else
            {
                gestorbasedatos baseDatos = buscarBaseDatos(id);


                strFields = baseDatos.llaves;
            }

            if (string.IsNullOrEmpty(strFields))
                return new string[0];

            return strFields.Split('|');
        }
        /// <summary>
        /// Reads the id after the first 'T' and chooses group lookup when the first character is
        /// 'G'. For example "GT12" gives group 12 and "BT4" gives database 4. No 'T' or a
        /// non-numeric tail leaves id 0, and an empty string throws on campoTabla[0].
        /// </summary>
        public string[] ObtenerLlavesGrupo(string campoTabla)
        {
            int idgrupo = 0;
            int index = campoTabla.IndexOf("T");
            if (index >= 0)
                int.TryParse(campoTabla.Substring(index + 1, campoTabla.Length - index - 1), out idgrupo);

            return ObtenerKeyFields(idgrupo, campoTabla[0] == 'G' ? true : false);
        }
        /// <summary>
        /// The row's Tabla column decides which key fields apply.
        /// </summary>
        public Dictionary<string, string> ObtenerKeyValues(DataRow row)
        {
            var arrKeyfields = ObtenerLlavesGrupo(row["Tabla"].ToString());

            return ObtenerKeyValues( row , arrKeyfields);

        }

        /// <summary>
        /// Keys are the full "label:rest" entries and values come from the row column named by the
        /// part before the colon. Entries without exactly one colon are skipped. A duplicate entry
        /// makes Add throw, as does a row lacking the column.
        /// </summary>
        public Dictionary<string,string> ObtenerKeyValues(DataRow row, string[] llaves)
        {
            var keyValues = new Dictionary<string, string>();

            for (int i = 0; i < llaves.Length; i++)
            {
                string[] keyFieldSplitted = llaves[i].Split(':');

                if (keyFieldSplitted.Length != 2)
                    continue;

                string etiqueta = keyFieldSplitted[0];

                keyValues.Add(llaves [i], row[etiqueta].ToString());
            }
            return keyValues;
        }
        

        /// <summary>
        /// Same parsing as ObtenerLlavesGrupo plus ObtenerKeyValues(row, llaves), but values come
        /// from valores. A missing label throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> ObtenerKeyValues(string campoTabla, Dictionary<string, string> valores)
        {
            int idgrupo = 0;
            int index = campoTabla.IndexOf("T");
            if (index >= 0)
                int.TryParse(campoTabla.Substring(index + 1, campoTabla.Length - index - 1), out idgrupo);

            var keyFields = ObtenerKeyFields(idgrupo, campoTabla[0] == 'G' ? true : false);

            var keyValues = new Dictionary<string, string>();

            for (int i = 0; i < keyFields.Length ; i++)
            {
                string[] keyFieldSplitted = keyFields[i].Split(':');

                if (keyFieldSplitted.Length != 2)
                    continue;

                string etiqueta = keyFieldSplitted[0];

                keyValues.Add(keyFields[i], valores[etiqueta]);
            }

            return keyValues;
        }

        /// <summary>
        /// Each group's list is hidden-filtered and labelled once and then cached, so every later
        /// call returns the same list instance.
        /// </summary>
        public List<gestorbasedatos> ListarBasesDatos(int idgrupo)
        {
            if (!CacheBaseDatosPorGrupo.ContainsKey(idgrupo))
            {
                var baseDatos = ServicioGestorConsultas .obtenerListaBasedatos(instancia , idgrupo);
                baseDatos = OcultarBases(baseDatos);
                ColocarEtiquetasIniBases(baseDatos);
                CacheBaseDatosPorGrupo.Add(idgrupo, baseDatos);
            }
            return CacheBaseDatosPorGrupo[idgrupo];
        }

        /// <summary>
        /// Searches every cached group list first and only then asks the service; a service result
        /// is not added to the cache.
        /// </summary>
        private gestorbasedatos buscarBaseDatos(int idBaseDatos)
        {
            gestorbasedatos base1 = null;
            foreach (KeyValuePair<int, List<gestorbasedatos>> entry in CacheBaseDatosPorGrupo)
            {
                base1 = entry .Value.FirstOrDefault(x => x.id == idBaseDatos);
                if (base1 != null)
                {
                    break;
                }
            }
            if (base1 == null )
                base1 = ServicioGestorConsultas .buscarBasedatos(instancia , idBaseDatos);
            return base1;

        }

        /// <summary>
        /// A missing query gives an empty list, unlike an empty database string, which gives the
        /// group's full list.
        /// </summary>
        public List<gestorbasedatos> ObtenerBasesDatosPorConsulta(int idConsulta, int idgrupo)
        {
            var consulta = ServicioGestorConsultas .buscarConsulta(instancia , idConsulta);
            if (consulta == null)
                return new List<gestorbasedatos>();
            return ObtenerBasesDatosPorConsulta(consulta.basedatos, idgrupo);
        }

        /// <summary>
        /// Accepts "group:ids;group:ids", "group:ids" or plain pipe-separated ids. For example
        /// "1:3|4;2:5" with idgrupo 2 gives "5", then database 5, and "3|4" gives databases 3 and 4
        /// for any group. No entry for the group, or an empty string, returns the full cached group
        /// list. Non-numeric parts make int.Parse throw.
        /// </summary>
        public List<gestorbasedatos> ObtenerBasesDatosPorConsulta(string bases_datos, int idgrupo)
        {
            List<gestorbasedatos> casilla = new List<gestorbasedatos>();
            if (string.IsNullOrEmpty(bases_datos))
                return ListarBasesDatos(idgrupo);

            //Comprobación de q está bien escrito el string
            if (bases_datos.Contains(";"))
            {
                var arrBaseDatos2 = bases_datos.Split(';');

                bool isSaved = false;
                foreach (var basedatosGrupo in arrBaseDatos2)
                {
                    var keyvalue = basedatosGrupo.Split(':');
                    var grupo = int.Parse(keyvalue[0]);
                    if (idgrupo == grupo)
                    {
                        bases_datos = keyvalue[1];
                        isSaved = true;
                        break;
                    }
                }
                if (!isSaved)
                    bases_datos = "";
            }

            if (bases_datos.Contains(":"))
            {
                var arrBaseDatos2 = bases_datos.Split(':');
                var grupo = int.Parse(arrBaseDatos2[0]);
                if (idgrupo == grupo)
                    bases_datos = arrBaseDatos2[1];
                else
                    bases_datos = "";
            }

            if (string.IsNullOrEmpty(bases_datos))
                return ListarBasesDatos(idgrupo);


            var arrBaseDatos = bases_datos.Split('|');
            foreach (var basedatos in arrBaseDatos)
            {
                int idBaseDatos = int.Parse(basedatos);
                gestorbasedatos bd = buscarBaseDatos(idBaseDatos);
                casilla.Add(bd);
            }

            // Unlike the full-list path, this list is built fresh, so it is hidden-filtered and
            // labelled on every call.
            casilla=  OcultarBases(casilla);
            ColocarEtiquetasIniBases(casilla);


            return casilla;
        }

        /// <summary>
        /// A missing query gives an empty id list, which makes ListarFiltrosOcultos hide nothing.
        /// </summary>
        public List<int> ObtenerIdsBasesDatos(int idConsulta, int idgrupo)
        {
            var consulta = ServicioGestorConsultas .buscarConsulta(instancia , idConsulta);
            if (consulta == null)
                return new List<int>();
            return ObtenerIdsBasesDatos(consulta.basedatos, idgrupo);
        }

    
    }
}
