/*
 * Shows the predefined payment options of one case type in a grid and lets the user add, edit and
 * delete them. Inicializar stores the instance, company and case type and builds the grid only on
 * its first call. CargarDatos reads those three fields on every load, so Inicializar has to run
 * before the first load. Adding and editing go through a modal dialog, and the id of the saved
 * option is written into PrimaryKeys under PK_UNO. Deleting calls the service directly with the id
 * of the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.Auxiliar;
using Comun.Auxiliar;
using Controles.IxraLix;

namespace Comun.Expedientes.Pestañas.Predefinidos
{
    using static Modelo.Factorias.Servicios;
    public class pnlModalidadesCobroExp : MNElementList
    {
        /// <summary>
        /// Case type whose options are listed. Inicializar sets it, and both the service query and
        /// the edit dialog receive it.
        /// </summary>
        private int _codigoTipoExp;
        /// <summary>
        /// Set to true by CrearColumnas; Inicializar reads it to skip building the grid again.
        /// </summary>
        private bool _rejillaInicializada = false;
        private IContainer components = null;

        public pnlModalidadesCobroExp()
        {
            InitializeComponent();
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            // Maps each stored periodicity value to its enum name, so the Frecuencia column shows
            // the name instead of the number.
            Dictionary<object, string> dicPerio = new Dictionary<object, string>();

            // Keys are boxed short values, so a periodicity stored as another numeric type will
            // not match them. Enum members sharing one value would make Add throw.
            foreach (Modelo.Entidades.expModalidadesCobro.PeriodicidadesCobros val in Enum.GetValues(typeof(Modelo.Entidades.expModalidadesCobro.PeriodicidadesCobros)))
                dicPerio.Add(((short)val), val.ToString());

            List<IColumnaGrid> grid = new List<IColumnaGrid>()
            {
                new ColumnaGridTexto("Descripción", "nombre", 100),
                new ColumnaGridTexto("Frecuencia", "periodicidad", 100,dicPerio),
                new ColumnaGridMoneda("Importe", "importe", 100),
                new ColumnaGridTexto("", "id",2,false),
            };

            // Must match the "id" column name used by getElementoGrid and CrearRejilla.
            PK_UNO = "id";

            _rejillaInicializada = true;

            return grid;
        }

        public void Inicializar(string instancia, int numEmpresa, int tipoExp)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _codigoTipoExp = tipoExp;

            // Repeat calls still update company, instance and case type for later loads, but the
            // grid is built only once.
            if (_rejillaInicializada)
                return;

            CrearRejilla(CrearColumnas(), "Comun\\ExpedientesPredefinidos\\ModalidadCobros", "id", true);
        }

        protected override DataTable CargarDatos()
        {
            return ServicioExpedientes.ObtenerModalidadesCobroExpedientePredef(_instancia, _numEmpresa, _codigoTipoExp);
        }

        protected override void Altas()
        {
            // A null id opens the dialog to create a new option.
            Formularios.frmEditarModalidadesCobroExp formul = new Formularios.frmEditarModalidadesCobroExp(_instancia,_numEmpresa,null,_codigoTipoExp);
            if (formul.ShowDialog() == DialogResult.OK)
            {
                // The new option's key is stored before the table is reloaded.
                PrimaryKeys[PK_UNO] = formul.Modalidad.id;
                CargarTabla(true);
            }
        }
        protected override void EliminarElemento()
        {
            // Reads the id of the selected row; the service deletes by instance, company and that
            // id.
            int id = getElementoGrid<int>("id");
            ServicioExpedientes.EliminarExpmodalidadescobro(_instancia, _numEmpresa, id);
        }

        protected override void ModificarElemento()
        {
            int id = getElementoGrid<int>("id");
            // Passing the existing id opens the same dialog in edit mode for that option.
            Formularios.frmEditarModalidadesCobroExp formul = new Formularios.frmEditarModalidadesCobroExp(_instancia, _numEmpresa, id, _codigoTipoExp);
            if (formul.ShowDialog() == DialogResult.OK)
            {
                PrimaryKeys[PK_UNO] = formul.Modalidad.id;
            }
        }

        protected override void Dispose(bool disposing)
        {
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
            this.pnlTopExtra.Size = new Size(679, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new Point(3, 278);
            this.pnlBottomExtra.Size = new Size(679, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new Point(0, 210);
            this.pnlIndicadores.Size = new Size(560, 30);
            // 
            // pnlModalidadesCobroExp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.elementoEliminar = "Modalidad Cobro";
            this.Name = "pnlModalidadesCobroExp";
            this.Size = new Size(685, 281);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
