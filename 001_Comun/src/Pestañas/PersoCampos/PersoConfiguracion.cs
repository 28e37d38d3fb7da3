/*
 * Builds the column containers that lay out fields and hides the ones left empty.
 * CrearFlowLayoutColumna returns a top-down, auto-sizing FlowLayoutPanel whose first child is a
 * title panel, optionally holding a bold centered label. OcultarColumnasSinCampos then hides each
 * column with no MNCampo among its children, so a column holding only its title panel disappears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Pestañas.PersoCampos
{
    public static class PersoConfiguracion
    {
        const short FLOW_ANCHO = 266;

        /// <summary>
        /// numColumna feeds the control names and TabIndex, so distinct numbers keep the names
        /// unique.
        /// </summary>
        public static FlowLayoutPanel CrearFlowLayoutColumna(int numColumna, bool mostrarTitulo = true, String etiqueta = null, int ancho = FLOW_ANCHO)
        {
            FlowLayoutPanel layoutColumna = new FlowLayoutPanel();
            Label titulo = new Label();
            Panel pnlTitulo = new Panel();

            // 
            // flowCol
            // 
            layoutColumna.AutoSize = true;
            layoutColumna.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // The title panel is added before it is configured; the settings made further down
            // still apply because the same instance is kept.
            layoutColumna.Controls.Add(pnlTitulo);
            layoutColumna.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            layoutColumna.Location = new System.Drawing.Point(3, 3);
            layoutColumna.Name = "flowCol" + numColumna;
            layoutColumna.Size = new System.Drawing.Size(ancho, 31);
            layoutColumna.TabIndex = numColumna;
            layoutColumna.Visible = true;
            // With mostrarTitulo false, the panel is still added, empty but 25 pixels high, so
            // columns keep the same top spacing.
            if (mostrarTitulo)
            {
                // 
                // lblTitulo
                // 				
                titulo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
                titulo.Font = FUENTE_TITULO;
                titulo.Location = new System.Drawing.Point(5, 6);
                titulo.Dock = System.Windows.Forms.DockStyle.Fill;
                titulo.Name = "lblTitulo" + numColumna;
                titulo.Size = new System.Drawing.Size(ancho - 15, 13);
                titulo.TabIndex = 0;
                // An empty etiqueta gives a 1-based default, for example numColumna 0 yields
                // "Columna 1".
                titulo.Text = Modelo.Conversores.Cadenas.strVacio(etiqueta) ? "Columna " + (numColumna + 1).ToString() : etiqueta;
                titulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                pnlTitulo.Controls.Add(titulo);
            }
            // 
            // pnlTitulo
            // 
            pnlTitulo.Dock = DockStyle.Left;
            pnlTitulo.Location = new System.Drawing.Point(3, 3);
            pnlTitulo.Name = "pnlTitulo" + numColumna;
            // With the default width of 266, the panel is 260 wide and the label 251 before its
            // Fill dock resizes it.
            pnlTitulo.Size = new System.Drawing.Size(ancho - 6, 25);
            pnlTitulo.TabIndex = 0;
            return layoutColumna;
        }

        /// <summary>
        /// Columns are only ever hidden here; one that later gains fields is not made visible
        /// again.
        /// </summary>
        public static void OcultarColumnasSinCampos(FlowLayoutPanel[] columnas)
        {
            foreach (FlowLayoutPanel columna in columnas)
            {
                bool sinCampos = true;
                foreach (Control hijo in columna.Controls)
                {
                    if (hijo is Controles.MNCampo)
                    {
                        sinCampos = false;
                        break;
                    }
                }
                if (sinCampos)
                    columna.Visible = false;
            }
        }

        public static Font FUENTE_TITULO = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        /// <summary>
        /// Static initializers run in textual order, so this line must stay after FUENTE_TITULO,
        /// which it copies with a regular style.
        /// </summary>
        public static Font FUENTE_CAMPO = new Font(PersoConfiguracion.FUENTE_TITULO, FontStyle.Regular);

        //Indica el origen de los campos para perfil y personalizados
        public enum OrigenCampos
        {
            Perfil = 1,
            Perso = 2,
        }
    }
}
