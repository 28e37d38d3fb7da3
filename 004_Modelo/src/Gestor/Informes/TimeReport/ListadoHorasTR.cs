/*
 * Assembles a single DevExpress report from one sub-report per user, filled with data from
 * InformeTR. The first constructor loads one 31-day window from the database. The second groups a
 * supplied table's rows by the calendar month of dfechaact and builds a fresh InformeTR for each
 * month, so the same user can appear once per month. Each SubListadoUsuario is rendered and its
 * pages are appended in turn, with page numbering made continuous across them.
 */
using DevExpress.XtraReports.UI;
using Modelo.DAOs.Factorias;
using static Modelo.Factorias.Servicios;
using System.Collections.Generic;

using System;
using System.Data;

namespace Modelo.Gestor.Informes.TimeReport {
    public class ListadoHorasTR : XtraReport {
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private System.ComponentModel.IContainer components = null;

        public ListadoHorasTR(string instancia, int numEmpresa, DateTime fechaInicial, int? usuarioSel, bool soloActuacionesTimeReport = false) {
            InitializeComponent();

            var informe = new InformeTR(instancia, numEmpresa);
            informe.cargarDatosPeriodo(fechaInicial, usuarioSel, soloActuacionesTimeReport);

            List<int> listaUsuarios = informe.obtenerUsuariosPeriodo();
            foreach (int subusu in listaUsuarios) {
                String nombreUsu = "DESPACHO";
                // User numbers of 0 or below are shown as "DESPACHO" without a name lookup.
                if (subusu > 0)
                    nombreUsu = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, subusu);

                DataTable tablaDatos = informe.obtenerDatosUsuario(subusu);
                Dictionary<int, string> totalesDia = informe.obtenerTotalesUsuario(subusu);
                String totalPeriodo = informe.obtenerTotalPeriodo(subusu);

                var subListado = new SubListadoUsuario(nombreUsu, tablaDatos, totalesDia, totalPeriodo, fechaInicial);
                // The sub-report must be rendered before its Pages are read, otherwise there are
                // no pages to copy.
                subListado.CreateDocument();

                this.Pages.AddRange(subListado.Pages);
            }

            this.PrintingSystem.ContinuousPageNumbering = true;
        }

        public ListadoHorasTR(string instancia, int numEmpresa, DataTable tabla) {
            InitializeComponent();

            // Holds the first day of each month that occurs in the table, once each and in order
            // of first appearance; rows with a null date are ignored.
            var mesesAfectados = new List<DateTime>();

            foreach (DataRow row in tabla.Rows) {
                DateTime? fechaAct = FactoriaConexionSqlServer.getNullableDateTime(row["dfechaact"]);
                if (fechaAct.HasValue)
                    if (!mesesAfectados.Contains(new DateTime(fechaAct.Value.Year, fechaAct.Value.Month, 1))) //Primer día del mes
                        mesesAfectados.Add(new DateTime(fechaAct.Value.Year, fechaAct.Value.Month, 1));
            }

            foreach (DateTime mes in mesesAfectados) {
                var informe = new InformeTR(instancia, numEmpresa);
                // Passing the first day of the month aligns the calendar-month filter with
                // ResumenHoras day numbering, so day 1 of the month is column 1. Months shorter
                // than 31 days leave their trailing columns empty.
                informe.cargarDatosPeriodo(mes, tabla);

                List<int> listaUsuarios = informe.obtenerUsuariosPeriodo();
                foreach (int subusu in listaUsuarios) {
                    String nombreUsu = "DESPACHO";
                    if (subusu > 0)
                        nombreUsu = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, subusu);

                    DataTable tablaDatos = informe.obtenerDatosUsuario(subusu);
                    Dictionary<int, string> totalesDia = informe.obtenerTotalesUsuario(subusu);
                    String totalPeriodo = informe.obtenerTotalPeriodo(subusu);

                    var subListado = new SubListadoUsuario(nombreUsu, tablaDatos, totalesDia, totalPeriodo, mes);
                    subListado.CreateDocument();

                    this.Pages.AddRange(subListado.Pages);
                }
            }

            this.PrintingSystem.ContinuousPageNumbering = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            TopMargin.Height = 100;
            BottomMargin.Height = 100;

            this.Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin });
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
