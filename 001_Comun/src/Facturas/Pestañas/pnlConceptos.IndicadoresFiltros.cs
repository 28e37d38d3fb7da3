/*
 * Builds the footer indicators and the SQL filters behind the concepts panel's balance views, and
 * fills the balance-type combo that selects between them. CrearIndicadores sums the loaded
 * concepts by their stipo and turns the totals into labelled, signed footer values. GetFiltroSaldo
 * maps the selected TipoSaldo to a list of SqlFilter, built from GetFiltroTipo and its helpers.
 * RellenarComboSaldos lists only the balance types that the configuration enables, and it hooks
 * the combo so that each selection change reloads the balances. The combo's selection is read by
 * CrearIndicadores, GetFiltroFacturado and SaldoSeleccionado.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Controles;
using Modelo.Servicios.ServicioFacturacion;
using Comun.Facturas.Clases;
using Modelo.Entidades;
using Modelo;
using Modelo.DAOs.Factorias;
using Modelo.Servicios;
using Controles.IxraLix;
using Comun.Informes;
using Modelo.Factorias;
using Comun.Clientes.Paneles;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler.Drawing;
using Modelo.Conversores;

namespace Comun.Facturas.Pestañas
{
    public partial class pnlConceptos : MNUserControl
    {
        /// <summary>
        /// ARTICULOS is reported in the singular as "ARTICULO", the same literal the stipo filters
        /// in GetFiltroTotales use. Every other account type is returned as its enum name.
        /// </summary>
        private static string GetDescripcionTipo(Concepto concepto)
        {
            TipoCuenta tipoServ = Modelo.Factorias.Servicios.ServicioFacturacion.getTipoCuenta(concepto.stipo, concepto.bhonoarticulo, concepto.honogasto);
            if (tipoServ == TipoCuenta.ARTICULOS) return "ARTICULO";
            else return tipoServ.ToString();
        }

        private void AsociarTabla()
        {
            grid.DataSource = conceptos;
        }

        /// <summary>
        /// Only the first selected row counts. The result is null when nothing is selected or when
        /// the bound item is not a Concepto.
        /// </summary>
        private Concepto getConceptoSeleccionado()
        {
            if (grid.SelectedRows.Count == 0) return null;
            else return grid.SelectedRows[0].DataBoundItem as Concepto;
        }
        private void mostrarPopUpAltaRapida()
        {
            // The popup is created only once, so its event handlers are attached a single time;
            // creating it again on each call would raise ConceptoAceptado more than once.
            if (pnlAltaRapida == null)
            {
                pnlAltaRapida = new pnlAltaRapidaConcepto(esRecibida);
                pnlAltaRapida.Name = "pnlAltaRapida";
                pnlAltaRapida.BorderStyle = BorderStyle.FixedSingle;
                pnlAltaRapida.ConceptoAceptado += new pnlAltaRapidaConcepto.ConceptoAceptadoHandler(pnlAltaRapida_ConceptoAceptado);
                pnlAltaRapida.ConceptoEditar += new pnlAltaRapidaConcepto.ConceptoEditarHandler(pnlAltaRapida_ConceptoEditar);
                pnlAltaRapida.Inicializar(instancia, numEmpresa, configuracion);
            }
            // Reiniciar runs on every show, so a reused popup does not keep the previous entry's
            // data.
            pnlAltaRapida.Reiniciar();
            // A vertical offset equal to pnlGrid.Height places the popup just below the grid
            // panel.
            pnlAltaRapida.Show(pnlGrid, new Point(0, pnlGrid.Height));
        }

        #region Indicadores
        private void CrearIndicadores(bool recalcularCampos = true)
        {
            // No indicators are computed unless GeneralCuentas is set.
            if (!GeneralCuentas) return;
            
            bool existenProvisionesSup = configuracion.bverprovsup == 1;
            bool existeAnticipo = configuracion.bveranticipo;

            Dictionary<string, string> dicIndicador = new Dictionary<string, string>();
            // Provisions, requested provisions (VARIOS with subtipo 2) and suplidos (GASTO) are
            // only summed when bverprovsup is 1; otherwise they stay zero, so the sections below
            // that show them print 0.
            decimal provisiones = (existenProvisionesSup ? Conceptos.Where(x => x.stipo == "PROVISION").Sum(x => x.ImporteCalculado) : decimal.Zero);
            decimal provisionesSup = (existenProvisionesSup ? Conceptos.Where(x => x.stipo == "VARIOS" && x.subtipo == 2).Sum(x => x.ImporteCalculado) : decimal.Zero);
            decimal suplidos = (existenProvisionesSup ? Conceptos.Where(x => x.stipo == "GASTO").Sum(x => x.ImporteCalculado) : decimal.Zero);
            decimal anticipos = (existeAnticipo ? Conceptos.Where(x => x.stipo == "ANTICIPO").Sum(x => x.ImporteCalculado) : decimal.Zero);
            decimal cobros = decimal.Zero;
            // A COBRO counts as a real collection when importeEntrada is non-null and non-zero. A
            // COBRO with null or zero importeEntrada counts as a discount, and discounts are
            // subtracted. Example: collections of 100 and a discount of 20 give cobros 80.
            decimal cobrosTotales = Convert.ToDecimal(Conceptos.Where(x => x.stipo == "COBRO" && x.importeEntrada != null && x.importeEntrada != decimal.Zero).Sum(x => x.ImporteCalculado));
            decimal descuentos = Convert.ToDecimal(Conceptos.Where(x => x.stipo == "COBRO" && (x.importeEntrada ?? decimal.Zero) == decimal.Zero).Sum(x => x.ImporteCalculado));
            cobros = cobrosTotales - descuentos;

            // Outgoing previas require importeEntrada exactly zero, so a null importeEntrada falls
            // into neither sum. Incoming previas require importeEntrada above zero.
            decimal previasSalida = Conceptos.Where(x => x.stipo == "PREVIAS" && x.importeEntrada == decimal.Zero).Sum(x => x.importeventa);
            decimal previasEntrada = Conceptos.Where(x => x.stipo == "PREVIAS" && x.importeEntrada > decimal.Zero).Sum(x => Convert.ToDecimal(x.importeEntrada));
            if (Tipo == ETipo.Saldos)
            {
                TipoSaldo tipo = (TipoSaldo)cbTipoSaldo.CampoCombo.SelectedValue;
                switch (tipo)
                {
                    case TipoSaldo.GeneralConPendiente:
                    case TipoSaldo.Facturado:
                    case TipoSaldo.NoFacturado:
                        // The first argument is false only for NoFacturado. VARIOS is included
                        // only for GeneralConPendiente, and only when bvervarios is on.
                        bool varios = configuracion.bvervarios && tipo == TipoSaldo.GeneralConPendiente;
                        dicIndicador = ObtenerIndicadoresTotales(tipo != TipoSaldo.NoFacturado, false, varios, true);
                        break;
                    case TipoSaldo.ProvSupFacturado:
                        dicIndicador = ObtenerIndicadoresTotales(true, false, false, true);
                        break;
                    case TipoSaldo.Provisiones:
                        dicIndicador = new Dictionary<string, string>();
                        // With vertiposprov the label becomes "Provisiones Recibidas", and the
                        // requested provisions get their own line.
                        dicIndicador.Add("Provisiones" + (configuracion.vertiposprov ? " Recibidas" : ""), provisiones.ToString(MASK));
                        if (configuracion.vertiposprov) dicIndicador.Add("Provisiones Solicitadas", provisionesSup.ToString(MASK));
                        break;
                    case TipoSaldo.Suplidos:
                        dicIndicador = new Dictionary<string, string>();
                        dicIndicador.Add("Suplidos", suplidos.ToString(MASK));
                        break;
                    case TipoSaldo.ProvisionesSuplidos:
                        dicIndicador = new Dictionary<string, string>();
                        dicIndicador.Add("Número", Conceptos.Count + "");
                        if (configuracion.vertiposprov) dicIndicador.Add("Provisiones Solicitadas", provisionesSup.ToString(MASK));
                        dicIndicador.Add("Provisiones" + (configuracion.vertiposprov ? " Recibidas" : ""), provisiones.ToString(MASK));
                        dicIndicador.Add(menos + "Suplidos", suplidos.ToString(MASK));
                        // Saldo is provisions minus suplidos. Example: 500 received and 120 of
                        // suplidos give 380.
                        dicIndicador.Add(igual + "Saldo", (provisiones - suplidos).ToString(MASK));
                        break;
                    case TipoSaldo.Cobros:
                        dicIndicador = new Dictionary<string, string>();
                        if (existenProvisionesSup) dicIndicador.Add("Provisiones" + (configuracion.vertiposprov ? " Recibidas" : ""), provisiones.ToString(MASK));
                        // The "+" prefix is added only when an earlier line exists, so the first
                        // indicator never carries a sign.
                        if (existeAnticipo) dicIndicador.Add((existenProvisionesSup ? mas : "") + "Anticipos", anticipos.ToString(MASK));
                        dicIndicador.Add((existenProvisionesSup || existeAnticipo ? mas : "") + "Cobros", cobros.ToString(MASK));
                        // Saldo is added only when provisions or advances were listed next to
                        // Cobros. When both flags are off only "Cobros" appears, since a total
                        // would repeat it.
                        if (dicIndicador.Count != 1) dicIndicador.Add(igual + "Saldo", ((existenProvisionesSup ? provisiones : decimal.Zero) + (existeAnticipo ? anticipos : decimal.Zero) + cobros).ToString(MASK));
                        break;
                    case TipoSaldo.Previas:
                    case TipoSaldo.Previas_Cliente:
                    case TipoSaldo.Previas_Contrario:
                        dicIndicador = new Dictionary<string, string>();
                        dicIndicador.Add("Número", Conceptos.Count + "");
                        dicIndicador.Add("Total Entradas", previasEntrada.ToString(MASK));
                        dicIndicador.Add("Total Salidas", previasSalida.ToString(MASK));
                        // Saldo Total Previas is incoming minus outgoing. Example: 300 in and 450
                        // out give -150.
                        dicIndicador.Add("Saldo Total Previas", Convert.ToDecimal(previasEntrada - previasSalida).ToString(MASK));
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Any Tipo other than Saldos always uses the general totals, whatever the combo
                // holds.
                dicIndicador = ObtenerIndicadoresTotales(false, true, configuracion.bvervarios, true);
            }
        
            int cont = 1;
            // Indicators are rebuilt when asked to or when their number no longer matches.
            // Otherwise only the values further down are refreshed.
            if (recalcularCampos || (!(pnlIndicadoresPie.CountIndicadores() == dicIndicador.Count)))
            {
                // In Saldos mode the set of lines depends on the balance type, so the panel is
                // always emptied and rebuilt. In other modes existing indicators are kept unless
                // the panel is empty.
                if (Tipo == ETipo.Saldos) pnlIndicadoresPie.Vaciar();
                if (pnlIndicadoresPie.CountIndicadores() == 0 || (Tipo == ETipo.Saldos))
                {
                    // Layout is suspended while indicators are added and resumed once afterwards.
                    pnlIndicadoresPie.SetEnableLayout(false);
                    foreach (string key in dicIndicador.Keys)
                    {
                        string nomIndicador = "";
                        string signoStr = "";
                        MNIndicador.Signo signoInd = MNIndicador.Signo.Ninguno;
                        // A key carrying SEPARADOR is split into a sign part and a label. "+", "-"
                        // and "=" map to Aumenta, Disminuye and Igual; any other sign, or a key
                        // without the separator, gets Signo.Ninguno.
                        if (key.Contains(SEPARADOR))
                        {
                            signoStr = key.Split(new string[] { SEPARADOR }, StringSplitOptions.None)[0];
                            nomIndicador = key.Split(new string[] { SEPARADOR }, StringSplitOptions.None)[1];
                            switch (signoStr)
                            {
                                case "+": signoInd = MNIndicador.Signo.Aumenta; break;
                                case "-": signoInd = MNIndicador.Signo.Disminuye; break;
                                case "=": signoInd = MNIndicador.Signo.Igual; break;
                            }
                        }
                        else nomIndicador = key;
                        // Indicators get positional ids "1", "2", …, which the value loop below
                        // reuses.
                        pnlIndicadoresPie.AñadirIndicador(cont + "", nomIndicador, Modelo.Configuracion.Visualizacion.Unidades.Moneda, signoInd, false, true);
                        cont++;
                    }
                    pnlIndicadoresPie.SetEnableLayout(true);
                }
            }
            // Values are assigned by the same positional ids. Keys and Values of one dictionary
            // enumerate in matching order, so each value lands on the indicator created for its
            // key.
            cont = 1;
            foreach (string valor in dicIndicador.Values)
            {
                pnlIndicadoresPie.ActualizarValor(cont + "", valor);
                cont++;
            }
        }
        #endregion

        #region Filtro Conceptos Traspaso
        /// <summary>
        /// Builds one AND filter per type, each matching stipo with LIKE. An empty array gives an
        /// empty list.
        /// </summary>
        private List<SqlFilter> GetFiltroTipo(string[] tipos)
        {
            List<SqlFilter> ret = new List<SqlFilter>();
            foreach (string tipo in tipos)
            {
                SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
                filtro.Add("stipo", TipoComparacion.LIKE, tipo, DbType.String);
                ret.Add(filtro);
            }
            return ret;
        }

        /// <summary>
        /// Matches honorarium concepts whose facturado flag is "S".
        /// </summary>
        private SqlFilter GetFiltroHonoFacturado()
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("stipo", TipoComparacion.EQ, "HONORARIO", DbType.String);
            filtro.Add("facturado", TipoComparacion.EQ, "S", DbType.String);
            return filtro;
        }

        /// <summary>
        /// The base types are always included. A null or true facturado also adds COBRO and
        /// DESCUENTO, and PROVISION is added when bverprovsup is 1.
        /// </summary>
        private List<SqlFilter> GetFiltroTotales(bool? facturado = false, bool mostrarVarios = false)
        {
            List<SqlFilter> ret = new List<SqlFilter>();
            List<string> tipos = new List<string>() { "GASTO", "HONORARIO", "DERECHO", "ARTICULO", "ANTICIPO" };
            if (facturado != false) tipos.AddRange(new string[] { "COBRO", "DESCUENTO" });
            if (configuracion.bverprovsup == 1) tipos.Add("PROVISION");
            // When VARIOS is not shown in full, the filter for requested provisions (VARIOS with
            // subtipo 2) is still added at the front of the list.
            if (mostrarVarios) tipos.Add("VARIOS");
            else
            {
                // Index 1 is the VARIOS/subtipo filter, because GetFiltroProvisiones defaults to
                // solicitadas = true and puts PROVISION first.
                SqlFilter provSupFiltro = GetFiltroProvisiones()[1];
                ret.Add(provSupFiltro);
            }
            ret.AddRange(GetFiltroTipo(tipos.ToArray()));
            return ret;
        }

        /// <summary>
        /// The result always holds the PROVISION filter. With solicitadas it also holds VARIOS
        /// narrowed to isubtipo 2 as the second element.
        /// </summary>
        private List<SqlFilter> GetFiltroProvisiones(bool solicitadas = true)
        {
            List<SqlFilter> ret = GetFiltroTipo(new string[] { "PROVISION" });
            if (solicitadas)
            {
                SqlFilter provSupFiltro = GetFiltroTipo(new string[] { "VARIOS" })[0];
                provSupFiltro.Add("isubtipo", TipoComparacion.EQ, 2, DbType.Int16);
                ret.Add(provSupFiltro);
            }
            return ret;
        }

        private List<SqlFilter> GetFiltroProvSupFacturados()
        {
            // Combines provisions, requested provisions and GASTO with a separate filter requiring
            // facturado "S" and clasecuenta 0.
            List<SqlFilter> ret = GetFiltroProvisiones();
            ret.AddRange(GetFiltroTipo(new string[] { "GASTO" }));
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("facturado", TipoComparacion.EQ, "S", DbType.String);
            filtro.Add("clasecuenta", TipoComparacion.EQ, 0, DbType.Int32);
            ret.Add(filtro);
            return ret;
        }

        /// <summary>
        /// The result is null when the combo is empty or has no selection, and for any balance type
        /// other than NoFacturado (false) or Facturado (true).
        /// </summary>
        private bool? GetFiltroFacturado()
        {
            if (cbTipoSaldo.CampoCombo.Items.Count == 0 || cbTipoSaldo.CampoCombo.SelectedIndex == -1) return null;
            
            switch ((TipoSaldo)cbSaldo.SelectedValue)
            {
                case TipoSaldo.NoFacturado:
                    return false;
                case TipoSaldo.Facturado:
                    return true;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Falls back to Facturado when the combo is empty or has no selection.
        /// </summary>
        private TipoSaldo SaldoSeleccionado
        {
            get
            {
                if (cbTipoSaldo.CampoCombo.Items.Count == 0 || cbTipoSaldo.CampoCombo.SelectedIndex == -1) return TipoSaldo.Facturado;
                else return (TipoSaldo)cbSaldo.SelectedValue;
            }
        }
        private List<SqlFilter> GetFiltroSaldo()
        {
            return GetFiltroSaldo(SaldoSeleccionado);
        }

        /// <summary>
        /// Facturado has no case of its own and reaches the default, which asks for the invoiced
        /// totals.
        /// </summary>
        private List<SqlFilter> GetFiltroSaldo(TipoSaldo tipo)
        {
            List<SqlFilter> ret = null;
            switch (tipo)
            {
                case TipoSaldo.GeneralConPendiente:
                    // GeneralConPendiente passes a null facturado, which still adds COBRO and
                    // DESCUENTO, and includes every VARIOS concept.
                    return GetFiltroTotales(facturado: null, mostrarVarios: true);
                case TipoSaldo.NoFacturado:
                    return GetFiltroTotales(facturado: false);
                case TipoSaldo.ProvSupFacturado:
                    return GetFiltroProvSupFacturados();
                case TipoSaldo.Provisiones:
                    return GetFiltroProvisiones(solicitadas: true);
                case TipoSaldo.Suplidos:
                    return GetFiltroTipo(new string[] { "GASTO" });
                case TipoSaldo.ProvisionesSuplidos:
                    // ProvisionesSuplidos is received and requested provisions plus GASTO,
                    // matching the lines CrearIndicadores shows for that type.
                    ret = GetFiltroProvisiones(solicitadas: true);
                    SqlFilter filtroSup = GetFiltroTipo(new string[] { "GASTO" })[0];
                    ret.Add(filtroSup);
                    return ret;
                case TipoSaldo.Cobros:
                    List<string> tiposcob = new List<string>() { "COBRO" };
                    // PROVISION is added to COBRO only when bverprovsup is 1, in line with the
                    // Cobros indicators.
                    if (configuracion.bverprovsup == 1) tiposcob.Add("PROVISION");
                    return GetFiltroTipo(tiposcob.ToArray());
                case TipoSaldo.Previas:
                case TipoSaldo.Previas_Cliente:
                case TipoSaldo.Previas_Contrario:
                    List<string> tiposprev = new List<string>() { "PREVIAS" };
                    return GetFiltroTipo(tiposprev.ToArray());
                default:
                    return GetFiltroTotales(facturado: true);
            }
        }
        #endregion

        #region Combo Saldos
        private void RellenarComboSaldos()
        {
            // The early return on a filled combo keeps the SelectedIndexChanged handler from being
            // attached more than once.
            if (cbTipoSaldo.CampoCombo.Items.Count > 0) return;
            bool existenProvisiones = (configuracion.bverprovsup == 1);
            // Previas are available when any of the four previas flags is 1.
            bool existenPrevias = (configuracion.bverprevias == 1 || configuracion.bverprevias1 == 1 || configuracion.bverprevias2 == 1 || configuracion.bverprevias3 == 1);
            cbSaldo.SetAsDropDownListWithWhiteBackGround(9);
            List<TipoSaldo> tiposSaldo = System.Enum.GetValues(typeof(TipoSaldo)).Cast<TipoSaldo>().ToList();
            // Without provisions every provision- and suplido-based balance type is removed.
            // Without previas all three previas variants are removed.
            if (!existenProvisiones) tiposSaldo = tiposSaldo.Where(x => x != TipoSaldo.Provisiones && x != TipoSaldo.Suplidos && x != TipoSaldo.ProvisionesSuplidos && x != TipoSaldo.ProvSupFacturado).ToList();
            if (!existenPrevias) tiposSaldo = tiposSaldo.Where(x => x != TipoSaldo.Previas && x != TipoSaldo.Previas_Cliente && x != TipoSaldo.Previas_Contrario).ToList();

            // Items are keyed by their description text, so two types with the same description
            // would make ToDictionary throw. The value kept is the enum's integer.
            Dictionary<string, int> tiposDict = tiposSaldo.ToDictionary(t => t.ToDescription(), t => (int)t);
            cbSaldo.DataSource = new BindingSource(tiposDict, null);
            cbSaldo.DisplayMember = "Key";
            cbSaldo.ValueMember = "Value";
            cbSaldo.ClaveRegistro = DOMINIO_REG + nameof(cbTipoSaldo);
            // Every selection change reloads the balances for the current cod and anho.
            cbTipoSaldo.CampoCombo.SelectedIndexChanged += (s, e) => { CargarSaldos(cod, anho); };
        }
        #endregion
    }
}
