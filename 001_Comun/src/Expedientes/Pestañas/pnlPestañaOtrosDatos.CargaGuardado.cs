/*
 * Moves values in both directions between entity records and the panel's generic text, combo, date
 * and multi-select controls. The Cargar methods copy record columns into each control's Valor, and
 * the Guardar methods write them back with Valor.ToString for text and combo controls and
 * ManualBindings.obtenerFecha for dates. Each method that takes a record falls back to the panel's
 * own field of the same type when passed null. The argument-free GuardarDatos picks the save
 * method from the panel's tipo. Where a load method has a save counterpart, both use the same
 * control-to-column mapping, so a change to one must be repeated in the other.
 */
using Comun.Auxiliar;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Modelo;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaOtrosDatos : UserControl
    {
        /// <summary>
        /// Copies the case-file columns into the controls. The panel's tipo picks the columns.
        /// Expediente reads campo21–campo34 and campofecha13–campofecha19. Pestaña1 reads
        /// campo1–campo10 and campofecha1–campofecha4. Every other tipo reads campo11–campo20 and
        /// campofecha5–campofecha8.
        /// </summary>
        public void CargarDatosExpediente(expedien expediente)
        {
            // A null argument falls back to the record the panel holds. If that one is null too,
            // the first member access throws NullReferenceException.
            if (expediente == null) expediente = this.expediente;

            // This tests the panel's tipo field. The save overload GuardarDatos(expedien, tipo)
            // tests its own parameter instead, so the load follows the tab being shown while the
            // save follows whatever the caller passes.
            if (tipo == TipoPestaña.Expediente)
            {
                // Text controls 1 to 7 map in order onto campo21 to campo27. The Expediente branch
                // of GuardarDatos writes them back to the same columns, so any reordering must be
                // made in both places.
                mnCampoTxt1.Valor = expediente.campo21;
                mnCampoTxt2.Valor = expediente.campo22;
                mnCampoTxt3.Valor = expediente.campo23;
                mnCampoTxt4.Valor = expediente.campo24;
                mnCampoTxt5.Valor = expediente.campo25;
                mnCampoTxt6.Valor = expediente.campo26;
                mnCampoTxt7.Valor = expediente.campo27;
                // In the Expediente layout the combos get their values without the
                // auxRellenarCombo call that the tab layouts make.
                mnCampoCombo1.Valor = expediente.campo28;
                mnCampoCombo2.Valor = expediente.campo29;
                mnCampoCombo3.Valor = expediente.campo30;
                mnCampoCombo4.Valor = expediente.campo31;
                mnCampoCombo5.Valor = expediente.campo32;
                mnCampoCombo6.Valor = expediente.campo33;
                mnCampoCombo7.Valor = expediente.campo34;
                // Date controls 1 to 7 map in order onto campofecha13 to campofecha19. The
                // Expediente save reads them back through ManualBindings.obtenerFecha in the same
                // order.
                mnCampoFecha1.Valor = expediente.campofecha13;
                mnCampoFecha2.Valor = expediente.campofecha14;
                mnCampoFecha3.Valor = expediente.campofecha15;
                mnCampoFecha4.Valor = expediente.campofecha16;
                mnCampoFecha5.Valor = expediente.campofecha17;
                mnCampoFecha6.Valor = expediente.campofecha18;
                mnCampoFecha7.Valor = expediente.campofecha19;
            }
            else
            {
                // Each ternary tests only for Pestaña1, so any other tipo reaching this branch
                // gets the Pestaña2 columns. This layout uses two text fields, eight combos and
                // four dates, against seven texts, seven combos and seven dates in the Expediente
                // layout.
                mnCampoTxt1.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo9 : expediente.campo19;
                mnCampoTxt2.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo10 : expediente.campo20;
                mnCampoTxt1.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo9 : expediente.campo19;
                mnCampoTxt2.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo10 : expediente.campo20;
                // Combo n reads campo n on Pestaña1 and campo n+10 on the other tab. For example,
                // combo 1 shows campo1 or campo11, and combo 8 shows campo8 or campo18. The save
                // branches use the same offset of ten.
                mnCampoCombo1.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo1 : expediente.campo11;
                // Runs after the value is set, once for each of the eight combos. The combo
                // control itself is the key used to look up ListaExpedientes, and the predefinido
                // of that entry is passed in.
                auxRellenarCombo(mnCampoCombo1, ListaExpedientes[mnCampoCombo1].predefinido, string.Empty, false, false);
                mnCampoCombo2.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo2 : expediente.campo12;
                auxRellenarCombo(mnCampoCombo2, ListaExpedientes[mnCampoCombo2].predefinido, string.Empty, false, false);
                mnCampoCombo3.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo3 : expediente.campo13;
                auxRellenarCombo(mnCampoCombo3, ListaExpedientes[mnCampoCombo3].predefinido, string.Empty, false, false);
                mnCampoCombo4.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo4 : expediente.campo14;
                auxRellenarCombo(mnCampoCombo4, ListaExpedientes[mnCampoCombo4].predefinido, string.Empty, false, false);
                mnCampoCombo5.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo5 : expediente.campo15;
                auxRellenarCombo(mnCampoCombo5, ListaExpedientes[mnCampoCombo5].predefinido, string.Empty, false, false);
                mnCampoCombo6.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo6 : expediente.campo16;
                auxRellenarCombo(mnCampoCombo6, ListaExpedientes[mnCampoCombo6].predefinido, string.Empty, false, false);
                mnCampoCombo7.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo7 : expediente.campo17;
                auxRellenarCombo(mnCampoCombo7, ListaExpedientes[mnCampoCombo7].predefinido, string.Empty, false, false);
                // Combo 8 is filled only in this tab layout, because the Expediente layout stops
                // at combo 7.
                mnCampoCombo8.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campo8 : expediente.campo18;
                auxRellenarCombo(mnCampoCombo8, ListaExpedientes[mnCampoCombo8].predefinido, string.Empty, false, false);
                // The dates are offset by four rather than ten. Date 1 reads campofecha1 on
                // Pestaña1 and campofecha5 otherwise, up to date 4, which reads campofecha4 or
                // campofecha8.
                mnCampoFecha1.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campofecha1 : expediente.campofecha5;
                mnCampoFecha2.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campofecha2 : expediente.campofecha6;
                mnCampoFecha3.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campofecha3 : expediente.campofecha7;
                mnCampoFecha4.Valor = tipo == TipoPestaña.Pestaña1 ? expediente.campofecha4 : expediente.campofecha8;
            }
        }



        /// <summary>
        /// Client tab 1 mixes named columns with generic ones. The first three text fields are
        /// pasaporte, nie and tarjetaresidencia, and the first date is fechapermiso.
        /// GuardarDatosCliente1 writes back the same mapping, so a change here needs the matching
        /// change there.
        /// </summary>
        public void CargarDatosCliente_1(clientes cliente)
        {
            // A null argument falls back to the panel's cliente. If that is null too, the first
            // member access below throws NullReferenceException before any control is changed.
            if (cliente == null) cliente = this.cliente;

            mnCampoTxt1.Valor = cliente.pasaporte;
            mnCampoTxt2.Valor = cliente.nie;
            mnCampoTxt3.Valor = cliente.tarjetaresidencia;
            // Text controls 4 to 7 continue with campo21 to campo24, which GuardarDatosCliente1
            // writes back in the same order.
            mnCampoTxt4.Valor = cliente.campo21;
            mnCampoTxt5.Valor = cliente.campo22;
            mnCampoTxt6.Valor = cliente.campo23;
            mnCampoTxt7.Valor = cliente.campo24;

            // Combos 1 to 6 show named columns rather than generic ones. On save, each is written
            // back as the string returned by the control's Valor.ToString.
            mnCampoCombo1.Valor = cliente.origen;
            mnCampoCombo2.Valor = cliente.zona;
            mnCampoCombo3.Valor = cliente.sector;
            mnCampoCombo4.Valor = cliente.empresa;
            mnCampoCombo5.Valor = cliente.departamento;
            mnCampoCombo6.Valor = cliente.cargo;
            // numempleados comes back as an integer on save, because GuardarDatosCliente1 parses
            // this combo's value with Int32.TryParse.
            mnCampoCombo7.Valor = cliente.numempleados;

            // Date 1 is fechapermiso, and dates 2 to 6 are campofecha9 to campofecha13.
            // GuardarDatosCliente1 reads them back in that order.
            mnCampoFecha1.Valor = cliente.fechapermiso;
            mnCampoFecha2.Valor = cliente.campofecha9;
            mnCampoFecha3.Valor = cliente.campofecha10;
            mnCampoFecha4.Valor = cliente.campofecha11;
            mnCampoFecha5.Valor = cliente.campofecha12;
            mnCampoFecha6.Valor = cliente.campofecha13;

            // The multi-select values are not columns of cliente; they are fetched by key. These
            // keys must stay identical to the ones GuardarDatosCliente1 passes to
            // GuardarCliListaValores, otherwise load and save address different lists.
            mnCampoMulti1.Valor = getStringCliListaValores("cboComboMultSelec1");
            // Each multi-select control has its own key and makes its own lookup call, one per
            // control.
            mnCampoMulti2.Valor = getStringCliListaValores("cboComboMultSelec2");
            mnCampoMulti3.Valor = getStringCliListaValores("cboComboMultSelec3");
        }

        /// <summary>
        /// The three client tabs split the clientes columns without overlap. Tab 2 covers campo1 to
        /// campo10, tab 3 covers campo11 to campo20, and tab 1 covers campo21 to campo24. In the
        /// same way, campofecha1 to campofecha4 go to tab 2, campofecha5 to campofecha8 go to tab
        /// 3, and campofecha9 to campofecha13 go to tab 1.
        /// </summary>
        public void CargarDatosCliente_2(clientes cliente)
        {
            if (cliente == null) cliente = this.cliente;

            // Text controls 1 to 4 read campo1 to campo4, and controls 5 to 8 skip ahead to campo7
            // to campo10, because campo5 and campo6 belong to the first two combos.
            mnCampoTxt1.Valor = cliente.campo1;
            mnCampoTxt2.Valor = cliente.campo2;
            mnCampoTxt3.Valor = cliente.campo3;
            mnCampoTxt4.Valor = cliente.campo4;
            mnCampoTxt5.Valor = cliente.campo7;
            mnCampoTxt6.Valor = cliente.campo8;
            mnCampoTxt7.Valor = cliente.campo9;
            mnCampoTxt8.Valor = cliente.campo10;

            // The first two combos are crossed: combo 1 shows campo6 and combo 2 shows campo5.
            // Text field 5 then continues at campo7.
            mnCampoCombo1.Valor = cliente.campo6;
            mnCampoCombo2.Valor = cliente.campo5;
            // The perso columns are not in control order. Combo 3 shows perso88, combos 4 to 6
            // show perso85 to perso87, and combos 7 and 8 show perso83 and perso84.
            mnCampoCombo3.Valor = cliente.perso88;
            mnCampoCombo4.Valor = cliente.perso85;
            mnCampoCombo5.Valor = cliente.perso86;
            mnCampoCombo6.Valor = cliente.perso87;
            mnCampoCombo7.Valor = cliente.perso83;
            mnCampoCombo8.Valor = cliente.perso84;

            // Dates 1 to 4 read campofecha1 to campofecha4, and dates 5 to 8 read persofecha2 to
            // persofecha5. Tab 3 continues the persofecha range at persofecha6.
            mnCampoFecha1.Valor = cliente.campofecha1;
            mnCampoFecha2.Valor = cliente.campofecha2;
            mnCampoFecha3.Valor = cliente.campofecha3;
            mnCampoFecha4.Valor = cliente.campofecha4;
            mnCampoFecha5.Valor = cliente.persofecha2;
            mnCampoFecha6.Valor = cliente.persofecha3;
            mnCampoFecha7.Valor = cliente.persofecha4;
            mnCampoFecha8.Valor = cliente.persofecha5;

        }

        /// <summary>
        /// Client tab 3 maps its text controls to campo19, campo20 and perso74 to perso79, its
        /// combos to campo11 to campo18, and its dates to campofecha5 to campofecha8 and
        /// persofecha6 to persofecha9. None of these columns is shared with tabs 1 or 2.
        /// </summary>
        public void CargarDatosCliente_3(clientes cliente)
        {
            if (cliente == null) cliente = this.cliente;

            mnCampoTxt1.Valor = cliente.campo19;
            mnCampoTxt2.Valor = cliente.campo20;
            mnCampoTxt3.Valor = cliente.perso74;
            mnCampoTxt4.Valor = cliente.perso75;
            mnCampoTxt5.Valor = cliente.perso76;
            mnCampoTxt6.Valor = cliente.perso77;
            mnCampoTxt7.Valor = cliente.perso78;
            mnCampoTxt8.Valor = cliente.perso79;

            mnCampoCombo1.Valor = cliente.campo11;
            mnCampoCombo2.Valor = cliente.campo12;
            mnCampoCombo3.Valor = cliente.campo13;
            mnCampoCombo4.Valor = cliente.campo14;
            mnCampoCombo5.Valor = cliente.campo15;
            mnCampoCombo6.Valor = cliente.campo16;
            mnCampoCombo7.Valor = cliente.campo17;
            mnCampoCombo8.Valor = cliente.campo18;

            mnCampoFecha1.Valor = cliente.campofecha5;
            mnCampoFecha2.Valor = cliente.campofecha6;
            mnCampoFecha3.Valor = cliente.campofecha7;
            mnCampoFecha4.Valor = cliente.campofecha8;
            mnCampoFecha5.Valor = cliente.persofecha6;
            mnCampoFecha6.Valor = cliente.persofecha7;
            mnCampoFecha7.Valor = cliente.persofecha8;
            mnCampoFecha8.Valor = cliente.persofecha9;
        }

        /// <summary>
        /// Article other data maps text controls to campo1 to campo4, combos to campo5 to campo8
        /// and dates to campofecha1 to campofecha4. GuardarDatosArticulos_OtrosDatos writes back
        /// the same columns.
        /// </summary>
        public void CargarDatosArticulos_OtrosDatos(articulos articulo)
        {
            if (articulo == null) articulo = this.articulo;

            mnCampoTxt1.Valor = articulo.campo1;
            mnCampoTxt2.Valor = articulo.campo2;
            mnCampoTxt3.Valor = articulo.campo3;
            mnCampoTxt4.Valor = articulo.campo4;
            mnCampoCombo1.Valor = articulo.campo5;
            mnCampoCombo2.Valor = articulo.campo6;
            mnCampoCombo3.Valor = articulo.campo7;
            mnCampoCombo4.Valor = articulo.campo8;
            mnCampoFecha1.Valor = articulo.campofecha1;
            mnCampoFecha2.Valor = articulo.campofecha2;
            mnCampoFecha4.Valor = articulo.campofecha4;
            mnCampoFecha3.Valor = articulo.campofecha3;
        }
        /// <summary>
        /// This tab reads a different set of columns from the same articulos record, namely
        /// propiedad1 to propiedad4, tipounidad, unidad, talla, color and propfecha1 to propfecha4.
        /// Because the sets are disjoint, saving one article tab leaves the other tab's columns as
        /// they were.
        /// </summary>
        public void CargarDatosArticulos_Propiedades(articulos articulo)
        {
            if (articulo == null) articulo = this.articulo;

            mnCampoTxt1.Valor = articulo.propiedad1;
            mnCampoTxt2.Valor = articulo.propiedad2;
            mnCampoTxt3.Valor = articulo.propiedad3;
            mnCampoTxt4.Valor = articulo.propiedad4;
            mnCampoCombo1.Valor = articulo.tipounidad;
            mnCampoCombo2.Valor = articulo.unidad;
            mnCampoCombo3.Valor = articulo.talla;
            mnCampoCombo4.Valor = articulo.color;
            mnCampoFecha1.Valor = articulo.propfecha1;
            mnCampoFecha2.Valor = articulo.propfecha2;
            mnCampoFecha3.Valor = articulo.propfecha3;
            mnCampoFecha4.Valor = articulo.propfecha4;
        }

        /// <summary>
        /// Received invoices use only three combos and three dates, campo1 to campo3 and
        /// campofecha1 to campofecha3. No text control is loaded for this record.
        /// </summary>
        public void CargarDatosFacturas_Recibidas(contagastos factura)
        {
            if (factura == null) factura = factRecibida;

            mnCampoCombo1.Valor = factura.campo1;
            mnCampoCombo2.Valor = factura.campo2;
            mnCampoCombo3.Valor = factura.campo3;

            mnCampoFecha1.Valor = factura.campofecha1;
            mnCampoFecha2.Valor = factura.campofecha2;
            mnCampoFecha3.Valor = factura.campofecha3;
        }

        /// <summary>
        /// Contact mapping: text controls read campo1 to campo5, combos read campo8 to campo12, and
        /// dates read campo15 to campo19. This panel does not touch campo6, campo7, campo13 or
        /// campo14.
        /// </summary>
        public void CargarDatosContacto(contacto contacto)
        {
            if (contacto == null) contacto = this.contacto;

            mnCampoTxt1.Valor = contacto.campo1;
            mnCampoTxt2.Valor = contacto.campo2;
            mnCampoTxt3.Valor = contacto.campo3;
            mnCampoTxt4.Valor = contacto.campo4;
            mnCampoTxt5.Valor = contacto.campo5;

            mnCampoCombo1.Valor = contacto.campo8;
            mnCampoCombo2.Valor = contacto.campo9;
            mnCampoCombo3.Valor = contacto.campo10;
            mnCampoCombo4.Valor = contacto.campo11;
            mnCampoCombo5.Valor = contacto.campo12;

            mnCampoFecha1.Valor = contacto.campo15;
            mnCampoFecha2.Valor = contacto.campo16;
            mnCampoFecha3.Valor = contacto.campo17;
            mnCampoFecha4.Valor = contacto.campo18;
            mnCampoFecha5.Valor = contacto.campo19;

        }

        public void CargarDatosAsegurado(Asegurados asegurado)
        {
            if (asegurado == null) asegurado = this.asegurado;

            // Text and combo fields interleave on the record. Texts use the odd columns campo1,
            // campo3 and campo5; combos use the even ones campo2, campo4 and campo6.
            // GuardarDatosAsegurado mirrors this.
            mnCampoTxt1.Valor = asegurado.campo1;
            mnCampoTxt2.Valor = asegurado.campo3;
            mnCampoTxt3.Valor = asegurado.campo5;

            mnCampoCombo1.Valor = asegurado.campo2;
            mnCampoCombo2.Valor = asegurado.campo4;
            mnCampoCombo3.Valor = asegurado.campo6;

            // The dates map straight onto campofecha1 to campofecha3. They are not interleaved
            // like the text and combo columns.
            mnCampoFecha1.Valor = asegurado.campofecha1;
            mnCampoFecha2.Valor = asegurado.campofecha2;
            mnCampoFecha3.Valor = asegurado.campofecha3;
        }

        /// <summary>
        /// The opposing-party mapping uses only perso columns: texts read perso1 to perso5, combos
        /// read perso9 to perso13, and dates read persofecha1 to persofecha5. This panel does not
        /// touch perso6 to perso8.
        /// </summary>
        public void CargarDatosContrario(cliecont contrario)
        {
            if (contrario == null) contrario = this.contrario;

            mnCampoTxt1.Valor = contrario.perso1;
            mnCampoTxt2.Valor = contrario.perso2;
            mnCampoTxt3.Valor = contrario.perso3;
            mnCampoTxt4.Valor = contrario.perso4;
            mnCampoTxt5.Valor = contrario.perso5;

            mnCampoCombo1.Valor = contrario.perso9;
            mnCampoCombo2.Valor = contrario.perso10;
            mnCampoCombo3.Valor = contrario.perso11;
            mnCampoCombo4.Valor = contrario.perso12;
            mnCampoCombo5.Valor = contrario.perso13;

            mnCampoFecha1.Valor = contrario.persofecha1;
            mnCampoFecha2.Valor = contrario.persofecha2;
            mnCampoFecha3.Valor = contrario.persofecha3;
            mnCampoFecha4.Valor = contrario.persofecha4;
            mnCampoFecha5.Valor = contrario.persofecha5;
        }

        /// <summary>
        /// Writes the controls back into the record that matches the panel's tipo. The three client
        /// tabs, and any tipo without a case, leave every record untouched here.
        /// GuardarDatosCliente1 and GuardarDatosContrario are not reached from this switch.
        /// </summary>
        public void GuardarDatos()
        {

            // The dispatch passes the panel's own record fields explicitly. Each target method
            // would fall back to the same field if given null, so the result is the same either
            // way.
            switch (tipo)
            {
                case TipoPestaña.Expediente:
                    // Expediente is passed explicitly even though it is also the parameter's
                    // default value, so the argument names the tab.
                    GuardarDatos(expediente, TipoPestaña.Expediente);
                    break;
                // The three client cases do nothing, so calling this method on a client tab does
                // not change the cliente record.
                case TipoPestaña.Clientes_1:                   
                    break;
                case TipoPestaña.Clientes_2:
                    break;
                case TipoPestaña.Clientes_3:
                    break;
                case TipoPestaña.Articulo_OtrosDatos:
                    // Both article tabs write to the same articulo record, but to disjoint
                    // columns, so each save changes only its own tab's fields.
                    GuardarDatosArticulos_OtrosDatos(articulo);
                    break;
                case TipoPestaña.Articulo_Propiedades:
                    GuardarDatosArticulos_Propiedades(articulo);
                    break;
                case TipoPestaña.Facturas_Recibidas:
                    // Resolves to the contagastos overload by the argument's type.
                    GuardarDatos(factRecibida);
                    break;
                case TipoPestaña.Contactos_OtrosDatos:
                    GuardarDatosContacto(contacto);
                    break;
                case TipoPestaña.Pestaña1:
                    // The tab is passed explicitly because the overload's tipo parameter defaults
                    // to Expediente.
                    GuardarDatos(expediente, TipoPestaña.Pestaña1);
                    break;
                case TipoPestaña.Pestaña2:
                    GuardarDatos(expediente, TipoPestaña.Pestaña2);
                    break;
                case TipoPestaña.Asegurados:
                    GuardarDatosAsegurado(asegurado);
                    break;
            }

        }

        /// <summary>
        /// Returns the record it filled. When null is passed, that is the panel's own contact.
        /// </summary>
        public contacto GuardarDatosContacto(contacto contacto)
        {
            // The fallback is needed because the parameter hides the panel's contacto field.
            if (contacto == null) contacto = this.contacto;

            // Valor must be non-null on every text and combo control. ToString on a null Valor
            // throws NullReferenceException, and the fields assigned before the throw stay
            // changed.
            contacto.campo1 = mnCampoTxt1.Valor.ToString();
            contacto.campo2 = mnCampoTxt2.Valor.ToString();
            contacto.campo3 = mnCampoTxt3.Valor.ToString();
            contacto.campo4 = mnCampoTxt4.Valor.ToString();
            contacto.campo5 = mnCampoTxt5.Valor.ToString();

            contacto.campo8 = mnCampoCombo1.Valor.ToString();
            contacto.campo9 = mnCampoCombo2.Valor.ToString();
            contacto.campo10 = mnCampoCombo3.Valor.ToString();
            contacto.campo11 = mnCampoCombo4.Valor.ToString();
            contacto.campo12 = mnCampoCombo5.Valor.ToString();

            // Dates go through ManualBindings.obtenerFecha with the control, not through
            // Valor.ToString, so each date column receives that helper's result.
            contacto.campo15 = ManualBindings.obtenerFecha(mnCampoFecha1);
            contacto.campo16 = ManualBindings.obtenerFecha(mnCampoFecha2);
            contacto.campo17 = ManualBindings.obtenerFecha(mnCampoFecha3);
            contacto.campo18 = ManualBindings.obtenerFecha(mnCampoFecha4);
            contacto.campo19 = ManualBindings.obtenerFecha(mnCampoFecha5);

            return contacto;
        }

        /// <summary>
        /// This mirrors CargarDatosAsegurado, with texts going to the odd campo columns, combos to
        /// the even ones and dates to campofecha1 to campofecha3. The filled record is returned.
        /// </summary>
        public Asegurados GuardarDatosAsegurado(Asegurados asegurado)
        {
            if (asegurado == null) asegurado = this.asegurado;

            // As in the other save methods, a text or combo control whose Valor is null throws
            // NullReferenceException here, after any earlier assignments have already been made.
            asegurado.campo1 = mnCampoTxt1.Valor.ToString();
            asegurado.campo3 = mnCampoTxt2.Valor.ToString();
            asegurado.campo5 = mnCampoTxt3.Valor.ToString();

            asegurado.campo2 = mnCampoCombo1.Valor.ToString();
            asegurado.campo4 = mnCampoCombo2.Valor.ToString();
            asegurado.campo6 = mnCampoCombo3.Valor.ToString();

            asegurado.campofecha1 = ManualBindings.obtenerFecha(mnCampoFecha1);
            asegurado.campofecha2 = ManualBindings.obtenerFecha(mnCampoFecha2);
            asegurado.campofecha3 = ManualBindings.obtenerFecha(mnCampoFecha3);

            return asegurado;
        }

        /// <summary>
        /// This mirrors CargarDatosContrario column for column and returns the filled record. When
        /// the argument is null, the record returned is the panel's own contrario.
        /// </summary>
        public cliecont GuardarDatosContrario(cliecont contrario)
        {
            if (contrario == null) contrario = this.contrario;

            contrario.perso1 = mnCampoTxt1.Valor.ToString();
            contrario.perso2 = mnCampoTxt2.Valor.ToString();
            contrario.perso3 = mnCampoTxt3.Valor.ToString();
            contrario.perso4 = mnCampoTxt4.Valor.ToString();
            contrario.perso5 = mnCampoTxt5.Valor.ToString();

            contrario.perso9 = mnCampoCombo1.Valor.ToString();
            contrario.perso10 = mnCampoCombo2.Valor.ToString();
            contrario.perso11 = mnCampoCombo3.Valor.ToString();
            contrario.perso12 = mnCampoCombo4.Valor.ToString();
            contrario.perso13 = mnCampoCombo5.Valor.ToString();

            contrario.persofecha1 = ManualBindings.obtenerFecha(mnCampoFecha1);
            contrario.persofecha2 = ManualBindings.obtenerFecha(mnCampoFecha2);
            contrario.persofecha3 = ManualBindings.obtenerFecha(mnCampoFecha3);
            contrario.persofecha4 = ManualBindings.obtenerFecha(mnCampoFecha4);
            contrario.persofecha5 = ManualBindings.obtenerFecha(mnCampoFecha5);

            return contrario;
        }

        /// <summary>
        /// The tipo and expediente parameters hide the panel's fields of the same name, so the
        /// branches test the argument and not the panel's tipo. A caller that omits tipo writes the
        /// Expediente columns whatever tab is shown. A tipo other than Expediente, Pestaña1 or
        /// Pestaña2 writes nothing.
        /// </summary>
        public void GuardarDatos(expedien expediente, TipoPestaña tipo = TipoPestaña.Expediente)
        {
            // This falls back to the panel's record, reached through this because the parameter
            // has the same name.
            if (expediente == null) expediente = this.expediente;

            // This compares the tipo parameter, not the panel field. For example,
            // GuardarDatos(exp) called while Pestaña2 is shown still writes campo21 to campo34.
            if (tipo == TipoPestaña.Expediente)
            {
                expediente.campo21 = mnCampoTxt1.Valor.ToString();
                expediente.campo22 = mnCampoTxt2.Valor.ToString();
                expediente.campo23 = mnCampoTxt3.Valor.ToString();
                expediente.campo24 = mnCampoTxt4.Valor.ToString();
                expediente.campo25 = mnCampoTxt5.Valor.ToString();
                expediente.campo26 = mnCampoTxt6.Valor.ToString();
                expediente.campo27 = mnCampoTxt7.Valor.ToString();
                expediente.campo28 = mnCampoCombo1.Valor.ToString();
                expediente.campo29 = mnCampoCombo2.Valor.ToString();
                expediente.campo30 = mnCampoCombo3.Valor.ToString();
                expediente.campo31 = mnCampoCombo4.Valor.ToString();
                expediente.campo32 = mnCampoCombo5.Valor.ToString();
                expediente.campo33 = mnCampoCombo6.Valor.ToString();
                expediente.campo34 = mnCampoCombo7.Valor.ToString();
                // Each date column receives the result of obtenerFecha for its control, not
                // Valor.ToString, which is how dates are written throughout this file.
                expediente.campofecha13 = ManualBindings.obtenerFecha(mnCampoFecha1);
                expediente.campofecha14 = ManualBindings.obtenerFecha(mnCampoFecha2);
                expediente.campofecha15 = ManualBindings.obtenerFecha(mnCampoFecha3);
                expediente.campofecha16 = ManualBindings.obtenerFecha(mnCampoFecha4);
                expediente.campofecha17 = ManualBindings.obtenerFecha(mnCampoFecha5);
                expediente.campofecha18 = ManualBindings.obtenerFecha(mnCampoFecha6);
                expediente.campofecha19 = ManualBindings.obtenerFecha(mnCampoFecha7);
            }
            else if (tipo == TipoPestaña.Pestaña1)
            {
                // Mirrors the Pestaña1 load: combos go to campo1–campo8, texts to campo9–campo10
                // and dates to campofecha1–campofecha4.
                expediente.campo1 = mnCampoCombo1.Valor.ToString();
                expediente.campo2 = mnCampoCombo2.Valor.ToString();
                expediente.campo3 = mnCampoCombo3.Valor.ToString();
                expediente.campo4 = mnCampoCombo4.Valor.ToString();
                expediente.campo5 = mnCampoCombo5.Valor.ToString();
                expediente.campo6 = mnCampoCombo6.Valor.ToString();
                expediente.campo7 = mnCampoCombo7.Valor.ToString();
                expediente.campo8 = mnCampoCombo8.Valor.ToString();
                expediente.campo9 = mnCampoTxt1.Valor.ToString();
                expediente.campo10 = mnCampoTxt2.Valor.ToString();
                expediente.campofecha1 = ManualBindings.obtenerFecha(mnCampoFecha1);
                expediente.campofecha2 = ManualBindings.obtenerFecha(mnCampoFecha2);
                expediente.campofecha3 = ManualBindings.obtenerFecha(mnCampoFecha3);
                expediente.campofecha4 = ManualBindings.obtenerFecha(mnCampoFecha4);
            }
            else if (tipo == TipoPestaña.Pestaña2)
            {
                // Mirrors the load for the second tab: combos go to campo11–campo18, texts to
                // campo19–campo20 and dates to campofecha5–campofecha8.
                expediente.campo11 = mnCampoCombo1.Valor.ToString();
                expediente.campo12 = mnCampoCombo2.Valor.ToString();
                expediente.campo13 = mnCampoCombo3.Valor.ToString();
                expediente.campo14 = mnCampoCombo4.Valor.ToString();
                expediente.campo15 = mnCampoCombo5.Valor.ToString();
                expediente.campo16 = mnCampoCombo6.Valor.ToString();
                expediente.campo17 = mnCampoCombo7.Valor.ToString();
                expediente.campo18 = mnCampoCombo8.Valor.ToString();
                expediente.campo19 = mnCampoTxt1.Valor.ToString();
                expediente.campo20 = mnCampoTxt2.Valor.ToString();
                expediente.campofecha5 = ManualBindings.obtenerFecha(mnCampoFecha1);
                expediente.campofecha6 = ManualBindings.obtenerFecha(mnCampoFecha2);
                expediente.campofecha7 = ManualBindings.obtenerFecha(mnCampoFecha3);
                expediente.campofecha8 = ManualBindings.obtenerFecha(mnCampoFecha4);
            }
        }

        /// <summary>
        /// The parameter hides the factRecibida field; the fallback on the next line reaches the
        /// field through this.
        /// </summary>
        public void GuardarDatos(contagastos factRecibida)
        {
            if (factRecibida == null) factRecibida = this.factRecibida;

            // Only combos 1 to 3 and dates 1 to 3 are read, so whatever the text controls hold is
            // not written to a contagastos record.
            factRecibida.campo1 = mnCampoCombo1.Valor.ToString();
            factRecibida.campo2 = mnCampoCombo2.Valor.ToString();
            factRecibida.campo3 = mnCampoCombo3.Valor.ToString();

            factRecibida.campofecha1 = ManualBindings.obtenerFecha(mnCampoFecha1);
            factRecibida.campofecha2 = ManualBindings.obtenerFecha(mnCampoFecha2);
            factRecibida.campofecha3 = ManualBindings.obtenerFecha(mnCampoFecha3);
        }


        /// <summary>
        /// The control-to-column mapping here must stay in step with
        /// CargarDatosArticulos_OtrosDatos.
        /// </summary>
        public void GuardarDatosArticulos_OtrosDatos(articulos articulo)
        {
            if (articulo == null) articulo = this.articulo;

            articulo.campo1 = mnCampoTxt1.Valor.ToString();
            articulo.campo2 = mnCampoTxt2.Valor.ToString();
            articulo.campo3 = mnCampoTxt3.Valor.ToString();
            articulo.campo4 = mnCampoTxt4.Valor.ToString();
            articulo.campo5 = mnCampoCombo1.Valor.ToString();
            articulo.campo6 = mnCampoCombo2.Valor.ToString();
            articulo.campo7 = mnCampoCombo3.Valor.ToString();
            articulo.campo8 = mnCampoCombo4.Valor.ToString();
            articulo.campofecha1 = ManualBindings.obtenerFecha(mnCampoFecha1);
            articulo.campofecha2 = ManualBindings.obtenerFecha(mnCampoFecha2);
            articulo.campofecha3 = ManualBindings.obtenerFecha(mnCampoFecha3);
            articulo.campofecha4 = ManualBindings.obtenerFecha(mnCampoFecha4);
        }

        /// <summary>
        /// This mirrors CargarDatosArticulos_Propiedades. Combos 1 to 4 are written as strings to
        /// tipounidad, unidad, talla and color.
        /// </summary>
        public void GuardarDatosArticulos_Propiedades(articulos articulo)
        {
            if (articulo == null) articulo = this.articulo;

            articulo.propiedad1 = mnCampoTxt1.Valor.ToString();
            articulo.propiedad2 = mnCampoTxt2.Valor.ToString();
            articulo.propiedad3 = mnCampoTxt3.Valor.ToString();
            articulo.propiedad4 = mnCampoTxt4.Valor.ToString();
            articulo.tipounidad = mnCampoCombo1.Valor.ToString();
            articulo.unidad = mnCampoCombo2.Valor.ToString();
            articulo.talla = mnCampoCombo3.Valor.ToString();
            articulo.color = mnCampoCombo4.Valor.ToString();
            articulo.propfecha1 = ManualBindings.obtenerFecha(mnCampoFecha1);
            articulo.propfecha2 = ManualBindings.obtenerFecha(mnCampoFecha2);
            articulo.propfecha3 = ManualBindings.obtenerFecha(mnCampoFecha3);
            articulo.propfecha4 = ManualBindings.obtenerFecha(mnCampoFecha4);
        }

        /// <summary>
        /// This is the save counterpart of CargarDatosCliente_1. Besides the record fields, it
        /// sends the three multi-select values by key to GuardarCliListaValores instead of storing
        /// them on the cliente argument.
        /// </summary>
        public void GuardarDatosCliente1(clientes cliente)
        {
            if (cliente == null) cliente = this.cliente;

            // Every text and combo control except combo 7 needs a non-null Valor here. A null
            // Valor throws NullReferenceException partway through, leaving the fields already
            // assigned changed.
            cliente.pasaporte = mnCampoTxt1.Valor.ToString();
            cliente.nie = mnCampoTxt2.Valor.ToString();
            cliente.tarjetaresidencia = mnCampoTxt3.Valor.ToString();
            cliente.campo21 = mnCampoTxt4.Valor.ToString();
            cliente.campo22 = mnCampoTxt5.Valor.ToString();
            cliente.campo23 = mnCampoTxt6.Valor.ToString();
            cliente.campo24 = mnCampoTxt7.Valor.ToString();

            cliente.origen = mnCampoCombo1.Valor.ToString();
            cliente.zona = mnCampoCombo2.Valor.ToString();
            cliente.sector = mnCampoCombo3.Valor.ToString();
            cliente.empresa = mnCampoCombo4.Valor.ToString();
            cliente.departamento = mnCampoCombo5.Valor.ToString();
            cliente.cargo = mnCampoCombo6.Valor.ToString();
            // Unlike the other controls, a null Valor is tolerated here. TryParse leaves 0 on
            // failure. "12" stores 12, while "", "abc", "1.5" or "3000000000" (above
            // Int32.MaxValue, 2147483647) all store 0.
            Int32.TryParse(mnCampoCombo7.Valor?.ToString(), out var auxEmpl);
            cliente.numempleados = auxEmpl;

            // Date 1 goes back to fechapermiso and dates 2 to 6 go to campofecha9 to campofecha13,
            // matching the load.
            cliente.fechapermiso = ManualBindings.obtenerFecha(mnCampoFecha1);
            cliente.campofecha9 = ManualBindings.obtenerFecha(mnCampoFecha2);
            cliente.campofecha10 = ManualBindings.obtenerFecha(mnCampoFecha3);
            cliente.campofecha11 = ManualBindings.obtenerFecha(mnCampoFecha4);
            cliente.campofecha12 = ManualBindings.obtenerFecha(mnCampoFecha5);
            cliente.campofecha13 = ManualBindings.obtenerFecha(mnCampoFecha6);

            // Saved from the control's Text, while the load sets Valor. The keys match the ones
            // the load passes to getStringCliListaValores.
            GuardarCliListaValores("cboComboMultSelec1", mnCampoMulti1.Text);
            GuardarCliListaValores("cboComboMultSelec2", mnCampoMulti2.Text);
            GuardarCliListaValores("cboComboMultSelec3", mnCampoMulti3.Text);

        }

    }
}
