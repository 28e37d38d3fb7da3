namespace Comun.ModelosAEAT.Paneles
{
  using System.Collections.Generic;
  using System.Windows.Forms;

  public class AuxCamposModelo
  {
    /// <summary>
    /// Adds one row per line to mnFlowPanel in list order; returns only field and calculated rows,
    /// keyed by field number. Other types get no row.
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, pnlLineaModelo> CrearControlesNumerosCampo(List<Linea> lineas, FlowLayoutPanel mnFlowPanel)
    {
      Dictionary<int, pnlLineaModelo> camposControles = new Dictionary<int, pnlLineaModelo>();                    // Listado para luego recorrerlo fácilmente
      foreach (Linea linea in lineas)                                                                            // Lineas del documento
      {
        if (linea.tipo == Comun.ModelosAEAT.Paneles.Linea.TipoLinea.LineaCampo || linea.tipo == Linea.TipoLinea.LineaCalculada)
        {
          // These line types need a field number: Value throws InvalidOperationException when it
          // is null.
          int num = linea.numeroCampo.Value;
          pnlLineaModelo pnlLinea = new pnlLineaModelo(linea.tipo, linea.etiqueta, linea.numeroCampo);           // Creo panel para añadir la del campo
          mnFlowPanel.Controls.Add(pnlLinea);                                                                     // Lo añado al panel
          // A repeated field number throws ArgumentException here, after its row is already in the
          // container.
          camposControles.Add(num, pnlLinea);                                                                      // Me guardo los controles de la etiqueta y el campo por si luego se necesitan

        }
        else if (linea.tipo == Linea.TipoLinea.LineaTexto)                                                   // Si es una linea de texto solamente tiene una etiqueta
          mnFlowPanel.Controls.Add(new pnlLineaModelo(linea.tipo, linea.etiqueta, null));

        else if (linea.tipo == Linea.TipoLinea.Titulo || linea.tipo == Linea.TipoLinea.SubTitulo)
          mnFlowPanel.Controls.Add(new pnlLineaModelo(linea.tipo, linea.etiqueta, null));
      }

      return camposControles;
    }
  }
}
