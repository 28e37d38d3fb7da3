using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;

namespace Comun.Aranceles
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Listado de los aranceles; en modo selección, aceptar (o doble clic) devuelve el elegido en
    /// IdArancelSeleccionado.
    /// </summary>
    public class frmArancelesPredef : frmSeleccionRejilla
    {
        /// <summary>
        /// Tablas de cuantías (Id de ArancelesTablas).
        /// </summary>
        public const int TABLA1 = 1;
        public const int TABLA4 = 4;

        public int? IdArancelSeleccionado { get; private set; }

        public frmArancelesPredef(bool seleccion)
            : base("Aranceles", 593, 450, false, new List<IColumnaGrid>
            {
                new ColumnaGridNumero("", "Id", 5, false),
                new ColumnaGridTexto("Descripción", "Descripcion", 500)
            })
        {
            btnAceptar.Visible = seleccion;
            grid.DataSource = ServicioAranceles.ObtenerListadoAranceles(AppContext.AppContext.instancia);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            IdArancelSeleccionado = Convert.ToInt32(((System.Data.DataRowView)fila.DataBoundItem)["Id"]);
        }
    }
}
