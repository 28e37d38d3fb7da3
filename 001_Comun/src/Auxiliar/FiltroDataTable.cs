/*
 * Turns a user's quick-filter value into a row condition for DataTable.Select or SQL LIKE over one
 * or more columns, and appends it with AND to a filter built so far. Every constructor ends in the
 * four-argument one, which sets label, fields, type and match mode; combo variants also keep a
 * key-to-label dictionary. The generarStringFiltro overloads all reach the static one taking a
 * type, which picks a pattern per TipoFiltroRapido, fills it per field and joins fields with OR.
 * Static helpers turn stored GestorFiltrosRapidos settings into these objects, building combo
 * dictionaries from "{$}"-headed entry lists or a database query.
 */
using DevExpress.XtraScheduler.Filtering;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Servicios.ServicioPerso;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection.Emit;
using static Modelo.Servicios.ServicioComun.ServicioComun;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class FiltroDataTable
    {
        #region " Propiedades "
        public String tipoOperacionFiltro;
        public String Texto { get; set; }
        public List<String> Campos { get; set; }
        public Dictionary<object, String> DiccionarioClaveValor { get; set; }
        public Dictionary<KeyValuePair<Boolean, List<Object>>, String> DiccionarioClaveValorMultiple { get; set; }
        public TipoFiltroRapido Tipo { get; set; }
        public eModoFiltro? ModoFiltro { get; set; }
        /// <summary>
        /// Chooses the wildcard: DataTableSelect builds '*' patterns with DataTable.Select
        /// escaping, SqlLike builds '%' patterns with LIKE escaping.
        /// </summary>
        public eFiltro TipoConsulta { get; set; } = eFiltro.DataTableSelect;
        public String ConsultaIndependiente { get; set; }
        /// <summary>
        /// Resolved lazily: the first read with no value set caches the fields joined by commas,
        /// e.g. Nombre and Ciudad give "Nombre,Ciudad", or Texto when there are none; later changes
        /// to Campos don't alter it.
        /// </summary>
        public String ID
        {
            get
            {
                if (String.IsNullOrEmpty(_ID))
                {
                    if (Campos != null && Campos.Count > 0) _ID = string.Join(",", Campos.ToArray());
                    else _ID = Texto;
                }
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        String _ID = null;
        /// <summary>
        /// Empty unless set; ListFiltroRapidoToListFiltroDataTable fills it with the configured
        /// nombre for combo filters only.
        /// </summary>
        public String SubclaveRegistro
        {
            get { return _SubclaveRegistro; }
            set
            {
                _SubclaveRegistro = value;
            }
        }
        String _SubclaveRegistro = "";
        #endregion

        #region " Enumerados "
        /// <summary>
        /// Tipos de operaciones de FiltroDataTable
        /// </summary>
        public enum eFiltro
        {
            DataTableSelect = 0,
            SqlLike = 1
        }
        #endregion

        #region " Constructores "
        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="campo">Campo a filtrar</param>
        public FiltroDataTable(String texto, String campo)
            : this(texto, campo, TipoFiltroRapido.CadenaCaracteres) { }
        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="campo">Campo a filtrar</param>
        /// <param name="tipo">Tipo de filtro</param>
        public FiltroDataTable(String texto, String campo, TipoFiltroRapido tipo)
            : this(texto, new List<String> { campo }, tipo, eModoFiltro.Contiene) { }

        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="campos">Campos a filtrar</param>
        public FiltroDataTable(String texto, List<String> campos)
    : this(texto, campos, TipoFiltroRapido.CadenaCaracteres, eModoFiltro.Contiene) { }

        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="campos">Campos a filtrar</param>
        /// <param name="tipo">Tipo de filtro</param>
        /// <param name="modoFiltro">Indica si el filtro debe realizar búsquedas de "Contiene", "Termina con", "Empieza con" o "Exacto"</param>
        public FiltroDataTable(String texto, List<String> campos, TipoFiltroRapido tipo, eModoFiltro? modoFiltro = eModoFiltro.Contiene)
        {
            this.Texto = texto;
            this.Campos = campos;
            this.Tipo = tipo;
            // A null mode becomes Contiene; every other constructor chains here, so ModoFiltro
            // starts non-null, which generarStringFiltro needs when it reads modoFiltro.Value.
            this.ModoFiltro = modoFiltro ?? eModoFiltro.Contiene;
        }

        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="campo">Campo a filtrar</param>
        /// <param name="listaClaveValor">Diccionario con el campo del DataTable y el texto que aparecerá en el filtro</param>
        public FiltroDataTable(String texto, String campo, Dictionary<object, String> listaClaveValor)
            : this(texto, new List<String> { campo }, TipoFiltroRapido.CadenaCaracteresCombo, eModoFiltro.Contiene)
        {
            // The type is fixed to CadenaCaracteresCombo; the dictionary maps stored keys to shown
            // labels, and generarStringFiltro matches typed text against the labels to pick keys.
            DiccionarioClaveValor = listaClaveValor;
        }

        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="campo">Campo a filtrar</param>
        /// <param name="listaClaveValor">Diccionario con el campo del DataTable y el texto que aparecerá en el filtro</param>
        /// <param name="tipo">Tipo de filtro</param>
        public FiltroDataTable(String texto, String campo, Dictionary<object, String> listaClaveValor, TipoFiltroRapido tipo)
            : this(texto, new List<String> { campo }, tipo, eModoFiltro.Contiene)
        {
            DiccionarioClaveValor = listaClaveValor;

        }

        /// <param name="texto">Texto que aparece en el filtro</param>
        /// <param name="campo">Campo a filtrar</param>
        /// <param name="listaClaveValor">Diccionario con el campo del DataTable y el texto que aparecerá en el filtro</param>
        /// <param name="tipo">Tipo de filtro</param>
        /// <param name="modoFiltro">Indica si el filtro debe realizar búsquedas de "Contiene", "Termina con", "Empieza con" o "Exacto"</param>
        public FiltroDataTable(String texto, String campo, Dictionary<object, String> listaClaveValor, TipoFiltroRapido tipo, eModoFiltro modoFiltro = eModoFiltro.Contiene)
            : this(texto, new List<String> { campo }, tipo, modoFiltro)
        {
            DiccionarioClaveValor = listaClaveValor;
        }

        public FiltroDataTable(String texto, List<String> campos, Dictionary<KeyValuePair<Boolean, List<Object>>, String> listaClaveValorMultiple, TipoFiltroRapido tipo, eModoFiltro modoFiltro = eModoFiltro.Contiene)
           : this(texto, campos, tipo, modoFiltro)
        {
            DiccionarioClaveValorMultiple = listaClaveValorMultiple;
        }
        /// <summary>
        /// Sets type CadenaCaracteresComboIndependiente, which has no case in the switch of
        /// generarStringFiltro, so there it adds no condition.
        /// </summary>
        public FiltroDataTable(String texto, String campo, String consultaIndependiente)
         : this(texto, new List<String> { campo }, TipoFiltroRapido.CadenaCaracteresComboIndependiente, eModoFiltro.Contiene)
        {
            ConsultaIndependiente = consultaIndependiente;
        }
        #endregion



        /// <summary>
        /// Uses this filter's settings; DiccionarioClaveValorMultiple is not passed on, so a
        /// DiccionarioMultiple filter takes its choices from valor.
        /// </summary>
        public String generarStringFiltro(String filtroAcumulado, Object valor)
        {
            return generarStringFiltro(filtroAcumulado, this, valor);
        }
        public static String generarStringFiltro(FiltroDataTable filtro, Object valor)
        {
            return generarStringFiltro(String.Empty, filtro, valor);
        }
        public static String generarStringFiltro(String filtroAcumulado, FiltroDataTable filtro, Object valor)
        {
            return generarStringFiltro(filtroAcumulado, filtro.Tipo, filtro.Campos, valor, filtro.TipoConsulta, filtro.ModoFiltro, filtro.DiccionarioClaveValor);
        }
        /// <summary>
        /// Devuelve true si el filtro no tiene texto 
        /// </summary>
        static Boolean EsFiltroVacio(TipoFiltroRapido tipoCombo, String textoFiltrar, object valor)
        {
            // For DiccionarioMultiple the text is always empty, since the value is never turned
            // into text, so only a null valor counts as empty; other types are judged by the
            // escaped text.
            Boolean vacio = String.IsNullOrEmpty(textoFiltrar);
            //Esto es porque es posible que el filtro este combinado y el segundo filtro no tenemos que procesarlo
            if (tipoCombo == TipoFiltroRapido.DiccionarioMultiple) vacio = vacio && valor == null;
            return vacio;

        }
        /// <summary>
        /// Needs a non-null modoFiltro and, for CadenaCaracteresCombo, a dictionary and a string
        /// valor. The escaped text and base LIKE pattern are prepared first; the switch may replace
        /// the pattern or the text, and a pattern still null afterwards means no condition is
        /// added.
        /// </summary>
        public static String generarStringFiltro(String filtroAcumulado, TipoFiltroRapido tipo, List<String> campos, Object valor, eFiltro filtro, eModoFiltro? modoFiltro, Dictionary<object, String> DiccionarioClaveValor = null)
        {
            String patron;
            String textoFiltrar = "";
            // A null valor gives ""; DiccionarioMultiple keeps its pair of include flag and value
            // list for the switch.
            if (tipo != TipoFiltroRapido.DiccionarioMultiple) textoFiltrar += valor;
            String cadenaFiltro;
            if (filtro == eFiltro.SqlLike)
            {
                cadenaFiltro = generarStringModo(" ISNULL({0}, '') LIKE '%{1}%'", "{1}", "%", modoFiltro.Value);
                textoFiltrar = Cadenas.corregirCadenaParaFiltroLike(textoFiltrar);
            }
            else
            {
                cadenaFiltro = generarStringModo(" ISNULL({0}, '') LIKE '*{1}*'", "{1}", "*", modoFiltro.Value);
                textoFiltrar = Cadenas.corregirCadenaParaDataTableSelect(textoFiltrar);
            }

            if (EsFiltroVacio(tipo, textoFiltrar, valor))
                return filtroAcumulado;

            patron = null;
            // Types with no case here, such as CadenaCaracteresComboIndependiente, leave patron
            // null and return the accumulated filter.
            switch (tipo)
            {
                case TipoFiltroRapido.CadenaCaracteres:
                    patron = cadenaFiltro;
                    break;
                case TipoFiltroRapido.Numero:
                    Int32 numero;
                    // Non-numeric text becomes -1, so "abc" yields ISNULL(field, 0) = -1 and a
                    // condition is still added.
                    if (!Int32.TryParse(textoFiltrar, out numero)) textoFiltrar = "-1";
                    patron = " ISNULL({0}, 0) = {1}";
                    break;
                case TipoFiltroRapido.CadenaCaracteresCombo:
                    //En el icono de Propiedades de la Obra en el campo de Identificador Externo podemos filtrar por más de un caracter que en vez de ser separador podrian ser examinadores. Para que la consulta filtre correctamente tenemos que adecuar el valor a recibir. ejemplo:' IN ('2','4','6') o IN (12,15,4).
                    var INFOS = DiccionarioClaveValor.Where(INFO => INFO.Value.ToLower().Contains(((String)valor).ToLower()));
                    String valorFiltro = null;
                    foreach (KeyValuePair<object, String> INFO in INFOS)
                    {
                        if (!String.IsNullOrEmpty(patron))
                        {
                            patron += ", ";
                        }
                        patron += Convert.ToString(INFO.Key);
                        // The ISNULL default follows the last matched key: 0 for int keys, ''
                        // otherwise.
                        valorFiltro = INFO.Key is int ? "0" : "''";
                    }
                    if (!String.IsNullOrEmpty(patron))
                    {
                        patron = "ISNULL([{0}], " + valorFiltro + ") IN (" + patron + ")";
                    }
                    else
                    {
                        // When no label matches, a comparison with -1 is still added, its default
                        // taken from the first key's type.
                        patron += " ISNULL([{0}], " + (DiccionarioClaveValor.Keys.FirstOrDefault() is int ? "0" : "''") + ") = -1";
                    }
                    break;

                case TipoFiltroRapido.DiccionarioIntGridLookUp:
                    if (valor is int)
                    {
                        if ((int)valor == Int32.MinValue) break;
                        Int32 numeroDiccionario;
                        if (!Int32.TryParse(textoFiltrar, out numeroDiccionario)) textoFiltrar = "-1";
                        patron = " ISNULL({0}, 0) = {1}";
                    }
                    else
                    {
                        patron = cadenaFiltro;
                    }
                    break;

                case TipoFiltroRapido.DiccionarioStringGridCombo:
                    if (valor is int)
                    {
                        if ((int)valor == Int32.MinValue) break;
                        Int32 numeroGridCombo;
                        // Only the text is normalised here; the pattern below is the same for int
                        // and text values.
                        if (!Int32.TryParse(textoFiltrar, out numeroGridCombo)) textoFiltrar = "-1";
                    }

                    // Matches the value as one item of a stored list whose items each follow a
                    // space: '* 7' catches it at the end, '* 7,*' before a comma, so " 3, 7"
                    // matches 3 and 7 but not 37. generarStringModo looks for wildcard, {1},
                    // wildcard together, which this pattern lacks, so it stays the same for every
                    // mode.
                    if (filtro == eFiltro.SqlLike)
                        patron = generarStringModo(" (ISNULL({0}, '') LIKE '% {1}') OR (ISNULL({0}, '') LIKE '% {1},%')", "{1}", "%", modoFiltro.Value);
                    else
                        patron = generarStringModo(" (ISNULL({0}, '') LIKE '* {1}') OR (ISNULL({0}, '') LIKE '* {1},*')", "{1}", "*", modoFiltro.Value);
                    break;

                case TipoFiltroRapido.DiccionarioMultiple:
                    // valor must be a pair of include flag and value list. With the flag set, each
                    // value adds an OR'd group testing that some field ends with it; cleared, an
                    // AND'd group testing that none does. The '%' wildcard and DataTable.Select
                    // escaping apply whatever TipoConsulta is, and field names skip
                    // FormatearCampoSQL.
                    var valorDiccionario = (KeyValuePair<Boolean, System.Collections.Generic.List<object>>)valor;
                    var filtroRetorno = filtroAcumulado;
                    foreach (var clave in valorDiccionario.Value)
                    {
                        if (valorDiccionario.Key)
                        {
                            if (!String.IsNullOrEmpty(filtroRetorno)) filtroRetorno += " OR ";
                            patron = " ISNULL({0}, '') like '%{1}'";
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(filtroRetorno)) filtroRetorno += " AND ";
                            patron = " ISNULL({0}, '') not like '%{1}'";
                        }

                        filtroRetorno += String.Format(" {0} ({1}) ",
                                                                    String.IsNullOrEmpty(filtroAcumulado) ? String.Empty : filtroAcumulado + " AND ",
                                                                    String.Join(" OR ", campos.Select(x => String.Format(patron, x, Cadenas.corregirCadenaParaDataTableSelect((String)clave))).ToArray()));
                    }
                    return filtroRetorno;

                case TipoFiltroRapido.VariosIds:
                    // A null list adds nothing; [3, 8] gives (ISNULL({0}, 0) IN (3,8)), and the
                    // typed text is not used.
                    if (valor == null)
                        return filtroAcumulado;
                    var listaValores = (List<Int32>)valor;
                    patron = "(ISNULL({0}, 0) IN (" + String.Join(",", listaValores) + "))";
                    break;
            }
            if (!String.IsNullOrEmpty(patron))
            {
                // Fills the pattern once per field name as FormatearCampoSQL returns it, joins
                // them with OR and appends with AND: accumulated "A", fields x and y, pattern "{0}
                // = {1}" and text 5 give " A AND  (x = 5 OR y = 5) ".
                return String.Format(" {0} ({1}) ",
                                           String.IsNullOrEmpty(filtroAcumulado) ? String.Empty : filtroAcumulado + " AND ",
                                           String.Join(" OR ", campos.Select(campo => String.Format(patron, ServicioPerso.FormatearCampoSQL(campo), textoFiltrar)).ToArray()));
            }
            else return filtroAcumulado;




        }
        /// <summary>
        /// Swaps wildcard, placeholder, wildcard for the mode's form: for LIKE '%{1}%', Empieza
        /// gives '{1}%', Termina '%{1}', Exacto '{1}'. Contiene or any other mode returns cadena
        /// unchanged, as does a pattern lacking that sequence.
        /// </summary>
        public static String generarStringModo(String cadena, String campo, String caracterSql, eModoFiltro modoFiltro)
        {
            String nuevaCadena;
            if (modoFiltro == eModoFiltro.Empieza)
                nuevaCadena = campo + caracterSql;
            else if (modoFiltro == eModoFiltro.Termina)
                nuevaCadena = caracterSql + campo;
            else if (modoFiltro == eModoFiltro.Exacto)
                nuevaCadena = campo;
            else
                return cadena;

            return cadena.Replace(caracterSql + campo + caracterSql, nuevaCadena);
        }

        #region "Procedimientos Privados"


        private static Dictionary<object, string> CrearDiccionarioValoresCombo(string instancia, int numEmpresa, GestorFiltrosRapidos filtro)
        {
            Debug.Assert(EsFiltroCombo(filtro), "El filtro no es de tipo combo");
            //Valores del combo
            if (ServicioPerso.EsCampoPerso(filtro.campo))
            {
                int? modulo = ServicioPerso.GetModuloFromFiltroRapido(filtro.claveFiltro, filtro.subClave);
                if (modulo.HasValue) filtro.consultacombo = PersoFiltro.ObtenerValoresCombo(instancia, numEmpresa, ServicioPerso.GetIDCampoFromCampo(filtro.campo, modulo.Value).ToString(), filtro.consultacombo);
                else
                {
                    filtro.consultacombo = "{$}:string|Todos{=}";
                    LogManager.RecordWarning(String.Format("El filtro rápido '{0}' | Clave '{1}' | Subclave '{2}' no debe visualizarse", filtro.nombre, filtro.claveFiltro, filtro.subClave));
                }
            }
            if (filtro.ListaCombo.Count < 1) return new Dictionary<object, String>();
            return CrearDiccionarioValoresCombo(instancia, filtro.ListaCombo);
        }
        /// <summary>
        /// filtros[0] is read, so the list must not be empty; without a "{$}" header it needs at
        /// least two items.
        /// </summary>
        public static Dictionary<object, String> CrearDiccionarioValoresCombo(string instancia, List<string> filtros)
        {
            Dictionary<object, String> consultacombo = new Dictionary<object, string>();
            // A header is followed by "label{=}key" entries; "{$}:int" makes int keys, any other
            // header keeps string keys.
            if (filtros[0].StartsWith("{$}"))
            {
                foreach (String c in filtros.Skip(1))
                {
                    try
                    {
                        var items = c.Split(new[] { "{=}" }, StringSplitOptions.None);
                        if (items.Length != 2) continue;
                        Object clave;
                        switch (filtros[0])
                        {
                            case "{$}:int":
                                clave = items[1].Length == 0 ? Int32.MinValue : Convert.ToInt32(items[1]);
                                break;
                            default:
                                clave = items[1];
                                break;
                        }
                        if (!consultacombo.ContainsKey(clave))
                            consultacombo.Add(clave, items[0]);
                    }
                    catch (Exception ex)
                    {
                        // A failing conversion is logged and only that entry skipped; a repeated
                        // key keeps its first label.
                        LogManager.RecordMessage(String.Format("Error en CrearDiccionarioValoresCombo con el campo {0}: {1}", c, ex.Message));
                    }
                }
            }
            else
            {
                consultacombo.Add("", "Todos");
                foreach (DataRow row in ServicioComun.obtenerDatosComboValores(instancia, filtros[0], filtros[1], false).Rows)
                {
                    String valor = Convert.ToString(row["valor"]);
                    if (!consultacombo.ContainsKey(valor))
                        consultacombo.Add(valor, valor);
                }
            }
            return consultacombo;
        }

        /// <summary>
        /// Labels come from GetNombreFiltroDataTable. Combo filters get their dictionary and
        /// SubclaveRegistro set to nombre; others keep their field list and ConsultaIndependiente.
        /// A missing mode ends as Contiene through the constructors, and a missing tipofiltro is
        /// cast from 0.
        /// </summary>
        public static List<FiltroDataTable> ListFiltroRapidoToListFiltroDataTable(string instancia, int numEmpresa, List<GestorFiltrosRapidos> filtrosRapidos)
        {
            var listaFiltroDataTable = new List<FiltroDataTable>();
            foreach (GestorFiltrosRapidos filtro in filtrosRapidos)
            {
                string nombreFiltroCasonizado = GetNombreFiltroDataTable(instancia, numEmpresa, filtro);
                if (EsFiltroCombo(filtro))
                {
                    var combos = CrearDiccionarioValoresCombo(instancia, numEmpresa, filtro);
                    FiltroDataTable filtroCombo;
                    if (filtro.modofiltro != null)
                        filtroCombo = new FiltroDataTable(nombreFiltroCasonizado, filtro.campo, combos, (TipoFiltroRapido)filtro.tipofiltro.GetValueOrDefault(), (eModoFiltro)filtro.modofiltro.Value);
                    else
                        filtroCombo = new FiltroDataTable(nombreFiltroCasonizado, filtro.campo, combos, (TipoFiltroRapido)filtro.tipofiltro.GetValueOrDefault());
                    filtroCombo.SubclaveRegistro = filtro.nombre;
                    listaFiltroDataTable.Add(filtroCombo);
                }
                else
                {
                    var filtroDataTable = new FiltroDataTable(nombreFiltroCasonizado, filtro.ListaCampos, (TipoFiltroRapido)filtro.tipofiltro.GetValueOrDefault(), (eModoFiltro?)filtro.modofiltro);
                    filtroDataTable.ConsultaIndependiente = filtro.consultaindependiente;
                    listaFiltroDataTable.Add(filtroDataTable);
                }
            }
            return listaFiltroDataTable;
        }
        public static string GetNombreFiltroDataTable(string instancia, int numEmpresa, GestorFiltrosRapidos filtro)
        {
            // With etiquetasini above zero the label comes from Etiquetas.ObtenerEtiqueta, with
            // context "oporcli" for contact and contact type keys, "oporclipedido" for order
            // contact type, empty otherwise; else nombre is used as is.
            if (filtro.etiquetasini > 0)
            {
                var cadena = "";
                if (filtro.claveFiltro == ClaveFiltrosRapidos.FiltroTipoContacto.ToDescription() || filtro.claveFiltro == ClaveFiltrosRapidos.FiltroContacto.ToDescription())
                    cadena = "oporcli";
                else if (filtro.claveFiltro == ClaveFiltrosRapidos.FiltroTipoContactoPedido.ToDescription())
                    cadena = "oporclipedido";

                return Etiquetas.ObtenerEtiqueta(instancia, numEmpresa, cadena, filtro.nombre, (int)filtro.etiquetasini);
            }
            else return filtro.nombre;
        }
        private static Boolean EsFiltroCombo(GestorFiltrosRapidos filtro)
        {
            // A null tipofiltro counts as 0, so only the two dictionary grid types are combos.
            return filtro.tipofiltro.GetValueOrDefault() == (int)TipoFiltroRapido.DiccionarioIntGridLookUp
                || filtro.tipofiltro.GetValueOrDefault() == (int)TipoFiltroRapido.DiccionarioStringGridCombo;
        }


        #endregion
    }
}
