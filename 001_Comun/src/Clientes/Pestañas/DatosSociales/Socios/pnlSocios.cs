/*
 * Lists the partners (socios) of one client in a grid, with add, edit and delete, and a context
 * menu that copies the selected partner to the administrator, member, board member or attorney
 * lists. Inicializar must run first: it stores the context, the instance, the company and the
 * client code, and builds the grid. The overridden hooks then load rows, add and edit through
 * frmModificarSocio, delete, and open attachments. Each of these uses the panel's Contrario flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Clientes.Pestañas.DatosSociales.Socios;
using Comun.Seleccion;
using Controles.Auxiliar;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Comun.Auxiliar;

namespace Comun.Clientes.Pestañas.DatosSociales.Socios {
    using static Modelo.Factorias.Servicios;
    public partial class pnlSocios : MNElementList {
        public pnlSocios() {
            InitializeComponent();
        }

        public void Inicializar(ContextoUsu contexto, int icodcli) {
            // bco keeps the context for later use by the attachments dialog.
            bco = contexto;

            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;

            _codigo = icodcli;

            // The grid is built from CrearColumnas. Its column keys must match the field names in
            // the table that CargarDatos returns.
            CrearRejilla(CrearColumnas(), "Comun\\DatosSociales\\socios", "Nombre", true, DataGridViewAutoSizeColumnsMode.None);
        }

        private List<IColumnaGrid> CrearColumnas() {
            List<IColumnaGrid> listaCol = new List<IColumnaGrid>();

            // Las columnas con encabezado vacío es que no se visualizan
            listaCol.Add(new ColumnaGridTexto("", "id", 5, false));
            // Hidden, but needed: obtenerSocio reads the linea from this column to find the
            // selected partner.
            listaCol.Add(new ColumnaGridTexto("", "linea", 5, false));

            listaCol.Add(new ColumnaGridTexto("Nombre", "socio", 140));
            listaCol.Add(new ColumnaGridTexto("NIF/CIF", "nifsoc", 75));
            listaCol.Add(new ColumnaGridNumero("Nº acciones/participaciones", "acciones", 50, true));
            listaCol.Add(new ColumnaGridNumero("Valor de participaciones", "valorpartic", 50, true));
            listaCol.Add(new ColumnaGridPorcentaje("% Capital", "porcapitalcalc", 75, true));

            listaCol.Add(new ColumnaGridImagen("Adj.", "adjuntos", 35, true, null));

            listaCol.Add(new ColumnaGridTexto("Dirección", "domiciliosoc", 75, false));
            listaCol.Add(new ColumnaGridFecha("Fecha de nacimiento", "fechanacsoc", 75, false));
            listaCol.Add(new ColumnaGridTexto("Nº seguridad social", "sssoc", 75, false));
            listaCol.Add(new ColumnaGridTexto("Estado civil", "estadocivil", 75, false));
            // The copy menu reads the client code from this hidden column, not from _codigo.
            listaCol.Add(new ColumnaGridTexto("Código cliente", "icodcli", 75, false));

            return listaCol;
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            var cms = (ContextMenuStrip)sender;
            // Widens the menu to fit its items each time it opens.
            Controles.Auxiliar.Extensiones.ContextMenuStripExt.AjustarAncho(cms);
        }

        private sociesoc obtenerSocio() {
            // Both values default to -1 when the grid has no current value. The lookup then runs
            // with -1 as client code and line.
            int icodcli = getElementoGrid<int>("icodcli", -1);
            int linea = getElementoGrid<int>("linea", -1);

            // The last argument is false here, not the panel's Contrario.
            var socio = ServicioDatosSociales.buscarSocio(_instancia, _numEmpresa, icodcli, linea, false);
            return socio;
        }

        private void menuCopiarFichasAApoderados_Click(object sender, EventArgs e) {
            var socio = obtenerSocio();
            // Each copy handler fetches the selected partner again, then hands that entity to the
            // matching copy service with true as the last argument.
            ServicioDatosSociales.copiaraApoderado(_instancia, _numEmpresa, socio, true);
        }

        private void menuCopiarFichasAAdministradores_Click(object sender, EventArgs e) {
            var socio = obtenerSocio();
            ServicioDatosSociales.copiaraAdministrador(_instancia, _numEmpresa, socio, true);
        }

        private void menuCopiarFichasAMiembros_Click(object sender, EventArgs e) {
            var socio = obtenerSocio();
            ServicioDatosSociales.copiaraMiembro(_instancia, _numEmpresa, socio, true);
        }

        private void menuCopiarFichasAConsejeros_Click(object sender, EventArgs e) {
            var socio = obtenerSocio();
            ServicioDatosSociales.copiaraConsejero(_instancia, _numEmpresa, socio, true);
        }

        protected override void GestionarAdjuntos(bool fAbrirAdjuntoSiSoloUno) {
            // Opens the partner attachments for the client and the selected row's first primary
            // key. The flag lets the dialog open the attachment directly when there is only one.
            var dialog = new frmSeleccionarAdjunto(bco, frmSeleccionarAdjunto.Tipo.Socios, _codigo, -1, null, Convert.ToInt32(PrimaryKeys[PK_UNO]), -1, -1, -1, -1, null, -1, fAbrirAdjuntoSiSoloUno);
            dialog.ShowDialog();
        }

        protected override DataTable CargarDatos() {
            return ServicioDatosSociales.obtenerSocios(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Altas() {
            // A null linea makes the dialog create a new partner.
            var dialog = new frmModificarSocio(_instancia, _numEmpresa, _codigo, null, Contrario);
            if (dialog.ShowDialog() == DialogResult.OK) {
                // The new linea is stored as the current key before the reload.
                PrimaryKeys[PK_UNO] = dialog.Elemento.linea;
                CargarTabla(true);
            }
        }

        protected override void EliminarElemento() {
            // getPKUno supplies the line of the selected row. The client code comes from the
            // panel, not from the grid.
            ServicioDatosSociales.borrarSocio(_instancia, _numEmpresa, _codigo, getPKUno(), Contrario);
        }

        protected override void ModificarElemento() {
            var dialog = new frmModificarSocio(_instancia, _numEmpresa, _codigo, getPKUno(), Contrario);
            if (dialog.ShowDialog() == DialogResult.OK) {
                CargarTabla(true);
            }
        }
    }
}
