using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.DocManager.Controls
{
    partial class pnlDocumentos
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitPrincipal;
        private GarraNix gridTodos;
        private GarraNix gridFavoritos;
        private ContextMenuStrip mnuRightClick;
        private ToolStripMenuItem mnuConvertirAPDF;
        private ToolStripMenuItem mnuEnviarPorCorreo;
        private ToolStripMenuItem mnuImprimir;
        private ContextMenuStrip menuContextualRejilla;
        private ToolStripMenuItem mnuCopiarAFicha;
        private ToolStripSeparator separadorCorreo;
        private ToolStripMenuItem mnuIrA;
        private ToolStripMenuItem mnuIrAControlAdjuntos;
        private ToolStripMenuItem mnuIrAAdjuntos;
        private ToolStripMenuItem mnuIrAFicha;
        private ToolStripMenuItem mnuIrAHistorial;
        private ToolStripMenuItem mnuIrAEconomico;
        private ToolStripSeparator separadorIrA;
        private ToolStripMenuItem mnuAsignarColor;
        private ToolStripSeparator separadorAsignarColor;
        private ToolStripMenuItem mnuCopiar;
        private ToolStripMenuItem mnuPegar;
        private ToolStripSeparator separadorCopiarPegar;
        private ToolStripMenuItem mnuFavorito;
        private ToolStripSeparator separadorFavorito;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator separadorImprimir;
        private ToolStripMenuItem mnuPropiedades;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuNuevo;
        private ToolStripMenuItem mnuNuevoConPlantilla;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuImportarAdjunto;
        private ToolStripMenuItem mnuImportarCarpeta;
        private ToolStripMenuItem mnuEscanear;
        private ToolStripMenuItem mnuBaja;
        private ToolStripSeparator separadorAltaBaja;
        private ToolStripMenuItem mnuCorreo;
        private ToolStripMenuItem mnuCorreoNuevo;
        private ToolStripMenuItem mnuCorreoNuevoConPlantilla;
    }
}
