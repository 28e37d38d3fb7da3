/*
 * Grid panel listing the society members of one client, built on MNElementList. Inicializar stores
 * the context, the instance, the company number and the client code, then builds the grid, whose
 * rows come from obtenerMiembros through the CargarDatos override. Adding and editing open
 * frmModificarMiembros and reload the grid when it returns OK; deleting calls borrarMiembro with
 * the selected primary key. The "Copiar a" context menu looks up the selected row's member and
 * passes it to one of the service's copy methods: socios, administradores, apoderados or
 * consejeros.
 */
using Controles.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Controles.Grid;
using Modelo;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales.Miembros
{
    public partial class pnlMiembros : Comun.Auxiliar.MNElementList
    {
        public pnlMiembros()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Call this before the grid is used. Every service call below relies on the _instancia,
        /// _numEmpresa and _codigo values set here, and the cast requires a ContextoCom.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int icodcli)
        {
            this.bco = contexto;
            this._instancia = ((Modelo.Contexto.ContextoCom)contexto).instancia;
            this._numEmpresa = contexto.numEmpresa;
            _codigo = icodcli;

            CrearRejilla(CrearColumnas(), "Comun\\DatosSociales\\miembros", "Nombre", true, DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// obtenerMiembro reads the icodcli and linea columns back by these field names, so
        /// renaming them here breaks the lookup used by the copy menu.
        /// </summary>
        private List<Controles.Grid.IColumnaGrid> CrearColumnas()
        {
            List<Controles.Grid.IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));

            columnas.Add(new ColumnaGridTexto("Nombre", "miembros", 140));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snif", 75));
            columnas.Add(new ColumnaGridTexto("Cargo", "cargo", 50));
            columnas.Add(new ColumnaGridTexto("Notaría", "notaria", 50));
            columnas.Add(new ColumnaGridFecha("Fecha nombramiento", "fechanombramiento"));
            columnas.Add(new ColumnaGridImagen("Adj.", "adjuntos", 35, true));
            columnas.Add(new ColumnaGridFecha("Fecha de cese", "fechacese", 75, false));
            columnas.Add(new ColumnaGridFecha("Fecha de vencimiento", "fechavence", 75, false));
            columnas.Add(new ColumnaGridFecha("Fecha de nacimiento", "fechanac", 75, false));
            columnas.Add(new ColumnaGridTexto("Nº seguridad social", "numSS", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado civil", "estadocivil", 75, false));
            columnas.Add(new ColumnaGridTexto("Dirección", "direccion", 75, false));
            columnas.Add(new ColumnaGridTexto("Duración", "duracion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código miembro", "icodcli", 75, false));
            columnas.Add(new ColumnaGridTexto("Línea", "linea", 75, false));
            return columnas;
        }

        /// <summary>
        /// Adjusts the menu width through the AjustarAncho extension just before it is shown.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            menu.AjustarAncho();
        }


        /// <summary>
        /// Identifies the selected member by the icodcli and linea cells of the current grid row,
        /// with -1 given as the fallback for both, and fetches the full record from the service.
        /// </summary>
        private sociemie obtenerMiembro()
        {
            int icodmiem = getElementoGrid<int>("icodcli", -1);
            int linea = getElementoGrid<int>("linea", -1);

            sociemie miembro = Modelo.Factorias.Servicios.ServicioDatosSociales.
                buscarMiembro(_instancia, _numEmpresa, icodmiem, linea, false);
            return miembro;

        }

        private void menuCopiarFichasASocios_Click(object sender, EventArgs e)
        {
           
            IMiembroSociedad miembro = obtenerMiembro();

            Modelo.Factorias.Servicios.ServicioDatosSociales.
                copiaraSocio(_instancia, _numEmpresa, miembro, true);

        }

        private void menuCopiarFichasAAdministradores_Click(object sender, EventArgs e)
        {
            IMiembroSociedad miembro =  obtenerMiembro();
            Modelo.Factorias.Servicios.ServicioDatosSociales.
                copiaraAdministrador(_instancia, _numEmpresa, miembro);
        }

        private void menuCopiarFichasAApoderados_Click(object sender, EventArgs e)
        {
            IMiembroSociedad miembro = obtenerMiembro();

            Modelo.Factorias.Servicios.ServicioDatosSociales.
                copiaraApoderado(_instancia, _numEmpresa, miembro);
        }

        private void menuCopiarFichasAConsejeros_Click(object sender, EventArgs e)
        {
            IMiembroSociedad miembro = obtenerMiembro();

            Modelo.Factorias.Servicios.ServicioDatosSociales.
                copiaraConsejero(_instancia, _numEmpresa, miembro);
        }


        /// <summary>
        /// Opens the attachment selector for the MiembrosConsejo type, passing the client code and
        /// the selected row's primary key converted to int. The flag is passed through unchanged.
        /// </summary>
        protected override void GestionarAdjuntos(bool fAbrirAdjuntoSiSoloUno)
        {
            Seleccion.frmSeleccionarAdjunto fHco = new Seleccion.frmSeleccionarAdjunto(
                                    bco
                                    , Seleccion.frmSeleccionarAdjunto.Tipo.MiembrosConsejo
                                    , _codigo
                                    , -1
                                    , null
                                    , Convert.ToInt32(PrimaryKeys[PK_UNO])
                                    , -1, -1, -1, -1, null, -1,
                                    fAbrirAdjuntoSiSoloUno);
            fHco.ShowDialog();
        }

        /// <summary>
        /// Called by the base list to fill the grid. It uses the same Contrario flag that is passed
        /// to the edit form and to the delete call.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            return Modelo.Factorias.Servicios.ServicioDatosSociales.obtenerMiembros(_instancia,
                       _numEmpresa, _codigo, Contrario);
        }

        /// <summary>
        /// A null line makes frmModificarMiembros create a new record.
        /// </summary>
        protected override void Altas()
        {
            frmModificarMiembros frm = new frmModificarMiembros(bco, _codigo, null, Contrario);

            DialogResult res = frm.ShowDialog();
            // Setting the primary key to the new record's linea before reloading lets the base
            // list find that row again.
            if(res ==  DialogResult.OK)
            {
                //Asignamos la clave primaria para que lo localice bien.
                PrimaryKeys[PK_UNO] = frm.Elemento.linea;
                CargarTabla(true);
            }

        }

        /// <summary>
        /// Deletes the member whose line is the selected row's primary key, within client _codigo.
        /// </summary>
        protected override void EliminarElemento()
        {
            Modelo.Factorias.Servicios.ServicioDatosSociales.borrarMiembro(
                _instancia, _numEmpresa,
                _codigo, getPKUno(), this.Contrario);
        }

        protected override void ModificarElemento()
        {
            frmModificarMiembros frm = new frmModificarMiembros(bco, _codigo, getPKUno(), Contrario);

            DialogResult res = frm.ShowDialog();
            // The grid reloads only after OK, so a cancelled edit leaves the displayed rows
            // unchanged.
            if(res == DialogResult.OK)
            {
                CargarTabla(true);
            }

        }
    }
}
