using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Clientes.Pestañas.DatosSociales.Retenciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Retenciones de la sociedad (pestaña "Retenciones" de los datos sociales). La clave de cada registro es línea y fecha (TieneDosPK).
    /// </summary>
    public partial class pnlRetenciones : Comun.Auxiliar.MNElementList
    {
        public pnlRetenciones() : base()
        {
            InitializeComponent();
        }

        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            bco = contexto;
            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;
            _codigo = icodcli;

            CrearRejilla(CrearColumnas(), @"Comun\DatosSociales\retenciones", "Fecha", true);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // linea y fecha forman la clave: deben seguir en la lista aunque linea no se vea.
            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 300));
            return columnas;
        }

        protected override DataTable CargarDatos()
        {
            return ServicioDatosSociales.obtenerRetenciones(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Altas()
        {
            using (frmModificarRetenciones f = new frmModificarRetenciones(_instancia, _numEmpresa, _codigo, null, null, Contrario))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    PrimaryKeys[PK_UNO] = f.Elemento.linea;
                    PrimaryKeys[PK_DOS] = f.Elemento.fecha;
                    CargarTabla(true);
                }
            }
        }

        protected override void EliminarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            if (linea < 0 || !fecha.HasValue) return;
            ServicioDatosSociales.borrarRetencion(_instancia, _numEmpresa, _codigo, getFecha().Value, getPKUno(), Contrario);
        }

        protected override void ModificarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            if (linea < 0 || !fecha.HasValue) return;
            using (frmModificarRetenciones f = new frmModificarRetenciones(_instancia, _numEmpresa, _codigo, getPKUno(), getFecha().Value, Contrario))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    PrimaryKeys[PK_DOS] = f.Elemento.fecha;
                    CargarTabla(true);
                }
            }
        }
    }
}
