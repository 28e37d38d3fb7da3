/*
 * A grid panel, built on MNElementList, lists one client's medical prescriptions and lets the user
 * add, edit, delete and print them. Inicializar must run first: it stores the context, instance,
 * company number and client code that CargarDatos and every action read, and then builds the grid
 * columns. Adding and editing open a frmEditarReceta dialog and reload the table only when it
 * returns OK. Deleting removes the prescription's attachments before the prescription itself.
 * Printing asks for a Word template and fills it with the selected prescription's id.
 */
using Comun.Auxiliar;
using Comun.RecetasMedicas;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.PlantillasWord.Auxiliar;
using Modelo.Servicios.ServicioClientes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using XtraTabWithButtons;

namespace Comun.Clientes.Pestañas
{
    public class pnlPestañaRecetas : MNElementList
    {
        private System.ComponentModel.IContainer components = null;

        public pnlPestañaRecetas()
        {
            InitializeComponent();
            MostrarBotonImprimir = true;
        }

        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int icodcli)
        {
            this.bco = contexto;
            this._instancia = contexto.instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._codigo = icodcli;

            // PK_UNO names the key column "id", which IdSeleccionado reads and Altas writes into
            // PrimaryKeys.
            PK_UNO = "id";
            // CrearColumnas reads _instancia for one header, so the context must be stored above
            // before this call.
            CrearRejilla(CrearColumnas(), "Comun\\Clientes\\RecetasMedicas", mainName: "denominacion");
        }

        List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> cols = new List<IColumnaGrid>();
            // The hidden id column carries the primary key that the getElementoGrid calls read.
            cols.Add(new ColumnaGridTexto("", "id", 5, visible: false));
            cols.Add(new ColumnaGridTexto("Número", "numero", 20));
            cols.Add(new ColumnaGridTexto("Núm. Lote", "numerolote", 20));
            cols.Add(new ColumnaGridTexto("Número Receta", "numReceta", 20));
            cols.Add(new ColumnaGridTexto("Denominación del Medicamento", "denominacion", 50));
            cols.Add(new ColumnaGridTexto("Diagnóstico", "diagnostico", 75));
            cols.Add(new ColumnaGridFecha("Fecha de Prescripción", "fechaprescripcion"));
            cols.Add(new ColumnaGridTexto("Dosificación y Forma", "dosificacion", 50));
            cols.Add(new ColumnaGridTexto("Vía o Forma de Administrar", "via", 50));
            cols.Add(new ColumnaGridFecha("Duración del Tratamiento", "duracion"));
            cols.Add(new ColumnaGridTexto("Núm. Envases / Unidades", "unidades", 50));
            // This header comes from the instance's label configuration (cliUsuario) rather than
            // fixed text.
            cols.Add(new ColumnaGridTexto(Modelo.Configuracion.EtiquetasIni.GetInstance(_instancia, false).cliUsuario, "nombre", 50));
            return cols;
        }

        protected override DataTable CargarDatos()
        {
            // Rows are fetched for the client code stored by Inicializar.
            return Modelo.Factorias.Servicios.ServicioRecetasMedicas.obtenerRecetasMedicasCliente(_instancia, _numEmpresa, _codigo);
        }

        protected override void Altas()
        {
            using (frmEditarReceta frmr = new frmEditarReceta(_codigo))
            {
                if (frmr.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's idReceta is put into PrimaryKeys under PK_UNO before the
                    // reload, so the base list holds the new record's key when it refreshes.
                    PrimaryKeys[PK_UNO] = frmr.idReceta;
                    CargarTabla(true);
                }
            }
        }

        int IdSeleccionado()
        {
            // Returns -1 when no row yields an id, and Imprimir treats any value below 1 as no
            // selection.
            int itemSel = this.getElementoGrid<int>(PK_UNO, -1);
            return itemSel;
        }

        protected override void EliminarElemento()
        {
            // The attachments of the selected prescription are deleted before the prescription
            // itself. Each call reads the selected row's id from the grid again.
            Modelo.Factorias.Servicios.ServicioAdjuntos.eliminarAdjuntosDeRecetas(_instancia, _numEmpresa, this.getElementoGrid<int>("id", -1));
            Modelo.Factorias.Servicios.ServicioRecetasMedicas.eliminarRecetasmedicas(_instancia, _numEmpresa, this.getElementoGrid<int>("id", -1), false);
            CargarTabla(true);
        }

        protected override void ModificarElemento()
        {
            using (Comun.RecetasMedicas.frmEditarReceta frmr = new Comun.RecetasMedicas.frmEditarReceta(_codigo))
            {
                // The dialog receives the selected id before it is shown. With no row selected it
                // gets -1.
                frmr.idReceta = this.getElementoGrid<int>("id", -1);
                if (frmr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    CargarTabla(true);
            }
        }

        protected override void Imprimir()
        {
            int idSel = IdSeleccionado();
            // Ids below 1, including the -1 returned for no selection, end printing before any
            // dialog opens.
            if (idSel < 1)
                return;

            // Templates offered are those for a normal client's type.
            Modelo.Plantillas.tipoPlantilla tipoDoc = Modelo.Factorias.Servicios.ServicioPlantillas.GetTipoplantillaFromTipocliente(ServicioClientes.tipoCliente.Cliente);
            Modelo.Plantillas.tipoPlantillaPredef tipoPredef = Modelo.Plantillas.tipoPlantillaPredef.Ninguno;
            // The picker only offers templates whose type matches that one description. The
            // remaining arguments (false, 0, Ninguno) are passed unchanged.
            PantillasWord.frmSelecPlantilla frmSelPlantilla = new PantillasWord.frmSelecPlantilla(_instancia, _numEmpresa, new string[] { tipoDoc.ToDescription() }, false, 0,
                                                                                                   tipoPredef);
            if (frmSelPlantilla.ShowDialog() != DialogResult.OK)
                return;

            int idPlantilla = frmSelPlantilla.SelectedId(true);
            string fichero = frmSelPlantilla.SelectedFile();
            // A -1 from SelectedId means no template was chosen, so nothing is printed even after
            // OK.
            if (idPlantilla == -1)
                return;

            // The chosen file is printed as a Recetas template for client _codigo and prescription
            // idSel, with the Recetas attachment type.
            Comun.PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(bco,
                                                                        fichero,
                                                                        idPlantilla,
                                                                        Modelo.Plantillas.tipoPlantilla.Recetas,
                                                                        _codigo,
                                                                        idSel,
                                                                        Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Recetas);
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only
            // base.Dispose does work.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Size = new System.Drawing.Size(1493, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 603);
            this.pnlBottomExtra.Size = new System.Drawing.Size(1493, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 535);
            this.pnlIndicadores.Size = new System.Drawing.Size(1394, 30);
            // 
            // pnlPestañaRecetas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pnlPestañaRecetas";
            this.Size = new System.Drawing.Size(1499, 606);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
