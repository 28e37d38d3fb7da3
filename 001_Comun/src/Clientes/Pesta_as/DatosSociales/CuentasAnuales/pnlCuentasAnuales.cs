using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Clientes.Pestañas.DatosSociales.CuentasAnuales
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Cuentas anuales de la sociedad (pestaña "Cuentas anuales" de los datos sociales). La clave de cada registro es línea y fecha (TieneDosPK).
    /// </summary>
    public partial class pnlCuentasAnuales : Comun.Auxiliar.MNElementList
    {
        public pnlCuentasAnuales() : base()
        {
            InitializeComponent();
        }

        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            bco = contexto;
            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;
            _codigo = icodcli;

            CrearRejilla(CrearColumnas(), @"Comun\DatosSociales\cuentasanuales", "Fecha", true);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // linea y fecha forman la clave: deben seguir en la lista aunque linea no se vea.
            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            columnas.Add(new ColumnaGridTexto("Cuentas", "cuentas", 250));
            columnas.Add(new ColumnaGridTexto("Presentado", "presentado", 100));
            return columnas;
        }

        protected override DataTable CargarDatos()
        {
            return ServicioDatosSociales.obtenerCuentas(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Altas()
        {
            using (frmModificarCuentasAnuales f = new frmModificarCuentasAnuales(_instancia, _numEmpresa, _codigo, null, null, Contrario))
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
            ServicioDatosSociales.borrarCuenta(_instancia, _numEmpresa, _codigo, getFecha().Value, getPKUno(), Contrario);
        }

        protected override void ModificarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            if (linea < 0 || !fecha.HasValue) return;
            using (frmModificarCuentasAnuales f = new frmModificarCuentasAnuales(_instancia, _numEmpresa, _codigo, getPKUno(), getFecha().Value, Contrario))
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
