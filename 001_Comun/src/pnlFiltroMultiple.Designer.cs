namespace Comun
{
    partial class pnlFiltroMultiple
    {
     
    private System.ComponentModel.IContainer components = null;

     
    /// <summary>
    /// Limpiar los recursos que se estén usando.
    /// </summary>
    /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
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
            this.pnlFiltro = new Comun.pnlFiltro();
            this.SuspendLayout();
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.CamposSinConsultaAparte = null;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = new System.Nullable<bool>();
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(950, 35);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            this.pnlFiltro.BotonMenosMultiplePulsado += new System.EventHandler(this.btnEliminar_Click);
            this.pnlFiltro.BotonMasMultiplePulsado += new System.EventHandler(this.btnAñadir_Click);
            this.pnlFiltro.Load += new System.EventHandler(this.pnlFiltro_Load);
            // 
            // pnlFiltroMultiple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFiltro);
            this.Name = "pnlFiltroMultiple";
            this.Size = new System.Drawing.Size(950, 36);
            this.ResumeLayout(false);

    }

    public pnlFiltro pnlFiltro;




    #endregion
    }
}
