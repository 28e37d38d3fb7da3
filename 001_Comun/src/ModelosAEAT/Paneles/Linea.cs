/*
 * Describes one row of a panel layout: its kind, its label and, for field and calculated rows, the
 * number of the field it shows.
 */
using System;

namespace Comun.ModelosAEAT.Paneles
{
    public class Linea
    {
        public enum TipoLinea
        {
            Titulo,
            SubTitulo,
            LineaTexto,
            LineaCampo,
            LineaCalculada
        }

        public TipoLinea tipo { get;private set; }
        public string etiqueta { get; private set; }
        public int? numeroCampo { get; private set; }

        public Linea(TipoLinea tipo, string etiqueta, int? numeroCampo=null)
        {
            this.tipo = tipo;
            this.etiqueta = etiqueta;
            this.numeroCampo = numeroCampo;

            // LineaCampo and LineaCalculada rows must carry a field number, while Titulo,
            // SubTitulo and LineaTexto accept null.
            if ((tipo == TipoLinea.LineaCampo && !numeroCampo.HasValue) ||
                (tipo == TipoLinea.LineaCalculada && !numeroCampo.HasValue))
                throw new Exception("Error en la definición");
        }
    }
}
