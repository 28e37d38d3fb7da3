namespace Modelo.Servicios.ServicioPermisos
{
    /// <summary>
    /// Values run 1 to 96 without gaps; no member is 0, so default(TipoPermisoConst) names no
    /// permission.
    /// </summary>
    public enum TipoPermisoConst
    {
        //Permisos clientes
        PERMPES_NOTAS_VER = 1,
        /// <summary>
        /// Client-record permissions occupy 1 to 47, starting with PERMPES_NOTAS_VER at 1.
        /// </summary>
        PERMPES_OTROS_DATOS_VER = 2,
        PERMPES_OTROS_DATOS2_VER = 3, 
        PERMPES_OTROS_DATOS3_VER = 4,
        PERMPES_DOCUMENTACION_VER = 5,
        PERMPES_LINKS_VER = 6,
        PERMPES_EXPEDIENTES_VER = 7,
        PERMPES_CONTACTOS_VER = 8,
        PERMPES_TRABAJADORES_VER = 9,
        PERMPES_DOMBANCARIAS_VER = 10,
        PERMPES_OBLIGACIONES_VER = 11,
        PERMPES_IMAGEN_VER = 12,
        PERMPES_DATOSBANCARIOS_VER = 13,
        PERMPES_TERCEROS_VER = 14,
        PERMPES_SOCIEDADES_VER = 15,
        PERMPES_FISCALES_VER = 16,
        PERMPES_COLABORADORES_VER = 17,
        PERMPES_DIRECCIONES_VER = 18,
        PERMPES_CLIENTES_VER = 19,
        PERMPES_POLIZAS_VER = 20,
        PERMPES_VENCIMIENTO_VER = 21,
        PERMPES_HORARIOS_VER = 22,
        PERMPES_RECETAS_VER = 23,
        PERMPES_ALUMNOS_VER = 24,
        PERMPES_MASCOTAS_VER = 25,
        PERMPES_VOLUNTARIOS_VER = 26,
        PERMPES_CLIALUMNOS_VER = 27,
        PERMPES_CLIMASCOTAS_VER = 28,
        PERMPES_CLIVOLUNTARIOS_VER = 29,
        PERMPES_PACIENTES_VER = 30,
        PERMPES_CLIPACIENTES_VER = 31,
        PERMPES_PACDEMUTUA_VER = 32,
        PERMPES_DATOSRESIDENTE_VER = 33,
        PERMPES_FINANCIADOR_VER = 34,
        PERMPES_TARIFAPORTRAB_VER = 35,
        PERMPES_CONFIGCONTACLI_VER = 36,
        PERMPES_TERCEROPOTEN_VER = 37,
        PERMPES_CONFIGCONTATRAB_VER = 38,
        PERMPES_CLITERCEROS_VER = 39,
        PERMPES_POTENTERCERO_VER = 40,
        PERMPES_CLIFINANCIADOR_VER = 41,
        PERMPES_ALUMRELALUM_VER = 42,
        PERMPES_BONIFICADA_VER = 43,
        PERMPES_PACRELPAC_VER = 44,
        PERMPES_MUTDEUNPAC_VER = 45,
        PERMPES_CONFIGCONTATER_VER = 46,
        PERMPES_MEDICACION_VER = 47,

        //Permisos expedientes
        PERMPES_NOTAS_EXP_VER = 48,
        /// <summary>
        /// Case-file permissions occupy 48 to 92. Most carry _EXP_, but PERMPES_PACTER_VER and
        /// PERMPES_COSTE_SEG_VER in this block do not, so the suffix alone does not place a member.
        /// </summary>
        PERMPES_OTROS_DATOS_EXP_VER = 49,
        PERMPES_OTROS_DATOS2_EXP_VER = 50,
        PERMPES_OTROS_DATOS3_EXP_VER = 51,
        PERMPES_DOCUMENTACION_EXP_VER = 52,
        PERMPES_LINKS_EXP_VER = 53,
        PERMPES_CLIEPROP_EXP_VER = 54,
        PERMPES_CLIPOTEN_EXP_VER = 55,
        PERMPES_TRABAJADORES_EXP_VER = 56,
        PERMPES_CLIOTROS_EXP_VER = 57,
        PERMPES_CLIECONT_EXP_VER = 58,       
        PERMPES_PROCPRO_EXP_VER = 59,
        PERMPES_ABOGCONT_EXP_VER = 60,
        PERMPES_ABOGPROP_EXP_VER = 61,
        PERMPES_PROCCONT_EXP_VER = 62,
        PERMPES_ORGANISMO_EXP_VER = 63,
        PERMPES_JUZGADOS_EXP_VER = 64,
        PERMPES_COLABORA_EXP_VER = 65,
        PERMPES_CONTACTOS_EXP_VER = 66,
        PERMPES_EMPLAZAMIENTO_EXP_VER = 67,
        PERMPES_MUTUA_EXP_VER = 68,
        PERMPES_ALUMNO_EXP_VER = 69,
        PERMPES_PROVEEDOR_EXP_VER = 70,
        PERMPES_PACIENTE_EXP_VER = 71,
        PERMPES_MASCOTA_EXP_VER = 72,
        PERMPES_COMPANIA_EXP_VER = 73,
        PERMPES_VOLUNTARIO_EXP_VER = 74,
        PERMPES_FINANCIERA_EXP_VER = 75,
        PERMPES_TERCERAEDAD_EXP_VER = 76,
        /// <summary>
        /// Several concepts appear in both blocks with different values, for example BONIFICADA is
        /// 43 for clients and 77 here.
        /// </summary>
        PERMPES_BONIFICADA_EXP_VER = 77,
        PERMPES_TARIFA_EXP_VER = 78,
        PERMPES_IMAGEN_EXP_VER = 79,
        PERMPES_FASE_EXP_VER = 80,
        PERMPES_INMUEBLE_EXP_VER = 81,
        PERMPES_SEGUROS_EXP_VER = 82,
        PERMPES_RECOBROS_EXP_VER = 83,
        PERMPES_BANCOS_EXP_VER = 84,
        PERMPES_PERITO_EXP_VER = 85,
        PERMPES_TALLER_EXP_VER = 86,
        PERMPES_OTROS_EXP_VER = 87,
        PERMPES_EXPSUBUSU_EXP_VER = 88,
        PERMPES_PACTER_VER = 89,
        PERMPES_COSTE_SEG_VER = 90,
        PERMPES_NOTARIA_EXP_VER = 91,
        PERMPES_CLIECOLIT_EXP_VER = 92,

        //Datos Perfil
        PERMPES_DATOSPERFIL_VER = 93,

        /// <summary>
        /// 93 and 94 sit outside both grouped blocks.
        /// </summary>
        PERMPES_DIAGNOSTICOS_VER = 94,

        /// <summary>
        /// 95 and 96 carry _EXP_ but lie after 93 and 94, outside 48 to 92, so a numeric range
        /// check for case-file permissions leaves them out.
        /// </summary>
        PERMPES_GRALINMUEBLES_EXP_VER = 95,
        PERMPES_VEHICULOS_EXP_VER = 96,

    }
}
