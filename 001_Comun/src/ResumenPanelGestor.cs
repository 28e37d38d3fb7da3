/*
 * Builds the summary indicators for one module and group. Inicializar must run first, because the
 * module and group it stores feed the query that CalcularIndicadores sends to
 * GestorContextoSinCache.CargarResumenes along with the already filtered rows. For the
 * professional dialogues module, two percentages are also computed locally from the rows. Every
 * result is written into the inherited dictIndicadores, reusing existing indicators by label.
 */
using Comun.AppContext;
using Controles.IxraLix;
using Modelo.DAOs.Factorias;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun
{
    public class ResumenPanelGestor : ResumenPanel
    {
        private ModulosControl _modulo;
        private int _idGrupo;

        /// <summary>
        /// The module number is the enum's underlying value plus one, so a value of 0 maps to 1.
        /// </summary>
        private int IdModulo
        {
            get => (int)_modulo + 1;
        }

        public ResumenPanelGestor()
        {
        }

        public void Inicializar(ModulosControl modulo, int idGrupo)
        {
            _modulo = modulo;
            _idGrupo = idGrupo;
        }

        //trae los datos de me proceso que pasan por el 'operador', correspondientes del filtro de datos que ya esta aplicado en 'datos'
        protected override void CalcularIndicadores(DataTable datos, bool reload=false)
        {
			// The query gets the session instance, company, user and the same filtered rows held
			// in datos, so its totals match what the panel shows.
			Dictionary<string, object> diIndicadores = GestorContextoSinCache.CargarResumenes(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, IdModulo, _idGrupo, AppContext.AppContext.Codusu, datos, _operador, null, true);
            // Clearing on reload drops labels from an earlier load that the query no longer
            // returns; without reload, existing indicators are only updated.
            if (reload) dictIndicadores.Clear();
            if (_modulo == ModulosControl.dialogos_profesionales) // se añaden los indicadores que no se pueden calcular en BD
            {
                diIndicadores.Add("Total Objetivo", calcularTotalObjetivo(datos));
                diIndicadores.Add("Total PIA", calcularTotalPIA(datos));
            }
            foreach (var key in diIndicadores.Keys)
            {
                MNIndicador indicador;
                // Known labels keep their indicator and only get a new value, while unknown labels
                // get a new indicator labelled with the key.
                if (dictIndicadores.ContainsKey(key))
                    indicador = dictIndicadores[key];
                else
                {
                    indicador = new MNIndicador();
                    indicador.Etiqueta = key;
                    dictIndicadores.Add(key, indicador);
                }
                indicador.Valor = Convert.ToString(diIndicadores[key]);
            }
        }

        /// <summary>
        /// Sums ponderacion times porestadofin per sobjetivo, skipping rows where either is null,
        /// then divides the grand sum by 100 and by the number of objectives. Example: A has 50*80
        /// and 50*100, giving 9000, and B has 100*60, giving 6000; 15000 / 100 / 2 = 75, returned
        /// as "75%". With no usable rows it returns "0%".
        /// </summary>
        private object calcularTotalPIA(DataTable datos)
        { //Totales PIA = Ponderacion * Estado final (si cumplimiento)
            Dictionary<string, decimal> dictPoderado = new Dictionary<string, decimal>(); //Ponderacion*Estado final por codigo de objetivo
            foreach (DataRow r in datos.Rows)
            {
                // A null objective code is grouped under the empty string.
                string codigo = FactoriaConexionSqlServer.getNullableString(r["sobjetivo"])?? "";
				decimal? ponderacion = FactoriaConexionSqlServer.getNullableDecimal(r["ponderacion"]);
				decimal? estadofin = FactoriaConexionSqlServer.getNullableDecimal(r["porestadofin"]);
                if (ponderacion.HasValue && estadofin.HasValue)
                {
                    decimal calculo = ponderacion.Value * estadofin.Value;
                    if (dictPoderado.ContainsKey(codigo))
                        dictPoderado[codigo] += calculo;
                    else
                        dictPoderado.Add(codigo, calculo);
                }
            }

            decimal totalPoderado = 0;//total de ponderado por objetivo
            foreach (var key in dictPoderado.Keys)
                totalPoderado += dictPoderado[key];
            decimal totalPIA = dictPoderado.Count > 0 ? totalPoderado / 100 / dictPoderado.Count : 0; //Dividido entre los distintos 'sobjetivo'
			totalPIA = Math.Round(totalPIA, 1);
            return totalPIA.ToString() + "%";
        }

        /// <summary>
        /// Returns "" as soon as a row has no objective code or a second code appears; otherwise
        /// sums ponderacion times porestadofin over the rows and divides by 100. Example: 60*90 +
        /// 40*50 = 7400, so "74%". An empty table gives "0%".
        /// </summary>
        private object calcularTotalObjetivo(DataTable datos)
        {
            string idObjetivo = null;
            decimal total = 0;
            foreach (DataRow r in datos.Rows)
            {
                string codigo = FactoriaConexionSqlServer.getNullableString(r["sobjetivo"]);
                if (string.IsNullOrEmpty(codigo) || (idObjetivo != null && codigo != idObjetivo))
                    return "";
                idObjetivo = codigo;
                decimal? ponderacion = FactoriaConexionSqlServer.getNullableDecimal(r["ponderacion"]);
                decimal? estadofin = FactoriaConexionSqlServer.getNullableDecimal(r["porestadofin"]);
                if (ponderacion.HasValue && estadofin.HasValue)
                    total += ponderacion.Value * estadofin.Value;
            }
            decimal totalTotalObjetivo = (total / 100);
            totalTotalObjetivo = Math.Round(totalTotalObjetivo, 1);
            return totalTotalObjetivo.ToString() + "%";
        }
    }
}
