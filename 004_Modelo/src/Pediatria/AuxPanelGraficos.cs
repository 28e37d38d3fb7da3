/*
 * Helpers for the five range drop-downs of the growth charts, which take a WinForms ComboBox or an
 * ASP.NET DropDownList passed as object; other control types are ignored. The display text from
 * getStringPlazo is the only link between combo items and ePlazo, and getEnumPlazo matches it
 * exactly, so the two switches must change together. getTipoPeriodo and getTipoEjeYEstatura map
 * the selected range onto AuxGraficoLineas settings. seleccionarDesplegablesDefecto picks an entry
 * per combo from the latest recorded measurement. It only searches items already present, so it
 * runs after rellenarCombos. getNombreFicheroGraficos builds the reference CSV name for a chart
 * type, sex and range.
 */
using DevExpress.XtraEditors;
using GenericParsing;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static Modelo.Pediatria.AuxGraficoLineas;

namespace Modelo.Pediatria
{
    public static class AuxPanelGraficos
    {

        public enum eSexo { Niño, Niña }
        public enum eTipoGrafico { Longitud_Para_Edad, Peso_Para_Edad, Peso_Para_Longitud, Peso_Para_Estatura, IMC_Para_Edad, Perimetro_Cefalico_Para_Edad }
        public enum ePlazo { _0_a_13_semanas, _0_a_2_anos, _2_a_5_anos, _0_a_5_anos, _0_a_18_anos }

        /// <summary>
        /// Items are appended to any already present, and the first item is then selected.
        /// </summary>
        private static void rellenarCombo(object combo, string[] items)
        {
            if (combo is ComboBox)
            {
                ComboBox cmb = (ComboBox)combo;
                cmb.Items.AddRange(items);
                cmb.SelectedIndex = 0;
            }
            else if (combo is System.Web.UI.WebControls.DropDownList)
            {
                System.Web.UI.WebControls.DropDownList cmb = (System.Web.UI.WebControls.DropDownList)combo;
                foreach (string cad in items)
                {
                    cmb.Items.Add(cad);
                }
                cmb.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Each combo gets its own range list. The weight-for-length/height combo offers only 0–2
        /// and 2–5 years. Order matters, because seleccionarPlazoDesplegable takes the first item
        /// whose range contains the date, so shorter ranges listed earlier win over 0 to 18 years.
        /// </summary>
        public static void rellenarCombos(object cmbPesoEdad, object cmbEstaturaEdad, object cmbPesoEstatura,
            object cmbIMCEdad, object cmbPerimetroEdad)
        {
            string[] plazos = new string[] { getStringPlazo(ePlazo._0_a_13_semanas), getStringPlazo(ePlazo._0_a_5_anos), getStringPlazo(ePlazo._0_a_18_anos) };
            rellenarCombo(cmbPesoEdad, plazos);
            plazos = new string[] { getStringPlazo(ePlazo._0_a_13_semanas), getStringPlazo(ePlazo._0_a_2_anos),
                getStringPlazo(ePlazo._2_a_5_anos), getStringPlazo(ePlazo._0_a_18_anos) };
            rellenarCombo(cmbEstaturaEdad, plazos);
            plazos = new string[] { getStringPlazo(ePlazo._0_a_2_anos), getStringPlazo(ePlazo._2_a_5_anos) };
            rellenarCombo(cmbPesoEstatura, plazos);
            plazos = new string[] { getStringPlazo(ePlazo._0_a_13_semanas), getStringPlazo(ePlazo._0_a_2_anos), getStringPlazo(ePlazo._2_a_5_anos),
                getStringPlazo(ePlazo._0_a_18_anos) };
            rellenarCombo(cmbIMCEdad, plazos);
            plazos = new string[] { getStringPlazo(ePlazo._0_a_13_semanas), getStringPlazo(ePlazo._0_a_5_anos), getStringPlazo(ePlazo._0_a_18_anos) };
            rellenarCombo(cmbPerimetroEdad, plazos);
        }
        public static string getStringPlazo(ePlazo plazo)
        {
            switch (plazo)
            {
                case ePlazo._0_a_13_semanas: return "0 a 13 semanas";
                case ePlazo._0_a_2_anos: return "0 a 2 años";
                case ePlazo._0_a_5_anos: return "0 a 5 años";
                case ePlazo._2_a_5_anos: return "2 a 5 años";
                case ePlazo._0_a_18_anos: return "0 a 18 años";
                default: throw new Exception("Plazo incorrecto");
            }
        }
        /// <summary>
        /// Exact text match only; null or any other text throws with a message asking the user to
        /// choose a range.
        /// </summary>
        private static ePlazo getEnumPlazo(string plazo)
        {
            switch (plazo)
            {
                case "0 a 13 semanas": return ePlazo._0_a_13_semanas;
                case "0 a 2 años": return ePlazo._0_a_2_anos;
                case "0 a 5 años": return ePlazo._0_a_5_anos;
                case "2 a 5 años": return ePlazo._2_a_5_anos;
                case "0 a 18 años": return ePlazo._0_a_18_anos;
                default: throw new Exception("Seleccione un plazo para la gráfica");
            }
        }
        /// <summary>
        /// No selection or an unsupported control leaves plazo null, which ends in the exception of
        /// the string overload.
        /// </summary>
        public static ePlazo getEnumPlazo(object combo)
        {
            string plazo = null;
            if (combo is ComboBox)
            {
                ComboBox cmb = (ComboBox)combo;
                if (cmb.SelectedIndex != -1)
                    plazo = cmb.Items[cmb.SelectedIndex].ToString();
            }
            else if (combo is System.Web.UI.WebControls.DropDownList)
            {
                System.Web.UI.WebControls.DropDownList cmb = (System.Web.UI.WebControls.DropDownList)combo;
                if (cmb.SelectedIndex != -1)
                    plazo = cmb.Items[cmb.SelectedIndex].ToString();
            }
            return getEnumPlazo(plazo);
        }
        /// <summary>
        /// Only the 13-week range is plotted by week; every other range is plotted by month.
        /// </summary>
        public static eTipoPeriodo getTipoPeriodo(object combo)
        {
            switch (getEnumPlazo(combo))
            {
                case ePlazo._0_a_13_semanas: return AuxGraficoLineas.eTipoPeriodo.Semanal;
                default: return eTipoPeriodo.Mensual;
            }
        }
        /// <summary>
        /// Ranges under two years use length, and longer ranges use height.
        /// </summary>
        public static eTipoEjeY getTipoEjeYEstatura(object combo)
        {
            switch (getEnumPlazo(combo))
            {
                case ePlazo._0_a_13_semanas: case ePlazo._0_a_2_anos: return eTipoEjeY.Longitud;
            }
            return eTipoEjeY.Estatura;
        }
        /// <summary>
        /// Walks the rows from last to first, so each date is taken from the last row, in table
        /// order, holding that measurement. fecha3 needs weight and height in the same row. The
        /// early exit does not wait for fecha3, which then falls back to today if it has not been
        /// found yet.
        /// </summary>
        public static void seleccionarDesplegablesDefecto(DateTime fechaNacimiento, DataTable pesosEstaturas,
            object cmbPesoEdad, object cmbEstaturaEdad, object cmbPesoEstatura, object cmbIMCEdad, object cmbPerimetroEdad)
        {
            DateTime? fecha1 = null, fecha2 = null, fecha3 = null, fecha4 = null, fecha5 = null;
            for (int a = pesosEstaturas.Rows.Count - 1; a >= 0; a--)
            {
                DataRow registro = pesosEstaturas.Rows[a];
                // Rows without a date are ignored for every combo.
                var fecha = FactoriaConexionSqlServer.getNullableDateTime(registro["fecha"]);
                if (fecha != null)
                {
                    var peso = FactoriaConexionSqlServer.getNullableDecimal(registro["peso"]);
                    if (fecha1 == null && peso != null)
                        fecha1 = fecha;
                    var estatura = FactoriaConexionSqlServer.getNullableDecimal(registro["estatura"]);
                    if (fecha2 == null && estatura != null)
                        fecha2 = fecha;
                    if (fecha3 == null && peso != null && estatura != null)
                        fecha3 = fecha;
                    if (fecha4 == null && FactoriaConexionSqlServer.getNullableDecimal(registro["IMC"]) != null)
                        fecha4 = fecha;
                    if (fecha5 == null && FactoriaConexionSqlServer.getNullableDecimal(registro["perimetro"]) != null)
                        fecha5 = fecha;
                    if (fecha1 != null && fecha2 != null && fecha4 != null && fecha5 != null)
                        break;
                }
            }
            // Combos with no matching measurement are placed by today's date instead.
            if (fecha1 == null) fecha1 = DateTime.Now.Date;
            if (fecha2 == null) fecha2 = DateTime.Now.Date;
            if (fecha3 == null) fecha3 = DateTime.Now.Date;
            if (fecha4 == null) fecha4 = DateTime.Now.Date;
            if (fecha5 == null) fecha5 = DateTime.Now.Date;

            seleccionarPlazoDesplegable(fechaNacimiento, cmbPesoEdad, fecha1.Value);
            seleccionarPlazoDesplegable(fechaNacimiento, cmbEstaturaEdad, fecha2.Value);
            seleccionarPlazoDesplegable(fechaNacimiento, cmbPesoEstatura, fecha3.Value);
            seleccionarPlazoDesplegable(fechaNacimiento, cmbIMCEdad, fecha4.Value);
            seleccionarPlazoDesplegable(fechaNacimiento, cmbPerimetroEdad, fecha5.Value);
        }
        /// <summary>
        /// Selects the first item whose range contains the date, or the last item when none does.
        /// For a child 18 months old at the measurement, the height list skips 0 to 13 weeks and
        /// selects 0 to 2 years.
        /// </summary>
        private static void seleccionarPlazoDesplegable(DateTime fechaNacimiento, object combo, DateTime fecha)
        {
            if (combo is ComboBox)
            {
                ComboBox cmb = (ComboBox)combo;
                foreach (object obj in cmb.Items)
                {
                    if (fechaEnPlazoFechaNacimiento(fechaNacimiento, fecha, getEnumPlazo(obj.ToString())))
                    {
                        cmb.SelectedItem = obj;
                        return;
                    }
                }
                if (cmb.Items.Count > 0)
                    cmb.SelectedIndex = cmb.Items.Count - 1;
            }
            else if (combo is System.Web.UI.WebControls.DropDownList)
            {
                System.Web.UI.WebControls.DropDownList cmb = (System.Web.UI.WebControls.DropDownList)combo;
                foreach (System.Web.UI.WebControls.ListItem obj in cmb.Items)
                {
                    if (fechaEnPlazoFechaNacimiento(fechaNacimiento, fecha, getEnumPlazo(obj.Text)))
                    {
                        cmb.SelectedIndex = cmb.Items.IndexOf(obj);
                        return;
                    }
                }
                if (cmb.Items.Count > 0)
                    cmb.SelectedIndex = cmb.Items.Count - 1;
            }
        }
        /// <summary>
        /// Both bounds are strict, so a date on the day of birth, or exactly on a boundary such as
        /// the second birthday, is in no range. The 13 weeks are 91 days.
        /// </summary>
        private static bool fechaEnPlazoFechaNacimiento(DateTime fechaNacimiento, DateTime fecha, ePlazo plazo)
        {
            switch (plazo)
            {
                case ePlazo._0_a_13_semanas: return fecha > fechaNacimiento && fecha < fechaNacimiento.AddDays(13 * 7);
                case ePlazo._0_a_2_anos: return fecha > fechaNacimiento && fecha < fechaNacimiento.AddYears(2);
                case ePlazo._0_a_5_anos: return fecha > fechaNacimiento && fecha < fechaNacimiento.AddYears(5);
                case ePlazo._2_a_5_anos: return fecha > fechaNacimiento.AddYears(2) && fecha < fechaNacimiento.AddYears(5);
                case ePlazo._0_a_18_anos: return fecha > fechaNacimiento && fecha < fechaNacimiento.AddYears(18);
                default: throw new Exception("Plazo incorrecto");
            }
        }
        /// <summary>
        /// Fills "tab_{type}_{sex}_p_{range}.csv"; for example, Peso_Para_Edad, Niña and
        /// _0_a_5_anos give "tab_wfa_girls_p_0_5.csv".
        /// </summary>
        public static string getNombreFicheroGraficos(eTipoGrafico etipo, eSexo esexo, ePlazo eplazo)
        {
            var plantillaFichero = "tab_{0}_{1}_p_{2}.csv";
            string tipo = null;
            string sexo = null;
            string plazo = null;

            switch (etipo)
            {
                case eTipoGrafico.Longitud_Para_Edad: tipo = "lhfa"; break;
                case eTipoGrafico.Peso_Para_Edad: tipo = "wfa"; break;
                case eTipoGrafico.Peso_Para_Longitud: tipo = "wfl"; break;
                case eTipoGrafico.Peso_Para_Estatura: tipo = "wfh"; break;
                case eTipoGrafico.IMC_Para_Edad: tipo = "bmi"; break;
                case eTipoGrafico.Perimetro_Cefalico_Para_Edad: tipo = "hcfa"; break;
            }

            switch (esexo)
            {
                case eSexo.Niña: sexo = "girls"; break;
                case eSexo.Niño: sexo = "boys"; break;
            }

            switch (eplazo)
            {
                case ePlazo._0_a_13_semanas: plazo = "0_13"; break;
                case ePlazo._0_a_2_anos: plazo = "0_2"; break;
                case ePlazo._2_a_5_anos: plazo = "2_5"; break;
                case ePlazo._0_a_5_anos: plazo = "0_5"; break;
                case ePlazo._0_a_18_anos: plazo = "0_18"; break;
            }

            return string.Format(plantillaFichero, tipo, sexo, plazo);
        }
    }
}
