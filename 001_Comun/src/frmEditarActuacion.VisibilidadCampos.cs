/*
 * Decides which fields of the edit form for an actuación stay visible, from the per-installation
 * `config` flags, operator permissions, whether a work plan (`planTrabajo`) or a case file
 * (`esExpediente`) is being edited, and the selected clients. Each row panel that ends up empty is
 * hidden; its height is passed to `subirControl` for every panel below it and added to a running
 * total. In work-plan mode it also reparents and repositions controls, and it packs the visible
 * state combos into the top slots. The total is then passed, negated, to `añadirAlturaFormulario`.
 * It also sets the flags that `gestorPestañas` reads, then loads the deadlines tab.
 */
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comun {

    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable {

        /// <summary>
        /// Steps run top to bottom and build on each other: later checks read the `Visible` values
        /// set by earlier ones (row 3 depends on `hay_descripcion`; row 6 on `hayFila6`; the
        /// estados panel on how many state combos are visible). Many tests use the form `(flag ==
        /// null ? null : (Int32?)flag) != 1`. A field is then shown only when the flag is exactly
        /// 1: null gives a null Int32?, which is != 1, so the field is hidden; a value of 2 is
        /// hidden too.
        /// </summary>
        private void DeshabilitarCampos(config configuracion) {
            // Pixels freed by hidden rows. Example: if the owner panel is 40 high and row 3 is 60,
            // this ends at 100 plus the other gaps, and the last line passes -100 to
            // `añadirAlturaFormulario`.
            int heightGanado = 0;

            // DUEÑO
            // ---------------------------------------------------------------------------------------------------------------
            if (!this.pnlDueño.Visible) {
                // The owner panel's visibility is read here, not set, so it must already have been
                // decided before this method runs. Every panel below it gets the same offset.
                heightGanado += pnlDueño.Height;

                // Subo todos los controles, para compensar el hueco        
                subirControl(this.pnlFila1, this.pnlDueño.Height);
                subirControl(this.pnlFila2, this.pnlDueño.Height);

                subirControl(this.pnlFila3, this.pnlDueño.Height);
                subirControl(this.pnlFila4, this.pnlDueño.Height);
                subirControl(this.pnlFila5, this.pnlDueño.Height);
                subirControl(this.pnlFila6, this.pnlDueño.Height);
                subirControl(this.pnlFilaDummie, this.pnlDueño.Height);
                subirControl(this.panelEstados, this.pnlDueño.Height);
                subirControl(this.panelBottom, this.pnlDueño.Height);
            }

            // FILA 1
            // ---------------------------------------------------------------------------------------------------------------
            if (((configuracion.verfechaaltaact) == null ? null : (Int32?)configuracion.verfechaaltaact) != 1) {
                this.panelFechaAlta.Visible = false;
            }
            if (((configuracion.verrefseg) == null ? null : (Int32?)configuracion.verrefseg) != 1) {
                this.panelReferencia.Visible = false;
            }
            // The order panel survives only when all three hold: not a work plan, a case file, and
            // the `ver_orden` label setting equal to the string "1".
            if (!(!planTrabajo && esExpediente)
                || AppContext.AppContext.EtiquetasIni.ver_orden != "1") {
                this.panelOrden.Visible = false;
            }
            // The order-number panel is hidden only when both flags are off; either one keeps it.
            if (!configuracion.bverinumordenseg && !configuracion.bcontrolcursos) {
                this.pnlNumOrden.Visible = false;
            }
            if (!configuracion.bverbotondisponib) {
                this.btnDisponibilidad.Visible = false;
            }

            // ---------------------------------------------------------------------------------------------------------------
            // ---------------------------------------------------------------------------------------------------------------


            // FILA 2
            // ---------------------------------------------------------------------------------------------------------------    
            if (((configuracion.verhorasseg) == null ? null : (Int32?)configuracion.verhorasseg) != 1) {
                this.mnTxtHoraInicio.Visible = false;
                this.mnTxtHoraFinal.Visible = false;
            }
            if (((configuracion.vertiemposseg) == null ? null : (Int32?)configuracion.vertiemposseg) != 1) {
                this.mnTxtTiempo.Visible = false;
            }
            // Unlike its neighbours, this check sets visibility in both branches, so the result
            // does not depend on the designer's default.
            if (((configuracion.bvertiempoprevisto) == null ? null : (Int32?)configuracion.bvertiempoprevisto) != 1) {
                this.mnTxtTiempoPrevisto.Visible = false;
            }
            else {
                this.mnTxtTiempoPrevisto.Visible = true;
            }
            // The cost-type combo hidden here is assigned again further down from
            // `bmostrartarifacoste`, so its final state comes from that later line.
            if (((configuracion.verususeg) == null ? null : (Int32?)configuracion.verususeg) != 1) {
                this.mnTxtUsuario.Visible = false;
                this.mnTxtNumUsuario.Visible = false;
                this.btnUsuarios.Visible = false;
                this.mnCbxTipoCosteTrabajador.Visible = false;
            }

            // Records whether row 3 gets any content: resolution date, description or work-plan
            // mode. If it stays false, row 3 is removed further down.
            bool hay_descripcion = false;
            // La fecha de resolucion depende de la fase o la mediacion: se anade por codigo
            if (!configuracion.bverfecharesolucion) {
                this.mnTxtFechaResolucion.Visible = false;
            }
            else {
                hay_descripcion = true;
            }

            // Descripcion
            if ((configuracion.verdescrip2) != 1
                || planTrabajo) {
                this.pnlDescripcion.Visible = false;
            }
            else {
                hay_descripcion = true;
            }
            // The work-plan type label and combo appear only in work-plan mode.
            cmbTipoPlanTrabajo.Visible = planTrabajo;
            lbTipoPlanTrabajo.Visible = planTrabajo;

            // ---------------------------------------------------------------------------------------------------------------
            // ---------------------------------------------------------------------------------------------------------------


            if (planTrabajo) {
                // In work-plan mode row 3 becomes the plan row. `panel1` is moved into it, rows 4
                // and 6 and several row 1 panels are hidden, and the plan fields are laid out left
                // to right from fixed offsets.
                CargarTiposPlanTrabajo();

                // Forcing this true keeps the later check from hiding row 3 a second time, because
                // this block already counts row 3's height.
                hay_descripcion = true;
                // subida de lbTipoPlanTrabajo
                panel1.Parent = pnlFila3;
                this.pnlFila4.Visible = this.pnlFila6.Visible =
                this.pnlCancelada.Visible = this.panelReferencia.Visible =
                this.pnlNumOrden.Visible = this.panelOrden.Visible =
                this.panelFechaAlta.Visible = false;

                this.panelFechaAlta.Visible = this.pnlNumOrden.Visible = this.panelReferencia.Visible = false;
                // `panelFechaAlta` is hidden by now but still holds its designer location, which
                // serves as the anchor. The objective panel takes that point, and the description
                // sits 230 pixels to its right.
                this.panelObjetivo.Location = new Point(this.panelFechaAlta.Location.X, this.panelFechaAlta.Location.Y);
                this.panelDescripcion.Location = new Point(this.panelFechaAlta.Location.X + 230, this.panelFechaAlta.Location.Y);
                // Chained offsets: the type controls sit at `panel1.X + 137`, the weighting box
                // 125 further right, and each percent label 63 right of its box and 3 lower.
                // Example: with a combo at X=200, the weighting box lands at 325 and its label at
                // 388.
                this.lbTipoPlanTrabajo.Location = new Point(this.panel1.Location.X + 137, this.panel1.Location.Y);
                this.cmbTipoPlanTrabajo.Location = new Point(this.panel1.Location.X + 137, this.cmbTipoPlanTrabajo.Location.Y);
                this.mnTxtPonderacion.Parent = this.lbTipoPlanTrabajo.Parent;
                this.mnTxtPonderacion.Location = new Point(this.cmbTipoPlanTrabajo.Location.X + 125, this.cmbTipoPlanTrabajo.Location.Y);
                this.mnTxtPonderacion.Visible = true;
                this.lblPorcentajePonderacion.Parent = this.cmbTipoPlanTrabajo.Parent;
                this.lblPorcentajePonderacion.Location = new Point(this.mnTxtPonderacion.Location.X + 63, this.cmbTipoPlanTrabajo.Location.Y + 3);
                this.lblPorcentajePonderacion.Visible = true;
                // The evolution fields are placed at the current X of `mnTxtEstadoPIA` before that
                // box is moved left. Reading its location first is what puts evolution where
                // estado used to be.
                if (configuracion.bevolucionpia) {
                    this.lblEvolucion.Parent = this.lbTipoPlanTrabajo.Parent;
                    this.lblEvolucion.Location = new Point(this.mnTxtEstadoPIA.Location.X, this.lbTipoPlanTrabajo.Location.Y);
                    this.lblEvolucion.Visible = true;
                    this.mnTxtEvolucionPIA.Parent = this.cmbTipoPlanTrabajo.Parent;
                    this.mnTxtEvolucionPIA.Location = new Point(this.mnTxtEstadoPIA.Location.X, this.cmbTipoPlanTrabajo.Location.Y);
                    this.mnTxtEvolucionPIA.Visible = true;
                    this.lblPorcentajeEvolucion.Parent = this.cmbTipoPlanTrabajo.Parent;
                    this.lblPorcentajeEvolucion.Location = new Point(this.mnTxtEvolucionPIA.Location.X + 63, this.cmbTipoPlanTrabajo.Location.Y + 3);
                    this.lblPorcentajeEvolucion.Visible = true;

                }
                this.mnTxtEstadoPIA.Parent = this.cmbTipoPlanTrabajo.Parent;
                this.mnTxtEstadoPIA.Visible = true;
                this.lblPorcentajeEstado.Parent = this.cmbTipoPlanTrabajo.Parent;
                this.lblPorcentajeEstado.Visible = true;
                // With evolution shown, estado moves 80 pixels left to make room, and its percent
                // label follows at +63.
                if (configuracion.bevolucionpia) {
                    this.mnTxtEstadoPIA.Location = new Point(this.mnTxtEstadoPIA.Location.X - 80, this.cmbTipoPlanTrabajo.Location.Y);
                } else {
                    this.mnTxtEstadoPIA.Location = new Point(this.mnTxtEstadoPIA.Location.X, this.cmbTipoPlanTrabajo.Location.Y);
                }
                this.lblPorcentajeEstado.Location = new Point(this.mnTxtEstadoPIA.Location.X + 63, this.cmbTipoPlanTrabajo.Location.Y + 3);

                // Repeats the placement, this time under the parent of
                // `mnCmbTipoPlanTrabajo.CampoCombo`, which is the parent kept in the end. With
                // `bevolucionpia`, the X shift applies again here. Example: from X=500, evolution
                // is placed at 500 and estado ends at 340.
                this.mnTxtEstadoPIA.Parent = this.mnCmbTipoPlanTrabajo.CampoCombo.Parent;
                this.mnTxtEstadoPIA.Visible = true;
                this.lblPorcentajeEstado.Parent = this.mnCmbTipoPlanTrabajo.CampoCombo.Parent;
                this.lblPorcentajeEstado.Visible = true;
                if (configuracion.bevolucionpia) {
                    this.mnTxtEstadoPIA.Location = new Point(this.mnTxtEstadoPIA.Location.X - 80, this.mnCmbTipoPlanTrabajo.CampoCombo.Location.Y);
                } else {
                    this.mnTxtEstadoPIA.Location = new Point(this.mnTxtEstadoPIA.Location.X, this.mnCmbTipoPlanTrabajo.CampoCombo.Location.Y);
                }
                this.lblPorcentajeEstado.Location = new Point(this.mnTxtEstadoPIA.Location.X + 63, this.mnCmbTipoPlanTrabajo.CampoCombo.Location.Y + 3);

                // Only the rows below row 3 that remain visible are raised; rows 4 and 6 were
                // hidden above. The gap is one row-3 height.
                subirControl(this.pnlFila5, this.pnlFila3.Height);
                subirControl(this.pnlFilaDummie, this.pnlFila3.Height);
                subirControl(this.panelEstados, this.pnlFila3.Height);
                subirControl(this.panelBottom, this.pnlFila3.Height);
                heightGanado += pnlFila3.Height;
            }
            else {
                // The objective panel exists only for work plans.
                this.panelObjetivo.Visible = false;
            }
            // No resolution date, description or plan row, so row 3 is empty. Its height is
            // removed and every row below rises by that amount.
            if (!hay_descripcion) {
                this.pnlFila3.Visible = false;
                heightGanado += pnlFila3.Height;

                subirControl(this.pnlFila4, this.pnlFila3.Height);
                subirControl(this.pnlFila5, this.pnlFila3.Height);
                subirControl(this.pnlFila6, this.pnlFila3.Height);
                subirControl(this.pnlFilaDummie, this.pnlFila3.Height);
                subirControl(this.panelEstados, this.pnlFila3.Height);
                subirControl(this.panelBottom, this.pnlFila3.Height);
            }

            // The right half of row 2 is hidden for work plans.
            panel2Right.Visible = !planTrabajo;
            if (((configuracion.verfacturacionseg) == null ? null : (Int32?)configuracion.verfacturacionseg) != 1) {
                this.mnChkFacturar.Visible = this.imgFacturar.Visible = lblAvisoFacturada.Visible = false;
            }

            // Web publishing controls depend only on the operator's permission for this
            // `instancia`, not on `config`.
            this.mnChkWeb.Visible = this.imgWeb.Visible = operador.OperadorPuedePublicar(this.instancia);

            // ---------------------------------------------------------------------------------------------------------------
            // ---------------------------------------------------------------------------------------------------------------

            if (((configuracion.vertipoplazoseg) == null ? null : (Int32?)configuracion.vertipoplazoseg) != 1) {
                this.mnCbxTipoPlazo.Visible = false;
            }
            if (((configuracion.vertipoactuseg) == null ? null : (Int32?)configuracion.vertipoactuseg) != 1) {
                this.mnCbxTipoActuacion.Visible = false;
            }
            // Classroom is hidden when the tipo-plazo flag is 1, or when the calendar flag is not
            // 1 and class fields are off. Example: calendar null, `VerCamposClase` true and
            // tipo-plazo 0 means it is shown, and the classrooms are loaded.
            if ((((configuracion.bvercalendario) == null ? null : (Int32?)configuracion.bvercalendario) != 1 && !this.VerCamposClase) || ((configuracion.vertipoplazoseg) == null ? null : (Int32?)configuracion.vertipoplazoseg) == 1) {
                this.mnTxtAula.Visible = false;
            }
            else this.CargarAulas();
            // Shown only when the cost-rate option is on and the user fields are enabled. This
            // overrides the earlier hide.
            this.mnCbxTipoCosteTrabajador.Visible = configuracion.bmostrartarifacoste && ((configuracion.verususeg) == null ? null : (Int32?)configuracion.verususeg) == 1;
            // When the three combos beside the action type are all hidden, the action-type combo
            // widens by 115 pixels to fill the gap.
            if (!this.mnCbxTipoPlazo.Visible && !this.mnTxtAula.Visible && !this.mnCbxTipoCosteTrabajador.Visible) this.mnCbxTipoActuacion.Width += 115;

            // `bunidad` controls two panels at once.
            if (((configuracion.bunidad) == null ? null : (Int32?)configuracion.bunidad) != 1) {
                this.panel12.Visible = false;
                this.panel11.Visible = false;
            }
            if (((configuracion.verprecioseg) == null ? null : (Int32?)configuracion.verprecioseg) != 1) {
                this.panel10.Visible = false;
            }
            // These operator restrictions run after the config checks, so they hide the price
            // panels even when `config` would show them.
            if (operador.bOcultarPrecioHist) {
                this.panel10.Visible = panel11.Visible = panel12.Visible = false;
            }
            if (operador.bOcultarCosteHist) {
                this.pnlCoste.Visible = false;
                // With cost history hidden, the `DeshabilitarCampoCoste` property of the costs
                // panel is also set to false.
                this.pnlCostesActu.DeshabilitarCampoCoste = false;
            }
            // The time-report checkbox needs both the config flag and `VerTR`.
            MostrarChkTR(configuracion.bVerTimeReport && VerTR);

            #region Apartado de otros datos
            // True means row 5 is still empty. Each panel that stays visible sets it to false. The
            // leído panel does not affect it.
            bool hayApartadoOtros = true;

            // Fase
            if (((configuracion.bverfaseseg) == null ? null : (Int32?)configuracion.bverfaseseg) != 1 || !esFichaUnica() || !esExpediente) {
                this.panelFase.Visible = false;
            }
            else {
                hayApartadoOtros = false;
            }

            // Juzgado
            if (!configuracion.bVerJuzgadoSeg || !esFichaUnica() || !esExpediente) {
                this.panelJuzga.Visible = false;
            }
            else {
                hayApartadoOtros = false;
            }

            // Contador
            if (((configuracion.verbtntiemposseg) == null ? null : (Int32?)configuracion.verbtntiemposseg) != 1) {
                this.pnlContador.Visible = false;
            }
            else {
                hayApartadoOtros = false;
            }

            // Cancelada
            if (!configuracion.bVerHistorialCancelacion) {
                this.pnlCancelada.Visible = false;
            }
            else {
                // Cancellation types are loaded only when the panel is shown. The combo is
                // display-only.
                CargarTipoCancelacion();
                this.mnCbxTipoCancel.Enabled = false; // Ademas, este tipo de cancelacion es inmodificable
                hayApartadoOtros = false;
            }

            // Leido
            if (configuracion.bVerLeidoSeg) this.pnlLeido.Visible = true;
            else {
                this.pnlLeido.Visible = false;
                this.mnTxtUsuario.Location = new Point(pnlLeido.Location.X, mnTxtUsuario.Location.Y);
                this.mnTxtUsuario.Width += pnlLeido.Width;
            }

            // Creada por
            if (!configuracion.bverusucreadoractu) {
                this.pnlCreadaPor.Visible = false;
            }
            else {
                hayApartadoOtros = false;
            }

            // Nothing in row 5 is visible, so it is removed and the rows below rise by its height.
            if (hayApartadoOtros) {
                this.pnlFila5.Visible = false;
                heightGanado += pnlFila5.Height;

                subirControl(this.pnlFila6, this.pnlFila5.Height);
                subirControl(this.pnlFilaDummie, this.pnlFila5.Height);
                subirControl(this.panelEstados, this.pnlFila5.Height);
                subirControl(this.panelBottom, this.pnlFila5.Height);
            }
            #endregion Apartado de otros datos

            // FILA 6
            // ---------------------------------------------------------------------------------------------------------------                

            bool hayFila6 = false;

            // This check is `== 0`, not `!= 1`. A null or any non-zero value keeps the alert date
            // visible. In that case row 6 counts as needed only outside work-plan mode.
            if (((configuracion.verfechaavisoseg) == null ? null : (Int32?)configuracion.verfechaavisoseg) == 0)
            {
                this.mnTxtFechaAviso.Visible = false;
                this.pnlAviso.Visible = false;
            }
            else hayFila6 = !planTrabajo;

            // Si el operador no tiene permisos al diagnostico, se ocultan los controles del diagnostico.
            if (!hayFila6 && !this.mostrarDiagnostico && !this.VerCampoEstadoCita && !this.VerCampoTarifa) {
                this.pnlFila6.Visible = false;
                heightGanado += pnlFila6.Height;

                subirControl(this.pnlFilaDummie, this.pnlFila6.Height);
                subirControl(this.panelEstados, this.pnlFila6.Height);
                subirControl(this.panelBottom, this.pnlFila6.Height);
            }
            // ---------------------------------------------------------------------------------------------------------------
            // ---------------------------------------------------------------------------------------------------------------
            // Siempre cumple las siguientes condiciones, por ahora
            if (true) {
                // FILA dummie
                this.pnlFilaDummie.Visible = false;
                // The dummy row is removed unconditionally, and its height is always part of the
                // total.
                heightGanado += pnlFilaDummie.Height;

                subirControl(this.panelEstados, this.pnlFilaDummie.Height);
                subirControl(this.panelBottom, this.pnlFilaDummie.Height);
            }
            // ---------------------------------------------------------------------------------------------------------------
            // ---------------------------------------------------------------------------------------------------------------

            panelEstados.Visible = planTrabajo;
            // In work-plan mode, the state combos are moved into `panelEstados`, and each one's
            // visibility comes from its own `bverestadoNplantra` flag being exactly 1.
            if (this.planTrabajo) {
                this.panelEstados.Controls.Add(mnCmbEstado12);
                this.panelEstados.Controls.Add(mnCmbEstado11);
                this.panelEstados.Controls.Add(mnCmbEstado10);
                this.panelEstados.Controls.Add(mnCmbEstado9);
                this.panelEstados.Controls.Add(mnCmbEstado8);
                this.panelEstados.Controls.Add(mnCmbEstado7);
                this.panelEstados.Controls.Add(mnCmbEstado6);
                this.panelEstados.Controls.Add(mnCmbEstado5);
                this.panelEstados.Controls.Add(mnCmbEstado4);
                this.panelEstados.Controls.Add(mnCmbEstado3);
                this.panelEstados.Controls.Add(mnCmbEstado2);
                this.panelEstados.Controls.Add(mnCmbEstado);

                this.mnCmbEstado.Visible = ((configuracion.bverestadoplantra) == null ? null : (Int32?)configuracion.bverestadoplantra) == 1;
                this.mnCmbEstado2.Visible = ((configuracion.bverestado2plantra) == null ? null : (Int32?)configuracion.bverestado2plantra) == 1;
                this.mnCmbEstado3.Visible = ((configuracion.bverestado3plantra) == null ? null : (Int32?)configuracion.bverestado3plantra) == 1;
                this.mnCmbEstado4.Visible = ((configuracion.bverestado4plantra) == null ? null : (Int32?)configuracion.bverestado4plantra) == 1;
                this.mnCmbEstado5.Visible = ((configuracion.bverestado5plantra) == null ? null : (Int32?)configuracion.bverestado5plantra) == 1;
                this.mnCmbEstado6.Visible = ((configuracion.bverestado6plantra) == null ? null : (Int32?)configuracion.bverestado6plantra) == 1;
                this.mnCmbEstado7.Visible = ((configuracion.bverestado7plantra) == null ? null : (Int32?)configuracion.bverestado7plantra) == 1;
                this.mnCmbEstado8.Visible = ((configuracion.bverestado8plantra) == null ? null : (Int32?)configuracion.bverestado8plantra) == 1;
                this.mnCmbEstado9.Visible = ((configuracion.bverestado9plantra) == null ? null : (Int32?)configuracion.bverestado9plantra) == 1;
                this.mnCmbEstado10.Visible = ((configuracion.bverestado10plantra) == null ? null : (Int32?)configuracion.bverestado10plantra) == 1;
                this.mnCmbEstado11.Visible = ((configuracion.bverestado11plantra) == null ? null : (Int32?)configuracion.bverestado11plantra) == 1;
                this.mnCmbEstado12.Visible = ((configuracion.bverestado12plantra) == null ? null : (Int32?)configuracion.bverestado12plantra) == 1;

                // The twelve designer locations are taken as fixed slots before any combo moves.
                // The visible combos then fill the slots in order, with no gaps.
                List<Point> estadoLocation = new List<Point>();
                estadoLocation.Add(this.mnCmbEstado.Location);
                estadoLocation.Add(this.mnCmbEstado2.Location);
                estadoLocation.Add(this.mnCmbEstado3.Location);
                estadoLocation.Add(this.mnCmbEstado4.Location);
                estadoLocation.Add(this.mnCmbEstado5.Location);
                estadoLocation.Add(this.mnCmbEstado6.Location);
                estadoLocation.Add(this.mnCmbEstado7.Location);
                estadoLocation.Add(this.mnCmbEstado8.Location);
                estadoLocation.Add(this.mnCmbEstado9.Location);
                estadoLocation.Add(this.mnCmbEstado10.Location);
                estadoLocation.Add(this.mnCmbEstado11.Location);
                estadoLocation.Add(this.mnCmbEstado12.Location);

                int estadoLocationIndex = 0;
                int numestadosvisibles = 0;
                // si fuera necesario aqui ordeno los controles
                if (this.mnCmbEstado.Visible) {
                    // X and Y read the same slot, because the post-increment runs only when Y is
                    // read. Each placed combo drops 15 pixels. Example: if only combos 2 and 5 are
                    // visible, 2 takes slot 0 and 5 takes slot 1.
                    this.mnCmbEstado.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado2.Visible) {
                    this.mnCmbEstado2.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado3.Visible) {
                    this.mnCmbEstado3.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado4.Visible) {
                    this.mnCmbEstado4.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado5.Visible) {
                    this.mnCmbEstado5.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado6.Visible) {
                    this.mnCmbEstado6.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado7.Visible) {
                    this.mnCmbEstado7.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado8.Visible) {
                    this.mnCmbEstado8.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado9.Visible) {
                    this.mnCmbEstado9.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado10.Visible) {
                    this.mnCmbEstado10.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado11.Visible) {
                    this.mnCmbEstado11.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                if (this.mnCmbEstado12.Visible) {
                    this.mnCmbEstado12.Location = new Point(estadoLocation[estadoLocationIndex].X, estadoLocation[estadoLocationIndex++].Y + 15); numestadosvisibles++;
                }
                // No visible state hides the panel, and its full height is removed below. One to
                // five visible states fit in two rows, so the panel shrinks by 50 pixels and the
                // bottom panel rises by 50. Six or more keep the full height.
                if (numestadosvisibles == 0) this.panelEstados.Visible = false;
                else if (numestadosvisibles < 6) { //2 filas
                    int deltaheight = 50; heightGanado += deltaheight; this.panelEstados.Height = this.panelEstados.Height - deltaheight; subirControl(this.panelBottom, deltaheight);
                }
            }
            // Covers both outside work-plan mode and the case with zero states. The whole estados
            // height is freed.
            if (!this.panelEstados.Visible) {
                heightGanado += this.panelEstados.Height;
                subirControl(this.panelBottom, this.panelEstados.Height);
            }

            // A work plan always uses the individual-plan deadline type. The combo is reduced to
            // that one entry and locked.
            if (this.planTrabajo) {
                mnCbxTipoPlazo.CampoCombo.Items.Clear();
                mnCbxTipoPlazo.CampoCombo.Items.Add(PLAN_INDIVIDUAL);
                mnCbxTipoPlazo.CampoCombo.SelectedIndex = 0;
                mnCbxTipoPlazo.Enabled = false;
            }

            // Contacts are always shown for case files. Otherwise there must be exactly one
            // client, and its database type selects which `config` flag applies. A client code of
            // 0 or less skips the lookup, and type 0 is used.
            bool verContactos = true;
            if (!this.esExpediente) {
                if (codigosCliente.Count != 1) verContactos = false;
                else {
                    clientes clienteActual = null;
                    if (this.codigosCliente[0] > 0)
                        clienteActual = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(this.instancia, numEmpresa, this.codigosCliente[0], true);

                    Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoc =
                        (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(
                        (clienteActual == null) ? 0 :
                        clienteActual.tipobd);
                    switch (tipoc) {
                        case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                            verContactos = configuracion.bvercontactotrab == 1; break;
                        case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                            verContactos = configuracion.bvercontactocli == 1; break;
                        case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                            verContactos = configuracion.bvercontactootros == 1; break;
                        case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                            verContactos = configuracion.bvercontactoclipot == 1; break;
                        default:
                            // Any other type reads the client flag from the file-type record for
                            // that type number.
                            Modelo.Entidades.tipoficherocli tipoficherocli = contexto.tipoficherocli((int)tipoc);
                            verContactos = tipoficherocli.bvercontactocli == 1; break;
                    }
                }
            }
            // The opportunity tab needs a non-case-file with exactly one client, the
            // `bveractuopor` flag equal to 1, and the `ver_opor` label set to "1".
            bool verOportunidad = false;
            if (!this.esExpediente) {
                if (codigosCliente.Count == 1) {
                    if (configuracion.bveractuopor == 1 && (AppContext.AppContext.EtiquetasIni.ver_opor == "1")) verOportunidad = true;
                }
            }

            // The flags are stored in `condicionalesAuxiliares` and handed to `gestorPestañas`.
            // `soloUnExpediente` is true when `codigosExp` is empty.
            condicionalesAuxiliares["esExpediente"] = this.esExpediente;
            condicionalesAuxiliares["actuAsistenciaIndiv"] = this.esActuacionControlAsistenciaIndividual();
            condicionalesAuxiliares["soloUnExpediente"] = this.codigosExp.Count == 0;
            condicionalesAuxiliares["verContactos"] = verContactos;
            condicionalesAuxiliares["verOportunidad"] = verOportunidad;
            condicionalesAuxiliares["esFichaUnica"] = esFichaUnica();
            this.gestorPestañas.condicionalesAuxiliares = condicionalesAuxiliares;

            // These two calls run after the tab manager has received the flags.
            this.cargarPestanaPlazos();
            inhabilitarOtrosDatos1OtrosDatos2OtrosDatos3(configuracion);

            // The accumulated gap is passed with a negative sign.
            añadirAlturaFormulario(-heightGanado);
        }
    }
}
