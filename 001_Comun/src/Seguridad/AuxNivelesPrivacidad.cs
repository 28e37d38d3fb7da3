/*
 * Decides whether an operator may see data or screens guarded by a numeric privacy level, and
 * keeps in static dictionaries, per instance, company and operator, the levels unlocked so far and
 * the company's defined levels. GetNiveles fills both caches the first time a key is seen.
 * NivelDesbloqueado checks one level against them. TengoPermisoNivel falls back to a modal unlock
 * dialog and, if the dialog is accepted, records the unlock through DesbloquearNivel. The
 * TengoPermiso overloads take the level from a client, a file, an action or a raw value and all
 * end in TengoPermisoNivel, while GetFiltroNiveles and PintarNivelPrivacidad hide still-locked
 * rows and cells.
 */
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seguridad
{
    public static class AuxNivelesPrivacidad
    {
        /// <summary>
        /// Columns that PintarNivelPrivacidad fills with the privacy notice; every other column of
        /// a locked row is blanked.
        /// </summary>
        private static readonly string[] COLUMNAS_PRIVACIDAD = new string[]
        {
            "sactuacion",
            "sdescripcion2",
            "sdescripcion",
            "snombrecli",
            "descexp",
            "descripcion"
        };

        /// <summary>
        /// Mask text, where {0} gets the locked levels joined by commas, e.g. levels 3 and 5 give
        /// "NIVEL DE PRIVACIDAD [3,5]".
        /// </summary>
        public const String NIVEL_PRIVACIDAD = "NIVEL DE PRIVACIDAD [{0}]";

        /// <summary>
        /// Unlocked levels per key, created lazily by GetNiveles; GetNiveles returns these stored
        /// lists themselves, so levels added by DesbloquearNivel stay for later checks.
        /// </summary>
        private static Dictionary<String, List<short>> NivelesDesbloqueados = null;
        /// <summary>
        /// Company level definitions per key; because the key includes the operator, the
        /// definitions are loaded once per operator.
        /// </summary>
        private static Dictionary<String, List<nivelpermisos>> NivelesEmpresa = new Dictionary<string, List<nivelpermisos>>();

        /// <summary>
        /// Cache key, e.g. instance "A", company 2 and operator code 15 give "A2_15".
        /// </summary>
        private static String Clave(string instancia, int numEmpresa, Operador operador)
        {
            return String.Format("{0}{1}_{2}", instancia, numEmpresa, operador.CodOpe);
        }

        public static List<short> GetNiveles(String instancia, int numEmpresa, Operador operador)
        {
            String key = Clave(instancia, numEmpresa, operador);

            if (NivelesDesbloqueados == null)
                NivelesDesbloqueados = new Dictionary<String, List<short>>();

            if (!NivelesDesbloqueados.ContainsKey(key))
            {
                // The empty list is stored first and then filled with the levels the service
                // reports for this operator.
                NivelesDesbloqueados.Add(key, new List<short>());

                List<short> niveles = Servicios.ServicioOperador.ObtenerNivelesDesbloqueadosPorOperador(instancia,numEmpresa, operador.CodOpe);
                foreach (var nivel in niveles)
                    NivelesDesbloqueados[key].Add(nivel);
            }

            // Loaded here so GetFiltroNiveles and DesbloquearNivel with level 0 can read
            // NivelesEmpresa after calling GetNiveles.
            if (!NivelesEmpresa.ContainsKey(key))
            {
                List<nivelpermisos> niveles = Servicios.ServicioNivelesSeguridad.obtenerNivelesPermisos(instancia, numEmpresa, false, true);
                NivelesEmpresa.Add(key, niveles);
            }

            return NivelesDesbloqueados[key];
        }

        private static bool NivelDesbloqueado(String instancia, int numEmpresa, Operador operador, short? nivel)
        {
            // Null becomes -1, so null, zero and negative levels count as unlocked, as does any
            // level for a supervisor.
            if (nivel.GetValueOrDefault(-1) < 1 || operador?.EsSupervisor == true)
                return true;

            List<short> niveles = GetNiveles(instancia, numEmpresa, operador);
            return (niveles.Contains(nivel.Value));
        }

        public static void DesbloquearNivel(string instancia, int numEmpresa, Operador operador, short nivel)
        {
            List<short> niveles = GetNiveles(instancia, numEmpresa, operador);

            // Level 0 unlocks every level the company defines; a definition with no level is added
            // as -1. Repeated unlocks can add duplicates, which Contains ignores.
            if (nivel != 0)
                niveles.Add(nivel);
            else
            {
                String key = Clave(instancia, numEmpresa, operador);
                if (NivelesEmpresa.ContainsKey(key))
                {
                    foreach (nivelpermisos n in NivelesEmpresa[key])
                        niveles.Add((short)n.nivel.GetValueOrDefault(-1));
                }
            }
        }

        public static string GetFiltroNiveles(string instancia, int numEmpresa, Operador operador)
        {
            //si es operador supervisor devolvemos null
            if (operador?.EsSupervisor == true)
                return null;

            // Company levels that are still locked for this operator.
            List<short> niveles = new List<short>();
            List<short> desbloqueados = GetNiveles(instancia, numEmpresa, operador);
            // Depends on the GetNiveles call above having loaded NivelesEmpresa for this key.
            foreach (nivelpermisos n in NivelesEmpresa[Clave(instancia, numEmpresa, operador)])
            {
                short nivel = (short)n.nivel.GetValueOrDefault(-1);
                if (!NivelDesbloqueado(instancia, numEmpresa, operador, nivel))
                    niveles.Add(nivel);
            }

            // With levels 3 and 5 locked this gives "inivelprivacidad IS NULL OR inivelprivacidad
            // NOT IN (3,5)". It returns null when nothing is locked. Levels below 1 never appear,
            // because NivelDesbloqueado treats them as unlocked.
            return (niveles.Count > 0 ? String.Format("{0} IS NULL OR {0} NOT IN ({1})", new object[]
            {
                "inivelprivacidad",
                string.Join(",", niveles.Select(x => x.ToString()).ToArray())
            }) : null);
        }

        public static bool TengoPermisoNivel(string instancia, int numEmpresa, Operador operador, short? nivel, ModulosControl modulo, bool SolicitarContraseñaAutomáticamente = true, bool informesTimeReport = false)
        {
            // The dialog origin text comes from the module's description and is passed to the
            // string overload.
            String origen = modulo.GetTitulo(modulo.ToDescription());
            return TengoPermisoNivel(instancia, numEmpresa, operador, nivel, origen, SolicitarContraseñaAutomáticamente, informesTimeReport: informesTimeReport);
        }

        public static bool TengoPermisoNivel(string instancia, int numEmpresa, Operador operador, short? nivel, string origen, bool SolicitarContraseñaAutomáticamente = true, bool centrarEnPantalla = false, bool informesTimeReport = false)
        {
            // Three outcomes: an unlocked level passes, a locked level fails when prompting is
            // off, and otherwise the operator is asked to unlock it.
            if (NivelDesbloqueado(instancia, numEmpresa, operador, nivel))
                return true;
            else if (!SolicitarContraseñaAutomáticamente)
                return false;

            // The dialog gets the company context, the level and the origin text, and the using
            // block disposes it once it is closed.
            using (Comun.Seguridad.NivelesSeguridad.frmDesbloquearNivel frm = new NivelesSeguridad.frmDesbloquearNivel(Comun.AppContext.AppContext.GetContextoEmpresa(numEmpresa), nivel ?? 0, origen, informesTimeReport))
            {
                frm.ShowDialog();

                if (!frm.Aceptado)
                    return false;
            }

            // Records the unlock so later checks in the same process pass without prompting. A
            // null level never reaches this point, because it counts as unlocked above.
            DesbloquearNivel(instancia, numEmpresa, operador, nivel.Value);
            return true;
        }

        public static bool TengoPermiso(string instancia, int numEmpresa, Operador operador, clientes cliente, bool SolicitarContraseñaAutomáticamente=true)
        {
            bool permiso = true;
            // A null client, or one whose level is null or not above zero, passes without any
            // check.
            if (cliente?.inivelprivacidad > 0)
            {
                ModulosControl modulo = ModulosControl.ControlClientes;
                // The module, and so the dialog title, follows the client's type.
                modulo = modulo.TipoClienteToModulo(Servicios.ServicioClientes.obtenerTipoCliente(cliente));
                if (!AuxNivelesPrivacidad.TengoPermisoNivel(instancia, numEmpresa, operador, (short)cliente.inivelprivacidad.Value, modulo, SolicitarContraseñaAutomáticamente))
                    permiso = false;
            }
            return permiso;
        }

        public static bool TengoPermiso(string instancia, int numEmpresa, Operador operador, int icodcli, out clientes cliente, bool SolicitarContraseñaAutomáticamente=true)
        {
            // A negative code means there is no client: the output is null, the result is true and
            // no lookup is made.
            if (icodcli < 0)
            {
                cliente = null;
                return true;
            }

            // If the lookup yields null, the client overload returns true.
            cliente = Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
            return TengoPermiso(instancia, numEmpresa, operador, cliente, SolicitarContraseñaAutomáticamente);
        }

        public static bool TengoPermiso(string instancia, int numEmpresa, Operador operador, expedien expediente, bool SolicitarContraseñaAutomáticamente = true)
        {
            bool permiso = true;
            if (expediente?.inivelprivacidad > 0)
            {
                if (!AuxNivelesPrivacidad.TengoPermisoNivel(instancia, numEmpresa, operador, (short)expediente.inivelprivacidad.Value, ModulosControl.ControlExpedientes, SolicitarContraseñaAutomáticamente))
                    permiso = false;
            }
            return permiso;
        }

        public static bool TengoPermiso(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, out expedien expediente, bool SolicitarContraseñaAutomáticamente=true)
        {
            // A negative file number or year means there is no file; this returns true without a
            // lookup.
            if (inumexp < 0 || iyear < 0)
            {
                expediente = null;
                return true;
            }

            expediente = Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            return TengoPermiso(instancia, numEmpresa, operador, expediente, SolicitarContraseñaAutomáticamente);
        }

        public static bool TengoPermiso(string instancia, int numEmpresa, Operador operador, int? inumexp, int? iyear, int? icodcli, DateTime dfechaact, int linea, int? inivelprivacidad, bool SolicitarContraseñaAutomáticamente = true, bool registrarAcceso = true)
        {
            bool permiso = true;
            // A null or non-positive level passes; otherwise the check uses the default module for
            // the dialog title.
            if (inivelprivacidad.GetValueOrDefault() > 0)
            {
                if (!AuxNivelesPrivacidad.TengoPermisoNivel(instancia, numEmpresa, operador, (short)inivelprivacidad.GetValueOrDefault(), default(ModulosControl), SolicitarContraseñaAutomáticamente))
                    permiso = false;
            }
            return permiso;
        }

        public static bool TengoPermiso(string instancia, int numEmpresa, Operador operador, IActuacion actuacion)
        {
            bool permiso = true;
            if (actuacion != null)
            {
                // Only a segexp carries a file number and year; any other action is read as a
                // segcli for its client code.
                bool isSegExp = actuacion is segexp;
                int? inumexp = isSegExp ? (actuacion as segexp).inumexp : (int?)null;
                int? iyear = isSegExp ? (actuacion as segexp).iyear : (int?)null;
                int? icodcli = isSegExp ? (actuacion as segexp).icodcli : (actuacion as segcli).icodcli;

                permiso = TengoPermiso(instancia, numEmpresa, operador, inumexp, iyear, icodcli, actuacion.dfechaact, actuacion.linea, actuacion.inivelprivacidad);
            }
            return permiso;
        }

        public static bool TengoPermisoCuadroMandos(string instancia, int numEmpresa, Operador operador, bool informesTimeReport = false)
        {
            // The dashboard is guarded by the fixed level 7 with a literal origin text, and
            // prompting stays enabled.
            return AuxNivelesPrivacidad.TengoPermisoNivel(instancia, numEmpresa, operador, 7, "Cuadro de Mandos", informesTimeReport: informesTimeReport);
        }

        public static bool TengoPermisoComisiones(string instancia, int numEmpresa, Operador operador, bool solicitarContraseña = true)
        {
            // Fixed level 8 under the Comisiones module; the caller decides whether to prompt.
            return AuxNivelesPrivacidad.TengoPermisoNivel(instancia, numEmpresa, operador, 8, ModulosControl.Comisiones, solicitarContraseña);
        }

        public static bool TengoPermisoVencimiento(string instancia, int numEmpresa, Operador operador, bool solicitarContraseña = true)
        {
            // Fixed level 9 under the Facturas module, with the same prompting choice.
            return AuxNivelesPrivacidad.TengoPermisoNivel(instancia, numEmpresa, operador, 9, ModulosControl.Facturas, solicitarContraseña);
        }

        public static bool TengoPermiso(string instancia, int numEmpresa, Operador operador, short? nivel, string origen)
        {
            bool permiso = true;

            // Same as the string overload of TengoPermisoNivel, with prompting on and the default
            // flags.
            if (!AuxNivelesPrivacidad.TengoPermisoNivel(instancia, numEmpresa, operador, nivel, origen))
                permiso = false;

            return permiso;
        }

        public static void PintarNivelPrivacidad(DataGridViewCellFormattingEventArgs e, string campo, params int[] nivelesSinPermiso)
        {
            // An empty array leaves the cell as formatted; otherwise the listed columns show the
            // notice and all others are cleared.
            if (nivelesSinPermiso.Length > 0)
            {
                if (COLUMNAS_PRIVACIDAD.Contains(campo))
                    e.Value = String.Format(NIVEL_PRIVACIDAD, string.Join(",", nivelesSinPermiso));
                else
                    e.Value = null;
                
            }
        }
    }
}
