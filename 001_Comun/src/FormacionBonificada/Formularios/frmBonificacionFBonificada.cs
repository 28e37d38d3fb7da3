/*
 * Edits the monthly bonification amounts of one record, keyed by instance, company, expedient
 * number, year, line and client code. The constructor loads the stored months from
 * ServicioFormacionBonificada, ticking each month's check box and filling its amount field. Each
 * check box's Tag holds a zero-based month index, which chk_CheckedChanged uses to reset the
 * paired amount to "0" when the box is unticked. On Aceptar, guardarDatos deletes every stored
 * month for the key, then inserts one row per ticked month in calendar order and builds the bonif
 * summary string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.FormacionBonificada.Formularios
{
    using static Modelo.Factorias.Servicios;
    public partial class frmBonificacionFBonificada : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Six fields form the record key. The constructor copies them once, and both the load and
        /// the save calls pass them unchanged to the service.
        /// </summary>
        private string instancia = "";
        private int numEmpresa=0;
        private int inumexp = 0;
        private int iyear = 0;
        private int linea = 0;
        private int icodcli = 0;
        /// <summary>
        /// Read by the caller after the dialog closes. It holds the earliest ticked month's name, a
        /// space and that month's amount; with only Marzo ticked at 150 it becomes "Marzo 150". It
        /// stays "" when no month is ticked.
        /// </summary>
        public string bonif="";

        public frmBonificacionFBonificada(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            
            // Must run before cargarDatos, because loading writes into the check boxes and amount
            // fields that this call creates.
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.linea = linea;
            this.icodcli = icodcli;
            
            // Ticking boxes here raises chk_CheckedChanged, but that handler only acts on
            // unticking, so the loaded amounts are not overwritten.
            cargarDatos();

        }

        private void cargarDatos()
        {
            // Each returned row is expected to carry a "mes" column with a Spanish month name and
            // an "importe" column with its amount.
            DataTable tablaPeriodos = ServicioFormacionBonificada.obtenerImportePeriodoBonificacion(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            // When no rows come back, every month stays unticked with a null amount.
            if (tablaPeriodos.Rows.Count > 0)
            {
                foreach(DataRow row in tablaPeriodos.Rows)
                {
                    // Names must match exactly, including capitalisation; any other value matches
                    // no case and is skipped. If two rows share a month, the later row's amount
                    // wins.
                    switch (row["mes"].ToString())
                    {
                        case "Enero":
                            chkenero.Checked = true;
                            // The raw cell goes through the factory helper before being stored, so
                            // the field receives that helper's nullable double rather than the
                            // DataRow object.
                            txtEnero.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Febrero":
                            chkFebrero.Checked = true;
                            txtFebrero.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Marzo":
                            chkMarzo.Checked = true;
                            txtMarzo.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Abril":
                            chkAbril.Checked = true;
                            txtAbril.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Mayo":
                            chkMayo.Checked = true;
                            txtMayo.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Junio":
                            chkJunio.Checked = true;
                            txtJunio.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Julio":
                            chkJulio.Checked = true;
                            txtJulio.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Agosto":
                            chkAgosto.Checked = true;
                            txtAgosto.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Septiembre":
                            chkSeptiembre.Checked = true;
                            txtSeptiembre.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Octubre":
                            chkOctubre.Checked = true;
                            txtOctubre.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Noviembre":
                            chkNoviembre.Checked = true;
                            txtNoviembre.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;
                        case "Diciembre":
                            chkDiciembre.Checked = true;
                            txtDiciembre.Valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(row["importe"]);
                            break;

                    }
                }

            }
        }

        private void guardarDatos()
        {
            #region Borrar datos EBONIFMES
            // Deleting before inserting makes the stored set equal exactly the ticked boxes, so a
            // month unticked in this dialog disappears from storage.
            ServicioFormacionBonificada.borrarBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            #endregion
            #region introducir datos EBONIFMES
            if (chkenero.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Enero", Convert.ToDouble(txtEnero.Valor));
               bonif= "Enero "+Convert.ToString(txtEnero.Valor);
            }

            if (chkFebrero.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Febrero", Convert.ToDouble(txtFebrero.Valor));
                // From Febrero on, bonif is set only while still empty, which keeps the earliest
                // ticked month; with Marzo and Julio ticked, it names Marzo.
                if (bonif == "") bonif = "Febrero " + Convert.ToString(txtFebrero.Valor);
            }

            if (chkMarzo.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Marzo", Convert.ToDouble(txtMarzo.Valor));
                if (bonif == "") bonif = "Marzo " + Convert.ToString(txtMarzo.Valor);
            }

            if (chkAbril.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Abril", Convert.ToDouble(txtAbril.Valor));
                if (bonif == "") bonif = "Abril " + Convert.ToString(txtAbril.Valor);
            }

            if (chkMayo.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Mayo", Convert.ToDouble(txtMayo.Valor));
                if (bonif == "") bonif = "Mayo " + Convert.ToString(txtMayo.Valor);
            }
            if (chkJunio.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Junio", Convert.ToDouble(txtJunio.Valor));
                if (bonif == "") bonif = "Junio " + Convert.ToString(txtJunio.Valor);
            }
            if (chkJulio.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Julio", Convert.ToDouble(txtJulio.Valor));
                if (bonif == "") bonif = "Julio " + Convert.ToString(txtJulio.Valor);
            }

            if (chkAgosto.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Agosto", Convert.ToDouble(txtAgosto.Valor));
                if (bonif == "") bonif = "Agosto " + Convert.ToString(txtAgosto.Valor);
            }
            if (chkSeptiembre.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Septiembre", Convert.ToDouble(txtSeptiembre.Valor));
                if (bonif == "") bonif = "Septiembre " + Convert.ToString(txtSeptiembre.Valor);
            }
            if (chkOctubre.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Octubre", Convert.ToDouble(txtOctubre.Valor));
                if (bonif == "") bonif = "Octubre " + Convert.ToString(txtOctubre.Valor);
            }
            if (chkNoviembre.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Noviembre", Convert.ToDouble(txtNoviembre.Valor));
                if (bonif == "") bonif = "Noviembre " + Convert.ToString(txtNoviembre.Valor);
            }

            if (chkDiciembre.Checked)
            {
                ServicioFormacionBonificada.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, "Diciembre", Convert.ToDouble(txtDiciembre.Valor));
                if (bonif == "") bonif = "Diciembre " + Convert.ToString(txtDiciembre.Valor);
            }
            #endregion
        }

        /// <summary>
        /// Shared handler for all twelve month check boxes, wired up in the designer.
        /// </summary>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // Ticking a box leaves its amount untouched; only unticking resets it.
            if (!chk.Checked)
            {
                // The array order, Enero through Diciembre, must match the Tag values "0" to "11"
                // set in the designer. For example, chkMarzo has Tag "2", which selects campos[2],
                // txtMarzo.
                Control[] campos = new Control[] { this.txtEnero, this.txtFebrero, this.txtMarzo, this.txtAbril, this.txtMayo, this.txtJunio, this.txtJulio, this.txtAgosto, this.txtSeptiembre, this.txtOctubre, this.txtNoviembre, this.txtDiciembre };
                // Zeroing the field's Text is visual only; guardarDatos skips unticked months, so
                // this value is never saved.
                campos[Convert.ToInt32(chk.Tag)].Text = "0";
            }

        }



        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Saving happens before the dialog result is set, so the caller reads bonif only after
            // the delete and all inserts have been issued.
            guardarDatos();
            this.DialogResult = DialogResult.OK;
        }

    }
}
