/*
 * Decides whether the extended client and provider record shows its 'Otros datos' tab and whether
 * each field on it is enabled. It builds a property name from a fixed prefix, the field name and a
 * suffix chosen by record type, then reads that property by reflection. Types from Cliente to Otro
 * read it from the context's configuration object, and the remaining types up to Agente read it
 * from the tipoficherocli object the context returns for that type. A setting counts as on only
 * when it converts to the short value 1.
 */
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Comun.Visualizacion
{
    public class EstadoCampos
    {
        /// <summary>
        /// Prefix of every property name read by estaActivadoCampo; the field name and, for the
        /// configuration types, a type suffix are appended to it.
        /// </summary>
        private static string CABECERA = "bverotrosdatos";
        private static string PERMISO_PESTANA = "verfichaampliada";

        /// <summary>
        /// Field names whose leading "campo" is removed before the property name is built. The
        /// match is exact and case-sensitive.
        /// </summary>
        private static List<string> listaCamposFechas = new List<string>
        {
            "campofecha9",
            "campofecha11",
            "campofecha12",
            "campofecha13"
        };

        /// <summary>
        /// Supplies both the configuration object and the per-type tipoficherocli lookup; it is
        /// stored without checks, and a null context only fails inside the try blocks, where the
        /// failure is logged and the result is false.
        /// </summary>
        private ContextoUsu contexto;
        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }

        public EstadoCampos(ContextoUsu contexto)
        {
            this.contexto = contexto;
        }

        /*
         * Método para obtener la visibilidad de la pestaña 'Otros datos'
         * Utilizado en las fichas ampliadas de clientes y proveedores
         */
        public bool pestanaOtrosDatosVisible(int tipobd)
        {
            bool visible = false;

            // Types outside the Cliente to Agente range return false at once, with nothing logged.
            if (tipobd >= (int)ServicioClientes.tipoCliente.Cliente && tipobd <= (int)ServicioClientes.tipoCliente.Agente)
            {
                String campo = PERMISO_PESTANA;

                if (tipobd >= (int)ServicioClientes.tipoCliente.Cliente && tipobd <= (int)ServicioClientes.tipoCliente.Otro)
                {

                    // Se obtiene el parámetro relativo al tipo de cliente del objeto Configuración
                    switch (tipobd)
                    {
                        // Cliente has no case and reads the base name unchanged, while the other
                        // three append a suffix, so Proveedor, for instance, reads
                        // verfichaampliadaclipot.
                        case (int)ServicioClientes.tipoCliente.Potencial:
                            campo += "trab";
                            break;
                        case (int)ServicioClientes.tipoCliente.Proveedor:
                            campo += "clipot";
                            break;
                        case (int)ServicioClientes.tipoCliente.Otro:
                            campo += "otros";
                            break;
                    }

                    try
                    {
                        System.Reflection.PropertyInfo pi = contexto.configuracion.GetType().GetProperty(campo);

                        if (pi != null)
                        {
                            // Convert.ToInt16 turns a null value into 0 and throws on a
                            // non-numeric or out-of-range value; the catch logs those and leaves
                            // the tab hidden. A missing property gives false here without being
                            // logged.
                            short value = Convert.ToInt16(pi.GetValue(contexto.configuracion, null));

                            if (value == 1)
                                visible = true;
                        }
                    }
                    catch(Exception e)
                    {
                        LogManager.RecordError("Error al intentar obtener el campo " + campo + Environment.NewLine + e);
                    }

                }
                else
                {
                    try
                    {
                        // Se obtiene el parámetro relativo al id sagrilaft_tipficheros del objeto Tipoficherocli
                        tipoficherocli tfc = contexto.tipoficherocli(tipobd);
                        // These types read the base name with no suffix from this type's
                        // tipoficherocli object; a null object throws on GetType and is logged.
                        System.Reflection.PropertyInfo pi = tfc.GetType().GetProperty(campo);

                        if (pi != null)
                        {
                            short value = Convert.ToInt16(pi.GetValue(tfc, null));

                            if (value == 1)
                                visible = true;
                        }
                    }
                    catch(Exception e)
                    {
                        LogManager.RecordError("Error al intentar obtener el campo " + campo + Environment.NewLine + e);
                    }
                }

            }

            return visible;
        }

        /*
         * Método para obtener el contenido de un campo relativo a las fichas ampliadas
         */
        public bool estaActivadoCampo(string nomCampo, int tipobd)
        {
            bool activado = false;

            if (tipobd >= (int)ServicioClientes.tipoCliente.Cliente && tipobd <= (int)ServicioClientes.tipoCliente.Agente)
            {
                // For example campofecha9 becomes fecha9, so for a Cliente the property read is
                // bverotrosdatosfecha9cli; any other name, such as x, is appended as it is, giving
                // bverotrosdatosxcli.
                if (listaCamposFechas.Contains(nomCampo))
                    nomCampo = nomCampo.Replace("campo", "");

                String campo = CABECERA + nomCampo;

                if (tipobd >= (int)ServicioClientes.tipoCliente.Cliente && tipobd <= (int)ServicioClientes.tipoCliente.Otro)
                {
                    // Se obtiene el parámetro relativo al tipo de cliente del objeto Configuración
                    switch (tipobd)
                    {
                        // Cliente and Potencial share the cli suffix, Proveedor takes pot and Otro
                        // takes otro.
                        case (int)ServicioClientes.tipoCliente.Cliente:
                        case (int)ServicioClientes.tipoCliente.Potencial:
                            campo += "cli";
                            break;
                        case (int)ServicioClientes.tipoCliente.Proveedor:
                            campo += "pot";
                            break;
                        case (int)ServicioClientes.tipoCliente.Otro:
                            campo += "otro";
                            break;
                    }

                    try
                    {
                        System.Reflection.PropertyInfo pi = contexto.configuracion.GetType().GetProperty(campo);

                        if (pi != null)
                        {
                            short value = Convert.ToInt16(pi.GetValue(contexto.configuracion, null));

                            if (value == 1)
                                activado = true;
                        }
                        else
                        {
                            // Unlike the tab check, a property that does not exist is logged
                            // before false is returned.
                            LogManager.RecordError("[EstadoCampos] No se ha encontrado el campo de nombre " + campo + Environment.NewLine);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.RecordError("Error al intentar obtener el campo " + campo + Environment.NewLine + e);
                    }
                }
                else
                {
                    try
                    {
                        // Se obtiene el parámetro relativo al id sagrilaft_tipficheros del objeto Tipoficherocli
                        tipoficherocli tfc = contexto.tipoficherocli(tipobd);
                        System.Reflection.PropertyInfo pi = tfc.GetType().GetProperty(campo);

                        if (pi != null)
                        {
                            short value = Convert.ToInt16(pi.GetValue(tfc, null));

                            if (value == 1)
                                activado = true;
                        }
                        else
                        {
                            LogManager.RecordError("[EstadoCampos] No se ha encontrado el campo de nombre " + campo + Environment.NewLine);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.RecordError("Error al intentar obtener el campo " + campo + Environment.NewLine + e);
                    }
                }
            }

            return activado;
        }
    }
}
