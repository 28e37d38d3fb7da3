/*
 * Plain record of per-tipofichero settings: a long set of nullable short flags whose names start
 * with b, plus a few ints, one bool and the tipofichero string. No code here reads the flags, and
 * each starts null, so readers must decide how null compares with zero or any other value.
 */
using System;

namespace Modelo.Entidades
{
    public class tipoficherocli
    {
        /// <summary>
        /// Every b flag in this block is short? rather than bool, so null, 0 and any other number
        /// are distinct states that callers must tell apart.
        /// </summary>
        public short? bcalcularedadmescli { get; set; }
        public short? bfechaaltacli { get; set; }
        public short? bnumcli { get; set; }
        public short? busucli { get; set; }
        public short? bverestadocli { get; set; }
        public short? bvercontactocli { get; set; }
        public short? bvercontactootros { get; set; }
        public short? bverfechabajacli { get; set; }
        public short? bvernacionalidadcli { get; set; }
        public short? bvernatjuridicacli { get; set; }
        public short? bvernatjuridicaotros { get; set; }
        public short? bvernomcomercialcli { get; set; }
        /// <summary>
        /// bverotrosdatoscampo1 to bverotrosdatoscampo24 are declared in string-sort order (1, 10
        /// to 19, 2, 20 to 24, 3 and so on), so finding a number means searching by name rather
        /// than position.
        /// </summary>
        public short? bverotrosdatoscampo1 { get; set; }
        public short? bverotrosdatoscampo10 { get; set; }
        public short? bverotrosdatoscampo11 { get; set; }
        public short? bverotrosdatoscampo12 { get; set; }
        public short? bverotrosdatoscampo13 { get; set; }
        public short? bverotrosdatoscampo14 { get; set; }
        public short? bverotrosdatoscampo15 { get; set; }
        public short? bverotrosdatoscampo16 { get; set; }
        public short? bverotrosdatoscampo17 { get; set; }
        public short? bverotrosdatoscampo18 { get; set; }
        public short? bverotrosdatoscampo19 { get; set; }
        public short? bverotrosdatoscampo2 { get; set; }
        public short? bverotrosdatoscampo20 { get; set; }
        public short? bverotrosdatoscampo21 { get; set; }
        public short? bverotrosdatoscampo22 { get; set; }
        public short? bverotrosdatoscampo23 { get; set; }
        public short? bverotrosdatoscampo24 { get; set; }
        public short? bverotrosdatoscampo3 { get; set; }
        public short? bverotrosdatoscampo4 { get; set; }
        public short? bverotrosdatoscampo5 { get; set; }
        public short? bverotrosdatoscampo6 { get; set; }
        public short? bverotrosdatoscampo7 { get; set; }
        public short? bverotrosdatoscampo8 { get; set; }
        public short? bverotrosdatoscampo9 { get; set; }
        /// <summary>
        /// The eight campofecha flags follow the numbered text-field flags and are also short?.
        /// </summary>
        public short? bverotrosdatoscampofecha1 { get; set; }
        public short? bverotrosdatoscampofecha2 { get; set; }
        public short? bverotrosdatoscampofecha3 { get; set; }
        public short? bverotrosdatoscampofecha4 { get; set; }
        public short? bverotrosdatoscampofecha5 { get; set; }
        public short? bverotrosdatoscampofecha6 { get; set; }
        public short? bverotrosdatoscampofecha7 { get; set; }
        public short? bverotrosdatoscampofecha8 { get; set; }
        public short? bverotrosdatoscargo { get; set; }
        public short? bverotrosdatosdepartamento { get; set; }
        public short? bverotrosdatosedad { get; set; }
        public short? bverotrosdatosempresa { get; set; }
        public short? bverotrosdatosfechanacimiento { get; set; }
        public short? bverotrosdatosfechapermiso { get; set; }
        public short? bverotrosdatosnie { get; set; }
        public short? bverotrosdatosnumempleados { get; set; }
        public short? bverotrosdatosorigen { get; set; }
        public short? bverotrosdatospasaporte { get; set; }
        /// <summary>
        /// The perso74 to perso79 flags and the persofecha2 to persofecha9 flags keep their numbers
        /// as they stand; nothing in this class maps them to other members.
        /// </summary>
        public short? bverotrosdatosperso74 { get; set; }
        public short? bverotrosdatosperso75 { get; set; }
        public short? bverotrosdatosperso76 { get; set; }
        public short? bverotrosdatosperso77 { get; set; }
        public short? bverotrosdatosperso78 { get; set; }
        public short? bverotrosdatosperso79 { get; set; }
        public short? bverotrosdatospersofecha2 { get; set; }
        public short? bverotrosdatospersofecha3 { get; set; }
        public short? bverotrosdatospersofecha4 { get; set; }
        public short? bverotrosdatospersofecha5 { get; set; }
        public short? bverotrosdatospersofecha6 { get; set; }
        public short? bverotrosdatospersofecha7 { get; set; }
        public short? bverotrosdatospersofecha8 { get; set; }
        public short? bverotrosdatospersofecha9 { get; set; }
        public short? bverotrosdatossector { get; set; }
        public short? bverotrosdatostarjetaresidencia { get; set; }
        public short? bverotrosdatoszona { get; set; }
        /// <summary>
        /// bVerPaisCliente is the only plain bool in the class; unlike the short? flags around it,
        /// it defaults to false and cannot be null.
        /// </summary>
        public bool bVerPaisCliente { get; set; }
        public short? bvertipoficherocli { get; set; }
        /// <summary>
        /// icod and tipobd are non-nullable ints and default to 0 on a new instance.
        /// </summary>
        public int icod { get; set; }
        public int tipobd { get; set; }
        public string tipofichero { get; set; }
        /// <summary>
        /// verfichaampliada, verotrosdatos2cli and verotrosdatos3cli are plain ints rather than
        /// short?, so they cannot be null and start at 0.
        /// </summary>
        public int verfichaampliada { get; set; }
        public int verotrosdatos2cli { get; set; }
        public int verotrosdatos3cli { get; set; }
    }
}
