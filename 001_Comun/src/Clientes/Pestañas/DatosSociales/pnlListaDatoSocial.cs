using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Clientes.Pestañas.DatosSociales
{
    /// <summary>
    /// Lista de registros de la sociedad con clave línea + fecha (TieneDosPK): libros contables, cuentas anuales y
    /// retenciones. Cada pestaña es una subclase que da las columnas, las llamadas a ServicioDatosSociales y su
    /// formulario de alta/modificación.
    /// </summary>
    public class pnlListaDatoSocial : Comun.Auxiliar.MNElementList
    {
        public pnlListaDatoSocial() : base()
        {
            this.Name = GetType().Name;
            PKType = PrimaryKeysEnum.TieneDosPK;
        }

        protected virtual string ClaveRegistro { get { return GetType().Name; } }
        protected virtual string ColumnaOrden { get { return "Fecha"; } }
        protected virtual List<IColumnaGrid> ColumnasDatos() { return new List<IColumnaGrid>(); }
        protected virtual DataTable Obtener() { return null; }
        protected virtual void Borrar(DateTime fecha, int linea) { }
        /// <summary>Formulario de alta (sin línea ni fecha) o de modificación del registro.</summary>
        protected virtual Form CrearFormulario(int? linea, DateTime? fecha) { return null; }
        /// <summary>Clave del registro que el formulario ha guardado.</summary>
        protected virtual void LeerClave(Form formulario, out int linea, out DateTime fecha) { linea = 0; fecha = default(DateTime); }

        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            bco = contexto;
            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;
            _codigo = icodcli;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // linea y fecha forman la clave: deben seguir en la lista aunque linea no se vea.
            columnas.Add(new ColumnaGridTexto("", "linea", 5, false));
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            columnas.AddRange(ColumnasDatos());
            CrearRejilla(columnas, ClaveRegistro, ColumnaOrden, true);
        }

        protected override DataTable CargarDatos()
        {
            return Obtener();
        }

        protected override void Altas()
        {
            using (Form f = CrearFormulario(null, null))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    LeerClave(f, out int linea, out DateTime fecha);
                    PrimaryKeys[PK_UNO] = linea;
                    PrimaryKeys[PK_DOS] = fecha;
                    CargarTabla(true);
                }
            }
        }

        protected override void EliminarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            if (linea < 0 || !fecha.HasValue) return;
            Borrar(getFecha().Value, getPKUno());
        }

        protected override void ModificarElemento()
        {
            int linea = getElementoGrid<int>("linea", -1);
            DateTime? fecha = getElementoGrid<DateTime?>("fecha", -1);
            if (linea < 0 || !fecha.HasValue) return;
            using (Form f = CrearFormulario(getPKUno(), getFecha().Value))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // La fecha puede haber cambiado: se vuelve a seleccionar el registro por su nueva clave.
                    LeerClave(f, out int _, out DateTime nuevaFecha);
                    PrimaryKeys[PK_DOS] = nuevaFecha;
                    CargarTabla(true);
                }
            }
        }
    }
}
