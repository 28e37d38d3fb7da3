/*
 * Declares shared types for this part of the pnlPrevCobro partial class: three delegate
 * signatures, two enums and a nested holder of string constants. Nothing here holds state or runs
 * code, so there is no required call order; the other parts of the class decide how these types
 * are used.
 */
using Modelo;
using Modelo.Entidades;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Comun.Facturas.Pestañas
{
    public partial class pnlPrevCobro : Controles.IxraLix.MNUserControl
    {

        #region Delegados

        /// <summary>
        /// The handler receives the selected prevcobros entity itself rather than sender and event
        /// arguments, unlike the two handlers below.
        /// </summary>
        public delegate void CobroSeleccionadoHandler(Modelo.Entidades.prevcobros cobro);
        public delegate void OnActualizarHandler(object sender, EventArgs e);
        public delegate void OnConfiguracionHandler(object sender, EventArgs e);
        #endregion
        #region Enum
        /// <summary>
        /// The values are set explicitly from 0 to 3, so casting between int and OrigenDatos keeps
        /// each member's number even if the members are reordered.
        /// </summary>
        public enum OrigenDatos
        {
            Oportunidad = 0,
            Factura = 1,
            Cliente = 2,
            Expediente = 3
        }
        /// <summary>
        /// Tab positions as zero-based integers: Notas is 0 and Conceptos is 1.
        /// </summary>
        private enum EPestañas
        {
            Notas = 0,
            Conceptos = 1
        }
        #endregion

        /// <summary>
        /// Holds string constants grouped into status and concept fields, so those field names are
        /// written in one place.
        /// </summary>
        private class CAMPOS
        {
            #region Estados
            public const string TOTAL = "total";
            public const string COBRADO = "cobrado";
            public const string IMPORTECOBRADO = "importecobrado";
            public const string IMPAGADO = "impagado";
            public const string IMPORTEIMPAGADO = "importeimpagado";
            /// <summary>
            /// The constant name and its string differ, so lookups through FECHAALTA use
            /// "fechaingreso".
            /// </summary>
            public const string FECHAALTA = "fechaingreso";
            /// <summary>
            /// FECHAVENCIMIENTO resolves to the plain string "fecha".
            /// </summary>
            public const string FECHAVENCIMIENTO = "fecha";
            public const string FECHACOBRO = "fechacobro";
            public const string FECHAIMPAGADO = "fechaimpagado";
            #endregion
            #region Conceptos
            public const string CONCEPTO = "concepto";
            public const string FORMAPAGO = "formapago";
            public const string SERIE = "serie";
            public const string TIPOFACT = "tipoFact";
            public const string CONST_ALUMNO = "alumno";
            public const string CONST_PAC = "paciente";
            public const string TIPOLOGIA1 = "tipologia1";
            public const string TIPOLOGIA2 = "tipologia2";
            public const string TIPOLOGIA3 = "tipologia3";
            public const string TIPOLOGIARECIBO = "tipologiarecibo";
            public const string NUM_CURSO = "numExpediente";
            public const string DESC_CURSO = "descExpediente";
            #endregion
        }
    }
}
