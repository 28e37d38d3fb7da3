/*
 * Builds the SQL that fetches related-table data for the Excel or print export of this form, and
 * manages the list of selected fields and the loading of saved templates. The perso and perfil
 * builders rewrite the ParteFrom of entries in InfoTablasRelacionadas so that each custom or
 * profile field becomes a pivoted column, and they register a matching column in columnasAll.
 * obtenerDatosRelacionados then turns one descriptor into a SELECT filtered by the keys of the
 * main rows in datos, and runs it on the connection of the chosen company.
 * añadirColumnasPersoClientes must run before añadirColumnasPerfilClientes, because the first
 * overwrites ParteFrom while the second appends a join that refers to its alias C.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using static Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer;
using Modelo.Entidades;

#endregion

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public partial class frmExcelplantillas : LorreVik
    {
        /// <summary>
        /// For each related-table descriptor whose Descripcion is one of five known names, replaces
        /// ParteFrom with a FROM joined to Clientes plus the custom-field pivot; other descriptors
        /// are left untouched. Because this assigns rather than appends, any earlier text in
        /// ParteFrom for those tables is discarded.
        /// </summary>
        private void añadirColumnasPersoClientes()
        {
            foreach (var auxExport in InfoTablasRelacionadas)
                switch (auxExport.Descripcion)
                {
                    case "Terceros":
                        // Arguments in order: gestor id used to look up the fields, source table
                        // and its alias, the table name the new columns are registered under, the
                        // infix of the [perso…] column names, and the label prefix.
                        auxExport.ParteFrom = ObtenerConsultaPersoClientes(42, "exclipro", "EC", "terceros", "terceros", "Terceros");
                        break;
                    case "Clientes":
                        auxExport.ParteFrom = ObtenerConsultaPersoClientes(31, "exclipro", "EC", "clientes", "clientes", "Clientes");
                        break;
                    case "Potenciales":
                        auxExport.ParteFrom = ObtenerConsultaPersoClientes(30, "exclipro", "EC", "clipoten", "clientespot", "Potenciales");
                        break;
                    case "Compañias":
                        auxExport.ParteFrom = ObtenerConsultaPersoClientes(44, "expcompanias", "EC", "compañías", "compania", "Compañias");
                        break;
                    case "Alumnos":
                        auxExport.ParteFrom = ObtenerConsultaPersoClientes(39, "expalumnos", "EA", "alumexp", "alumnos", "Alumnos");
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Returns " FROM t A JOIN Clientes C ON A.icodcli = C.icodcli " followed, when fields
        /// exist, by a LEFT JOIN to a derived table with one row per client code and one column per
        /// field. It also adds each field to columnasAll as a side effect. Example: fields 5 and 7
        /// with aliasCampo "clientes" give columns [persoclientes.5] and [persoclientes.7], and
        /// cstr becomes "5,7".
        /// </summary>
        private string ObtenerConsultaPersoClientes(int idGestor, string fromTabla, string fromTablaAlias, string aliasTabla, string aliasCampo, string aliasEtiqueta)
        {
            string datosPerso = $" FROM {fromTabla} {fromTablaAlias} JOIN Clientes C ON {fromTablaAlias}.icodcli = C.icodcli ";
            var camposStr = new List<int>();
            bool hayCamposMulti = false;
            var lista = ServicioPerso.ObtenerCamposFromModulo(instancia, numEmpresa, idGestor, true, false, null);
            // With no custom fields this returns only the FROM and the Clientes join, and the
            // caller assigns it as the whole ParteFrom for that table.
            if (lista.Count > 0)
            {
                // The derived table's codigoPerso is joined to C.icodcli, so custom values are
                // matched by client code whatever the source table is.
                datosPerso += $"LEFT JOIN (select codigoPerso ";
                foreach (var campo in lista)
                {
                    // A single multiple-choice field is enough to add the UNION branch over
                    // PersoValoresMul for the whole query.
                    if (campo.Tipo == Modelo.Servicios.ServicioPerso.ServicioPerso.TipoPersoCampo.Multiple)
                        hayCamposMulti = true;
                    camposStr.Add(campo.id);
                    // The bracketed name is passed both as field and as full name, and the label
                    // becomes e.g. "Clientes.<label> (Perso)". The column belongs to the derived
                    // table, which is why obtenerDatosRelacionados strips a "C." prefix before it.
                    ExcelExport.añadirColumnaPersoCliente(ref columnasAll, aliasTabla, $"[perso{aliasCampo}.{campo.id.ToString()}]", $"[perso{aliasCampo}.{campo.id.ToString()}]", $"{aliasEtiqueta}.{campo.etiqueta} (Perso)", TipoColumna.Texto, null, true);
                    // MIN(CASE …) combined with GROUP BY codigoPerso pivots rows into columns.
                    // When several rows share the same code and field, MIN keeps one value.
                    datosPerso += $", MIN(CASE WHEN tabla.campo = {campo.id.ToString()} THEN tabla.valor END) AS [perso{aliasCampo}.{campo.id.ToString()}] ";
                }
                var cstr = string.Join(",", camposStr.Select(n => n.ToString()).ToArray());

                // Single values come from PersoValores. With multi fields, the UNION adds one row
                // per code and field holding all PersoValoresMul values joined by "; " through FOR
                // XML PATH, with STUFF dropping the first character of that text. Both branches
                // use the full id list, not only the multi fields.
                datosPerso += $" from (select codigo as codigoPerso, idcampo as campo, valor from PersoValores where valor is not null and idcampo in ({cstr}) { (!hayCamposMulti ? "" : $" UNION\r\n\t\t\t\tselect codigo as codigoPerso, idcampo as campo,\r\n\t\t\t\t\tstuff((SELECT '; ' + valor\r\n\t\t\t\t\t\t\tFROM PersoValoresMul t2\r\n\t\t\t\t\t\t\tWHERE t2.codigo = t1.codigo AND t2.idcampo = t1.idcampo AND ISNULL(valor, '') <> '' and idcampo in ({cstr})\r\n\t\t\t\t\t\t\tFOR XML PATH('')),1,1,'') as valor\r\n\t\t\t\tfrom PersoValoresMul t1\r\n\t\t\t\twhere ISNULL(valor, '') <> '' and idcampo in ({cstr})\r\n\t\t\t\tgroup by codigo, idcampo")}) as tabla GROUP BY codigoPerso ) as perso on C.icodcli = codigoPerso";
            }
            return datosPerso;
        }

        /// <summary>
        /// Only the "Alumnos" descriptor gets profile fields. Its join is appended, so it relies on
        /// the FROM and alias C set earlier by añadirColumnasPersoClientes.
        /// </summary>
        private void añadirColumnasPerfilClientes()
        {
            foreach (var auxExport in InfoTablasRelacionadas)
                switch (auxExport.Descripcion)
                {
                    case "Alumnos":
                        auxExport.ParteFrom += ObtenerConsultaPerfilClientes("alumexp", "alumnos", "Alumnos");
                        break;
                    default:
                        break;
                }
        }

        /// <summary>
        /// Same pivot technique over cliValoresPerfil keyed by icodcli, but it emits no FROM of its
        /// own. It returns an empty string when there are no profile fields, so appending it leaves
        /// ParteFrom unchanged.
        /// </summary>
        private string ObtenerConsultaPerfilClientes(string aliasTabla, string aliasCampo, string aliasEtiqueta)
        {
            string datosPerfil = string.Empty;
            var camposStr = new List<int>();
            bool hayCamposMulti = false;
            string constanteComboMultiPerfil = null;
            var lista = ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true);
            if (lista.Count > 0)
            {
                datosPerfil = $" LEFT JOIN (select codigoPerfil ";
                foreach (var campo in lista)
                {
                    if (campo.Tipo == campoPerfil.TipoCampo.SeleccionMultiple)
                    {
                        hayCamposMulti = true;
                        // For multi-select fields, CampoComboValores with the field id removed is
                        // taken as a shared prefix. Only the first non-empty one is kept and
                        // reused for every field. Example: "abc12" for field 12 gives "abc".
                        if (string.IsNullOrEmpty(constanteComboMultiPerfil))
                            constanteComboMultiPerfil = campo.CampoComboValores?
                                .Replace(campo.id.ToString(), "");
                    }
                    camposStr.Add(campo.id);
                    ExcelExport.añadirColumnaPerfilCliente(ref columnasAll, aliasTabla, $"[perfil{aliasCampo}.{campo.id.ToString()}]", $"[perfil{aliasCampo}.{campo.id.ToString()}]", campo.etiqueta, TipoColumna.Texto, null, true, aliasEtiqueta);
                    datosPerfil += $", MIN(CASE WHEN tabla.campo = {campo.id.ToString()} THEN tabla.valor END) AS [perfil{aliasCampo}.{campo.id.ToString()}] ";
                }
                var cstr = string.Join(",", camposStr.Select(n => n.ToString()).ToArray());
                // Quotes prefix plus id for every field, e.g. prefix "abc" and ids 3,4 give
                // 'abc3','abc4', matching how clilistavalores stores campo as text. The query then
                // REPLACEs the prefix out so campo lines up with the numeric ids in the CASE
                // expressions.
                var cstrMulti = (!hayCamposMulti) ? "" : string.Join(",", camposStr
                        .Select(n => ("'" + constanteComboMultiPerfil + n.ToString() + "'"))
                        .ToArray());
                // The multi branch concatenates clilistavalores values per client and field with
                // "; ", like the perso version, and both branches feed the same GROUP BY
                // codigoPerfil pivot joined on C.icodcli.
                datosPerfil += $" from (select icodcli as codigoPerfil, idcampo as campo, valor from cliValoresPerfil where valor is not null and idcampo in ({cstr}) { (!hayCamposMulti ? "" : $" UNION\r\n\t\t\t\t\t\t\tselect icodcli as codigoPerfil, REPLACE(campo, '{constanteComboMultiPerfil}', '') as campo,\r\n\t\t\t\t\t\t\t  stuff((SELECT '; ' + valor\r\n\t\t\t\t\t\t\t\t\t FROM clilistavalores t2\r\n\t\t\t\t\t\t\t\t\t WHERE t2.icodcli = t1.icodcli AND t2.campo = t1.campo AND ISNULL(valor, '') <> '' and campo in ({cstrMulti})\r\n\t\t\t\t\t\t\t\t\t FOR XML PATH('')),1,1,'') as valor\r\n\t\t\t\t\t\t\tfrom clilistavalores t1\r\n\t\t\t\t\t\t\twhere ISNULL(valor, '') <> '' and campo in ({cstrMulti})\r\n\t\t\t\t\t\t\tgroup by icodcli, campo")}) as tabla GROUP BY codigoPerfil ) as perfil on C.icodcli = codigoPerfil";
            }
            return datosPerfil;
        }

        /// <summary>
        /// Case-insensitive substring match on modelo against the search box. Empty text matches
        /// every template because Contains("") is true.
        /// </summary>
        private void AplicarFiltro()
        {
            List<plantilla> plantillasBuscador = new List<plantilla>(plantillas.Where(x => x.modelo.ToLower().Contains(txtbusqueda.Text.ToLower())));
            CargarListaPlantillas(plantillasBuscador);
        }

        /// <summary>
        /// Rebuilds the single-column list view, with a header worded by _origen. Hidden and image
        /// columns are skipped. Each item keeps its Columna in Tag, which GetColumnas reads back in
        /// list order.
        /// </summary>
        private void MostrarCamposSeleccionados(List<ExcelExport.Columna> columnas)
        {
            this.lstcampos.Items.Clear();
            lstcampos.Columns.Clear();
            lstcampos.Columns.Add("Campos a " + (this._origen == OrigenListado.Imprimir ? "imprimir" : "exportar"), lstcampos.Height);

            foreach (var columna in columnas)
            {
                if (!columna.Visible || columna.Tipo == TipoColumna.Image)
                    continue;

                var listSubItem = new ListViewItem(columna.TextoCompleto);
                listSubItem.Tag = columna;
                lstcampos.Items.Add(listSubItem);
            }
        }

        /// <summary>
        /// Returns the list-view columns in displayed order. When incluirCorreosParaMN is set, four
        /// fixed columns go first: the client code and the email, state and date from diremailcli,
        /// all built with the last argument false.
        /// </summary>
        private List<ExcelExport.Columna> GetColumnas(bool incluirCorreosParaMN)
        {
            List<ExcelExport.Columna> resultado = new List<ExcelExport.Columna>();

            if (incluirCorreosParaMN)
            {
                resultado.Add(new ExcelExport.Columna("icodcli", "icodcli", "clientes", TipoColumna.Text, null, null, false));
                resultado.Add(new ExcelExport.Columna("email", "Correo", "diremailcli", TipoColumna.Texto, null, null, false));
                resultado.Add(new ExcelExport.Columna("estado", "Estado Correo", "diremailcli", TipoColumna.Texto, null, null, false));
                resultado.Add(new ExcelExport.Columna("fecha", "Fecha Correo", "diremailcli", TipoColumna.Date, null, null, false));
            }

            foreach (ListViewItem fila in lstcampos.Items)
                resultado.Add(((ExcelExport.Columna)fila.Tag));

            return resultado;
        }

        /// <summary>
        /// Returns null when there is no consultaDatosExtra or no selected extra column of the main
        /// tabla. The regular descriptor for tabla is swapped out for consultaDatosExtra only for
        /// the duration of the query, then restored, so later related queries see the list as
        /// before.
        /// </summary>
        private DataTable obtenerDatosExtra(List<ExcelExport.Columna> columnasExportacion)
        {
            DataTable datosExtra = null;
            if (consultaDatosExtra != null)
            {
                // extra fields is in a different table, want to fetch them like relational info
                List<ExcelExport.Columna> extras = columnasExportacion
                    .Where(x => x.Tabla == tabla)
                    .Where(x => x.DatoExtra).ToList();

                if (extras.Count == 0)
                    return null;

                // exclude tabla info if it exists
                var auxTabla = InfoTablaRelacionada(tabla);
                if (auxTabla != null)
                    InfoTablasRelacionadas.Remove(auxTabla);

                // add extra
                InfoTablasRelacionadas.Add(consultaDatosExtra);

                // fetch the extra data
                if (tipoExportacion == ExcelExport.TipoExportacion.VariasTablas)
                {
                    datosExtra = obtenerDatosRelacionadosVariasTablas(extras, numEmpresa);
                }
                else
                    datosExtra = obtenerDatosRelacionados(tabla, extras, numEmpresa);

                // exclude extra
                InfoTablasRelacionadas.Remove(consultaDatosExtra);

                // add back data
                if (auxTabla != null)
                    InfoTablasRelacionadas.Add(auxTabla);
            }
            return datosExtra;
        }

        /// <summary>
        /// Builds one SELECT for a related table and runs it on the connection of company
        /// numempresa1. It returns null when the main grid has no rows or the table has no
        /// descriptor.
        /// </summary>
        private DataTable obtenerDatosRelacionados(string tabla, List<ExcelExport.Columna> columnasExportacion, int numempresa1)
        {
            DataTable resultado = null;

            // Empresa is a special case, we fetch the data from another source
            if (tabla == Director)
            {
                string consultaSql = "select *  from director";
                resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consultaSql);
                return resultado;
            }

            if (datos.DefaultView.Count == 0)
                return null;

            // obtenemos la información de la tabla
            var auxExport = InfoTablaRelacionada(tabla);

            if (auxExport == null)
                return null;

            // añadimos la primary key a la selección y el alias de la tabla
            string aliasTablaCampos = string.IsNullOrEmpty(auxExport?.PrefijoTablaCampos) ? "" : auxExport.PrefijoTablaCampos + ".";

            string campoClaveRelacion;

            // An explicit ExpresionClave wins. Otherwise ObtenerCampoclave may turn the key name
            // into a composite SQL expression.
            if (!string.IsNullOrEmpty(auxExport.ExpresionClave))
            {
                campoClaveRelacion = auxExport.ExpresionClave;
            }
            else
            {
                campoClaveRelacion = ObtenerCampoclave(auxExport, auxExport.CampoClaveSinAliasTabla, auxExport.PrefijoTablaCampos);
            }

            // The key is always aliased as CampoClaveSinAliasTabla so result rows can be matched
            // back by that name; without a key, the constant 1 keeps the list non-empty. Distinct
            // drops repeated expressions, e.g. a selected column equal to the key.
            string[] camposAseleccionar = columnasExportacion
                .Where(x => x.Tabla == tabla)
                .Select(x => (string.IsNullOrEmpty(x.prefijo) ? aliasTablaCampos : x.prefijo + ".") + x.Campo).Union(new List<string> {
                    (!string.IsNullOrEmpty(campoClaveRelacion) && !string.IsNullOrEmpty(auxExport.CampoClaveSinAliasTabla)) ? campoClaveRelacion + " as " + auxExport.CampoClaveSinAliasTabla : "1" //Se tiene que incluir siempre para poder saber si hay resultados
                }).Distinct().ToArray();

            // generamos la sentencia
            string sentencia = $"SELECT {(auxExport.Distinct ? "DISTINCT" : "")} {String.Join(",", camposAseleccionar)} {auxExport.ParteFrom}";
            // Perso and perfil columns live in the derived tables, not in Clientes, so the "C."
            // qualifier is removed for them to resolve.
            sentencia = sentencia.Replace("C.[perso", "[perso");
            sentencia = sentencia.Replace("C.[perfil", "[perfil");
            sentencia = reemplazarCampofacturas(sentencia);
            if (tabla == "proforma")
                sentencia = reemplazarCampoproformas(sentencia);

            // añadimos la parte del where
            string Where = "";
            // A key filter is built only when a key expression exists. Without RelacionarPorCampo
            // the IN list is added only below 2000 main rows; at 2000 or more the query has no key
            // filter and returns every row allowed by ParteWhere.
            if (!string.IsNullOrEmpty(campoClaveRelacion))
            {
                if (string.IsNullOrEmpty(auxExport.RelacionarPorCampo))
                {
                    if (datos.DefaultView.Count < 2000)
                    {
                        var ids = "";
                        // These two key kinds are text, so values are escaped by doubling single
                        // quotes, quoted and deduplicated, e.g. A'1 and B give 'A''1','B'. Every
                        // other table uses the numeric keys stored for this company in
                        // ListaClavesPrincipales, joined without quotes.
                        if (auxExport.CampoClave == idLineaFacturasCom || auxExport.CampoClave == idLineaFacPrevCobro)
                        {
                            HashSet<string> valores = new HashSet<string>();
                            foreach (DataRowView item in datos.DefaultView)
                            {
                                string val = obtenerClaveDatosPrincipal(item, auxExport.CampoClave, false);
                                if (!string.IsNullOrEmpty(val))
                                    valores.Add(val.Replace("'", "''"));
                                ids = $"'{string.Join("','", valores.ToArray())}'";
                            }
                        }
                        else ids = string.Join(",", ListaClavesPrincipales.Where(x => x.numEmpresa == numempresa1).Select(x => x.CampoClave).ToArray());
                        Where = $"{campoClaveRelacion} IN ({ids})";
                    }
                }
                else
                {
                    // With RelacionarPorCampo, keys are read from every main row whatever the row
                    // count. Text keys are quoted and escaped, others are parsed as int, and nulls
                    // are skipped. With no keys left, "1 = 0" makes the query return no rows
                    // instead of producing an empty IN list.
                    HashSet<string> claves = new HashSet<string>();

                    if (auxExport.RelacionarPorCampo == idlineaexp || auxExport.RelacionarPorCampo == idLineaFacPrevCobro)
                    {
                        foreach (DataRowView item in datos.DefaultView)
                        {
                            string key = FactoriaConexionSqlServer.getNullableString(obtenerClaveDatosPrincipal(item, auxExport.RelacionarPorCampo, false));
                            if(key != null) claves.Add("'" + key.Replace("'", "''") + "'");
                        }

                        Where = claves.Count > 0 ? $"{campoClaveRelacion} IN ({string.Join(",", claves.ToArray())})" : "1 = 0";
                    }
                    else
                    {
                        foreach (DataRowView item in datos.DefaultView)
                        {
                            int? key = FactoriaConexionSqlServer.getNullableInt(obtenerClaveDatosPrincipal(item, auxExport.RelacionarPorCampo, false));
                            if (key.HasValue) claves.Add(key.Value + "");
                        }

                        Where = claves.Count > 0 ? $"{campoClaveRelacion} IN ({string.Join(",", claves.ToArray())})" : "1 = 0";
                    }
                }
            }

            // ParteWhere is appended as it stands and must carry its own WHERE, because the key
            // filter then joins it with AND; without ParteWhere, the key filter opens the WHERE
            // itself.
            String andOrWhere = "WHERE";
            if (!String.IsNullOrEmpty(auxExport.ParteWhere))
            {
                sentencia += $" {auxExport.ParteWhere} ";
                andOrWhere = "AND";
            }
            if (!String.IsNullOrEmpty(Where))
            {
                sentencia += $" {andOrWhere} {Where} ";
                andOrWhere = "AND";
            }

            if (!string.IsNullOrEmpty(auxExport.OrderBy))
                sentencia += $" ORDER BY {auxExport.OrderBy} ";

            // The connection depends on numempresa1, so the same descriptor queries a different
            // database for each company.
            resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa1), sentencia);
            return resultado;
        }

        /// <summary>
        /// Maps a key name to a SQL expression. For the two expediente keys, number and year are
        /// packed into one bigint, e.g. inumexp 15 and iyear 24 give 150024. The cast avoids int
        /// overflow. A dot in CampoClave replaces the given prefix with the part before the first
        /// dot. Unknown names fall back to CampoClave.
        /// </summary>
        private string ObtenerCampoclave(ExcelExport.ConsultaSqlDatos aux, string seleccion, string prefijoCampoClave = "")
        {
            string campoClave = "";
            switch (seleccion)
            {
                case idexp:
                case idexpPrevCob:  
                    if (aux.CampoClave.Contains('.'))
                        prefijoCampoClave = aux.CampoClave.Split('.')[0];

                    if (!string.IsNullOrEmpty(prefijoCampoClave))
                        prefijoCampoClave += ".";

                    campoClave = $"{prefijoCampoClave}inumexp*CAST(10000 as bigint)+{prefijoCampoClave}iyear";
                    break;
                case idlineaexp:
                    campoClave = $"segexp.id";
                    break;
                case idAct:
                    // Client code, the date in yyyy-mm-dd form (style 23) and the line number,
                    // joined by '-'.
                    campoClave = $"CAST(icodcli as varchar) + '-' + convert(varchar(20), dfechaact, 23) + '-' + CAST(linea as varchar)";
                    break;
                case idLineaFacturas:
                    // Invoice number, year and series joined by '|'; proforma keys use tipoprof
                    // instead of the series.
                    campoClave = $"(CONVERT(varchar(50),facturas.inumfactura) + '|' + CONVERT(varchar(10),facturas.yearfact) + '|' + facturas.serie)";
                    break;
                case idLineaProformas:
                    campoClave = "(CONVERT(varchar(50),proforma.inumfactura) + '|' + CONVERT(varchar(10),proforma.yearfact) + '|' + CONVERT(varchar(5),proforma.tipoprof))";
                    break;
                default:
                    campoClave = aux.CampoClave;
                    break;
            }
            return campoClave;
        }

        /// <summary>
        /// Runs the related query once per distinct company among the main keys and stores each
        /// result under tabla plus the number, e.g. "clientes2". Dictionary.Add throws on a
        /// repeated key, and stored values may be null when obtenerDatosRelacionados finds nothing
        /// to query.
        /// </summary>
        private void obtenerDatosRelacionadosEmpresa(string tabla, List<ExcelExport.Columna> columnas, ref Dictionary<string, DataTable> datos)
        {
            var numerosEmpresasInvolucrados = ListaClavesPrincipales.Select(x => x.numEmpresa).Distinct().ToArray();
            foreach (var numempresa1 in numerosEmpresasInvolucrados)
                if (tipoExportacion == ExcelExport.TipoExportacion.VariasTablas)
                    if (tabla == "expedien" || tabla == "clientes")
                    {
                        datos.Add(tabla + numempresa1, obtenerDatosRelacionadosVariasTablas(columnas, numempresa1));
                    }
                    else
                    {
                        datos.Add(tabla + numempresa1, obtenerDatosRelacionados(tabla, columnas, numempresa1));
                    }
                else
                    datos.Add(tabla + numempresa1, obtenerDatosRelacionados(tabla, columnas, numempresa1));
        }

        /// <summary>
        /// DataTable.Select receives "campo = id" with id inserted verbatim, so text ids must
        /// already be quoted, e.g. "icodcli = 25". With agenda, only the first match is returned.
        /// </summary>
        private DataRow[] filtrarDatosRelacionados(DataTable datos, string campoClave, string id, bool agenda = false)
        {
            DataRow[] datosRelacionados = datos.Select($"{campoClave} = {id}");
            if (!agenda) {
                return datosRelacionados;
            }

            if (datosRelacionados != null)
                if (datosRelacionados.Count() > 1) return new DataRow[] { datosRelacionados[0] };            

            return datosRelacionados;
        }

        /// <summary>
        /// A null id returns an empty array without filtering; otherwise the long is passed on as
        /// text.
        /// </summary>
        private DataRow[] obtenerDatosRelacionadosFilaActual(DataTable datos, string campoClave, long? id, bool agenda = false)
        {
            if (!id.HasValue)
                return new DataRow[0];

            return filtrarDatosRelacionados(datos, campoClave, id + "", agenda);
        }

        private DataRow[] obtenerDatosRelacionadosFilaActual(DataTable datos, string campoClave, string id)
        {
            if (string.IsNullOrEmpty(id))
                return new DataRow[0];

            return filtrarDatosRelacionados(datos, campoClave, id);
        }

        private DataRow[] obtenerDatosRelacionadosFilaActual(DataTable datos, string campoClave, string id, bool agenda = false)
        {
            if (string.IsNullOrEmpty(id))
                return new DataRow[0];

            return filtrarDatosRelacionados(datos, campoClave, id, agenda);
        }

        /// <summary>
        /// Uses the row's empresaBD column when the table has it and the value is not null;
        /// otherwise falls back to the form's numEmpresa.
        /// </summary>
        private int ObtenerNumEmpresa(DataRowView fila)
        {
            var nuEmpresa = numEmpresa;
            if (fila.Row.Table.Columns.Contains(empresaBD))
            {
                var aux = FactoriaConexionSqlServer
                    .getNullableInt(fila[empresaBD]);

                nuEmpresa = aux ?? numEmpresa;
            }

            return nuEmpresa;
        }

        /// <summary>
        /// Ignores a null template, codigo 0 or null Columnas. Templates without real fields get
        /// one plain text column per key. Otherwise keys containing a dot are matched on
        /// CampoCompleto, and other keys on Campo within the current tabla, case-insensitively.
        /// Unmatched keys are dropped and template order is kept.
        /// </summary>
        private void CargarPlantillaSeleccionada(plantilla objPlantilla)
        {
            if (objPlantilla == null) return;

            if (objPlantilla.codigo == 0 || objPlantilla.Columnas == null) return;

            var plantillaConCamposEspeciales = !EsPlantillaConCamposReales(objPlantilla);
            var camposPlantilla = new List<ExcelExport.Columna>();

            foreach (var key in objPlantilla.Columnas)
            {
                ExcelExport.Columna column = null;
                if (plantillaConCamposEspeciales)
                {
                    column = new ExcelExport.Columna("", key, "", TipoColumna.Texto, null, null, false);
                    column.esGestorColumna = false;
                }
                else if (key != null)
                {
                    if (key.Contains("."))
                        column = columnasAll.FirstOrDefault(c => string.Equals(c.CampoCompleto, key, StringComparison.CurrentCultureIgnoreCase));
                    else
                    if (objPlantilla.codigo == COD_PLANTILLA_ESPECIAL)
                        column = columnasAll.FirstOrDefault(c => string.Equals(c.Campo, key, StringComparison.CurrentCultureIgnoreCase) && string.Equals(c.Tabla, tabla, StringComparison.CurrentCultureIgnoreCase));
                    else
                        column = columnasAll.FirstOrDefault(c => string.Equals(c.Campo, key, StringComparison.CurrentCultureIgnoreCase) && string.Equals(c.Tabla, tabla, StringComparison.CurrentCultureIgnoreCase));

                }

                if (column != null)
                {
                    camposPlantilla.Add(column);
                    // Visible must be set because MostrarCamposSeleccionados skips hidden columns.
                    // This also changes the shared entries in columnasAll.
                    column.Visible = true;
                }
            }

            MostrarCamposSeleccionados(camposPlantilla);
        }
    }
}
