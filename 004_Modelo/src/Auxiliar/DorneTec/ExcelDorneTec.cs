/*
 * Turns a history DataTable into a four-column sheet: numero, codcobro, notainterna and notas.
 * Only rows with origen "1" whose action has a non-empty predefined-action reference become
 * output. For each such row it loads the case file and the action, converts the action's RTF notes
 * to plain text and splits them into chunks of at most MAX_CARACTERES_NOTA characters. The first
 * chunk goes in the main row with notainterna "NO", and each further chunk becomes an extra row
 * carrying only numero and notas. Case-file and reference lookups are cached for the life of the
 * instance, so reusing one object across calls reuses earlier lookups.
 */
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Modelo.Auxiliar.DorneTec
{
    public class ExcelDorneTec
    {
        /// <summary>
        /// Configuration section for every DorneTec setting, shared with GestorDorneTec. CABECERAS,
        /// FILA_INI and COL_INI are keys that GestorDorneTec.ComprobarConfiguracionPlantillaExcel
        /// fills in when they are missing.
        /// </summary>
        public const string CREDITO_CAUCION = "dornetec";
        public const string CABECERAS = "cabeceras";
        public const string FILA_INI = "filaini";
        public const string COL_INI = "colini";
        private const string ID_CAMPO_SINIESTRO = "idcampopersosiniestro";
        private string instancia;
        private int numEmpresa;

        /// <summary>
        /// Keyed "empresa_inumexp_iyear". Whatever buscarExpediente returns, null included, is
        /// stored, so the same case file is never searched twice.
        /// </summary>
        private Dictionary<string, expedien> cacheExpedien;
        /// <summary>
        /// Keyed by predefined-action code. A predefined action that is not found is stored as an
        /// empty string.
        /// </summary>
        private Dictionary<int, string> cacheReferenciaActuaci;
        private Dictionary<long, string> cacheNumeroSiniestro;

        /// <summary>
        /// Maximum length of the text placed in one notas cell.
        /// </summary>
        private int MAX_CARACTERES_NOTA = 438;

        public ExcelDorneTec(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.cacheExpedien = new Dictionary<string, expedien>();
            this.cacheReferenciaActuaci = new Dictionary<int, string>();
            this.cacheNumeroSiniestro = new Dictionary<long, string>();
        }

        public DataTable ProcesarDatosHistorial(System.Data.DataTable datosOrigen)
        {
            System.Data.DataTable hojaDorneTec = new System.Data.DataTable();
            hojaDorneTec.Columns.Add("numero");
            hojaDorneTec.Columns.Add("codcobro");
            hojaDorneTec.Columns.Add("notainterna");
            hojaDorneTec.Columns.Add("notas");

            if (datosOrigen == null || datosOrigen.Rows.Count < 1)
                return hojaDorneTec;

            int campoSiniestro = ServicioComun.obtenerConfiguracion<int>(instancia, CREDITO_CAUCION, ID_CAMPO_SINIESTRO);

            foreach (System.Data.DataRow fila in datosOrigen.Rows)
            {
                string origen = System.Convert.ToString(fila["origen"]);
                // Rows of any other origin produce no output row.
                if (origen != "1")
                    continue;

                // The company can differ per row when the source has an empty column, so each
                // lookup uses the row's company.
                int empresaLinea = ObtenerNumEmpresa(fila);
                int inumexp = System.Convert.ToInt32(fila["inumexp"]);
                int iyear = System.Convert.ToInt32(fila["iyear"]);
                var expediente = ObtenerExpediente(empresaLinea, inumexp, iyear);
                int idActuacion = System.Convert.ToInt32(fila["id"]);
                var actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, empresaLinea, idActuacion, false);
                var referencia = ObtenerReferenciaActuaci(empresaLinea, actuacion);
                // Rows with no usable reference are skipped entirely, notes included.
                if (Cadenas.strVacio(referencia))
                    continue;

                System.Data.DataRow nuevaFila = hojaDorneTec.NewRow();
                string numSiniestro = ObtenerNumeroSiniestro(expediente);
                nuevaFila["numero"] = numSiniestro;
                nuevaFila["codcobro"] = referencia;
                nuevaFila["notainterna"] = "NO";
                string txtActuacion = RtfToText.convertirRtfToText(actuacion.notas);
                // DividirNotas always returns at least one element, so notas[0] exists even for
                // empty text.
                List<string> notas = DividirNotas(txtActuacion);
                nuevaFila["notas"] = notas[0];
                notas.RemoveAt(0);

                hojaDorneTec.Rows.Add(nuevaFila);

                // Continuation rows leave codcobro and notainterna unset. They are tied to the
                // main row only by repeating numero.
                foreach (string nota in notas)
                {
                    System.Data.DataRow nuevaLinea = hojaDorneTec.NewRow();
                    nuevaLinea["numero"] = numSiniestro;
                    nuevaLinea["notas"] = nota;
                    hojaDorneTec.Rows.Add(nuevaLinea);
                }

            }

            return hojaDorneTec;
        }

        /// <summary>
        /// Splits recursively into chunks of MAX_CARACTERES_NOTA characters. Example: 1000
        /// characters gives 438 and a 562-character remainder, and the recursion splits that into
        /// 438 and 124. A length that is an exact multiple, such as 438, ends with an empty last
        /// chunk because the remainder of length 0 is still added.
        /// </summary>
        private List<string> DividirNotas(string nota)
        {
            List<string> respuesta = new List<string>();
            if (nota.Length >= MAX_CARACTERES_NOTA)
            {
                string trozo = nota.Substring(0, MAX_CARACTERES_NOTA);
                respuesta.Add(trozo);
                trozo = nota.Substring(MAX_CARACTERES_NOTA, nota.Length - MAX_CARACTERES_NOTA);
                if (trozo.Length >= MAX_CARACTERES_NOTA)
                    respuesta.AddRange(DividirNotas(trozo));
                else
                    respuesta.Add(trozo);
            }
            else
                respuesta.Add(nota);

            return respuesta;
        }

        /// <summary>
        /// Uses the row's empresaBD when that column exists and getNullableInt yields a value.
        /// Otherwise it uses the company given to the constructor.
        /// </summary>
        private int ObtenerNumEmpresa(System.Data.DataRow fila)
        {
            int empresa = this.numEmpresa;
            if (fila.Table.Columns.Contains("empresaBD"))
            {
                var bd = FactoriaConexionSqlServer.getNullableInt(fila["empresaBD"]);
                empresa = bd ?? this.numEmpresa;
            }
            return empresa;
        }

        private expedien ObtenerExpediente(int empresa, int inumexp, int iyear)
        {
            // Example: company 3, file 125, year 21 gives the key "3_125_21".
            string key = string.Format("{0}_{1}_{2}",
                                    empresa,
                                    inumexp,
                                    iyear);
            if (this.cacheExpedien.ContainsKey(key))
                return this.cacheExpedien[key];
            else
            {
                var expediente = ServicioExpedientes.buscarExpediente(instancia, empresa,
                            inumexp, iyear, true);
                this.cacheExpedien.Add(key, expediente);
                return expediente;
            }
        }

        private string ObtenerReferenciaActuaci(int empresa, Entidades.IActuacion actuacion)
        {
            // An action with no predefined code yields an empty reference, and its row is skipped.
            if (actuacion.icodigoactupredef != null)
            {
                if (this.cacheReferenciaActuaci.ContainsKey(actuacion.icodigoactupredef.Value))
                    return this.cacheReferenciaActuaci[actuacion.icodigoactupredef.Value];
                else
                {
                    var actuPre = ServicioHistorial.buscarActuacionPredefinida(instancia, empresa, actuacion.icodigoactupredef.Value);
                    // The cache stores an empty string for a missing predefined action, but this
                    // first call returns actuPre?.Referencia, which can be null. Later calls with
                    // the same code return the cached empty string.
                    this.cacheReferenciaActuaci.Add(actuacion.icodigoactupredef.Value, actuPre?.Referencia ?? String.Empty);
                    return actuPre?.Referencia;
                }
            }
            else
                return String.Empty;
        }

        /// <summary>
        /// Takes the text of srefcliente before its first double space and removes every dot.
        /// Example: "12.345.678  ABC" becomes "12.345.678" and then "12345678". A null case file or
        /// an empty srefcliente gives "".
        /// </summary>
        private string ObtenerNumeroSiniestro(expedien expediente)
        {
            string numero="";
            if (expediente != null && !string.IsNullOrEmpty(expediente.srefcliente))
            {
                numero = expediente.srefcliente ?? "";
                if (expediente.srefcliente.Contains("  "))
                    numero = expediente.srefcliente.Substring(0, expediente.srefcliente.IndexOf("  "));

                numero = numero.Replace(".", string.Empty);
            
            }
            return numero;
        }
    }
}
