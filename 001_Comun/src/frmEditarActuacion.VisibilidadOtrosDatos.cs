/*
 * Adjusts the actuación editing form to the per-field flags in visibilidadHisto. Each numbered
 * text field and date field is hidden together with its label when its flag is off. Each visible
 * text field gets its list from servicioHistorial for the current instancia and that field's
 * number. The same pass hooks the add-element event of the combo boxes on each "otros datos" tab
 * whose tab flag is on, and shows or hides the court controls as a group. Small helpers move a
 * control vertically, toggle the TR checkbox with its picture, and grow the form while keeping the
 * bottom panel filling the remaining space.
 */
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Controles;
using DevExpress.XtraEditors.Repository;
using Modelo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;

namespace Comun
{
    public partial class frmEditarActuacion : Clientes.Auxiliar.MNMultipleForm, IRefrescable
    {
        /// <summary>
        /// Inhabilitar otros datos
        /// </summary>
        private void inhabilitarOtrosDatos1OtrosDatos2OtrosDatos3(Modelo.Entidades.config configuracion)
        {
            #region OtrosDatos1

            // Campos 1-9
            if (!visibilidadHisto.verCampo1)
            {
                // A hidden field gets no service call, so no list is loaded for it. A visible
                // field gets its list from obtenerListaCampoXHistorial with instancia and its own
                // number (1 here), and that number must match the field.
                this.lblCampo1.Visible = false;
                txtCampo1.Visible = false;
            }
            else
                txtCampo1.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 1));

            // The number passed to the service is the field's index. A block copied without
            // changing it would load another field's list into this control.
            if (!visibilidadHisto.verCampo2)
            {
                this.lblCampo2.Visible = false;
                txtCampo2.Visible = false;
            }
            else
                txtCampo2.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 2));

            // Field 3 follows the same hide-or-load rule. Label and text box are always hidden
            // together, so a label never stays on screen beside a missing box.
            if (!visibilidadHisto.verCampo3)
            {
                this.lblCampo3.Visible = false;
                txtCampo3.Visible = false;
            }
            else
                txtCampo3.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 3));

            if (!visibilidadHisto.verCampo4)
            {
                this.lblCampo4.Visible = false;
                txtCampo4.Visible = false;
            }
            else
                txtCampo4.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 4));

            if (!visibilidadHisto.verCampo5)
            {
                this.lblCampo5.Visible = false;
                txtCampo5.Visible = false;
            }
            else
                txtCampo5.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 5));

            if (!visibilidadHisto.verCampo6)
            {
                this.lblCampo6.Visible = false;
                txtCampo6.Visible = false;
            }
            else
                txtCampo6.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 6));

            if (!visibilidadHisto.verCampo7)
            {
                this.lblCampo7.Visible = false;
                txtCampo7.Visible = false;
            }
            else
                txtCampo7.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 7));

            if (!visibilidadHisto.verCampo8)
            {
                this.lblCampo8.Visible = false;
                txtCampo8.Visible = false;
            }
            else
                txtCampo8.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 8));

            // Field 9 is the last text field handled in this region. Fields 10 to 27 follow in the
            // next two regions with the same rule.
            if (!visibilidadHisto.verCampo9)
            {
                this.lblCampo9.Visible = false;
                txtCampo9.Visible = false;
            }
            else
                txtCampo9.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 9));

            // FechaCampo 1-6
            if (!visibilidadHisto.verCampoFecha1)
            {
                // Date fields get no data source; only their visibility is changed. When a flag is
                // on, the code does not set Visible to true, so the control keeps whatever
                // visibility it already had.
                this.lblCampoFecha1.Visible = false;
                this.txtCampoFecha1.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha2)
            {
                this.lblCampoFecha2.Visible = false;
                this.txtCampoFecha2.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha3)
            {
                this.lblCampoFecha3.Visible = false;
                this.txtCampoFecha3.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha4)
            {
                this.lblCampoFecha4.Visible = false;
                this.txtCampoFecha4.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha5)
            {
                this.lblCampoFecha5.Visible = false;
                this.txtCampoFecha5.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha6)
            {
                this.lblCampoFecha6.Visible = false;
                this.txtCampoFecha6.Visible = false;
            }
            #endregion

            #region OtrosDatos2

            // The combo boxes on tabOtrosDatos are wired only when verOtrosDatos is on. Each call
            // to setComboBox adds one more subscription per combo, so calling this method twice
            // would run the handler twice per event.
            if (visibilidadHisto.verOtrosDatos)
                setComboBox(tabOtrosDatos);

            // Campos 10-18
            if (!visibilidadHisto.verCampo10)
            {
                // Fields 10 to 18 keep the hide-or-load rule and pass the numbers 10 to 18 to the
                // service.
                this.lblCampo10.Visible = false;
                this.txtCampo10.Visible = false;
            }
            else
                txtCampo10.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 10));

            if (!visibilidadHisto.verCampo11)
            {
                this.lblCampo11.Visible = false;
                this.txtCampo11.Visible = false;
            }
            else
                txtCampo11.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 11));

            if (!visibilidadHisto.verCampo12)
            {
                this.lblCampo12.Visible = false;
                this.txtCampo12.Visible = false;
            }
            else
                txtCampo12.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 12));

            if (!visibilidadHisto.verCampo13)
            {
                this.lblCampo13.Visible = false;
                this.txtCampo13.Visible = false;
            }
            else
                txtCampo13.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 13));

            if (!visibilidadHisto.verCampo14)
            {
                this.lblCampo14.Visible = false;
                this.txtCampo14.Visible = false;
            }
            else
                txtCampo14.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 14));

            if (!visibilidadHisto.verCampo15)
            {
                this.lblCampo15.Visible = false;
                this.txtCampo15.Visible = false;
            }
            else
                txtCampo15.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 15));

            if (!visibilidadHisto.verCampo16)
            {
                this.lblCampo16.Visible = false;
                this.txtCampo16.Visible = false;
            }
            else
                txtCampo16.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 16));

            if (!visibilidadHisto.verCampo17)
            {
                this.lblCampo17.Visible = false;
                this.txtCampo17.Visible = false;
            }
            else
                txtCampo17.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 17));

            if (!visibilidadHisto.verCampo18)
            {
                this.lblCampo18.Visible = false;
                this.txtCampo18.Visible = false;
            }
            else
                txtCampo18.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 18));

            // FechaCampo 7-12
            if (!visibilidadHisto.verCampoFecha7)
            {
                // Date fields 7 to 12 are only hidden. As with dates 1 to 6, an enabled flag
                // leaves their current visibility untouched.
                this.lblCampoFecha7.Visible = false;
                this.txtCampoFecha7.Visible = false;

            }
            if (!visibilidadHisto.verCampoFecha8)
            {
                this.lblCampoFecha8.Visible = false;
                this.txtCampoFecha8.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha9)
            {
                this.lblCampoFecha9.Visible = false;
                this.txtCampoFecha9.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha10)
            {
                this.lblCampoFecha10.Visible = false;
                this.txtCampoFecha10.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha11)
            {
                this.lblCampoFecha11.Visible = false;
                this.txtCampoFecha11.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha12)
            {
                this.lblCampoFecha12.Visible = false;
                this.txtCampoFecha12.Visible = false;
            }
            #endregion

            #region OtrosDatos3

            // tabOtrosDatos2 is wired according to its own flag, verOtrosDatos2, independently of
            // the other tabs.
            if (visibilidadHisto.verOtrosDatos2)
                setComboBox(tabOtrosDatos2);

            // Campos 19-27
            if (!visibilidadHisto.verCampo19)
            {
                // Fields 19 to 27 pass the numbers 19 to 27 to the service when visible.
                this.lblCampo19.Visible = false;
                this.txtCampo19.Visible = false;
            }
            else
                txtCampo19.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 19));

            if (!visibilidadHisto.verCampo20)
            {
                this.lblCampo20.Visible = false;
                this.txtCampo20.Visible = false;
            }
            else
                txtCampo20.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 20));

            if (!visibilidadHisto.verCampo21)
            {
                this.lblCampo21.Visible = false;
                this.txtCampo21.Visible = false;
            }
            else
                txtCampo21.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 21));

            if (!visibilidadHisto.verCampo22)
            {
                this.lblCampo22.Visible = false;
                this.txtCampo22.Visible = false;
            }
            else
                txtCampo22.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 22));

            if (!visibilidadHisto.verCampo23)
            {
                this.lblCampo23.Visible = false;
                this.txtCampo23.Visible = false;
            }
            else
                txtCampo23.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 23));

            if (!visibilidadHisto.verCampo24)
            {
                this.lblCampo24.Visible = false;
                this.txtCampo24.Visible = false;
            }
            else
                txtCampo24.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 24));

            if (!visibilidadHisto.verCampo25)
            {
                this.lblCampo25.Visible = false;
                this.txtCampo25.Visible = false;
            }
            else
                txtCampo25.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 25));

            if (!visibilidadHisto.verCampo26)
            {
                this.lblCampo26.Visible = false;
                this.txtCampo26.Visible = false;
            }
            else
                txtCampo26.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 26));

            if (!visibilidadHisto.verCampo27)
            {
                this.lblCampo27.Visible = false;
                this.txtCampo27.Visible = false;
            }
            else
                txtCampo27.AsignarDataSource(servicioHistorial.obtenerListaCampoXHistorial(instancia, 27));

            // FechaCampo 13-18
            if (!visibilidadHisto.verCampoFecha13)
            {
                // Date fields 13 to 18 are only hidden, never forced visible.
                this.lblCampoFecha13.Visible = false;
                this.txtCampoFecha13.Visible = false;

            }
            if (!visibilidadHisto.verCampoFecha14)
            {
                this.lblCampoFecha14.Visible = false;
                this.txtCampoFecha14.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha15)
            {
                this.lblCampoFecha15.Visible = false;
                this.txtCampoFecha15.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha16)
            {
                this.lblCampoFecha16.Visible = false;
                this.txtCampoFecha16.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha17)
            {
                this.lblCampoFecha17.Visible = false;
                this.txtCampoFecha17.Visible = false;
            }
            if (!visibilidadHisto.verCampoFecha18)
            {
                this.lblCampoFecha18.Visible = false;
                this.txtCampoFecha18.Visible = false;
            }
            #endregion

            #region Numero Asunto
            // tabOtrosDatos3 is wired only when verOtrosDatos3 is on.
            if (visibilidadHisto.verOtrosDatos3)
                setComboBox(tabOtrosDatos3);

            // Unlike the other blocks, the court label, the court combo and the case-number box
            // are set explicitly in both branches. Their visibility therefore always follows
            // verJuzgados, whatever it was before the call.
            if (!visibilidadHisto.verJuzgados)
            {
                lblJuzgado.Visible = false;
                cbxJuzgado.Visible = false;
                mnTxtNumAsunto.Visible = false;
            }
            else
            {
                lblJuzgado.Visible = true;
                cbxJuzgado.Visible = true;
                mnTxtNumAsunto.Visible = true;
            }
            #endregion
        }

        #region SetComboBox
        // Metodo que recorre todos los componentes
        private void setComboBox(Control contenedor)
        {
            // Only the direct children of contenedor are examined. The loop does not recurse, so a
            // combo placed inside a panel or group box within the tab gets no handler.
            foreach (Control ctrl in contenedor.Controls)
            {
                if (ctrl is CustomizableComboBox)
                {
                    // The cast cannot fail here, because the is check above has already confirmed
                    // the type.
                    CustomizableComboBox c = (CustomizableComboBox)ctrl;
                    c.OnAnhadirElementoCombo += cbxControl_OnAnhadirElementoCombo;
                }
            }
        }
        #endregion

        #region subirControl
        /// <summary>
        /// Moves a control up by subtracting unidades from Y and leaves X unchanged. Example: Y 120
        /// with unidades 20 gives 100. A negative unidades moves it down instead.
        /// </summary>
        private void subirControl(Control ctrl, int unidades)
        {
            ctrl.Location = new System.Drawing.Point(ctrl.Location.X, ctrl.Location.Y - unidades);
        }
        #endregion

        #region bajarControl
        /// <summary>
        /// Mirror of subirControl: adds unidades to Y. Example: Y 100 with unidades 20 gives 120.
        /// </summary>
        private void bajarControl(Control ctrl, int unidades)
        {
            ctrl.Location = new System.Drawing.Point(ctrl.Location.X, ctrl.Location.Y + unidades);
        }
        #endregion

        /// <summary>
        /// Mostrar u ocultar mnChkTR
        /// </summary>
        /// <param name="mostrar"></param>
        private void MostrarChkTR(bool mostrar = true)
        {
            // The chained assignment gives mnChkTr and pictureBox7 the same value, so the checkbox
            // and its picture never differ in visibility. Called with no argument, it shows both.
            pictureBox7.Visible = mnChkTr.Visible = mostrar;
        }

        /// <summary>
        /// Grows the form by altura pixels, keeps it roughly centred vertically, and then stretches
        /// panelBottom so it fills pnlGeneral below its current top.
        /// </summary>
        private void añadirAlturaFormulario(int altura)
        {
            // Bottom anchoring is removed first, so the height change below does not stretch or
            // move panelBottom. The panel keeps its Top and Height while the form grows.
            panelBottom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Height += altura;
            // If the enlarged client area still ends above the panel's bottom edge, the form grows
            // by the shortfall. Example: Top 500 and Height 80 need 580, and ClientSize.Height 560
            // adds 20.
            if (ClientSize.Height < panelBottom.Height + panelBottom.Top)
                this.Height += (panelBottom.Height + panelBottom.Top) - ClientSize.Height;
            // Moving the form up by half the added height spreads the growth above and below.
            // Integer division rounds down: altura 45 moves it up 22.
            this.Top = this.Top - (altura / 2);
            // Bottom anchoring is restored, so later resizes of the form stretch panelBottom
            // again.
            panelBottom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Point p = this.PointToClient(panelBottom.Parent.PointToScreen(panelBottom.Location));
            // Sets the panel height to the space left in pnlGeneral below its Top, minus one
            // pixel. Example: pnlGeneral height 700 and Top 600 give 99. The result fits only when
            // the panel's Top is measured within pnlGeneral.
            panelBottom.Height = pnlGeneral.Height - panelBottom.Top - 1;
        }
    }
}
