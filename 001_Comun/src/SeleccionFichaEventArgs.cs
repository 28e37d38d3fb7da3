/*
 * Event data holding one of two selections, either a list of int arrays or a list of ints; the
 * constructor used sets SeleccionCliente so handlers know which list to read.
 */
using System;
using System.Collections.Generic;

namespace Comun
{
    public class SeleccionFichaEventArgs : EventArgs
    {
        private bool seleccionCliente;
        private List<int[]> codigosExp = null;
        private List<int> codigosCli = null;

        public SeleccionFichaEventArgs(List<int[]> codigosExp)
        {
            this.codigosExp = codigosExp;
            this.seleccionCliente = false;
        }

        public SeleccionFichaEventArgs(List<int> codigosCli)
        {
            this.codigosCli = codigosCli;
            this.seleccionCliente = true;
        }

        public List<int[]> CodigosExp
        {
            get { return codigosExp; }
        }

        public List<int> CodigosCli
        {
            get { return codigosCli; }
        }

        /// <summary>
        /// True only after the List&lt;int&gt; constructor, when CodigosExp stays null; otherwise
        /// CodigosCli is null.
        /// </summary>
        public bool SeleccionCliente
        {
            get { return seleccionCliente; }
        }
    }
}
