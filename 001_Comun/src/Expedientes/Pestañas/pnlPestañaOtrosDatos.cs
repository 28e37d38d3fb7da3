/*
 * Decides which of the generic text, combo, date and multi-select fields on the "other data" panel
 * are shown, and fills the combos that take their values from lists. estaVisible first applies a
 * fixed exclusion list for the current tab type, then hands the control to a per-type helper that
 * maps it to a metadata key and asks Modelo.Auxiliar.Metadatos, or the loaded case type, whether
 * it is visible. ocultarInnecesarios runs that rule over the four flow panels and hides a panel
 * when none of its children stay visible. auxRellenarCombo fills value combos from a per-company
 * table cache or from a file, and multi-select combos get a context menu that calls ModificarCombo
 * to edit and reload their list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Comun.Auxiliar;
using Controles.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Expedientes.Pestañas {
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaOtrosDatos : UserControl {

        #region Gestion Visibilidad
        /// <summary>
        /// Visibility for client file layout 2. A tipobd of 1 is visible before any lookup.
        /// Otherwise the key is prefixed as "tipoficherocli:{tipobd}:{key}", so for tipobd 4 and
        /// mnCampoTxt1 the stored key read is tipoficherocli:4:bverotrosdatoscampo1. Controls with
        /// no entry, such as the multi fields, default to visible.
        /// </summary>
        private bool estaVisibleTipoFicheroCli_2(Control control, int tipobd) {
            if (tipobd == 1) return true;

            // The map is rebuilt on every call. Its keys are the designer control instances, so
            // lookup uses the default Control equality, which is the same instance.
            var controlMetadatoBd = new Dictionary<Control, string> {
                {mnCampoTxt1, "bverotrosdatoscampo1"},
                {mnCampoTxt2, "bverotrosdatoscampo2"},
                {mnCampoTxt3, "bverotrosdatoscampo3"},
                {mnCampoTxt4, "bverotrosdatoscampo4"},
                {mnCampoTxt5, "bverotrosdatoscampo7"},
                {mnCampoTxt6, "bverotrosdatoscampo8"},
                {mnCampoTxt7, "bverotrosdatoscampo9"},
                {mnCampoTxt8, "bverotrosdatoscampo10"},
                {mnCampoCombo1, "bverotrosdatoscampo6"},
                {mnCampoCombo2, "bverotrosdatoscampo5"},
                {mnCampoCombo3, "bverotrosdatosperso88"},
                {mnCampoCombo4, "bverotrosdatosperso85"},
                {mnCampoCombo5, "bverotrosdatosperso86"},
                {mnCampoCombo6, "bverotrosdatosperso87"},
                {mnCampoCombo7, "bverotrosdatosperso83"},
                {mnCampoCombo8, "bverotrosdatosperso84"},
                {mnCampoFecha1, "bverotrosdatoscampofecha1"},
                {mnCampoFecha2, "bverotrosdatoscampofecha2"},
                {mnCampoFecha3, "bverotrosdatoscampofecha3"},
                {mnCampoFecha4, "bverotrosdatoscampofecha4"},
                {mnCampoFecha5, "bverotrosdatospersofecha2"},
                {mnCampoFecha6, "bverotrosdatospersofecha3"},
                {mnCampoFecha7, "bverotrosdatospersofecha4"},
                {mnCampoFecha8, "bverotrosdatospersofecha5"},
            };

            if (controlMetadatoBd.ContainsKey(control)) {
                return Modelo.Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, $"tipoficherocli:{tipobd}:{controlMetadatoBd[control]}");
            }

            return true;
        }

        /// <summary>
        /// Same scheme as layout 2, with a different key set. tipobd 1 and unmapped controls both
        /// return true.
        /// </summary>
        private bool estaVisibleTipoFicheroCli_3(Control control, int tipobd) {
            if (tipobd == 1) return true;

            var controlMetadatoBd = new Dictionary<Control, string> {
                {mnCampoTxt1, "bverotrosdatoscampo19"},
                {mnCampoTxt2, "bverotrosdatoscampo20"},
                {mnCampoTxt3, "bverotrosdatosperso74"},
                {mnCampoTxt4, "bverotrosdatosperso75"},
                {mnCampoTxt5, "bverotrosdatosperso76"},
                {mnCampoTxt6, "bverotrosdatosperso77"},
                {mnCampoTxt7, "bverotrosdatosperso78"},
                {mnCampoTxt8, "bverotrosdatosperso79"},
                {mnCampoCombo1, "bverotrosdatoscampo11"},
                {mnCampoCombo2, "bverotrosdatoscampo12"},
                {mnCampoCombo3, "bverotrosdatoscampo13"},
                {mnCampoCombo4, "bverotrosdatoscampo14"},
                {mnCampoCombo5, "bverotrosdatoscampo15"},
                {mnCampoCombo6, "bverotrosdatoscampo16"},
                {mnCampoCombo7, "bverotrosdatoscampo17"},
                {mnCampoCombo8, "bverotrosdatoscampo18"},
                {mnCampoFecha1, "bverotrosdatoscampofecha5"},
                {mnCampoFecha2, "bverotrosdatoscampofecha6"},
                {mnCampoFecha3, "bverotrosdatoscampofecha7"},
                {mnCampoFecha4, "bverotrosdatoscampofecha8"},
                {mnCampoFecha5, "bverotrosdatospersofecha6"},
                {mnCampoFecha6, "bverotrosdatospersofecha7"},
                {mnCampoFecha7, "bverotrosdatospersofecha8"},
                {mnCampoFecha8, "bverotrosdatospersofecha9"},
            };

            if (controlMetadatoBd.ContainsKey(control)) {
                return Modelo.Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, $"tipoficherocli:{tipobd}:{controlMetadatoBd[control]}");
            }
            return true;
        }

        /// <summary>
        /// Unlike the client variants, a control missing from this map returns false, so
        /// mnCampoTxt8, mnCampoCombo8, mnCampoFecha8 and the multi fields stay hidden. The keys go
        /// through ComprubaVisibilidadTipoExpediente, so each one is also used as a property name
        /// of tipoexp.
        /// </summary>
        private bool estaVisibleExpediente(Control control) {
            var controlMetadatoBd = new Dictionary<Control, string> {
                {mnCampoTxt1, "bverotrosdatoscampo21"},
                {mnCampoTxt2, "bverotrosdatoscampo22"},
                {mnCampoTxt3, "bverotrosdatoscampo23"},
                {mnCampoTxt4, "bverotrosdatoscampo24"},
                {mnCampoTxt5, "bverotrosdatoscampo25"},
                {mnCampoTxt6, "bverotrosdatoscampo26"},
                {mnCampoTxt7, "bverotrosdatoscampo27"},
                {mnCampoCombo1, "bverotrosdatoscampo28"},
                {mnCampoCombo2, "bverotrosdatoscampo29"},
                {mnCampoCombo3, "bverotrosdatoscampo30"},
                {mnCampoCombo4, "bverotrosdatoscampo31"},
                {mnCampoCombo5, "bverotrosdatoscampo32"},
                {mnCampoCombo6, "bverotrosdatoscampo33"},
                {mnCampoCombo7, "bverotrosdatoscampo34"},
                {mnCampoFecha1, "bverotrosdatosfecha13"},
                {mnCampoFecha2, "bverotrosdatosfecha14"},
                {mnCampoFecha3, "bverotrosdatosfecha15"},
                {mnCampoFecha4, "bverotrosdatosfecha16"},
                {mnCampoFecha5, "bverotrosdatosfecha17"},
                {mnCampoFecha6, "bverotrosdatosfecha18"},
                {mnCampoFecha7, "bverotrosdatosfecha19"},
            };

            if (controlMetadatoBd.ContainsKey(control)) {
                return ComprubaVisibilidadTipoExpediente(controlMetadatoBd[control]);
            }
            return false;
        }

        /// <summary>
        /// Visibility for the first extra case tab. Keys are passed to the metadata store as they
        /// are, with no prefix. Only two text fields, eight combos and four dates are mapped, and
        /// every other control returns false.
        /// </summary>
        private bool estaVisiblePestaña1Expediente(Control control) {
            var controlMetadatoBd = new Dictionary<Control, string> {
                {mnCampoTxt1, "vercampo9exp"},
                {mnCampoTxt2, "vercampo10exp"},
                {mnCampoCombo1, "vercampo1exp"},
                {mnCampoCombo2, "vercampo2exp"},
                {mnCampoCombo3, "vercampo3exp"},
                {mnCampoCombo4, "vercampo4exp"},
                {mnCampoCombo5, "vercampo5exp"},
                {mnCampoCombo6, "vercampo6exp"},
                {mnCampoCombo7, "vercampo7exp"},
                {mnCampoCombo8, "vercampo8exp"},
                {mnCampoFecha1, "vercampofecha1exp"},
                {mnCampoFecha2, "vercampofecha2exp"},
                {mnCampoFecha3, "vercampofecha3exp"},
                {mnCampoFecha4, "vercampofecha4exp"},
            };

            if (controlMetadatoBd.ContainsKey(control)) {
                return Modelo.Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, controlMetadatoBd[control]);
            }
            return false;
        }
        /// <summary>
        /// Mirrors estaVisiblePestaña1Expediente with the second tab's key set. The mapped controls
        /// and the false default for unmapped ones are the same.
        /// </summary>
        private bool estaVisiblePestaña2Expediente(Control control) {
            var controlMetadatoBd = new Dictionary<Control, string> {
                {mnCampoTxt1, "vercampo19exp"},
                {mnCampoTxt2, "vercampo20exp"},
                {mnCampoCombo1, "vercampo11exp"},
                {mnCampoCombo2, "vercampo12exp"},
                {mnCampoCombo3, "vercampo13exp"},
                {mnCampoCombo4, "vercampo14exp"},
                {mnCampoCombo5, "vercampo15exp"},
                {mnCampoCombo6, "vercampo16exp"},
                {mnCampoCombo7, "vercampo17exp"},
                {mnCampoCombo8, "vercampo18exp"},
                {mnCampoFecha1, "vercampofecha5exp"},
                {mnCampoFecha2, "vercampofecha6exp"},
                {mnCampoFecha3, "vercampofecha7exp"},
                {mnCampoFecha4, "vercampofecha8exp"},
            };

            if (controlMetadatoBd.ContainsKey(control)) {
                return Modelo.Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, controlMetadatoBd[control]);
            }
            return false;
        }

        /// <summary>
        /// When the case's type is found and the configuration does not apply to all cases, the key is
        /// used as a property name on tipoexp via reflection. Every key in estaVisibleExpediente
        /// must therefore name a property of tipoexp, or GetProperty returns null and GetValue
        /// throws. Only a value whose text is "1" counts as visible. Otherwise the stored metadata
        /// decides.
        /// </summary>
        private bool ComprubaVisibilidadTipoExpediente(string campo) {
            // When no case type is loaded, or baplicatodosexp is 1, the per-type flags are skipped
            // and the stored metadata is read with the same key.
            if (tipoexpediente != null && configuracion.baplicatodosexp != 1) {
                PropertyInfo myPropInfo = typeof(tipoexp).GetProperty(campo);
                var valor = myPropInfo.GetValue(tipoexpediente, null);
                // The comparison is on text. An int 1 and a string "1" both give true, while 2,
                // "0" or a bool (whose text is "True") give false.
                if (valor != null && valor.ToString() == "1")
                    return true;
                else
                    return false;
            }
            return Modelo.Auxiliar.Metadatos.obtenerVisibilidad(instancia, numEmpresa, campo);
        }

        /// <summary>
        /// Always true, so for article tabs the exclusion list in estaVisible is the only filter.
        /// </summary>
        private bool estaVisibleArticulo(Control control) {
            return true;
        }

        /// <summary>
        /// Always true, so for received invoices the exclusion list in estaVisible is the only
        /// filter.
        /// </summary>
        private bool estaVisibleFacturas_Recibidas(Control control) {
            return true;
        }

        /// <summary>
        /// Central visibility rule used by ocultarInnecesarios. The exclusion lists are rebuilt on
        /// each call. A control in the list for the current tab is hidden without consulting
        /// metadata, and any other control falls through to that tab's helper.
        /// </summary>
        private bool estaVisible(Control control) {
            var noVisiblesTipo1 = new List<Control>() { mnCampoTxt8, mnCampoCombo8, mnCampoFecha8, mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo2 = new List<Control> { mnCampoTxt8, mnCampoCombo8, mnCampoFecha7, mnCampoFecha8 };
            var noVisiblesTipo2MultiOn = new List<Control> { mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo2MultiOff = new List<Control>() { mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo3 = new List<Control> { mnCampoTxt5, mnCampoTxt6, mnCampoTxt7, mnCampoTxt8, mnCampoCombo5, mnCampoCombo6, mnCampoCombo7, mnCampoCombo8, mnCampoFecha5, mnCampoFecha6, mnCampoFecha7, mnCampoFecha8, mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo4 = new List<Control> { mnCampoTxt1, mnCampoTxt2, mnCampoTxt3, mnCampoTxt4, mnCampoTxt5, mnCampoTxt6, mnCampoTxt7, mnCampoTxt8, mnCampoCombo4, mnCampoCombo5, mnCampoCombo6, mnCampoCombo7, mnCampoCombo8, mnCampoFecha4, mnCampoFecha5, mnCampoFecha6, mnCampoFecha7, mnCampoFecha8, mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo5 = new List<Control> { mnCampoTxt8, mnCampoCombo8, mnCampoFecha8, mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo6 = new List<Control>() { mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo6MultiOff = new List<Control> { mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo9 = new List<Control> { mnCampoTxt4, mnCampoTxt5, mnCampoTxt6, mnCampoTxt7, mnCampoTxt8, mnCampoCombo4, mnCampoCombo5, mnCampoCombo6, mnCampoCombo7, mnCampoCombo8, mnCampoFecha4, mnCampoFecha5, mnCampoFecha6, mnCampoFecha7, mnCampoFecha8, mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };
            var noVisiblesTipo10 = new List<Control> { mnCampoTxt6, mnCampoTxt7, mnCampoTxt8, mnCampoCombo6, mnCampoCombo7, mnCampoCombo8, mnCampoFecha6, mnCampoFecha7, mnCampoFecha8, mnCampoMulti1, mnCampoMulti2, mnCampoMulti3 };

            // Checked before the tab type, so this flag hides every control and, through
            // ocultarInnecesarios, every panel.
            if (this.noMostrarNada)
                return false;

            // Example: for Facturas_Recibidas, noVisiblesTipo4 removes all text fields, combos
            // 4–8, dates 4–8 and the multi fields. That leaves only combos 1–3 and dates 1–3,
            // which estaVisibleFacturas_Recibidas then always shows.
            switch (tipo) {
                case TipoPestaña.Expediente:
                    if (noVisiblesTipo1.Contains(control)) return false;
                    return this.estaVisibleExpediente(control);
                case TipoPestaña.Clientes_1:
                    if (noVisiblesTipo2.Contains(control)) return false;
                    // Each client layout receives getTipobd, and its helper uses that value for
                    // both the tipobd 1 shortcut and the key prefix.
                    return this.estaVisibleTipoFicheroCli_1(control, this.getTipobd());
                case TipoPestaña.Clientes_2:
                    if (noVisiblesTipo2MultiOn.Contains(control)) return false;
                    return this.estaVisibleTipoFicheroCli_2(control, this.getTipobd());
                case TipoPestaña.Clientes_3:
                    if (noVisiblesTipo2MultiOff.Contains(control)) return false;
                    return this.estaVisibleTipoFicheroCli_3(control, this.getTipobd());
                case TipoPestaña.Articulo_OtrosDatos:
                case TipoPestaña.Articulo_Propiedades:
                    if (noVisiblesTipo3.Contains(control)) return false;
                    return this.estaVisibleArticulo(control);
                case TipoPestaña.Facturas_Recibidas:
                    if (noVisiblesTipo4.Contains(control)) return false;
                    return this.estaVisibleFacturas_Recibidas(control);
                case TipoPestaña.Contactos_OtrosDatos:
                    if (noVisiblesTipo5.Contains(control)) return false;
                    // Contacts have no metadata lookup, so anything outside noVisiblesTipo5 is
                    // shown.
                    return true;
                case TipoPestaña.Pestaña1:
                    if (noVisiblesTipo6MultiOff.Contains(control)) return false;
                    return this.estaVisiblePestaña1Expediente(control);
                case TipoPestaña.Pestaña2:
                    if (noVisiblesTipo6.Contains(control)) return false;
                    return this.estaVisiblePestaña2Expediente(control);
                case TipoPestaña.Asegurados:
                    // For Asegurados, noVisiblesTipo9 leaves text, combo and date fields 1–3
                    // visible, with no metadata lookup.
                    if (noVisiblesTipo9.Contains(control)) return false;
                    return true;
                case TipoPestaña.Contrarios:
                    if (noVisiblesTipo10.Contains(control)) return false;
                    // For Contrarios, noVisiblesTipo10 leaves text, combo and date fields 1–5
                    // visible, with no metadata lookup.
                    return true;

            }
            // Tab types not listed in the switch show every control.
            return true;
        }
        #endregion

        /// <summary>
        /// Runs the visibility rule over each of the four flow panels in turn and hides a panel
        /// whose children all end up hidden. A panel is only ever set hidden here; this method
        /// never sets one back to visible.
        /// </summary>
        private void ocultarInnecesarios() {
            bool ocultarPanel;

            ocultarInnecesarios(flowLayoutPanelTxt.Controls, out ocultarPanel);
            if (ocultarPanel)
                flowLayoutPanelTxt.Visible = false;

            ocultarInnecesarios(flowLayoutPanelCombo.Controls, out ocultarPanel);
            if (ocultarPanel)
                flowLayoutPanelCombo.Visible = false;

            ocultarInnecesarios(flowLayoutPanelFecha.Controls, out ocultarPanel);
            if (ocultarPanel)
                flowLayoutPanelFecha.Visible = false;

            ocultarInnecesarios(flowLayoutPanelMulti.Controls, out ocultarPanel);
            if (ocultarPanel)
                flowLayoutPanelMulti.Visible = false;
        }

        /// <summary>
        /// ocultarPanel starts true and becomes false at the first visible child. An empty
        /// collection therefore leaves it true, and that panel is hidden. Each child's Visible is
        /// set both ways, so a field hidden on an earlier pass comes back when the rule now allows
        /// it.
        /// </summary>
        private void ocultarInnecesarios(ControlCollection listaControles, out bool ocultarPanel) {
            ocultarPanel = true;
            foreach (Control control in listaControles) {
                if (!estaVisible(control))
                    control.Visible = false;
                else {
                    control.Visible = true;
                    ocultarPanel = false;
                }
            }
        }

        /// <summary>
        /// Each box is removed from its current parent container, so every box needs a non-null
        /// Parent. Clearing the list afterwards keeps a later call from removing the same boxes
        /// again.
        /// </summary>
        private void eliminarReadOnlyBoxes() {
            foreach (var box in readOnlyBoxes)
                box.Parent.Controls.Remove(box);

            readOnlyBoxes.Clear();
        }


        #region Listas Cacheadas

        /// <summary>
        /// Passes through the shared sort flag from MNComboBoxEditable. ModificarCombo reads it
        /// when reloading values after an edit.
        /// </summary>
        static bool OrdenarComboValores {
            get { return MNComboBoxEditable.OrdenarComboValores; }
        }

        /// <summary>
        /// The cache key joins company and table, for example "0;clientes" for a common table and
        /// "5;clientes" for company 5. Company 0 selects the common query. Any other value queries
        /// with the numEmpresa field, which is what the caller passes in that case. Nothing here
        /// removes entries, so a repeated key reuses the stored table without calling the service.
        /// </summary>
        private DataTable GetComboValoresCache(int empresa, string nombreTabla)
        {
            string key = string.Format("{0};{1}", empresa, nombreTabla);
            if (!cacheCombovalores.ContainsKey(key))
            {
                if(empresa==0)
                    cacheCombovalores.Add(key, ServicioComun.obtenerDatosComboValores(instancia, nombreTabla));
                else
                    cacheCombovalores.Add (key, ServicioComun.obtenerDatosComboValoresUsu(instancia, numEmpresa, nombreTabla, null, false));
            }


            return cacheCombovalores[key];
        }
        #endregion

        #region Combos con valores Auxiliary
        /// <summary>
        /// Instance wrapper for the static overload. Common tables are read from the cache under
        /// company 0. When esTabla is false, no table is loaded and null is passed on as the cache.
        /// </summary>
        private void auxRellenarCombo(Controles.MNCampo combo, string nombreTabla, string campo, bool fComun = true, bool esTabla = true) {
            DataTable w_cachecombovalores = null;

            if (esTabla)
                w_cachecombovalores = GetComboValoresCache(fComun?0:numEmpresa, nombreTabla); //Si es fcomun, no importa el numempresa


            auxRellenarCombo(instancia, numEmpresa, combo, nombreTabla, campo, fComun, w_cachecombovalores, esTabla);
           
        }

        /// <summary>
        /// Static so the same filling logic can run without a panel instance. It returns at once
        /// for any combo that is neither a single-value nor a multi-select value combo. Otherwise
        /// the values come from the value table or from a file, depending on esTabla.
        /// </summary>
        public static void auxRellenarCombo(string instancia, int numEmpresa,Controles.MNCampo combo, string nombreTabla, string campo, bool fComun, DataTable cachecombovalores, bool esTabla = true) {
            List<string> valoresCombo = new List<string>();

            if (combo.Tipo != Modelo.Configuracion.Visualizacion.TipoCampo.ComboValores &&
                combo.Tipo != Modelo.Configuracion.Visualizacion.TipoCampo.ComboValoresSeleccionMultiple)
                return;

            // Table source. A single-value combo becomes an editable combo built from this field's
            // values. A multi-select combo takes the value list and is tagged with a Fuente that
            // records table, field, company and common flag for later edits.
            if (esTabla) {
                if (combo.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.ComboValores) {
                    int Empresa= fComun?0:numEmpresa;
                    //Metemos los valores al combo
                    var tablaValores = MNComboBoxEditable.GetValoresFromCombovalores(cachecombovalores, campo);
                    
                    MNComboBoxEditable.crearComboBoxEditable(instancia, Empresa, combo, nombreTabla, campo, tablaValores, TipoComboEditable.ComboValores);
                    
                }
                else {
                    
                    valoresCombo = MNComboBoxEditable.GetValoresFromCombovalores(cachecombovalores, campo);

                    // Datos para Modificar la seccion multiple posteriormente
                    combo.CampoComboSeleccionMultiple.Tag = new Fuente(nombreTabla, campo, numEmpresa, fComun);
                }
            }
            else {
                // File source. The inner combo takes the outer control's name before it is filled.
                combo.CampoCombo.Name = combo.Name;
                //Sacamos el nº de tipo de fichero de bd (con regex replace) 
                int tipobd = Convert.ToInt16(Regex.Replace(nombreTabla, "[^\\d]", ""));
                // The file name pattern for the case file type is formatted with that number to
                // pick the file to read.
                string filename = string.Format(Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.Expediente), tipobd);

                //Metemos los valores al combo
                if (combo.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.ComboValores) {
                    MNComboBoxEditable.crearComboBoxEditable(instancia, combo, filename);
                }
                else {
                    // A multi-select combo loads its list from the file and is tagged with a
                    // Fuente built from the file name.
                    valoresCombo = ServicioHistorial.loadFromFile(instancia, numEmpresa, filename);

                    // Datos para Modificar la seccion multiple posteriormente
                    combo.CampoCombo.Tag = new Fuente(filename);
                }
            }

            // Only multi-select combos are bound here. The list is empty if neither branch filled
            // it. The menu action captures the arguments so ModificarCombo can reopen the same
            // table and field.
            if (combo.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.ComboValoresSeleccionMultiple) {
                combo.CampoComboSeleccionMultiple.AsignarDataSource(valoresCombo);
              
                combo.crearContextMenu("Modificar Selección", (sender, args) => {
                    ModificarCombo(instancia,numEmpresa,combo, nombreTabla, campo, fComun);
                });
            }

        }

        /// <summary>
        /// Keeps the current value, shows the selection form modally for the common list or the
        /// company list, then rereads the values directly from ServicioComun rather than from
        /// cacheCombovalores. The value is written back after the list is replaced so the user's
        /// selection is kept on the new list.
        /// </summary>
        private static void ModificarCombo(string instancia, int numEmpresa, Controles.MNCampo control, string nombreTabla, string campo, bool fComun) {
            object valorSeleccionado = control.Valor;
            bool bOrdenarValores = OrdenarComboValores;


            frmSeleccionarComboValores formSeleccion = new frmSeleccionarComboValores(instancia, 
                fComun?0:numEmpresa, 
                nombreTabla, 
                campo);
            // ShowDialog blocks until the form closes. The values are reloaded afterwards
            // regardless of how the dialog ended.
            formSeleccion.ShowDialog();

            List<string> w_comboValores;
            if(fComun)
            {
                w_comboValores = ServicioComun.obtenerComboValores(instancia, nombreTabla, campo,bOrdenarValores);
            }
            else
            {
                w_comboValores = ServicioComun.obtenerComboValores(instancia, numEmpresa, nombreTabla, campo, bOrdenarValores);
            }
            

            // Any other field type gets no new data source, but its saved value is still written
            // back below.
            switch (control.Tipo) {
                case Modelo.Configuracion.Visualizacion.TipoCampo.ComboValores:
                    control.CampoCombo.AsignarDataSource(w_comboValores);
                    break;

                case Modelo.Configuracion.Visualizacion.TipoCampo.ComboValoresSeleccionMultiple:
                    control.CampoComboSeleccionMultiple.AsignarDataSource(w_comboValores);
                    break;
            }

            control.Valor = valorSeleccionado;
        }
        #endregion
    }
}
