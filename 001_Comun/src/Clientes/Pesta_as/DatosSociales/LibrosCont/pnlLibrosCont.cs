using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Clientes.Pestañas.DatosSociales.LibrosCont
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Libros de contabilidad de la sociedad (pestaña "Libros contables" de los datos sociales).
    /// La clave de cada libro es línea y fecha (TieneDosPK), como en los alquileres de los datos fiscales.
    /// </summary>
    public partial class pnlLibrosCont : Comun.Auxiliar.MNElementList
    {
        public pnlLibrosCont() : base()
        {
            InitializeComponent();
        }

        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            bco = contexto;
            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;
            _codigo = icodcli;

            CrearRejilla(CrearColumnas(), @"Comun\DatosSociales\libroscont", "Libro", true);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // linea y fecha forman la clave: deben seguir en la lista aunque linea no se vea.
            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            columnas.Add(new ColumnaGridTexto("Año", "año", 50));
            columnas.Add(new ColumnaGridTexto("Tipo", "tipolibro", 100));
            columnas.Add(new ColumnaGridTexto("Libro", "libro", 250));
            return columnas;
        }

        protected override DataTable CargarDatos()
        {
            return ServicioDatosSociales.obtenerLibros(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Altas()
        {
            using (frmModificarLibrosCont f = new frmModificarLibrosCont(_instancia, _numEmpresa, _codigo, null, null, Contrario))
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
            ServicioDatosSociales.borrarLibro(_instancia, _numEmpresa, _codigo, getFecha().Value, getPKUno(), Contrario);
        }

        protected override void ModificarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            if (linea < 0 || !fecha.HasValue) return;
            using (frmModificarLibrosCont f = new frmModificarLibrosCont(_instancia, _numEmpresa, _codigo, getPKUno(), getFecha().Value, Contrario))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // La fecha puede haber cambiado: se vuelve a seleccionar el libro por su nueva clave.
                    PrimaryKeys[PK_DOS] = f.Elemento.fecha;
                    CargarTabla(true);
                }
            }
        }
    }
}
