/*
 * Builds the clickable menu entries for a record's free fields and loads a template's attachment
 * list, both for the template editing form. Three loader methods fill a parent ToolStripMenuItem
 * passed in by the caller, reading per-field visibility flags from the shared
 * configEmpresaSeleccionada and adding an item only when a flag equals 1. Every item is built by
 * createItemDinamically with the same click handler, a field key such as campo21 or campofecha13
 * as its Name, and a label as its Text. cargarAdjuntos reads the attachment rows of the current
 * plantilla through servicioCorreo and appends one list entry per row to lstAdjuntos, tagged with
 * an adjuntos entity. These members use configEmpresaSeleccionada, servicioCorreo, instancia,
 * plantilla and emailer without null checks, so those fields have to be set before any of them
 * runs.
 */
namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Adds entries for campo21 through campo34 and then campofecha13 through campofecha19, in
        /// that fixed order, to padre's dropdown. When tipoexp is null each label comes from
        /// Comun.AppContext.AppContext.EtiquetasIni; otherwise the matching etiotrodatos label on
        /// tipoexp is used. For example, with bverotrosdatoscampo21 equal to 1 and tipoexp null,
        /// one item is added with Name "campo21" and Text EtiquetasIni.Expcampo21. Nothing in the
        /// method clears padre.DropDownItems, so calling it twice on the same parent adds every
        /// visible entry a second time.
        /// </summary>
        private void CargarOtroDatosExpediente(System.Windows.Forms.ToolStripMenuItem padre, Modelo.Entidades.tipoexp tipoexp)
        {
            // The whole method creates this one delegate and attaches it to every item it adds.
            // Apart from the Text, the item's Name is the only per-field value set on the item
            // itself.
            var eventHandler = new System.EventHandler(mnuCamposLibresExpediente_Click);
            // The same variable is reused by every block. Each block assigns it on both branches
            // before testing it, so the value from an earlier field never carries over into a
            // later field's test.
            int? limit;
            if (configEmpresaSeleccionada.bverotrosdatoscampo21 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo21;
            // The conditional is true only when limit is exactly 1. A null flag gives
            // GetValueOrDefault() 0 and the result is false; a value of 1 takes the HasValue
            // branch and gives true; values such as 0 or 2 give false. An unset configuration flag
            // therefore hides the field in the same way an explicit 0 does.
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo21", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo21 : tipoexp.etiotrodatoscampo21, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo22 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo22;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo22", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo22 : tipoexp.etiotrodatoscampo22, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo23 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo23;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo23", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo23 : tipoexp.etiotrodatoscampo23, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo24 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo24;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo24", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo24 : tipoexp.etiotrodatoscampo24, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo25 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo25;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo25", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo25 : tipoexp.etiotrodatoscampo25, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo26 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo26;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo26", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo26 : tipoexp.etiotrodatoscampo26, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo27 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo27;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo27", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo27 : tipoexp.etiotrodatoscampo27, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo28 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo28;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo28", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo28 : tipoexp.etiotrodatoscampo28, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo29 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo29;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo29", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo29 : tipoexp.etiotrodatoscampo29, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo30 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo30;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo30", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo30 : tipoexp.etiotrodatoscampo30, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo31 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo31;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo31", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo31 : tipoexp.etiotrodatoscampo31, eventHandler));
            // This block and the campo33 and campo34 blocks that follow use the same flag test as
            // the earlier ones. Only the flag and label properties differ from block to block.
            if (configEmpresaSeleccionada.bverotrosdatoscampo32 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo32;

            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo32", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo32 : tipoexp.etiotrodatoscampo32, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo33 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo33;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo33", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo33 : tipoexp.etiotrodatoscampo33, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatoscampo34 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatoscampo34;

            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo34", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampo34 : tipoexp.etiotrodatoscampo34, eventHandler));

            // The date fields start here. They follow the text fields in the menu because items
            // appear in the order they are added. Their keys carry the "campofecha" prefix, which
            // keeps them apart from the plain "campo" keys.
            if (configEmpresaSeleccionada.bverotrosdatosfecha13 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatosfecha13;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha13", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampofecha13 : tipoexp.etiotrodatosfecha13, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatosfecha14 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatosfecha14;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha14", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampofecha14 : tipoexp.etiotrodatosfecha14, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatosfecha15 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatosfecha15;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha15", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampofecha15 : tipoexp.etiotrodatosfecha15, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatosfecha16 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatosfecha16;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha16", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampofecha16 : tipoexp.etiotrodatosfecha16, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatosfecha17 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatosfecha17;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha17", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampofecha17 : tipoexp.etiotrodatosfecha17, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatosfecha18 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatosfecha18;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha18", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampofecha18 : tipoexp.etiotrodatosfecha18, eventHandler));
            if (configEmpresaSeleccionada.bverotrosdatosfecha19 == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.bverotrosdatosfecha19;

            // This is the last block, so campofecha19 is the final item this method can add. A
            // parent with no flags set to 1 ends up with no new items from this call.
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha19", tipoexp == null ? Comun.AppContext.AppContext.EtiquetasIni.Expcampofecha19 : tipoexp.etiotrodatosfecha19, eventHandler));
        }


        /// <summary>
        /// Adds campo1 through campo10 and then campofecha1 through campofecha4, each gated by its
        /// vercampoNexp or vercampofechaNexp flag in the same way as the other loaders. Labels
        /// always come from EtiquetasIni here, because this method takes no tipoexp. Its keys do
        /// not overlap with those of CargarPestaña2Expediente or CargarOtroDatosExpediente, so
        /// loading all three into the same parent produces no duplicate Names.
        /// </summary>
        private void CargarPestaña1Expediente(System.Windows.Forms.ToolStripMenuItem padre)
        {
            // As in the other loaders, every item added here shares this one handler instance.
            var eventHandler = new System.EventHandler(mnuCamposLibresExpediente_Click);
            int? limit;
            if (configEmpresaSeleccionada.vercampo1exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo1exp;
            // The item is added only when the flag is exactly 1. For example, vercampo1exp equal
            // to 1 adds Name "campo1" with Text EtiquetasIni.ExpCampo1, while null or 0 adds
            // nothing.
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo1", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo1, eventHandler));
            if (configEmpresaSeleccionada.vercampo2exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo2exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo2", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo2, eventHandler));
            if (configEmpresaSeleccionada.vercampo3exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo3exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo3", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo3, eventHandler));
            if (configEmpresaSeleccionada.vercampo4exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo4exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo4", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo4, eventHandler));
            if (configEmpresaSeleccionada.vercampo5exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo5exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo5", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo5, eventHandler));
            if (configEmpresaSeleccionada.vercampo6exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo6exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo6", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo6, eventHandler));
            if (configEmpresaSeleccionada.vercampo7exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo7exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo7", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo7, eventHandler));
            if (configEmpresaSeleccionada.vercampo8exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo8exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo8", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo8, eventHandler));
            if (configEmpresaSeleccionada.vercampo9exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo9exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo9", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo9, eventHandler));
            if (configEmpresaSeleccionada.vercampo10exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo10exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo10", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo10, eventHandler));
            // The date entries for this group start here and come after the ten text entries in
            // the menu.
            if (configEmpresaSeleccionada.vercampofecha1exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha1exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha1", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha1, eventHandler));
            if (configEmpresaSeleccionada.vercampofecha2exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha2exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha2", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha2, eventHandler));
            if (configEmpresaSeleccionada.vercampofecha3exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha3exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha3", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha3, eventHandler));
            if (configEmpresaSeleccionada.vercampofecha4exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha4exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha4", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha4, eventHandler));
        }

        /// <summary>
        /// Adds campo11 through campo20 and then campofecha5 through campofecha8 under padre. Each
        /// entry is gated by its vercampoNexp or vercampofechaNexp flag being exactly 1. Labels
        /// come from EtiquetasIni, as in CargarPestaña1Expediente. Like the other loaders, it only
        /// appends items, so repeated calls on one parent add duplicates.
        /// </summary>
        private void CargarPestaña2Expediente(System.Windows.Forms.ToolStripMenuItem padre)
        {
            var eventHandler = new System.EventHandler(mnuCamposLibresExpediente_Click);
            int? limit;
            // The flag is converted to int before the comparison, and a null flag becomes a null
            // limit, which the test below treats as hidden.
            if (configEmpresaSeleccionada.vercampo11exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo11exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo11", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo11, eventHandler));
            if (configEmpresaSeleccionada.vercampo12exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo12exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo12", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo12, eventHandler));
            if (configEmpresaSeleccionada.vercampo13exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo13exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo13", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo13, eventHandler));
            if (configEmpresaSeleccionada.vercampo14exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo14exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo14", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo14, eventHandler));
            if (configEmpresaSeleccionada.vercampo15exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo15exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo15", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo15, eventHandler));
            if (configEmpresaSeleccionada.vercampo16exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo16exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo16", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo16, eventHandler));
            if (configEmpresaSeleccionada.vercampo17exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo17exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo17", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo17, eventHandler));
            if (configEmpresaSeleccionada.vercampo18exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo18exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo18", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo18, eventHandler));
            if (configEmpresaSeleccionada.vercampo19exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo19exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo19", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo19, eventHandler));
            if (configEmpresaSeleccionada.vercampo20exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampo20exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campo20", Comun.AppContext.AppContext.EtiquetasIni.ExpCampo20, eventHandler));
            // The date fields for this group, campofecha5 through campofecha8, follow the text
            // fields here. Their numbering continues from the four date fields in
            // CargarPestaña1Expediente.
            if (configEmpresaSeleccionada.vercampofecha5exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha5exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha5", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha5, eventHandler));
            if (configEmpresaSeleccionada.vercampofecha6exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha6exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha6", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha6, eventHandler));
            if (configEmpresaSeleccionada.vercampofecha7exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha7exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha7", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha7, eventHandler));
            if (configEmpresaSeleccionada.vercampofecha8exp == null)
                limit = default(int?);
            else
                limit = (int)configEmpresaSeleccionada.vercampofecha8exp;
            if (limit.GetValueOrDefault() == 1 ? (limit.HasValue) : false)
                padre.DropDownItems.Add(createItemDinamically("campofecha8", Comun.AppContext.AppContext.EtiquetasIni.ExpCampoFecha8, eventHandler));
        }


        /// <summary>
        /// Creates a new menu item on every call and returns it without adding it anywhere, so the
        /// caller decides which parent gets it. name becomes the item's Name key and text its
        /// visible Text.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem createItemDinamically(string name, string text, System.EventHandler onClick)
        {
            var item = new System.Windows.Forms.ToolStripMenuItem(text);
            // Subscribes the supplied handler to this item only. Each item gets its own
            // subscription, even though the loaders pass the same delegate every time.
            item.Click += onClick;
            item.Name = name;
            return item;
        }

        /// <summary>
        /// Fills lstAdjuntos with the current template's attachments, one entry per row returned by
        /// servicioCorreo.obtenerAdjuntosPlantillas for instancia, plantilla.id and emailer.
        /// Existing list entries are not removed first, so a second call appends the same
        /// attachments again. An empty result table adds nothing.
        /// </summary>
        private void cargarAdjuntos()
        {
            // The rows are read by column name further down, so the returned table must contain
            // descripcion, archivo and id columns.
            var dtAdjuntos = servicioCorreo.obtenerAdjuntosPlantillas(instancia, plantilla.id, emailer);

            foreach (System.Data.DataRow dtRow in dtAdjuntos.Rows)
            {
                var texto = dtRow["descripcion"].ToString();
                // The full path is built by plain string concatenation of the configured
                // template-mail directory and the stored file name. The directory value therefore
                // has to end with a path separator for the result to point inside it.
                var archivo = Modelo.Configuracion.ObtenerConfiguracion
                    .directorioMailPlantillas(instancia) + dtRow["archivo"];
                // The size suffix is added only when the file is found on disk. A missing file
                // still gets a list entry, with just its description and no size.
                if (System.IO.File.Exists(archivo))
                {
                    // The visible text becomes the description followed by the formatted size in
                    // parentheses. GetTamaño reads the size from the file, and FormatearTamaño
                    // turns it into the displayed string.
                    texto = texto + " (" +
                            Modelo.Conversores.Ficheros.FormatearTamaño(
                                Modelo.Conversores.Ficheros.GetTamaño(archivo)) + ")";
                }

                // This calls ListView's Add overload that takes a key, a text and an image index.
                // The key is the full path, the text is the possibly suffixed description, and the
                // icon index is looked up from the file extension, including the leading dot
                // returned by Path.GetExtension.
                lstAdjuntos.Items.Add(archivo, texto, 
                    Comun.Auxiliar.IconHelper.ObtenerIndicePorExtension(
                        System.IO.Path.GetExtension(archivo)));
                // The tag object keeps the database id together with the file name exactly as
                // stored in the row, not the full path used as the item key.
                var adjuntoItem = new Modelo.Entidades.adjuntos();
                // This is an unboxing cast, so the id column has to hold a boxed Int32. A DBNull
                // or a value of another numeric type here throws InvalidCastException.
                adjuntoItem.Id = (int)dtRow["id"];
                adjuntoItem.Archivo = dtRow["archivo"].ToString();
                // The tag is attached to the last entry in the collection, on the assumption that
                // the Add call above has just placed the new item at the end.
                lstAdjuntos.Items[lstAdjuntos.Items.Count - 1].Tag = adjuntoItem;
            }
        }
    }
}
