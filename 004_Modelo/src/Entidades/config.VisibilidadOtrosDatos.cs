/*
 * Decides whether an optional extra data field should be shown for a given record type, based on
 * settings held in this partial config class. The public entry point checks the runtime type of
 * its second argument and passes control to one of two helpers. The client-type helper works in
 * two steps: it reads one master switch for the field's group, then the per-field flag. A field is
 * visible only when both are on. Any type, field name or group it does not recognise gives false,
 * so callers get a plain yes/no and never an exception from the lookup.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace Modelo.Entidades
{
    public partial class config
    {
        /// <summary>
        /// Takes the field key and a value typed as object, so one method serves both client kinds
        /// and file kinds. The result depends only on configuration fields already loaded into this
        /// instance; nothing is written back.
        /// </summary>
        public bool VisibilidadOtrosDatos(string campo, object tipo)
        {
            // The is test matches boxed enum values of the client-kind enum. A null tipo fails
            // both checks and drops to the final false. An int holding the same number as an enum
            // member does not match, because the boxed type is compared and not the value.
            if (tipo is Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)
                return VisibilidadOtrosDatosTipoCli(campo, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)tipo);
            // This is the second supported kind, resolved by a helper not in this file; its rules
            // for each field may differ from the client-type rules below.
            if (tipo is tipoficherocli)
                return VisibilidadOtrosDatosTipoFic(campo, (tipoficherocli)tipo);
            // Reached when tipo is null or of any other type. The field is reported as hidden
            // rather than raising an error.
            return false;
        }

        /// <summary>
        /// Maps a field key to a visibility decision for one client kind. First it computes the
        /// group switches for that kind, then it switches on the exact, case-sensitive key. For
        /// example, "NIE" or " nie" falls to default and returns false. Keys are grouped into three
        /// blocks guarded by verFA, verOD2 and verOD3, and a key's block decides which master
        /// switch it needs.
        /// </summary>
        private bool VisibilidadOtrosDatosTipoCli(string campo, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCli)
        {

            // All three start false, so a client kind that matches no case leaves them unused and
            // the method still returns false at the end.
            bool verFA=false; bool verOD2=false; bool verOD3=false;

            // Each of the four handled kinds reads its own set of master switches. Every inner
            // switch ends in a return, so control never continues from one kind into the next.
            switch (tipoCli)
            {
                // For ordinary clients, both the group switches and the per-field flags come from
                // the fields ending in cli.
                case (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente):
                    // verFA is true only when verfichaampliada holds exactly 1. A value of 0, 2 or
                    // -1 leaves the whole first block hidden, whatever its per-field flags say.
                    verFA = verfichaampliada == 1 && (verfichaampliada == 1);
                    // Master switch for the second block of numbered fields (campo1 to campo10,
                    // campofecha1 to campofecha4, persofecha2 to persofecha5). As with verFA, it
                    // must be exactly 1.
                    verOD2 = verotrosdatos2cli == 1 && (verotrosdatos2cli == 1);
                    // Master switch for the third block (campo11 to campo20, campofecha5 to
                    // campofecha8, perso74 to perso79, persofecha6 to persofecha9).
                    verOD3 = verotrosdatos3cli == 1 && (verotrosdatos3cli == 1);

                    // A null campo matches no case label, so it goes to default and returns false
                    // without throwing.
                    switch (campo)
                    {
                        // The && short-circuits. When verFA is false, ShortToBool is not called
                        // and the answer is false. Example: verfichaampliada = 1 and the nie flag
                        // reads as true gives true; verfichaampliada = 0 gives false without
                        // reading the flag.
                        case "nie": return verFA && ShortToBool(bverotrosdatosniecli);
                        case "pasaporte": return verFA && ShortToBool(bverotrosdatospasaportecli);
                        case "tarjetaresidencia": return verFA && ShortToBool(bverotrosdatostarjetaresidenciacli);
                        case "campo21": return verFA && ShortToBool(bverotrosdatoscampo21cli);
                        case "campo22": return verFA && ShortToBool(bverotrosdatoscampo22cli);
                        case "campo23": return verFA && ShortToBool(bverotrosdatoscampo23cli);
                        case "campo24": return verFA && ShortToBool(bverotrosdatoscampo24cli);
                        case "origen": return verFA && ShortToBool(bverotrosdatosorigencli);
                        case "zona": return verFA && ShortToBool(bverotrosdatoszonacli);

                        // These seven keys use the same verFA gate as the identity fields above.
                        // Moving a key to another block means changing which master variable
                        // precedes the && here and in the matching lines of the other kinds.
                        case "empresa": return verFA && ShortToBool(bverotrosdatosempresacli);
                        case "departamento": return verFA && ShortToBool(bverotrosdatosdepartamentocli);
                        case "cargo": return verFA && ShortToBool(bverotrosdatoscargocli);
                        case "numempleados": return verFA && ShortToBool(bverotrosdatosnumempleadoscli);
                        case "sector": return verFA && ShortToBool(bverotrosdatossectorcli);
                        case "fechanacimiento": return verFA && ShortToBool(bverotrosdatosfechanacimientocli);
                        case "fechapermiso": return verFA && ShortToBool(bverotrosdatosfechapermisocli);
                        //Campos cli
                        case "campo1": return verOD2 && ShortToBool(bverotrosdatoscampo1cli);
                        // Every key from campo1 to persofecha5 in this block needs verOD2 and its
                        // own cli flag. Turning off verotrosdatos2cli hides all of them at once.
                        case "campo2": return verOD2 && ShortToBool(bverotrosdatoscampo2cli);
                        case "campo3": return verOD2 && ShortToBool(bverotrosdatoscampo3cli);
                        case "campo4": return verOD2 && ShortToBool(bverotrosdatoscampo4cli);
                        case "campo5": return verOD2 && ShortToBool(bverotrosdatoscampo5cli);
                        case "campo6": return verOD2 && ShortToBool(bverotrosdatoscampo6cli);
                        case "campo7": return verOD2 && ShortToBool(bverotrosdatoscampo7cli);
                        case "campo8": return verOD2 && ShortToBool(bverotrosdatoscampo8cli);
                        case "campo9": return verOD2 && ShortToBool(bverotrosdatoscampo9cli);
                        case "campo10": return verOD2 && ShortToBool(bverotrosdatoscampo10cli);
                        case "campofecha1": return verOD2 && ShortToBool(bverotrosdatoscampofecha1cli);
                        case "campofecha2": return verOD2 && ShortToBool(bverotrosdatoscampofecha2cli);
                        case "campofecha3": return verOD2 && ShortToBool(bverotrosdatoscampofecha3cli);
                        case "campofecha4": return verOD2 && ShortToBool(bverotrosdatoscampofecha4cli);
                        case "persofecha2": return verOD2 && ShortToBool(bverotrosdatospersofecha2cli);
                        case "persofecha3": return verOD2 && ShortToBool(bverotrosdatospersofecha3cli);
                        case "persofecha4": return verOD2 && ShortToBool(bverotrosdatospersofecha4cli);
                        case "persofecha5": return verOD2 && ShortToBool(bverotrosdatospersofecha5cli);
                        //Campos cli3
                        case "campo11": return verOD3 && ShortToBool(bverotrosdatoscampo11cli);
                        // The third block follows the same pattern with verOD3. A key such as
                        // campo11 shown for clients needs verotrosdatos3cli == 1 and
                        // bverotrosdatoscampo11cli read as true.
                        case "campo12": return verOD3 && ShortToBool(bverotrosdatoscampo12cli);
                        case "campo13": return verOD3 && ShortToBool(bverotrosdatoscampo13cli);
                        case "campo14": return verOD3 && ShortToBool(bverotrosdatoscampo14cli);
                        case "campo15": return verOD3 && ShortToBool(bverotrosdatoscampo15cli);
                        case "campo16": return verOD3 && ShortToBool(bverotrosdatoscampo16cli);
                        case "campo17": return verOD3 && ShortToBool(bverotrosdatoscampo17cli);
                        case "campo18": return verOD3 && ShortToBool(bverotrosdatoscampo18cli);
                        case "campo19": return verOD3 && ShortToBool(bverotrosdatoscampo19cli);
                        case "campo20": return verOD3 && ShortToBool(bverotrosdatoscampo20cli);
                        case "campofecha5": return verOD3 && ShortToBool(bverotrosdatoscampofecha5cli);
                        case "campofecha6": return verOD3 && ShortToBool(bverotrosdatoscampofecha6cli);
                        case "campofecha7": return verOD3 && ShortToBool(bverotrosdatoscampofecha7cli);
                        case "campofecha8": return verOD3 && ShortToBool(bverotrosdatoscampofecha8cli);
                        case "perso74": return verOD3 && ShortToBool(bverotrosdatosperso74cli);
                        case "perso75": return verOD3 && ShortToBool(bverotrosdatosperso75cli);
                        case "perso76": return verOD3 && ShortToBool(bverotrosdatosperso76cli);
                        case "perso77": return verOD3 && ShortToBool(bverotrosdatosperso77cli);
                        case "perso78": return verOD3 && ShortToBool(bverotrosdatosperso78cli);
                        case "perso79": return verOD3 && ShortToBool(bverotrosdatosperso79cli);
                        case "persofecha6": return verOD3 && ShortToBool(bverotrosdatospersofecha6cli);
                        case "persofecha7": return verOD3 && ShortToBool(bverotrosdatospersofecha7cli);
                        case "persofecha8": return verOD3 && ShortToBool(bverotrosdatospersofecha8cli);
                        case "persofecha9": return verOD3 && ShortToBool(bverotrosdatospersofecha9cli);
                        // A key not listed for clients, including the fecha keys that only the
                        // worker branch accepts, is reported hidden here.
                        default: return false;
                    }

                    break;
                // For workers, the group switches come from fields ending in trab. The per-field
                // flags are read from the same cli-suffixed fields used by the Cliente branch, so
                // changing one of those flags affects both kinds.
                case (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador):

                    // Worker master switch for the first block, with the same exactly-1 rule:
                    // verFichaAmpliadatrab == 1 makes verFA true.
                    verFA = verFichaAmpliadatrab == 1 && (verFichaAmpliadatrab == 1);
                    verOD2 = verotrosdatos2trab == 1 && (verotrosdatos2trab == 1);
                    verOD3 = verotrosdatos3trab == 1 && (verotrosdatos3trab == 1);

                    // The worker key set is the client key set plus five extra keys in the first
                    // block.
                    switch (campo)
                    {
                        // Same flag as the client nie case, but gated by the worker master switch.
                        // Example: verFichaAmpliadatrab = 1 and verfichaampliada = 0 can show nie
                        // for a worker while hiding it for a client.
                        case "nie": return verFA && ShortToBool(bverotrosdatosniecli);
                        case "pasaporte": return verFA && ShortToBool(bverotrosdatospasaportecli);
                        case "tarjetaresidencia": return verFA && ShortToBool(bverotrosdatostarjetaresidenciacli);
                        case "campo21": return verFA && ShortToBool(bverotrosdatoscampo21cli);
                        case "campo22": return verFA && ShortToBool(bverotrosdatoscampo22cli);
                        case "campo23": return verFA && ShortToBool(bverotrosdatoscampo23cli);
                        case "campo24": return verFA && ShortToBool(bverotrosdatoscampo24cli);
                        case "origen": return verFA && ShortToBool(bverotrosdatosorigencli);
                        case "zona": return verFA && ShortToBool(bverotrosdatoszonacli);

                        // The company and personal-detail keys need verFA here too, now taken from
                        // verFichaAmpliadatrab.
                        case "empresa": return verFA && ShortToBool(bverotrosdatosempresacli);
                        case "departamento": return verFA && ShortToBool(bverotrosdatosdepartamentocli);
                        case "cargo": return verFA && ShortToBool(bverotrosdatoscargocli);
                        case "numempleados": return verFA && ShortToBool(bverotrosdatosnumempleadoscli);
                        case "sector": return verFA && ShortToBool(bverotrosdatossectorcli);
                        case "fechanacimiento": return verFA && ShortToBool(bverotrosdatosfechanacimientocli);
                        case "fechapermiso": return verFA && ShortToBool(bverotrosdatosfechapermisocli);
                        // Unlike the other keys, the five keys here are spelled the same as the
                        // flag field they read. A caller has to pass the full name, such as
                        // "bverotrosdatosfecha9cli", to reach them. Only this branch lists them,
                        // so the same key gives false for the other three kinds.
                        case "bverotrosdatosfecha9cli": return verFA && ShortToBool(bverotrosdatosfecha9cli);
                        case "bverotrosdatosfecha10cli": return verFA && ShortToBool(bverotrosdatosfecha10cli);
                        case "bverotrosdatosfecha11cli": return verFA && ShortToBool(bverotrosdatosfecha11cli);
                        case "bverotrosdatosfecha12cli": return verFA && ShortToBool(bverotrosdatosfecha12cli);
                        case "bverotrosdatosfecha13cli": return verFA && ShortToBool(bverotrosdatosfecha13cli);

                        //Campos cli
                        case "campo1": return verOD2 && ShortToBool(bverotrosdatoscampo1cli);
                        // Second block for workers, gated by verotrosdatos2trab being exactly 1
                        // and reading the cli-suffixed per-field flags.
                        case "campo2": return verOD2 && ShortToBool(bverotrosdatoscampo2cli);
                        case "campo3": return verOD2 && ShortToBool(bverotrosdatoscampo3cli);
                        case "campo4": return verOD2 && ShortToBool(bverotrosdatoscampo4cli);
                        case "campo5": return verOD2 && ShortToBool(bverotrosdatoscampo5cli);
                        case "campo6": return verOD2 && ShortToBool(bverotrosdatoscampo6cli);
                        case "campo7": return verOD2 && ShortToBool(bverotrosdatoscampo7cli);
                        case "campo8": return verOD2 && ShortToBool(bverotrosdatoscampo8cli);
                        case "campo9": return verOD2 && ShortToBool(bverotrosdatoscampo9cli);
                        case "campo10": return verOD2 && ShortToBool(bverotrosdatoscampo10cli);
                        case "campofecha1": return verOD2 && ShortToBool(bverotrosdatoscampofecha1cli);
                        case "campofecha2": return verOD2 && ShortToBool(bverotrosdatoscampofecha2cli);
                        case "campofecha3": return verOD2 && ShortToBool(bverotrosdatoscampofecha3cli);
                        case "campofecha4": return verOD2 && ShortToBool(bverotrosdatoscampofecha4cli);
                        case "persofecha2": return verOD2 && ShortToBool(bverotrosdatospersofecha2cli);
                        case "persofecha3": return verOD2 && ShortToBool(bverotrosdatospersofecha3cli);
                        case "persofecha4": return verOD2 && ShortToBool(bverotrosdatospersofecha4cli);
                        case "persofecha5": return verOD2 && ShortToBool(bverotrosdatospersofecha5cli);

                        //Campos cli3
                        case "campo11": return verOD3 && ShortToBool(bverotrosdatoscampo11cli);
                        // Third block for workers, gated by verotrosdatos3trab and again reading
                        // the cli-suffixed flags.
                        case "campo12": return verOD3 && ShortToBool(bverotrosdatoscampo12cli);
                        case "campo13": return verOD3 && ShortToBool(bverotrosdatoscampo13cli);
                        case "campo14": return verOD3 && ShortToBool(bverotrosdatoscampo14cli);
                        case "campo15": return verOD3 && ShortToBool(bverotrosdatoscampo15cli);
                        case "campo16": return verOD3 && ShortToBool(bverotrosdatoscampo16cli);
                        case "campo17": return verOD3 && ShortToBool(bverotrosdatoscampo17cli);
                        case "campo18": return verOD3 && ShortToBool(bverotrosdatoscampo18cli);
                        case "campo19": return verOD3 && ShortToBool(bverotrosdatoscampo19cli);
                        case "campo20": return verOD3 && ShortToBool(bverotrosdatoscampo20cli);
                        case "campofecha5": return verOD3 && ShortToBool(bverotrosdatoscampofecha5cli);
                        case "campofecha6": return verOD3 && ShortToBool(bverotrosdatoscampofecha6cli);
                        case "campofecha7": return verOD3 && ShortToBool(bverotrosdatoscampofecha7cli);
                        case "campofecha8": return verOD3 && ShortToBool(bverotrosdatoscampofecha8cli);
                        case "perso74": return verOD3 && ShortToBool(bverotrosdatosperso74cli);
                        case "perso75": return verOD3 && ShortToBool(bverotrosdatosperso75cli);
                        case "perso76": return verOD3 && ShortToBool(bverotrosdatosperso76cli);
                        case "perso77": return verOD3 && ShortToBool(bverotrosdatosperso77cli);
                        case "perso78": return verOD3 && ShortToBool(bverotrosdatosperso78cli);
                        case "perso79": return verOD3 && ShortToBool(bverotrosdatosperso79cli);
                        case "persofecha6": return verOD3 && ShortToBool(bverotrosdatospersofecha6cli);
                        case "persofecha7": return verOD3 && ShortToBool(bverotrosdatospersofecha7cli);
                        case "persofecha8": return verOD3 && ShortToBool(bverotrosdatospersofecha8cli);
                        case "persofecha9": return verOD3 && ShortToBool(bverotrosdatospersofecha9cli);
                        // Unknown worker keys return false, the same as in the other branches.
                        default: return false;
                    }

                    break;
                // Tercero records have their own full set of settings. The group switches end in
                // otros and the per-field flags end in otro, so none of them are shared with
                // clients or workers.
                case (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero):

                    // verFA for this kind depends on verFichaAmpliadaotros being exactly 1, so
                    // first-block fields can be hidden for this kind alone.
                    verFA = verFichaAmpliadaotros == 1 && (verFichaAmpliadaotros == 1);
                    verOD2 = verotrosdatos2otros == 1 && (verotrosdatos2otros == 1);
                    verOD3 = verotrosdatos3otros == 1 && (verotrosdatos3otros == 1);

                    switch (campo)
                    {
                        // Same key names as the client branch, mapped to the otro-suffixed flags.
                        // A caller can use one key for every kind and let tipo select the setting.
                        case "nie": return verFA && ShortToBool(bverotrosdatosnieotro);
                        case "pasaporte": return verFA && ShortToBool(bverotrosdatospasaporteotro);
                        case "tarjetaresidencia": return verFA && ShortToBool(bverotrosdatostarjetaresidenciaotro);
                        case "campo21": return verFA && ShortToBool(bverotrosdatoscampo21otro);
                        case "campo22": return verFA && ShortToBool(bverotrosdatoscampo22otro);
                        case "campo23": return verFA && ShortToBool(bverotrosdatoscampo23otro);
                        case "campo24": return verFA && ShortToBool(bverotrosdatoscampo24otro);
                        case "origen": return verFA && ShortToBool(bverotrosdatosorigenotro);

                        // Like the other three kinds, this branch covers origin, zone and the
                        // company and personal fields under verFA, but not the five extra fecha
                        // keys of the worker branch.
                        case "zona": return verFA && ShortToBool(bverotrosdatoszonaotro);
                        case "empresa": return verFA && ShortToBool(bverotrosdatosempresaotro);
                        case "departamento": return verFA && ShortToBool(bverotrosdatosdepartamentootro);
                        case "cargo": return verFA && ShortToBool(bverotrosdatoscargootro);
                        case "numempleados": return verFA && ShortToBool(bverotrosdatosnumempleadosotro);
                        case "sector": return verFA && ShortToBool(bverotrosdatossectorotro);
                        case "fechanacimiento": return verFA && ShortToBool(bverotrosdatosfechanacimientootro);
                        case "fechapermiso": return verFA && ShortToBool(bverotrosdatosfechapermisootro);


                        //Campos cli
                        case "campo1": return verOD2 && ShortToBool(bverotrosdatoscampo1otro);
                        // Second block for this kind, needing verotrosdatos2otros == 1 and the
                        // matching otro-suffixed flag.
                        case "campo2": return verOD2 && ShortToBool(bverotrosdatoscampo2otro);
                        case "campo3": return verOD2 && ShortToBool(bverotrosdatoscampo3otro);
                        case "campo4": return verOD2 && ShortToBool(bverotrosdatoscampo4otro);
                        case "campo5": return verOD2 && ShortToBool(bverotrosdatoscampo5otro);
                        case "campo6": return verOD2 && ShortToBool(bverotrosdatoscampo6otro);
                        case "campo7": return verOD2 && ShortToBool(bverotrosdatoscampo7otro);
                        case "campo8": return verOD2 && ShortToBool(bverotrosdatoscampo8otro);
                        case "campo9": return verOD2 && ShortToBool(bverotrosdatoscampo9otro);
                        case "campo10": return verOD2 && ShortToBool(bverotrosdatoscampo10otro);
                        case "campofecha1": return verOD2 && ShortToBool(bverotrosdatoscampofecha1otro);
                        case "campofecha2": return verOD2 && ShortToBool(bverotrosdatoscampofecha2otro);
                        case "campofecha3": return verOD2 && ShortToBool(bverotrosdatoscampofecha3otro);
                        case "campofecha4": return verOD2 && ShortToBool(bverotrosdatoscampofecha4otro);
                        case "persofecha2": return verOD2 && ShortToBool(bverotrosdatospersofecha2otro);
                        case "persofecha3": return verOD2 && ShortToBool(bverotrosdatospersofecha3otro);
                        case "persofecha4": return verOD2 && ShortToBool(bverotrosdatospersofecha4otro);
                        case "persofecha5": return verOD2 && ShortToBool(bverotrosdatospersofecha5otro);

                        //Campos cli3
                        case "campo11": return verOD3 && ShortToBool(bverotrosdatoscampo11otro);
                        // Third block for this kind, needing verotrosdatos3otros == 1 and the
                        // matching otro-suffixed flag.
                        case "campo12": return verOD3 && ShortToBool(bverotrosdatoscampo12otro);
                        case "campo13": return verOD3 && ShortToBool(bverotrosdatoscampo13otro);
                        case "campo14": return verOD3 && ShortToBool(bverotrosdatoscampo14otro);
                        case "campo15": return verOD3 && ShortToBool(bverotrosdatoscampo15otro);
                        case "campo16": return verOD3 && ShortToBool(bverotrosdatoscampo16otro);
                        case "campo17": return verOD3 && ShortToBool(bverotrosdatoscampo17otro);
                        case "campo18": return verOD3 && ShortToBool(bverotrosdatoscampo18otro);
                        case "campo19": return verOD3 && ShortToBool(bverotrosdatoscampo19otro);
                        case "campo20": return verOD3 && ShortToBool(bverotrosdatoscampo20otro);
                        case "campofecha5": return verOD3 && ShortToBool(bverotrosdatoscampofecha5otro);
                        case "campofecha6": return verOD3 && ShortToBool(bverotrosdatoscampofecha6otro);
                        case "campofecha7": return verOD3 && ShortToBool(bverotrosdatoscampofecha7otro);
                        case "campofecha8": return verOD3 && ShortToBool(bverotrosdatoscampofecha8otro);
                        case "perso74": return verOD3 && ShortToBool(bverotrosdatosperso74otro);
                        case "perso75": return verOD3 && ShortToBool(bverotrosdatosperso75otro);
                        case "perso76": return verOD3 && ShortToBool(bverotrosdatosperso76otro);
                        case "perso77": return verOD3 && ShortToBool(bverotrosdatosperso77otro);
                        case "perso78": return verOD3 && ShortToBool(bverotrosdatosperso78otro);
                        case "perso79": return verOD3 && ShortToBool(bverotrosdatosperso79otro);
                        case "persofecha6": return verOD3 && ShortToBool(bverotrosdatospersofecha6otro);
                        case "persofecha7": return verOD3 && ShortToBool(bverotrosdatospersofecha7otro);
                        case "persofecha8": return verOD3 && ShortToBool(bverotrosdatospersofecha8otro);
                        case "persofecha9": return verOD3 && ShortToBool(bverotrosdatospersofecha9otro);
                        // Any other key, including the worker-only fecha keys, returns false.
                        default: return false;
                    }

                    break;
                // Potential clients use group switches ending in clipot and per-field flags ending
                // in pot, a separate set again from the other three kinds.
                case (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial):

                    // Example: verFichaAmpliadaclipot = 1 and bverotrosdatosniepot read as true
                    // makes nie visible for potential clients, even when the client settings hide
                    // it.
                    verFA = verFichaAmpliadaclipot == 1 && (verFichaAmpliadaclipot == 1);
                    verOD2 = verotrosdatos2clipot == 1 && (verotrosdatos2clipot == 1);
                    verOD3 = verotrosdatos3clipot == 1 && (verotrosdatos3clipot == 1);

                    switch (campo)
                    {
                        // The key names match the other branches; only the backing fields differ,
                        // chosen by the pot suffix.
                        case "nie": return verFA && ShortToBool(bverotrosdatosniepot);
                        case "pasaporte": return verFA && ShortToBool(bverotrosdatospasaportepot);
                        case "tarjetaresidencia": return verFA && ShortToBool(bverotrosdatostarjetaresidenciapot);
                        case "campo21": return verFA && ShortToBool(bverotrosdatoscampo21pot);
                        case "campo22": return verFA && ShortToBool(bverotrosdatoscampo22pot);
                        case "campo23": return verFA && ShortToBool(bverotrosdatoscampo23pot);
                        case "campo24": return verFA && ShortToBool(bverotrosdatoscampo24pot);
                        case "origen": return verFA && ShortToBool(bverotrosdatosorigenpot);

                        case "zona": return verFA && ShortToBool(bverotrosdatoszonapot);
                        case "empresa": return verFA && ShortToBool(bverotrosdatosempresapot);
                        case "departamento": return verFA && ShortToBool(bverotrosdatosdepartamentopot);
                        case "cargo": return verFA && ShortToBool(bverotrosdatoscargopot);
                        case "numempleados": return verFA && ShortToBool(bverotrosdatosnumempleadospot);
                        case "sector": return verFA && ShortToBool(bverotrosdatossectorpot);
                        case "fechanacimiento": return verFA && ShortToBool(bverotrosdatosfechanacimientopot);
                        case "fechapermiso": return verFA && ShortToBool(bverotrosdatosfechapermisopot);

                        //Campos cli
                        case "campo1": return verOD2 && ShortToBool(bverotrosdatoscampo1pot);
                        // Second block for potential clients, gated by verotrosdatos2clipot being
                        // exactly 1.
                        case "campo2": return verOD2 && ShortToBool(bverotrosdatoscampo2pot);
                        case "campo3": return verOD2 && ShortToBool(bverotrosdatoscampo3pot);
                        case "campo4": return verOD2 && ShortToBool(bverotrosdatoscampo4pot);
                        case "campo5": return verOD2 && ShortToBool(bverotrosdatoscampo5pot);
                        case "campo6": return verOD2 && ShortToBool(bverotrosdatoscampo6pot);
                        case "campo7": return verOD2 && ShortToBool(bverotrosdatoscampo7pot);
                        case "campo8": return verOD2 && ShortToBool(bverotrosdatoscampo8pot);
                        case "campo9": return verOD2 && ShortToBool(bverotrosdatoscampo9pot);
                        case "campo10": return verOD2 && ShortToBool(bverotrosdatoscampo10pot);
                        case "campofecha1": return verOD2 && ShortToBool(bverotrosdatoscampofecha1pot);
                        case "campofecha2": return verOD2 && ShortToBool(bverotrosdatoscampofecha2pot);
                        case "campofecha3": return verOD2 && ShortToBool(bverotrosdatoscampofecha3pot);
                        case "campofecha4": return verOD2 && ShortToBool(bverotrosdatoscampofecha4pot);
                        case "persofecha2": return verOD2 && ShortToBool(bverotrosdatospersofecha2pot);
                        case "persofecha3": return verOD2 && ShortToBool(bverotrosdatospersofecha3pot);
                        case "persofecha4": return verOD2 && ShortToBool(bverotrosdatospersofecha4pot);
                        case "persofecha5": return verOD2 && ShortToBool(bverotrosdatospersofecha5pot);

                        //Campos cli3
                        case "campo11": return verOD3 && ShortToBool(bverotrosdatoscampo11pot);
                        // Third block for potential clients, gated by verotrosdatos3clipot being
                        // exactly 1.
                        case "campo12": return verOD3 && ShortToBool(bverotrosdatoscampo12pot);
                        case "campo13": return verOD3 && ShortToBool(bverotrosdatoscampo13pot);
                        case "campo14": return verOD3 && ShortToBool(bverotrosdatoscampo14pot);
                        case "campo15": return verOD3 && ShortToBool(bverotrosdatoscampo15pot);
                        case "campo16": return verOD3 && ShortToBool(bverotrosdatoscampo16pot);
                        case "campo17": return verOD3 && ShortToBool(bverotrosdatoscampo17pot);
                        case "campo18": return verOD3 && ShortToBool(bverotrosdatoscampo18pot);
                        case "campo19": return verOD3 && ShortToBool(bverotrosdatoscampo19pot);
                        case "campo20": return verOD3 && ShortToBool(bverotrosdatoscampo20pot);
                        case "campofecha5": return verOD3 && ShortToBool(bverotrosdatoscampofecha5pot);
                        case "campofecha6": return verOD3 && ShortToBool(bverotrosdatoscampofecha6pot);
                        case "campofecha7": return verOD3 && ShortToBool(bverotrosdatoscampofecha7pot);
                        case "campofecha8": return verOD3 && ShortToBool(bverotrosdatoscampofecha8pot);
                        case "perso74": return verOD3 && ShortToBool(bverotrosdatosperso74pot);
                        case "perso75": return verOD3 && ShortToBool(bverotrosdatosperso75pot);
                        case "perso76": return verOD3 && ShortToBool(bverotrosdatosperso76pot);
                        case "perso77": return verOD3 && ShortToBool(bverotrosdatosperso77pot);
                        case "perso78": return verOD3 && ShortToBool(bverotrosdatosperso78pot);
                        case "perso79": return verOD3 && ShortToBool(bverotrosdatosperso79pot);
                        case "persofecha6": return verOD3 && ShortToBool(bverotrosdatospersofecha6pot);
                        case "persofecha7": return verOD3 && ShortToBool(bverotrosdatospersofecha7pot);
                        case "persofecha8": return verOD3 && ShortToBool(bverotrosdatospersofecha8pot);
                        case "persofecha9": return verOD3 && ShortToBool(bverotrosdatospersofecha9pot);
                        // An unlisted key for potential clients gives false.
                        default: return false;
                    }

                    break;

                // Enum values outside the four handled kinds, including numbers cast to the enum
                // that name no member, end up here and give false.
                default:
                    break;
            }

            // Reached only through the default kind above, because every handled kind returns from
            // inside its own inner switch.
            return false;

        }
    }
}
