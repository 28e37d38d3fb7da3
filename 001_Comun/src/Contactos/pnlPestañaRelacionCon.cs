/*
 * Shows the entities related to one contact in a grid and opens the matching edit form when a row
 * is double-clicked. CargarDatos must run first: it stores the context and contact code, adds the
 * grid columns once, then loads the rows from ServicioContactos. Types coded as "persoN" are
 * swapped for a display label from EtiquetasIni while loading. IrAFicha later compares that label,
 * or a fixed type name, to choose which form to open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Servicios.ServicioFicheros;
using Modelo.Entidades;
using Modelo.Contexto;

namespace Comun.Contactos
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaRelacionCon : UserControl
    {
        /// <summary>
        /// Stays null until CargarDatos runs, so the properties below fail if they are read
        /// earlier; instancia also needs the context to be a ContextoCom for its cast to succeed.
        /// </summary>
        private ContextoUsu contexto;
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Contact code passed to ServicioContactos to fetch this contact's relations.
        /// </summary>
        private int icod;
        /// <summary>
        /// Keeps the columns from being added a second time when CargarDatos is called again.
        /// </summary>
        private bool rejillaInicializada = false;
        /// <summary>
        /// Cached result; while it is non-null, CargarTabla(false) reuses it instead of querying
        /// again.
        /// </summary>
        private DataTable tabla;

        public pnlPestañaRelacionCon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A later call updates contexto and icod, but CargarTabla(false) keeps whatever table was
        /// already loaded.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icod)
        {
            this.contexto = contexto;
            this.icod = icod;
            this.CrearRejilla();
            this.CargarTabla(false);
        }

        private void CrearRejilla()
        {
            if (rejillaInicializada) { return; }

            // Replaces the key set in the designer with one specific to this grid.
            gridRelacionCon.ClaveRegistro = @"Comun\EditarContacto\gridRelacionCon";
            gridRelacionCon.ReadOnly = false;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo", "tipo", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 250));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF/CIF", "nif", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 1", "telefono", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Fax", "fax", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Correo electrónico", "email", 75));
            // Holds the record number that IrAFicha converts to an int, so it must stay named
            // id_entidad.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "id_entidad", 50, false));
            this.gridRelacionCon.añadirColumnas(columnas);

            gridRelacionCon.NombreColumnaPrincipal = "nombre";
            gridRelacionCon.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;

        }

        private void CargarTabla(bool forzarRecarga)
        {
            // Skips the query when a table is cached and no reload is forced.
            if (tabla != null && forzarRecarga == false) { return; }
            tabla = ServicioContactos.ObtenerRelacionesDelContacto(instancia, numEmpresa, icod);
            gridRelacionCon.DataSource = tabla;
            // Example: tipo "perso3" gives Substring(5) = "3" and n = 3, so the cell shows
            // TituloFormPerX[3]. "perso0", "perso11" or "personal" fail the checks and keep their
            // raw text.
            for (int i = 0; i < gridRelacionCon.Rows.Count; i++)
            {
                DataGridViewRow fila = gridRelacionCon.Rows[i];
                string tipo = (string)fila.Cells["tipo"].Value;
                int n;
                if (tipo.StartsWith("perso") &&
                    int.TryParse(tipo.Substring(5), out n) && n > 0 && n <= 10)
                {
                    gridRelacionCon["tipo", i].Value = AppContext.AppContext.EtiquetasIni.TituloFormPerX[n];
                }
            }
        }

        private void IrAFicha()
        {
            // MultiSelect is off and whole rows are selected, so the first selected row is the one
            // the user picked; its type cell holds the label shown, not the raw code.
            int numReferencia = Convert.ToInt32(gridRelacionCon.SelectedRows[0].Cells["id_entidad"].Value);
            string tipoEntidad = (string)gridRelacionCon.SelectedRows[0].Cells["tipo"].Value;

            // An empty type or a record number below 1 opens nothing.
            if (string.IsNullOrEmpty(tipoEntidad) || numReferencia < 1)
            {
                return;
            }
            else if (tipoEntidad.Equals(AppContext.AppContext.EtiquetasIni.TituloFormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.personalGenerica)]))
            {
                // A match here means CargarTabla wrote the perso label that belongs to the generic
                // personal file type, so the row opens the jurídico form for personalGenerica.
                Comun.Juridico.frmEditarJuridico f = new Comun.Juridico.frmEditarJuridico(
                                                    contexto, ServicioFicheros.TipoFichero.personalGenerica, numReferencia, null);
                f.Show();
            }
            else
            {
                // The remaining rows carry fixed type names; any name not listed falls to default
                // and opens nothing.
                switch (tipoEntidad)
                {
                    case "Cliente":
                    case "Trabajador":
                    case "Potencial":
                    case "Tercero":
                        // These four types share the client form, which goes through
                        // AbrirVentanaUnica; each other branch below creates a new form and calls
                        // Show on it directly.
                        Comun.Clientes.frmEditarCliente fClientes = Comun.Clientes.frmEditarCliente.CrearFormularioEditarCliente(
                                                                                                            contexto, numReferencia);
                        Comun.Clientes.Auxiliar.GestionVentanas.AbrirVentanaUnica(fClientes, false);

                        break;

                    case "Abogado":
                        Comun.Juridico.frmEditarJuridico fAbogados = new Comun.Juridico.frmEditarJuridico(
                                                            contexto, ServicioFicheros.TipoFichero.Abogados, numReferencia, null);
                        fAbogados.Show();
                        break;

                    case "Contrario":
                        Comun.Juridico.frmEditarJuridico fContrarios = new Comun.Juridico.frmEditarJuridico(
                                                            contexto, ServicioFicheros.TipoFichero.Contrarios, numReferencia, null);
                        fContrarios.Show();
                        break;

                    case "Colaborador":
                        Comun.Juridico.frmEditarJuridico fColaboradores = new Comun.Juridico.frmEditarJuridico(
                                                            contexto, ServicioFicheros.TipoFichero.Colaboradores, numReferencia, null);
                        fColaboradores.Show();
                        break;

                    case "Procurador":
                        Comun.Juridico.frmEditarJuridico fProcuradores = new Comun.Juridico.frmEditarJuridico(
                                                            contexto, ServicioFicheros.TipoFichero.Procuradores, numReferencia, null);
                        fProcuradores.Show();
                        break;

                    case "Organismo":
                        Comun.Juridico.frmEditarJuridico fOrganismos = new Comun.Juridico.frmEditarJuridico(
                                                            contexto, ServicioFicheros.TipoFichero.Organismo, numReferencia, null);
                        fOrganismos.Show();
                        break;

                    case "Juzgado":
                        Comun.Juridico.frmEditarJuridico fJuzgados = new Comun.Juridico.frmEditarJuridico(
                                                            contexto, ServicioFicheros.TipoFichero.Juzgados, numReferencia, null);
                        fJuzgados.Show();
                        break;

                    default:
                        break;
                }
            }
        }

        #region Tooltip de la rejilla
        private void gridRelacionCon_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Header cells report RowIndex -1 and get no tooltip.
            if (e.RowIndex < 0)
            {
                return;
            }
            e.ToolTipText = @"Doble clic para ir a la ficha";
        }

        /// <summary>
        /// Wired to CellDoubleClick in the designer; it ignores the event arguments and acts on the
        /// grid's current selection.
        /// </summary>
        public void gridRelacionCon_CellDoubleClick(object sender, EventArgs e)
        {
            this.IrAFicha();
        }
        #endregion

    }
}
