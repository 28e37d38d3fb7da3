/*
 * Evaluates arithmetic expressions written with bracketed names, using NCalc. The constructor
 * loads summary entries keyed by their text. Each calculation reloads the formula entries, keyed
 * by name. Both sets get short aliases V1, V2, … in one shared alias table. Bracketed names in an
 * expression are swapped for their aliases; values become NCalc parameters and formulas expand
 * recursively into nested expressions, while a list of open formulas rejects cycles.
 * CalcularExpresion reloads formulas but not values, so callers set HashValores first.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using NCalc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Modelo.Gestor
{
    public class EvaluadorExpresiones
    {
        List<gestorresumen> resumenes = null;
        /// <summary>
        /// Case-insensitive; when two entries share a text, the first one loaded is kept.
        /// </summary>
        Hashtable hashPredefinidos = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        string instancia;
        int numEmpresa;
        int idGestor;
        int idGrupoActual;
        int codusu;

        /// <summary>
        /// Formula entries keyed by nombre, rebuilt by CargarDatos on every validation or
        /// calculation.
        /// </summary>
        Hashtable hashFormulas = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Next alias number: values count from 1, formulas from the number of values plus one.
        /// </summary>
        int indice = 1;

        public string Error = "";

        public EvaluadorExpresiones(string instancia, int numEmpresa, int idGestor, int idGrupoActual, int codusu)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idGestor = idGestor;
            this.idGrupoActual = idGrupoActual;
            this.codusu = codusu;
            try
            {
                // A failure here is only logged, leaving the predefined table empty.
                resumenes = ServicioGestorConsultas.obtenerListaResumenes(instancia, idGestor, idGrupoActual, codusu, 0);
                indice = 1;
                foreach (var c in resumenes)
                {
                    if (!hashPredefinidos.ContainsKey(c.texto))
                        hashPredefinidos.Add(c.texto, c);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString());
            }
        }

        public TipoResumen TipoFormato { get; set; }

        Hashtable hashValores = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Assigning a table gives each new key an alias, e.g. keys Ventas and Costes become V1 and
        /// V2; keys already aliased keep their earlier alias.
        /// </summary>
        public Hashtable HashValores
        {
            get
            {
                return this.hashValores;
            }
            set
            {
                hashValores = value;
                indice = 1;
                foreach (string key in hashValores.Keys)
                {
                    if (!hashVariables.Contains(key))
                    {
                        string clave = "V" + indice.ToString();
                        hashVariables.Add(key, clave);
                        indice++;
                    }
                }
            }
        }

        private Hashtable HashFormulas
        {
            get
            {
                return this.hashFormulas;
            }
            set
            {
                this.hashFormulas = value;
                // With two values loaded, the first new formula name gets V3.
                indice = hashValores.Count + 1;
                foreach (string key in hashFormulas.Keys)
                {
                    if (!hashVariables.Contains(key))
                    {
                        string clave = "V" + indice.ToString();
                        hashVariables.Add(key, clave);
                        indice++;
                    }
                }
            }
        }

        /// <summary>
        /// Maps each name to its alias for values and formulas alike; it is never cleared, so a
        /// name keeps its first alias.
        /// </summary>
        Hashtable hashVariables = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        public bool ValidarExpresion(string expresion)
        {
            CargarDatos();
            // Every predefined name is given the value 5 in place of real data.
            Hashtable hashValores = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            foreach (var pred in hashPredefinidos.Keys)
                hashValores.Add(pred, 5);

            HashValores = hashValores;
            List<string> abiertos = new List<string>();
            Expression e = ObtenerExpresion(expresion, ref abiertos);
            // Null means an unknown name or a circular dependency.
            if (e == null) return false; // Error de estructura
            try
            {
                // Any evaluation exception makes the expression invalid.
                e.Evaluate();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public object CalcularExpresion(string expresion, bool throwIfNotExist = false)
        {
            CargarDatos();
            List<string> abiertos = new List<string>();
            Expression e = ObtenerExpresion(expresion, ref abiertos);
            if (e == null) return null;
            try
            {
                object result = e.Evaluate();
                double d = 0;
                // Non-numeric results leave d at 0 and are returned unchanged. Double.Equals
                // treats NaN as equal to itself, so a 0/0 result becomes 0.
                double.TryParse(result.ToString(), out d);
                if (d.Equals(double.NaN))
                    result = 0;
                return result;
            }
            catch (Exception ex)
            {
                // Only evaluation errors reach here; a failure in CargarDatos or ObtenerExpresion
                // propagates regardless of this flag.
                if (throwIfNotExist)
                    throw;

                return null;
            }
        }

        private Expression ObtenerExpresion(string expresion, ref List<string> abiertos)
        {
            List<string> variables = ObtenerVariables(ref expresion);
            // An expression that is empty or blank after alias replacement evaluates as 0.
            if (string.IsNullOrEmpty(expresion.Trim())) expresion = "0";
            Expression e = new Expression(expresion);
            foreach (string v in variables)
            {
                // abiertos holds the formulas being expanded; if A uses B and B uses A, expanding
                // B meets A again and returns null.
                if (abiertos.Contains(v)) return null;  //Dependencias circulares
                if (hashValores.ContainsKey(v))
                {
                    gestorresumen a = (gestorresumen)hashValores[v];
                    // When several values appear, the type of the last one processed wins.
                    TipoFormato = a.Tipo;
                    e.Parameters[hashVariables[v].ToString()] = a.DatoEvaluado;
                }
                else if (hashFormulas.ContainsKey(v))
                {
                    //Debemos obtener la expresión de la fórmula
                    abiertos.Add(v);
                    Expression f = ObtenerExpresion(((gestorresumen)hashFormulas[v]).expresion, ref abiertos);
                    if (f == null) return null; //Error en formato interno
                    // The nested Expression is the parameter value, so NCalc evaluates it where
                    // the alias is used.
                    e.Parameters[hashVariables[v].ToString()] = f;
                    // Removed after expansion so a second, non-circular reference to the same
                    // formula is not taken as a cycle.
                    abiertos.Remove(v);
                }
                else
                {
                    //Error de variable no existente
                    return null;
                }
            }
            return e;
        }

        private List<string> ObtenerVariables(ref string expresion)
        {
            string variable = "";
            List<string> variables = new List<string>();
            // Matches a bracket, a letter, then any characters other than brackets or '^', up to
            // the closing bracket.
            Regex regex = new Regex(@"\[[a-zA-Z][^\[^\]]*\]");
            MatchCollection mc = regex.Matches(expresion);
            foreach (Match m in mc)
            {
                if (m.Value.Length > 2 && m.Value.ToUpper() != "RAIZ" && m.Value.ToUpper() != "POT")
                {
                    variable = m.Value.Substring(1, m.Value.Length - 2);
                    // Names without an alias are left in the text as bracketed NCalc parameters
                    // with no value, so evaluation then fails.
                    if (hashVariables.Contains(variable))
                    {
                        variables.Add(variable);
                        // Replace swaps every occurrence, so "[A]+[A]" becomes "V1+V1" and lists A
                        // twice.
                        expresion = expresion.Replace(m.Value, hashVariables[variable].ToString());
                    }
                }

            }
            return variables;
        }

        private void CargarDatos()
        {
            this.hashFormulas.Clear();
            // Unlike the constructor's load, this call is not guarded, so its exceptions reach the
            // caller.
            List<gestorresumen> dtResumenes = ServicioGestorConsultas.obtenerListaResumenes(instancia, idGestor, idGrupoActual, codusu, 1);
            Hashtable hashFormulas = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

            foreach (var resumen in dtResumenes)
                hashFormulas.Add(resumen.nombre, resumen);

            // Assigning through the property, not the field, gives the new formula names their
            // aliases.
            HashFormulas = hashFormulas;
        }
    }
}
