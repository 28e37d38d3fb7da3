namespace Comun.Clientes.Pestañas.DatosSociales.Socios {
    partial class pnlSocios {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.menuOpcionesRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopiarFichas = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAApoderados = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAAdministradores = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAMiembros = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAConsejeros = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpcionesRejilla.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(3, 38);
            this.pnlTopExtra.Size = new System.Drawing.Size(796, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 147);
            this.pnlBottomExtra.Size = new System.Drawing.Size(796, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 79);
            this.pnlIndicadores.Size = new System.Drawing.Size(796, 30);
            // 
            // menuOpcionesRejilla
            // 
            this.menuOpcionesRejilla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopiarFichas});
            this.menuOpcionesRejilla.Name = "contextMenuStrip1";
            this.menuOpcionesRejilla.Size = new System.Drawing.Size(119, 26);
            this.menuOpcionesRejilla.Text = "Duplicar Oportunidad";
            this.menuOpcionesRejilla.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            // 
            // menuCopiarFichas
            // 
            this.menuCopiarFichas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopiarFichasAAdministradores,
            this.menuCopiarFichasAMiembros,
            this.menuCopiarFichasAConsejeros,
            this.menuCopiarFichasAApoderados});
            this.menuCopiarFichas.Name = "menuCopiarFichas";
            this.menuCopiarFichas.Size = new System.Drawing.Size(118, 22);
            this.menuCopiarFichas.Text = "Copiar a";
            // 
            // menuCopiarFichasAApoderados
            // 
            this.menuCopiarFichasAApoderados.Name = "menuCopiarFichasAApoderados";
            this.menuCopiarFichasAApoderados.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasAApoderados.Text = "apoderados";
            this.menuCopiarFichasAApoderados.Click += new System.EventHandler(this.menuCopiarFichasAApoderados_Click);
            // 
            // menuCopiarFichasAAdministradores
            // 
            this.menuCopiarFichasAAdministradores.Name = "menuCopiarFichasAAdministradores";
            this.menuCopiarFichasAAdministradores.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasAAdministradores.Text = "administradores";
            this.menuCopiarFichasAAdministradores.Click += new System.EventHandler(this.menuCopiarFichasAAdministradores_Click);
            // 
            // menuCopiarFichasAMiembros
            // 
            this.menuCopiarFichasAMiembros.Name = "menuCopiarFichasAMiembros";
            this.menuCopiarFichasAMiembros.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasAMiembros.Text = "miembros";
            this.menuCopiarFichasAMiembros.Click += new System.EventHandler(this.menuCopiarFichasAMiembros_Click);
            // 
            // menuCopiarFichasAConsejeros
            // 
            this.menuCopiarFichasAConsejeros.Name = "menuCopiarFichasAConsejeros";
            this.menuCopiarFichasAConsejeros.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasAConsejeros.Text = "consejeros";
            this.menuCopiarFichasAConsejeros.Click += new System.EventHandler(this.menuCopiarFichasAConsejeros_Click);
            // 
            // pnlSocios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ContextMenuStrip = this.menuOpcionesRejilla;
            this.Name = "pnlSocios";
            this.Size = new System.Drawing.Size(921, 150);
            this.VerAdjuntos = true;
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuOpcionesRejilla.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ContextMenuStrip menuOpcionesRejilla;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichas;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasAApoderados;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasAAdministradores;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasAMiembros;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasAConsejeros;
    }
}
