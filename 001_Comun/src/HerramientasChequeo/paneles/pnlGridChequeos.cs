/*
 * One panel type serves four invoice-account checks, chosen by TipoChequeoCta. Inicializar stores
 * the context, year and check type, then calls obtenerNombreCampo, obtenerEti and CargarDatos in
 * that order. obtenerNombreCampo picks the row field names for that type: emitted invoices use
 * inumfactura, dfecha and sdescripcion, while received invoices use numfactura, fecha and
 * concepto. CrearRejilla binds its columns to those names, and CargarDatos fills the grid from the
 * matching service query. The instancia and numEmpresa properties read through contexto, so
 * nothing may query before Inicializar. iraFactura opens the selected emitted invoice in the edit
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Comun.Clientes.Auxiliar;
using Modelo.Entidades;
using Comun.Facturas;
using Modelo.Contexto;
using Modelo;
using Modelo.Auxiliar;

namespace Comun.HerramientasChequeo.paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlGridChequeos : UserControl
    {
        /// <summary>
        /// Each value selects the service query, the label text and the column field names.
        /// </summary>
        public enum TipoChequeoCta { EmitidaSinCtaHono, RecibidaSinCtaGasto, EmitiaSinCtaIva, RecibidaSinCtaIva }
        ContextoUsu contexto;
        /// <summary>
        /// The direct cast throws InvalidCastException when contexto is not a ContextoCom, and a
        /// NullReferenceException arises before Inicializar has set contexto.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia;} }
        private int numEmpresa { get { return contexto.numEmpresa;} }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        #region constructor
        public pnlGridChequeos(){InitializeComponent();}
        #endregion
        /// <summary>
        /// tipo must be set first, and obtenerNombreCampo must run before CargarDatos, because
        /// CrearRejilla reads the field-name strings; otherwise every column would bind to the
        /// empty name.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int ejercicio, TipoChequeoCta tipo)
        {
            this.contexto = contexto;
            this.tipo = tipo;
            this.ejercicio = ejercicio;
            obtenerNombreCampo();
            lblTexto.Text = obtenerEti();
            CargarDatos();
        }
        /// <summary>
        /// Gives an empty label for any value outside the four cases.
        /// </summary>
        private string obtenerEti()
        {
            string eti = "";
            switch (tipo)
            {
                case TipoChequeoCta.EmitidaSinCtaHono:
                    eti = "Con este chequeo se comprueba que en la pestaña Contable de las cuentas de Facturas Emitidas el campo Cta. Honorario no esté vacio " + System.Environment.NewLine + "o tenga una cuenta que empiece por 6";
                    break;
                case TipoChequeoCta.RecibidaSinCtaGasto:
                    eti = "Con este chequeo se comprueba que en la pestaña Contable de las cuentas de Facturas Recibidas el campo Cta. Gasto no esté vacio  " + System.Environment.NewLine + "o tenga una cuenta que empiece por 7";
                    break;
                case TipoChequeoCta.EmitiaSinCtaIva:
                    eti = "Con este chequeo se comprueba que en la pestaña Contable de las cuentas de Facturas Emitidas el campo Cta. Iva no esté vacio  " + System.Environment.NewLine + "o tenga una cuenta que empiece por 472";
                    break;
                case TipoChequeoCta.RecibidaSinCtaIva:
                    eti = "Con este chequeo se comprueba que en la pestaña Contable de las cuentas de Facturas Recibidas el campo Cta. Iva no esté vacio  " + System.Environment.NewLine + "o tenga una cuenta que empiece por 477";
                    break;
            }
            return eti;
        }
        DataTable tabla;
        private void CargarDatos()
        {
            // A repeat call with another tipo still updates tipo, the label and the field names,
            // but the grid keeps the first check's columns and rows.
            if (datosCargados) return;
            CrearRejilla();
            // For a value outside the four cases, tabla keeps its previous value, which is null on
            // the first load.
            switch (tipo)
            {
                case TipoChequeoCta.EmitidaSinCtaHono:
                    tabla = ServicioFacturacion.obtenerHonorarioSinCtaServArt(instancia, numEmpresa, ejercicio);
                    break;
                case TipoChequeoCta.RecibidaSinCtaGasto:
                    tabla = ServicioFacturacionRecibida.obtenerGastoSinCtaGastoFR(instancia, numEmpresa, ejercicio);
                    break;
                case TipoChequeoCta.EmitiaSinCtaIva:
                    tabla = ServicioFacturacion.obtenerHonorarioSinCtaIva(instancia, numEmpresa, ejercicio);
                    break;
                case TipoChequeoCta.RecibidaSinCtaIva:
                    tabla = ServicioFacturacionRecibida.obtenerGastoSinCtaIvaFR(instancia, numEmpresa, ejercicio);
                    break;
            }
            grid.DataSource = tabla;
            datosCargados = true;
        }
        bool rejillaInicializada = false;
        List<IColumnaGrid> Columnas = new List<IColumnaGrid>();

        private void CrearRejilla()
        {
            if (rejillaInicializada) return;
            // All four check types share this registry key.
            grid.ClaveRegistro = "Comun\\Chequeos\\gridchequeos";
            Columnas = new List<IColumnaGrid>();
            Columnas.Add(new ColumnaGridTexto("Serie", "serie", 10));            
            // Example: for RecibidaSinCtaGasto this column binds to numfactura, the date column to
            // fecha, the description column to concepto, and the last column to ctagasto with the
            // header "Cta. Gasto".
            Columnas.Add(new ColumnaGridNumero("Núm. Factura", campoinumfactura, 10, true));
            Columnas.Add(new ColumnaGridFecha("Fecha",campofecha));            
            Columnas.Add(new ColumnaGridTexto("Descripción", campodescripcion, 100));
            Columnas.Add(new ColumnaGridTexto("Cta. "+ etiquetacta, campocta, 10));
            grid.añadirColumnas(Columnas);
            // The serie column, added first, is made the principal column.
            grid.NombreColumnaPrincipal = "serie";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }


        bool datosCargados = false;
        string campoinumfactura = "";
        string campofecha = "";
        string campodescripcion = "";
        string campocta = "";
        string etiquetacta = "";
        /// <summary>
        /// Both Iva checks bind the account column to ctaiva. Those two cases differ from each
        /// other only in the other three field names, which follow the emitted or received pattern.
        /// </summary>
        private void obtenerNombreCampo()
        {
            switch (tipo)
            {
                case TipoChequeoCta.EmitidaSinCtaHono:
                    campoinumfactura = "inumfactura";
                    campofecha = "dfecha";
                    campodescripcion = "sdescripcion";
                    campocta = "ctaservart";
                    etiquetacta = "Honorario";
                    break;
                case TipoChequeoCta.RecibidaSinCtaGasto:
                    campoinumfactura = "numfactura";
                    campofecha = "fecha";
                    campodescripcion = "concepto";
                    campocta = "ctagasto";
                    etiquetacta = "Gasto";
                    break;
                case TipoChequeoCta.EmitiaSinCtaIva:
                    campoinumfactura = "inumfactura";
                    campofecha = "dfecha";
                    campodescripcion = "sdescripcion";
                    campocta = "ctaiva";
                    etiquetacta = "Iva";
                    break;
                case TipoChequeoCta.RecibidaSinCtaIva:
                    campoinumfactura = "numfactura";
                    campofecha = "fecha";
                    campodescripcion = "concepto";
                    campocta = "ctaiva";
                    etiquetacta = "Iva";
                    break;
            }
        }
        /// <summary>
        /// MultiSelect is false, so at most one row can be selected. The DataRowView cast relies on
        /// the grid being bound to a DataTable, as CargarDatos does.
        /// </summary>
        private DataRow getFilaSeleccionada()
        {
            if (grid.SelectedRows.Count < 1) return null;
            return ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
        }
        public void exportarExcel()
        {
            Modelo.Auxiliar.ExportadorExcel.Exportar(grid, false, false, null);
        }
        /// <summary>
        /// Does nothing when no row is selected or on a received-invoice check, whose rows have no
        /// emitted invoice to open. The row must hold inumfactura, codsubusu and
        /// serie; a DBNull in either number makes Convert.ToInt32 throw.
        /// </summary>
        public void iraFactura()
        {
            DataRow fila = getFilaSeleccionada();
            if (fila != null && (tipo == TipoChequeoCta.EmitidaSinCtaHono || tipo == TipoChequeoCta.EmitiaSinCtaIva))
            {
                int inumfactura = Convert.ToInt32(fila["inumfactura"]);
                // The invoice is looked up in the panel's year, not in a year read from the row.
                int eje = ejercicio;
                int codsubusu = Convert.ToInt32(fila["codsubusu"]);
                string serie = Convert.ToString(fila["serie"]);
                IFactura factura = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, eje, inumfactura, codsubusu, serie, false);
                Comun.Facturas.frmEditarFactura form = Comun.Facturas.frmEditarFactura.CrearFormEditarFactura(contexto, ejercicio, factura, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL, true, false);
                // The handler is attached only when several edit windows may be open at once;
                // saving the invoice then hides that form.
                if (form != null && GestionVentanas.PermitirAbrirMultiplesFichas)
                {
                    form.FacturaGuardada += delegate(object s, IFactura fac)
                    {
                        form.Visible=false;
                    };
                }
                GestionVentanas.ObtenerVentanaUnica(form);
            }
        }
        /// <summary>
        /// Set by Inicializar and used by each service query and by iraFactura.
        /// </summary>
        private int ejercicio;
        private TipoChequeoCta tipo;
    }
}
