/*
 * Fills ToolStrip dropdown menus with selectable field entries for person and case data. Fixed
 * entries use hard-coded captions. The configurable "other data" entries come from a DataRow: a
 * flag column decides whether each field appears, and a matching label column supplies its
 * caption. Every entry is built by createItemDinamically from a fixed key, a caption and a click
 * handler, then appended to the parent item passed in, so the order on screen is the order of the
 * checks below. Callers supply the parent item and a row that holds every column read; a missing
 * column makes the DataRow string indexer throw ArgumentException.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Modelo;
using Controles.IxraLix;
using Comun.Configuracion;
using DevExpress.XtraEditors.Repository;
using Modelo.Configuracion;
using DevExpress.XtraEditors.Controls;
using Comun.Expedientes;

namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : LorreVik
    {
        #region mnu item popup
        /// <summary>
        /// Adds the five fixed person entries under padre, in this order: Nombre, Nombre Comercial,
        /// Teléfono, CIF/NIF and the configurable user label. All five share
        /// mnuNombreCliente_Click, so the handler gets the same delegate whichever entry is
        /// clicked.
        /// </summary>
        private void añadirItemsMenuPersona(ToolStripMenuItem padre)
        {
            // For the fixed entries the same literal is passed as both key and caption, so the key
            // and the displayed text are identical.
            ToolStripMenuItem nombre = createItemDinamically("Nombre", "Nombre", new EventHandler(mnuNombreCliente_Click));
            padre.DropDownItems.Add(nombre);
            ToolStripMenuItem alias = createItemDinamically("Nombre Comercial", "Nombre Comercial", new EventHandler(mnuNombreCliente_Click));
            padre.DropDownItems.Add(alias);
            ToolStripMenuItem tlfcli = createItemDinamically("Teléfono", "Teléfono", new EventHandler(mnuNombreCliente_Click));
            padre.DropDownItems.Add(tlfcli);
            ToolStripMenuItem cifnif = createItemDinamically("CIF/NIF", "CIF/NIF", new EventHandler(mnuNombreCliente_Click));
            padre.DropDownItems.Add(cifnif);
            // The key and caption for this entry are read from EtiquetasIni for the current
            // instancia, not hard-coded. The entry's text therefore follows that configuration,
            // and an empty configured label gives an entry with empty text. GetInstance is called
            // twice with the same arguments, once for each argument.
            ToolStripMenuItem cliusuario = createItemDinamically(EtiquetasIni.GetInstance(instancia, false).cliUsuario, EtiquetasIni.GetInstance(instancia, false).cliUsuario, new EventHandler(mnuNombreCliente_Click));
            padre.DropDownItems.Add(cliusuario);
        }
        /// <summary>
        /// Adds the two fixed case entries: the case description, handled by mnuDescripExp_Click,
        /// and the configurable user label, handled by a separate method, mnuUsuarioExp.
        /// </summary>
        private void añadirItemsMenuExpediente(ToolStripMenuItem padre)
        {
            ToolStripMenuItem Descripción = createItemDinamically("Descripción Exp.", "Descripción Exp.", new EventHandler(mnuDescripExp_Click));
            padre.DropDownItems.Add(Descripción);

            // This uses the same EtiquetasIni label as the person menu's user entry, but it is
            // wired to the case handler. Two entries with identical text can therefore exist in
            // different submenus and behave differently.
            ToolStripMenuItem clusuarioserv = createItemDinamically(EtiquetasIni.GetInstance(instancia, false).cliUsuario, EtiquetasIni.GetInstance(instancia, false).cliUsuario, new EventHandler(mnuUsuarioExp));
            padre.DropDownItems.Add(clusuarioserv);
        }
        /// <summary>
        /// Adds the first group of optional person fields (identity documents, the older free
        /// fields 21–24 and the client-added fields) to padre, driven by the visibilidad row. Each
        /// block reads the flag column "bverotrosdatos" + suffix and, only when it is on, the
        /// caption from "etiotrodatos" + suffix. The result is a variable number of entries, from
        /// zero up to the number of checks.
        /// </summary>
        private void CargarOtroDatosCliente(ToolStripMenuItem padre, DataRow visibilidad)
        {
            // One delegate instance is created and reused for every entry, so all free-field
            // entries from this method route to mnuCamposLibresCliente_Click.
            EventHandler clickEvent = new EventHandler(mnuCamposLibresCliente_Click);
            // texto is overwritten before every use; the initial empty string is never read.
            string texto = "";
            // The flag is compared as a string. A numeric 1 gives "1" and shows the entry. DBNull
            // gives an empty string and hides it, as does 0. A boolean column would give "True"
            // and also hide it, so the column has to hold 1 or "1".
            if (visibilidad["bverotrosdatospasaporte"].ToString() == "1")
            {
                // The caption is taken as stored. A DBNull label yields an empty string, which
                // still produces a visible but blank entry when the flag is on.
                texto = visibilidad["etiotrodatospasaporte"].ToString();
                // The first argument is the fixed key for the field; only the caption comes from
                // the row. For example, with bverotrosdatospasaporte = 1 and etiotrodatospasaporte
                // = "Passport No.", this adds an entry with key "pasaporte" and caption "Passport
                // No.".
                padre.DropDownItems.Add(createItemDinamically("pasaporte", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosnie"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosnie"].ToString();
                padre.DropDownItems.Add(createItemDinamically("nie", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatostarjetaresidencia"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatostarjetaresidencia"].ToString();
                padre.DropDownItems.Add(createItemDinamically("tarjetaresidencia", texto, clickEvent));
            }
            #region ANTIGUOS CAMPOS DE LIBRE DE PERSONAS
            // Fields campo21 to campo24 follow the same flag/label pattern, with the key equal to
            // the column suffix.
            if (visibilidad["bverotrosdatoscampo21"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo21"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo21", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo22"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo22"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo22", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo23"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo23"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo23", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo24"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo24"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo24", texto, clickEvent));
            }
            #endregion
            #region AÑADIDOS POR NECESIDADES DEL CLIENTE
            // From here the keys are named after the data (origen, zona, cargo and so on), not
            // numbered, but the pattern is unchanged.
            if (visibilidad["bverotrosdatosorigen"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosorigen"].ToString();
                padre.DropDownItems.Add(createItemDinamically("origen", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoszona"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoszona"].ToString();
                padre.DropDownItems.Add(createItemDinamically("zona", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscargo"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscargo"].ToString();
                padre.DropDownItems.Add(createItemDinamically("cargo", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosdepartamento"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosdepartamento"].ToString();
                padre.DropDownItems.Add(createItemDinamically("departamento", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosempresa"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosempresa"].ToString();
                padre.DropDownItems.Add(createItemDinamically("empresa", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatossector"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatossector"].ToString();
                padre.DropDownItems.Add(createItemDinamically("sector", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosnumempleados"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosnumempleados"].ToString();
                padre.DropDownItems.Add(createItemDinamically("numempleados", texto, clickEvent));
            }
            // The fecha-type fields are checked like text fields; only the key and columns differ.
            if (visibilidad["bverotrosdatosfechapermiso"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosfechapermiso"].ToString();
                padre.DropDownItems.Add(createItemDinamically("fechapermiso", texto, clickEvent));
            }
            // The columns use the suffix "fecha9", but the key passed is "campofecha9". The same
            // holds for fecha10 to fecha13, so here the key does not equal the column suffix.
            if (visibilidad["bverotrosdatosfecha9"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosfecha9"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha9", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosfecha10"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosfecha10"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha10", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosfecha11"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosfecha11"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha11", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosfecha12"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosfecha12"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha12", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosfecha13"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosfecha13"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha13", texto, clickEvent));
            }

            #endregion

        }
        /// <summary>
        /// Adds the second group of optional person fields (campo1–10, perso83–88 and the date
        /// fields) to padre. The pattern is the same as CargarOtroDatosCliente, and the same
        /// handler is reused. The order of the checks, not the field numbers, sets the menu order.
        /// </summary>
        private void CargarOtroDatosCliente2(ToolStripMenuItem padre, DataRow visibilidad)
        {
            EventHandler clickEvent = new EventHandler(mnuCamposLibresCliente_Click);
            string texto = "";
            #region OTROS CAMPOS
            // The campo entries are appended as 1, 2, 3, 4, 7, 8, 9, 10, 6, 5. Reordering these
            // blocks reorders the menu.
            if (visibilidad["bverotrosdatoscampo1"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo1"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo1", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo2"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo2"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo2", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo3"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo3"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo3", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo4"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo4"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo4", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo7"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo7"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo7", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo8"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo8"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo8", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo9"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo9"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo9", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo10"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo10"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo10", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo6"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo6"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo6", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo5"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo5"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo5", texto, clickEvent));
            }
            // The perso entries are also appended out of numeric order: 88, 85, 86, 87, 83, 84.
            if (visibilidad["bverotrosdatosperso88"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso88"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso88", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso85"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso85"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso85", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso86"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso86"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso86", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso87"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso87"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso87", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso83"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso83"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso83", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso84"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso84"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso84", texto, clickEvent));
            }
            // For persofecha2 the flag column is "bverotrosdatospersofecha2", but the label column
            // is "etiotrodatoscampopersofecha2". The row must contain both names exactly as
            // written. The same holds for persofecha3 to persofecha5 below.
            if (visibilidad["bverotrosdatospersofecha2"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampopersofecha2"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha2", texto, clickEvent));
            }
            // campofecha1–4 use matching "campofecha" suffixes on both the flag and label columns,
            // and the key equals the suffix.
            if (visibilidad["bverotrosdatoscampofecha1"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha1"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha1", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampofecha2"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha2"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha2", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampofecha3"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha3"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha3", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampofecha4"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha4"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha4", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatospersofecha3"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampopersofecha3"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha3", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatospersofecha4"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampopersofecha4"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha4", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatospersofecha5"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampopersofecha5"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha5", texto, clickEvent));
            }
            #endregion
        }
        /// <summary>
        /// Adds the third group of optional person fields (campo11–20, campofecha5–8, perso74–79
        /// and persofecha6–9) to padre. The flag/label pattern and the mnuCamposLibresCliente_Click
        /// handler are the same as in the other two groups.
        /// </summary>
        private void CargarOtroDatosCliente3(ToolStripMenuItem padre, DataRow visibilidad)
        {
            EventHandler clickEvent = new EventHandler(mnuCamposLibresCliente_Click);
            string texto = "";
            #region CAMPOS ESPECIFICOS PARA CLIENTE DE PERSONAS
            // campo19 and campo20 are appended before campo11 to campo18, so they appear first in
            // this group.
            if (visibilidad["bverotrosdatoscampo19"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo19"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo19", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo20"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo20"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo20", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo11"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo11"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo11", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo12"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo12"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo12", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo13"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo13"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo13", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo14"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo14"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo14", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo15"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo15"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo15", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo16"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo16"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo16", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo17"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo17"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo17", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampo18"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampo18"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campo18", texto, clickEvent));
            }
            // campofecha5–8 here continue the numbering used by campofecha1–4 in
            // CargarOtroDatosCliente2, with keys that match their column suffixes.
            if (visibilidad["bverotrosdatoscampofecha5"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha5"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha5", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampofecha6"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha6"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha6", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampofecha7"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha7"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha7", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatoscampofecha8"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatoscampofecha8"].ToString();
                padre.DropDownItems.Add(createItemDinamically("campofecha8", texto, clickEvent));
            }
            // perso74 to perso79 are appended in ascending order, unlike the perso8x fields in
            // CargarOtroDatosCliente2.
            if (visibilidad["bverotrosdatosperso74"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso74"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso74", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso75"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso75"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso75", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso76"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso76"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso76", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso77"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso77"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso77", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso78"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso78"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso78", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatosperso79"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatosperso79"].ToString();
                padre.DropDownItems.Add(createItemDinamically("perso79", texto, clickEvent));
            }
            // Unlike persofecha2–5, persofecha6–9 read the label from "etiotrodatospersofecha" +
            // number, without the "campo" infix. The row schema must match each name exactly.
            if (visibilidad["bverotrosdatospersofecha6"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatospersofecha6"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha6", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatospersofecha7"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatospersofecha7"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha7", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatospersofecha8"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatospersofecha8"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha8", texto, clickEvent));
            }
            if (visibilidad["bverotrosdatospersofecha9"].ToString() == "1")
            {
                texto = visibilidad["etiotrodatospersofecha9"].ToString();
                padre.DropDownItems.Add(createItemDinamically("persofecha9", texto, clickEvent));
            }
            #endregion
        }
        /// <summary>
        /// Adds up to three case submenus under padre, each gated by the selected company
        /// configuration: "Otros Datos", "Pestaña 1" and "Pestaña 2", in that order. Each submenu
        /// is filled by its own loader before being attached. tipoexp is passed only to the "Otros
        /// Datos" loader.
        /// </summary>
        private void CargarTiposExpediente(ToolStripMenuItem padre, Modelo.Entidades.tipoexp tipoexp)
        {
            // verfichaampliadaexp is compared with the integer 1, so any other value skips the
            // "Otros Datos" submenu. The two tab flags below are booleans.
            if (configEmpresaSeleccionada.verfichaampliadaexp == 1)
            {
                // The submenu item is created without a handler; it only serves as the container
                // for the entries its loader adds.
                ToolStripMenuItem itemOtrosDatos = new ToolStripMenuItem("Otros Datos");
                CargarOtroDatosExpediente(itemOtrosDatos, tipoexp);
                // The submenu is attached after it has been filled. If the loader adds nothing, an
                // empty "Otros Datos" item is still shown.
                padre.DropDownItems.Add(itemOtrosDatos);
            }
            // Each tab submenu is independent of the others, so any combination of the three
            // submenus, including none, can result.
            if (configEmpresaSeleccionada.verPestaña1Exp)
            {
                ToolStripMenuItem itemPestaña1 = new ToolStripMenuItem("Pestaña 1");
                CargarPestaña1Expediente(itemPestaña1);
                padre.DropDownItems.Add(itemPestaña1);
            }
            // "Pestaña 2" is always appended after "Pestaña 1" when both are enabled, because the
            // checks run in this fixed order.
            if (configEmpresaSeleccionada.verPestaña2Exp)
            {
                ToolStripMenuItem itemPestaña2 = new ToolStripMenuItem("Pestaña 2");
                CargarPestaña2Expediente(itemPestaña2);
                padre.DropDownItems.Add(itemPestaña2);
            }
        }
        #endregion
    }
}
