/*
 * Holds per-suffix display switches on config and decides whether each extra client field is
 * visible. The bVerHistorial_ and bVerEconomico_ groups start as true and can only be set from
 * inside this assembly, because their setters are internal. VisibilidadOtrosDatosTipoFic maps a
 * field name to its bverotrosdatos flag on a tipoficherocli. It combines that flag with the switch
 * for the group the field belongs to, so both must be on. ClonSuperficial hands out a memberwise
 * copy, so changes to the copy's own fields leave the original unchanged.
 */
namespace Modelo.Entidades
{
    /// <summary>
    /// Clase configuración
    /// </summary>
    public partial class config
    {
        /// <summary>
        /// Thirteen history switches, one per suffix, mirrored by the thirteen economic switches
        /// below. Every one defaults to true, so a switch that is never set stays on.
        /// </summary>
        public bool bVerHistorial_Exp { get; internal set; } = true;
        public bool bVerHistorial_Cli { get; internal set; } = true;
        public bool bVerHistorial_Pot { get; internal set; } = true;
        public bool bVerHistorial_Alu { get; internal set; } = true;
        public bool bVerHistorial_Pac { get; internal set; } = true;
        public bool bVerHistorial_Ter { get; internal set; } = true;
        public bool bVerHistorial_Com { get; internal set; } = true;
        public bool bVerHistorial_Fin { get; internal set; } = true;
        public bool bVerHistorial_Tut { get; internal set; } = true;
        public bool bVerHistorial_Vol { get; internal set; } = true;
        public bool bVerHistorial_Pro { get; internal set; } = true;
        public bool bVerHistorial_Tra { get; internal set; } = true;
        public bool bVerHistorial_Ase { get; internal set; } = true;

        /// <summary>
        /// Same suffix set as the history block. The internal setter lets any caller read these
        /// values, but only code in this assembly can change them.
        /// </summary>
        public bool bVerEconomico_Exp { get; internal set; } = true;
        public bool bVerEconomico_Cli { get; internal set; } = true;
        public bool bVerEconomico_Pot { get; internal set; } = true;
        public bool bVerEconomico_Alu { get; internal set; } = true;
        public bool bVerEconomico_Pac { get; internal set; } = true;
        public bool bVerEconomico_Ter { get; internal set; } = true;
        public bool bVerEconomico_Com { get; internal set; } = true;
        public bool bVerEconomico_Fin { get; internal set; } = true;
        public bool bVerEconomico_Tut { get; internal set; } = true;
        public bool bVerEconomico_Vol { get; internal set; } = true;
        public bool bVerEconomico_Pro { get; internal set; } = true;
        public bool bVerEconomico_Tra { get; internal set; } = true;
        public bool bVerEconomico_Ase { get; internal set; } = true;

        /// <summary>
        /// validacion 
        /// </summary>
        /// <param name="campo">recibe el campo a validar </param>
        /// <param name="tipoFicheroCli">recibe el tipo de ficheroCli </param>
        /// <returns>true/false</returns>
        private bool VisibilidadOtrosDatosTipoFic(string campo, tipoficherocli tipoFicheroCli)
        {
            // The three group switches are worked out once before the switch, so each case needs
            // only one AND with its own field flag.
            bool visibleTab = false;
            bool visibleTab2 = false;
            bool visibleTab3 = false;

            // A group counts as on only when its value equals exactly 1; 0 or any other number
            // gives false. verfichaampliada gates the first group, verotrosdatos2cli the second
            // and verotrosdatos3cli the third.
            visibleTab = (tipoFicheroCli.verfichaampliada == 1) ? true : false;
            visibleTab2 = (tipoFicheroCli.verotrosdatos2cli == 1) ? true : false;
            visibleTab3 = (tipoFicheroCli.verotrosdatos3cli == 1) ? true : false;

            // Matching is on the exact, case-sensitive string, so "NIE" or "nie " falls to default
            // and returns false. A null campo also reaches default.
            switch (campo)
            {
                // Ficha 2
                case "nie":
                    // Fields in this first group need both verfichaampliada and their own flag.
                    // For example, verfichaampliada = 1 with bverotrosdatosnie = 1 returns true.
                    // verfichaampliada = 1 with bverotrosdatosnie = 0 returns false, and so does
                    // verfichaampliada = 0 whatever the field flag is.
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatosnie);
                case "pasaporte":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatospasaporte);
                case "tarjetaresidencia":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatostarjetaresidencia);
                case "campo21":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatoscampo21);
                case "campo22":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatoscampo22);
                case "campo23":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatoscampo23);
                case "campo24":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatoscampo24);
                case "origen":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatosorigen);
                case "zona":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatoszona);
                case "empresa":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatosempresa);
                case "departamento":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatosdepartamento);
                case "cargo":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatoscargo);
                case "numempleados":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatosnumempleados);
                case "sector":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatossector);
                case "fechanacimiento":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatosfechanacimiento);
                case "fechapermiso":
                    return visibleTab && ShortToBool(tipoFicheroCli.bverotrosdatosfechapermiso);

                //Ficha 3
                case "campo1":
                    // The second group is gated by verotrosdatos2cli. It covers campo1 to campo10,
                    // campofecha1 to campofecha4 and persofecha2 to persofecha5, each also needing
                    // its own bverotrosdatos flag set to 1.
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo1);
                case "campo2":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo2);
                case "campo3":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo3);
                case "campo4":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo4);
                case "campo5":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo5);
                case "campo6":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo6);
                case "campo7":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo7);
                case "campo8":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo8);
                case "campo9":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo9);
                case "campo10":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo10);
                case "campofecha1":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha1);
                case "campofecha2":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha2);
                case "campofecha3":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha3);
                case "campofecha4":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha4);
                case "persofecha2":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha2);
                case "persofecha3":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha3);
                case "persofecha4":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha4);
                case "persofecha5":
                    return visibleTab2 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha5);

                // Ficha 4
                case "campo11":
                    // The third group is gated by verotrosdatos3cli. It covers campo11 to campo20,
                    // campofecha5 to campofecha8, perso74 to perso79 and persofecha6 to
                    // persofecha9. campo21 to campo24 belong to the first group, not this one.
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo11);
                case "campo12":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo12);
                case "campo13":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo13);
                case "campo14":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo14);
                case "campo15":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo15);
                case "campo16":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo16);
                case "campo17":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo17);
                case "campo18":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo18);
                case "campo19":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo19);
                case "campo20":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampo20);
                case "campofecha5":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha5);
                case "campofecha6":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha6);
                case "campofecha7":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha7);
                case "campofecha8":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatoscampofecha8);
                case "perso74":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatosperso74);
                case "perso75":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatosperso75);
                case "perso76":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatosperso76);
                case "perso77":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatosperso77);
                case "perso78":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatosperso78);
                case "perso79":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatosperso79);
                case "persofecha6":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha6);
                case "persofecha7":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha7);
                case "persofecha8":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha8);
                case "persofecha9":
                    return visibleTab3 && ShortToBool(tipoFicheroCli.bverotrosdatospersofecha9);
                // Any name not listed is reported as hidden rather than raising an error. A new
                // field must get its own case here, or it will always return false.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the value 1 maps to true; null, 0 and any other value such as 2 or -1 map to false.
        /// </summary>
        private bool ShortToBool(short? numero)
        {
            return ((numero == 1) ? true : false);
        }
        
        // hacer un clon del objeto config y devolver este para la session, asi los cambios que hagan en
        // la session no afectan al original
        public config ClonSuperficial()
        {
            // MemberwiseClone copies every field into a new config instance, so setting a bool
            // switch on the copy leaves the original's switch as it was. Any reference-typed field
            // would still point at the same object from both instances.
            return (config)this.MemberwiseClone();
        }

        /// <summary>
        /// These three switches also default to true and follow the same internal-setter rule as
        /// the blocks above.
        /// </summary>
        public bool bverbonosnotas1 { get; internal set; } = true;
        public bool bverselecactus { get; internal set; } = true;
        public bool bactuacionescalificaciones { get; internal set; } = true;
    }
}
