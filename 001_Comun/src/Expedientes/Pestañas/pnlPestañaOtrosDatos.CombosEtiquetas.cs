/*
 * Fills the combo boxes and sets the captions of the generic text, combo, date and multi-select
 * fields on an "other data" panel, choosing the source names and label keys from the kind of tab
 * in this.tipo. RellenarCombos binds each combo to a column of a source through auxRellenarCombo.
 * The caption loaders read labels from one of three places: the shared AppContext.EtiquetasIni
 * values, the current tipoexpediente, or a per-client-type lookup keyed with getTipobd(). Each
 * loader also adds a context menu to the fields it labels; the menu opens frmCambiarLabel and
 * saves the edited caption back to the place the caption came from. They share instancia,
 * numEmpresa, configuracion and tipoexpediente.
 */
using Comun.AppContext;
using Controles;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    using AppContext = Comun.AppContext.AppContext;
    public partial class pnlPestañaOtrosDatos : UserControl
    {
        /// <summary>
        /// Switches on this.tipo and binds each mnCampoComboN to one column of the source named in
        /// fichero. The two article tabs, and any tipo value not listed, leave the combos
        /// untouched. The Expediente and Asegurados cases call auxRellenarCombo without the
        /// trailing false that every other case passes.
        /// </summary>
        private void RellenarCombos()
        {
            // Assigned separately in each case. It is never read after the switch, so every case
            // must set it before its own calls.
            string fichero;
            switch (this.tipo)
            {
                case TipoPestaña.Expediente:
                    fichero = "expedien";
                    auxRellenarCombo(mnCampoCombo1, fichero, "campo28");
                    auxRellenarCombo(mnCampoCombo2, fichero, "campo29");
                    auxRellenarCombo(mnCampoCombo3, fichero, "campo30");
                    auxRellenarCombo(mnCampoCombo4, fichero, "campo31");
                    auxRellenarCombo(mnCampoCombo5, fichero, "campo32");
                    auxRellenarCombo(mnCampoCombo6, fichero, "campo33");
                    auxRellenarCombo(mnCampoCombo7, fichero, "campo34");
                    break;
                case TipoPestaña.Clientes_1:
                    // Client tabs do not hard-code a source name. getTipobd() is cast to the
                    // tipoCliente enum and turned into a name by tipoFicheroToString, so the same
                    // column names are read from whichever client source matches the current type.
                    fichero = ServicioClientes.tipoFicheroToString((Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente) getTipobd());
                    auxRellenarCombo(mnCampoCombo1, fichero, "origen", false);
                    auxRellenarCombo(mnCampoCombo2, fichero, "zona", false);
                    auxRellenarCombo(mnCampoCombo3, fichero, "sector", false);
                    auxRellenarCombo(mnCampoCombo4, fichero, "empresa", false);
                    auxRellenarCombo(mnCampoCombo5, fichero, "departamento", false);
                    auxRellenarCombo(mnCampoCombo6, fichero, "cargo", false);
                    auxRellenarCombo(mnCampoCombo7, fichero, "numempleados", false);
                    // The three multi-select fields are filled only on this tab. Their captions
                    // come from clc1..clc3 in CargarEtiquetasTipoFicheroCli_1.
                    auxRellenarCombo(mnCampoMulti1, fichero, "cboComboMultSelec1", false);
                    auxRellenarCombo(mnCampoMulti2, fichero, "cboComboMultSelec2", false);
                    auxRellenarCombo(mnCampoMulti3, fichero, "cboComboMultSelec3", false);
                    break;
                case TipoPestaña.Clientes_2:
                    fichero = ServicioClientes.tipoFicheroToString((Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)getTipobd());
                    // Combo1 takes campo6 and Combo2 takes campo5, out of numeric order.
                    // CargarEtiquetasTipoFicheroCli_2 maps the same two controls to
                    // etiotrodatoscampo6 and etiotrodatoscampo5. Reordering one list without the
                    // other would put each caption over the other field's data.
                    auxRellenarCombo(mnCampoCombo1, fichero, "campo6", false);
                    auxRellenarCombo(mnCampoCombo2, fichero, "campo5", false);                    
                    auxRellenarCombo(mnCampoCombo3, fichero, "perso88", false);
                    auxRellenarCombo(mnCampoCombo4, fichero, "perso85", false);
                    auxRellenarCombo(mnCampoCombo5, fichero, "perso86", false);
                    auxRellenarCombo(mnCampoCombo6, fichero, "perso87", false);
                    auxRellenarCombo(mnCampoCombo7, fichero, "perso83", false);
                    auxRellenarCombo(mnCampoCombo8, fichero, "perso84", false);

                    break;
                case TipoPestaña.Clientes_3:
                    fichero = ServicioClientes.tipoFicheroToString((Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)getTipobd());
                    auxRellenarCombo(mnCampoCombo1, fichero, "campo11", false);
                    auxRellenarCombo(mnCampoCombo2, fichero, "campo12", false);
                    auxRellenarCombo(mnCampoCombo3, fichero, "campo13", false);
                    auxRellenarCombo(mnCampoCombo4, fichero, "campo14", false);
                    auxRellenarCombo(mnCampoCombo5, fichero, "campo15", false);
                    auxRellenarCombo(mnCampoCombo6, fichero, "campo16", false);
                    auxRellenarCombo(mnCampoCombo7, fichero, "campo17", false);
                    auxRellenarCombo(mnCampoCombo8, fichero, "campo18", false);
                    break;
                // Both article tabs fall through to a bare break, so no combo gets data here.
                case TipoPestaña.Articulo_OtrosDatos:
                case TipoPestaña.Articulo_Propiedades:
                    break;
                case TipoPestaña.Facturas_Recibidas:
                    fichero = "pedido";
                    auxRellenarCombo(mnCampoCombo1, fichero, "campo1", false);
                    auxRellenarCombo(mnCampoCombo2, fichero, "campo2", false);
                    auxRellenarCombo(mnCampoCombo3, fichero, "campo3", false);

                    break;
                // Combo1..Combo7 read campo8..campo14. This matches CargarEtiquetasContacto, where
                // the same controls get the keys lblcampo8..lblcampo14.
                case TipoPestaña.Contactos_OtrosDatos:
                    fichero = "contacto";
                    auxRellenarCombo(mnCampoCombo1, fichero, "campo8", false);
                    auxRellenarCombo(mnCampoCombo2, fichero, "campo9", false);
                    auxRellenarCombo(mnCampoCombo3, fichero, "campo10", false);
                    auxRellenarCombo(mnCampoCombo4, fichero, "campo11", false);
                    auxRellenarCombo(mnCampoCombo5, fichero, "campo12", false);
                    auxRellenarCombo(mnCampoCombo6, fichero, "campo13", false);
                    auxRellenarCombo(mnCampoCombo7, fichero, "campo14", false);

                    break;
                case TipoPestaña.Asegurados:
                    fichero = "Asegurados";
                    auxRellenarCombo(mnCampoCombo1, fichero, "campo2");
                    auxRellenarCombo(mnCampoCombo2, fichero, "campo4");
                    auxRellenarCombo(mnCampoCombo3, fichero, "campo6");
                    break;

                case TipoPestaña.Contrarios:
                    fichero = "Contrarios";
                    auxRellenarCombo(mnCampoCombo1, fichero, "perso9", false);
                    auxRellenarCombo(mnCampoCombo2, fichero, "perso10", false);
                    auxRellenarCombo(mnCampoCombo3, fichero, "perso11", false);
                    auxRellenarCombo(mnCampoCombo4, fichero, "perso12", false);
                    auxRellenarCombo(mnCampoCombo5, fichero, "perso13", false);
                    auxRellenarCombo(mnCampoCombo6, fichero, "perso14", false);
                    auxRellenarCombo(mnCampoCombo7, fichero, "perso15", false);
                    auxRellenarCombo(mnCampoCombo8, fichero, "perso16", false);
                    break;
            }


        }


        /// <summary>
        /// Builds a map of 21 controls to TuplaEtiqueta pairs of a label key and default text,
        /// numbered in panel order. Text fields 1–7 are lblcampo1–7, combos 1–7 are lblcampo8–14,
        /// and dates 1–7 are lblcampo15–21. ponerEtiquetasEtiexcel then applies the map.
        /// Dictionary.Add throws if the same control is added twice, so every key must be a
        /// distinct control.
        /// </summary>
        private void CargarEtiquetasContacto()
        {
            Dictionary<Control, TuplaEtiqueta> lista = new Dictionary<Control, TuplaEtiqueta>();
            lista.Add(mnCampoTxt1 , new TuplaEtiqueta("lblcampo1", "Campo libre 1"));
            lista.Add(mnCampoTxt2 , new TuplaEtiqueta("lblcampo2", "Campo libre 2"));
            lista.Add(mnCampoTxt3 , new TuplaEtiqueta("lblcampo3", "Campo libre 3"));
            lista.Add(mnCampoTxt4 , new TuplaEtiqueta("lblcampo4", "Campo libre 4"));
            lista.Add(mnCampoTxt5 , new TuplaEtiqueta("lblcampo5", "Campo libre 5"));
            lista.Add(mnCampoTxt6 , new TuplaEtiqueta("lblcampo6", "Campo libre 6"));
            lista.Add(mnCampoTxt7 , new TuplaEtiqueta("lblcampo7", "Campo libre 7"));
            lista.Add(mnCampoCombo1 , new TuplaEtiqueta("lblcampo8", "Campo libre 8"));
            lista.Add(mnCampoCombo2 , new TuplaEtiqueta("lblcampo9", "Campo libre 9"));
            lista.Add(mnCampoCombo3 , new TuplaEtiqueta("lblcampo10", "Campo libre 10"));
            lista.Add(mnCampoCombo4 , new TuplaEtiqueta("lblcampo11", "Campo libre 11"));
            lista.Add(mnCampoCombo5,  new TuplaEtiqueta("lblcampo12", "Campo libre 12"));
            lista.Add(mnCampoCombo6 , new TuplaEtiqueta("lblcampo13", "Campo libre 13"));
            lista.Add(mnCampoCombo7 , new TuplaEtiqueta("lblcampo14", "Campo libre 14"));
            lista.Add(mnCampoFecha1 , new TuplaEtiqueta("lblcampo15", "Campo libre 15"));
            lista.Add(mnCampoFecha2 , new TuplaEtiqueta("lblcampo16", "Campo libre 16"));
            lista.Add(mnCampoFecha3 , new TuplaEtiqueta("lblcampo17", "Campo libre 17"));
            lista.Add(mnCampoFecha4 , new TuplaEtiqueta("lblcampo18", "Campo libre 18"));
            lista.Add(mnCampoFecha5 , new TuplaEtiqueta("lblcampo19", "Campo libre 19"));
            lista.Add(mnCampoFecha6 , new TuplaEtiqueta("lblcampo20", "Campo libre 20"));
            lista.Add(mnCampoFecha7 , new TuplaEtiqueta("lblcampo21", "Campo libre 21"));

            ponerEtiquetasEtiexcel(lista);


        }



        /// <summary>
        /// Sets the captions of the 21 expediente fields from one of two places, then adds an edit
        /// menu to the fields listed in ListaExpedientes.
        /// </summary>
        private void CargarEtiquetasExpediente()
        {

            // The shared labels are used when configuration applies one set to all expedientes or
            // when no expediente type is loaded. Because the null test is part of this condition,
            // the else branch never dereferences a null tipoexpediente.
            if ((this.configuracion.baplicatodosexp == 1 || this.tipoexpediente == null))
            {
                this.mnCampoTxt1.Etiqueta = AppContext.EtiquetasIni.Expcampo21;
                this.mnCampoTxt2.Etiqueta = AppContext.EtiquetasIni.Expcampo22;
                this.mnCampoTxt3.Etiqueta = AppContext.EtiquetasIni.Expcampo23;
                this.mnCampoTxt4.Etiqueta = AppContext.EtiquetasIni.Expcampo24;
                this.mnCampoTxt5.Etiqueta = AppContext.EtiquetasIni.Expcampo25;
                this.mnCampoTxt6.Etiqueta = AppContext.EtiquetasIni.Expcampo26;
                this.mnCampoTxt7.Etiqueta = AppContext.EtiquetasIni.Expcampo27;
                mnCampoCombo1.Etiqueta = AppContext.EtiquetasIni.Expcampo28;
                mnCampoCombo2.Etiqueta = AppContext.EtiquetasIni.Expcampo29;
                mnCampoCombo3.Etiqueta = AppContext.EtiquetasIni.Expcampo30;
                mnCampoCombo4.Etiqueta = AppContext.EtiquetasIni.Expcampo31;
                mnCampoCombo5.Etiqueta = AppContext.EtiquetasIni.Expcampo32;
                mnCampoCombo6.Etiqueta = AppContext.EtiquetasIni.Expcampo33;
                this.mnCampoCombo7.Etiqueta = AppContext.EtiquetasIni.Expcampo34;
                this.mnCampoFecha1.Etiqueta = AppContext.EtiquetasIni.Expcampofecha13;
                this.mnCampoFecha2.Etiqueta = AppContext.EtiquetasIni.Expcampofecha14;
                this.mnCampoFecha3.Etiqueta = AppContext.EtiquetasIni.Expcampofecha15;
                this.mnCampoFecha4.Etiqueta = AppContext.EtiquetasIni.Expcampofecha16;
                this.mnCampoFecha5.Etiqueta = AppContext.EtiquetasIni.Expcampofecha17;
                this.mnCampoFecha6.Etiqueta = AppContext.EtiquetasIni.Expcampofecha18;
                this.mnCampoFecha7.Etiqueta = AppContext.EtiquetasIni.Expcampofecha19;
            }
            else
            {
                // Per-type captions come straight from the tipoexpediente object. Text fields use
                // etiotrodatoscampo21–27, combos use campo28–34, and dates use fecha13–19, the
                // same numbers as the shared Expcampo keys.
                mnCampoTxt1.Etiqueta = this.tipoexpediente.etiotrodatoscampo21;
                mnCampoTxt2.Etiqueta = this.tipoexpediente.etiotrodatoscampo22;
                mnCampoTxt3.Etiqueta = this.tipoexpediente.etiotrodatoscampo23;
                mnCampoTxt4.Etiqueta = this.tipoexpediente.etiotrodatoscampo24;
                mnCampoTxt5.Etiqueta = this.tipoexpediente.etiotrodatoscampo25;
                mnCampoTxt6.Etiqueta = this.tipoexpediente.etiotrodatoscampo26;
                mnCampoTxt7.Etiqueta = this.tipoexpediente.etiotrodatoscampo27;
                mnCampoCombo1.Etiqueta = this.tipoexpediente.etiotrodatoscampo28;
                mnCampoCombo2.Etiqueta = this.tipoexpediente.etiotrodatoscampo29;
                mnCampoCombo3.Etiqueta = this.tipoexpediente.etiotrodatoscampo30;
                mnCampoCombo4.Etiqueta = this.tipoexpediente.etiotrodatoscampo31;
                mnCampoCombo5.Etiqueta = this.tipoexpediente.etiotrodatoscampo32;
                mnCampoCombo6.Etiqueta = this.tipoexpediente.etiotrodatoscampo33;
                mnCampoCombo7.Etiqueta = this.tipoexpediente.etiotrodatoscampo34;
                mnCampoFecha1.Etiqueta = this.tipoexpediente.etiotrodatosfecha13;
                mnCampoFecha2.Etiqueta = this.tipoexpediente.etiotrodatosfecha14;
                mnCampoFecha3.Etiqueta = this.tipoexpediente.etiotrodatosfecha15;
                mnCampoFecha4.Etiqueta = this.tipoexpediente.etiotrodatosfecha16;
                mnCampoFecha5.Etiqueta = this.tipoexpediente.etiotrodatosfecha17;
                mnCampoFecha6.Etiqueta = this.tipoexpediente.etiotrodatosfecha18;
                mnCampoFecha7.Etiqueta = this.tipoexpediente.etiotrodatosfecha19;
            }

            // Walks ListaExpedientes, not the fields set above, so only controls listed there get
            // a menu. The test compares the exact runtime type, so a subclass of MNCampo is
            // skipped.
            foreach (var item in ListaExpedientes)
            {
                Control c = item.Key;
                if (c.GetType() == typeof(MNCampo))
                {
                    MNCampo label = (MNCampo)c;
                    // The lambda captures label and item. In C# 5 and later each foreach pass has
                    // its own variable, so each menu edits and saves its own field.
                    label.CrearContextMenuEtiqueta("Modificar Etiqueta", (sender, args) =>
                    {
                        frmCambiarLabel frm = new frmCambiarLabel(label.Etiqueta);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            label.Etiqueta = frm.Texto;
                            // Checked again when the menu is clicked, not when it was built. If
                            // configuracion or tipoexpediente has changed since loading, the save
                            // goes to the place that matches the current state.
                            if (this.configuracion.baplicatodosexp == 1 || this.tipoexpediente == null)
                            {
                                // On the shared path, GuardarEtiquetasTodosExpedientes is called
                                // first. The new text is then written into AppContext.EtiquetasIni
                                // under item.Value.campo, with item.Value.predefinido passed
                                // along, so later loads of the shared labels show the change.
                                GuardarEtiquetasTodosExpedientes();
                                AppContext.EtiquetasIni.cambiarValor(item.Value.campo, item.Value.predefinido, label.Etiqueta);
                            }
                            else
                            {
                                GuardarEtiquetasExpedientesPorTipo();
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Reads one caption per control from the label store, using the control's base name joined
        /// to the client type. The caption and the edit menu are applied only to controls whose
        /// exact type is MNCampo. Other controls are skipped with no caption.
        /// </summary>
        private void ponerEtiquetasTipoFicheroCli(Dictionary<Control,string> lista, int tipobd)
        {

            foreach (Control ctr in lista.Keys)
            {
                // The lookup key is the base name, "|", then tipobd. For example,
                // "etiotrodatoszona" with tipobd 2 gives "etiotrodatoszona|2", so each client type
                // keeps its own caption for the same field. The empty string and 4 are passed the
                // same way when saving.
                string etiq = Modelo.Gestor.Etiquetas.ObtenerEtiqueta(instancia, numEmpresa, "", lista[ctr]+"|"+tipobd, 4);
                if (ctr.GetType() == typeof(MNCampo))
                {
                    ((MNCampo)ctr).Etiqueta = etiq;
                    ((MNCampo)ctr).CrearContextMenuEtiqueta(MODIFICAR_ETIQUETA, (sender, args) =>
                    {
                        // The current caption is shown as the starting text, so cancelling the
                        // dialog leaves both the control and the stored label unchanged.
                        frmCambiarLabel frm = new frmCambiarLabel(((MNCampo)ctr).Etiqueta);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            ((MNCampo)ctr).Etiqueta = frm.Texto;
                            // The save key is rebuilt from getTipobd() at click time, not from the
                            // tipobd argument used for reading. Both keys are the same only while
                            // getTipobd() returns the value that was passed in.
                            GuardarValorEtiqueta("", string.Format("{0}|{1}",lista[ctr],getTipobd()), frm.Texto, 4);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Maps 20 controls for the first client tab: text 1–7, combos 1–7 and dates 1–6.
        /// mnCampoFecha7 gets no caption here. The combo keys follow the column names that
        /// RellenarCombos uses for Clientes_1 (origen, zona, sector and so on), with an
        /// etiotrodatos prefix.
        /// </summary>
        private void CargarEtiquetasTipoFicheroCli_1(int tipobd)
        {
            Dictionary<Control, string> lista = new Dictionary<Control, string>();
            lista.Add(mnCampoTxt1, "etiotrodatospasaporte");
            lista.Add(mnCampoTxt2, "etiotrodatosnie");
            lista.Add(mnCampoTxt3, "etiotrodatostarjetaresidencia");
            lista.Add(mnCampoTxt4, "etiotrodatoscampo21");
            lista.Add(mnCampoTxt5, "etiotrodatoscampo22");
            lista.Add(mnCampoTxt6, "etiotrodatoscampo23");
            lista.Add(mnCampoTxt7, "etiotrodatoscampo24");
            lista.Add(mnCampoCombo1, "etiotrodatosorigen");
            lista.Add(mnCampoCombo2, "etiotrodatoszona");
            lista.Add(mnCampoCombo3, "etiotrodatossector");
            lista.Add(mnCampoCombo4, "etiotrodatosempresa");
            lista.Add(mnCampoCombo5, "etiotrodatosdepartamento");
            lista.Add(mnCampoCombo6, "etiotrodatoscargo");
            lista.Add(mnCampoCombo7, "etiotrodatosnumempleados");
            lista.Add(mnCampoFecha1 , "etiotrodatosfechapermiso");
            lista.Add(mnCampoFecha2 , "etiotrodatosfecha9");
            lista.Add(mnCampoFecha3 , "etiotrodatosfecha10");
            lista.Add(mnCampoFecha4 , "etiotrodatosfecha11");
            lista.Add(mnCampoFecha5 , "etiotrodatosfecha12");
            lista.Add(mnCampoFecha6 , "etiotrodatosfecha13");

          
            ponerEtiquetasTipoFicheroCli(lista , tipobd);
            IniMultiCombo();
            // The multi-select captions are not read from the label store. Each comes from its own
            // clilistacampos record, clc1..clc3.
            AsignarEtiquetaMultiple(mnCampoMulti1, clc1);
            AsignarEtiquetaMultiple(mnCampoMulti2, clc2);
            AsignarEtiquetaMultiple(mnCampoMulti3, clc3);
        }
        private void IniMultiCombo()
        {
        }


        /// <summary>
        /// Sets a multi-select field's caption from its clilistacampos record and adds an edit
        /// menu. If the record's etiqueta is null or empty, the field keeps whatever caption it
        /// already has.
        /// </summary>
        public void AsignarEtiquetaMultiple(MNCampo campo, clilistacampos clicampo)
        {
            
                if (!string.IsNullOrEmpty(clicampo.etiqueta))
                    campo.Etiqueta = clicampo.etiqueta;
                // The menu is added even when the caption was not set, so a field with no stored
                // label can still be given one.
                campo.CrearContextMenuEtiqueta(MODIFICAR_ETIQUETA, (sender, args) =>
                {
                    frmCambiarLabel frm = new frmCambiarLabel(campo.Etiqueta);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        campo.Etiqueta = frm.Texto;
                        // The captured record is updated in place before saving, so the record and
                        // the control show the same text afterwards.
                        clicampo.etiqueta = frm.Texto;
                        // An id above zero is treated as an existing record and updated. Zero or a
                        // negative id creates a new one with the current instancia and numEmpresa.
                        if (clicampo.id > 0)
                            ServicioCliListaCampos.actualizarClilistacampos(instancia, numEmpresa, clicampo);
                        else
                            ServicioCliListaCampos.crearClilistacampos(instancia, numEmpresa,clicampo);
                    }
                });         

        }


        /// <summary>
        /// Maps 24 controls for the second client tab, eight each of text, combo and date. Text
        /// fields skip campo5 and campo6, because those two names are used by Combo2 and Combo1.
        /// Dates 1–4 use campofecha1–4 and dates 5–8 use campopersofecha2–5.
        /// </summary>
        private void CargarEtiquetasTipoFicheroCli_2(int tipobd)
        {
            Dictionary<Control, string> lista = new Dictionary<Control, string>();
            lista.Add(mnCampoTxt1, "etiotrodatoscampo1");
            lista.Add(mnCampoTxt2, "etiotrodatoscampo2");
            lista.Add(mnCampoTxt3, "etiotrodatoscampo3");
            lista.Add(mnCampoTxt4, "etiotrodatoscampo4");
            lista.Add(mnCampoTxt5, "etiotrodatoscampo7");
            lista.Add(mnCampoTxt6, "etiotrodatoscampo8");
            lista.Add(mnCampoTxt7, "etiotrodatoscampo9");
            lista.Add(mnCampoTxt8, "etiotrodatoscampo10");
            lista.Add(mnCampoCombo1, "etiotrodatoscampo6");
            lista.Add(mnCampoCombo2, "etiotrodatoscampo5");
            lista.Add(mnCampoCombo3, "etiotrodatosperso88");
            lista.Add(mnCampoCombo4, "etiotrodatosperso85");
            lista.Add(mnCampoCombo5, "etiotrodatosperso86");
            lista.Add(mnCampoCombo6, "etiotrodatosperso87");
            lista.Add(mnCampoCombo7, "etiotrodatosperso83");
            lista.Add(mnCampoCombo8, "etiotrodatosperso84");
            lista.Add(mnCampoFecha1 , "etiotrodatoscampofecha1");
            lista.Add(mnCampoFecha2 , "etiotrodatoscampofecha2");
            lista.Add(mnCampoFecha3 , "etiotrodatoscampofecha3");
            lista.Add(mnCampoFecha4 , "etiotrodatoscampofecha4");
            lista.Add(mnCampoFecha5 , "etiotrodatoscampopersofecha2");
            lista.Add(mnCampoFecha6 , "etiotrodatoscampopersofecha3");
            lista.Add(mnCampoFecha7 , "etiotrodatoscampopersofecha4");
            lista.Add(mnCampoFecha8 , "etiotrodatoscampopersofecha5");


            ponerEtiquetasTipoFicheroCli(lista , tipobd);

        }

        /// <summary>
        /// Maps 24 controls for the third client tab. Combos 1–8 use campo11–18, the same numbers
        /// RellenarCombos binds for Clientes_3. Text fields use campo19–20 and then perso74–79.
        /// Dates use campofecha5–8 and then persofecha6–9.
        /// </summary>
        private void CargarEtiquetasTipoFicheroCli_3 (int tipobd)
        {
            Dictionary<Control, string> lista = new Dictionary<Control, string>();
            lista.Add(mnCampoTxt1, "etiotrodatoscampo19");
            lista.Add(mnCampoTxt2 , "etiotrodatoscampo20");
            lista.Add(mnCampoTxt3 , "etiotrodatosperso74");
            lista.Add(mnCampoTxt4 , "etiotrodatosperso75");
            lista.Add(mnCampoTxt5 , "etiotrodatosperso76");
            lista.Add(mnCampoTxt6 , "etiotrodatosperso77");
            lista.Add(mnCampoTxt7 , "etiotrodatosperso78");
            lista.Add(mnCampoTxt8 , "etiotrodatosperso79");
            lista.Add(mnCampoCombo1 , "etiotrodatoscampo11");
            lista.Add(mnCampoCombo2 , "etiotrodatoscampo12");
            lista.Add(mnCampoCombo3 , "etiotrodatoscampo13");
            lista.Add(mnCampoCombo4 , "etiotrodatoscampo14");
            lista.Add(mnCampoCombo5 , "etiotrodatoscampo15");
            lista.Add(mnCampoCombo6 , "etiotrodatoscampo16");
            lista.Add(mnCampoCombo7 , "etiotrodatoscampo17");
            lista.Add(mnCampoCombo8 , "etiotrodatoscampo18");
            lista.Add(mnCampoFecha1 , "etiotrodatoscampofecha5");
            lista.Add(mnCampoFecha2 , "etiotrodatoscampofecha6");
            lista.Add(mnCampoFecha3 , "etiotrodatoscampofecha7");
            lista.Add(mnCampoFecha4 , "etiotrodatoscampofecha8");
            lista.Add(mnCampoFecha5 , "etiotrodatospersofecha6");
            lista.Add(mnCampoFecha6 , "etiotrodatospersofecha7");
            lista.Add(mnCampoFecha7 , "etiotrodatospersofecha8");
            lista.Add(mnCampoFecha8 , "etiotrodatospersofecha9");


            ponerEtiquetasTipoFicheroCli(lista , tipobd);

        }

    }
}
