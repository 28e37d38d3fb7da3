/*
 * Checks that a client entity has every mandatory field filled in. Validators are kept one per
 * tipobd in a static catalogue. ValidarDatosCliente picks the validator and makes it load the
 * active mandatory-field list for the instance and company. It then reads each listed property by
 * reflection and joins the labels of the empty ones into a single message.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioCamposObligatorios;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Modelo.Validacion
{
    public class ValidadorCliente
    {
        private string instancia;
        private int numEmpresa;
        private int tipobd;

        private List<CamposObligatorios> camposObligatorios;

        /// <summary>
        /// Filled on demand by ObtenerValidadorPorTipo. Each entry keeps the field list of
        /// whichever instance and company it loaded last, so alternating between companies with the
        /// same tipobd reloads the list each time.
        /// </summary>
        private static Dictionary<int, ValidadorCliente> catalogo;

        private ValidadorCliente(int tipobd)
        {
            this.tipobd = tipobd;
        }

        /// <summary>
        /// Reloads when the instancia/numEmpresa pair differs from the cached one, or when the
        /// cached list is null or empty. A company with no active mandatory fields is therefore
        /// queried again on every call.
        /// </summary>
        private void CargarDatos(string instancia, int numEmpresa)
        {
            // Si ya se han cargado los datos de la empresa devolvemos
            if (this.instancia == instancia && this.numEmpresa == numEmpresa && (camposObligatorios?.Count ?? 0) > 0)
                return;

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            // Cargamos la lista para no tenerla que estar consultando
            this.camposObligatorios = Modelo.Factorias.Servicios.ServicioCamposObligatorios.ObtenerListadoCamposActivosPorTipo(instancia, numEmpresa, Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Cliente, tipobd);
        }

        private bool Validar(Modelo.Entidades.clientes cliente, out string errores)
        {
            // Lo primero que hacemos es comprobar por reflection todos los campos
            errores = null;
            // Obtenemos el tipo
            var tipo = cliente.GetType();
            // Creamos una lista donde guardaremos las etiquetas de los campos que no cumplen
            List<string> etiquetasCamposNoCubiertos = new List<string>();

            // Recorremos la lista de campos obligatorios
            foreach (var obl in camposObligatorios)
            {
                // buscamos por propiedad
                var prop = tipo.GetProperty(obl.nombre);
                // The lookup is case-sensitive on public properties. A configured name with no
                // matching property is silently skipped rather than reported.
                if (prop == null)
                    continue;

                var val = prop.GetValue(cliente, null);

                // Empty means null, a value whose string form is empty, or DateTime.MinValue. An
                // int 0 or a bool false counts as filled, since they print as "0" and "False".
                if (val == null
                    || String.IsNullOrEmpty(Convert.ToString(val))
                    || (val is DateTime
                        && (DateTime)val == DateTime.MinValue
                       )
                   )
                    etiquetasCamposNoCubiertos.Add(obl.etiqueta);
            }

            if (etiquetasCamposNoCubiertos.Count > 0)
                errores = String.Format("No se pueden dejar sin cubrir los campos:{0}-{1}", Environment.NewLine, String.Join(System.Environment.NewLine + "-", etiquetasCamposNoCubiertos.ToArray()));

            return etiquetasCamposNoCubiertos.Count == 0;
        }

        private static ValidadorCliente ObtenerValidadorPorTipo(int tipobd)
        {
            catalogo = catalogo ?? new Dictionary<int, ValidadorCliente>();

            if (!catalogo.ContainsKey(tipobd))
                catalogo.Add(tipobd, new ValidadorCliente(tipobd));

            return catalogo[tipobd];
        }

        public static bool ValidarDatosCliente(string instancia, int numEmpresa, Modelo.Entidades.clientes cliente, out string errores)
        {
            errores = null;

            // A null client is reported valid, with errores left null.
            if (cliente == null)
                return true;

            ValidadorCliente validador = ObtenerValidadorPorTipo(cliente.tipobd);
            validador.CargarDatos(instancia, numEmpresa);
            return validador.Validar(cliente, out errores);
        }
    }
}
