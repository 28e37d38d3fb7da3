/*
 * Builds the set of flags that decide which secondary tabs of a case file an operator sees.
 * ObtenerVisibilidad loads the operator's permission rows, indexes them by permission code, then
 * fills one visibilidadExp flag at a time. Some flags come straight from the config object, from
 * EtiquetasIni values compared with "1" or from operator fields. Others are handed to
 * ServicioPermisos.esVisible together with that dictionary and a value worked out from
 * configuration. getCampoConfig reads a config property by name through reflection, falling back
 * to the cloud flag when the property or its value is absent.
 */
using Modelo;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPermisos;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Modelo.Visibilidad
{
    /// <summary>
    /// Clase encargada de obtener la visibilidad de las pestañas secundarias de los expedientes
    /// </summary>
    public static class VisibilidadExpedientes
    {
        private const bool PERM_DEFAULT_VALUE = true;

        /// <summary>
        /// Expects a non-null configuracion, which is dereferenced from the first flag onwards.
        /// operador may be null: it then gets no permission rows, and the operator-dependent flags
        /// come out false. esCloud changes several defaults, mostly by making a tab visible
        /// regardless of the on-premise setting.
        /// </summary>
        public static visibilidadExp ObtenerVisibilidad(string instancia, config configuracion, Operador operador, bool esCloud = false)
        {
            // A null operador skips the service call and yields an empty list, so every esVisible
            // call below receives an empty dictionary. The third argument, 34, is passed through
            // unchanged.
            var lPermisosOperador = operador != null ?
                Factorias.Servicios.ServicioPermisos.obtenerPermisosTablaOperador(instancia, operador.CodOpe, 34) : 
                new List<permisosTablas>();

            // Keyed by permission code; the indexer assignment means a code repeated in the list
            // keeps the value of its last row instead of throwing as Add would.
            var dicPermisos = new Dictionary<int, bool>();
            foreach (var permisoTabla in lPermisosOperador)
                dicPermisos[permisoTabla.codPermiso] = permisoTabla.valor;

            visibilidadExp retorno = new visibilidadExp();
            retorno.verAseguradoras = configuracion.VerProveedores(operador);
            retorno.verSesionesFormativas = configuracion.bcontrolcursos;
            // Only the exact value 1 counts, so a stored 2 or 0 both hide the tab; the same strict
            // comparison applies to verUsuarios.
            retorno.verTerceraEdad = configuracion.bverterceraedad == (short)1;
            // Checked explicitly because the history service needs an operator; with none the flag
            // is false without a call.
            retorno.verTimeReport = operador != null ? Factorias.Servicios.ServicioHistorial.TimeReportVisible(operador, configuracion) : false;
            retorno.verGasNatural = configuracion.bVerGasNatural;
            retorno.verUsuarios = configuracion.verTarifaUsu == (short)1;
            retorno.verSeguros = EtiquetasIni.ver4dat == "1";
            retorno.verGenSeguros = EtiquetasIni.ver4dat == "1";
            // Visible only when none of the three EtiquetasIni values equals "1"; any one of them
            // set to "1" hides it.
            retorno.verGenExtraJudicial = EtiquetasIni.verCRMdat != "1" && EtiquetasIni.ver6dat != "1" && EtiquetasIni.ver3dat != "1";
            retorno.verOtrosDatos1 = (!esCloud && configuracion.verPestaña1Exp) || esCloud;
            retorno.verOtrosDatos2 = (!esCloud && configuracion.verPestaña2Exp) || esCloud;
            retorno.verEmbargos = configuracion.bVerEmbargosExp;
            // With a null operador the coalesce gives 0, the comparison is false and && skips the
            // reflection lookup. For example, P3 = 0 hides the tab even when bverficper3 is true.
            retorno.verPersoD3 = (operador?.P3 ?? 0) != 0 && getCampoConfig(configuracion, esCloud, "bverficper3");
            retorno.verPersoD5 = (operador?.P5 ?? 0) != 0 && getCampoConfig(configuracion, esCloud, "bverficper5");
            // These flags depend only on configuration, read by name so a missing property falls
            // back to esCloud.
            retorno.verPersoD6 = getCampoConfig(configuracion, esCloud, "bverficper6");
            retorno.verPersoD7 = getCampoConfig(configuracion, esCloud, "bverficper7");
            retorno.verPersoD8 = getCampoConfig(configuracion, esCloud, "bverficper8");
            retorno.verPersoD9 = getCampoConfig(configuracion, esCloud, "bverficper9");
            retorno.verPersoD10 = getCampoConfig(configuracion, esCloud, "bverficper10");
            retorno.verPerso1 = EtiquetasIni.expe_perso1 == "1";
            retorno.verPerso2 = EtiquetasIni.expe_perso2 == "1";
            retorno.verPerso3 = EtiquetasIni.expe_perso3 == "1";
            retorno.verPerso4 = EtiquetasIni.expe_perso4 == "1";
            retorno.verPerso5 = EtiquetasIni.expe_perso5 == "1";
            
            // From here each flag goes through esVisible with the operator's permission
            // dictionary, the permission code for the tab and a value computed from configuration
            // or EtiquetasIni. PERM_DEFAULT_VALUE passes a constant true as that value.
            retorno.verDocumentacion = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_DOCUMENTACION_EXP_VER, PERM_DEFAULT_VALUE);
            retorno.verTrabajadores = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_TRABAJADORES_EXP_VER, (configuracion.bvertrabajador == 1));
            retorno.verLinks = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_LINKS_EXP_VER, (configuracion.bverlinksexp == 1));
            retorno.verProveedores = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_PROVEEDOR_EXP_VER, (configuracion.VerProveedores(operador)));
            retorno.verAboPropio = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_ABOGADOPROPIO_EXP_VER, (configuracion.bverficabog == 1));
            retorno.verAboContrario = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_ABOGADOCONTRARIO_EXP_VER, (configuracion.bverficabog == 1));
            retorno.verProcuPropio = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_PROCURADORPROPIO_EXP_VER, (configuracion.bverficproc == 1));
            retorno.verProcuContrario = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_PROCURADORCONTRARIO_EXP_VER, (configuracion.bverficproc == 1));
            retorno.verContrarios = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CONTRARIOS_EXP_VER, (configuracion.bverficcont == 1));
            // && binds tighter than ||, so this reads as on-premise with VerTerceros, or cloud
            // with the operator's bOcultarBDTerceros exactly false. A null operador in cloud makes
            // the lifted comparison null == false, which is false.
            retorno.verTerceros = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CLIOTROS_EXP_VER, ((!esCloud && configuracion.VerTerceros(operador)) || esCloud && operador?.bOcultarBDTerceros == false));
            retorno.verPotenciales = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CLIPOTEN_EXP_VER, (!esCloud && EtiquetasIni.clipot == "1") || esCloud);
            retorno.verColaboradores = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_COLABORADOR_EXP_VER, (configuracion.bverficcolab == 1));
            // Needs bverficconta equal to 1 in every case; the expe_con label is only consulted
            // outside the cloud.
            retorno.verContactos = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CONTACTOSPROP_EXP_VER, ((configuracion.bverficconta == 1) && (esCloud || EtiquetasIni.expe_con == "1")));
            retorno.verEmplazamientos = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_EMPLAZAMIENTOS_EXPE_VER, configuracion.bverEmplaza == 1);
            retorno.verJuzgados = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_JUZGADO_EXP_VER, (configuracion.bverficjuzga == 1));
            retorno.verRecobros = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_RECOBROS_EXP_VER, EtiquetasIni.expe_rec == "1");
            // The value passed for clients is a literal true, so no configuration setting hides
            // this tab.
            retorno.verClientes = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CLIEPROP_EXP_VER, true);
            // Cloud accepts any non-zero setting while on-premise requires exactly 1: a stored 2
            // gives true in cloud and false otherwise.
            retorno.verPeritos = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_PERITO_EXP_VER, (!esCloud && configuracion.bverficperit == 1) || (esCloud && configuracion.bverficperit != 0));
            retorno.verPersoD1 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_INMUEBLE_EXP_VER, getCampoConfig(configuracion, esCloud, "bverficper1"));
            retorno.verCompañiasSeguros = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_COMPANIA_EXP_VER,EtiquetasIni.expe_seg == "1");
            retorno.verCompañias = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_DIRECCIONESCOMPANIAS_EXP_VER, (configuracion.bvercompania == 1));
            retorno.verPacientes = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_PACIENTE_EXP_VER, (configuracion.bverpaciente == 1));
            retorno.verPersoD2 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTARIA_EXP_VER, getCampoConfig(configuracion, esCloud, "bverficper2"));
            retorno.verAlumnos = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_ALUMNOS_EXP_VER, (configuracion.bveralumno == 1));
            retorno.verExpRelacionados = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OTROS_EXP_VER, PERM_DEFAULT_VALUE);
            retorno.verOrganismos = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_ORGANISMOS_EXP_VER, (configuracion.bverficorg == 1));
            retorno.verFases = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_FASE_EXP_VER, (configuracion.bverfaseseg == 1));
            retorno.verColitigantes = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_CLIECOLIT_EXP_VER, configuracion.bverficcolit);
            // Outside the cloud both the invoicing label and bverrecibrem must be on; in cloud the
            // value passed is always true.
            retorno.verBancos = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_BANCOS_EXP_VER, (!esCloud && EtiquetasIni.ver_factu == "1" && (configuracion.bverrecibrem == 1)) || esCloud);
            retorno.verVoluntarios = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_VOLUNTARIOS_EXP_VER, (configuracion.bvervoluntarios == 1));
            retorno.verFinanciadores = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_FINANCIERA_EXP_VER, configuracion.bVerFinancieras);
            retorno.verMascotas = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_MASCOTAS_EXP_VER, (configuracion.bvermascota == 1));
            retorno.verFormacionBonificada = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_BONIFICACION_EXP_VER, (configuracion.bverBonificacion == 1));
            retorno.verGeneralInmuebles = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_BANCOS_EXP_VER, EtiquetasIni.codvar == "1");
            retorno.verTalleres = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_TALLER_EXP_VER, (configuracion.bverfictalle == 1));
            retorno.verPersoD4 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_VEHICULOS_EXP_VER, getCampoConfig(configuracion, esCloud, "bverficper4"));
            retorno.verOtrosDatos = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OTROS_DATOS_EXP_VER, PERM_DEFAULT_VALUE);
            retorno.verOtrosDatos2 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OTROS_DATOS3_EXP_VER, (!esCloud && configuracion.verPestaña2Exp) || esCloud);
            retorno.verOtrosDatos1 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_OTROS_DATOS2_EXP_VER, (!esCloud && configuracion.verPestaña1Exp) || esCloud);
            retorno.verNotas1 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTAS_EXP_VER, PERM_DEFAULT_VALUE);
            // Each extra notes tab reads its own config property by name, so a config class
            // lacking, say, vernotas5exp passes esCloud for that tab.
            retorno.verNotas2 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTAS_EXP_VER, getCampoConfig(configuracion, esCloud, "vernotas2exp"));
            retorno.verNotas3 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTAS_EXP_VER, getCampoConfig(configuracion, esCloud, "vernotas3exp"));
            retorno.verNotas4 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTAS_EXP_VER, getCampoConfig(configuracion, esCloud, "vernotas4exp"));
            retorno.verNotas5 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTAS_EXP_VER, getCampoConfig(configuracion, esCloud, "vernotas5exp"));
            retorno.verNotas6 = Factorias.Servicios.ServicioPermisos.esVisible(dicPermisos, TipoPermisoConst.PERMPES_NOTAS_EXP_VER, getCampoConfig(configuracion, esCloud, "vernotas6exp"));
            // Null operador falls back to false through the null-conditional and coalesce.
            retorno.bvercuenexp = operador?.OperadorVerCuentasExp ?? false;

            return retorno;
        }

        /// <summary>
        /// Si no está presente un campo en la tabla de configuración devolvemos su valor por defecto
        /// </summary>
        public static bool getCampoConfig(config configuracion, bool esCloud, string campo)
        {
            // Returns a bool for the config property named by campo, or esCloud when it cannot be
            // read. Type.GetProperty(string) matches public properties by exact, case-sensitive
            // name, so a misspelt campo silently takes the fallback path.
            Type tipo = typeof(config);
            PropertyInfo propiedad = tipo.GetProperty(campo);

            // Hemos encontrado la propiedad en la clase config
            if (propiedad != null)
            {
                // GetValue needs a non-null configuracion here, because the property is read on
                // that instance.
                object valor = propiedad.GetValue(configuracion, null);

                // El valor no es nulo
                if (valor != null && !(valor is DBNull))
                    // Devolvemos el valor de la propiedad
                    return Convert.ToBoolean(valor);
            }

            // Si el campo no esta devolvemos el valor por defecto
            return esCloud;
        }
    }
}
