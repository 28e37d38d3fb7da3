/*
 * Helpers for the action bar: picking a button icon from its Tag and a state, filling the font
 * combos, and copying the current TextStyle into the combos and style button icons. The callers
 * use state 0 for normal, 1 for hover and 2 for disabled. setValues brackets its writes with
 * loadingTextStyle so the combo change handlers do not treat them as user edits.
 */
using Controles.Properties;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Drawing.Text;

namespace Controles.Images.Edition.Controls
{
    public partial class ActionBar
    {
        /// <summary>
        /// Plain buttons return their off image for state 0 and their on image for any other state;
        /// only CajaImagen and CajaTexto return a third image when the state is neither 0 nor 1. A
        /// tag with no case, such as the logo button's "CajaLogo", returns null, but that button is
        /// not wired to the hover or enable handlers.
        /// </summary>
        private Image obtenerImagenBoton(string identificador, int estado)
        {
            switch (identificador)
            {
                case "Guardar":
                    return estado == 0 ? Resources.guardar_of : Resources.guardar_on;
                case "GuardarComo":
                    return estado == 0 ? Resources.guardarcomo_of : Resources.guardarcomo_on;
                case "Copiar":
                    return estado == 0 ? Resources.copiar_of : Resources.copiar_on;
                case "Pegar":
                    return estado == 0 ? Resources.pegar_of : Resources.pegar_on;
                case "Deshacer":
                    return estado == 0 ? Resources.undo_of : Resources.undo_on;
                case "Rehacer":
                    return estado == 0 ? Resources.redo_of : Resources.redo_on;
                case "CajaImagen":
                    return estado == 0 ? Resources.cajaimg_of : (estado == 1 ? Resources.cajaimg_on : Resources.cajaimg_des);
                case "CajaTexto":
                    return estado == 0 ? Resources.cajatexto_of : (estado == 1 ? Resources.cajatexto_on : Resources.cajatexto_des);
                case "Buscar":
                    return estado == 0 ? Resources.zoom_of : Resources.zoom_on;
                case "Seleccionar":
                    return estado == 0 ? Resources.seleccion_of : Resources.seleccion_on;
                case "ZoomIn":
                    return estado == 0 ? Resources.barra_zoom_in_of : Resources.barra_zoom_in_on;
                case "ZoomOut":
                    return estado == 0 ? Resources.barra_zoom_out_of : Resources.barra_zoom_out_on;
                case "Adelante":
                    return estado == 0 ? Resources.adelante_of : Resources.adelante_on;
                case "Atras":
                    return estado == 0 ? Resources.atras : Resources.atras_on;
                case "Negrita":
                    // The on image wins when the button is hovered or the style flag is set: with
                    // Bold true, state 0 still returns Negrita_on, so leaving the button keeps it
                    // lit. The alignment cases below follow the same rule using HAlign.
                    return (estado != 0 || (style != null && style.Bold)) ? Resources.Negrita_on : Resources.Negrita_of;
                case "Italica":
                    return (estado != 0 || (style != null && style.Italic)) ? Resources.Italica_on : Resources.Italica_of;
                case "Subrayado":
                    return (estado != 0 || (style != null && style.Underline)) ? Resources.subrallado_on : Resources.subrallado_of;
                case "Izquierda":
                    return (estado != 0 || (style != null && style.HAlign == HorizontalAlign.Left)) ? Resources.align_left_on : Resources.align_left_of;
                case "Centrado":
                    return (estado != 0 || (style != null && style.HAlign == HorizontalAlign.Center)) ? Resources.align_center_on : Resources.align_center_of;
                case "Derecha":
                    return (estado != 0 || (style != null && style.HAlign == HorizontalAlign.Right)) ? Resources.align_right_on : Resources.align_right_of;
                case "Justificado":
                    return (estado != 0 || (style != null && style.HAlign == HorizontalAlign.Justify)) ? Resources.align_justify_on : Resources.align_justify_of;
                case "Maximizar":
                    return estado == 0 ? Resources.maximizar_of : Resources.maximizar_on;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds every family name returned by FontFamily.Families, then selects Verdana and size 12
        /// to match the designer's starting values.
        /// </summary>
        private void loadFontValues()
        {
            // Get the array of FontFamily objects.
            FontFamily[] fontFamilies = System.Drawing.FontFamily.Families;

            foreach (FontFamily fontFamily in fontFamilies)
            {
                cbxNombreFuente.Properties.Items.Add(fontFamily.Name);
            }
            this.cbxNombreFuente.Text = "Verdana";

            // Because the bound is i < 40, this adds 16 sizes, 8, 10, and so on up to 38, which
            // includes the default 12.
            for (int i = 8; i < 40; i = i + 2)
            {
                this.cbxLetra.Properties.Items.Add(i.ToString());
            }
            cbxLetra.Text = "12";
        }

        /// <summary>
        /// Icons are set straight to their on or off image, which replaces any hover image until
        /// the mouse next leaves or enters. The empty-string branches are not reached by the
        /// callers here, since each of them checks the style first.
        /// </summary>
        private void setValues()
        {
            loadingTextStyle = true;
            // The size is written as text, so a style size missing from the list, such as 13, is
            // still shown as the edit value.
            cbxLetra.EditValue = (style != null ? style.Size.ToString() : "");
            cbxNombreFuente.EditValue = (style != null ? style.FontFamily : "");
            btnNegrita.Image = ((style != null && style.Bold ? Resources.Negrita_on : Resources.Negrita_of));
            btnItalica.Image = ((style != null && style.Italic ? Resources.Italica_on : Resources.Italica_of));
            btnSubrayado.Image = ((style != null && style.Underline ? Resources.subrallado_on : Resources.subrallado_of));
            btnIzquierda.Image = ((style != null && style.HAlign == HorizontalAlign.Left ? Resources.align_left_on : Resources.align_left_of));
            btnCentro.Image = ((style != null && style.HAlign == HorizontalAlign.Center ? Resources.align_center_on : Resources.align_center_of));
            btnDerecha.Image = ((style != null && style.HAlign == HorizontalAlign.Right ? Resources.align_right_on : Resources.align_right_of));
            btnJustificado.Image = ((style != null && style.HAlign == HorizontalAlign.Justify ? Resources.align_justify_on : Resources.align_justify_of));
            // The flag must be cleared here, or later user picks in either combo would be ignored.
            loadingTextStyle = false;
        }
    }
}
