/*
 * Lists a client's rental contracts in a grid built on MNElementList, and opens
 * frmModificarAlquileres to add or edit them. Inicializar must run first. It stores the context,
 * instance, company number and client code that CargarDatos, the form and the delete call all
 * reuse, then builds the columns and the grid. Each row is identified by a two-part key, linea
 * plus the contract fecha, which matches the two-key type the designer assigns.
 */
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System;
using Controles.IxraLix;
using Controles.Grid;
using Modelo;
using Modelo.Contexto;

namespace Comun.Clientes.Pestañas.DatosFiscales.Alquileres
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlAlquileres : Comun.Auxiliar.MNElementList
    {
        public pnlAlquileres() : base()
        {
            InitializeComponent();
        }

        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            bco = contexto;
            // The cast throws if the context passed in is not a ContextoCom.
            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;
            _codigo = icodcli;

            // The column list is built before CrearRejilla because the grid is created from it.
            List<IColumnaGrid> vcolumnas = CrearColumnas();
            CrearRejilla(vcolumnas, @"Comun\DatosFiscales\alquileres", "Fecha", true, DataGridViewAutoSizeColumnsMode.None);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> vcolumnas = new List<IColumnaGrid>();

            // The untitled linea column and the fecha column carry the key values that the edit
            // and delete handlers read back with getElementoGrid.
            vcolumnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            vcolumnas.Add(new ColumnaGridFecha("Fecha contrato", "fecha"));
            vcolumnas.Add(new ColumnaGridTexto("Nombre administrador", "nomadm", 125));
            vcolumnas.Add(new ColumnaGridTexto("Teléfono administrador", "tlfadm", 50));
            vcolumnas.Add(new ColumnaGridCheckBox("Retención", "retencion", 70, true));
            vcolumnas.Add(new ColumnaGridTexto("Duración contrato", "duracion", 75));
            vcolumnas.Add(new ColumnaGridNumero("Fianza", "fianza", 25, true));
            vcolumnas.Add(new ColumnaGridTexto("Local", "dirLocal", 125));
            vcolumnas.Add(new ColumnaGridNumero("Importe", "importe", 25, false));
            vcolumnas.Add(new ColumnaGridTexto("Referencia catastral", "refCatastral", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Teléfono local", "telefonolocal", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Superficie", "superficie", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Dirección", "direccion", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Provincia", "provincia", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Código postal", "codpostal", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Correo electrónico propietario", "emailprop", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Teléfono propietario", "telefonoProp", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Correo electrónico administrador", "emailAdmin", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("NIF/CIF administrador", "dniAdmin", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("Nombre propietario", "nomdue", 75, false));
            vcolumnas.Add(new ColumnaGridTexto("NIF/CIF propietario", "dnidue", 75, false));

            return vcolumnas;
        }

        protected override DataTable CargarDatos()
        {
            return ServicioDatosFiscales.obtenerAlquileres(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Altas()
        {
            // Passing null for both key values opens the form empty, ready for a new contract.
            using (frmModificarAlquileres vform = new frmModificarAlquileres(_instancia, _numEmpresa, _codigo, null, null, Contrario))
            {
                if (vform.ShowDialog() == DialogResult.OK)
                {
                    // The new contract's linea and fecha are stored as the current key before the
                    // table is reloaded.
                    PrimaryKeys[PK_UNO] = vform.Elemento.linea;
                    PrimaryKeys[PK_DOS] = vform.Elemento.fecha;

                    CargarTabla(true);
                }
            }
        }

        protected override void EliminarElemento()
        {
            // A result of -1 or a null date means no usable row is selected, and the method
            // returns without deleting anything.
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            
            if (linea < 0 || !fecha.HasValue)
            {
                return;
            }
            // The guard checks the grid cells, but the delete takes its key from getFecha and
            // getPKUno. This method does not reload the table itself.
            ServicioDatosFiscales.borrarAlquiler(_instancia, _numEmpresa, _codigo, getFecha().Value, getPKUno(), Contrario);
        }

        protected override void ModificarElemento()
        {
            // This is the same guard as in EliminarElemento: no form opens unless the selected row
            // carries both key values.
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);

            if (linea < 0 || !fecha.HasValue)
            {
                return;
            }

            using (frmModificarAlquileres vform = new frmModificarAlquileres(_instancia, _numEmpresa, _codigo, getPKUno(), getFecha().Value, Contrario))
            {
                // The table is reloaded only when the form closes with OK. Cancelling leaves the
                // grid unchanged.
                if (vform.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }
    }
}
