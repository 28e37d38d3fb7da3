/*
 * Edits a client's social data record in a panel. Inicializar binds the record, sets up the
 * marital status and nationality combos and the geographic fields, and calls CargarDatos to copy
 * the record into the controls. GuardarDatos copies the controls back into that same record
 * instance and returns it, so Inicializar must run first. DatosSocialesComunes is the record
 * passed between them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Properties;
using Controles;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosSociales
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosSocialesComun : UserControl
    {
        private string instancia;
        private int numEmpresa;
        private bool filtroCodPostalActivo;
        /// <summary>
        /// Record passed to Inicializar. GuardarDatos changes and returns this same object, so the
        /// caller's own reference sees the edits.
        /// </summary>
        private DatosSocialesComunes datos;

        public pnlDatosSocialesComun()
        {
            InitializeComponent();

        }

        public void Inicializar(string instancia, int numEmpresa, DatosSocialesComunes datos)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.datos = datos;

            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnEstCivil, "datosSociales", "estadocivil", null,TipoComboEditable.ComboValores);

            // Values are loaded before the geographic setup, so the postal code, town, province
            // and country controls already hold the record's values when it runs.
            CargarDatos();

            GestionGeografica.InicializarDatosGeograficos(this.instancia, mnPoblacion, mnProvincia, mnCodPostal, mnPais);

            var nacionalidades = ServicioComun.obtenerComboValores(this.instancia, "clientes", "Nacionalidad");

            // If the record's nationality is not among the saved values, it is added to the local
            // list and also stored as a combo value, so the combo built below can show it. An
            // empty or null nationality skips this step.
            if (!string.IsNullOrEmpty(datos.nacionalidad))
            {
                if (!nacionalidades.Contains(datos.nacionalidad))
                {
                    nacionalidades.Add(datos.nacionalidad);

                    ServicioComun.crearComboValores(instancia, new combovalores()
                    {
                        tabla = "clientes",
                        campo = "Nacionalidad",
                        valor = datos.nacionalidad
                    });
                }
            }

            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnNacionalidad, "clientes", "Nacionalidad", nacionalidades, TipoComboEditable.ComboValores);
        }

        private void CargarDatos()
        {
            mnNombre.Valor = datos.nombre;
            mnNIF.Valor = datos.nif;
            mnDireccion.Valor = datos.direccion;
            mnNumSS.Valor = datos.numSS;
            mnFechaNac.Valor = datos.fechaNac;
            mnEstCivil.Valor = datos.estadoCiv;
            mnCodPostal.Valor = datos.codpostal;
            mnPoblacion.Valor = datos.poblacion;
            mnProvincia.Valor = datos.provincia;
            mnPais.Valor = datos.pais;
            mnNacionalidad.Valor = datos.nacionalidad;
        }

        /// <summary>
        /// Inicializar must run first, because datos is null until then.
        /// </summary>
        public DatosSocialesComunes GuardarDatos()
        {
            datos.nombre = (string)mnNombre.Valor;
            datos.nif = (string)mnNIF.Valor;
            datos.direccion = (string)mnDireccion.Valor;
            datos.numSS = (string)mnNumSS.Valor;
            // A null Valor gives a null date, while a value that is not a date throws on the cast.
            datos.fechaNac = (DateTime?)mnFechaNac.Valor;
            datos.estadoCiv = (string)mnEstCivil.Valor;
            datos.codpostal = (string)mnCodPostal.Valor;
            datos.poblacion = (string)mnPoblacion.Valor;
            datos.provincia = (string)mnProvincia.Valor;
            datos.pais = (string)mnPais.Valor;
            datos.nacionalidad = (string)mnNacionalidad.Valor;

            return datos;
        }
    }

    public class DatosSocialesComunes : IUbicable
    {
        public string nombre { get; set; }
        public string nif { get; set; }
        public string direccion { get; set; }
        public string nacionalidad { get; set; }
        public string numSS { get; set; }

        public DateTime? fechaNac { get; set; }

        public string estadoCiv { get; set; }
    }
}
