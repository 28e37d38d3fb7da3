/*
 * Lists the records that ServicioDatosSociales.obtenerApoderados returns for the current client
 * and edits them through frmModificarApoderados, with loading, adding, editing, deleting and
 * attachments supplied as override hooks of MNElementList. Inicializar must run first: it stores
 * the context, instance and company number that every service call here reads, and it builds the
 * grid. A context menu on the panel copies the selected row's record into other member lists
 * through the same service.
 */
using Comun.Auxiliar;
using Comun.Clientes.Pestañas.DatosSociales.Socios;
using Controles.Auxiliar.Extensiones;
using Controles.Grid;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales.Apoderados
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlApoderados : MNElementList
    {
        public pnlApoderados() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The context is cast to ContextoCom to read its instance, so a plain ContextoUsu of
        /// another type throws InvalidCastException here.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            this.bco = contexto;
            this._instancia = ((ContextoCom)contexto).instancia;
            this._numEmpresa = contexto.numEmpresa;

            CrearRejilla(CrearColumnas(), "Comun\\DatosSociales\\apoderados", "Nombre", true);
        }

        /// <summary>
        /// The false fourth argument marks hidden columns, as the Ocultas note says. The narrow
        /// first "linea" column is also hidden. obtenerApoderado reads the "icodcli" and "linea"
        /// fields by name, so renaming those fields breaks the copy menu.
        /// </summary>
        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "apoderado", 140));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snif", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Cargo", "cargo", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Notaría", "notaria", 50));
            columnas.Add(new ColumnaGridFecha("Fecha nombramiento", "fechanombramiento"));
            columnas.Add(new Controles.Grid.ColumnaGridImagen("Adj.", "adjuntos", 35, true));



            //Ocultas
            columnas.Add(new ColumnaGridFecha("Fecha de cese", "fechacese", 75, false));
            columnas.Add(new ColumnaGridFecha("Fecha de vencimiento", "fechavence", 75, false));
            columnas.Add(new ColumnaGridFecha("Fecha de nacimiento", "fechanac", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nº seguridad social", "numSS", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado civil", "estadocivil", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Dirección", "direccion", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Duración", "duracion", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Naturaleza Poder", "naturalezaPoder", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Inscripción", "inscripcion", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Código apoderado", "icodcli", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Línea", "linea", 75, false));





            return columnas;
        }


        /// <summary>
        /// Widens the menu to fit its item texts each time before it is shown.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip st = (ContextMenuStrip)sender;
            st.AjustarAncho();
        }

        /// <summary>
        /// Builds the lookup key from the selected row's icodcli and linea, plus the stored
        /// instance and company, and fetches the full record for the copy handlers.
        /// </summary>
        private socieapo obtenerApoderado()
        {
            int icodcli = getElementoGrid<int>("icodcli");
            int linea = getElementoGrid<int>("linea");

            socieapo apo = ServicioDatosSociales.buscarApoderado(_instancia, _numEmpresa, icodcli, linea, false);
            return apo;

        }

        /// <summary>
        /// Unlike the other three copy handlers, this one passes true as the last argument. No
        /// handler reloads this grid afterwards, since the copy writes to a different list.
        /// </summary>
        private void menuCopiarFichasASocios_Click(object sender, EventArgs e)
        {
            IMiembroSociedad iMiembro = obtenerApoderado();
            ServicioDatosSociales.copiaraSocio(_instancia, _numEmpresa, iMiembro, true);
        }

        private void menuCopiarFichasAAdministradores_Click(object sender, EventArgs e)
        {
            IMiembroSociedad iMiembro = obtenerApoderado();
            ServicioDatosSociales.copiaraAdministrador(_instancia, _numEmpresa, iMiembro, false);
        }

        private void menuCopiarFichasAMiembros_Click(object sender, EventArgs e)
        {
            IMiembroSociedad iMiembro = obtenerApoderado();
            ServicioDatosSociales.copiaraMiembro(_instancia, _numEmpresa, iMiembro, false);
        }

        private void menuCopiarFichasAConsejeros_Click(object sender, EventArgs e)
        {
            IMiembroSociedad iMiembro = obtenerApoderado();
            ServicioDatosSociales.copiaraConsejero(_instancia, _numEmpresa, iMiembro, false);
        }

        /// <summary>
        /// Opens the attachment selector modally for the Apoderados type, keyed by the client code
        /// and the selected row's first primary key converted to int.
        /// </summary>
        protected override void GestionarAdjuntos(bool fAbrirAdjuntoSiSoloUno)
        {
            Seleccion.frmSeleccionarAdjunto f = new Seleccion.frmSeleccionarAdjunto(bco, Seleccion.frmSeleccionarAdjunto.Tipo.Apoderados, _codigo, -1, null, Convert.ToInt32(PrimaryKeys[PK_UNO]), -1, -1, -1, -1, null, -1, fAbrirAdjuntoSiSoloUno);
            f.ShowDialog();
        }

        /// <summary>
        /// Contrario is passed unchanged to the service, as in every other service call in this
        /// panel.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            return ServicioDatosSociales.obtenerApoderados(_instancia, _numEmpresa, _codigo, Contrario);
        }

        /// <summary>
        /// On OK, the new record's linea is stored as the first primary key before
        /// CargarTabla(true) reloads. On cancel, nothing is reloaded.
        /// </summary>
        protected override void Altas()
        {
            frmModificarApoderados f = new frmModificarApoderados(bco, _codigo, null, Contrario);

            if (f.ShowDialog() == DialogResult.OK)
            {
                PrimaryKeys[PK_UNO] = f.Elemento.linea;
                CargarTabla(true);
            }
        }

        /// <summary>
        /// Deletes by client code and the selected row's first key. No confirmation is asked here.
        /// </summary>
        protected override void EliminarElemento()
        {
            ServicioDatosSociales.borrarApoderado(_instancia, _numEmpresa, _codigo, getPKUno(), Contrario);
        }

        /// <summary>
        /// Differs from Altas only in passing getPKUno() instead of null to the form, and in
        /// leaving PrimaryKeys untouched after OK.
        /// </summary>
        protected override void ModificarElemento()
        {
            frmModificarApoderados f = new frmModificarApoderados(bco, _codigo, getPKUno(), Contrario);

            if (f.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }
    }
}
