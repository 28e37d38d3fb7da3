/*
 * Keeps an article's cost, margin amount, margin percentage, margin type, net sale price, VAT rate
 * and VAT-inclusive price consistent with one another. The constructor loads these from an
 * articulos entity and derives the margin amount as net price minus cost. Each property setter
 * stores its value and runs a matching Recalcular method. That method rebuilds the other fields
 * through the small Calcular helpers and then raises PrecioRecalculado. Which values are kept and
 * which are overwritten depends on the field that was set, so the order in which callers assign
 * properties changes the result.
 */
using Modelo.Entidades;

namespace Comun.Articulos
{
    public class CalculadorPrecio
    {
        public delegate void PrecioRecalculadoHandler();
        /// <summary>
        /// Raised at the end of every setter-driven recalculation, once all fields are updated; the
        /// constructor does not raise it.
        /// </summary>
        public PrecioRecalculadoHandler PrecioRecalculado;

        private decimal precioCoste = 0;
        decimal porMargen = 0;
        private bool margenIndirecto = false;
        decimal margen = 0;
        decimal precioSI = 0;
        decimal porIva = 0;
        decimal precioIva = 0;

        public CalculadorPrecio(Modelo.Entidades.articulos articulo)
        {
            porMargen = (decimal)(articulo.pormargen ?? 0);
            margenIndirecto = (articulo.tipomargen ?? 0) > 0;
            precioCoste = articulo.preciocoste ?? 0;
            precioSI = articulo.preciovenSI ?? 0;
            porIva = articulo.iva ?? 0;
            precioIva = articulo.preciovenI ?? 0;
            // The margin amount comes from the stored prices rather than from the percentage, so
            // the loaded prices are kept as they are.
            RecalcularMargen();
        }

        public decimal PrecioCoste
        {
            get { return precioCoste; }
            set
            {
                precioCoste = value;
                RecalcularDesdePrecioCoste();
            }
        }
        public decimal PorMargen
        {
            get { return porMargen; }
            set
            {
                porMargen = value;
                RecalcularDesdePorMargen();
            }
        }
        public bool MargenIndirecto
        {
            get { return margenIndirecto; }
            set
            {
                margenIndirecto = value;
                RecalcularDesdeTipoMargen();
            }
        }
        public decimal Margen
        {
            get { return margen; }
            set
            {
                margen = value;
                RecalcularDesdeMargen();
            }
        }
        public decimal PrecioSI
        {
            get { return precioSI; }
            set
            {
                precioSI = value;
                RecalcularDesdePrecioSinIva();
            }
        }
        public decimal PorIva
        {
            get { return porIva; }
            set
            {
                porIva = value;
                // Changing the VAT rate keeps the net price and moves the VAT-inclusive price,
                // e.g. net 100 at 21 gives 121.
                RecalcularDesdePrecioSinIva();
            }
        }
        public decimal PrecioIva
        {
            get { return precioIva; }
            set
            {
                precioIva = value;
                RecalcularDesdePrecioIva();
            }
        }

        private void RecalcularDesdeMargen()
        {
            // Percentage and prices are cleared first. With zero cost they stay zero, because
            // CalcularPrecioVentaIva leaves precioIva alone when precioSI is 0, while margen keeps
            // the given value.
            porMargen = 0;
            precioSI = 0;
            precioIva = 0;

            if (precioCoste != 0 && margen != 0)
            {
                CalcularPorcentajeMargen();
                CalcularPrecioVentaSI();
            }
            else if (precioCoste != 0)
                precioSI = precioCoste;

            CalcularPrecioVentaIva();

            PrecioRecalculado?.Invoke();
        }

        private void RecalcularDesdePorMargen()
        {
            if (precioCoste != 0 && porMargen != 0)
            {
                CalcularMargen();
                CalcularPrecioVentaSI();
                CalcularPrecioVentaIva();
            }
            else
            {
                if (precioCoste != 0)
                {
                    margen = 0;
                    precioSI = precioCoste;
                    CalcularPrecioVentaIva();
                }
                else
                    precioIva = precioSI = porMargen = margen = 0;
            }

            PrecioRecalculado?.Invoke();
        }

        /// <summary>
        /// Same steps as RecalcularDesdePorMargen: the percentage is kept and the amount and prices
        /// move, e.g. cost 100 at 25% gives 125 direct and about 133.33 indirect.
        /// </summary>
        private void RecalcularDesdeTipoMargen()
        {
            if (precioCoste != 0 && porMargen != 0)
            {
                CalcularMargen();
                CalcularPrecioVentaSI();
                CalcularPrecioVentaIva();
            }
            else
            {
                if (precioCoste != 0)
                {
                    margen = 0;
                    precioSI = precioCoste;
                    CalcularPrecioVentaIva();
                }
                else
                    precioIva = precioSI = porMargen = margen = 0;
            }

            PrecioRecalculado?.Invoke();
        }

        private void RecalcularDesdePrecioCoste()
        {
            if (precioCoste != 0)
            {
                // A set percentage takes priority and the sale price follows the new cost. Without
                // one, an existing net price is kept and the margin is derived from it instead.
                if (porMargen != 0)
                {
                    CalcularMargen();
                    CalcularPrecioVentaSI();
                }
                else
                {
                    if (precioSI != 0)
                    {
                        RecalcularMargen();
                        CalcularPorcentajeMargen();
                    }
                    else
                    {
                        margen = 0;
                        precioSI = precioCoste;
                    }
                }
                CalcularPrecioVentaIva();
            }
            else
                precioIva = precioSI = porMargen = margen = 0;
            PrecioRecalculado?.Invoke();
        }

        private void RecalcularDesdePrecioSinIva()
        {
            if (precioCoste != 0 && precioSI != 0)
            {
                RecalcularMargen();
                CalcularPorcentajeMargen();
            }
            else
                porMargen = margen = 0;
            // Needed because CalcularPrecioVentaIva does nothing on a zero net price, which would
            // otherwise leave the old gross price in place.
            if (precioSI == 0)
                precioIva = 0;
            CalcularPrecioVentaIva();
            PrecioRecalculado?.Invoke();
        }

        private void RecalcularDesdePrecioIva()
        {
            // Strips VAT from the gross price, e.g. 121 at 21% gives 100, then continues as if the
            // net price had been set.
            precioSI = 100 * precioIva / (100 + porIva);
            RecalcularDesdePrecioSinIva();
        }

        private void CalcularMargen()
        {
            // A direct margin is a share of cost and an indirect one is a share of the sale price,
            // e.g. cost 100 at 25% gives 25 direct or 100/0.75 - 100 = 33.33 indirect. An indirect
            // 100% would divide by zero, so margen becomes 0 in that case.
            if (!margenIndirecto)
                margen = precioCoste * (porMargen / 100);
            else
            {
                if ((1 - porMargen / 100) == 0)
                    margen = 0;
                else
                    margen = precioCoste / (1 - porMargen / 100) - precioCoste;
            }
        }

        private void CalcularPorcentajeMargen()
        {
            // Inverse of CalcularMargen: cost 100 with an indirect margin of 33.33 gives (1 -
            // 100/133.33)*100 = 25. Every caller checks first that precioCoste is nonzero.
            if (margenIndirecto)
                porMargen = (1 - precioCoste / (precioCoste + margen)) * 100;
            else
                porMargen = margen / precioCoste * 100;
        }

        private void CalcularPrecioVentaSI()
        {
            precioSI = precioCoste + margen;
        }

        private void CalcularPrecioVentaIva()
        {
            // A zero net price leaves precioIva as it was, so callers that need it cleared set it
            // to 0 themselves.
            if (precioSI != 0)
            {
                if (porIva != 0)
                    precioIva = precioSI + precioSI * porIva / 100;
                else
                    precioIva = precioSI;
            }
        }

        private void RecalcularMargen()
        {
            margen = precioSI - precioCoste;
        }
    }
}
