/*
 * Declares, within the pnlDatosPrevCobro panel, the delegate signatures for its change
 * notifications (student, file, client with centre, ledger accounts, collection type and
 * collection account) and a private enum of billing periods.
 */
using System;
using Modelo.Entidades;
using Modelo.Servicios;
using System.Windows.Forms;
using Comun.Correo;

namespace Comun.Facturas.Paneles
{
    public partial class pnlDatosPrevCobro : Controles.IxraLix.MNUserControl
    {
        public delegate void AlumnoCambiadoHandel(Object sender, int icodclialum);
        /// <summary>
        /// A file is identified by three values together: number, year and line.
        /// </summary>
        public delegate void ExpedienteCambiadoHandel(Object sender, int inumexp, int iyear, int ilinea);
        /// <summary>
        /// Passes the client together with its centre in a single notification.
        /// </summary>
        public delegate void ChangeClienteHandler(Object sender, clientes cliente, centrospredef centro);
        /// <summary>
        /// Carries the three ledger accounts together: IVA, IRPF and the service account.
        /// </summary>
        public delegate void ChangeCuentasContablesHandler(Object sender, string ctaiva, string ctairpf, string ctaservicio);
        public delegate void ChangeCobroHandler(Object sender, string tipocobro);
        public delegate void ChangeCuentaCobroHandler(Object sender, string cuenta);

        /// <summary>
        /// Keep each value equal to the months in one period (Trimestral is 3): there is no 5, and
        /// Semestral is 6.
        /// </summary>
        private enum TipoPeriodo
        {
            Mensual = 1,
            Bimestral = 2,
            Trimestral = 3,
            Cuatrimestral = 4,
            Semestral = 6
        }
    }
}
